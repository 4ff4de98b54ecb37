/*
 * Collects a name and EIA value for each developed HRU in a grid, checks them, and passes them to
 * the batch run form together with the model state received from the previous form. On load the
 * grid shows either one default row or the entries of process_developed_hrus, depending on
 * returnlist. A right-click stores a row index in rowIndex, which the Delete Row menu then uses.
 * Next rebuilds process_developed_hrus from the grid, writes a per-subbasin summary into the run
 * form, hands on mymodel, pls_ils_lut, batch_out and the dictionary, and hides this form; Back
 * reopens the subbasin selection form instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WMOSTapp;

namespace HydroProcessor.HSPF_BatchProcessing
{
    public partial class hspf_developed_hru : Form
    {
        /// <summary>
        /// Model handed to the run form by Next and to the subbasin form by Back; its dates,
        /// folders, latitude and uci dictionaries feed the summary text.
        /// </summary>
        public hspf_model mymodel;
        /// <summary>
        /// Developed HRU names mapped to EIA values; rebuilt from the grid by Next and read by Load
        /// to refill the grid when returnlist is nonzero. Keys must be unique, so a repeated name
        /// in the grid fails validation.
        /// </summary>
        public Dictionary<string, decimal> process_developed_hrus;
        /// <summary>
        /// Row picked by the last right-click on a data row; the Delete Row menu removes the row at
        /// this index.
        /// </summary>
        private int rowIndex;
        /// <summary>
        /// Zero makes Load show a single default row; any other value makes Load rebuild the grid
        /// from process_developed_hrus. Next and Back both reset it to 0.
        /// </summary>
        public int returnlist;

        public hspf_model HSPFModel
        {
            get { return mymodel; }
            set { mymodel = value; }
        }

        /// <summary>
        /// Keyed by subbasin number as text; when a subbasin has an entry, Item2 replaces the ILS
        /// id in the HRU ID column of the summary.
        /// </summary>
        public Dictionary<string, Tuple<string, string>> pls_ils_lut = new Dictionary<string, Tuple<string, string>>();
        /// <summary>
        /// Subbasin numbers with a flag; every key gets a heading in the summary, but only keys
        /// flagged true get HRU rows.
        /// </summary>
        public Dictionary<int, bool> batch_out = new Dictionary<int, bool>();

        public hspf_developed_hru()
        {
            InitializeComponent();
        }

        private void hspf_developed_hru_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            hru_datagrid.Rows.Clear();
            // With returnlist 0 the grid starts with one row named default and EIA 0.
            if (returnlist == 0)
            {
                hru_datagrid.Rows.Add("default", 0d);
            }
            else
            {
                foreach (KeyValuePair<string, decimal> hru in process_developed_hrus)
                {
                    hru_datagrid.Rows.Add(hru.Key, hru.Value);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        private void hru_datagrid_CellMouseUp_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks give a RowIndex of -1, so only right-clicks on rows open the menu.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                hru_datagrid.Rows[e.RowIndex].Selected = true;
                rowIndex = e.RowIndex;
                hru_datagrid.CurrentCell = hru_datagrid.Rows[e.RowIndex].Cells[1];
                contextMenuStrip1.Show(hru_datagrid, e.Location);
                contextMenuStrip1.Show(Cursor.Position);
            }
        }

        private void contextMenuStrip1_Click_1(object sender, EventArgs e)
        {
            // The grid's trailing new-entry row cannot be removed, so a right-click on it leads to
            // no deletion.
            if (!hru_datagrid.Rows[rowIndex].IsNewRow)
            {
                hru_datagrid.Rows.RemoveAt(rowIndex);
            }
        }

        private void hru_select_next_Click(object sender, EventArgs e)
        {
            int has_error = 0;
            returnlist = 0;
            process_developed_hrus = new Dictionary<string, decimal>();
            // A count of 1 means only the empty new-entry row exists, so no HRU was entered; the
            // loop below still runs but stops at once on that row.
            if (hru_datagrid.Rows.Count == 1)
            {
                MessageBox.Show("Please provide information for at least one developed HRU.");
                has_error = 1;
            }
            foreach (DataGridViewRow row in hru_datagrid.Rows)
            {
                try
                {
                    // The new-entry row is always last, so reaching it ends the scan.
                    if (row.IsNewRow)
                    {
                        break;
                    }
                    // An empty cell has a null Value, so ToString throws and control lands in the
                    // catch, as it does for unparsable numbers and for a duplicate name in Add.
                    string hru_name = row.Cells[0].Value.ToString();
                    decimal eia_value = decimal.Parse(row.Cells[1].Value.ToString());
                    process_developed_hrus.Add(hru_name, eia_value);
                    // The range is 0 to 1 inclusive: 0.35 passes, 1.2 stops validation. The value
                    // is already in the dictionary, but has_error makes the method return before
                    // the dictionary is used.
                    if (eia_value < 0m || eia_value > 1m)
                    {
                        MessageBox.Show("Please check that all EIA values are between 0 and 1.");
                        has_error = 1;
                        break;
                    }
                }
                catch
                {
                    MessageBox.Show("An error occurred with your selected EIA values, please enter a decimal between 0 and 1 for all HRUs.");
                    has_error = 1;
                    break;
                }
            }
            // On any error this form stays open, and process_developed_hrus may hold only the rows
            // read before the failure.
            if (has_error == 1)
            {
                return;
            }

            hspf_batch_model_run run_form = new hspf_batch_model_run();
            run_form.txt_overview.Text = "-----------------------------------------------------------" + Environment.NewLine
                + "The HSPF Model will be run using the following parameters: " + Environment.NewLine + Environment.NewLine
                + "Start_Date:" + Environment.NewLine + mymodel.dt_user_start.ToString() + Environment.NewLine + Environment.NewLine
                + "End Date:" + Environment.NewLine + mymodel.dt_user_end.ToString() + Environment.NewLine + Environment.NewLine
                + "Input folder:" + Environment.NewLine + mymodel.uci.foldername + Environment.NewLine + Environment.NewLine
                + "Output folder:" + Environment.NewLine + mymodel.uci.outputfolder + Environment.NewLine + Environment.NewLine
                + "Latitude:" + Environment.NewLine + mymodel.latitude + Environment.NewLine
                + "Processing the following hrus: ";

            foreach (KeyValuePair<int, bool> subbasin in batch_out)
            {
                string summary = Environment.NewLine + Environment.NewLine + "Subbasin Number: " + subbasin.Key.ToString();
                // Columns are 15 and 35 characters left-aligned and 10 right-aligned, so "HRU ID:"
                // is padded to 15 characters before "Name:" starts.
                summary = summary + Environment.NewLine + Environment.NewLine + string.Format("{0,-15}{1,-35}{2,10}", "HRU ID:", "Name:", "EIA");
                // Scans pls_dict for the entry whose key equals this subbasin number as text; a
                // subbasin with no such entry gets only its heading.
                foreach (KeyValuePair<string, List<string>> pls_entry in mymodel.uci.pls_dict)
                {
                    if (subbasin.Key.ToString() == pls_entry.Key)
                    {
                        if (subbasin.Value)
                        {
                            List<string> ils_list;
                            // A subbasin with no ILS list gets an empty one, so no developed rows
                            // are written for it.
                            if (!mymodel.uci.ils_dict.TryGetValue(subbasin.Key.ToString(), out ils_list)) ils_list = new List<string>();
                            // Writes one row per developed HRU per ILS id: with 2 developed HRUs
                            // and 3 ILS ids, 6 rows.
                            foreach (KeyValuePair<string, decimal> developed in process_developed_hrus)
                            {
                                foreach (string ils_id in ils_list)
                                {
                                    Tuple<string, string> lookup = new Tuple<string, string>("", "");
                                    // The lookup is by subbasin, not by ILS id, so when it hits,
                                    // every developed row of this subbasin shows the same Item2 as
                                    // its HRU ID.
                                    if (pls_ils_lut.TryGetValue(subbasin.Key.ToString(), out lookup))
                                    {
                                        summary = summary + Environment.NewLine + string.Format("{0,-15}{1,-35}{2,10}", lookup.Item2, developed.Key, developed.Value.ToString());
                                    }
                                    else
                                    {
                                        summary = summary + Environment.NewLine + string.Format("{0,-15}{1,-35}{2,10}", ils_id, developed.Key, developed.Value.ToString());
                                    }
                                }
                            }
                            foreach (string hru_id in pls_entry.Value.ToList())
                            {
                                string hru_label = "";
                                // hru_id must parse as an int; a missing name leaves hru_label
                                // null, which the next check allows for.
                                mymodel.uci.dict_hru_name.TryGetValue(int.Parse(hru_id), out hru_label);
                                // Pervious HRUs whose names start with DEV are left out; the rest
                                // are listed with EIA 0.
                                if (hru_label == null || !hru_label.StartsWith("DEV"))
                                {
                                    summary = summary + Environment.NewLine + string.Format("{0,-15}{1,-35}{2,10}", hru_id, hru_label, "0");
                                }
                            }
                            run_form.txt_overview.Text = run_form.txt_overview.Text + summary;
                            summary = "";
                        }
                    }
                }
            }
            run_form.txt_overview.Text = run_form.txt_overview.Text + Environment.NewLine + Environment.NewLine + "-----------------------------------------------------------";
            // The run form receives the same dictionary objects this form holds, not copies.
            run_form.mymodel = mymodel;
            run_form.pls_ils_lut = pls_ils_lut;
            run_form.batch_out = batch_out;
            run_form.process_developed_hrus = process_developed_hrus;
            Cursor.Current = Cursors.Default;
            run_form.Show();
            this.Hide();
        }

        private void hru_select_back_Click(object sender, EventArgs e)
        {
            hspf_batch_subbasins subbasin_form = new hspf_batch_subbasins();
            subbasin_form.mymodel = mymodel;
            // The model's start and end dates are reset from the uci date strings first because
            // the label text below reads them.
            subbasin_form.mymodel.start_date = DateTime.Parse(mymodel.uci.s_start);
            subbasin_form.mymodel.end_date = DateTime.Parse(mymodel.uci.s_end);
            // Dates are written month/day/year without padding, e.g. 3/7/2001.
            subbasin_form.start_date.Text = mymodel.dt_user_start.Month.ToString() + "/" + mymodel.dt_user_start.Day.ToString() + "/" + mymodel.dt_user_start.Year.ToString();
            subbasin_form.end_date.Text = mymodel.dt_user_end.Month.ToString() + "/" + mymodel.dt_user_end.Day.ToString() + "/" + mymodel.dt_user_end.Year.ToString();
            subbasin_form.latitude.Text = mymodel.latitude.ToString();
            subbasin_form.sub_select_lbl.Text = "First, select the subbasins for batch processing. Next, enter the time period for batch processing. The available dates are "
                + mymodel.start_date.Month.ToString() + "/" + mymodel.start_date.Day.ToString() + "/" + mymodel.start_date.Year.ToString()
                + " to "
                + mymodel.end_date.Month.ToString() + "/" + mymodel.end_date.Day.ToString() + "/" + mymodel.end_date.Year.ToString()
                + ". Finally, specify the latitude for the center of the watershed. This latitude will be applied to all subbasins during batch processing.";
            // Cleared so that a later Load of this form starts from the default row.
            returnlist = 0;
            subbasin_form.Show();
            this.Hide();
        }
    }
}

/*
 * Lists the subbasins found in the SWAT input folder, lets the user pick which to process, a date
 * range and a watershed timezone, then hands per-subbasin HRU records to the batch run form. The
 * Load handler fills the visible subbasin grid and the hidden HRU grid (one row per HRU of each
 * subbasin), and the Next handler reads that hidden grid back by column index to build the output
 * dictionaries. Load reads folder_path and version, so the caller sets those fields before showing
 * the form. Back reopens the folder configuration form with the same folders, version and database
 * output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace WMOST.SWAT
{
    public partial class swat_batch_subbasins : Form
    {
        public string folder_path;
        public string output_folder_path;
        /// <summary>
        /// Replaced on Load by load_subbasins; each value seeds the Process Subbasin check box of
        /// its row.
        /// </summary>
        public Dictionary<int, bool> batch_subbasins = new Dictionary<int, bool>();
        public Dictionary<int, wmost.load_inputs.hruhydro> hru_load;
        Dictionary<int, wmost.load_inputs.hrusol> dict_hru_input;
        public Dictionary<int, wmost.load_inputs.hru_agg_method> datgrid = new Dictionary<int, wmost.load_inputs.hru_agg_method>();
        /// <summary>
        /// modelstart and modelend bound the dates the user may enter; both are passed on unchanged
        /// to the run form.
        /// </summary>
        public DateTime modelstart;
        public DateTime modelend;
        public int reload_data;
        public int clearload;
        public int preload_luse;
        /// <summary>
        /// HRU key minus the subbasin's file offset; this is the id shown in the SWAT HRU ID column
        /// and used to look up soil input.
        /// </summary>
        public int offsetkey;
        public int maxhru;
        public int hru_file_offset;
        string luse;
        string slope;
        double EIA;
        public string timezone_name;
        public string version;
        public string database_output;

        public swat_batch_subbasins()
        {
            InitializeComponent();
        }

        private void hru_datagrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void lbl_instruct_Click(object sender, EventArgs e)
        {

        }

        private void hru_select_lbl_Click(object sender, EventArgs e)
        {

        }

        private void swat_batch_subbasins_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Whatever the caller stored in batch_subbasins is overwritten here.
            batch_subbasins = wmost.load_inputs.load_subbasins(folder_path);
            sub_datagrid.Rows.Clear();
            foreach (var bsub in batch_subbasins)
            {
                int subit = bsub.Key;
                // A subbasin without an hru file gets no row in the subbasin grid, but the HRU
                // loops below still iterate every entry of batch_subbasins.
                if (!wmost.load_inputs.hru_exists(folder_path, subit))
                {
                    MessageBox.Show("Subbasin " + subit.ToString() + " is missing an hru file, this subbasin will not be processed. If you would like to process this subbasin add the hru file to the input folder and click the back button to return to the folder selection screen.");
                    continue;
                }
                bool excluder = bsub.Value;
                sub_datagrid.Rows.Add(subit, excluder);
            }
            //Populate hru list
            hru_datagrid.Rows.Clear();
            // First pass loads hydrologic groups and the id offset for every subbasin; the second
            // pass uses both to build HRU rows.
            Dictionary<int, Dictionary<int, wmost.load_inputs.hruhydro>> dict_hru_hydro = new Dictionary<int, Dictionary<int, wmost.load_inputs.hruhydro>>();
            Dictionary<int, int> dict_hru_offset = new Dictionary<int, int>();
            foreach (var bsub in batch_subbasins)
            {
                int subit = bsub.Key;
                hru_load = wmost.load_inputs.load_hydrogroups(folder_path, subit);
                dict_hru_hydro.Add(subit,hru_load);
                dict_hru_offset.Add(subit, wmost.load_inputs.load_hruid_lut(folder_path, subit));
            }
            foreach (var bsub in batch_subbasins)
            {
                int subit = bsub.Key;
                hru_file_offset = dict_hru_offset[subit];
                hru_load = dict_hru_hydro[subit];
                foreach (var load in hru_load)
                {
                    // Example: a hydro-group key of 12 with a file offset of 10 gives offsetkey 2,
                    // which is then the key into the sol_input result.
                    offsetkey = load.Key - hru_file_offset;
                    dict_hru_input = wmost.load_inputs.sol_input(folder_path, offsetkey, subit, version);
                    luse = dict_hru_input[offsetkey].luse.ToString();
                    // Slope range text is "min-max", e.g. slopemin 0 and slopemax 8 give "0-8".
                    slope = dict_hru_input[offsetkey].slopemin.ToString() + "-" + dict_hru_input[offsetkey].slopemax.ToString();
                    EIA = wmost.swat.swat_hru.eia_calc(folder_path, luse);
                    EIA = Math.Round(EIA, 3);
                    double input_kd = wmost.swat.swat_model.sol_kd_calc(dict_hru_input[offsetkey].depthstring, dict_hru_input[offsetkey].ksatstring);
                    // Cell order is relied on in hru_select_next_Click: 0 subbasin, 1 HRU id, 2
                    // name, 3 land use, 4 EIA, 5 aggregated name (prefixed with the id), 6 process
                    // flag, 7 the sol_kd_calc result.
                    hru_datagrid.Rows.Add(subit, offsetkey, luse + " HSG:" + hru_load[load.Key].hydgrp + " SLP:" + slope, luse, EIA, (offsetkey.ToString() + " " + luse + " HSG:" + hru_load[load.Key].hydgrp + " SLP:" + slope), true, input_kd);
                }
                hru_datagrid.Refresh();
            }
            //Timezones
            timezone_combobox.Items.Add("Select a timezone");
            Dictionary<string, int> all_timezones = new Dictionary<string, int>();
            all_timezones = HydroProcessor.utc_timezeone.load_timezones();
            foreach (var row in all_timezones)
            {
                timezone_combobox.Items.Add(row.Key);
            }
            // Setting the index raises SelectedIndexChanged, so timezone_name starts as the
            // placeholder text.
            timezone_combobox.SelectedIndex = 0;

            Cursor.Current = Cursors.Default;
        }

        private void hru_select_next_Click(object sender, EventArgs e)
        {
            string start_date_txt = start_date.Text;
            DateTime start_date_check;
            string end_date_txt = end_date.Text;
            DateTime end_date_check;
            int st_pass = 0;
            int ed_pass = 0;

            // Index 0 is the placeholder entry added on Load.
            if (timezone_combobox.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a timezeone for your watershed.");
                return;
            }
            // st_pass and ed_pass use 1 to mark a failed check.
            if (DateTime.TryParse(start_date_txt, CultureInfo.InvariantCulture, DateTimeStyles.None, out start_date_check)) //month/day/year, as the label asks
            {
                if (start_date_check >= modelstart)
                {
                    st_pass = 0;
                }
                else { st_pass = 1; }
            }
            else { st_pass = 1; }
            if (DateTime.TryParse(end_date_txt, CultureInfo.InvariantCulture, DateTimeStyles.None, out end_date_check))
            {
                if (end_date_check <= modelend)
                {
                    ed_pass = 0;
                }
                else { ed_pass = 1; }
            }
            else { ed_pass = 1; }

            // A failed TryParse leaves DateTime.MinValue in the out value, so this comparison
            // still runs; equal dates, e.g. both 01/01/2000, are rejected as well.
            if (end_date_check <= start_date_check)
            {
                ed_pass = 1;
            }

            if ((ed_pass == 1) | (st_pass == 1))
            {
                MessageBox.Show("Please enter a valid start and end date.");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            var batch_outputs = new Dictionary<int, Dictionary<int, wmost.load_inputs.hru_agg_method>>();
            int w = 0;
            // Sorting by subbasin id makes the rows below, and so batch_outputs and the summary,
            // follow ascending subbasin order.
            sub_datagrid.Sort(sub_datagrid.Columns[0],ListSortDirection.Ascending);
            foreach (DataGridViewRow row in sub_datagrid.Rows)
            {
                // Only needs to know whether any row is checked, so w is at most 1 after the
                // break.
                if (row.Cells[1].Value.ToString() == "True")
                {
                    w++;
                    break;
                }
                else if (row.Cells[1].Value.ToString() == "False")
                {
                    continue;
                }
            }
            if (w == 0)
            {
                MessageBox.Show("You must select at least one subbasin before continuing.");
                return;
            }
            foreach (DataGridViewRow dg_row in sub_datagrid.Rows)
            {
                int subname = int.Parse(dg_row.Cells[0].Value.ToString());
                // Any value other than "False" counts as selected.
                if (dg_row.Cells[1].Value.ToString() != "False")
                {
                    var dict_hru_out = new Dictionary<int, wmost.load_inputs.hru_agg_method>();
                    foreach (DataGridViewRow hru_dg_row in hru_datagrid.Rows)
                    {
                        // Picks the hidden-grid rows of this subbasin by comparing id text.
                        if (hru_dg_row.Cells[0].Value.ToString() == subname.ToString())
                        {
                            wmost.load_inputs.hru_agg_method hruitem = new wmost.load_inputs.hru_agg_method();
                            hruitem.swat_hru_id = int.Parse(hru_dg_row.Cells[1].Value.ToString());
                            hruitem.hruname = hru_dg_row.Cells[2].Value.ToString();
                            hruitem.lnd_use_type = hru_dg_row.Cells[3].Value.ToString();
                            hruitem.EIA = double.Parse(hru_dg_row.Cells[4].Value.ToString());
                            hruitem.agg_hru = hru_dg_row.Cells[5].Value.ToString();
                            // Column 6, the Process HRU flag, is not read; every HRU row of a
                            // selected subbasin is included.
                            hruitem.infilt = double.Parse(hru_dg_row.Cells[7].Value.ToString());
                            // Each HRU starts as its own aggregate, with the aggregate id equal to
                            // its SWAT id.
                            hruitem.agg_hru_id = hruitem.swat_hru_id;
                            // Dictionary.Add throws if two rows of the same subbasin carry the
                            // same HRU id.
                            dict_hru_out.Add(hruitem.swat_hru_id, hruitem);
                        }
                    }
                    batch_outputs.Add(subname, dict_hru_out);
                }
                else
                {
                    continue;
                }

            }
            swat_batch_model_run next_form = new swat_batch_model_run();
            next_form.txt_overview.Text = "-----------------------------------------------------------" + Environment.NewLine + "The SWAT Model will be run using the following parameters: " + Environment.NewLine + Environment.NewLine + "SWAT Version:" + Environment.NewLine + version.ToString() + Environment.NewLine + Environment.NewLine + "Database Outputs:" + Environment.NewLine + database_output.ToString() + Environment.NewLine + Environment.NewLine + "Start_Date:" + Environment.NewLine + start_date.Text.ToString() + Environment.NewLine + Environment.NewLine + "End Date:" + Environment.NewLine + end_date.Text.ToString() + Environment.NewLine + Environment.NewLine + "Input folder:" + Environment.NewLine + folder_path + Environment.NewLine + Environment.NewLine + "Output folder:" + Environment.NewLine + output_folder_path + Environment.NewLine + Environment.NewLine + "Processing the following hrus: ";
            foreach (var outs in batch_outputs)
            {
                Dictionary<int, wmost.load_inputs.hru_agg_method> dict_hru_out = outs.Value;
                string print_term = Environment.NewLine + Environment.NewLine + "Subbasin Number: " + outs.Key.ToString();
                // Columns are left-aligned in 15 and 35 characters, with the SWAT id right-aligned
                // in 10.
                print_term = print_term + Environment.NewLine + Environment.NewLine + string.Format("{0,-15}{1,-35}{2,10}", "HRU ID:", "Name:", "SWAT ID:");
                foreach (var hru_out in dict_hru_out)
                {
                    print_term = print_term + Environment.NewLine + String.Format("{0,-15}{1,-35}{2,10}", hru_out.Value.agg_hru_id.ToString(), hru_out.Value.agg_hru.ToString(), hru_out.Value.swat_hru_id.ToString());
                }
                next_form.txt_overview.Text = next_form.txt_overview.Text + print_term;
                print_term = "";
            }
            next_form.txt_overview.Text = next_form.txt_overview.Text + Environment.NewLine + Environment.NewLine + "-----------------------------------------------------------";
            next_form.modelstart = modelstart;
            next_form.modelend = modelend;
            // The text was already validated with the same culture above, so this parse matches
            // the checked dates.
            next_form.start_date = DateTime.Parse(start_date.Text, CultureInfo.InvariantCulture);
            next_form.end_date = DateTime.Parse(end_date.Text, CultureInfo.InvariantCulture);
            next_form.batch_out = batch_outputs;
            next_form.folderpath = folder_path;
            next_form.output_folder_path = output_folder_path;
            next_form.agghru = maxhru + 1;
            next_form.timezone_name = timezone_name;
            next_form.version = version;
            next_form.database_output = database_output;
            Cursor.Current = Cursors.Default;
            next_form.Show();
            // The form is hidden, not closed, so it stays alive behind the run form.
            this.Hide();
        }

        /// <summary>
        /// Marks every subbasin row for processing; Refresh redraws the check boxes.
        /// </summary>
        private void prcss_all_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in sub_datagrid.Rows)
            {
                row.Cells[1].Value = true;
            }
            sub_datagrid.Refresh();
        }

        private void prcss_none_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in sub_datagrid.Rows)
            {
                row.Cells[1].Value = false;
            }
            sub_datagrid.Refresh();
        }

        /// <summary>
        /// Any value not equal to "False" is treated as checked and becomes false.
        /// </summary>
        private void prcss_inverse_Click_1(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in sub_datagrid.Rows)
            {
                if (row.Cells[1].Value.ToString() == "False")
                {
                    row.Cells[1].Value = true;
                }
                else
                {
                    row.Cells[1].Value = false;
                }
            }
            sub_datagrid.Refresh();
        }

        /// <summary>
        /// Builds a fresh configuration form and copies folders, version and database output back
        /// into it; MdiParent is set after Show.
        /// </summary>
        private void hru_select_back_Click(object sender, EventArgs e)
        {
            var configform = new wmost.swat_form();
            configform.Show();
            configform.MdiParent = this.ParentForm;
            configform.l_input_folder.Text = folder_path;
            configform.inputs = folder_path;
            configform.l_output_folder.Text = output_folder_path;
            configform.outputs = output_folder_path;
            configform.folder_path = folder_path;
            configform.output_folder_path = output_folder_path;
            configform.version = version;
            configform.database_output = database_output;
            this.Hide();
        }

        private void timezone_combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the displayed text, which is the placeholder while index 0 is selected.
            timezone_name = timezone_combobox.SelectedItem.ToString();
        }
    }
}

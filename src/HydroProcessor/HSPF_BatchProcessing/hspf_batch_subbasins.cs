/*
 * Takes the batch-run settings for an HSPF model and carries them, with the shared model object,
 * from one form to the next. The subbasin form lists the subbasin keys of the model's PERLND
 * dictionary with checkboxes, and it sets the model's UTC offset from the timezone list. On Next
 * it checks the dates and latitude and builds two maps: the chosen subbasins, and each one's
 * IMPLND and first developed PERLND. It then hands both maps to the developed-HRU form. The
 * overview form passes its received dictionaries and its review text on to the batch processing
 * form, or back to the developed-HRU form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace HydroProcessor.HSPF_BatchProcessing
{
    public partial class hspf_batch_subbasins : Form
    {
        /// <summary>
        /// Model shared by every form in the sequence; the property below reads and writes this
        /// same field.
        /// </summary>
        public WMOSTapp.hspf_model mymodel;
        public WMOSTapp.hspf_model HSPFModel
        {
            get { return mymodel; }
            set { mymodel = value; }
        }

        /// <summary>
        /// Subbasin id → (first IMPLND id, first PERLND whose name starts with "DEV"); entries
        /// persist across Next clicks because the map is never cleared.
        /// </summary>
        public Dictionary<string, Tuple<string,string>> pls_ils_lut = new Dictionary<string, Tuple<string, string>>();
        public hspf_batch_subbasins()
        {
            InitializeComponent();
        }

        private void hspf_batch_subbasins_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            //load subbasin list into data grid idenitified in treeselect box
            //changed to data grid because of select checkboxes for batchmode. Will load the same in normal use mode.
            sub_datagrid.Rows.Clear();
            foreach (KeyValuePair<string, List<string>> entry in mymodel.uci.pls_dict)
            {
                // Int32.Parse throws on a non-numeric key; storing an int makes the sort numeric,
                // so "2" comes before "10".
                int pval = System.Int32.Parse(entry.Key);
                bool tval = true;
                //change col1 to an int to sort on data viewer. will convert back to string later
                sub_datagrid.Rows.Add(new Object[] { pval, tval }); //pval is an int to force the default sort to numerical, not alpha
            }
            //sort the data grid
            sub_datagrid.Sort(sub_datagrid.Columns[0], System.ComponentModel.ListSortDirection.Ascending);

            //load tiemzones
            timezone_combobox.Items.Add("Select a timezone");
            // The placeholder sits at index 0, so setting SelectedIndex to 0 below fires the
            // change handler with the placeholder text; Next refuses to continue while index 0 is
            // selected.
            Dictionary<string, int> timezone_dict = new Dictionary<string, int>();
            //add timezeones to combobox lookup
            timezone_dict = utc_timezeone.load_timezones();
            foreach (KeyValuePair<string, int> entry in timezone_dict)
            {
                timezone_combobox.Items.Add(entry.Key);
            }
            //set index of combobox to the starting time
            timezone_combobox.SelectedIndex = 0;
            Cursor.Current = Cursors.Default;
        }

        private void prcss_inverse_Click(object sender, EventArgs e)
        {
            //this will invert the checkbox selection that you set in the grid when you click the button
            foreach (DataGridViewRow row in sub_datagrid.Rows)
            {
                // Cells hold bools set by this form, whose ToString gives "True" or "False".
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

        private void prcss_none_Click(object sender, EventArgs e)
        {
            //select none by slecting none of the checkboxes
            foreach (DataGridViewRow row in sub_datagrid.Rows)
            {
                row.Cells[1].Value = false;
            }
            sub_datagrid.Refresh();
        }

        private void prcss_all_Click(object sender, EventArgs e)
        {
            //select all
            foreach (DataGridViewRow row in sub_datagrid.Rows)
            {
                row.Cells[1].Value = true;
            }
            sub_datagrid.Refresh();
        }

        private void hru_select_next_Click(object sender, EventArgs e)
        {
            //check that start and end dates are valid time
            string sdate = start_date.Text;
            DateTime sdate_val;
            string edate = end_date.Text;
            float latitude_val;
            int ilm1 = 0;
            DateTime edate_val;
            int dt_check1 = 0;
            int dt_check2 = 0;

            //check to make sure the timezone is selected
            if (timezone_combobox.SelectedIndex == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please select a timezeone for your watershed.");
                return;
            }

            // The invariant culture reads "03/04/2020" as March 4, matching the label; an
            // unparsable date fails the check.
            if (DateTime.TryParse(sdate, CultureInfo.InvariantCulture, DateTimeStyles.None, out sdate_val)) //month/day/year, as the label asks
            {
                // The requested window must lie inside the model's own start and end dates.
                if(sdate_val >= mymodel.start_date)
                { dt_check1 = 0; }
                else
                { dt_check1 = 1; }
            }
            else
            { dt_check1 = 1; }

            if (DateTime.TryParse(edate, CultureInfo.InvariantCulture, DateTimeStyles.None, out edate_val))
            {
                if (edate_val <= mymodel.end_date)
                { dt_check2 = 0; }
                else
                { dt_check2 = 1; }
                
            }
            else
            { dt_check2 = 1; }

            // This also catches an unparsed end date, because the out value then defaults to
            // DateTime.MinValue.
            if (edate_val <= sdate_val)
                dt_check2 = 1;

            // Only 0 < latitude < 90 passes, so 0, southern values and 90 are rejected;
            // float.TryParse uses the current culture.
            if (float.TryParse(latitude.Text, out latitude_val))
            {
                if(latitude_val == 0)
                { ilm1 = 1; }
                else if (latitude_val > 0 & latitude_val < 90)
                { ilm1 = 0; }
                else
                { ilm1 = 1; }
            }
            else
            {
                ilm1 = 1;
            }

            // A date failure alone shows its message and then the method simply ends, because the
            // else branch is skipped.
            if (dt_check2 == 1 | dt_check1 == 1 | ilm1 == 1)
            {
                if (dt_check2 == 1 | dt_check1 == 1)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter a valid start and end date.");
                }
                if (ilm1 == 1)
                {
                    System.Windows.Forms.MessageBox.Show("Please enter a valid latitude. For batch processing, use the latitude in decimal degrees for the center of the watershed.");
                    return;
                }
            }
            else
            {
                //write out and close the form if it's fine
                Cursor.Current = Cursors.WaitCursor;
                Dictionary<int, bool> batch_out = new Dictionary<int, bool>();
                int selcount = 0;
                //sort the values in the datagrid
                sub_datagrid.Sort(this.sub_datagrid.Columns[0], ListSortDirection.Ascending);
                // Stops at the first checked row, since only "at least one" matters.
                foreach (DataGridViewRow row in sub_datagrid.Rows)
                {
                    if (row.Cells[1].Value.ToString() == "True")
                    {
                        selcount = selcount + 1;
                        break;
                    }
                }
                if (selcount == 0)
                {
                    System.Windows.Forms.MessageBox.Show("You must select at least one subbasin before continuing.");
                    return;
                }
                //here we need to pass a hashtable with the selected keys
                foreach (DataGridViewRow row in sub_datagrid.Rows)
                {
                    // Cell 0 holds the int stored at load, so this round-trips it through text.
                    int key0 = Int32.Parse(row.Cells[0].Value.ToString());
                    if (row.Cells[1].Value.ToString() == "False")
                    {
                        continue;
                    }
                    else
                    {
                        
                        batch_out.Add(key0, true); //the bool is not needed here, we just need the key
                        //lets create a list of ils and subsequent pls to pass
                        List<string> ild;
                        // ils is null when the subbasin has no IMPLND entry.
                        if (!mymodel.uci.ils_dict.TryGetValue(key0.ToString(), out ild)) ild = new List<string>();
                        string ils = ild.FirstOrDefault(); //a subbasin without IMPLND has none
                        List<string> pls2 = new List<string>();
                        mymodel.uci.pls_dict.TryGetValue(key0.ToString(), out pls2);
                        foreach (string pls in pls2)
                        {
                            string landname = "";
                            // When an HRU number has no name entry, landname becomes null and the
                            // Trim call below throws, so the catch reports that HRU and abandons
                            // the Next click.
                            mymodel.uci.dict_hru_name.TryGetValue(System.Int32.Parse(pls),out landname); //this prevents unnamed HRUs from being processed

                            try
                            {
                                // Example: subbasin "12" with PERLNDs 101 "FOREST" and 102
                                // "DEV_LOW" and IMPLND list ["201"] gives lut["12"] =
                                // ("201","102"). A name of exactly "DEV" is skipped, and once a
                                // subbasin has an entry, later PERLNDs are ignored.
                                if (landname != "" && landname.Trim() != "DEV" && landname.StartsWith("DEV") && !pls_ils_lut.ContainsKey(key0.ToString())) //we should only process developed parts of the watershed, the first of a subbasin
                                {
                                    Tuple<string, string> lu = new Tuple<string, string>(ils, pls);
                                    pls_ils_lut.Add(key0.ToString(), lu);
                                }
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show("An unnamed HRU was encountered: HRU number " + pls.ToString() + " in subbasin number " + key0.ToString() + ". Please add this HRU to the .uci file prior to processing this subbasin.");
                                return;
                            }

                        }
                    }
                }
                //start processing
                hspf_developed_hru hrs = new hspf_developed_hru();
                hrs.pls_ils_lut = pls_ils_lut;
                //we need to pass a list of selected subbasins for processing to the hrus that are developed form
                hrs.batch_out = batch_out;
                hrs.mymodel = mymodel;
                // These Parse calls reuse text that already passed TryParse with the same culture,
                // so they succeed here.
                hrs.mymodel.latitude = float.Parse(latitude.Text);
                hrs.mymodel.dt_user_start = DateTime.Parse(start_date.Text, CultureInfo.InvariantCulture);
                hrs.mymodel.dt_user_end = DateTime.Parse(end_date.Text, CultureInfo.InvariantCulture);

                hrs.Show();
                this.Hide();
            }
        }

        private void hru_select_back_Click(object sender, EventArgs e)
        {
            // Returns to the main model form, sharing the same model object rather than a copy.
            WMOSTapp.hspf_form modform = new WMOSTapp.hspf_form(mymodel);
            modform.Show();
            this.Hide();
        }

        private void timezone_combobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the offset for the chosen name directly on the shared model, so the last
            // selection wins.
            string timezone = timezone_combobox.SelectedItem.ToString();
            mymodel.utc_time_offset = utc_timezeone.offset(timezone);
        }
    }

    /// <summary>
    /// Review step that shows the overview text and forwards the HRU dictionaries, selected
    /// subbasins and lookup map it was given.
    /// </summary>
    public class hspf_batch_model_run : Form
    {
        public WMOSTapp.hspf_model mymodel;
        public WMOSTapp.hspf_model HSPFModel
        {
            get { return mymodel; }
            set { mymodel = value; }
        }
        /// <summary>
        /// The two HRU dictionaries and the maps below are filled by whichever form opens this one.
        /// </summary>
        public Dictionary<string, decimal> process_developed_hrus = new Dictionary<string, decimal>();
        public Dictionary<string, decimal> process_undeveloped_hrus = new Dictionary<string, decimal>();
        public Dictionary<int, bool> batch_out = new Dictionary<int, bool>();
        public Dictionary<string, Tuple<string, string>> pls_ils_lut = new Dictionary<string, Tuple<string, string>>();


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button s_submit_overview;
        private System.Windows.Forms.Button b_back_overview;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txt_overview;

        public hspf_batch_model_run()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Submit passes the same dictionary instances on, so the next form sees any later changes
        /// to them. Close disposes this form, while Back only hides it.
        /// </summary>
        private void s_submit_overview_Click(object sender, EventArgs e)
        {
            //Return overview string to the parent wshed form, and close & dispose the hru selection form                                                                                      
            //send the dicoitnaries on to bach_processing
            hspf_batch_processing mform = new hspf_batch_processing();
            mform.pls_ils_lut = pls_ils_lut;
            mform.mymodel = mymodel;
            mform.process_developed_hrus = process_developed_hrus;
            mform.process_undeveloped_hrus = process_undeveloped_hrus;
            mform.batch_out = batch_out;
            mform.log_output = txt_overview.Text.ToString();
            mform.Show();
            mform.Refresh();
            Close();
        }

        /// <summary>
        /// Back rebuilds the developed-HRU form with the current selections; returnlist = 1 is set
        /// for that form to read.
        /// </summary>
        private void b_back_overview_Click(object sender, EventArgs e)
        {
            hspf_developed_hru mform = new hspf_developed_hru();
            mform.mymodel = mymodel;
            mform.process_developed_hrus = process_developed_hrus;
            mform.pls_ils_lut = pls_ils_lut;
            mform.batch_out = batch_out;
            mform.returnlist = 1;
            mform.Show();
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the review layout: a read-only-by-tab multiline text box with no word wrap, plus
        /// Back and Submit anchored to the bottom corners.
        /// </summary>
        private void InitializeComponent()
        {
            this.s_submit_overview = new System.Windows.Forms.Button();
            this.b_back_overview = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_overview = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // s_submit_overview
            // 
            this.s_submit_overview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.s_submit_overview.Location = new System.Drawing.Point(475, 316);
            this.s_submit_overview.Name = "s_submit_overview";
            this.s_submit_overview.Size = new System.Drawing.Size(75, 23);
            this.s_submit_overview.TabIndex = 44;
            this.s_submit_overview.Text = "Submit";
            this.s_submit_overview.UseVisualStyleBackColor = true;
            this.s_submit_overview.Click += new System.EventHandler(this.s_submit_overview_Click);
            // 
            // b_back_overview
            // 
            this.b_back_overview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_back_overview.Location = new System.Drawing.Point(12, 316);
            this.b_back_overview.Name = "b_back_overview";
            this.b_back_overview.Size = new System.Drawing.Size(75, 23);
            this.b_back_overview.TabIndex = 43;
            this.b_back_overview.Text = "Back";
            this.b_back_overview.UseVisualStyleBackColor = true;
            this.b_back_overview.Click += new System.EventHandler(this.b_back_overview_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(286, 13);
            this.label1.TabIndex = 42;
            this.label1.Text = "Please review your selection parameters, then click Submit.";
            // 
            // txt_overview
            // 
            this.txt_overview.AcceptsReturn = true;
            this.txt_overview.Location = new System.Drawing.Point(12, 28);
            this.txt_overview.Multiline = true;
            this.txt_overview.Name = "txt_overview";
            this.txt_overview.ScrollBars = ScrollBars.Vertical;
            this.txt_overview.Size = new System.Drawing.Size(538, 282);
            this.txt_overview.TabIndex = 41;
            this.txt_overview.TabStop = false;
            this.txt_overview.WordWrap = false;
            // 
            // hspf_batch_model_run
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(562, 349);
            this.Controls.Add(this.s_submit_overview);
            this.Controls.Add(this.b_back_overview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_overview);
            this.MinimumSize = new System.Drawing.Size(578, 387);
            this.Name = "hspf_batch_model_run";
            this.Text = "Batch Processor Overview - HSPF";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

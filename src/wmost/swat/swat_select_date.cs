/*
 * Collects a start and end date as text, checks them against the available modelstart to modelend
 * range, and builds the review text for swat_model_run. Next step parses both boxes with the
 * invariant culture and sets a flag for each box that fails to parse or falls outside the range.
 * If either flag is set, it shows one message. On success it writes a formatted summary and HRU
 * table into a new swat_model_run, copies every setting across and converts maxhru to a count.
 * Back returns to a new swat_select_hru that receives the same HRU dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace WMOST.SWAT
{
    public class swat_select_date : Form
    {
        /// <summary>
        /// HRU selection from the previous step; its Count and entries feed the overview text.
        /// </summary>
        public Dictionary<int, wmost.load_inputs.hru_agg_method> hrus;
        public string folderpath;
        public string output_folder_path;
        public int subbasin;
        public DateTime modelstart;
        public DateTime modelend;
        /// <summary>
        /// Highest HRU index; swat_model_run receives maxhru + 1 as agghru.
        /// </summary>
        public int maxhru;
        public string version;
        public string database_output;

        private IContainer components;
        private Label lbl_st_date;
        private Label lbl_end_date;
        private Button s_submit_date;
        private Button b_back_date;
        /// <summary>
        /// Public so the caller can set the available-date text and prefill the date boxes before
        /// showing the form.
        /// </summary>
        public Label lbl_date;
        public TextBox start_date;
        public TextBox end_date;

        public swat_select_date()
        {
            InitializeComponent();
        }

        public void end_date_TextChanged(object sender, EventArgs e)
        {

        }

        private void s_submit_date_Click(object sender, EventArgs e)
        {

            string start_dd = start_date.Text;
            DateTime start_dd_1;
            string end_dd = end_date.Text;
            DateTime end_dd_1;

            // Each flag is 0 when its box is valid and 1 when it is invalid.
            int start_val = 0;
            int end_val = 0;


            if (DateTime.TryParse(start_dd, CultureInfo.InvariantCulture, DateTimeStyles.None, out start_dd_1)) //month/day/year, as the labels ask
            {
                // An entry equal to modelstart passes and only earlier dates set the flag, so the
                // bound is inclusive; the end check treats modelend the same way.
                if (start_dd_1 < modelstart)
                {
                    start_val = 1;
                }
                else
                { start_val = 0; }
            }
            else
            {
                // Unparseable text, including an empty box, counts as invalid.
                start_val = 1;
            }

            if (DateTime.TryParse(end_dd, CultureInfo.InvariantCulture, DateTimeStyles.None, out end_dd_1))
            {
                if (end_dd_1 > modelend)
                {
                    end_val = 1;
                }
                else
                { end_val = 0; }
            }
            else
            {
                end_val = 1;
            }

            // When a parse failed its out value is DateTime.MinValue, so this compare still runs
            // while the matching flag is already set. Equal dates are rejected too: 3/1/2001 to
            // 3/1/2001 fails.
            if (end_dd_1 <= start_dd_1)
            {
                end_val = 1;
            }


            // Both flags are already computed, so the non-short-circuit | gives the same result as
            // ||.
            if (end_val == 1 | start_val == 1)
            {
                MessageBox.Show("Please enter a valid start and end date.");
            }
            else
            {
                swat_model_run g = new swat_model_run();


                // Columns are left-aligned to 15 and 35 characters and the SWAT ID is
                // right-aligned to 10; a name longer than 35 characters shifts that row's last
                // column.
                string hrulist = string.Format("{0,-15}{1,-35}{2,10}", "HRU ID:", "Name:", "SWAT ID:");

                foreach (var hrus_l in hrus)
                {
                    // One row is added per HRU, in the dictionary's enumeration order.
                    hrulist = hrulist + Environment.NewLine + string.Format("{0,-15}{1,-35}{2,10}", hrus_l.Value.agg_hru_id.ToString(), hrus_l.Value.agg_hru.ToString(), hrus_l.Value.swat_hru_id.ToString());
                }

                // swat_model_run later passes this text on as log_output, so its layout reaches
                // the processing step.
                g.txt_overview.Text = "-----------------------------------------------------------" + Environment.NewLine + "The SWAT Model will be run using the following parameters: " + Environment.NewLine + Environment.NewLine + "SWAT Version:"
                    + Environment.NewLine + version.ToString() + Environment.NewLine + Environment.NewLine + "Database Outputs:" + Environment.NewLine + database_output.ToString() + Environment.NewLine + Environment.NewLine + "Start_Date:"
                    + Environment.NewLine + start_date.Text.ToString() + Environment.NewLine + Environment.NewLine + "End Date:" + Environment.NewLine + end_date.Text.ToString() + Environment.NewLine
                    + Environment.NewLine + "Input folder:" + Environment.NewLine + folderpath + Environment.NewLine + Environment.NewLine + "Output folder:" + Environment.NewLine + output_folder_path + Environment.NewLine + Environment.NewLine + "Subbasin Number: "
                    + subbasin.ToString() + Environment.NewLine + Environment.NewLine + "No of HRUs: " + hrus.Count.ToString() + Environment.NewLine + Environment.NewLine + "Processing the following hrus: " + Environment.NewLine + hrulist
                    + Environment.NewLine + Environment.NewLine + "-----------------------------------------------------------";

                g.modelstart = modelstart;
                g.modelend = modelend;
                // This is the same invariant parse that just succeeded, so it is not expected to
                // throw here.
                g.start_date = DateTime.Parse(start_date.Text, CultureInfo.InvariantCulture);
                g.end_date = DateTime.Parse(end_date.Text, CultureInfo.InvariantCulture);
                g.hrus_process = hrus;
                g.folderpath = folderpath;
                g.output_folder_path = output_folder_path;
                g.subbasin = subbasin;
                // Converts the highest index back to a count; for example, maxhru 9 gives agghru
                // 10.
                g.agghru = maxhru + 1;
                g.version = version;
                g.database_output = database_output;
                g.Show();
                this.Hide();

            }
        }

        private void b_back_date_Click(object sender, EventArgs e)
        {
            swat_select_hru select_hru = new swat_select_hru();
            select_hru.subbasin_id = subbasin;
            select_hru.folderpath = folderpath;
            select_hru.output_folder_path = output_folder_path;
            // The previous form is rebuilt rather than reshown, so its label and reload state are
            // set here and the current HRU dictionary is handed back through datgrid.
            select_hru.hru_select_lbl.Text = "Select HRUs to process for subbasin id: " + subbasin.ToString(); 
            select_hru.reload_data = 1;
            select_hru.datgrid = hrus;
            select_hru.version = version;
            select_hru.database_output = database_output;
            select_hru.Show();
            this.Hide();
        }

        /// <summary>
        /// Closing this window ends the application, which is why forward and back navigation use
        /// Hide instead.
        /// </summary>
        private void swat_select_date_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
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
        /// lbl_date starts with placeholder text that callers overwrite; the window is fixed at
        /// 380x331 with maximize disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.start_date = new TextBox();
            this.end_date = new TextBox();
            this.lbl_st_date = new Label();
            this.lbl_end_date = new Label();
            this.s_submit_date = new Button();
            this.b_back_date = new Button();
            this.lbl_date = new Label();
            this.SuspendLayout();
            // 
            // start_date
            // 
            this.start_date.Location = new Point(137, 190);
            this.start_date.Name = "start_date";
            this.start_date.Size = new Size(82, 20);
            this.start_date.TabIndex = 0;
            // 
            // end_date
            // 
            this.end_date.Location = new Point(137, 222);
            this.end_date.Name = "end_date";
            this.end_date.Size = new Size(82, 20);
            this.end_date.TabIndex = 1;
            this.end_date.TextChanged += new EventHandler(this.end_date_TextChanged);
            // 
            // lbl_st_date
            // 
            this.lbl_st_date.AutoSize = true;
            this.lbl_st_date.Location = new Point(9, 193);
            this.lbl_st_date.Name = "lbl_st_date";
            this.lbl_st_date.Size = new Size(125, 13);
            this.lbl_st_date.TabIndex = 2;
            this.lbl_st_date.Text = "Start Date (mm/dd/yyyy):";
            // 
            // lbl_end_date
            // 
            this.lbl_end_date.AutoSize = true;
            this.lbl_end_date.Location = new Point(9, 225);
            this.lbl_end_date.Name = "lbl_end_date";
            this.lbl_end_date.Size = new Size(122, 13);
            this.lbl_end_date.TabIndex = 3;
            this.lbl_end_date.Text = "End Date (mm/dd/yyyy):";
            // 
            // s_submit_date
            // 
            this.s_submit_date.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.s_submit_date.Location = new Point(277, 258);
            this.s_submit_date.Name = "s_submit_date";
            this.s_submit_date.Size = new Size(75, 23);
            this.s_submit_date.TabIndex = 34;
            this.s_submit_date.Text = "Next step";
            this.s_submit_date.UseVisualStyleBackColor = true;
            this.s_submit_date.Click += new EventHandler(this.s_submit_date_Click);
            // 
            // b_back_date
            // 
            this.b_back_date.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_back_date.Location = new Point(12, 258);
            this.b_back_date.Name = "b_back_date";
            this.b_back_date.Size = new Size(75, 23);
            this.b_back_date.TabIndex = 33;
            this.b_back_date.Text = "Back";
            this.b_back_date.UseVisualStyleBackColor = true;
            this.b_back_date.Click += new EventHandler(this.b_back_date_Click);
            // 
            // lbl_date
            // 
            this.lbl_date.AutoSize = true;
            this.lbl_date.Location = new Point(15, 9);
            this.lbl_date.MaximumSize = new Size(200, 100);
            this.lbl_date.MinimumSize = new Size(200, 80);
            this.lbl_date.Name = "lbl_date";
            this.lbl_date.Size = new Size(200, 80);
            this.lbl_date.TabIndex = 35;
            this.lbl_date.Text = "label1";
            // 
            // swat_select_date
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(364, 293);
            this.Controls.Add(this.lbl_date);
            this.Controls.Add(this.s_submit_date);
            this.Controls.Add(this.b_back_date);
            this.Controls.Add(this.lbl_end_date);
            this.Controls.Add(this.lbl_st_date);
            this.Controls.Add(this.end_date);
            this.Controls.Add(this.start_date);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(380, 331);
            this.MinimumSize = new Size(380, 331);
            this.Name = "swat_select_date";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select date range";
            this.FormClosed += new FormClosedEventHandler(this.swat_select_date_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

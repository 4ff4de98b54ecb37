/*
 * Holds the run settings gathered by earlier steps in public fields and shows them as text in
 * txt_overview for review. Submit copies every setting into a new swat_processing form, along with
 * a latitude read for the chosen subbasin and the review text, then opens a new main_form. Back
 * builds a new swat_select_date form and refills its date boxes and label from the stored dates.
 * The caller must set the public fields before the user clicks either button, since neither
 * handler checks them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace WMOST.SWAT
{
    public class swat_model_run : Form
    {
        /// <summary>
        /// Selected HRUs keyed by int; they are passed unchanged to the next or previous step.
        /// </summary>
        public Dictionary<int, wmost.load_inputs.hru_agg_method> hrus_process;
        public string folderpath;
        public string output_folder_path;
        public int subbasin;
        public DateTime modelstart;
        public DateTime modelend;
        public DateTime start_date;
        public DateTime end_date;
        /// <summary>
        /// swat_select_date sets this to maxhru + 1, and Back subtracts 1 again, so 5 becomes 6
        /// here and returns as 5.
        /// </summary>
        public int agghru;
        public string version;
        public string database_output;

        private IContainer components;
        private Label label1;
        private Button s_submit_overview;
        private Button b_back_overview;
        public TextBox txt_overview;

        public swat_model_run()
        {
            InitializeComponent();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void txt_overview_TextChanged(object sender, EventArgs e)
        {

        }

        private void s_submit_overview_Click(object sender, EventArgs e)
        {
            swat_processing submit = new swat_processing();

            submit.modelstart = modelstart;
            submit.modelend = modelend;
            submit.start_date = start_date;
            submit.end_date = end_date;
            submit.hrus_process = hrus_process;
            submit.folderpath = folderpath;
            submit.output_folder_path = output_folder_path;
            submit.subbasin = subbasin;
            submit.agghru = agghru;
            submit.hrus_process = hrus_process;
            // Latitude is read here, at submit time, from the input folder for the chosen subbasin
            // rather than carried over from earlier steps.
            submit.latitude = wmost.load_inputs.load_latitude(folderpath, subbasin);
            // Whatever is in the review box when Submit is clicked, including any user edits,
            // becomes log_output.
            submit.log_output = txt_overview.Text.ToString();
            submit.version = version;
            submit.database_output = database_output;

            // The processing form is shown and repainted with Refresh, then hidden, and only after
            // that is a new main form opened.
            submit.Show();

            submit.Refresh();
            submit.Hide();
            wmost.main_form back = new wmost.main_form();
            back.Show();
            this.Hide(); //closing this form exits the application


        }

        private void b_back_overview_Click(object sender, EventArgs e)
        {
            swat_select_date back = new swat_select_date();

            back.maxhru = agghru - 1;
            back.hrus = hrus_process;
            back.folderpath = folderpath;

            back.output_folder_path = output_folder_path;

            back.subbasin = subbasin;

            back.modelstart = modelstart;
            back.modelend = modelend;
            // Dates are written as month/day/year without zero padding, for example 1/5/2000,
            // which matches the invariant-culture parse swat_select_date applies on Next step.
            back.lbl_date.Text = "Enter the time period that you will model and for which to process data. The available dates are " + modelstart.Month.ToString() + "/" + modelstart.Day.ToString() + "/" + modelstart.Year.ToString() + " to " + modelend.Month.ToString() + "/" + modelend.Day.ToString() + "/" + modelend.Year.ToString() + ".";
            back.start_date.Text = start_date.Month.ToString() + "/" + start_date.Day.ToString() + "/" + start_date.Year.ToString();
            back.end_date.Text = end_date.Month.ToString() + "/" + end_date.Day.ToString() + "/" + end_date.Year.ToString();
            back.version = version;
            back.database_output = database_output;

            back.Show();
            this.Hide();
        }

        /// <summary>
        /// Navigation hides forms instead of closing them, because this handler ends the whole
        /// application once this window is closed.
        /// </summary>
        private void swat_model_run_FormClosed(object sender, FormClosedEventArgs e)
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
        /// The window's minimum and maximum sizes are equal, which fixes it at 500x340; the review
        /// box turns off word wrap so the padded HRU columns stay aligned.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_overview = new TextBox();
            this.label1 = new Label();
            this.s_submit_overview = new Button();
            this.b_back_overview = new Button();
            this.SuspendLayout();
            // 
            // txt_overview
            // 
            this.txt_overview.AcceptsReturn = true;
            this.txt_overview.Location = new Point(12, 25);
            this.txt_overview.Multiline = true;
            this.txt_overview.Name = "txt_overview";
            this.txt_overview.ScrollBars = ScrollBars.Vertical;
            this.txt_overview.Size = new Size(460, 236);
            this.txt_overview.TabIndex = 0;
            this.txt_overview.TabStop = false;
            this.txt_overview.WordWrap = false;
            this.txt_overview.TextChanged += new EventHandler(this.txt_overview_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(286, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please review your selection parameters, then click Submit.";
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // s_submit_overview
            // 
            this.s_submit_overview.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.s_submit_overview.Location = new Point(397, 267);
            this.s_submit_overview.Name = "s_submit_overview";
            this.s_submit_overview.Size = new Size(75, 23);
            this.s_submit_overview.TabIndex = 36;
            this.s_submit_overview.Text = "Submit";
            this.s_submit_overview.UseVisualStyleBackColor = true;
            this.s_submit_overview.Click += new EventHandler(this.s_submit_overview_Click);
            // 
            // b_back_overview
            // 
            this.b_back_overview.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_back_overview.Location = new Point(12, 267);
            this.b_back_overview.Name = "b_back_overview";
            this.b_back_overview.Size = new Size(75, 23);
            this.b_back_overview.TabIndex = 35;
            this.b_back_overview.Text = "Back";
            this.b_back_overview.UseVisualStyleBackColor = true;
            this.b_back_overview.Click += new EventHandler(this.b_back_overview_Click);
            // 
            // swat_model_run
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.InactiveCaption;
            this.ClientSize = new Size(484, 302);
            this.Controls.Add(this.s_submit_overview);
            this.Controls.Add(this.b_back_overview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_overview);
            this.MaximumSize = new Size(500, 340);
            this.MinimumSize = new Size(500, 340);
            this.Name = "swat_model_run";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Overview of parameters";
            this.FormClosed += new FormClosedEventHandler(this.swat_model_run_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

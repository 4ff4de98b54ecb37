/*
 * Holds batch-run settings that the caller assigns to its public fields, then passes them on to
 * the processing form or back to the subbasin selection form. Both buttons read these fields, so
 * they must be set before the form is shown. Submit adds the subbasin latitude and the overview
 * text; Back rewrites the selected and valid date ranges as text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using wmost;
using WMOST.SWAT;


namespace WMOST.SWAT
{
    public partial class swat_batch_model_run : Form
    {
        public Dictionary<int,wmost.load_inputs.hru_agg_method> hrus_process;
        /// <summary>
        /// Starts empty and is handed to the processing form as the same dictionary instance, so
        /// both forms share its contents.
        /// </summary>
        public Dictionary<int, Dictionary<int, wmost.load_inputs.hru_agg_method>> batch_out = new Dictionary<int, Dictionary<int, wmost.load_inputs.hru_agg_method>>();
        public string folderpath;
        public string output_folder_path;
        public int subbasin;
        public DateTime modelstart;
        public DateTime modelend;
        public DateTime start_date;
        public DateTime end_date;
        public int agghru;
        public string timezone_name;
        public string version;
        public string database_output;

        public swat_batch_model_run()
        {
            InitializeComponent();
        }

        private void s_submit_overview_Click(object sender, EventArgs e)
        {
            swat_batch_processing swat = new swat_batch_processing();
            swat.modelstart = modelstart;
            swat.modelend = modelend;
            swat.start_date = start_date;
            swat.end_date = end_date;
            swat.hrus_process = hrus_process;
            swat.folderpath = folderpath;
            swat.output_folder_path = output_folder_path;
            swat.subbasin = subbasin;
            swat.agghru = agghru;
            swat.hrus_process = hrus_process;
            // Latitude is loaded when Submit is clicked, using folderpath and subbasin, so both
            // must already hold the chosen folder and subbasin.
            swat.latitude = wmost.load_inputs.load_latitude(folderpath, subbasin);
            swat.log_output = txt_overview.Text.ToString();
            swat.batch_out = batch_out;
            swat.timezone_name = timezone_name;
            swat.version = version;
            swat.database_output = database_output;
            swat.Show();
            swat.Refresh();
            // Submit closes this form, while Back only hides it.
            this.Close();
        }

        
    private void b_back_overview_Click(object sender, EventArgs e)
        {
            swat_batch_subbasins form = new swat_batch_subbasins();
            form.folder_path = folderpath;
            form.output_folder_path = output_folder_path;
            form.modelstart = modelstart;
            form.modelend = modelend;
            // Dates are written as month/day/year without zero padding, so 7 March 2001 becomes
            // "3/7/2001".
            form.start_date.Text = start_date.Month.ToString() + "/" + start_date.Day.ToString() + "/" + start_date.Year.ToString();
            form.end_date.Text = end_date.Month.ToString() + "/" + end_date.Day.ToString() + "/" + end_date.Year.ToString();
            // The label shows the valid model range in the same month/day/year form.
            form.sub_select_lbl.Text = "Select the subbasins and date range for batch processing. Valid dates are between " +
                modelstart.Month.ToString() + "/" + modelstart.Day.ToString() + "/" + modelstart.Year.ToString()  + " to " +
                modelend.Month.ToString() + "/" + modelend.Day.ToString() + "/" + modelend.Year.ToString() + ".";
            form.version = version;
            form.database_output = database_output;
            form.Show();
            this.Hide();
        }
    }
}

/*
 * Shows a summary of the run settings held in an HSPF model object and lists its HRUs in a
 * read-only grid. The model-taking constructor fills the labels and binds the grid to the model's
 * HRU list. Process runs the HRU calculation, writes a log file built from the grid rows, writes
 * the metadata document, hands the model to WMOSTapp.process and then exits the application. Back
 * opens the time-period form on the same model and hides this one.
 */
using System;

namespace WMOST
{
    public class hspf_user_selections : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the constructor that takes a model assigns this; Process, Back and log all read it.
        /// </summary>
        public WMOSTapp.hspf_model mymodel { get; set; }

        private System.Windows.Forms.Label l_ModelType;
        private System.Windows.Forms.Label l_InputFolderPath;
        private System.Windows.Forms.Label l_UCIFile;
        private System.Windows.Forms.Label l_OutputFolderPath;
        private System.Windows.Forms.Label l_SubbasinID;
        private System.Windows.Forms.Label l_Latitude;
        private System.Windows.Forms.Label l_StartDate;
        private System.Windows.Forms.Label l_EndDate;
        private System.Windows.Forms.Button b_Process;
        private System.Windows.Forms.Button b_EditSpecs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label l_warning;
        /// <summary>
        /// Sits between the grid and hlist so the grid shows the model's HRU list.
        /// </summary>
        private System.Windows.Forms.BindingSource bs = new System.Windows.Forms.BindingSource();
        /// <summary>
        /// Replaced by the model's own list reference when it has HRUs, so the grid shows that list
        /// rather than a copy.
        /// </summary>
        private System.Collections.Generic.List<WMOSTapp.hru> hlist = new System.Collections.Generic.List<WMOSTapp.hru>();

        /// <summary>
        /// Leaves mymodel unset and the grid unbound.
        /// </summary>
        public hspf_user_selections()
        {
            InitializeComponent();
            l_warning.Text = "";
            this.Text = "";
        }

        public hspf_user_selections(WMOSTapp.hspf_model mymodel)
        {
            InitializeComponent();
            this.Text = "";
            this.mymodel = mymodel;

            l_ModelType.Text = "Model Type: HSPF";
            l_InputFolderPath.Text = "Input Folder Path: " + mymodel.uci.foldername;
            l_OutputFolderPath.Text = "Output Folder Path: " + mymodel.uci.outputfolder;
            l_UCIFile.Text = "UCI File: " + mymodel.uci.filename;
            l_SubbasinID.Text = "Subbasin ID: " + mymodel.subbasin_id;
            l_Latitude.Text = "Latitude: " + mymodel.latitude;
            // Only the date part is shown here, while the log written on Process includes the time
            // of day.
            l_StartDate.Text = "Start Date: " + mymodel.dt_user_start.Date.ToString("MM/dd/yyyy");
            l_EndDate.Text = "End Date: " + mymodel.dt_user_end.Date.ToString("MM/dd/yyyy");

            // With a null or empty HRU list the grid stays unbound, so log writes the header row
            // and no HRU lines.
            if (mymodel.model_hrus != null && mymodel.model_hrus.Count > 0)
            {
                hlist = mymodel.model_hrus;
                bs.DataSource = hlist;
                dataGridView1.DataSource = bs;
                // Columns are addressed by index, so they follow the order in which the binding
                // generates columns for hru's properties. Columns 0 and 1 are hidden, 2 to 6 are
                // shown and every column from 7 on is hidden.
                dataGridView1.Columns[0].HeaderText = "Aggregate ID";
                dataGridView1.Columns[0].Visible = false;
                dataGridView1.Columns[1].HeaderText = "HRU ID";
                dataGridView1.Columns[1].Visible = false;
                dataGridView1.Columns[2].HeaderText = "PLS ID";
                dataGridView1.Columns[3].HeaderText = "ILS ID";
                dataGridView1.Columns[6].HeaderText = "EIA";
                dataGridView1.Columns[4].HeaderText = "HRU Name";
                dataGridView1.Columns[5].HeaderText = "Agg HRU Name";
                dataGridView1.Columns[5].Visible = true;
                for (int i = 7; i <= dataGridView1.Columns.Count - 1; i++)
                {
                    dataGridView1.Columns[i].Visible = false;
                }
            }
        }

        private void b_Process_Click(object sender, EventArgs e)
        {
            // The notice runs on its own thread so the calculation below is not held up waiting
            // for the user to close it; a message box needs a single-threaded apartment, hence
            // STA.
            var thread = new System.Threading.Thread(() =>
            {
                System.Windows.Forms.MessageBox.Show("Please be patient.\nThe processor may take a few minutes.");
            });

            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();

            mymodel.calc_hru();
            string resultsbox = log(mymodel.subbasin_id.ToString());
            // If write_log fails it has already asked the application to exit, so returning here
            // skips the metadata and the processing step.
            if (!write_log(mymodel.uci.outputfolder, int.Parse(mymodel.subbasin_id.ToString()), resultsbox)) return;
            // this creates the metadata document
            if (mymodel.database_output == "Hydrology")
                HydroProcessor.export.write_metadata(mymodel.subbasin_id, mymodel.uci.outputfolder, false, false);
            else
                HydroProcessor.export.write_metadata(mymodel.subbasin_id, mymodel.uci.outputfolder, false, true);

            // Constructed only after the log and metadata have been written; the application then
            // exits.
            new WMOSTapp.process(mymodel, 0);

            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// For subbasin 12 the file is Subbasin_batch_output12_subbasins_ plus a 14-digit
        /// yyyyMMddHHmmss stamp plus .log, so two runs within the same second write to the same
        /// name. Returns false only on IOException; other exceptions propagate to the caller.
        /// </summary>
        public bool write_log(string outputfolder, int subbasin_id, string log)
        {
            try
            {
                string add_text = "Subbasin_batch_output" + subbasin_id.ToString() + "_subbasins_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
                string path = outputfolder + "\\" + add_text;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // AppendLine adds a third line break after the two NewLines, leaving two blank
                // lines before the log text.
                sb.AppendLine("Date and time of model run: " + DateTime.Now.ToString() + Environment.NewLine + Environment.NewLine);
                sb.Append(log);
                System.IO.File.WriteAllText(path, sb.ToString());
                return true;
            }
            catch (System.IO.IOException)
            {
                System.Windows.Forms.MessageBox.Show("Disk space is full or an output file is open, please clear disk space, close open files, or export outputs to another disk.");
                System.Windows.Forms.MessageBox.Show("The application will now close.");
                System.Windows.Forms.Application.Exit();
                return false;
            }
        }

        /// <summary>
        /// Reads HRU values from the grid's rows, not from hlist, using column 1 for ID, 4 for name
        /// and 6 for EIA; hidden columns still carry their values. Each row is padded by
        /// {0,-15}{1,-35}{2,10}: ID left-aligned in 15 characters, name left-aligned in 35, EIA
        /// right-aligned in 10.
        /// </summary>
        public string log(string subbasin_id)
        {
            string add_text = "-----------------------------------------------------------" + Environment.NewLine +
            "The HSPF Model will be run using the following parameters: " + Environment.NewLine +
            Environment.NewLine + "Start_Date:" + Environment.NewLine + mymodel.dt_user_start.ToString() +
            Environment.NewLine + Environment.NewLine + "End Date:" + Environment.NewLine + mymodel.dt_user_end.ToString() +
            Environment.NewLine + Environment.NewLine + "Input folder:" + Environment.NewLine + mymodel.uci.foldername +
            Environment.NewLine + Environment.NewLine + "Output folder:" + Environment.NewLine + mymodel.uci.outputfolder +
            Environment.NewLine + Environment.NewLine + "Latitude:" + Environment.NewLine + mymodel.latitude +
            System.Environment.NewLine + "Processing the following hrus: ";

            string add_text2 = Environment.NewLine + Environment.NewLine + "Subbasin Number: " + subbasin_id;
            add_text2 = add_text2 + Environment.NewLine + Environment.NewLine + String.Format("{0,-15}{1,-35}{2,10}", "HRU ID:", "Name:", "EIA");

            foreach (System.Windows.Forms.DataGridViewRow dw in dataGridView1.Rows)
            {
                // Rows whose HRU ID cell holds no value are skipped, so they add no line to the
                // log.
                if (dw.Cells[1].Value != null)
                {
                    add_text2 = add_text2 + Environment.NewLine + String.Format("{0,-15}{1,-35}{2,10}", dw.Cells[1].Value.ToString(), dw.Cells[4].Value.ToString(), dw.Cells[6].Value.ToString());
                }
            }

            add_text = add_text + add_text2;
            return add_text;
        }

        private void hspf_user_selections_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The new form becomes a child of the same MDI parent and receives the same model object.
        /// This form is hidden, not closed, and stays in memory.
        /// </summary>
        private void b_EditSpecs_Click(object sender, EventArgs e)
        {
            var er = new WMOSTapp.hspf_enter_time_period(mymodel);
            er.MdiParent = this.ParentForm;
            er.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            er.Show();
            this.Hide();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only the base disposal runs here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.l_ModelType = new System.Windows.Forms.Label();
            this.l_InputFolderPath = new System.Windows.Forms.Label();
            this.l_UCIFile = new System.Windows.Forms.Label();
            this.l_OutputFolderPath = new System.Windows.Forms.Label();
            this.l_SubbasinID = new System.Windows.Forms.Label();
            this.l_Latitude = new System.Windows.Forms.Label();
            this.l_StartDate = new System.Windows.Forms.Label();
            this.l_EndDate = new System.Windows.Forms.Label();
            this.b_Process = new System.Windows.Forms.Button();
            this.b_EditSpecs = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.l_warning = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // l_ModelType
            // 
            this.l_ModelType.AutoSize = true;
            this.l_ModelType.Location = new System.Drawing.Point(26, 42);
            this.l_ModelType.Name = "l_ModelType";
            this.l_ModelType.Size = new System.Drawing.Size(63, 13);
            this.l_ModelType.TabIndex = 0;
            this.l_ModelType.Text = "Model Type";
            // 
            // l_InputFolderPath
            // 
            this.l_InputFolderPath.AutoSize = true;
            this.l_InputFolderPath.Location = new System.Drawing.Point(26, 64);
            this.l_InputFolderPath.Name = "l_InputFolderPath";
            this.l_InputFolderPath.Size = new System.Drawing.Size(88, 13);
            this.l_InputFolderPath.TabIndex = 2;
            this.l_InputFolderPath.Text = "Input Folder Path";
            // 
            // l_UCIFile
            // 
            this.l_UCIFile.AutoSize = true;
            this.l_UCIFile.Location = new System.Drawing.Point(26, 86);
            this.l_UCIFile.Name = "l_UCIFile";
            this.l_UCIFile.Size = new System.Drawing.Size(44, 13);
            this.l_UCIFile.TabIndex = 4;
            this.l_UCIFile.Text = "UCI File";
            // 
            // l_OutputFolderPath
            // 
            this.l_OutputFolderPath.AutoSize = true;
            this.l_OutputFolderPath.Location = new System.Drawing.Point(26, 108);
            this.l_OutputFolderPath.Name = "l_OutputFolderPath";
            this.l_OutputFolderPath.Size = new System.Drawing.Size(96, 13);
            this.l_OutputFolderPath.TabIndex = 6;
            this.l_OutputFolderPath.Text = "Output Folder Path";
            // 
            // l_SubbasinID
            // 
            this.l_SubbasinID.AutoSize = true;
            this.l_SubbasinID.Location = new System.Drawing.Point(26, 130);
            this.l_SubbasinID.Name = "l_SubbasinID";
            this.l_SubbasinID.Size = new System.Drawing.Size(65, 13);
            this.l_SubbasinID.TabIndex = 8;
            this.l_SubbasinID.Text = "Subbasin ID";
            // 
            // l_Latitude
            // 
            this.l_Latitude.AutoSize = true;
            this.l_Latitude.Location = new System.Drawing.Point(26, 152);
            this.l_Latitude.Name = "l_Latitude";
            this.l_Latitude.Size = new System.Drawing.Size(45, 13);
            this.l_Latitude.TabIndex = 10;
            this.l_Latitude.Text = "Latitude";
            // 
            // l_StartDate
            // 
            this.l_StartDate.AutoSize = true;
            this.l_StartDate.Location = new System.Drawing.Point(26, 175);
            this.l_StartDate.Name = "l_StartDate";
            this.l_StartDate.Size = new System.Drawing.Size(55, 13);
            this.l_StartDate.TabIndex = 12;
            this.l_StartDate.Text = "Start Date";
            // 
            // l_EndDate
            // 
            this.l_EndDate.AutoSize = true;
            this.l_EndDate.Location = new System.Drawing.Point(26, 198);
            this.l_EndDate.Name = "l_EndDate";
            this.l_EndDate.Size = new System.Drawing.Size(52, 13);
            this.l_EndDate.TabIndex = 14;
            this.l_EndDate.Text = "End Date";
            // 
            // b_Process
            // 
            this.b_Process.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.b_Process.Location = new System.Drawing.Point(496, 394);
            this.b_Process.Name = "b_Process";
            this.b_Process.Size = new System.Drawing.Size(75, 23);
            this.b_Process.TabIndex = 16;
            this.b_Process.Text = "Process";
            this.b_Process.UseVisualStyleBackColor = true;
            this.b_Process.Click += new System.EventHandler(this.b_Process_Click);
            // 
            // b_EditSpecs
            // 
            this.b_EditSpecs.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.b_EditSpecs.Location = new System.Drawing.Point(12, 394);
            this.b_EditSpecs.Name = "b_EditSpecs";
            this.b_EditSpecs.Size = new System.Drawing.Size(75, 23);
            this.b_EditSpecs.TabIndex = 17;
            this.b_EditSpecs.Text = "Back";
            this.b_EditSpecs.UseVisualStyleBackColor = true;
            this.b_EditSpecs.Click += new System.EventHandler(this.b_EditSpecs_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(175, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(246, 24);
            this.label1.TabIndex = 18;
            this.label1.Text = "Summary of User Selections";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(29, 233);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(516, 122);
            this.dataGridView1.TabIndex = 19;
            // 
            // l_warning
            // 
            this.l_warning.AutoSize = true;
            this.l_warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_warning.Location = new System.Drawing.Point(88, 404);
            this.l_warning.Name = "l_warning";
            this.l_warning.Size = new System.Drawing.Size(0, 16);
            this.l_warning.TabIndex = 20;
            // 
            // hspf_user_selections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(583, 429);
            this.Controls.Add(this.l_warning);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.b_EditSpecs);
            this.Controls.Add(this.b_Process);
            this.Controls.Add(this.l_EndDate);
            this.Controls.Add(this.l_StartDate);
            this.Controls.Add(this.l_Latitude);
            this.Controls.Add(this.l_SubbasinID);
            this.Controls.Add(this.l_OutputFolderPath);
            this.Controls.Add(this.l_UCIFile);
            this.Controls.Add(this.l_InputFolderPath);
            this.Controls.Add(this.l_ModelType);
            this.Name = "hspf_user_selections";
            this.Text = "Overview of parameters";
            this.Load += new System.EventHandler(this.hspf_user_selections_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

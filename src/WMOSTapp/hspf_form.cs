/*
 * Collects the input folder, output folder and database output for an HSPF run and stores them in
 * the hspf_model handed to the constructor. When that model already holds a uci, for example on a
 * return from the subbasin screen, the constructor fills the folders back in from it. Both forward
 * buttons call read_model first. read_model checks the choices, builds a new uci_file and parses
 * the run dates. The same model object then goes to the single-subbasin or batch form. Screens are
 * hidden rather than closed when moving between them, because closing any of them exits the
 * application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WMOSTapp
{
    //HSPF setup: input folder (one .uci and the land-segment files ls_NNN.txt), output folder, database output
    public class hspf_form : Form
    {
        /// <summary>
        /// This one instance travels forward and back between screens, so choices made here survive
        /// navigation.
        /// </summary>
        public hspf_model mymodel;
        public string folder_path;
        public string output_folder_path;

        private IContainer components;
        private Label lbl_instruct;
        private Button b_input_folder;
        private Button b_output_folder;
        private Label l_input_folder;
        private Label l_output_folder;
        private Label lbl_database;
        private ComboBox cb_database;
        private Button b_back;
        private Button b_subbasin;
        private Button b_batch;

        public hspf_form(hspf_model m)
        {
            InitializeComponent();
            mymodel = m;
            // uci is null until read_model has run once, so the first visit starts with empty
            // folders.
            if (mymodel.uci != null)
            {
                l_input_folder.Text = folder_path = mymodel.uci.foldername;
                l_output_folder.Text = output_folder_path = mymodel.uci.outputfolder;
            }
            // Restores the earlier choice; on a first visit database_output is presumably unset
            // and no item is selected.
            cb_database.SelectedItem = mymodel.database_output;
        }

        private void b_input_folder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Cancel keeps the previous folder and label.
                if (dialog.ShowDialog() == DialogResult.OK)
                    l_input_folder.Text = folder_path = dialog.SelectedPath;
            }
        }

        private void b_output_folder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    l_output_folder.Text = output_folder_path = dialog.SelectedPath;
            }
        }

        //reads the .uci of the input folder into the model
        private bool read_model()
        {
            // Directory.Exists is false for a null path, so a folder never chosen is caught here
            // as well as a deleted one.
            if (!Directory.Exists(folder_path) || !Directory.Exists(output_folder_path))
            {
                MessageBox.Show("Please select an existing input folder and output folder.");
                return false;
            }
            // GetFiles searches only the folder itself. When several .uci files exist, the one
            // with the first full path in sort order wins, e.g. a.uci before b.uci.
            string uci = Directory.GetFiles(folder_path, "*.uci").OrderBy(f => f).FirstOrDefault();
            if (uci == null)
            {
                MessageBox.Show("The input folder must hold the model's .uci file.");
                return false;
            }
            // The checks run folders, .uci, then database, so the user sees one message at a time
            // in that order.
            if (cb_database.SelectedItem == null)
            {
                MessageBox.Show("Please select the database output.");
                return false;
            }
            // A fresh uci_file replaces any earlier one on every call, so picking a different
            // folder and pressing on re-reads the model.
            mymodel.uci = new uci_file(folder_path, Path.GetFileName(uci));
            mymodel.uci.outputfolder = output_folder_path;
            mymodel.database_output = (string)cb_database.SelectedItem;
            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read; nothing here catches it.
            mymodel.start_date = DateTime.Parse(mymodel.uci.s_start);
            mymodel.end_date = DateTime.Parse(mymodel.uci.s_end);
            return true;
        }

        private void b_subbasin_Click(object sender, EventArgs e)
        {
            if (!read_model()) return;
            hspf_select_latlong form = new hspf_select_latlong(mymodel);
            form.Show();
            // Hide, not Close: Close would raise FormClosed and end the application.
            this.Hide();
        }

        private void b_batch_Click(object sender, EventArgs e)
        {
            if (!read_model()) return;
            HydroProcessor.HSPF_BatchProcessing.hspf_batch_subbasins form = new HydroProcessor.HSPF_BatchProcessing.hspf_batch_subbasins();
            form.mymodel = mymodel;
            // Dates are written month/day/year without padding, e.g. 1/5/1990.
            form.sub_select_lbl.Text = "First, select the subbasins for batch processing. Next, enter the time period for batch processing. The available dates are "
                + mymodel.start_date.Month.ToString() + "/" + mymodel.start_date.Day.ToString() + "/" + mymodel.start_date.Year.ToString()
                + " to "
                + mymodel.end_date.Month.ToString() + "/" + mymodel.end_date.Day.ToString() + "/" + mymodel.end_date.Year.ToString()
                + ". Finally, specify the latitude for the center of the watershed. This latitude will be applied to all subbasins during batch processing.";
            form.Show();
            this.Hide();
        }

        private void b_back_Click(object sender, EventArgs e)
        {
            wmost.main_form back = new wmost.main_form();
            back.Show();
            this.Hide();
        }

        private void hspf_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Earlier screens are only hidden, so without this the process would keep running
            // after the visible window closes.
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

        private void InitializeComponent()
        {
            this.lbl_instruct = new Label();
            this.b_input_folder = new Button();
            this.b_output_folder = new Button();
            this.l_input_folder = new Label();
            this.l_output_folder = new Label();
            this.lbl_database = new Label();
            this.cb_database = new ComboBox();
            this.b_back = new Button();
            this.b_subbasin = new Button();
            this.b_batch = new Button();
            this.SuspendLayout();
            // 
            // lbl_instruct
            // 
            this.lbl_instruct.Location = new Point(12, 9);
            this.lbl_instruct.Name = "lbl_instruct";
            this.lbl_instruct.Size = new Size(460, 40);
            this.lbl_instruct.TabIndex = 0;
            this.lbl_instruct.Text = "Select the folder that holds the HSPF model's .uci file and its land-segment files (ls_NNN.txt), the folder to write the WMOST files to, and the database output.";
            // 
            // b_input_folder
            // 
            this.b_input_folder.Location = new Point(12, 57);
            this.b_input_folder.Name = "b_input_folder";
            this.b_input_folder.Size = new Size(100, 23);
            this.b_input_folder.TabIndex = 1;
            this.b_input_folder.Text = "Input folder...";
            this.b_input_folder.UseVisualStyleBackColor = true;
            this.b_input_folder.Click += new EventHandler(this.b_input_folder_Click);
            // 
            // l_input_folder
            // 
            this.l_input_folder.AutoEllipsis = true;
            this.l_input_folder.Location = new Point(118, 62);
            this.l_input_folder.Name = "l_input_folder";
            this.l_input_folder.Size = new Size(354, 13);
            this.l_input_folder.TabIndex = 2;
            // 
            // b_output_folder
            // 
            this.b_output_folder.Location = new Point(12, 86);
            this.b_output_folder.Name = "b_output_folder";
            this.b_output_folder.Size = new Size(100, 23);
            this.b_output_folder.TabIndex = 3;
            this.b_output_folder.Text = "Output folder...";
            this.b_output_folder.UseVisualStyleBackColor = true;
            this.b_output_folder.Click += new EventHandler(this.b_output_folder_Click);
            // 
            // l_output_folder
            // 
            this.l_output_folder.AutoEllipsis = true;
            this.l_output_folder.Location = new Point(118, 91);
            this.l_output_folder.Name = "l_output_folder";
            this.l_output_folder.Size = new Size(354, 13);
            this.l_output_folder.TabIndex = 4;
            // 
            // lbl_database
            // 
            this.lbl_database.AutoSize = true;
            this.lbl_database.Location = new Point(12, 125);
            this.lbl_database.Name = "lbl_database";
            this.lbl_database.Size = new Size(88, 13);
            this.lbl_database.TabIndex = 5;
            this.lbl_database.Text = "Database output:";
            // 
            // cb_database
            // 
            this.cb_database.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_database.Items.AddRange(new object[] { "Hydrology", "Hydrology and Loadings" });
            this.cb_database.Location = new Point(118, 122);
            this.cb_database.Name = "cb_database";
            this.cb_database.Size = new Size(160, 21);
            this.cb_database.TabIndex = 6;
            // 
            // b_back
            // 
            this.b_back.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_back.Location = new Point(12, 160);
            this.b_back.Name = "b_back";
            this.b_back.Size = new Size(75, 23);
            this.b_back.TabIndex = 7;
            this.b_back.Text = "Back";
            this.b_back.UseVisualStyleBackColor = true;
            this.b_back.Click += new EventHandler(this.b_back_Click);
            // 
            // b_subbasin
            // 
            this.b_subbasin.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_subbasin.Location = new Point(252, 160);
            this.b_subbasin.Name = "b_subbasin";
            this.b_subbasin.Size = new Size(105, 23);
            this.b_subbasin.TabIndex = 8;
            this.b_subbasin.Text = "One subbasin";
            this.b_subbasin.UseVisualStyleBackColor = true;
            this.b_subbasin.Click += new EventHandler(this.b_subbasin_Click);
            // 
            // b_batch
            // 
            this.b_batch.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_batch.Location = new Point(367, 160);
            this.b_batch.Name = "b_batch";
            this.b_batch.Size = new Size(105, 23);
            this.b_batch.TabIndex = 9;
            this.b_batch.Text = "Batch";
            this.b_batch.UseVisualStyleBackColor = true;
            this.b_batch.Click += new EventHandler(this.b_batch_Click);
            // 
            // hspf_form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(484, 195);
            this.Controls.Add(this.b_batch);
            this.Controls.Add(this.b_subbasin);
            this.Controls.Add(this.b_back);
            this.Controls.Add(this.cb_database);
            this.Controls.Add(this.lbl_database);
            this.Controls.Add(this.l_output_folder);
            this.Controls.Add(this.b_output_folder);
            this.Controls.Add(this.l_input_folder);
            this.Controls.Add(this.b_input_folder);
            this.Controls.Add(this.lbl_instruct);
            this.MaximizeBox = false;
            this.Name = "hspf_form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "HSPF setup";
            this.FormClosed += new FormClosedEventHandler(this.hspf_form_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

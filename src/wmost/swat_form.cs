/*
 * Collects the SWAT input folder, output folder, SWAT version and database output in public
 * fields, then hands them to the single-subbasin or batch form. The two lists write their fields
 * through SelectedIndexChanged. The Shown handler pushes the fields back into the lists after a
 * delay, so values set by a returning screen appear. Both forward buttons check the fields with
 * selections_valid. The single path then counts the subbasins in input.std, while the batch path
 * reads the model's start and end dates. Screens are hidden, not closed, when moving on, because
 * closing exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace wmost
{
    //SWAT setup: input folder (a TxtInOut folder), output folder, SWAT version and database output
    public class swat_form : Form
    {
        /// <summary>
        /// inputs and outputs are set to the same paths as folder_path and output_folder_path
        /// whenever a folder is chosen.
        /// </summary>
        public string inputs;
        public string outputs;
        public string folder_path;
        public string output_folder_path;
        /// <summary>
        /// These two fields, not the lists, are what selections_valid checks and what is passed on.
        /// A caller can set them before the form shows.
        /// </summary>
        public string version;
        public string database_output;

        private IContainer components;
        private Label lbl_instruct;
        private Button b_input_folder;
        private Button b_output_folder;
        /// <summary>
        /// Public so that a screen returning here can show the restored paths.
        /// </summary>
        public Label l_input_folder;
        public Label l_output_folder;
        private Label lbl_version;
        private ComboBox cb_version;
        private Label lbl_database;
        private ComboBox cb_database;
        private Button b_back;
        private Button b_subbasin;
        private Button b_batch;

        public swat_form()
        {
            InitializeComponent();
        }

        //the Back buttons that return here set the fields after Show (and Mono raises Shown inside Show):
        //the lists show them once those handlers are done
        private void swat_form_Shown(object sender, EventArgs e)
        {
            // BeginInvoke queues the delegate on the message loop, so it runs only after the
            // current handler, including the caller's code after Show, has finished and set the
            // fields.
            BeginInvoke((MethodInvoker)delegate
            {
                // Setting SelectedItem can raise SelectedIndexChanged, which writes the same value
                // back to the field.
                cb_version.SelectedItem = version;
                cb_database.SelectedItem = database_output;
            });
        }

        private void b_input_folder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Cancel keeps the previous folder.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    inputs = folder_path = dialog.SelectedPath;
                    l_input_folder.Text = folder_path;
                }
            }
        }

        private void b_output_folder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    outputs = output_folder_path = dialog.SelectedPath;
                    l_output_folder.Text = output_folder_path;
                }
            }
        }

        private void cb_version_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is a DropDownList, so the value is one of its two strings.
            version = (string)cb_version.SelectedItem;
        }

        private void cb_database_SelectedIndexChanged(object sender, EventArgs e)
        {
            database_output = (string)cb_database.SelectedItem;
        }

        private bool selections_valid()
        {
            // Directory.Exists is false for null, so a folder never chosen fails here.
            if (!Directory.Exists(folder_path) || !Directory.Exists(output_folder_path))
            {
                MessageBox.Show("Please select an existing input folder and output folder.");
                return false;
            }
            // The folders are checked first, so at most one message appears per click.
            if (version == null || database_output == null)
            {
                MessageBox.Show("Please select the SWAT version and the database output.");
                return false;
            }
            return true;
        }

        private void b_subbasin_Click(object sender, EventArgs e)
        {
            if (!selections_valid()) return;
            swat_select_subbasin ss = new swat_select_subbasin();
            ss.folder_path = folder_path;
            ss.output_folder_path = output_folder_path;
            // The path is joined with a backslash, so input.std is looked for directly inside the
            // input folder.
            int available_subbasins = load_inputs.count_subbasins(folder_path + @"\input.std");
            ss.swt_sub_lbl.Text = "There are " + available_subbasins.ToString() + "  subbasins available, use model documentation to specify the number of the desired subbasin for processing." + Environment.NewLine + Environment.NewLine + "You can only process one subbasin at a time as this represents the spatial scale that is most appropriate for use of WMOST.";
            // The count is passed along as well as shown in the label text.
            ss.subbasins = available_subbasins;
            ss.version = version;
            ss.database_output = database_output;
            ss.Show();
            this.Hide();
        }

        private void b_batch_Click(object sender, EventArgs e)
        {
            if (!selections_valid()) return;
            // Item1 is taken as the model start and Item2 as the model end.
            Tuple<DateTime, DateTime> date_range = load_inputs.load_dates(folder_path);
            DateTime modelstart = date_range.Item1;
            DateTime modelend = date_range.Item2;
            WMOST.SWAT.swat_batch_subbasins form = new WMOST.SWAT.swat_batch_subbasins();
            form.folder_path = folder_path;
            form.output_folder_path = output_folder_path;
            form.modelstart = modelstart;
            form.modelend = modelend;
            // Dates are written month/day/year without padding, e.g. 1/1/2000.
            form.sub_select_lbl.Text = "Select the subbasins and date range for batch processing. Valid dates are between " +
                modelstart.Month.ToString() + "/" + modelstart.Day.ToString() + "/" + modelstart.Year.ToString() + " to " +
                modelend.Month.ToString() + "/" + modelend.Day.ToString() + "/" + modelend.Year.ToString() + ".";
            form.version = version;
            form.database_output = database_output;
            form.Show();
            this.Hide();
        }

        private void b_back_Click(object sender, EventArgs e)
        {
            // Back opens a new main_form and does not carry this form's fields with it.
            main_form back = new main_form();
            back.Show();
            // Hide rather than Close, because Close would exit the application through FormClosed.
            this.Hide();
        }

        private void swat_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hidden screens keep the process alive, so closing this window ends the whole
            // program.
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
            this.lbl_version = new Label();
            this.cb_version = new ComboBox();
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
            this.lbl_instruct.Text = "Select the SWAT TxtInOut folder that holds the model's input files and its daily output.hru, the folder to write the WMOST files to, the SWAT version and the database output.";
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
            // lbl_version
            // 
            this.lbl_version.AutoSize = true;
            this.lbl_version.Location = new Point(12, 125);
            this.lbl_version.Name = "lbl_version";
            this.lbl_version.Size = new Size(73, 13);
            this.lbl_version.TabIndex = 5;
            this.lbl_version.Text = "SWAT version:";
            // 
            // cb_version
            // 
            this.cb_version.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_version.Items.AddRange(new object[] { "SWAT2009", "SWAT2012" });
            this.cb_version.Location = new Point(118, 122);
            this.cb_version.Name = "cb_version";
            this.cb_version.Size = new Size(160, 21);
            this.cb_version.TabIndex = 6;
            this.cb_version.SelectedIndexChanged += new EventHandler(this.cb_version_SelectedIndexChanged);
            // 
            // lbl_database
            // 
            this.lbl_database.AutoSize = true;
            this.lbl_database.Location = new Point(12, 152);
            this.lbl_database.Name = "lbl_database";
            this.lbl_database.Size = new Size(88, 13);
            this.lbl_database.TabIndex = 7;
            this.lbl_database.Text = "Database output:";
            // 
            // cb_database
            // 
            this.cb_database.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_database.Items.AddRange(new object[] { "Hydrology", "Hydrology and Loadings" });
            this.cb_database.Location = new Point(118, 149);
            this.cb_database.Name = "cb_database";
            this.cb_database.Size = new Size(160, 21);
            this.cb_database.TabIndex = 8;
            this.cb_database.SelectedIndexChanged += new EventHandler(this.cb_database_SelectedIndexChanged);
            // 
            // b_back
            // 
            this.b_back.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_back.Location = new Point(12, 187);
            this.b_back.Name = "b_back";
            this.b_back.Size = new Size(75, 23);
            this.b_back.TabIndex = 9;
            this.b_back.Text = "Back";
            this.b_back.UseVisualStyleBackColor = true;
            this.b_back.Click += new EventHandler(this.b_back_Click);
            // 
            // b_subbasin
            // 
            this.b_subbasin.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_subbasin.Location = new Point(252, 187);
            this.b_subbasin.Name = "b_subbasin";
            this.b_subbasin.Size = new Size(105, 23);
            this.b_subbasin.TabIndex = 10;
            this.b_subbasin.Text = "One subbasin";
            this.b_subbasin.UseVisualStyleBackColor = true;
            this.b_subbasin.Click += new EventHandler(this.b_subbasin_Click);
            // 
            // b_batch
            // 
            this.b_batch.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_batch.Location = new Point(367, 187);
            this.b_batch.Name = "b_batch";
            this.b_batch.Size = new Size(105, 23);
            this.b_batch.TabIndex = 11;
            this.b_batch.Text = "Batch";
            this.b_batch.UseVisualStyleBackColor = true;
            this.b_batch.Click += new EventHandler(this.b_batch_Click);
            // 
            // swat_form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(484, 222);
            this.Controls.Add(this.b_batch);
            this.Controls.Add(this.b_subbasin);
            this.Controls.Add(this.b_back);
            this.Controls.Add(this.cb_database);
            this.Controls.Add(this.lbl_database);
            this.Controls.Add(this.cb_version);
            this.Controls.Add(this.lbl_version);
            this.Controls.Add(this.l_output_folder);
            this.Controls.Add(this.b_output_folder);
            this.Controls.Add(this.l_input_folder);
            this.Controls.Add(this.b_input_folder);
            this.Controls.Add(this.lbl_instruct);
            this.MaximizeBox = false;
            this.Name = "swat_form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SWAT setup";
            this.FormClosed += new FormClosedEventHandler(this.swat_form_FormClosed);
            this.Shown += new EventHandler(this.swat_form_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

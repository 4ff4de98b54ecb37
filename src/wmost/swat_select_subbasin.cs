/*
 * Takes one subbasin number within the model's range and moves the wizard forward to HRU selection
 * or back to the configuration form. The opener must set the public fields first, because both
 * buttons hand them on unchanged to the form they open. Navigation hides this form instead of
 * closing it, since closing it exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wmost
{
    //Choose the one SWAT subbasin to process
    public class swat_select_subbasin : Form
    {
        public string folder_path;
        public string output_folder_path;
        /// <summary>
        /// Upper bound for accepted ids; if it is 0 or less, no entry passes validation.
        /// </summary>
        public int subbasins;
        public string version;
        public string database_output;

        private IContainer components;
        public Label swt_sub_lbl;
        private Label lbl_subbasin;
        public TextBox in_select_subbasin;
        private Button b_back;
        private Button b_next;

        public swat_select_subbasin()
        {
            InitializeComponent();
        }

        private void b_next_Click(object sender, EventArgs e)
        {
            int subbasin_id;
            // With subbasins = 5, "3" is accepted, while "0", "6" or "abc" show the message and
            // keep the user on this form.
            if (!int.TryParse(in_select_subbasin.Text, out subbasin_id) || subbasin_id < 1 || subbasin_id > subbasins)
            {
                MessageBox.Show("Please enter the number of a subbasin of the model, from 1 to " + subbasins.ToString() + ".");
                return;
            }
            WMOST.SWAT.swat_select_hru select_hru = new WMOST.SWAT.swat_select_hru();
            select_hru.subbasin_id = subbasin_id;
            select_hru.folderpath = folder_path;
            select_hru.output_folder_path = output_folder_path;
            // The next form's label is filled here, before it is shown.
            select_hru.hru_select_lbl.Text = "Select HRUs to process for subbasin id: " + subbasin_id.ToString();
            select_hru.version = version;
            select_hru.database_output = database_output;
            select_hru.Show();
            this.Hide();
        }

        private void b_back_Click(object sender, EventArgs e)
        {
            // Going back opens a new configuration form and refills its folder labels and fields
            // from this form's values.
            swat_form configform = new swat_form();
            configform.Show();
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

        private void swat_select_subbasin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Exits the whole application, including any hidden wizard forms.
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
            this.swt_sub_lbl = new Label();
            this.lbl_subbasin = new Label();
            this.in_select_subbasin = new TextBox();
            this.b_back = new Button();
            this.b_next = new Button();
            this.SuspendLayout();
            // 
            // swt_sub_lbl
            // 
            this.swt_sub_lbl.Location = new Point(12, 9);
            this.swt_sub_lbl.Name = "swt_sub_lbl";
            this.swt_sub_lbl.Size = new Size(340, 90);
            this.swt_sub_lbl.TabIndex = 0;
            this.swt_sub_lbl.Text = "label1";
            // 
            // lbl_subbasin
            // 
            this.lbl_subbasin.AutoSize = true;
            this.lbl_subbasin.Location = new Point(12, 113);
            this.lbl_subbasin.Name = "lbl_subbasin";
            this.lbl_subbasin.Size = new Size(93, 13);
            this.lbl_subbasin.TabIndex = 1;
            this.lbl_subbasin.Text = "Subbasin number:";
            // 
            // in_select_subbasin
            // 
            this.in_select_subbasin.Location = new Point(137, 110);
            this.in_select_subbasin.Name = "in_select_subbasin";
            this.in_select_subbasin.Size = new Size(82, 20);
            this.in_select_subbasin.TabIndex = 2;
            // 
            // b_back
            // 
            this.b_back.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_back.Location = new Point(12, 150);
            this.b_back.Name = "b_back";
            this.b_back.Size = new Size(75, 23);
            this.b_back.TabIndex = 3;
            this.b_back.Text = "Back";
            this.b_back.UseVisualStyleBackColor = true;
            this.b_back.Click += new EventHandler(this.b_back_Click);
            // 
            // b_next
            // 
            this.b_next.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_next.Location = new Point(277, 150);
            this.b_next.Name = "b_next";
            this.b_next.Size = new Size(75, 23);
            this.b_next.TabIndex = 4;
            this.b_next.Text = "Next";
            this.b_next.UseVisualStyleBackColor = true;
            this.b_next.Click += new EventHandler(this.b_next_Click);
            // 
            // swat_select_subbasin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(364, 185);
            this.Controls.Add(this.b_next);
            this.Controls.Add(this.b_back);
            this.Controls.Add(this.in_select_subbasin);
            this.Controls.Add(this.lbl_subbasin);
            this.Controls.Add(this.swt_sub_lbl);
            this.MaximizeBox = false;
            this.Name = "swat_select_subbasin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select subbasin";
            this.FormClosed += new FormClosedEventHandler(this.swat_select_subbasin_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

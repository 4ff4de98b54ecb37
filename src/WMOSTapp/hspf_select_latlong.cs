/*
 * Lets the user pick one subbasin, a key of the model's pls_dict, and enter its latitude, then
 * writes both into the shared hspf_model. The constructor fills the list and restores earlier
 * values. Next checks the input, stores it and opens the HRU list form for the same model. On
 * Mono, Next first seeds model_hrus when it is empty. Back rebuilds hspf_form from the model,
 * which refills that form's folders.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WMOSTapp
{
    //Choose the subbasin (a RCHRES of the .uci) and enter its latitude
    public class hspf_select_latlong : Form
    {
        public hspf_model mymodel;

        private IContainer components;
        private Label lbl_instruct;
        private Label lbl_subbasin;
        private ComboBox cb_subbasin;
        private Label lbl_latitude;
        private TextBox latitude;
        private Button b_back;
        private Button b_next;

        public hspf_select_latlong(hspf_model m)
        {
            InitializeComponent();
            mymodel = m;
            // Keys are strings, so they are sorted by their integer value: "9" comes before "10"
            // instead of after it. A non-numeric key makes int.Parse throw.
            cb_subbasin.Items.AddRange(mymodel.uci.pls_dict.Keys.OrderBy(k => int.Parse(k)).ToArray());
            // Zero means no subbasin chosen yet. The id is turned back into a string because the
            // list items are the string keys.
            if (mymodel.subbasin_id != 0) cb_subbasin.SelectedItem = mymodel.subbasin_id.ToString();
            if (mymodel.latitude != 0) latitude.Text = mymodel.latitude.ToString();
        }

        private void b_next_Click(object sender, EventArgs e)
        {
            float latitude_val;
            if (cb_subbasin.SelectedItem == null)
            {
                MessageBox.Show("Please select a subbasin.");
                return;
            }
            // Only values strictly between 0 and 90 pass: 42.3 is accepted, while -33.9, 0 and 90
            // are rejected. TryParse reads the text with the current culture.
            if (!float.TryParse(latitude.Text, out latitude_val) || latitude_val <= 0 || latitude_val >= 90)
            {
                MessageBox.Show("Please enter a valid latitude, in decimal degrees, for the center of the subbasin.");
                return;
            }
            // The selected item is one of the keys the constructor already parsed, so this parse
            // succeeds.
            mymodel.subbasin_id = int.Parse((string)cb_subbasin.SelectedItem);
            mymodel.latitude = latitude_val;
            //Mono's DataGridView cannot add rows to the bound HRU table: there it starts with a row for each PLS of the subbasin
            if (mymodel.model_hrus.Count == 0 && Type.GetType("Mono.Runtime") != null)
            {
                foreach (string pls in mymodel.uci.pls_dict[mymodel.subbasin_id.ToString()])
                {
                    string name;
                    // When a PLS has no name entry, TryGetValue leaves name null and the HRU gets
                    // no name.
                    mymodel.uci.dict_hru_name.TryGetValue(int.Parse(pls), out name);
                    mymodel.model_hrus.Add(new hru { pls_id = int.Parse(pls), hru_name = name });
                }
            }
            WMOST.hspf_indicate_hrulist form = new WMOST.hspf_indicate_hrulist(mymodel);
            form.Show();
            this.Hide();
        }

        private void b_back_Click(object sender, EventArgs e)
        {
            hspf_form form = new hspf_form(mymodel);
            form.Show();
            this.Hide();
        }

        private void hspf_select_latlong_FormClosed(object sender, FormClosedEventArgs e)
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

        private void InitializeComponent()
        {
            this.lbl_instruct = new Label();
            this.lbl_subbasin = new Label();
            this.cb_subbasin = new ComboBox();
            this.lbl_latitude = new Label();
            this.latitude = new TextBox();
            this.b_back = new Button();
            this.b_next = new Button();
            this.SuspendLayout();
            // 
            // lbl_instruct
            // 
            this.lbl_instruct.Location = new Point(12, 9);
            this.lbl_instruct.Name = "lbl_instruct";
            this.lbl_instruct.Size = new Size(340, 55);
            this.lbl_instruct.TabIndex = 0;
            this.lbl_instruct.Text = "Select the subbasin to process (a reach of the .uci's SCHEMATIC) and enter the latitude of its center in decimal degrees. You can only process one subbasin at a time.";
            // 
            // lbl_subbasin
            // 
            this.lbl_subbasin.AutoSize = true;
            this.lbl_subbasin.Location = new Point(12, 75);
            this.lbl_subbasin.Name = "lbl_subbasin";
            this.lbl_subbasin.Size = new Size(52, 13);
            this.lbl_subbasin.TabIndex = 1;
            this.lbl_subbasin.Text = "Subbasin:";
            // 
            // cb_subbasin
            // 
            this.cb_subbasin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_subbasin.Location = new Point(137, 72);
            this.cb_subbasin.Name = "cb_subbasin";
            this.cb_subbasin.Size = new Size(82, 21);
            this.cb_subbasin.TabIndex = 2;
            // 
            // lbl_latitude
            // 
            this.lbl_latitude.AutoSize = true;
            this.lbl_latitude.Location = new Point(12, 105);
            this.lbl_latitude.Name = "lbl_latitude";
            this.lbl_latitude.Size = new Size(48, 13);
            this.lbl_latitude.TabIndex = 3;
            this.lbl_latitude.Text = "Latitude:";
            // 
            // latitude
            // 
            this.latitude.Location = new Point(137, 102);
            this.latitude.Name = "latitude";
            this.latitude.Size = new Size(82, 20);
            this.latitude.TabIndex = 4;
            // 
            // b_back
            // 
            this.b_back.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_back.Location = new Point(12, 140);
            this.b_back.Name = "b_back";
            this.b_back.Size = new Size(75, 23);
            this.b_back.TabIndex = 5;
            this.b_back.Text = "Back";
            this.b_back.UseVisualStyleBackColor = true;
            this.b_back.Click += new EventHandler(this.b_back_Click);
            // 
            // b_next
            // 
            this.b_next.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_next.Location = new Point(277, 140);
            this.b_next.Name = "b_next";
            this.b_next.Size = new Size(75, 23);
            this.b_next.TabIndex = 6;
            this.b_next.Text = "Next";
            this.b_next.UseVisualStyleBackColor = true;
            this.b_next.Click += new EventHandler(this.b_next_Click);
            // 
            // hspf_select_latlong
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(364, 175);
            this.Controls.Add(this.b_next);
            this.Controls.Add(this.b_back);
            this.Controls.Add(this.latitude);
            this.Controls.Add(this.lbl_latitude);
            this.Controls.Add(this.cb_subbasin);
            this.Controls.Add(this.lbl_subbasin);
            this.Controls.Add(this.lbl_instruct);
            this.MaximizeBox = false;
            this.Name = "hspf_select_latlong";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select subbasin and latitude";
            this.FormClosed += new FormClosedEventHandler(this.hspf_select_latlong_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

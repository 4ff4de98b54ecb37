/*
 * Shows a read-only grid of the current subbasin's land segments, with PERLND rows first and
 * IMPLND rows after, each named from the uci dictionaries. The grid is filled once in the
 * constructor. Close only shuts this window, because no FormClosed handler exits the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WMOST
{
    //Table of the subbasin's land segments: its PERLND (PLS) and IMPLND (ILS) numbers with their .uci names
    public class ls_list : Form
    {
        private IContainer components;
        private DataGridView ls_datagrid;
        private DataGridViewTextBoxColumn segment;
        private DataGridViewTextBoxColumn ls_id;
        private DataGridViewTextBoxColumn ls_name;
        private Button b_close;

        public ls_list(WMOSTapp.hspf_model mymodel)
        {
            InitializeComponent();
            // The segment dictionaries are keyed by strings, e.g. subbasin 12 is looked up as
            // "12".
            string subbasin = mymodel.subbasin_id.ToString();
            Text = "Land segments of subbasin " + subbasin;
            List<string> ids;
            string name;
            // A subbasin missing from a dictionary adds no rows of that kind; missing from both,
            // the grid stays empty.
            if (mymodel.uci.pls_dict.TryGetValue(subbasin, out ids))
            {
                foreach (string id in ids)
                {
                    // An id with no name entry leaves name null, so its Name cell is blank; a
                    // non-numeric id makes int.Parse throw.
                    mymodel.uci.dict_hru_name.TryGetValue(int.Parse(id), out name);
                    ls_datagrid.Rows.Add("PLS (PERLND)", id, name);
                }
            }
            if (mymodel.uci.ils_dict.TryGetValue(subbasin, out ids))
            {
                foreach (string id in ids)
                {
                    mymodel.uci.dict_ils_name.TryGetValue(int.Parse(id), out name);
                    ls_datagrid.Rows.Add("ILS (IMPLND)", id, name);
                }
            }
        }

        private void b_close_Click(object sender, EventArgs e)
        {
            Close();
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
            this.ls_datagrid = new DataGridView();
            this.segment = new DataGridViewTextBoxColumn();
            this.ls_id = new DataGridViewTextBoxColumn();
            this.ls_name = new DataGridViewTextBoxColumn();
            this.b_close = new Button();
            ((ISupportInitialize)(this.ls_datagrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ls_datagrid
            // 
            this.ls_datagrid.AllowUserToAddRows = false;
            this.ls_datagrid.AllowUserToDeleteRows = false;
            this.ls_datagrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ls_datagrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ls_datagrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ls_datagrid.Columns.AddRange(new DataGridViewColumn[] { this.segment, this.ls_id, this.ls_name });
            this.ls_datagrid.Location = new Point(12, 12);
            this.ls_datagrid.Name = "ls_datagrid";
            this.ls_datagrid.ReadOnly = true;
            this.ls_datagrid.Size = new Size(400, 200);
            this.ls_datagrid.TabIndex = 0;
            // 
            // segment
            // 
            this.segment.HeaderText = "Land segment";
            this.segment.Name = "segment";
            // 
            // ls_id
            // 
            this.ls_id.HeaderText = "LS ID";
            this.ls_id.Name = "ls_id";
            // 
            // ls_name
            // 
            this.ls_name.HeaderText = "Name";
            this.ls_name.Name = "ls_name";
            // 
            // b_close
            // 
            this.b_close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.b_close.Location = new Point(337, 224);
            this.b_close.Name = "b_close";
            this.b_close.Size = new Size(75, 23);
            this.b_close.TabIndex = 1;
            this.b_close.Text = "Close";
            this.b_close.UseVisualStyleBackColor = true;
            this.b_close.Click += new EventHandler(this.b_close_Click);
            // 
            // ls_list
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(424, 259);
            this.Controls.Add(this.b_close);
            this.Controls.Add(this.ls_datagrid);
            this.Name = "ls_list";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Table of LS IDs";
            ((ISupportInitialize)(this.ls_datagrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

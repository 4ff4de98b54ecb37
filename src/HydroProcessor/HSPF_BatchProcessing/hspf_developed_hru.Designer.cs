namespace HydroProcessor.HSPF_BatchProcessing
{
    partial class hspf_developed_hru
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(hspf_developed_hru));
            this.hru_datagrid = new System.Windows.Forms.DataGridView();
            this.HRU_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EIA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hru_select_back = new System.Windows.Forms.Button();
            this.hru_select_next = new System.Windows.Forms.Button();
            this.sub_select_lbl = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.hru_datagrid)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // hru_datagrid
            // 
            this.hru_datagrid.AllowDrop = true;
            this.hru_datagrid.AllowUserToOrderColumns = true;
            this.hru_datagrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.hru_datagrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.hru_datagrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.hru_datagrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.hru_datagrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.hru_datagrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HRU_Name,
            this.EIA});
            this.hru_datagrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.hru_datagrid.Location = new System.Drawing.Point(12, 147);
            this.hru_datagrid.Name = "hru_datagrid";
            this.hru_datagrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.hru_datagrid.Size = new System.Drawing.Size(407, 309);
            this.hru_datagrid.TabIndex = 25;
            this.hru_datagrid.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.hru_datagrid_CellMouseUp_1);
            // 
            // HRU_Name
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.HRU_Name.DefaultCellStyle = dataGridViewCellStyle1;
            this.HRU_Name.HeaderText = "HRU Name";
            this.HRU_Name.MinimumWidth = 49;
            this.HRU_Name.Name = "HRU_Name";
            // 
            // EIA
            // 
            this.EIA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.EIA.DefaultCellStyle = dataGridViewCellStyle2;
            this.EIA.HeaderText = "EIA";
            this.EIA.MinimumWidth = 75;
            this.EIA.Name = "EIA";
            this.EIA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EIA.Width = 75;
            // 
            // hru_select_back
            // 
            this.hru_select_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hru_select_back.Location = new System.Drawing.Point(12, 462);
            this.hru_select_back.Name = "hru_select_back";
            this.hru_select_back.Size = new System.Drawing.Size(75, 23);
            this.hru_select_back.TabIndex = 27;
            this.hru_select_back.Text = "Back";
            this.hru_select_back.UseVisualStyleBackColor = true;
            this.hru_select_back.Click += new System.EventHandler(this.hru_select_back_Click);
            // 
            // hru_select_next
            // 
            this.hru_select_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hru_select_next.Location = new System.Drawing.Point(344, 462);
            this.hru_select_next.Name = "hru_select_next";
            this.hru_select_next.Size = new System.Drawing.Size(75, 23);
            this.hru_select_next.TabIndex = 26;
            this.hru_select_next.Text = "Next";
            this.hru_select_next.UseVisualStyleBackColor = true;
            this.hru_select_next.Click += new System.EventHandler(this.hru_select_next_Click);
            // 
            // sub_select_lbl
            // 
            this.sub_select_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sub_select_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sub_select_lbl.Location = new System.Drawing.Point(12, 9);
            this.sub_select_lbl.MinimumSize = new System.Drawing.Size(290, 96);
            this.sub_select_lbl.Name = "sub_select_lbl";
            this.sub_select_lbl.Size = new System.Drawing.Size(407, 135);
            this.sub_select_lbl.TabIndex = 29;
            this.sub_select_lbl.Text = resources.GetString("sub_select_lbl.Text");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(134, 26);
            this.contextMenuStrip1.Click += new System.EventHandler(this.contextMenuStrip1_Click_1);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItem1.Text = "Delete Row";
            // 
            // hspf_developed_hru
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(431, 497);
            this.Controls.Add(this.sub_select_lbl);
            this.Controls.Add(this.hru_datagrid);
            this.Controls.Add(this.hru_select_back);
            this.Controls.Add(this.hru_select_next);
            this.MaximumSize = new System.Drawing.Size(447, 535);
            this.MinimumSize = new System.Drawing.Size(447, 535);
            this.Name = "hspf_developed_hru";
            this.Text = "Assign developed HRUs";
            this.Load += new System.EventHandler(this.hspf_developed_hru_Load);
            ((System.ComponentModel.ISupportInitialize)(this.hru_datagrid)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView hru_datagrid;
        private System.Windows.Forms.Button hru_select_back;
        private System.Windows.Forms.Button hru_select_next;
        private System.Windows.Forms.DataGridViewTextBoxColumn HRU_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn EIA;
        public System.Windows.Forms.Label sub_select_lbl;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
    }
}

namespace WMOST.SWAT
{
    partial class swat_batch_subbasins
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView sub_datagrid;
        public System.Windows.Forms.Label sub_select_lbl;
        private System.Windows.Forms.Button prcss_inverse;
        private System.Windows.Forms.Button prcss_none;
        private System.Windows.Forms.Button prcss_all;
        private System.Windows.Forms.Button hru_select_back;
        private System.Windows.Forms.Button hru_select_next;
        private System.Windows.Forms.Label lbl_end_date;
        private System.Windows.Forms.Label lbl_st_date;
        public System.Windows.Forms.TextBox end_date;
        public System.Windows.Forms.TextBox start_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subbasin;
        private System.Windows.Forms.DataGridViewCheckBoxColumn prcss;
        private System.Windows.Forms.DataGridView hru_datagrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn swat_hru_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn HRUName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Lnd_Use_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn EIU;
        private System.Windows.Forms.DataGridViewTextBoxColumn agg_hru;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Infilt;
        private System.Windows.Forms.Label lbl_tzone;
        private System.Windows.Forms.ComboBox timezone_combobox;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.sub_datagrid = new System.Windows.Forms.DataGridView();
            this.Subbasin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prcss = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sub_select_lbl = new System.Windows.Forms.Label();
            this.prcss_inverse = new System.Windows.Forms.Button();
            this.prcss_none = new System.Windows.Forms.Button();
            this.prcss_all = new System.Windows.Forms.Button();
            this.hru_select_back = new System.Windows.Forms.Button();
            this.hru_select_next = new System.Windows.Forms.Button();
            this.lbl_end_date = new System.Windows.Forms.Label();
            this.lbl_st_date = new System.Windows.Forms.Label();
            this.end_date = new System.Windows.Forms.TextBox();
            this.start_date = new System.Windows.Forms.TextBox();
            this.hru_datagrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.swat_hru_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HRUName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lnd_Use_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EIU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.agg_hru = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Infilt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_tzone = new System.Windows.Forms.Label();
            this.timezone_combobox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.sub_datagrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hru_datagrid)).BeginInit();
            this.SuspendLayout();
            // 
            // sub_datagrid
            // 
            this.sub_datagrid.AllowUserToAddRows = false;
            this.sub_datagrid.AllowUserToDeleteRows = false;
            this.sub_datagrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sub_datagrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sub_datagrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.sub_datagrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sub_datagrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Subbasin,
            this.prcss});
            this.sub_datagrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.sub_datagrid.Location = new System.Drawing.Point(12, 160);
            this.sub_datagrid.Name = "sub_datagrid";
            this.sub_datagrid.Size = new System.Drawing.Size(370, 388);
            this.sub_datagrid.TabIndex = 8;
            this.sub_datagrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.hru_datagrid_CellContentClick);
            // 
            // Subbasin
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.Subbasin.DefaultCellStyle = dataGridViewCellStyle1;
            this.Subbasin.HeaderText = "Subbasin ID";
            this.Subbasin.Name = "Subbasin";
            this.Subbasin.ReadOnly = true;
            // 
            // prcss
            // 
            this.prcss.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.NullValue = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.prcss.DefaultCellStyle = dataGridViewCellStyle2;
            this.prcss.HeaderText = "Process Subbasin";
            this.prcss.Name = "prcss";
            this.prcss.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.prcss.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.prcss.Width = 107;
            // 
            // sub_select_lbl
            // 
            this.sub_select_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sub_select_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sub_select_lbl.Location = new System.Drawing.Point(12, 4);
            this.sub_select_lbl.MaximumSize = new System.Drawing.Size(370, 58);
            this.sub_select_lbl.MinimumSize = new System.Drawing.Size(370, 58);
            this.sub_select_lbl.Name = "sub_select_lbl";
            this.sub_select_lbl.Size = new System.Drawing.Size(370, 58);
            this.sub_select_lbl.TabIndex = 14;
            this.sub_select_lbl.Text = "label";
            this.sub_select_lbl.Click += new System.EventHandler(this.hru_select_lbl_Click);
            // 
            // prcss_inverse
            // 
            this.prcss_inverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_inverse.Location = new System.Drawing.Point(265, 122);
            this.prcss_inverse.Name = "prcss_inverse";
            this.prcss_inverse.Size = new System.Drawing.Size(117, 23);
            this.prcss_inverse.TabIndex = 13;
            this.prcss_inverse.Text = "Invert Selection";
            this.prcss_inverse.UseVisualStyleBackColor = true;
            this.prcss_inverse.Click += new System.EventHandler(this.prcss_inverse_Click_1);
            // 
            // prcss_none
            // 
            this.prcss_none.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_none.Location = new System.Drawing.Point(265, 93);
            this.prcss_none.Name = "prcss_none";
            this.prcss_none.Size = new System.Drawing.Size(117, 23);
            this.prcss_none.TabIndex = 12;
            this.prcss_none.Text = "Select None";
            this.prcss_none.UseVisualStyleBackColor = true;
            this.prcss_none.Click += new System.EventHandler(this.prcss_none_Click);
            // 
            // prcss_all
            // 
            this.prcss_all.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_all.Location = new System.Drawing.Point(265, 64);
            this.prcss_all.Name = "prcss_all";
            this.prcss_all.Size = new System.Drawing.Size(117, 23);
            this.prcss_all.TabIndex = 11;
            this.prcss_all.Text = "Select All";
            this.prcss_all.UseVisualStyleBackColor = true;
            this.prcss_all.Click += new System.EventHandler(this.prcss_all_Click);
            // 
            // hru_select_back
            // 
            this.hru_select_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hru_select_back.Location = new System.Drawing.Point(12, 554);
            this.hru_select_back.Name = "hru_select_back";
            this.hru_select_back.Size = new System.Drawing.Size(75, 23);
            this.hru_select_back.TabIndex = 10;
            this.hru_select_back.Text = "Back";
            this.hru_select_back.UseVisualStyleBackColor = true;
            this.hru_select_back.Click += new System.EventHandler(this.hru_select_back_Click);
            // 
            // hru_select_next
            // 
            this.hru_select_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hru_select_next.Location = new System.Drawing.Point(307, 554);
            this.hru_select_next.Name = "hru_select_next";
            this.hru_select_next.Size = new System.Drawing.Size(75, 23);
            this.hru_select_next.TabIndex = 9;
            this.hru_select_next.Text = "Next";
            this.hru_select_next.UseVisualStyleBackColor = true;
            this.hru_select_next.Click += new System.EventHandler(this.hru_select_next_Click);
            // 
            // lbl_end_date
            // 
            this.lbl_end_date.AutoSize = true;
            this.lbl_end_date.Location = new System.Drawing.Point(6, 92);
            this.lbl_end_date.Name = "lbl_end_date";
            this.lbl_end_date.Size = new System.Drawing.Size(122, 13);
            this.lbl_end_date.TabIndex = 18;
            this.lbl_end_date.Text = "End Date (mm/dd/yyyy):";
            // 
            // lbl_st_date
            // 
            this.lbl_st_date.AutoSize = true;
            this.lbl_st_date.Location = new System.Drawing.Point(6, 71);
            this.lbl_st_date.Name = "lbl_st_date";
            this.lbl_st_date.Size = new System.Drawing.Size(125, 13);
            this.lbl_st_date.TabIndex = 17;
            this.lbl_st_date.Text = "Start Date (mm/dd/yyyy):";
            // 
            // end_date
            // 
            this.end_date.Location = new System.Drawing.Point(137, 92);
            this.end_date.Name = "end_date";
            this.end_date.Size = new System.Drawing.Size(122, 20);
            this.end_date.TabIndex = 16;
            // 
            // start_date
            // 
            this.start_date.Location = new System.Drawing.Point(137, 67);
            this.start_date.Name = "start_date";
            this.start_date.Size = new System.Drawing.Size(122, 20);
            this.start_date.TabIndex = 15;
            // 
            // hru_datagrid
            // 
            this.hru_datagrid.AllowUserToAddRows = false;
            this.hru_datagrid.AllowUserToDeleteRows = false;
            this.hru_datagrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hru_datagrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.hru_datagrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.hru_datagrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.hru_datagrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.swat_hru_id,
            this.HRUName,
            this.Lnd_Use_Type,
            this.EIU,
            this.agg_hru,
            this.dataGridViewCheckBoxColumn1,
            this.Infilt});
            this.hru_datagrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.hru_datagrid.Location = new System.Drawing.Point(112, 554);
            this.hru_datagrid.Name = "hru_datagrid";
            this.hru_datagrid.Size = new System.Drawing.Size(162, 18);
            this.hru_datagrid.TabIndex = 19;
            this.hru_datagrid.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn1.HeaderText = "Subbasin ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // swat_hru_id
            // 
            this.swat_hru_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = null;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.swat_hru_id.DefaultCellStyle = dataGridViewCellStyle6;
            this.swat_hru_id.HeaderText = "SWAT HRU ID";
            this.swat_hru_id.Name = "swat_hru_id";
            this.swat_hru_id.ReadOnly = true;
            this.swat_hru_id.Width = 87;
            // 
            // HRUName
            // 
            this.HRUName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.HRUName.DefaultCellStyle = dataGridViewCellStyle3;
            this.HRUName.HeaderText = "Name";
            this.HRUName.Name = "HRUName";
            this.HRUName.ReadOnly = true;
            this.HRUName.Width = 60;
            // 
            // Lnd_Use_Type
            // 
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.Lnd_Use_Type.DefaultCellStyle = dataGridViewCellStyle4;
            this.Lnd_Use_Type.HeaderText = "Urban Land Use Type";
            this.Lnd_Use_Type.Name = "Lnd_Use_Type";
            this.Lnd_Use_Type.ReadOnly = true;
            this.Lnd_Use_Type.Visible = false;
            // 
            // EIU
            // 
            dataGridViewCellStyle7.Format = "N3";
            dataGridViewCellStyle7.NullValue = null;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.EIU.DefaultCellStyle = dataGridViewCellStyle7;
            this.EIU.HeaderText = "Effective Impervious Area";
            this.EIU.Name = "EIU";
            this.EIU.ReadOnly = true;
            // 
            // agg_hru
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            this.agg_hru.DefaultCellStyle = dataGridViewCellStyle8;
            this.agg_hru.HeaderText = "Aggregated HRU Name";
            this.agg_hru.Name = "agg_hru";
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.NullValue = false;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.dataGridViewCheckBoxColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewCheckBoxColumn1.HeaderText = "Process HRU";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewCheckBoxColumn1.Width = 89;
            // 
            // Infilt
            // 
            this.Infilt.HeaderText = "Infiltration";
            this.Infilt.Name = "Infilt";
            this.Infilt.Visible = false;
            // 
            // lbl_tzone
            // 
            this.lbl_tzone.AutoSize = true;
            this.lbl_tzone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbl_tzone.Location = new System.Drawing.Point(6, 127);
            this.lbl_tzone.Name = "lbl_tzone";
            this.lbl_tzone.Size = new System.Drawing.Size(107, 13);
            this.lbl_tzone.TabIndex = 21;
            this.lbl_tzone.Text = "Watershed timezone:";
            // 
            // timezone_combobox
            // 
            this.timezone_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timezone_combobox.DropDownWidth = 150;
            this.timezone_combobox.FormattingEnabled = true;
            this.timezone_combobox.Location = new System.Drawing.Point(119, 122);
            this.timezone_combobox.Name = "timezone_combobox";
            this.timezone_combobox.Size = new System.Drawing.Size(140, 21);
            this.timezone_combobox.TabIndex = 20;
            this.timezone_combobox.SelectedIndexChanged += new System.EventHandler(this.timezone_combobox_SelectedIndexChanged);
            // 
            // swat_batch_subbasins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(394, 589);
            this.Controls.Add(this.lbl_tzone);
            this.Controls.Add(this.timezone_combobox);
            this.Controls.Add(this.hru_datagrid);
            this.Controls.Add(this.lbl_end_date);
            this.Controls.Add(this.lbl_st_date);
            this.Controls.Add(this.end_date);
            this.Controls.Add(this.start_date);
            this.Controls.Add(this.sub_datagrid);
            this.Controls.Add(this.sub_select_lbl);
            this.Controls.Add(this.prcss_inverse);
            this.Controls.Add(this.prcss_none);
            this.Controls.Add(this.prcss_all);
            this.Controls.Add(this.hru_select_back);
            this.Controls.Add(this.hru_select_next);
            this.MinimumSize = new System.Drawing.Size(390, 567);
            this.Name = "swat_batch_subbasins";
            this.Text = "Batch Processor - SWAT";
            this.Load += new System.EventHandler(this.swat_batch_subbasins_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sub_datagrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hru_datagrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

namespace HydroProcessor.HSPF_BatchProcessing
{
    partial class hspf_batch_subbasins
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbl_latitude = new System.Windows.Forms.Label();
            this.latitude = new System.Windows.Forms.TextBox();
            this.lbl_end_date = new System.Windows.Forms.Label();
            this.lbl_st_date = new System.Windows.Forms.Label();
            this.end_date = new System.Windows.Forms.TextBox();
            this.start_date = new System.Windows.Forms.TextBox();
            this.sub_datagrid = new System.Windows.Forms.DataGridView();
            this.Subbasin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prcss = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sub_select_lbl = new System.Windows.Forms.Label();
            this.prcss_inverse = new System.Windows.Forms.Button();
            this.prcss_none = new System.Windows.Forms.Button();
            this.prcss_all = new System.Windows.Forms.Button();
            this.hru_select_back = new System.Windows.Forms.Button();
            this.hru_select_next = new System.Windows.Forms.Button();
            this.lbl_tzone = new System.Windows.Forms.Label();
            this.timezone_combobox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.sub_datagrid)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_latitude
            // 
            this.lbl_latitude.AutoSize = true;
            this.lbl_latitude.Location = new System.Drawing.Point(12, 132);
            this.lbl_latitude.Name = "lbl_latitude";
            this.lbl_latitude.Size = new System.Drawing.Size(106, 13);
            this.lbl_latitude.TabIndex = 34;
            this.lbl_latitude.Text = "Latitude center (DD):";
            // 
            // latitude
            // 
            this.latitude.Location = new System.Drawing.Point(140, 129);
            this.latitude.Name = "latitude";
            this.latitude.Size = new System.Drawing.Size(137, 20);
            this.latitude.TabIndex = 33;
            // 
            // lbl_end_date
            // 
            this.lbl_end_date.AutoSize = true;
            this.lbl_end_date.Location = new System.Drawing.Point(12, 108);
            this.lbl_end_date.Name = "lbl_end_date";
            this.lbl_end_date.Size = new System.Drawing.Size(122, 13);
            this.lbl_end_date.TabIndex = 32;
            this.lbl_end_date.Text = "End Date (mm/dd/yyyy):";
            // 
            // lbl_st_date
            // 
            this.lbl_st_date.AutoSize = true;
            this.lbl_st_date.Location = new System.Drawing.Point(12, 84);
            this.lbl_st_date.Name = "lbl_st_date";
            this.lbl_st_date.Size = new System.Drawing.Size(125, 13);
            this.lbl_st_date.TabIndex = 31;
            this.lbl_st_date.Text = "Start Date (mm/dd/yyyy):";
            // 
            // end_date
            // 
            this.end_date.Location = new System.Drawing.Point(140, 105);
            this.end_date.Name = "end_date";
            this.end_date.Size = new System.Drawing.Size(137, 20);
            this.end_date.TabIndex = 30;
            // 
            // start_date
            // 
            this.start_date.Location = new System.Drawing.Point(140, 81);
            this.start_date.Name = "start_date";
            this.start_date.Size = new System.Drawing.Size(137, 20);
            this.start_date.TabIndex = 29;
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
            this.sub_datagrid.Location = new System.Drawing.Point(12, 186);
            this.sub_datagrid.Name = "sub_datagrid";
            this.sub_datagrid.Size = new System.Drawing.Size(388, 402);
            this.sub_datagrid.TabIndex = 22;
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
            this.sub_select_lbl.MaximumSize = new System.Drawing.Size(349, 60);
            this.sub_select_lbl.MinimumSize = new System.Drawing.Size(349, 60);
            this.sub_select_lbl.Name = "sub_select_lbl";
            this.sub_select_lbl.Size = new System.Drawing.Size(349, 60);
            this.sub_select_lbl.TabIndex = 28;
            this.sub_select_lbl.Text = "label";
            // 
            // prcss_inverse
            // 
            this.prcss_inverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_inverse.Location = new System.Drawing.Point(283, 152);
            this.prcss_inverse.Name = "prcss_inverse";
            this.prcss_inverse.Size = new System.Drawing.Size(117, 23);
            this.prcss_inverse.TabIndex = 27;
            this.prcss_inverse.Text = "Invert Selection";
            this.prcss_inverse.UseVisualStyleBackColor = true;
            this.prcss_inverse.Click += new System.EventHandler(this.prcss_inverse_Click);
            // 
            // prcss_none
            // 
            this.prcss_none.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_none.Location = new System.Drawing.Point(283, 123);
            this.prcss_none.Name = "prcss_none";
            this.prcss_none.Size = new System.Drawing.Size(117, 23);
            this.prcss_none.TabIndex = 26;
            this.prcss_none.Text = "Select None";
            this.prcss_none.UseVisualStyleBackColor = true;
            this.prcss_none.Click += new System.EventHandler(this.prcss_none_Click);
            // 
            // prcss_all
            // 
            this.prcss_all.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prcss_all.Location = new System.Drawing.Point(283, 94);
            this.prcss_all.Name = "prcss_all";
            this.prcss_all.Size = new System.Drawing.Size(117, 23);
            this.prcss_all.TabIndex = 25;
            this.prcss_all.Text = "Select All";
            this.prcss_all.UseVisualStyleBackColor = true;
            this.prcss_all.Click += new System.EventHandler(this.prcss_all_Click);
            // 
            // hru_select_back
            // 
            this.hru_select_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hru_select_back.Location = new System.Drawing.Point(12, 594);
            this.hru_select_back.Name = "hru_select_back";
            this.hru_select_back.Size = new System.Drawing.Size(75, 23);
            this.hru_select_back.TabIndex = 24;
            this.hru_select_back.Text = "Back";
            this.hru_select_back.UseVisualStyleBackColor = true;
            this.hru_select_back.Click += new System.EventHandler(this.hru_select_back_Click);
            // 
            // hru_select_next
            // 
            this.hru_select_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hru_select_next.Location = new System.Drawing.Point(325, 594);
            this.hru_select_next.Name = "hru_select_next";
            this.hru_select_next.Size = new System.Drawing.Size(75, 23);
            this.hru_select_next.TabIndex = 23;
            this.hru_select_next.Text = "Next";
            this.hru_select_next.UseVisualStyleBackColor = true;
            this.hru_select_next.Click += new System.EventHandler(this.hru_select_next_Click);
            // 
            // lbl_tzone
            // 
            this.lbl_tzone.AutoSize = true;
            this.lbl_tzone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbl_tzone.Location = new System.Drawing.Point(12, 160);
            this.lbl_tzone.Name = "lbl_tzone";
            this.lbl_tzone.Size = new System.Drawing.Size(107, 13);
            this.lbl_tzone.TabIndex = 36;
            this.lbl_tzone.Text = "Watershed timezone:";
            // 
            // timezone_combobox
            // 
            this.timezone_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timezone_combobox.FormattingEnabled = true;
            this.timezone_combobox.Location = new System.Drawing.Point(125, 155);
            this.timezone_combobox.Name = "timezone_combobox";
            this.timezone_combobox.Size = new System.Drawing.Size(152, 21);
            this.timezone_combobox.TabIndex = 35;
            this.timezone_combobox.SelectedIndexChanged += new System.EventHandler(this.timezone_combobox_SelectedIndexChanged);
            // 
            // hspf_batch_subbasins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(412, 627);
            this.Controls.Add(this.lbl_tzone);
            this.Controls.Add(this.timezone_combobox);
            this.Controls.Add(this.lbl_latitude);
            this.Controls.Add(this.latitude);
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
            this.MinimumSize = new System.Drawing.Size(389, 627);
            this.Name = "hspf_batch_subbasins";
            this.Text = "Batch Processor - HSPF";
            this.Load += new System.EventHandler(this.hspf_batch_subbasins_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sub_datagrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_latitude;
        public System.Windows.Forms.TextBox latitude;
        private System.Windows.Forms.Label lbl_end_date;
        private System.Windows.Forms.Label lbl_st_date;
        public System.Windows.Forms.TextBox end_date;
        public System.Windows.Forms.TextBox start_date;
        private System.Windows.Forms.DataGridView sub_datagrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subbasin;
        private System.Windows.Forms.DataGridViewCheckBoxColumn prcss;
        public System.Windows.Forms.Label sub_select_lbl;
        private System.Windows.Forms.Button prcss_inverse;
        private System.Windows.Forms.Button prcss_none;
        private System.Windows.Forms.Button prcss_all;
        private System.Windows.Forms.Button hru_select_back;
        private System.Windows.Forms.Button hru_select_next;
        private System.Windows.Forms.Label lbl_tzone;
        private System.Windows.Forms.ComboBox timezone_combobox;
    }
}

namespace WMOST.SWAT
{
    partial class swat_batch_model_run
    {
        private System.ComponentModel.IContainer components = null;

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
            this.s_submit_overview = new System.Windows.Forms.Button();
            this.b_back_overview = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_overview = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // s_submit_overview
            // 
            this.s_submit_overview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.s_submit_overview.Location = new System.Drawing.Point(475, 314);
            this.s_submit_overview.Name = "s_submit_overview";
            this.s_submit_overview.Size = new System.Drawing.Size(75, 23);
            this.s_submit_overview.TabIndex = 40;
            this.s_submit_overview.Text = "Submit";
            this.s_submit_overview.UseVisualStyleBackColor = true;
            this.s_submit_overview.Click += new System.EventHandler(this.s_submit_overview_Click);
            // 
            // b_back_overview
            // 
            this.b_back_overview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.b_back_overview.Location = new System.Drawing.Point(12, 314);
            this.b_back_overview.Name = "b_back_overview";
            this.b_back_overview.Size = new System.Drawing.Size(75, 23);
            this.b_back_overview.TabIndex = 39;
            this.b_back_overview.Text = "Back";
            this.b_back_overview.UseVisualStyleBackColor = true;
            this.b_back_overview.Click += new System.EventHandler(this.b_back_overview_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(286, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "Please review your selection parameters, then click Submit.";
            // 
            // txt_overview
            // 
            this.txt_overview.AcceptsReturn = true;
            this.txt_overview.Location = new System.Drawing.Point(12, 26);
            this.txt_overview.Multiline = true;
            this.txt_overview.Name = "txt_overview";
            this.txt_overview.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_overview.Size = new System.Drawing.Size(538, 282);
            this.txt_overview.TabIndex = 37;
            this.txt_overview.TabStop = false;
            this.txt_overview.WordWrap = false;
            // 
            // swat_batch_model_run
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(562, 349);
            this.Controls.Add(this.s_submit_overview);
            this.Controls.Add(this.b_back_overview);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_overview);
            this.MinimumSize = new System.Drawing.Size(578, 387);
            this.Name = "swat_batch_model_run";
            this.Text = "Batch Processor Overview - SWAT";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button s_submit_overview;
        private System.Windows.Forms.Button b_back_overview;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txt_overview;
    }
}

namespace HydroProcessor.HSPF_BatchProcessing
{
    partial class hspf_batch_processing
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
            this.btn_cancel = new System.Windows.Forms.Button();
            this.lbl_processor = new System.Windows.Forms.Label();
            this.progress_bar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.Location = new System.Drawing.Point(208, 77);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(139, 23);
            this.btn_cancel.TabIndex = 7;
            this.btn_cancel.Text = "Cancel Batch Processing";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // lbl_processor
            // 
            this.lbl_processor.AutoSize = true;
            this.lbl_processor.Location = new System.Drawing.Point(12, 9);
            this.lbl_processor.Name = "lbl_processor";
            this.lbl_processor.Size = new System.Drawing.Size(260, 13);
            this.lbl_processor.TabIndex = 6;
            this.lbl_processor.Text = "Batch processing selected subbasins for HSPF Model";
            // 
            // progress_bar
            // 
            this.progress_bar.Location = new System.Drawing.Point(11, 40);
            this.progress_bar.Name = "progress_bar";
            this.progress_bar.Size = new System.Drawing.Size(335, 26);
            this.progress_bar.Step = 5;
            this.progress_bar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progress_bar.TabIndex = 5;
            // 
            // hspf_batch_processing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(359, 112);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.lbl_processor);
            this.Controls.Add(this.progress_bar);
            this.MaximumSize = new System.Drawing.Size(375, 150);
            this.MinimumSize = new System.Drawing.Size(375, 150);
            this.Name = "hspf_batch_processing";
            this.Text = "Batch Processor - HSPF";
            this.Shown += new System.EventHandler(this.hspf_batch_processing_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btn_cancel;
        public System.Windows.Forms.ProgressBar progress_bar;
        private System.Windows.Forms.Label lbl_processor;
    }
}

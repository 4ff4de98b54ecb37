/*
 * A wizard step that shows the period the model covers, fills in any period chosen before, and on
 * Next checks the typed dates against that range. Valid dates are stored on the shared hspf_model
 * and the user-selections form opens. Back opens the HRU list form instead. Both buttons hide this
 * form rather than close it, because closing it ends the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace WMOSTapp
{
    //Enter the period to process, within the period of the .uci
    public class hspf_enter_time_period : Form
    {
        public hspf_model mymodel;

        private IContainer components;
        private Label lbl_date;
        private Label lbl_st_date;
        private Label lbl_end_date;
        public TextBox start_date;
        public TextBox end_date;
        private Button b_back;
        private Button b_next;

        public hspf_enter_time_period(hspf_model m)
        {
            InitializeComponent();
            mymodel = m;
            // The range is written as M/D/YYYY with no zero padding, so a start on 5 January 1990
            // shows as 1/5/1990.
            lbl_date.Text = "Enter the time period that you will model and for which to process data. The available dates are "
                + mymodel.start_date.Month.ToString() + "/" + mymodel.start_date.Day.ToString() + "/" + mymodel.start_date.Year.ToString() + " to "
                + mymodel.end_date.Month.ToString() + "/" + mymodel.end_date.Day.ToString() + "/" + mymodel.end_date.Year.ToString() + ".";
            // DateTime.MinValue is the value of a start that was never set, so the boxes are
            // filled in only when Next stored a period earlier.
            if (mymodel.dt_user_start != DateTime.MinValue)
            {
                start_date.Text = mymodel.dt_user_start.Month.ToString() + "/" + mymodel.dt_user_start.Day.ToString() + "/" + mymodel.dt_user_start.Year.ToString();
                end_date.Text = mymodel.dt_user_end.Month.ToString() + "/" + mymodel.dt_user_end.Day.ToString() + "/" + mymodel.dt_user_end.Year.ToString();
            }
        }

        private void b_next_Click(object sender, EventArgs e)
        {
            DateTime start, end;
            // Invariant culture reads month before day, so 3/4/2001 is March 4. The entry is
            // rejected if either text fails to parse, the start is before the model start, the end
            // is after the model end, or the end is not after the start.
            if (!DateTime.TryParse(start_date.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out start) || !DateTime.TryParse(end_date.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out end) ||
                start < mymodel.start_date || end > mymodel.end_date || end <= start)
            {
                MessageBox.Show("Please enter a valid start and end date.");
                return;
            }
            // Both dates are stored only after every check passes.
            mymodel.dt_user_start = start;
            mymodel.dt_user_end = end;
            WMOST.hspf_user_selections form = new WMOST.hspf_user_selections(mymodel);
            form.Show();
            // Hide keeps the FormClosed handler from firing, so the application keeps running.
            this.Hide();
        }

        private void b_back_Click(object sender, EventArgs e)
        {
            WMOST.hspf_indicate_hrulist form = new WMOST.hspf_indicate_hrulist(mymodel);
            form.Show();
            this.Hide();
        }

        private void hspf_enter_time_period_FormClosed(object sender, FormClosedEventArgs e)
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
            this.lbl_date = new Label();
            this.lbl_st_date = new Label();
            this.lbl_end_date = new Label();
            this.start_date = new TextBox();
            this.end_date = new TextBox();
            this.b_back = new Button();
            this.b_next = new Button();
            this.SuspendLayout();
            // 
            // lbl_date
            // 
            this.lbl_date.Location = new Point(12, 9);
            this.lbl_date.Name = "lbl_date";
            this.lbl_date.Size = new Size(340, 60);
            this.lbl_date.TabIndex = 0;
            // 
            // lbl_st_date
            // 
            this.lbl_st_date.AutoSize = true;
            this.lbl_st_date.Location = new Point(9, 83);
            this.lbl_st_date.Name = "lbl_st_date";
            this.lbl_st_date.Size = new Size(125, 13);
            this.lbl_st_date.TabIndex = 1;
            this.lbl_st_date.Text = "Start Date (mm/dd/yyyy):";
            // 
            // start_date
            // 
            this.start_date.Location = new Point(137, 80);
            this.start_date.Name = "start_date";
            this.start_date.Size = new Size(82, 20);
            this.start_date.TabIndex = 2;
            // 
            // lbl_end_date
            // 
            this.lbl_end_date.AutoSize = true;
            this.lbl_end_date.Location = new Point(9, 115);
            this.lbl_end_date.Name = "lbl_end_date";
            this.lbl_end_date.Size = new Size(122, 13);
            this.lbl_end_date.TabIndex = 3;
            this.lbl_end_date.Text = "End Date (mm/dd/yyyy):";
            // 
            // end_date
            // 
            this.end_date.Location = new Point(137, 112);
            this.end_date.Name = "end_date";
            this.end_date.Size = new Size(82, 20);
            this.end_date.TabIndex = 4;
            // 
            // b_back
            // 
            this.b_back.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_back.Location = new Point(12, 150);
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
            this.b_next.Location = new Point(277, 150);
            this.b_next.Name = "b_next";
            this.b_next.Size = new Size(75, 23);
            this.b_next.TabIndex = 6;
            this.b_next.Text = "Next";
            this.b_next.UseVisualStyleBackColor = true;
            this.b_next.Click += new EventHandler(this.b_next_Click);
            // 
            // hspf_enter_time_period
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(364, 185);
            this.Controls.Add(this.b_next);
            this.Controls.Add(this.b_back);
            this.Controls.Add(this.end_date);
            this.Controls.Add(this.lbl_end_date);
            this.Controls.Add(this.start_date);
            this.Controls.Add(this.lbl_st_date);
            this.Controls.Add(this.lbl_date);
            this.MaximizeBox = false;
            this.Name = "hspf_enter_time_period";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select date range";
            this.FormClosed += new FormClosedEventHandler(this.hspf_enter_time_period_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

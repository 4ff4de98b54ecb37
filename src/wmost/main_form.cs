using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace wmost
{
    //Start window: choose the watershed model whose outputs are processed
    public class main_form : Form
    {
        private IContainer components;
        private Label lbl_welcome;
        private Button b_hspf;
        private Button b_swat;

        public main_form()
        {
            InitializeComponent();
        }

        private void b_hspf_Click(object sender, EventArgs e)
        {
            WMOSTapp.hspf_form form = new WMOSTapp.hspf_form(new WMOSTapp.hspf_model());
            form.Show();
            // Hidden rather than closed, because closing this window runs Application.Exit.
            this.Hide();
        }

        private void b_swat_Click(object sender, EventArgs e)
        {
            swat_form form = new swat_form();
            form.Show();
            this.Hide();
        }

        //Application.Exit asks the start window first, as it is the first form. Under Mono, Exit destroys the windows of
        //other threads under them, and the "Please be patient" box that the HSPF screens show from a thread of its own
        //then hangs that thread and the exit. So that Exit is put off: the box closes itself, then Exit comes again.
        private void main_form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // InvokeRequired is true only for forms made on another thread.
            List<Form> boxes = Application.OpenForms.Cast<Form>().Where(f => f.InvokeRequired).ToList();
            if (boxes.Count == 0) return;
            e.Cancel = true;
            foreach (Form box in boxes)
                box.BeginInvoke((MethodInvoker)box.Close);
            //the box's thread changes the open forms while they are read: then read them again
            Func<bool> open = () => { try { return boxes.Any(box => Application.OpenForms.Cast<Form>().Contains(box)); } catch (InvalidOperationException) { return true; } };
            BeginInvoke((MethodInvoker)delegate
            {
                while (open())
                {
                    // Keeps this thread's messages going so the boxes can finish closing.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                // The boxes are gone now, so this closing goes through.
                Application.Exit();
            });
        }

        private void main_form_FormClosed(object sender, FormClosedEventArgs e)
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
            this.lbl_welcome = new Label();
            this.b_hspf = new Button();
            this.b_swat = new Button();
            this.SuspendLayout();
            // 
            // lbl_welcome
            // 
            this.lbl_welcome.Location = new Point(12, 9);
            this.lbl_welcome.Name = "lbl_welcome";
            this.lbl_welcome.Size = new Size(340, 60);
            this.lbl_welcome.TabIndex = 0;
            this.lbl_welcome.Text = "HydroProcessor turns the outputs of an HSPF or SWAT watershed model into WMOST input files. Select the model whose outputs you will process.";
            // 
            // b_hspf
            // 
            this.b_hspf.Location = new Point(70, 80);
            this.b_hspf.Name = "b_hspf";
            this.b_hspf.Size = new Size(100, 23);
            this.b_hspf.TabIndex = 1;
            this.b_hspf.Text = "HSPF";
            this.b_hspf.UseVisualStyleBackColor = true;
            this.b_hspf.Click += new EventHandler(this.b_hspf_Click);
            // 
            // b_swat
            // 
            this.b_swat.Location = new Point(190, 80);
            this.b_swat.Name = "b_swat";
            this.b_swat.Size = new Size(100, 23);
            this.b_swat.TabIndex = 2;
            this.b_swat.Text = "SWAT";
            this.b_swat.UseVisualStyleBackColor = true;
            this.b_swat.Click += new EventHandler(this.b_swat_Click);
            // 
            // main_form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(364, 121);
            this.Controls.Add(this.b_swat);
            this.Controls.Add(this.b_hspf);
            this.Controls.Add(this.lbl_welcome);
            this.MaximizeBox = false;
            this.Name = "main_form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "HydroProcessor";
            this.FormClosing += new FormClosingEventHandler(this.main_form_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.main_form_FormClosed);
            this.ResumeLayout(false);
        }
    }
}

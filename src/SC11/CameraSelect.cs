/*
 * Two radio buttons pick camera 1 or camera 2, with camera 1 checked at first; the caller reads
 * them once the flag behind wait turns false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// Chooses which of two cameras found is the main camera; the other guides. OK ends the
    /// caller's wait.
    /// </summary>
    public class CameraSelect : Form
    {
        /// <summary>
        /// Points at a flag the caller owns; OK writes false through it, so the flag must outlive
        /// the form's use.
        /// </summary>
        unsafe bool* wait;
        public RadioButton rbCamera1;
        public RadioButton rbCamera2;
        public Button bOk;
        private Label label1;

        public unsafe CameraSelect(bool* _wait)
        {
            wait = _wait;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.rbCamera1 = new RadioButton();
            this.rbCamera2 = new RadioButton();
            this.bOk = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 9);
            this.label1.Text = "Select the main (imaging) camera:";
            this.rbCamera1.AutoSize = true;
            this.rbCamera1.Checked = true;
            this.rbCamera1.Location = new Point(12, 32);
            this.rbCamera1.Name = "rbCamera1";
            this.rbCamera1.Text = "Camera 1";
            this.rbCamera2.AutoSize = true;
            this.rbCamera2.Location = new Point(12, 56);
            this.rbCamera2.Name = "rbCamera2";
            this.rbCamera2.Text = "Camera 2";
            this.bOk.Location = new Point(200, 80);
            this.bOk.Name = "bOk";
            this.bOk.Size = new Size(75, 23);
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new EventHandler(this.bOk_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(290, 112);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbCamera1);
            this.Controls.Add(this.rbCamera2);
            this.Controls.Add(this.bOk);
            this.Name = "CameraSelect";
            this.Text = "Camera Select";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private unsafe void bOk_Click(object sender, EventArgs e)
        {
            *wait = false;
            Hide();
        }
    }
}

/*
 * Two boxes take an X and Y from 0 to 10000. Last Position copies the caller's lastX and lastY
 * into them, and OK clears the caller's flag and hides the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// Enters the guide star position by hand; Last Position takes the position kept in the ini.
    /// OK ends the caller's wait.
    /// </summary>
    public class GuideStarEnter : Form
    {
        unsafe bool* wait;
        /// <summary>
        /// Set by the caller before the form is shown; read only by Last Position.
        /// </summary>
        public int lastX;
        public int lastY;
        public NumericUpDown numGuideEnterX;
        public NumericUpDown numGuideEnterY;
        public Button bLastPosition;
        public Button bOk;
        private Label label1;
        private Label label2;

        public unsafe GuideStarEnter(bool* _wait)
        {
            wait = _wait;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.numGuideEnterX = new NumericUpDown();
            this.numGuideEnterY = new NumericUpDown();
            this.bLastPosition = new Button();
            this.bOk = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 12);
            this.label1.Text = "X";
            this.numGuideEnterX.Location = new Point(24, 9);
            this.numGuideEnterX.Maximum = 10000;
            this.numGuideEnterX.Name = "numGuideEnterX";
            this.numGuideEnterX.Size = new Size(60, 20);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(96, 12);
            this.label2.Text = "Y";
            this.numGuideEnterY.Location = new Point(112, 9);
            this.numGuideEnterY.Maximum = 10000;
            this.numGuideEnterY.Name = "numGuideEnterY";
            this.numGuideEnterY.Size = new Size(60, 20);
            this.bLastPosition.Location = new Point(8, 40);
            this.bLastPosition.Name = "bLastPosition";
            this.bLastPosition.Size = new Size(90, 23);
            this.bLastPosition.Text = "Last Position";
            this.bLastPosition.UseVisualStyleBackColor = true;
            this.bLastPosition.Click += new EventHandler(this.bLastPosition_Click);
            this.bOk.Location = new Point(112, 40);
            this.bOk.Name = "bOk";
            this.bOk.Size = new Size(60, 23);
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new EventHandler(this.bOk_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(184, 72);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numGuideEnterX);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numGuideEnterY);
            this.Controls.Add(this.bLastPosition);
            this.Controls.Add(this.bOk);
            this.Name = "GuideStarEnter";
            this.Text = "Star Position";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void bLastPosition_Click(object sender, EventArgs e)
        {
            // Clamped to the boxes' range, since setting Value outside it throws; a kept X of -5
            // becomes 0.
            numGuideEnterX.Value = Math.Min(numGuideEnterX.Maximum, Math.Max(0, lastX));
            numGuideEnterY.Value = Math.Min(numGuideEnterY.Maximum, Math.Max(0, lastY));
        }

        private unsafe void bOk_Click(object sender, EventArgs e)
        {
            *wait = false;
            Hide();
        }
    }
}

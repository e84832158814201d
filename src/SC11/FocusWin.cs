/*
 * Lays out a focus window: a brightness box from 2 to 10000 in steps of 50, starting at 500; an
 * exposure box in seconds from 0.01 to 60 in steps of 0.1, starting at 1; a scrolling panel that
 * holds the picture box; and a graph panel below.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// Focus window (main camera, guider or target): the live focus frame, its brightness and
    /// exposure time, and the FWHM/value graph.
    /// </summary>
    public class FocusWin : Form
    {
        public PictureBox pbFocus;
        public NumericUpDown numClip;
        public NumericUpDown numExpTime;
        public MenuStrip menuStrip1;
        public Panel pGraph;
        private ToolStripMenuItem closeToolStripMenuItem;
        private Label lClip;
        private Label lExpTime;
        private Panel pImage;

        public FocusWin()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.numClip = new NumericUpDown();
            this.numExpTime = new NumericUpDown();
            this.lClip = new Label();
            this.lExpTime = new Label();
            this.pImage = new Panel();
            this.pbFocus = new PictureBox();
            this.pGraph = new Panel();
            ((ISupportInitialize)(this.numClip)).BeginInit();
            ((ISupportInitialize)(this.numExpTime)).BeginInit();
            ((ISupportInitialize)(this.pbFocus)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.pImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.closeToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(420, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // lClip
            // 
            this.lClip.AutoSize = true;
            this.lClip.Location = new Point(8, 31);
            this.lClip.Name = "lClip";
            this.lClip.Text = "Brightness";
            // 
            // numClip
            // 
            this.numClip.Increment = new decimal(new int[] { 50, 0, 0, 0 });
            this.numClip.Location = new Point(72, 28);
            this.numClip.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numClip.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numClip.Name = "numClip";
            this.numClip.Size = new Size(60, 20);
            this.numClip.TabIndex = 1;
            this.numClip.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // lExpTime
            // 
            this.lExpTime.AutoSize = true;
            this.lExpTime.Location = new Point(150, 31);
            this.lExpTime.Name = "lExpTime";
            this.lExpTime.Text = "Exposure [s]";
            // 
            // numExpTime
            // 
            this.numExpTime.DecimalPlaces = 2;
            this.numExpTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numExpTime.Location = new Point(222, 28);
            this.numExpTime.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numExpTime.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numExpTime.Name = "numExpTime";
            this.numExpTime.Size = new Size(60, 20);
            this.numExpTime.TabIndex = 2;
            this.numExpTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // pImage
            // 
            this.pImage.AutoScroll = true;
            this.pImage.Controls.Add(this.pbFocus);
            this.pImage.Location = new Point(0, 54);
            this.pImage.Name = "pImage";
            this.pImage.Size = new Size(420, 300);
            this.pImage.TabIndex = 3;
            // 
            // pbFocus
            // 
            this.pbFocus.Location = new Point(0, 0);
            this.pbFocus.Name = "pbFocus";
            this.pbFocus.Size = new Size(64, 64);
            this.pbFocus.TabStop = false;
            // 
            // pGraph
            // 
            this.pGraph.BackColor = Color.LightGray;
            this.pGraph.Location = new Point(0, 356);
            this.pGraph.Name = "pGraph";
            this.pGraph.Size = new Size(420, 120);
            this.pGraph.TabIndex = 4;
            // 
            // FocusWin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 478);
            this.ControlBox = false;
            this.Controls.Add(this.lClip);
            this.Controls.Add(this.numClip);
            this.Controls.Add(this.lExpTime);
            this.Controls.Add(this.numExpTime);
            this.Controls.Add(this.pImage);
            this.Controls.Add(this.pGraph);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FocusWin";
            this.Text = "Focus";
            ((ISupportInitialize)(this.numClip)).EndInit();
            ((ISupportInitialize)(this.numExpTime)).EndInit();
            ((ISupportInitialize)(this.pbFocus)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pImage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hidden, not closed, so the form and the controls the caller holds are not disposed.
            Hide();
        }
    }
}

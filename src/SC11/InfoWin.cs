using System;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// CCD Info window: the text mainWin writes about the connected cameras.
    /// </summary>
    public class InfoWin : Form
    {
        public RichTextBox rtbInfo;

        public InfoWin()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.rtbInfo = new RichTextBox();
            this.SuspendLayout();
            // 
            // rtbInfo
            // 
            this.rtbInfo.Dock = DockStyle.Fill;
            this.rtbInfo.Name = "rtbInfo";
            this.rtbInfo.ReadOnly = true;
            this.rtbInfo.TabIndex = 0;
            // 
            // InfoWin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 520);
            this.Controls.Add(this.rtbInfo);
            this.Name = "InfoWin";
            this.Text = "CCD Info";
            this.FormClosing += new FormClosingEventHandler(this.InfoWin_FormClosing);
            this.ResumeLayout(false);
        }

        private void InfoWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is shown again by the next CCD Info, so it is only hidden.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// Shows the survey image page of an object in a web browser.
    /// </summary>
    public class ObjectImage : Form
    {
        /// <summary>
        /// Public so the page to show can be set from outside the window.
        /// </summary>
        public WebBrowser webStsci;

        public ObjectImage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.webStsci = new WebBrowser();
            this.SuspendLayout();
            // 
            // webStsci
            // 
            this.webStsci.Dock = DockStyle.Fill;
            this.webStsci.Name = "webStsci";
            this.webStsci.TabIndex = 0;
            // 
            // ObjectImage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 660);
            this.Controls.Add(this.webStsci);
            this.Name = "ObjectImage";
            this.Text = "Object Image";
            this.ResumeLayout(false);
        }
    }
}

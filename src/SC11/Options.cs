using System;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// Options window: telescope and observer data written into the FITS header (the B fields
    /// belong to the guide camera's telescope). OK ends the caller's wait, which keeps and saves
    /// them.
    /// </summary>
    public class Options : Form
    {
        unsafe bool* wait;
        private int rowCt;

        public TextBox tObserver;
        public TextBox tTelescope;
        public TextBox tFocalLength;
        public TextBox tAperture;
        public TextBox tTelescopeB;
        public TextBox tFocalLengthB;
        public TextBox tApertureB;
        public Button bOk;

        public unsafe Options(bool* _wait)
        {
            wait = _wait;
            InitializeComponent();
        }

        private TextBox addText(string name, string text, string value)
        {
            Label l = new Label();
            TextBox t = new TextBox();
            // Rows are 26 pixels apart. bOk and ClientSize are set after the seven rows and follow
            // rowCt: OK at y 192, height 226.
            int y = 10 + rowCt * 26;
            l.AutoSize = true;
            l.Location = new Point(8, y + 3);
            l.Text = text;
            t.Name = name;
            t.Location = new Point(180, y);
            t.Size = new Size(160, 20);
            t.Text = value;
            this.Controls.Add(l);
            this.Controls.Add(t);
            rowCt++;
            return t;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tObserver = addText("tObserver", "Observer", "");
            this.tTelescope = addText("tTelescope", "Telescope", "");
            this.tFocalLength = addText("tFocalLength", "Focal length [mm]", "1000");
            this.tAperture = addText("tAperture", "Aperture [mm]", "200");
            this.tTelescopeB = addText("tTelescopeB", "Guide telescope", "");
            this.tFocalLengthB = addText("tFocalLengthB", "Guide focal length [mm]", "500");
            this.tApertureB = addText("tApertureB", "Guide aperture [mm]", "80");
            this.bOk = new Button();
            // 
            // bOk
            // 
            this.bOk.Location = new Point(265, 10 + rowCt * 26);
            this.bOk.Name = "bOk";
            this.bOk.Size = new Size(75, 23);
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new EventHandler(this.bOk_Click);
            // 
            // Options
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(350, 44 + rowCt * 26);
            this.ControlBox = false;
            this.Controls.Add(this.bOk);
            this.Name = "Options";
            this.Text = "Options";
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

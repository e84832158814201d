using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// Settings window: guiding parameters and defaults. OK ends the caller's wait, which then
    /// keeps and saves the values; Default restores the defaults.
    /// </summary>
    public class Settings : Form
    {
        unsafe bool* wait;
        private int rowCt;

        public NumericUpDown numMinStarSize;
        public NumericUpDown numBorderPixel;
        public NumericUpDown numADU;
        public NumericUpDown numWorkADU;
        public NumericUpDown numLooseStarAbort;
        public NumericUpDown numFadeReact;
        public NumericUpDown numOverAverage;
        public NumericUpDown numRefind;
        public NumericUpDown numMinRelTime;
        public NumericUpDown numRelayPixel;
        public NumericUpDown numReposMinPixel;
        public NumericUpDown numAoX;
        public NumericUpDown numAoY;
        public NumericUpDown numAoThreshold;
        public NumericUpDown numPixelDAC;
        public NumericUpDown numReposAO;
        public NumericUpDown numFlatHisto;
        public NumericUpDown numFocusSize;
        public NumericUpDown numDefaultFilter;
        public TextBox tRmsMax;
        public TextBox tCameraIp;
        public Button bDefault;
        public Button bOk;

        public unsafe Settings(bool* _wait)
        {
            wait = _wait;
            InitializeComponent();
            // Defaults follow InitializeComponent because the boxes must exist. Each value must
            // lie in its box's range, or setting it throws ArgumentOutOfRangeException.
            defaultValues();
        }

        private NumericUpDown addNum(string name, string text, int min, int max, int decimals)
        {
            Label l = new Label();
            NumericUpDown n = new NumericUpDown();
            // Ten rows per column: rows 0 to 9 go left at x 8 and later rows go right at x 258.
            int x = rowCt < 10 ? 8 : 258;
            int y = 10 + (rowCt % 10) * 26;
            l.AutoSize = true;
            l.Location = new Point(x, y + 3);
            l.Text = text;
            n.Name = name;
            n.Location = new Point(x + 160, y);
            n.Size = new Size(70, 20);
            n.DecimalPlaces = decimals;
            n.Minimum = min;
            n.Maximum = max;
            // Boxes with decimals step by 0.1.
            n.Increment = decimals > 0 ? 0.1m : 1m;
            this.Controls.Add(l);
            this.Controls.Add(n);
            rowCt++;
            return n;
        }

        /// <summary>
        /// The nineteen boxes fill the left column and nine rows of the right one. Max. RMS takes
        /// the tenth right row (y 244) and Camera IP a left row below (y 270).
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.numMinStarSize = addNum("numMinStarSize", "Min. star size [px]", 1, 50, 0);
            this.numBorderPixel = addNum("numBorderPixel", "Border pixels", 0, 500, 0);
            this.numADU = addNum("numADU", "Min. star ADU", 10, 65000, 0);
            this.numWorkADU = addNum("numWorkADU", "Work ADU (guide star)", 100, 65000, 0);
            this.numLooseStarAbort = addNum("numLooseStarAbort", "Loose star alarm [images]", 1, 100, 0);
            this.numFadeReact = addNum("numFadeReact", "Fade reaction [%]", 1, 100, 0);
            this.numOverAverage = addNum("numOverAverage", "Over average [images]", 1, 20, 0);
            this.numRefind = addNum("numRefind", "Refind tries", 1, 20, 0);
            this.numMinRelTime = addNum("numMinRelTime", "Min. relay time [ms]", 1, 1000, 0);
            this.numRelayPixel = addNum("numRelayPixel", "Relay min. error [px]", 0, 10, 1);
            this.numReposMinPixel = addNum("numReposMinPixel", "Repos min. error [px]", 0, 100, 0);
            this.numAoX = addNum("numAoX", "AO range X [steps]", 1, 2048, 0);
            this.numAoY = addNum("numAoY", "AO range Y [steps]", 1, 2048, 0);
            this.numAoThreshold = addNum("numAoThreshold", "AO bump threshold [%]", 1, 100, 0);
            this.numPixelDAC = addNum("numPixelDAC", "AO steps per pixel", 1, 1000, 0);
            this.numReposAO = addNum("numReposAO", "Repos AO [steps]", 0, 2048, 0);
            this.numFlatHisto = addNum("numFlatHisto", "Flat level [ADU]", 1000, 65000, 0);
            this.numFocusSize = addNum("numFocusSize", "Focus frame size [px]", 16, 512, 0);
            this.numDefaultFilter = addNum("numDefaultFilter", "Default filter", 1, 10, 0);
            this.tRmsMax = new TextBox();
            this.bDefault = new Button();
            this.bOk = new Button();
            Label lRms = new Label();
            lRms.AutoSize = true;
            lRms.Location = new Point(258, 10 + 9 * 26 + 3);
            lRms.Text = "Max. RMS [px]";
            this.tRmsMax.Location = new Point(418, 10 + 9 * 26);
            this.tRmsMax.Name = "tRmsMax";
            this.tRmsMax.Size = new Size(70, 20);
            Label lIp = new Label();
            lIp.AutoSize = true;
            lIp.Location = new Point(8, 10 + 10 * 26 + 3);
            lIp.Text = "Camera IP (Ethernet)";
            this.tCameraIp = new TextBox();
            this.tCameraIp.Location = new Point(168, 10 + 10 * 26);
            this.tCameraIp.Name = "tCameraIp";
            this.tCameraIp.Size = new Size(110, 20);
            this.tCameraIp.Text = "127.0.0.1";
            this.Controls.Add(lIp);
            this.Controls.Add(this.tCameraIp);
            // 
            // bDefault
            // 
            this.bDefault.Location = new Point(8, 300);
            this.bDefault.Name = "bDefault";
            this.bDefault.Size = new Size(75, 23);
            this.bDefault.Text = "Default";
            this.bDefault.UseVisualStyleBackColor = true;
            this.bDefault.Click += new EventHandler(this.bDefault_Click);
            // 
            // bOk
            // 
            this.bOk.Location = new Point(413, 300);
            this.bOk.Name = "bOk";
            this.bOk.Size = new Size(75, 23);
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new EventHandler(this.bOk_Click);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 332);
            this.ControlBox = false;
            this.Controls.Add(lRms);
            this.Controls.Add(this.tRmsMax);
            this.Controls.Add(this.bDefault);
            this.Controls.Add(this.bOk);
            this.Name = "Settings";
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void defaultValues()
        {
            numMinStarSize.Value = 3;
            numBorderPixel.Value = 20;
            numADU.Value = 1000;
            numWorkADU.Value = 20000;
            numLooseStarAbort.Value = 10;
            numFadeReact.Value = 50;
            numOverAverage.Value = 3;
            numRefind.Value = 3;
            numMinRelTime.Value = 10;
            numRelayPixel.Value = 0.2m;
            numReposMinPixel.Value = 2;
            numAoX.Value = 100;
            numAoY.Value = 100;
            numAoThreshold.Value = 70;
            numPixelDAC.Value = 10;
            numReposAO.Value = 10;
            numFlatHisto.Value = 30000;
            numFocusSize.Value = 64;
            numDefaultFilter.Value = 1;
            tRmsMax.Text = "1.0";
        }

        private void bDefault_Click(object sender, EventArgs e)
        {
            defaultValues();
        }

        private unsafe void bOk_Click(object sender, EventArgs e)
        {
            *wait = false;
            Hide();
        }
    }
}

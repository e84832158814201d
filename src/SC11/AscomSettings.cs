/*
 * Builds each dialog row in code: addRow puts the label at x 8 and the control at x 150, 26 pixels
 * below the row before, and addDriver and addNum make their control first and then hand it to
 * addRow, so the call order in InitializeComponent is the order on screen. Each driver list comes
 * from the ASCOM profile's registered devices, and a label beside the list follows the chosen
 * entry. setWait raises the flag, getWait reads it, and OK clears it and hides the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// ASCOM settings: the telescope, focuser and rotator drivers chosen from those the platform
    /// offers ("-" means none), the focuser step sizes, the survey image size and the topocentric
    /// conversion. OK ends the wait that AscomWin.bSettings_Click loops on.
    /// </summary>
    public class AscomSettings : Form
    {
        /// <summary>
        /// Set only by setWait and cleared only by bOk_Click; the form never changes it on its own.
        /// </summary>
        private bool wait;
        public Label lTelescope;
        public Label lFocuser;
        public Label lRotator;
        private ComboBox cbTelescope;
        private ComboBox cbFocuser;
        private ComboBox cbRotator;
        public NumericUpDown numFocusHigh;
        public NumericUpDown numFocusMiddle;
        public NumericUpDown numFocusLow;
        public NumericUpDown numImageWidth;
        public NumericUpDown numImageHeight;
        public CheckBox cbConvertTopo;
        public Button bOk;
        /// <summary>
        /// Rows placed so far; InitializeComponent uses the final count to put OK under the last
        /// row and to size the client area.
        /// </summary>
        private int rowCt;

        public AscomSettings()
        {
            InitializeComponent();
        }

        private Control addRow(string text, Control c)
        {
            Label l = new Label();
            l.AutoSize = true;
            // The label sits 3 pixels lower than its control on the same row.
            l.Location = new Point(8, 12 + rowCt * 26 + 3);
            l.Text = text;
            c.Location = new Point(150, 12 + rowCt * 26);
            this.Controls.Add(l);
            this.Controls.Add(c);
            // Counted after placing, so row 0 lies at y 12 and row 1 at y 38.
            rowCt++;
            return c;
        }

        private ComboBox addDriver(string deviceType, Label chosen)
        {
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Size = new Size(180, 21);
            // "-" is always item 0, so index 0 means no driver, and selectDriver falls back to it.
            cb.Items.Add("-");
            ArrayList devices = new ASCOM.Utilities.Profile().RegisteredDevices(deviceType);
            // Each entry's key is the text the list shows and the text selectDriver matches
            // against.
            foreach (KeyValuePair<string, string> d in devices)
                cb.Items.Add(d.Key);
            cb.SelectedIndex = 0;
            // The handler is attached after SelectedIndex is set to 0, so that first selection
            // doesn't fire it, and the label is set to "-" directly below.
            cb.SelectedIndexChanged += delegate { chosen.Text = (string)cb.SelectedItem; };
            chosen.AutoSize = true;
            chosen.Text = "-";
            // Placed before addRow raises rowCt, so the label shares the row of its list.
            chosen.Location = new Point(340, 12 + rowCt * 26 + 3);
            this.Controls.Add(chosen);
            addRow(deviceType, cb);
            return cb;
        }

        private NumericUpDown addNum(string text, int min, int max, int value)
        {
            NumericUpDown n = new NumericUpDown();
            n.Size = new Size(70, 20);
            n.Minimum = min;
            n.Maximum = max;
            n.Value = value;
            addRow(text, n);
            return n;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lTelescope = new Label();
            this.lFocuser = new Label();
            this.lRotator = new Label();
            this.cbTelescope = addDriver("Telescope", this.lTelescope);
            this.cbFocuser = addDriver("Focuser", this.lFocuser);
            this.cbRotator = addDriver("Rotator", this.lRotator);
            this.numFocusHigh = addNum("Focuser steps high", 1, 100000, 1000);
            this.numFocusMiddle = addNum("Focuser steps middle", 1, 100000, 100);
            this.numFocusLow = addNum("Focuser steps low", 1, 100000, 10);
            this.numImageWidth = addNum("Survey image width [']", 1, 60, 15);
            this.numImageHeight = addNum("Survey image height [']", 1, 60, 15);
            this.cbConvertTopo = new CheckBox();
            this.cbConvertTopo.AutoSize = true;
            this.cbConvertTopo.Text = "J2000 to topocentric";
            addRow("Object coordinates", this.cbConvertTopo);
            this.bOk = new Button();
            this.bOk.Location = new Point(400, 12 + rowCt * 26);
            this.bOk.Size = new Size(75, 23);
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new EventHandler(this.bOk_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(490, 48 + rowCt * 26);
            this.ControlBox = false;
            this.Controls.Add(this.bOk);
            this.Name = "AscomSettings";
            this.Text = "ASCOM Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows the driver the ini names as chosen, when the platform offers it.
        /// </summary>
        public void selectDrivers(string telescope, string focuser, string rotator)
        {
            selectDriver(cbTelescope, lTelescope, telescope);
            selectDriver(cbFocuser, lFocuser, focuser);
            selectDriver(cbRotator, lRotator, rotator);
        }

        private void selectDriver(ComboBox cb, Label chosen, string name)
        {
            // A name that is not in the list, such as a driver no longer registered, selects "-".
            int i = cb.Items.IndexOf(name);
            cb.SelectedIndex = i >= 0 ? i : 0;
            // Set directly, because SelectedIndexChanged doesn't fire when the index stays the
            // same.
            chosen.Text = (string)cb.SelectedItem;
        }

        public void setWait()
        {
            wait = true;
        }

        public bool getWait()
        {
            return wait;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            wait = false;
            Hide();
        }
    }
}

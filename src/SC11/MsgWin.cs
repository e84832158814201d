using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// Message window: shows a text with OK and/or Cancel, waits for the answer when asked to,
    /// and closes itself after a number of seconds when one is given.
    /// </summary>
    public class MsgWin : Form
    {
        unsafe bool* exitFlag;
        private bool answered;
        private bool answer;
        private int autoCloseCt;
        private Label lText;
        public Button bOk;
        public Button bCancel;
        private Timer timer1s;
        private IContainer components;

        public unsafe MsgWin(bool* _exitFlag)
        {
            exitFlag = _exitFlag;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lText = new Label();
            this.bOk = new Button();
            this.bCancel = new Button();
            this.timer1s = new Timer(this.components);
            this.SuspendLayout();
            // 
            // lText
            // 
            this.lText.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lText.Location = new Point(12, 9);
            this.lText.Name = "lText";
            this.lText.Size = new Size(360, 80);
            this.lText.TabIndex = 0;
            this.lText.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bOk
            // 
            this.bOk.Location = new Point(110, 96);
            this.bOk.Name = "bOk";
            this.bOk.Size = new Size(75, 23);
            this.bOk.TabIndex = 1;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new Point(200, 96);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // timer1s
            // 
            this.timer1s.Interval = 1000;
            this.timer1s.Tick += new EventHandler(this.timer1s_Tick);
            // 
            // MsgWin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 131);
            this.ControlBox = false;
            this.Controls.Add(this.lText);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bCancel);
            this.Name = "MsgWin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Message";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the text. With wait, returns only when OK or Cancel is clicked, the window closes
        /// by itself or the program closes; the result is true for OK. Without wait it returns true
        /// at once. autoCloseSeconds greater than 0 hides the window after that many seconds.
        /// </summary>
        public unsafe bool Display(string text, bool ok, bool cancel, bool wait, int autoCloseSeconds)
        {
            lText.Text = text;
            bOk.Visible = ok;
            bCancel.Visible = cancel;
            answered = false;
            answer = false;
            autoCloseCt = autoCloseSeconds;
            timer1s.Enabled = autoCloseSeconds > 0;
            Show();
            BringToFront();
            // Takes the mouse from a menu whose click opened the window, so that its buttons
            // can be clicked while the caller waits.
            Capture = true;
            Capture = false;
            if (!wait)
                return true;
            while (!answered && Visible && !*exitFlag)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return answer;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            answer = true;
            answered = true;
            timer1s.Enabled = false;
            Hide();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            answer = false;
            answered = true;
            timer1s.Enabled = false;
            Hide();
        }

        private void timer1s_Tick(object sender, EventArgs e)
        {
            if (--autoCloseCt <= 0)
            {
                timer1s.Enabled = false;
                answered = true;
                Hide();
            }
        }
    }
}

/*
 * Dialog for choosing the cooler setpoint, maximum cooler power, soft cool-down and warm-up, the
 * soft step time and a no-cooler option. Its controls are public so the owning code reads their
 * values directly. The owner passes a pointer to a bool flag. Ok clears that flag and hides the
 * form, which signals the owner that the values can be read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ASCOM.Utilities;

namespace SC11
{
    public class SetTemp : Form
    {
        /// <summary>
        /// Caller-owned flag written through in bOk_Click, so the pointed-to bool must stay valid
        /// and fixed while this form lives.
        /// </summary>
        unsafe bool* wait;

        public CheckBox cbSetSoftCool;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Range is 10 to the default maximum of 100, in steps of 5.
        /// </summary>
        public NumericUpDown numMaxPower;
        public Button bOk;
        /// <summary>
        /// Range is -50 to 30; the sign bit in the decimal's flags word makes the minimum negative.
        /// </summary>
        public NumericUpDown numSetTemp;
        public CheckBox cbSoftWarmUp;
        public CheckBox cbNoCooler;
        private ToolTip toolTip1;
        /// <summary>
        /// Range is 10 to 600 seconds.
        /// </summary>
        public NumericUpDown numToSoft;
        private Label label3;
        private IContainer components;

        public unsafe SetTemp(bool* _wait)
        {
            wait = _wait;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes toolTip1, which was created inside components.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetTemp));
            this.cbSetSoftCool = new CheckBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.numMaxPower = new NumericUpDown();
            this.bOk = new Button();
            this.numSetTemp = new NumericUpDown();
            this.cbSoftWarmUp = new CheckBox();
            this.cbNoCooler = new CheckBox();
            this.toolTip1 = new ToolTip(this.components);
            this.numToSoft = new NumericUpDown();
            this.label3 = new Label();
            ((ISupportInitialize)this.numMaxPower).BeginInit();
            ((ISupportInitialize)this.numSetTemp).BeginInit();
            ((ISupportInitialize)this.numToSoft).BeginInit();
            this.SuspendLayout();
            // 
            // cbSetSoftCool
            // 
            this.cbSetSoftCool.AutoSize = true;
            this.cbSetSoftCool.Location = new Point(120, 11);
            this.cbSetSoftCool.Margin = new Padding(2);
            this.cbSetSoftCool.Name = "cbSetSoftCool";
            this.cbSetSoftCool.Size = new Size(100, 17);
            this.cbSetSoftCool.TabIndex = 13;
            this.cbSetSoftCool.Text = "Soft Cool-Down";
            this.cbSetSoftCool.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(218, 30);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(107, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Max. Cooler Power %";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 30);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(109, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Temperature Setpoint";
            // 
            // numMaxPower
            // 
            this.numMaxPower.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.numMaxPower.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.numMaxPower.Location = new Point(246, 6);
            this.numMaxPower.Margin = new Padding(2);
            this.numMaxPower.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numMaxPower.Name = "numMaxPower";
            this.numMaxPower.Size = new Size(57, 26);
            this.numMaxPower.TabIndex = 10;
            this.numMaxPower.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // bOk
            // 
            this.bOk.Location = new Point(246, 65);
            this.bOk.Margin = new Padding(2);
            this.bOk.Name = "bOk";
            this.bOk.Size = new Size(68, 21);
            this.bOk.TabIndex = 8;
            this.bOk.Text = "Ok";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new EventHandler(this.bOk_Click);
            // 
            // numSetTemp
            // 
            this.numSetTemp.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.numSetTemp.Location = new Point(21, 6);
            this.numSetTemp.Margin = new Padding(2);
            this.numSetTemp.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numSetTemp.Minimum = new decimal(new int[] { 50, 0, 0, int.MinValue });
            this.numSetTemp.Name = "numSetTemp";
            this.numSetTemp.Size = new Size(57, 26);
            this.numSetTemp.TabIndex = 7;
            // 
            // cbSoftWarmUp
            // 
            this.cbSoftWarmUp.AutoSize = true;
            this.cbSoftWarmUp.Location = new Point(120, 44);
            this.cbSoftWarmUp.Margin = new Padding(2);
            this.cbSoftWarmUp.Name = "cbSoftWarmUp";
            this.cbSoftWarmUp.Size = new Size(93, 17);
            this.cbSoftWarmUp.TabIndex = 14;
            this.cbSoftWarmUp.Text = "Soft Warm-Up";
            this.cbSoftWarmUp.UseVisualStyleBackColor = true;
            // 
            // cbNoCooler
            // 
            this.cbNoCooler.AutoSize = true;
            this.cbNoCooler.Location = new Point(120, 80);
            this.cbNoCooler.Margin = new Padding(2);
            this.cbNoCooler.Name = "cbNoCooler";
            this.cbNoCooler.Size = new Size(73, 17);
            this.cbNoCooler.TabIndex = 15;
            this.cbNoCooler.Text = "No Cooler";
            this.cbNoCooler.UseVisualStyleBackColor = true;
            // 
            // numToSoft
            // 
            this.numToSoft.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.numToSoft.Location = new Point(21, 54);
            this.numToSoft.Margin = new Padding(2);
            this.numToSoft.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.numToSoft.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numToSoft.Name = "numToSoft";
            this.numToSoft.Size = new Size(57, 26);
            this.numToSoft.TabIndex = 16;
            this.numToSoft.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(4, 80);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(101, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Soft Time Steps in s";
            // 
            // SetTemp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(330, 96);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numToSoft);
            this.Controls.Add(this.cbNoCooler);
            this.Controls.Add(this.cbSoftWarmUp);
            this.Controls.Add(this.cbSetSoftCool);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numMaxPower);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.numSetTemp);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SetTemp";
            this.Text = "Set Cooler Temperature";
            ((ISupportInitialize)this.numMaxPower).EndInit();
            ((ISupportInitialize)this.numSetTemp).EndInit();
            ((ISupportInitialize)this.numToSoft).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private unsafe void bOk_Click(object sender, EventArgs e)
        {
            *wait = false;
            // Hide rather than Close keeps the controls and their values alive for the owner to
            // read or reshow.
            Hide();
        }

        public void initToolTip(bool Help)
        {
            // With Help false, RemoveAll drops every tooltip set earlier.
            if (Help)
            {
                toolTip1.AutomaticDelay = 1000;
                toolTip1.AutoPopDelay = 10000;
                toolTip1.ReshowDelay = 500;
                toolTip1.SetToolTip(this.numMaxPower, "Enter the maximum of cooler power in %. A high value like 100% makes disturbances on image.\n" +
                    "If the wished temperature is not reached with a higher power over 5 minutes, the internal temperature set increases 5°");
                toolTip1.SetToolTip(this.numSetTemp, "Whished target temperature");
                toolTip1.SetToolTip(this.cbNoCooler, "Guider Camera with no cooler");
                toolTip1.SetToolTip(this.cbSetSoftCool, "Soft cool-down.\nAutomatically cool down to target temperature in steps to avoid freezing");
                toolTip1.SetToolTip(this.cbSoftWarmUp, "Soft warm-up.\nAutomatically reduce cooler after press 'Cooler off' to avoid condense water");
                toolTip1.SetToolTip(this.numToSoft, "Time in seconds for slow cool up or down\nhigher values:take longer to reach the temperature, but is better to avoid freezing");
                toolTip1.SetToolTip(this.bOk, "Close window");
            }
            else
                toolTip1.RemoveAll();
        }
    }
}

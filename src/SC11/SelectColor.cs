/*
 * Shows up to ten filter-wheel slots as radio buttons and reports the one the user picks back
 * through pointers into memory the caller owns. The caller passes a slot index, a slot count, a
 * wait flag and a buffer of fixed-width slot names. initSelectColor clamps the index into range
 * and fills in the buttons. Any button change, or the Cancel button, runs finishSelectColor. While
 * the wait flag is set, finishSelectColor writes the checked slot's index, clears the flag and
 * hides the form. The caller learns the result when the flag goes false, and all four pointers
 * must stay valid while the form is alive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace SC11
{
    public unsafe partial class SelectColor : Form
    {
        /// <summary>
        /// Slot index shared with the caller: read and clamped by initSelectColor, written by
        /// finishSelectColor as a value from 0 to 9.
        /// </summary>
        public int* _colwPos;
        /// <summary>
        /// Set while a choice is awaited; finishSelectColor acts only while it is true and then
        /// clears it, which also tells the caller a result is ready.
        /// </summary>
        public bool* _waitCW;
        public sbyte* ResultBufferPtr;
        /// <summary>
        /// Number of usable slots; buttons at index maxPos and above are hidden.
        /// </summary>
        public int* _maxPos;
        public PictureBox pbFilterImage10;
        public PictureBox pbFilterImage9;
        public PictureBox pbFilterImage8;
        public PictureBox pbFilterImage7;
        public PictureBox pbFilterImage6;
        public PictureBox pbFilterImage5;
        public PictureBox pbFilterImage4;
        public PictureBox pbFilterImage3;
        public PictureBox pbFilterImage2;
        public PictureBox pbFilterImage1;
        private ToolTip toolTip1;
        public Button bOk;
        private RadioButton rbColor10;
        private RadioButton rbColor9;
        private RadioButton rbColor8;
        private RadioButton rbColor7;
        private RadioButton rbColor6;
        private RadioButton rbColor5;
        private RadioButton rbColor4;
        private RadioButton rbColor3;
        private RadioButton rbColor2;
        private RadioButton rbColor1;
        private IContainer components = null;

        // Constructor creates the dialog
        public SelectColor(sbyte* pt, int* colwPos, int* maxPos, bool* waitCW)
        {
            // The pointers are stored before the controls are built; if building fails, the partly
            // built form is disposed and the exception passes on.
            try
            {
                _colwPos  = colwPos;
                _waitCW   = waitCW;
                ResultBufferPtr = pt;
                _maxPos   = maxPos;
                InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        // Clean up any resources being used
        private void DisposeComponents()
        {
            // components owns toolTip1, so disposing it releases the tooltip.
            if (components != null)
            {
                components.Dispose();
            }
        }

        ////////////////////////////////////////////////////////////////////////////////
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components     = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectColor));
            this.bOk            = new System.Windows.Forms.Button();
            this.rbColor10      = new System.Windows.Forms.RadioButton();
            this.rbColor9       = new System.Windows.Forms.RadioButton();
            this.rbColor8       = new System.Windows.Forms.RadioButton();
            this.rbColor7       = new System.Windows.Forms.RadioButton();
            this.rbColor6       = new System.Windows.Forms.RadioButton();
            this.rbColor5       = new System.Windows.Forms.RadioButton();
            this.rbColor4       = new System.Windows.Forms.RadioButton();
            this.rbColor3       = new System.Windows.Forms.RadioButton();
            this.rbColor2       = new System.Windows.Forms.RadioButton();
            this.rbColor1       = new System.Windows.Forms.RadioButton();
            this.pbFilterImage10 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage9 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage8 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage7 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage6 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage5 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage4 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage3 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage2 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage1 = new System.Windows.Forms.PictureBox();
            this.toolTip1       = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage1)).BeginInit();
            this.SuspendLayout();
            // 
            // bOk
            // 
            this.bOk.Location = new System.Drawing.Point(109, 268);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 21;
            this.bOk.Text = "Cancel";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // rbColor10
            // 
            this.rbColor10.AutoSize = true;
            this.rbColor10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor10.Location = new System.Drawing.Point(29, 246);
            this.rbColor10.Name = "rbColor10";
            this.rbColor10.Size = new System.Drawing.Size(58, 20);
            this.rbColor10.TabIndex = 20;
            this.rbColor10.TabStop = true;
            this.rbColor10.Text = "Color";
            this.rbColor10.UseVisualStyleBackColor = true;
            this.rbColor10.CheckedChanged += new System.EventHandler(this.rbColor10_CheckedChanged);
            // 
            // rbColor9
            // 
            this.rbColor9.AutoSize = true;
            this.rbColor9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor9.Location = new System.Drawing.Point(30, 220);
            this.rbColor9.Name = "rbColor9";
            this.rbColor9.Size = new System.Drawing.Size(58, 20);
            this.rbColor9.TabIndex = 19;
            this.rbColor9.TabStop = true;
            this.rbColor9.Text = "Color";
            this.rbColor9.UseVisualStyleBackColor = true;
            this.rbColor9.CheckedChanged += new System.EventHandler(this.rbColor9_CheckedChanged);
            // 
            // rbColor8
            // 
            this.rbColor8.AutoSize = true;
            this.rbColor8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor8.Location = new System.Drawing.Point(30, 194);
            this.rbColor8.Name = "rbColor8";
            this.rbColor8.Size = new System.Drawing.Size(58, 20);
            this.rbColor8.TabIndex = 18;
            this.rbColor8.TabStop = true;
            this.rbColor8.Text = "Color";
            this.rbColor8.UseVisualStyleBackColor = true;
            this.rbColor8.CheckedChanged += new System.EventHandler(this.rbColor8_CheckedChanged);
            // 
            // rbColor7
            // 
            this.rbColor7.AutoSize = true;
            this.rbColor7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor7.Location = new System.Drawing.Point(30, 168);
            this.rbColor7.Name = "rbColor7";
            this.rbColor7.Size = new System.Drawing.Size(58, 20);
            this.rbColor7.TabIndex = 17;
            this.rbColor7.TabStop = true;
            this.rbColor7.Text = "Color";
            this.rbColor7.UseVisualStyleBackColor = true;
            this.rbColor7.CheckedChanged += new System.EventHandler(this.rbColor7_CheckedChanged);
            // 
            // rbColor6
            // 
            this.rbColor6.AutoSize = true;
            this.rbColor6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor6.Location = new System.Drawing.Point(30, 142);
            this.rbColor6.Name = "rbColor6";
            this.rbColor6.Size = new System.Drawing.Size(58, 20);
            this.rbColor6.TabIndex = 16;
            this.rbColor6.TabStop = true;
            this.rbColor6.Text = "Color";
            this.rbColor6.UseVisualStyleBackColor = true;
            this.rbColor6.CheckedChanged += new System.EventHandler(this.rbColor6_CheckedChanged);
            // 
            // rbColor5
            // 
            this.rbColor5.AutoSize = true;
            this.rbColor5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor5.Location = new System.Drawing.Point(30, 116);
            this.rbColor5.Name = "rbColor5";
            this.rbColor5.Size = new System.Drawing.Size(58, 20);
            this.rbColor5.TabIndex = 15;
            this.rbColor5.TabStop = true;
            this.rbColor5.Text = "Color";
            this.rbColor5.UseVisualStyleBackColor = true;
            this.rbColor5.CheckedChanged += new System.EventHandler(this.rbColor5_CheckedChanged);
            // 
            // rbColor4
            // 
            this.rbColor4.AutoSize = true;
            this.rbColor4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor4.Location = new System.Drawing.Point(30, 90);
            this.rbColor4.Name = "rbColor4";
            this.rbColor4.Size = new System.Drawing.Size(58, 20);
            this.rbColor4.TabIndex = 14;
            this.rbColor4.TabStop = true;
            this.rbColor4.Text = "Color";
            this.rbColor4.UseVisualStyleBackColor = true;
            this.rbColor4.CheckedChanged += new System.EventHandler(this.rbColor4_CheckedChanged);
            // 
            // rbColor3
            // 
            this.rbColor3.AutoSize = true;
            this.rbColor3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor3.Location = new System.Drawing.Point(30, 64);
            this.rbColor3.Name = "rbColor3";
            this.rbColor3.Size = new System.Drawing.Size(58, 20);
            this.rbColor3.TabIndex = 13;
            this.rbColor3.TabStop = true;
            this.rbColor3.Text = "Color";
            this.rbColor3.UseVisualStyleBackColor = true;
            this.rbColor3.CheckedChanged += new System.EventHandler(this.rbColor3_CheckedChanged);
            // 
            // rbColor2
            // 
            this.rbColor2.AutoSize = true;
            this.rbColor2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor2.Location = new System.Drawing.Point(30, 38);
            this.rbColor2.Name = "rbColor2";
            this.rbColor2.Size = new System.Drawing.Size(58, 20);
            this.rbColor2.TabIndex = 12;
            this.rbColor2.TabStop = true;
            this.rbColor2.Text = "Color";
            this.rbColor2.UseVisualStyleBackColor = true;
            this.rbColor2.CheckedChanged += new System.EventHandler(this.rbColor2_CheckedChanged);
            // 
            // rbColor1
            // 
            this.rbColor1.AutoSize = true;
            this.rbColor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbColor1.Location = new System.Drawing.Point(30, 12);
            this.rbColor1.Name = "rbColor1";
            this.rbColor1.Size = new System.Drawing.Size(58, 20);
            this.rbColor1.TabIndex = 11;
            this.rbColor1.TabStop = true;
            this.rbColor1.Text = "Color";
            this.rbColor1.UseVisualStyleBackColor = true;
            this.rbColor1.CheckedChanged += new System.EventHandler(this.rbColor1_CheckedChanged);
            // 
            // pbFilterImage10
            // 
            this.pbFilterImage10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage10.Location = new System.Drawing.Point(6, 247);
            this.pbFilterImage10.Name = "pbFilterImage10";
            this.pbFilterImage10.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage10.TabIndex = 57;
            this.pbFilterImage10.TabStop = false;
            // 
            // pbFilterImage9
            // 
            this.pbFilterImage9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage9.Location = new System.Drawing.Point(7, 221);
            this.pbFilterImage9.Name = "pbFilterImage9";
            this.pbFilterImage9.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage9.TabIndex = 56;
            this.pbFilterImage9.TabStop = false;
            // 
            // pbFilterImage8
            // 
            this.pbFilterImage8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage8.Location = new System.Drawing.Point(7, 195);
            this.pbFilterImage8.Name = "pbFilterImage8";
            this.pbFilterImage8.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage8.TabIndex = 55;
            this.pbFilterImage8.TabStop = false;
            // 
            // pbFilterImage7
            // 
            this.pbFilterImage7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage7.Location = new System.Drawing.Point(7, 169);
            this.pbFilterImage7.Name = "pbFilterImage7";
            this.pbFilterImage7.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage7.TabIndex = 54;
            this.pbFilterImage7.TabStop = false;
            // 
            // pbFilterImage6
            // 
            this.pbFilterImage6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage6.Location = new System.Drawing.Point(7, 143);
            this.pbFilterImage6.Name = "pbFilterImage6";
            this.pbFilterImage6.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage6.TabIndex = 53;
            this.pbFilterImage6.TabStop = false;
            // 
            // pbFilterImage5
            // 
            this.pbFilterImage5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage5.Location = new System.Drawing.Point(7, 117);
            this.pbFilterImage5.Name = "pbFilterImage5";
            this.pbFilterImage5.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage5.TabIndex = 52;
            this.pbFilterImage5.TabStop = false;
            // 
            // pbFilterImage4
            // 
            this.pbFilterImage4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage4.Location = new System.Drawing.Point(7, 91);
            this.pbFilterImage4.Name = "pbFilterImage4";
            this.pbFilterImage4.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage4.TabIndex = 51;
            this.pbFilterImage4.TabStop = false;
            // 
            // pbFilterImage3
            // 
            this.pbFilterImage3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage3.Location = new System.Drawing.Point(7, 65);
            this.pbFilterImage3.Name = "pbFilterImage3";
            this.pbFilterImage3.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage3.TabIndex = 50;
            this.pbFilterImage3.TabStop = false;
            // 
            // pbFilterImage2
            // 
            this.pbFilterImage2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage2.Location = new System.Drawing.Point(7, 39);
            this.pbFilterImage2.Name = "pbFilterImage2";
            this.pbFilterImage2.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage2.TabIndex = 49;
            this.pbFilterImage2.TabStop = false;
            // 
            // pbFilterImage1
            // 
            this.pbFilterImage1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage1.Location = new System.Drawing.Point(7, 13);
            this.pbFilterImage1.Name = "pbFilterImage1";
            this.pbFilterImage1.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage1.TabIndex = 48;
            this.pbFilterImage1.TabStop = false;
            // 
            // SelectColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 297);
            this.ControlBox = false;
            this.Controls.Add(this.pbFilterImage10);
            this.Controls.Add(this.pbFilterImage9);
            this.Controls.Add(this.pbFilterImage8);
            this.Controls.Add(this.pbFilterImage7);
            this.Controls.Add(this.pbFilterImage6);
            this.Controls.Add(this.pbFilterImage5);
            this.Controls.Add(this.pbFilterImage4);
            this.Controls.Add(this.pbFilterImage3);
            this.Controls.Add(this.pbFilterImage2);
            this.Controls.Add(this.pbFilterImage1);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.rbColor10);
            this.Controls.Add(this.rbColor9);
            this.Controls.Add(this.rbColor8);
            this.Controls.Add(this.rbColor7);
            this.Controls.Add(this.rbColor6);
            this.Controls.Add(this.rbColor5);
            this.Controls.Add(this.rbColor4);
            this.Controls.Add(this.rbColor3);
            this.Controls.Add(this.rbColor2);
            this.Controls.Add(this.rbColor1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelectColor";
            this.Text = "SelectColor";
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        ////////////////////////////////////////////////////////////////////////////////


        private void bOk_Click(object sender, EventArgs e)
        {
            // Although labelled Cancel, this button takes the same path as a radio change: it
            // writes back whichever button is checked, which after initSelectColor is the current
            // slot unless the user picked another.
            finishSelectColor();
        }

        private void finishSelectColor()
        {
            // Radio changes fire when this form sets Checked itself and when the previously
            // checked button clears; the flag makes only the first event after a wait record a
            // result.
            if      (*_waitCW)
            {
                // Button n maps to index n-1; when none of the first nine is checked, the chain
                // falls through to 9.
                if      (rbColor1.Checked)		*_colwPos = 0;
                else if (rbColor2.Checked)		*_colwPos = 1;
                else if (rbColor3.Checked)		*_colwPos = 2;
                else if (rbColor4.Checked)		*_colwPos = 3;
                else if (rbColor5.Checked)		*_colwPos = 4;
                else if (rbColor6.Checked)		*_colwPos = 5;
                else if (rbColor7.Checked)		*_colwPos = 6;
                else if (rbColor8.Checked)		*_colwPos = 7;
                else if (rbColor9.Checked)		*_colwPos = 8;
                else							*_colwPos = 9;
                (*_waitCW) = false;
                // Hide leaves the form undisposed, so it can be shown again after another
                // initSelectColor call.
                Hide();
            }
        }

        /// <summary>
        /// Shows the wheel's first maxPos slots with their names (ten zero-terminated names of 32
        /// bytes in ResultBufferPtr) and marks slot pos as the current one.
        /// </summary>
        private void selectCheckBox(int pos, int maxPos)
        {
            RadioButton[] rb = { rbColor1, rbColor2, rbColor3, rbColor4, rbColor5, rbColor6, rbColor7, rbColor8, rbColor9, rbColor10 };
            PictureBox[] pb = { pbFilterImage1, pbFilterImage2, pbFilterImage3, pbFilterImage4, pbFilterImage5,
                pbFilterImage6, pbFilterImage7, pbFilterImage8, pbFilterImage9, pbFilterImage10 };
            // The wait flag is cleared while the buttons are set, so that setting Checked here
            // does not end the selection.
            bool wait = *_waitCW;
            *_waitCW = false;
            for (int i = 0; i < 10; i++)
            {
                rb[i].Visible = i < maxPos;
                pb[i].Visible = i < maxPos;
                // new string reads bytes up to the first zero; slot i's name starts at i *
                // mainWin.filterNameLength, so slot 2 gets "3: " plus the name at that offset,
                // whether or not it is visible.
                rb[i].Text = (i + 1) + ": " + new string(ResultBufferPtr + i * mainWin.filterNameLength);
                // When pos is in range, exactly one button ends up checked.
                rb[i].Checked = i == pos;
            }
            *_waitCW = wait;
        }

        public void initSelectColor()
        {
            // Clamps into 0..maxPos-1: with maxPos 5, a stored 7 becomes 4 and -1 becomes 0. With
            // maxPos 0 the first step gives -1 and the second gives 0, and every button stays
            // hidden.
            if      ((*_colwPos) >= (*_maxPos))	(*_colwPos) = (*_maxPos - 1);
            if      ((*_colwPos) < 0)		(*_colwPos) = 0;
            selectCheckBox((*_colwPos), (*_maxPos));
        }

        /// <summary>
        /// Every radio handler only calls finishSelectColor; the result depends on which button is
        /// checked, not on the sender.
        /// </summary>
        private void rbColor2_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor3_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor4_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor5_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor6_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor7_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor8_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor9_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor1_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        private void rbColor10_CheckedChanged(object sender, EventArgs e)
        {
            finishSelectColor();
        }

        public void initToolTip(bool Help)
        {
            if (Help)
            {
                // Delays are in milliseconds: tips appear after one second, stay for ten seconds,
                // and reappear after half a second when the pointer moves between controls.
                toolTip1.AutomaticDelay = 1000;
                toolTip1.AutoPopDelay = 10000;
                toolTip1.ReshowDelay = 500;

                toolTip1.SetToolTip(this.rbColor1, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor2, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor3, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor4, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor5, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor6, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor7, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor8, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor9, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.rbColor10, "Select this to move the filter wheel to this position");
                toolTip1.SetToolTip(this.bOk, "Close window without filter change");
            }
            else
            {
                // Turning help off drops every tooltip text; calling again with true sets them
                // back.
                toolTip1.RemoveAll();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal the tooltip container is disposed first, and the finally still
            // disposes the form if that throws; the non-disposing path touches only the base.
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

/*
 * A Windows Forms dialog for editing ten filter names that live in an unmanaged byte buffer owned
 * by the caller, and for stepping ten per-slot symbol indices held in a caller-owned int array.
 * The constructor only stores the four pointers it is given. initSetFilterWheel copies each name
 * into its text box. The OK handler writes the names back, clears the wait flag and hides the
 * form. Clicking a picture box sets the click flag and advances that slot's index; drawFilter
 * turns an index into an image loaded from beside the executable. The TextChanged handlers strip a
 * leading space and invalid file-name characters as the user types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SC11
{
    public unsafe partial class SetFilterWin : Form
    {
        private StrToChar* sTc;

        /// <summary>
        /// Start of the caller's name buffer: ten consecutive slots of mainWin.filterNameLength
        /// sbytes each, every slot holding one zero-terminated name. initSetFilterWheel reads it
        /// and bOk_Click overwrites it.
        /// </summary>
        private sbyte* _pt;

        /// <summary>
        /// Caller-owned flag. This class only ever writes false to it, in bOk_Click.
        /// </summary>
        public bool* _wait;

        /// <summary>
        /// Caller-owned flag set to true by every picture-box click and never cleared in this
        /// class.
        /// </summary>
        public bool* click;

        /// <summary>
        /// Points to ten ints, one per slot. Each picture-box handler reads and writes only its own
        /// element, from idxPt[0] through idxPt[9].
        /// </summary>
        public int* idxPt;

        public PictureBox pbFilterImage1;

        public PictureBox pbFilterImage2;

        public PictureBox pbFilterImage3;

        public PictureBox pbFilterImage4;

        public PictureBox pbFilterImage5;

        public PictureBox pbFilterImage6;

        public PictureBox pbFilterImage7;

        public PictureBox pbFilterImage8;

        public PictureBox pbFilterImage9;

        public PictureBox pbFilterImage10;

        private ToolTip toolTip1;

        private Label lFilter1;

        public TextBox tFilter1;

        public TextBox tFilter2;

        private Label lFilter2;

        public TextBox tFilter3;

        private Label lFilter3;

        public TextBox tFilter4;

        private Label lFilter4;

        public TextBox tFilter5;

        private Label lFilter5;

        public TextBox tFilter6;

        private Label lFilter6;

        public TextBox tFilter7;

        private Label lFilter7;

        public TextBox tFilter8;

        private Label lFilter8;

        public TextBox tFilter9;

        private Label lFilter9;

        public TextBox tFilter10;

        private Label lFilter10;

        public Button OkButton;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only the pointers are stored, not the data, so the memory they address must stay valid
        /// for as long as the form can be shown or clicked.
        /// </summary>
        public SetFilterWin(sbyte* pt, bool* wait, bool* _click, int* _idxPt)
        {
            bool constructed = false;
            try
            {
                _pt = pt;
                idxPt = _idxPt;
                _wait = wait;
                click = _click;
                InitializeComponent();
                constructed = true;
            }
            finally
            {
                // If InitializeComponent throws, the half-built form is disposed here so its
                // partially filled component container is not left behind.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Fills the ten name boxes from the names buffer (ten zero-terminated names of 32 bytes).
        /// </summary>
        public void initSetFilterWheel()
        {
            // The array order matches the buffer's slot order: box i reads the slot at offset i *
            // filterNameLength.
            TextBox[] t = { tFilter1, tFilter2, tFilter3, tFilter4, tFilter5, tFilter6, tFilter7, tFilter8, tFilter9, tFilter10 };
            // new string(sbyte*) reads up to the first zero byte, so each slot must contain a
            // terminator within its own length or the read runs on into the next slot.
            for (int i = 0; i < 10; i++)
                t[i].Text = new string(_pt + i * mainWin.filterNameLength);
        }

        /// <summary>
        /// Writes the names back into the buffer and ends the caller's wait.
        /// </summary>
        private void bOk_Click(object sender, EventArgs e)
        {
            TextBox[] t = { tFilter1, tFilter2, tFilter3, tFilter4, tFilter5, tFilter6, tFilter7, tFilter8, tFilter9, tFilter10 };
            for (int i = 0; i < 10; i++)
            {
                sbyte* p = _pt + i * mainWin.filterNameLength;
                // Clamps the length so the terminator always fits inside the slot. A 10-character
                // text gives n = 10, writes p[0] to p[9] and puts 0 at p[10]; any text longer than
                // filterNameLength - 1 is cut short.
                int n = Math.Min(t[i].Text.Length, mainWin.filterNameLength - 1);
                // Each char is cast to sbyte, so only code points up to 127 are stored unchanged;
                // any other character is reduced to its low byte.
                for (int k = 0; k < n; k++) p[k] = (sbyte)t[i].Text[k];
                p[n] = 0;
            }
            *_wait = false;
            // The form is hidden rather than closed, so it and its stored pointers remain usable
            // the next time it is shown.
            Hide();
        }

        /// <summary>
        /// Frees the designer container, which owns toolTip1.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                IDisposable disposable = components;
                if ((disposable != null))
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Lays out two columns of five rows, each row being a label, a name box limited to 25
        /// characters and a clickable 17x17 picture box. Each box's TextChanged event leads to
        /// checkText, and each picture's Click event goes to the handler that steps that slot's
        /// index.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = null;

            components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(SetFilterWin));
            this.lFilter1 = new System.Windows.Forms.Label();
            this.tFilter1 = new System.Windows.Forms.TextBox();
            this.tFilter2 = new System.Windows.Forms.TextBox();
            this.lFilter2 = new System.Windows.Forms.Label();
            this.tFilter3 = new System.Windows.Forms.TextBox();
            this.lFilter3 = new System.Windows.Forms.Label();
            this.tFilter4 = new System.Windows.Forms.TextBox();
            this.lFilter4 = new System.Windows.Forms.Label();
            this.tFilter5 = new System.Windows.Forms.TextBox();
            this.lFilter5 = new System.Windows.Forms.Label();
            this.tFilter6 = new System.Windows.Forms.TextBox();
            this.lFilter6 = new System.Windows.Forms.Label();
            this.tFilter7 = new System.Windows.Forms.TextBox();
            this.lFilter7 = new System.Windows.Forms.Label();
            this.tFilter8 = new System.Windows.Forms.TextBox();
            this.lFilter8 = new System.Windows.Forms.Label();
            this.tFilter9 = new System.Windows.Forms.TextBox();
            this.lFilter9 = new System.Windows.Forms.Label();
            this.tFilter10 = new System.Windows.Forms.TextBox();
            this.lFilter10 = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.pbFilterImage1 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage2 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage3 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage4 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage5 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage6 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage7 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage8 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage9 = new System.Windows.Forms.PictureBox();
            this.pbFilterImage10 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage10)).BeginInit();
            this.SuspendLayout();
            // 
            // lFilter1
            // 
            this.lFilter1.AutoSize = true;
            this.lFilter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter1.Location = new System.Drawing.Point(8, 12);
            this.lFilter1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter1.Name = "lFilter1";
            this.lFilter1.Size = new System.Drawing.Size(51, 17);
            this.lFilter1.TabIndex = 0;
            this.lFilter1.Text = "Filter 1";
            // 
            // tFilter1
            // 
            this.tFilter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter1.Location = new System.Drawing.Point(61, 12);
            this.tFilter1.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter1.MaxLength = 25;
            this.tFilter1.Name = "tFilter1";
            this.tFilter1.Size = new System.Drawing.Size(142, 23);
            this.tFilter1.TabIndex = 1;
            this.tFilter1.TextChanged += new System.EventHandler(this.tFilter1_TextChanged);
            // 
            // tFilter2
            // 
            this.tFilter2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter2.Location = new System.Drawing.Point(61, 36);
            this.tFilter2.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter2.MaxLength = 25;
            this.tFilter2.Name = "tFilter2";
            this.tFilter2.Size = new System.Drawing.Size(142, 23);
            this.tFilter2.TabIndex = 3;
            this.tFilter2.TextChanged += new System.EventHandler(this.tFilter2_TextChanged);
            // 
            // lFilter2
            // 
            this.lFilter2.AutoSize = true;
            this.lFilter2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter2.Location = new System.Drawing.Point(8, 36);
            this.lFilter2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter2.Name = "lFilter2";
            this.lFilter2.Size = new System.Drawing.Size(51, 17);
            this.lFilter2.TabIndex = 2;
            this.lFilter2.Text = "Filter 2";
            // 
            // tFilter3
            // 
            this.tFilter3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter3.Location = new System.Drawing.Point(61, 59);
            this.tFilter3.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter3.MaxLength = 25;
            this.tFilter3.Name = "tFilter3";
            this.tFilter3.Size = new System.Drawing.Size(142, 23);
            this.tFilter3.TabIndex = 5;
            this.tFilter3.TextChanged += new System.EventHandler(this.tFilter3_TextChanged);
            // 
            // lFilter3
            // 
            this.lFilter3.AutoSize = true;
            this.lFilter3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter3.Location = new System.Drawing.Point(8, 59);
            this.lFilter3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter3.Name = "lFilter3";
            this.lFilter3.Size = new System.Drawing.Size(51, 17);
            this.lFilter3.TabIndex = 4;
            this.lFilter3.Text = "Filter 3";
            // 
            // tFilter4
            // 
            this.tFilter4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter4.Location = new System.Drawing.Point(61, 83);
            this.tFilter4.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter4.MaxLength = 25;
            this.tFilter4.Name = "tFilter4";
            this.tFilter4.Size = new System.Drawing.Size(142, 23);
            this.tFilter4.TabIndex = 7;
            this.tFilter4.TextChanged += new System.EventHandler(this.tFilter4_TextChanged);
            // 
            // lFilter4
            // 
            this.lFilter4.AutoSize = true;
            this.lFilter4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter4.Location = new System.Drawing.Point(8, 83);
            this.lFilter4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter4.Name = "lFilter4";
            this.lFilter4.Size = new System.Drawing.Size(51, 17);
            this.lFilter4.TabIndex = 6;
            this.lFilter4.Text = "Filter 4";
            // 
            // tFilter5
            // 
            this.tFilter5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter5.Location = new System.Drawing.Point(61, 106);
            this.tFilter5.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter5.MaxLength = 25;
            this.tFilter5.Name = "tFilter5";
            this.tFilter5.Size = new System.Drawing.Size(142, 23);
            this.tFilter5.TabIndex = 9;
            this.tFilter5.TextChanged += new System.EventHandler(this.tFilter5_TextChanged);
            // 
            // lFilter5
            // 
            this.lFilter5.AutoSize = true;
            this.lFilter5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter5.Location = new System.Drawing.Point(8, 106);
            this.lFilter5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter5.Name = "lFilter5";
            this.lFilter5.Size = new System.Drawing.Size(51, 17);
            this.lFilter5.TabIndex = 8;
            this.lFilter5.Text = "Filter 5";
            // 
            // tFilter6
            // 
            this.tFilter6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter6.Location = new System.Drawing.Point(285, 12);
            this.tFilter6.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter6.MaxLength = 25;
            this.tFilter6.Name = "tFilter6";
            this.tFilter6.Size = new System.Drawing.Size(142, 23);
            this.tFilter6.TabIndex = 11;
            this.tFilter6.TextChanged += new System.EventHandler(this.tFilter6_TextChanged);
            // 
            // lFilter6
            // 
            this.lFilter6.AutoSize = true;
            this.lFilter6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter6.Location = new System.Drawing.Point(229, 12);
            this.lFilter6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter6.Name = "lFilter6";
            this.lFilter6.Size = new System.Drawing.Size(51, 17);
            this.lFilter6.TabIndex = 10;
            this.lFilter6.Text = "Filter 6";
            // 
            // tFilter7
            // 
            this.tFilter7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter7.Location = new System.Drawing.Point(285, 36);
            this.tFilter7.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter7.MaxLength = 25;
            this.tFilter7.Name = "tFilter7";
            this.tFilter7.Size = new System.Drawing.Size(142, 23);
            this.tFilter7.TabIndex = 13;
            this.tFilter7.TextChanged += new System.EventHandler(this.tFilter7_TextChanged);
            // 
            // lFilter7
            // 
            this.lFilter7.AutoSize = true;
            this.lFilter7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter7.Location = new System.Drawing.Point(229, 36);
            this.lFilter7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter7.Name = "lFilter7";
            this.lFilter7.Size = new System.Drawing.Size(51, 17);
            this.lFilter7.TabIndex = 12;
            this.lFilter7.Text = "Filter 7";
            // 
            // tFilter8
            // 
            this.tFilter8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter8.Location = new System.Drawing.Point(285, 59);
            this.tFilter8.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter8.MaxLength = 25;
            this.tFilter8.Name = "tFilter8";
            this.tFilter8.Size = new System.Drawing.Size(142, 23);
            this.tFilter8.TabIndex = 15;
            this.tFilter8.TextChanged += new System.EventHandler(this.tFilter8_TextChanged);
            // 
            // lFilter8
            // 
            this.lFilter8.AutoSize = true;
            this.lFilter8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter8.Location = new System.Drawing.Point(229, 59);
            this.lFilter8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter8.Name = "lFilter8";
            this.lFilter8.Size = new System.Drawing.Size(51, 17);
            this.lFilter8.TabIndex = 14;
            this.lFilter8.Text = "Filter 8";
            // 
            // tFilter9
            // 
            this.tFilter9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter9.Location = new System.Drawing.Point(285, 83);
            this.tFilter9.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter9.MaxLength = 25;
            this.tFilter9.Name = "tFilter9";
            this.tFilter9.Size = new System.Drawing.Size(142, 23);
            this.tFilter9.TabIndex = 17;
            this.tFilter9.TextChanged += new System.EventHandler(this.tFilter9_TextChanged);
            // 
            // lFilter9
            // 
            this.lFilter9.AutoSize = true;
            this.lFilter9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter9.Location = new System.Drawing.Point(229, 83);
            this.lFilter9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter9.Name = "lFilter9";
            this.lFilter9.Size = new System.Drawing.Size(51, 17);
            this.lFilter9.TabIndex = 16;
            this.lFilter9.Text = "Filter 9";
            // 
            // tFilter10
            // 
            this.tFilter10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFilter10.Location = new System.Drawing.Point(285, 106);
            this.tFilter10.Margin = new System.Windows.Forms.Padding(2);
            this.tFilter10.MaxLength = 25;
            this.tFilter10.Name = "tFilter10";
            this.tFilter10.Size = new System.Drawing.Size(142, 23);
            this.tFilter10.TabIndex = 19;
            this.tFilter10.TextChanged += new System.EventHandler(this.tFilter10_TextChanged);
            // 
            // lFilter10
            // 
            this.lFilter10.AutoSize = true;
            this.lFilter10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFilter10.Location = new System.Drawing.Point(229, 106);
            this.lFilter10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lFilter10.Name = "lFilter10";
            this.lFilter10.Size = new System.Drawing.Size(59, 17);
            this.lFilter10.TabIndex = 18;
            this.lFilter10.Text = "Filter 10";
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(181, 133);
            this.OkButton.Margin = new System.Windows.Forms.Padding(2);
            this.OkButton.Name = "bOk";
            this.OkButton.Size = new System.Drawing.Size(81, 23);
            this.OkButton.TabIndex = 20;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.bOk_Click);
            // 
            // pbFilterImage1
            // 
            this.pbFilterImage1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage1.Location = new System.Drawing.Point(207, 16);
            this.pbFilterImage1.Name = "pbFilterImage1";
            this.pbFilterImage1.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage1.TabIndex = 38;
            this.pbFilterImage1.TabStop = false;
            this.pbFilterImage1.Click += new System.EventHandler(this.pbFilterImage1_Click);
            // 
            // pbFilterImage2
            // 
            this.pbFilterImage2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage2.Location = new System.Drawing.Point(207, 40);
            this.pbFilterImage2.Name = "pbFilterImage2";
            this.pbFilterImage2.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage2.TabIndex = 39;
            this.pbFilterImage2.TabStop = false;
            this.pbFilterImage2.Click += new System.EventHandler(this.pbFilterImage2_Click);
            // 
            // pbFilterImage3
            // 
            this.pbFilterImage3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage3.Location = new System.Drawing.Point(207, 63);
            this.pbFilterImage3.Name = "pbFilterImage3";
            this.pbFilterImage3.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage3.TabIndex = 40;
            this.pbFilterImage3.TabStop = false;
            this.pbFilterImage3.Click += new System.EventHandler(this.pbFilterImage3_Click);
            // 
            // pbFilterImage4
            // 
            this.pbFilterImage4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage4.Location = new System.Drawing.Point(207, 86);
            this.pbFilterImage4.Name = "pbFilterImage4";
            this.pbFilterImage4.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage4.TabIndex = 41;
            this.pbFilterImage4.TabStop = false;
            this.pbFilterImage4.Click += new System.EventHandler(this.pbFilterImage4_Click);
            // 
            // pbFilterImage5
            // 
            this.pbFilterImage5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage5.Location = new System.Drawing.Point(207, 109);
            this.pbFilterImage5.Name = "pbFilterImage5";
            this.pbFilterImage5.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage5.TabIndex = 42;
            this.pbFilterImage5.TabStop = false;
            this.pbFilterImage5.Click += new System.EventHandler(this.pbFilterImage5_Click);
            // 
            // pbFilterImage6
            // 
            this.pbFilterImage6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage6.Location = new System.Drawing.Point(432, 16);
            this.pbFilterImage6.Name = "pbFilterImage6";
            this.pbFilterImage6.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage6.TabIndex = 43;
            this.pbFilterImage6.TabStop = false;
            this.pbFilterImage6.Click += new System.EventHandler(this.pbFilterImage6_Click);
            // 
            // pbFilterImage7
            // 
            this.pbFilterImage7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage7.Location = new System.Drawing.Point(432, 39);
            this.pbFilterImage7.Name = "pbFilterImage7";
            this.pbFilterImage7.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage7.TabIndex = 44;
            this.pbFilterImage7.TabStop = false;
            this.pbFilterImage7.Click += new System.EventHandler(this.pbFilterImage7_Click);
            // 
            // pbFilterImage8
            // 
            this.pbFilterImage8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage8.Location = new System.Drawing.Point(432, 62);
            this.pbFilterImage8.Name = "pbFilterImage8";
            this.pbFilterImage8.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage8.TabIndex = 45;
            this.pbFilterImage8.TabStop = false;
            this.pbFilterImage8.Click += new System.EventHandler(this.pbFilterImage8_Click);
            // 
            // pbFilterImage9
            // 
            this.pbFilterImage9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage9.Location = new System.Drawing.Point(432, 86);
            this.pbFilterImage9.Name = "pbFilterImage9";
            this.pbFilterImage9.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage9.TabIndex = 46;
            this.pbFilterImage9.TabStop = false;
            this.pbFilterImage9.Click += new System.EventHandler(this.pbFilterImage9_Click);
            // 
            // pbFilterImage10
            // 
            this.pbFilterImage10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbFilterImage10.Location = new System.Drawing.Point(432, 109);
            this.pbFilterImage10.Name = "pbFilterImage10";
            this.pbFilterImage10.Size = new System.Drawing.Size(17, 17);
            this.pbFilterImage10.TabIndex = 47;
            this.pbFilterImage10.TabStop = false;
            this.pbFilterImage10.Click += new System.EventHandler(this.pbFilterImage10_Click);
            // 
            // SetFilterWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 164);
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
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.tFilter10);
            this.Controls.Add(this.lFilter10);
            this.Controls.Add(this.tFilter9);
            this.Controls.Add(this.lFilter9);
            this.Controls.Add(this.tFilter8);
            this.Controls.Add(this.lFilter8);
            this.Controls.Add(this.tFilter7);
            this.Controls.Add(this.lFilter7);
            this.Controls.Add(this.tFilter6);
            this.Controls.Add(this.lFilter6);
            this.Controls.Add(this.tFilter5);
            this.Controls.Add(this.lFilter5);
            this.Controls.Add(this.tFilter4);
            this.Controls.Add(this.lFilter4);
            this.Controls.Add(this.tFilter3);
            this.Controls.Add(this.lFilter3);
            this.Controls.Add(this.tFilter2);
            this.Controls.Add(this.lFilter2);
            this.Controls.Add(this.tFilter1);
            this.Controls.Add(this.lFilter1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SetFilterWin";
            this.Text = "Set Filters";
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage10)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Indices 0 to 7 each load one fixed file name under Application.StartupPath. Any other
        /// value, including 8 and negatives, loads filter_x.jpg.
        /// </summary>
        public void drawFilter(PictureBox pbPt, int colorIndex)
        {
            Image old = pbPt.Image;
            if ((colorIndex == 0))
            {
                string path = Application.StartupPath + "\\filter_r.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            else if ((colorIndex == 1))
            {
                string path = Application.StartupPath + "\\filter_g.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            else if ((colorIndex == 2))
            {
                string path = Application.StartupPath + "\\filter_b.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            else if ((colorIndex == 3))
            {
                string path = Application.StartupPath + "\\filter_l.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            else if ((colorIndex == 4))
            {
                string path = Application.StartupPath + "\\filter_ha.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            else if ((colorIndex == 5))
            {
                string path = Application.StartupPath + "\\filter_oiii.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            else if ((colorIndex == 6))
            {
                string path = Application.StartupPath + "\\filter_sii.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            else if ((colorIndex == 7))
            {
                string path = Application.StartupPath + "\\filter_c.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            else
            {
                string path = Application.StartupPath + "\\filter_x.jpg";
                pbPt.Image = Image.FromFile(path);
            }
            // The old image is disposed only after the new one has been assigned. If FromFile
            // throws, the method exits before this line and the old image stays displayed.
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// Every picture handler follows this pattern for its own slot: add one, and replace any
        /// result above 8 with 0. So 7 becomes 8, and 8 becomes 9 and then 0, cycling through nine
        /// values. None of the handlers redraws the picture; they only set *click.
        /// </summary>
        private void pbFilterImage1_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = *idxPt + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            *idxPt = symbol;
        }

        private void pbFilterImage2_Click(object sender, EventArgs e)
        {
            *click = true;
            // idxPt[1] is the int directly after *idxPt, the element the first handler steps.
            int symbol = idxPt[1] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            idxPt[1] = symbol;
        }

        private void pbFilterImage3_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = idxPt[2] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            idxPt[2] = symbol;
        }

        private void pbFilterImage4_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = idxPt[3] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            idxPt[3] = symbol;
        }

        private void pbFilterImage5_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = idxPt[4] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            idxPt[4] = symbol;
        }

        private void pbFilterImage6_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = idxPt[5] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            idxPt[5] = symbol;
        }

        private void pbFilterImage7_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = idxPt[6] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            idxPt[6] = symbol;
        }

        private void pbFilterImage8_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = idxPt[7] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            idxPt[7] = symbol;
        }

        private void pbFilterImage9_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = idxPt[8] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            idxPt[8] = symbol;
        }

        private void pbFilterImage10_Click(object sender, EventArgs e)
        {
            *click = true;
            int symbol = idxPt[9] + 1;
            if (symbol > 8)
            {
                symbol = 0;
            }
            // The tenth handler writes idxPt[9], the last of the ten ints the array must provide.
            idxPt[9] = symbol;
        }

        /// <summary>
        /// When Help is true, the delays are set and a hint is attached to every box, every picture
        /// and the OK button. Calling it again with true simply replaces the same texts.
        /// </summary>
        public void initToolTip(bool Help)
        {
            string text = null;
            if (Help)
            {
                this.toolTip1.AutomaticDelay = 1000;
                this.toolTip1.AutoPopDelay = 10000;
                this.toolTip1.ReshowDelay = 500;
                text = "Enter the Name of the filter. It is used for file name and is stored in FITs header";
                this.toolTip1.SetToolTip(this.tFilter1, text);
                this.toolTip1.SetToolTip(this.tFilter2, text);
                this.toolTip1.SetToolTip(this.tFilter3, text);
                this.toolTip1.SetToolTip(this.tFilter4, text);
                this.toolTip1.SetToolTip(this.tFilter5, text);
                this.toolTip1.SetToolTip(this.tFilter6, text);
                this.toolTip1.SetToolTip(this.tFilter7, text);
                this.toolTip1.SetToolTip(this.tFilter8, text);
                this.toolTip1.SetToolTip(this.tFilter9, text);
                this.toolTip1.SetToolTip(this.tFilter10, text);
                text = "Click on it to change the filter symbol";

                this.toolTip1.SetToolTip(this.pbFilterImage1, text);
                this.toolTip1.SetToolTip(this.pbFilterImage2, text);
                this.toolTip1.SetToolTip(this.pbFilterImage3, text);
                this.toolTip1.SetToolTip(this.pbFilterImage4, text);
                this.toolTip1.SetToolTip(this.pbFilterImage5, text);
                this.toolTip1.SetToolTip(this.pbFilterImage6, text);
                this.toolTip1.SetToolTip(this.pbFilterImage7, text);
                this.toolTip1.SetToolTip(this.pbFilterImage8, text);
                this.toolTip1.SetToolTip(this.pbFilterImage9, text);
                this.toolTip1.SetToolTip(this.pbFilterImage10, text);
                this.toolTip1.SetToolTip(this.OkButton, "Close window");
            }
            else
            {
                // RemoveAll clears the hint texts but keeps the delay values set by an earlier
                // call with Help true.
                this.toolTip1.RemoveAll();
            }
        }

        private void tFilter1_TextChanged(object sender, EventArgs e)
        {
            // All ten TextChanged handlers pass their own box to the same check.
            checkText(this.tFilter1);
        }

        private void tFilter2_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter2);
        }

        private void tFilter3_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter3);
        }

        private void tFilter4_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter4);
        }

        private void tFilter5_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter5);
        }

        private void tFilter6_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter6);
        }

        private void tFilter7_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter7);
        }

        private void tFilter8_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter8);
        }

        private void tFilter9_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter9);
        }

        private void tFilter10_TextChanged(object sender, EventArgs e)
        {
            checkText(this.tFilter10);
        }

        private void checkText(TextBox tPt)
        {
            // Character code 32 is a space. A leading space empties the whole box, not just the
            // space, so " abc" becomes "". The resulting TextChanged runs checkText again on the
            // empty text, which then stops.
            if (tPt.Text.Length > 0 && Convert.ToInt32(tPt.Text[0]) == 32)
            {
                tPt.Text = "";
            }

            // The names end up in image file names, so they must pass
            // Path.GetInvalidFileNameChars. The first such character is removed wherever it stands.
            if (tPt.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                // Setting Text raises TextChanged again, so checkText runs once more on the
                // shortened text, until no bad character is left.
                tPt.Text = tPt.Text.Remove(tPt.Text.IndexOfAny(Path.GetInvalidFileNameChars()), 1);
                // Puts the caret after the last character, so typing continues at the end once the
                // offending character has been removed.
                tPt.SelectionStart = tPt.Text.Length;
                tPt.SelectionLength = 0;
            }
        }

        /// <summary>
        /// When disposing, the base class is still disposed even if freeing the components throws.
        /// On the finalizer path only base.Dispose(false) runs, leaving the managed components
        /// untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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

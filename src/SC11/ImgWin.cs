/*
 * Creates the image window, loads FITS images and keeps the display in step with the checkboxes
 * and the mouse. The constructor allocates df in unmanaged memory before the controls exist, and
 * hands pf one of three window-setting blocks in setPt. openImage loads a file through CSBIGImg
 * and passes its pixels to showImage. showImage copies them into imgMem, sizes the shared arrays,
 * applies any checked flip, rebuilds the mask and displays the image at 1:1. Checkbox changes go
 * through redraw, which rebuilds the mask and calls zoom(0); a window size the user drags is
 * stored in setPt and used by newWindowSize from then on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    public partial class ImgWin : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckBox cbFlipV;
        private System.Windows.Forms.CheckBox cbFlipH;
        private int winIndex;
        private unsafe CSBIGImg* ipt;
        private Profile pf;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel pHisto;
        private System.Windows.Forms.Label lHisto1;
        private System.Windows.Forms.Label lHisto;
        private System.Windows.Forms.PictureBox pbHisto;
        public System.Windows.Forms.NumericUpDown numClip;
        private System.Windows.Forms.CheckBox cbHisto;
        private System.Windows.Forms.CheckBox cbLog;
        private System.Windows.Forms.Label lStar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lCoordinates;
        public System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// An image window: 0 the image window, 1 the exposure window, 2 the ASCOM window's survey
        /// image. The display settings and the exit flag belong to the caller.
        /// </summary>
        public unsafe ImgWin(DisplaySettings* _setPt, bool* _exitFlag, int _winIndex)
        {
            // The display parameters exist before the controls, whose layout events use them.
            df = (DisFunc*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(DisFunc));
            *df = new DisFunc();
            df->zoom = 1.0f;
            InitializeComponent();
            setPt = _setPt;
            winIndex = _winIndex;
            mw = new MsgWin(_exitFlag);
            // Read after InitializeComponent, so it takes numClip's initial value of 500.
            df->clipLevel = (int)numClip.Value;
            df->normalBirghtness = 2;
            ipt = CSBIGImg.Create();
            histo16bit = new int[65536];
            histo16bitDisplay = new byte[256 * 128 * 3];
            // winIndex 0 and 1 choose iws0 and iws1; any other value chooses iws2.
            _iWinSet* iws = winIndex == 0 ? &setPt->iws0 : (winIndex == 1 ? &setPt->iws1 : &setPt->iws2);
            pf = new Profile(iws, winIndex);
            // Only window 1 is titled Exposure; the title becomes the file name once openImage
            // succeeds.
            title = winIndex == 1 ? "Exposure" : "Image";
            Text = title;
            pHisto.Visible = false;
            firstStart = true;
            initFinished = true;
        }

        /// <summary>
        /// Opens a FITS file: with dialog the user picks it in a file dialog starting in path,
        /// else path is the file.
        /// </summary>
        public unsafe void openImage(string path, bool dialog)
        {
            string file = path;
            if (dialog)
            {
                openFileDialog1.InitialDirectory = path;
                openFileDialog1.FileName = "";
                openFileDialog1.Filter = "FITS files (*.fit;*.fits;*.fts)|*.fit;*.fits;*.fts|All files (*.*)|*.*";
                // A cancelled dialog returns and leaves the shown image and FileName unchanged.
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                file = openFileDialog1.FileName;
            }
            // Any non-zero result from OpenFITS counts as failure: the message is shown and the
            // current image stays.
            if (CSBIGImg.OpenFITS(ipt, file) != 0)
            {
                mw.Display("Cannot open " + file + "!", true, false, true, 0);
                return;
            }
            FileName = file;
            title = System.IO.Path.GetFileName(file);
            showImage(Module1.imageWidth(ipt), Module1.imageHeight(ipt), Module1.imageData(ipt));
        }

        /// <summary>
        /// Shows an image of width x height pixels, copied from mem.
        /// </summary>
        public unsafe void showImage(int width, int height, ushort* mem)
        {
            int count = width * height;
            // The arrays are reallocated for each image, so their lengths match this image's
            // width*height.
            imgMem = new ushort[count];
            memCopy = new ushort[count];
            mask = new bool[count];
            // imgMem is a copy, so flips change only the displayed data and not mem; iMemPt keeps
            // the source pointer.
            for (int i = 0; i < count; i++) imgMem[i] = mem[i];
            iMemPt = mem;
            df->width = width;
            df->height = height;
            // Rounded up to a multiple of 4: e.g. 1001 gives 1004 and 1000 stays 1000.
            df->widthKorr = (width + 3) / 4 * 4;
            df->zoom = 1.0f;
            iZoom = 0;
            // Flips whose boxes are already checked are applied to each new image, so the
            // orientation carries over from one image to the next.
            if (cbFlipH.Checked) flip(true);
            if (cbFlipV.Checked) flip(false);
            // pf is given the imgMem array itself, not a copy, so later flips change the same
            // data.
            pf.setMem(imgMem);
            pf.iWidth = width;
            pf.iHeight = height;
            // The mask must be rebuilt before displayImage, which reads it for every pixel.
            refreshMask();
            Text = title;
            displayImage(width, height, df->widthKorr, imgMem);
            pictureBox1.Width = df->widthKorr;
            pictureBox1.Height = height;
            if (cbProfile.Checked)
                pf.drawProfile();
            newWindowSize();
        }

        /// <summary>
        /// Clears the mask and redraws the overlays that are switched on; before the first image
        /// the mask is null and nothing happens.
        /// </summary>
        private unsafe void refreshMask()
        {
            if (mask == null)
                return;
            initBoolArray(mask, mask.Length, false);
            if (cbCrossHair.Checked)
                drawCrossHair();
            if (cbProfile.Checked)
                drawY();
        }

        /// <summary>
        /// Mirrors the shown image (display only; the file is not changed).
        /// </summary>
        private unsafe void flip(bool horizontal)
        {
            int w = df->width, h = df->height;
            // A horizontal flip swaps x with w-1-x over the first w/2 columns of every row; a
            // vertical flip swaps row y with h-1-y over the first h/2 rows. A middle column or row
            // of an odd size stays in place (e.g. w 5 swaps columns 0/4 and 1/3), and flipping
            // twice restores the data.
            for (int y = 0; y < (horizontal ? h : h / 2); y++)
                for (int x = 0; x < (horizontal ? w / 2 : w); x++)
                {
                    int a = y * w + x;
                    int b = horizontal ? y * w + (w - 1 - x) : (h - 1 - y) * w + x;
                    ushort t = imgMem[a];
                    imgMem[a] = imgMem[b];
                    imgMem[b] = t;
                }
        }

        /// <summary>
        /// Does nothing before an image is shown; otherwise it rebuilds the mask and redraws at the
        /// current zoom step.
        /// </summary>
        private unsafe void redraw()
        {
            if (imgMem == null || df->width == 0)
                return;
            refreshMask();
            zoom(0);
        }

        /// <summary>
        /// Fits the window to the shown image, within the screen.
        /// </summary>
        public unsafe void newWindowSize()
        {
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            // The frame size (window size minus the panel's client area) plus 4 pixels is added to
            // the picture size.
            int w = pictureBox1.Width + (Width - panel1.ClientSize.Width) + 4;
            int h = pictureBox1.Height + (Height - panel1.ClientSize.Height) + 4;
            // A size the user gave the window is kept.
            if (setPt->imgWinWidth > 0 && setPt->imgWinHeight > 0)
            {
                w = setPt->imgWinWidth;
                h = setPt->imgWinHeight;
            }
            // Clamped to the working area minus 45 and to at least 460 x 120; e.g. a
            // 3000-pixel-wide picture on a 1920-wide area gives 1875.
            Width = Math.Max(Math.Min(w, screen.Width - 45), 460);
            Height = Math.Max(Math.Min(h, screen.Height - 45), 120);
        }

        private unsafe void numClip_ValueChanged(object sender, EventArgs e)
        {
            // The level is stored in df before the redraw, which passes df to the log stretch.
            df->clipLevel = (int)numClip.Value;
            redraw();
        }

        private void cbHisto_CheckedChanged(object sender, EventArgs e)
        {
            // Only shows or hides the histogram panel; the histogram bitmap is rebuilt on every
            // conversion whatever this box shows.
            pHisto.Visible = cbHisto.Checked;
        }

        private void cbLog_CheckedChanged(object sender, EventArgs e)
        {
            redraw();
        }

        private void cbCrossHair_CheckedChanged(object sender, EventArgs e)
        {
            redraw();
        }

        private unsafe void cbFlipH_CheckedChanged(object sender, EventArgs e)
        {
            // Each change flips the axis once; a second flip of the same axis restores imgMem.
            if (imgMem == null) return;
            flip(true);
            redraw();
        }

        private unsafe void cbFlipV_CheckedChanged(object sender, EventArgs e)
        {
            if (imgMem == null) return;
            flip(false);
            redraw();
        }

        private void cbProfile_CheckedChanged(object sender, EventArgs e)
        {
            if (cbProfile.Checked)
            {
                pf.Show();
                // The timer runs only while pf is shown, and it checks pf.refresh.
                timer1.Enabled = true;
                pf.drawProfile();
            }
            else
            {
                pf.Hide();
                timer1.Enabled = false;
            }
            redraw();
        }

        private unsafe void ImgWin_ResizeEnd(object sender, EventArgs e)
        {
            // Once stored, this size is used by newWindowSize in place of fitting the window to
            // the picture.
            setPt->imgWinWidth = Width;
            setPt->imgWinHeight = Height;
        }

        /// <summary>
        /// Without profile a click measures the star under it; with profile it sets the profile
        /// row, or with Slant the two slant points.
        /// </summary>
        private unsafe void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if (imgMem == null || df->width == 0)
                return;
            // The cursor position divided by the zoom factor, clamped into the image.
            int x = Math.Max(0, Math.Min(df->width - 1, (int)(e.X / df->zoom)));
            int y = Math.Max(0, Math.Min(df->height - 1, (int)(e.Y / df->zoom)));
            if (cbProfile.Checked)
            {
                if (pf.setSlant)
                {
                    // slantX1 at 0 means the first point is not set yet, so both points are stored
                    // as at least 1; drawY draws a tick only for values above 0.
                    if (pf.slantX1 == 0)
                        pf.slantX1 = Math.Max(1, x);
                    else
                    {
                        pf.slantX2 = Math.Max(1, x);
                        pf.setSlant = false;
                        pf.lSlantText.Visible = false;
                    }
                }
                else
                {
                    pf.CenterY = y;
                }
                // refresh makes the timer redraw the mask at its next tick.
                pf.refresh = true;
                pf.drawProfile();
                return;
            }
            // Measures around the clicked pixel on imgMem, so the result follows the current
            // flipped orientation.
            StarMeasure m = StarMeasure.Measure(imgMem, df->width, df->height, x, y, 10);
            lStar.Text = "X/Y: " + m.X.ToString("0.0") + "/" + m.Y.ToString("0.0") + "  F: " + m.Fwhm.ToString("0.00")
                + "  V: " + m.CenterValue + "  M: " + m.Peak;
        }

        /**
         * Räumt alle verwendeten Ressourcen auf.
         */
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // When disposing, base.Dispose runs in the finally block even if disposing the
            // components throws; the other path only calls the base.
            if (disposing)
            {
                try { disposeComponents(); }
                finally { base.Dispose(true); }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Designer layout: numClip runs from 2 to 10000 in steps of 50 and starts at 500, and
        /// timer1 ticks every 400 ms. ControlBox is off, so the window has no close box and the
        /// Close menu item hides it instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImgWin));
            this.pHisto = new System.Windows.Forms.Panel();
            this.lHisto1 = new System.Windows.Forms.Label();
            this.lHisto = new System.Windows.Forms.Label();
            this.pbHisto = new System.Windows.Forms.PictureBox();
            this.numClip = new System.Windows.Forms.NumericUpDown();
            this.cbHisto = new System.Windows.Forms.CheckBox();
            this.cbLog = new System.Windows.Forms.CheckBox();
            this.lStar = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lCoordinates = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cbCrossHair = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbProfile = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cbFlipV = new System.Windows.Forms.CheckBox();
            this.cbFlipH = new System.Windows.Forms.CheckBox();
            this.pHisto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHisto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numClip)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pHisto
            // 
            this.pHisto.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pHisto.Controls.Add(this.lHisto1);
            this.pHisto.Controls.Add(this.lHisto);
            this.pHisto.Controls.Add(this.pbHisto);
            this.pHisto.Location = new System.Drawing.Point(720, 4);
            this.pHisto.Name = "pHisto";
            this.pHisto.Size = new System.Drawing.Size(260, 172);
            this.pHisto.TabIndex = 22;
            // 
            // lHisto1
            // 
            this.lHisto1.AutoSize = true;
            this.lHisto1.BackColor = System.Drawing.Color.Black;
            this.lHisto1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHisto1.ForeColor = System.Drawing.Color.White;
            this.lHisto1.Location = new System.Drawing.Point(5, 149);
            this.lHisto1.Name = "lHisto1";
            this.lHisto1.Size = new System.Drawing.Size(13, 16);
            this.lHisto1.TabIndex = 14;
            this.lHisto1.Text = "-";
            // 
            // lHisto
            // 
            this.lHisto.AutoSize = true;
            this.lHisto.BackColor = System.Drawing.Color.Black;
            this.lHisto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHisto.ForeColor = System.Drawing.Color.White;
            this.lHisto.Location = new System.Drawing.Point(5, 133);
            this.lHisto.Name = "lHisto";
            this.lHisto.Size = new System.Drawing.Size(13, 16);
            this.lHisto.TabIndex = 13;
            this.lHisto.Text = "-";
            // 
            // pbHisto
            // 
            this.pbHisto.BackColor = System.Drawing.Color.Black;
            this.pbHisto.Location = new System.Drawing.Point(-2, 0);
            this.pbHisto.Name = "pbHisto";
            this.pbHisto.Size = new System.Drawing.Size(260, 172);
            this.pbHisto.TabIndex = 9;
            this.pbHisto.TabStop = false;
            // 
            // numClip
            // 
            this.numClip.Increment = new decimal(new int[] { 50, 0, 0, 0 });
            this.numClip.Location = new System.Drawing.Point(922, 2);
            this.numClip.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numClip.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numClip.Name = "numClip";
            this.numClip.Size = new System.Drawing.Size(53, 20);
            this.numClip.TabIndex = 23;
            this.numClip.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.numClip.ValueChanged += new System.EventHandler(this.numClip_ValueChanged);
            // 
            // cbHisto
            // 
            this.cbHisto.AutoSize = true;
            this.cbHisto.Location = new System.Drawing.Point(825, 5);
            this.cbHisto.Name = "cbHisto";
            this.cbHisto.Size = new System.Drawing.Size(50, 17);
            this.cbHisto.TabIndex = 21;
            this.cbHisto.Text = "Histo";
            this.cbHisto.UseVisualStyleBackColor = true;
            this.cbHisto.CheckedChanged += new System.EventHandler(this.cbHisto_CheckedChanged);
            // 
            // cbLog
            // 
            this.cbLog.AutoSize = true;
            this.cbLog.Location = new System.Drawing.Point(877, 4);
            this.cbLog.Name = "cbLog";
            this.cbLog.Size = new System.Drawing.Size(44, 17);
            this.cbLog.TabIndex = 20;
            this.cbLog.Text = "Log";
            this.cbLog.UseVisualStyleBackColor = true;
            this.cbLog.CheckedChanged += new System.EventHandler(this.cbLog_CheckedChanged);
            // 
            // lStar
            // 
            this.lStar.AutoSize = true;
            this.lStar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lStar.ForeColor = System.Drawing.Color.Green;
            this.lStar.Location = new System.Drawing.Point(488, 4);
            this.lStar.Name = "lStar";
            this.lStar.Size = new System.Drawing.Size(13, 16);
            this.lStar.TabIndex = 19;
            this.lStar.Text = "-";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pHisto);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(992, 183);
            this.panel1.TabIndex = 18;
            this.panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel1_Scroll);
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            // 
            // lCoordinates
            // 
            this.lCoordinates.AutoSize = true;
            this.lCoordinates.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCoordinates.Location = new System.Drawing.Point(303, 4);
            this.lCoordinates.Name = "lCoordinates";
            this.lCoordinates.Size = new System.Drawing.Size(13, 16);
            this.lCoordinates.TabIndex = 17;
            this.lCoordinates.Text = "-";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomOutToolStripMenuItem,
            this.zoomInToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(992, 24);
            this.menuStrip1.TabIndex = 16;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(31, 20);
            this.zoomOutToolStripMenuItem.Text = "Z-";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(34, 20);
            this.zoomInToolStripMenuItem.Text = "Z+";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.deleteToolStripMenuItem.Text = "Delete File";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // cbCrossHair
            // 
            this.cbCrossHair.AutoSize = true;
            this.cbCrossHair.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbCrossHair.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCrossHair.Location = new System.Drawing.Point(197, 3);
            this.cbCrossHair.Name = "cbCrossHair";
            this.cbCrossHair.Size = new System.Drawing.Size(34, 20);
            this.cbCrossHair.TabIndex = 26;
            this.cbCrossHair.Text = "+";
            this.cbCrossHair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbCrossHair.UseVisualStyleBackColor = true;
            this.cbCrossHair.CheckedChanged += new System.EventHandler(this.cbCrossHair_CheckedChanged);
            // 
            // cbProfile
            // 
            this.cbProfile.AutoSize = true;
            this.cbProfile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbProfile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbProfile.Location = new System.Drawing.Point(237, 4);
            this.cbProfile.Name = "cbProfile";
            this.cbProfile.Size = new System.Drawing.Size(60, 19);
            this.cbProfile.TabIndex = 27;
            this.cbProfile.Text = "Profile";
            this.cbProfile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbProfile.UseVisualStyleBackColor = true;
            this.cbProfile.CheckedChanged += new System.EventHandler(this.cbProfile_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cbFlipV
            // 
            this.cbFlipV.AutoSize = true;
            this.cbFlipV.Location = new System.Drawing.Point(782, 5);
            this.cbFlipV.Name = "cbFlipV";
            this.cbFlipV.Size = new System.Drawing.Size(33, 17);
            this.cbFlipV.TabIndex = 28;
            this.cbFlipV.Text = "V";
            this.cbFlipV.UseVisualStyleBackColor = true;
            this.cbFlipV.CheckedChanged += new System.EventHandler(this.cbFlipV_CheckedChanged);
            // 
            // cbFlipH
            // 
            this.cbFlipH.AutoSize = true;
            this.cbFlipH.Location = new System.Drawing.Point(744, 5);
            this.cbFlipH.Name = "cbFlipH";
            this.cbFlipH.Size = new System.Drawing.Size(34, 17);
            this.cbFlipH.TabIndex = 29;
            this.cbFlipH.Text = "H";
            this.cbFlipH.UseVisualStyleBackColor = true;
            this.cbFlipH.CheckedChanged += new System.EventHandler(this.cbFlipH_CheckedChanged);
            // 
            // ImgWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 207);
            this.ControlBox = false;
            this.Controls.Add(this.cbFlipH);
            this.Controls.Add(this.cbFlipV);
            this.Controls.Add(this.cbCrossHair);
            this.Controls.Add(this.cbProfile);
            this.Controls.Add(this.numClip);
            this.Controls.Add(this.cbHisto);
            this.Controls.Add(this.cbLog);
            this.Controls.Add(this.lStar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lCoordinates);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImgWin";
            this.Text = "Imgage Window";
            this.ResizeEnd += new System.EventHandler(this.ImgWin_ResizeEnd);
            this.pHisto.ResumeLayout(false);
            this.pHisto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHisto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numClip)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

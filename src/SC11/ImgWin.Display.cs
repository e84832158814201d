/*
 * Renders a 16-bit image into the form's picture box and handles zoom, overlays and the mouse
 * readout. An overlay mask with one flag per pixel is filled by drawCrossHair and drawY and then
 * read by convertUshortToBitmap. That method turns each sample into 8-bit gray, paints flagged
 * pixels green, and also fills memCopy and the 256x128 histogram bitmap. displayImage builds both
 * bitmaps at 1:1 and puts them in their picture boxes; zoom calls it and then redraws the shown
 * image, scaled by iZoom, into a new bitmap. mask, memCopy and imgMem must each hold width*height
 * elements before drawing, and df carries the width, height, padded width and zoom factor all
 * these methods share.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    public partial class ImgWin : System.Windows.Forms.Form
    {
        private MsgWin mw;
        private IntPtr hBitmap, hBitmapHisto;
        private unsafe StrToChar* stc;
        private unsafe DisFunc* df;
        private Bitmap bmp, tempBitmap, bmpHisto;
        private int histoAverage, histoStart, histoStop, xHisto, yHisto;
        /// <summary>
        /// Zoom step: a value n &gt;= 0 shows the image at (n+1):1 and n &lt; 0 at 1:(1-n); zoom
        /// keeps df-&gt;zoom in step with it.
        /// </summary>
        private int iZoom;
        private string title;
        private unsafe ushort* iMemPt;
        private bool firstStart, initFinished;
        private string FileName;
        /// <summary>
        /// One counter for each 16-bit value, 65536 in all, passed to Module1.histogram and
        /// Module1.logStretch.
        /// </summary>
        private int[] histo16bit;
        /// <summary>
        /// Pixel bytes of the 256x128 histogram bitmap, 3 bytes per pixel, copied into bmpHisto in
        /// one block.
        /// </summary>
        private byte[] histo16bitDisplay;
        /// <summary>
        /// Samples from the last conversion, written by convertUshortToBitmap and passed on to the
        /// log stretch and the histogram.
        /// </summary>
        ushort[] memCopy;
        /// <summary>
        /// The displayed samples, row by row at index y*width+x; flips rearrange this array and not
        /// the source memory.
        /// </summary>
        ushort[] imgMem;
        /// <summary>
        /// Overlay flags with the same indexing as imgMem; a true entry is drawn green.
        /// </summary>
        bool[] mask;
        private ToolStripMenuItem deleteToolStripMenuItem;
        public CheckBox cbCrossHair;
        private ToolTip toolTip1;
        public CheckBox cbProfile;
        private System.Windows.Forms.Timer timer1;
        private unsafe DisplaySettings* setPt;

        /// <summary>
        /// Disposes the designer container, which holds toolTip1 and timer1.
        /// </summary>
        void disposeComponents()
        {
            if (components != null)
            {

                {
                    components.Dispose();
                }
            }

        }

        /// <summary>
        /// Marks profile rows in the mask. With numHeight 0 only row CenterY is marked; otherwise
        /// rows CenterY-numHeight and CenterY+numHeight are marked, each with a five-pixel vertical
        /// tick at column slantX1 or slantX2 when that value is above 0. Example: CenterY 50 and
        /// numHeight 10 mark rows 40 and 60. Only true values are written, so the caller clears the
        /// mask first.
        /// </summary>
        public unsafe void drawY()
        {
            int i, Y, j, w = 0;
            bool[] mask = null;

            w = df->width;
            int h = df->height;
            mask = this.mask;

            // A band that would leave the image resets CenterY to the middle row and clears the
            // height and both slant points, so the row indices below stay inside the mask.
            if (pf.CenterY - (int)pf.numHeight.Value < 0 || pf.CenterY + (int)pf.numHeight.Value >= h)
            {
                pf.CenterY = h / 2;
                pf.numHeight.Value = 0;
                pf.slantX2 = 0;
                pf.slantX1 = 0;
            }

            if (pf.numHeight.Value == 0)
            {
                Y = pf.CenterY * w;
                for (j = 0; j < w; mask[j + Y] = true, j++) ;
            }
            else
            {
                i = pf.CenterY - (int)pf.numHeight.Value;
                // Clamped to 2 so the tick rows i-2 and i-1 stay at index 0 or above.
                if (i < 2)
                    i = 2;
                int Y2, Y1, YM1, YM2;

                Y2 = (i - 2) * w;
                Y1 = (i - 1) * w;
                YM1 = (i + 1) * w;
                YM2 = (i + 2) * w;
                Y = i * w;
                for (j = 0; j < w; j++)
                {
                    if (pf.slantX1 > 0
                        && j == pf.slantX1)
                    {
                        mask[j + Y2] = true;
                        mask[j + Y1] = true;
                        mask[j + YM1] = true;
                        mask[j + YM2] = true;
                    }
                    mask[j + Y] = true;
                }                
                
                i = pf.CenterY + (int)pf.numHeight.Value;
                // Clamped to h-3 so the tick rows i+1 and i+2 stay within the last row, h-1.
                if (i >= h - 2)
                    i = h - 3;

                Y2 = (i - 2) * w;
                Y1 = (i - 1) * w;
                YM1 = (i + 1) * w;
                YM2 = (i + 2) * w;
                Y = i * w;
                for (j = 0; j < w; j++)
                {
                    if (pf.slantX2 > 0
                        && j == pf.slantX2)
                    {
                        mask[j + Y2] = true;
                        mask[j + Y1] = true;
                        mask[j + YM1] = true;
                        mask[j + YM2] = true;
                    }
                    mask[j + Y] = true;
                }
            }
        }

        /// <summary>
        /// Marks a horizontal line along row h/2 and a vertical line along column w/2, leaving a
        /// gap around the centre. Example: w 100 marks columns 0..43 and 56..99, so columns 44..55
        /// stay clear; the vertical line uses h in the same way.
        /// </summary>
        public unsafe void drawCrossHair()
        {
            int j, Y;
            bool[] mask = null;

            int w = df->width;
            int h = df->height;
            mask = this.mask;

            Y = (h / 2) * w;
	        for (j=0; j<w/2-6; mask[j+Y] = true, j++);
	        for (j = w / 2 + 6; j < w; mask[j + Y] = true, j++) ;
            j = w / 2;
            for (Y = 0; Y < h / 2 - 6; mask[Y * w + j] = true, Y++) ;
            for (Y = h / 2 + 6; Y < h; mask[Y * w + j] = true, Y++) ;
        }

        /// <summary>
        /// Does nothing when width is 0. It builds a widthKorr x height image and a 256x128
        /// histogram bitmap; bmpHisto must exist before convertUshortToBitmap runs, because that
        /// method writes into it. Each bitmap reaches the screen as a copy made from a GDI handle.
        /// The old picture-box image is disposed only after its replacement is set, and the
        /// temporary images and the handle are freed straight away.
        /// </summary>
        public void displayImage(int width, int height, int widthKorr, ushort[] mempt)
        {
            System.Drawing.Image prevImage = null;
            System.Drawing.Image prevImageHisto = null;
            if (width != 0)
            {
                bmp = new Bitmap(widthKorr, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                bmpHisto = new Bitmap(256, 128, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                convertUshortToBitmap(width, height, widthKorr, mempt, bmp);

                hBitmap = bmp.GetHbitmap();
                prevImage = pictureBox1.Image;
                System.Drawing.Image pImg = System.Drawing.Image.FromHbitmap(hBitmap);
                // A 32-bit copy is shown: under Mono, libgdiplus draws no 24-bit image on screen.
                pictureBox1.Image = new Bitmap(pImg);
                if (prevImage != null) prevImage.Dispose();
                pImg.Dispose();
                bmp.Dispose();
                // Frees the GDI bitmap handle made by GetHbitmap, which the garbage collector does
                // not release.
                DeleteObject(hBitmap);

                hBitmapHisto = bmpHisto.GetHbitmap();
                prevImageHisto = pbHisto.Image;
                System.Drawing.Image pImgHisto = System.Drawing.Image.FromHbitmap(hBitmapHisto);
                pbHisto.Image = new Bitmap(pImgHisto);
                if (prevImageHisto != null) prevImageHisto.Dispose();
                pImgHisto.Dispose();
                bmpHisto.Dispose();
                DeleteObject(hBitmapHisto);
            }
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);


        /// <summary>
        /// Fills bpt from mempt and, along the way, memCopy and the bmpHisto field. Each output row
        /// holds widthKorr-width black pixels followed by width image pixels. Each sample becomes
        /// gray by dropping its low byte, e.g. 40000/256 = 156. When widthKorr is a multiple of 4,
        /// as showImage makes it, a 24-bit row of widthKorr*3 bytes needs no stride padding, so one
        /// block copy of widthKorr*height*3 bytes fills the locked bitmap.
        /// </summary>
        public unsafe void convertUshortToBitmap(int width, int height, int widthKorr, ushort[] mempt,
                 Bitmap bpt)
        {
            int j;
            byte[] rgbValues = null;
            ushort val;
            System.Drawing.Rectangle rect;
            System.Drawing.Imaging.BitmapData bD;
            System.Drawing.Imaging.BitmapData bmpData = null;

            rgbValues = null;
            bD = null;
            rect = new System.Drawing.Rectangle();

            rect = new System.Drawing.Rectangle(0, 0, widthKorr, height);

            bmpData = bpt.LockBits(rect,
                System.Drawing.Imaging.ImageLockMode.ReadWrite,
                bpt.PixelFormat);
            IntPtr ptr = bmpData.Scan0;

            int bytes = widthKorr * height * 3;
            rgbValues = new byte[bytes];
            j = 0;

            for (int iter = 0; iter < bytes; )
            {
                // The padding pixels are written at the start of each image row, so the padding
                // lies at the left edge; when width equals widthKorr this adds nothing.
                if (j % width == 0)
                {
                    for (int h = 0; h < widthKorr - width; h++)
                    {
                        rgbValues[iter++] = 0;
                        rgbValues[iter++] = 0;
                        rgbValues[iter++] = 0;
                    }
                }

                val = (ushort)(mempt[j] / 256);
                // Bytes go in blue, green, red order for Format24bppRgb, so 0, 255, 0 is pure
                // green.
                if (mask[j] == true)
                {
                    rgbValues[iter] = 0;
                    iter++;
                    rgbValues[iter] = 255;
                    iter++;
                    rgbValues[iter] = 0;
                    iter++;
                }
                else
                {
                    rgbValues[iter] = (byte)val;
                    iter++;
                    rgbValues[iter] = (byte)val;
                    iter++;
                    rgbValues[iter] = (byte)val;
                    iter++;
                }

                memCopy[j] = mempt[j];
                j++;
            }

            // With Log checked, the finished gray buffer, memCopy and mask go to
            // Module1.logStretch before the block copy, so whatever it leaves in rgbValues is what
            // is shown.
            if (cbLog.Checked == true)
                Module1.logStretch(df, rgbValues, bytes, memCopy, mask, histo16bit, histo16bitDisplay);


            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, ptr, bytes);
            bpt.UnlockBits(bmpData);


            rect = new System.Drawing.Rectangle(0, 0, 256, 128);

            bD = bmpHisto.LockBits(rect,
            System.Drawing.Imaging.ImageLockMode.ReadWrite, bmpHisto.PixelFormat);
            ptr = bD.Scan0;
            // A 256-pixel 24-bit row has a stride of 768 bytes, so 128 rows give 98304 bytes, the
            // size of histo16bitDisplay.
            bytes = Math.Abs(bD.Stride) * 128;

            // The histogram call comes before the block copy that reads histo16bitDisplay.
            Module1.histogram(df, memCopy, df->height * df->width, histo16bit, histo16bitDisplay);

            System.Runtime.InteropServices.Marshal.Copy(histo16bitDisplay, 0, ptr, bytes);
            bmpHisto.UnlockBits(bD);
        }

        /// <summary>
        /// Changes the zoom step by val: +1 zooms in, -1 zooms out and 0 redraws at the current
        /// step. A new step is taken only if the scaled width and height stay below 9557 when
        /// magnifying, or above 5 when reducing; otherwise nothing is drawn. The image is rebuilt
        /// at 1:1 through displayImage and then drawn scaled from the picture box into a new
        /// bitmap.
        /// </summary>
        public unsafe void zoom(int val)
        {
            int Korr, i;
            System.Drawing.Graphics gr;
            System.Drawing.Rectangle newRect, r1;
            System.Drawing.Image img1 = null;

            gr = null;
            newRect = new System.Drawing.Rectangle();

	        if (df->width != 0)
	        {
		        if (cbProfile.Checked == true)
		        {
                    // The profile band is redrawn into a cleared mask, so a moved row appears in
                    // this redraw.
                    initBoolArray(mask, df->width * df->height, false);
                    drawY();
		        }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
		    
                Korr = iZoom + val;
		        // Example: widthKorr 1000, height 800, iZoom 0 and val 1 give Korr 1; 2000 and
		        // 1600 are both below 9557, so the step is taken.
		        if ((Korr >= 0 && (df->widthKorr * (Korr + 1)) < 9557 
                        && (df->height * (Korr + 1)) < 9557) 
                     || (Korr < 0 && ((df->widthKorr / ((0 - Korr) + 1) > 5)
                     && ((df->height / ((0 - Korr) + 1)) > 5))))
		        {
                   
		            displayImage(df->width, df->height, df->widthKorr, imgMem);

			        r1 = new System.Drawing.Rectangle(0, 0, df->widthKorr, df->height);
			        iZoom = Korr;

			        // df->zoom follows the step as a factor: magnifying goes 1, 2, 3 and reducing
			        // goes 1, 1/2, 1/3. From 0.5, a step in gives 1/(2-1) = 1; val 0 leaves the
			        // factor unchanged.
			        if (val > 0)
			        {
				        if (df->zoom >= 1)
					        df->zoom = (float)(df->zoom + 1.0);
				        else
					        df->zoom = (float)(1.0 / (1.0 / df->zoom - 1.0));
			        }
			        else if (val < 0)
			        {
				        if (df->zoom <= 1)
					        df->zoom = (float)(1.0 / (1.0 / df->zoom + 1.0));
				        else
					        df->zoom = (float)(df->zoom - 1.0);
			        }

			        if (iZoom >= 0)
			        {
				        Text = title + string.Format(" [{0}:1]", iZoom + 1);

				        newRect = new System.Drawing.Rectangle(0, 0, df->widthKorr * (iZoom + 1),
					        df->height * (iZoom + 1));
				        i = 0;

				        // The bitmap width is rounded up to a multiple of 4: e.g. 1001 pixels at
				        // 2:1 gives 2002, plus 2, which makes 2004.
				        if ((df->width * (iZoom + 1)) % 4 != 0)
					        i = 4 - ((df->width * (iZoom + 1)) % 4);
				        tempBitmap = new Bitmap((df->width * (iZoom + 1)) + i, df->height * (iZoom + 1),
					        System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			        }
			        else
			        {
				        // At 1:n, with n = 1-iZoom, both sides use integer division, e.g. 1000/3 =
				        // 333.
				        Text = title + string.Format(" [1:{0}]", 0 - iZoom + 1);

				        newRect = new System.Drawing.Rectangle(0, 0, df->width / (0 - iZoom + 1),
					        df->height / (0 - iZoom + 1));

				        i = 0;
				        if ((df->width / (0 - iZoom + 1)) % 4 != 0)
					        i = 4 - ((df->width / (0 - iZoom + 1)) % 4);

				        tempBitmap = new Bitmap((df->width / (0 - iZoom + 1)) + i, df->height / (0 - iZoom + 1),
					        System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			        }
			        img1 = pictureBox1.Image;

			        gr = System.Drawing.Graphics.FromImage(tempBitmap);
			        System.Drawing.Color backColor = BackColor;
			        // Clearing with the form's back colour fills whatever the scaled image does
			        // not cover.
			        gr.Clear(backColor);
			        gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			        gr.DrawImage(img1, newRect, r1, System.Drawing.GraphicsUnit.Pixel);
			        // img1, the image shown so far, is released here.
			        Module1.showCopy(pictureBox1, tempBitmap);
			        gr.Dispose();
			        pictureBox1.Height = tempBitmap.Height;
			        pictureBox1.Width = tempBitmap.Width;

			        // The panel width is passed on before the scroll position is computed from the
			        // new bitmap size and the panel size.
			        Module1.setPanelWidth(df, panel1.Width);
                    System.Drawing.Point p = Module1.scrollPosition(df, tempBitmap.Width, tempBitmap.Height,
						        panel1.Width, panel1.Height);
                    panel1.AutoScrollPosition = p;
                    tempBitmap.Dispose();
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
	        }
        }
        
        /// <summary>
        /// Sets the first ct elements to val; ct must not exceed bpt.Length.
        /// </summary>
        public void initBoolArray(bool[] bpt, int ct, bool val)
        {
            int i;

            for (i = 0; i < ct; bpt[i] = val, i++) ;
        }
        
        /// <summary>
        /// zoom runs first so that newWindowSize reads the picture-box size zoom has just set; the
        /// zoom-in handler below uses the same order.
        /// </summary>
        private void zoomOutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            zoom(-1);
            newWindowSize();
        }

        private void zoomInToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            zoom(1);
            newWindowSize();
        }

        /// <summary>
        /// Hides the window instead of closing it, so the form, its image and its settings stay for
        /// the next use; pf is hidden along with it.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Hide();
            pf.Hide();
        }

        /// <summary>
        /// Maps the cursor to image coordinates by dividing by df-&gt;zoom and shows the imgMem
        /// sample there; e.g. zoom 2 and e.X 301 give x 150. x is clamped to the last column
        /// because the picture can be wider than the image, and a point outside the image shows ADU
        /// 0.
        /// </summary>
        private unsafe void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int pixelInt, yPt, xPt;

            if (df->zoom == 0)
                MessageBox.Show("ERROR: Division through 0: ImgWin.h (571)");

            xPt = (int)(e.X / df->zoom);
            if (xPt >= df->width)
                xPt = df->width - 1;

            yPt = (int)(e.Y / df->zoom);
            if (yPt >= 0 && xPt >= 0 && yPt < df->height && xPt < df->width)
                pixelInt = imgMem[yPt * df->width + xPt];
            else
                pixelInt = 0;

            lCoordinates.Text = "X:" + xPt + "  Y:" + yPt + "  ADU:" + pixelInt;
        }

        /// <summary>
        /// AutoScrollPosition reports its offsets as negative numbers; they are passed on as read,
        /// together with the panel width.
        /// </summary>
        private unsafe void panel1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            Point p = panel1.AutoScrollPosition;
            Module1.keepScrollPosition(df, p, panel1.Width);
        }

        /// <summary>
        /// Keeps the panel width held in df up to date.
        /// </summary>
        private unsafe void panel1_Resize(object sender, System.EventArgs e)
        {
            Module1.setPanelWidth(df, panel1.Width);
        }

        /// <summary>
        /// Deletes the file only if it exists and only when mw.Display returns true for the prompt.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (System.IO.File.Exists(FileName))
            {
                if (mw.Display("Delete " + FileName + "?", true, true, true, 0))
                    System.IO.File.Delete(FileName);
            }
        }
        
        /// <summary>
        /// With Help true, sets the delays in milliseconds (1 s before a tip appears, 10 s on
        /// screen, 0.5 s between tips) and then the tip texts; with false, removes every tip.
        /// </summary>
        public void initToolTip(bool Help)
        {
            if (Help)
            {
                toolTip1.AutomaticDelay = 1000;
                toolTip1.AutoPopDelay = 10000;
                toolTip1.ReshowDelay = 500;
                toolTip1.SetToolTip(numClip, "If 'Log' is checked: Brightness of display (logarithmic): Higher value = brighter"
                        + "\nChange it with arrows or enter direct the number and press Enter");
                toolTip1.SetToolTip(cbLog, "Activate logarithmic stretch of display");
                toolTip1.SetToolTip(cbCrossHair, "Select it to draw cross-hairs");
                toolTip1.SetToolTip(cbHisto, "Activate histogram: Left=ADU 0, Right=ADU 65535");
                toolTip1.SetToolTip(lCoordinates, "Coordinates on image and ADU value under cursor");
                toolTip1.SetToolTip(lStar, "X/Y: coordinates of selected star"
                    + "\nF: FWHM of selected star"
                    + "\nV: average value of star center"
                    + "\nM: brightest pixel of star");
                toolTip1.SetToolTip(cbProfile, "Open a profile window. Good tool for spectrography");
                toolTip1.SetToolTip(cbFlipH, "Flip the image horizontal (only display, no data change)");
                toolTip1.SetToolTip(cbFlipV, "Flip the image vertical (only display, no data change)");
            }
            else
            {
                toolTip1.RemoveAll();
            }
        }

        /// <summary>
        /// Checks pf.refresh on each tick, every 400 ms as set in InitializeComponent. The flag is
        /// cleared before zoom(0), so one request gives one redraw at the current zoom.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (pf.refresh == true)
            {
                pf.refresh = false;
                zoom(0);
            }
        }

    }
}

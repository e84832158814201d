/*
 * Renders camera frames into picture boxes, builds star pattern vectors, runs a periodic
 * housekeeping tick, applies dark-frame subtraction, queues background-worker progress messages
 * and handles filter-wheel and camera-info UI events. Each display method follows the same path:
 * set the shared dfunc fields, lock a new 24bpp bitmap, let Module1.logStretch fill a byte buffer
 * from 16-bit samples, copy that buffer into the bitmap, then go through an HBITMAP to a picture
 * box and free everything. The display methods share the bmp and hBitmap fields and the dfunc
 * settings, so each one sets the dfunc fields it needs before calling logStretch. Progress
 * reporting funnels through sendReportProgress, which keeps at most one report outstanding by
 * means of guiState and bgwGuiBusy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ASCOM;
using ASCOM.Utilities;
using ASCOM.DeviceInterface;

namespace SC11
{
    public partial class mainWin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Row i of pV holds one vector per unordered pair of the other stars, so it fills
        /// C(ct-1,2) slots: 6 for ct 5, 3 for ct 4, 1 for ct 3. For example, with ct 4 row 0 gets
        /// the pairs (1,3), (2,3) and (1,2). When ct is 2 or less, stars 0 and 1 get one vector
        /// each, and the partner star stands in for both of the other two. That branch reads ss[0]
        /// and ss[1], so ss must hold at least two stars.
        /// </summary>
        private unsafe void getPattern(_PatternVector[,] pV, 
                                       _starStruct *ss,
                                       int ct) {
            // pV has only 5 rows, so stars beyond the fifth are ignored.
            if (ct > 5) ct = 5;

            // Clearing all 30 slots first leaves every slot that a smaller ct does not fill at
            // zero, rather than holding values from the previous call.
            for (int i = 0; i < 5; i++)
                for (int e = 0; e < 6; e ++ ) {
                    pV[i, e].angle  = 0;
                    pV[i, e].angle1 = 0;
                    pV[i, e].angle2 = 0;
                    pV[i, e].length1= 0;
                    pV[i, e].length2= 0;
                    pV[i, e].X = 0;
                    pV[i, e].Y = 0;
                    pV[i, e].Value =0;
                }
            // The blocks are cumulative: ct 5 runs all three, ct 4 runs the last two, and together
            // they fill each row from slot 0 upward.
            if (ct == 5) {
                pV[0,5] = calculatePatternVector(ss[0], ss[3], ss[4]);
                pV[0,4] = calculatePatternVector(ss[0], ss[2], ss[4]);
                pV[0,3] = calculatePatternVector(ss[0], ss[1], ss[4]);
                pV[1,5] = calculatePatternVector(ss[1], ss[3], ss[4]);
                pV[1,4] = calculatePatternVector(ss[1], ss[2], ss[4]);
                pV[1,3] = calculatePatternVector(ss[1], ss[0], ss[4]);
                pV[2,5] = calculatePatternVector(ss[2], ss[3], ss[4]);
                pV[2,4] = calculatePatternVector(ss[2], ss[1], ss[4]);
                pV[2,3] = calculatePatternVector(ss[2], ss[0], ss[4]);
                pV[3,5] = calculatePatternVector(ss[3], ss[1], ss[4]);
                pV[3,4] = calculatePatternVector(ss[3], ss[2], ss[4]);
                pV[3,3] = calculatePatternVector(ss[3], ss[0], ss[4]);
                pV[4,5] = calculatePatternVector(ss[4], ss[3], ss[2]);
                pV[4,4] = calculatePatternVector(ss[4], ss[3], ss[1]);
                pV[4,3] = calculatePatternVector(ss[4], ss[3], ss[0]);
                pV[4,2] = calculatePatternVector(ss[4], ss[2], ss[1]);
                pV[4,1] = calculatePatternVector(ss[4], ss[2], ss[0]);
                pV[4,0] = calculatePatternVector(ss[4], ss[1], ss[0]);
            }
            if (ct > 3) {
                pV[0,2] = calculatePatternVector(ss[0], ss[1], ss[3]);
                pV[0,1] = calculatePatternVector(ss[0], ss[2], ss[3]);
                pV[1,2] = calculatePatternVector(ss[1], ss[0], ss[3]);
                pV[1,1] = calculatePatternVector(ss[1], ss[2], ss[3]);
                pV[2,2] = calculatePatternVector(ss[2], ss[0], ss[3]);
                pV[2,1] = calculatePatternVector(ss[2], ss[1], ss[3]);
                pV[3,2] = calculatePatternVector(ss[3], ss[0], ss[1]);
                pV[3,1] = calculatePatternVector(ss[3], ss[0], ss[2]);
                pV[3,0] = calculatePatternVector(ss[3], ss[1], ss[2]);
            }
            if (ct > 2) {
                pV[0,0] = calculatePatternVector(ss[0], ss[1], ss[2]);
                pV[1,0] = calculatePatternVector(ss[1], ss[2], ss[0]);
                pV[2,0] = calculatePatternVector(ss[2], ss[1], ss[0]);
            }
            else {
                // With no third star, the second star is passed twice.
                _PatternVector a = calculatePatternVector(ss[0], ss[1], ss[1]);
                pV[0,0] = a;
                _PatternVector b = calculatePatternVector(ss[1], ss[0], ss[0]);
                pV[1,0] = b;
            }
        }

        /// <summary>
        /// Marks two concentric square outlines, with half-sizes 6 and 4 pixels, into a row-major
        /// mask that is width pixels wide. The centre is first clamped so that the outer square
        /// fits. For example, x=2 becomes 6, so the outer edges run from column 0 to column 12.
        /// This needs width and height of at least 13.
        /// </summary>
        private void drawStarRectangle(bool[] mpt, int x, int y, int width, int height) {
            if (x - 6 < 0) x = 6;
            if (y - 6 < 0) y = 6;
            // x=width-7 puts the outer right edge at width-1, which is the last valid column.
            if (x + 6 >= width) x = width - 6 - 1;
            if (y + 6 >= height) y = height - 6 - 1;
            for (int i = x- 6; i <= x + 6; i++) mpt[(y - 6) * width + i] = true;
            for (int i = x- 6; i <= x + 6; i++) mpt[(y + 6) * width + i] = true;
            for (int i = y- 6; i <= y + 6; i++) mpt[i * width + x - 6] = true;
            for (int i = y- 6; i <= y + 6; i++) mpt[i * width + x + 6] = true;

            for (int i = x- 4; i <= x + 4; i++) mpt[(y - 4) * width + i] = true;
            for (int i = x- 4; i <= x + 4; i++) mpt[(y + 4) * width + i] = true;
            for (int i = y- 4; i <= y + 4; i++) mpt[i * width + x - 4] = true;
            for (int i = y- 4; i <= y + 4; i++) mpt[i * width + x + 4] = true;
        }

        /// <summary>
        /// Counts each countdown field down by one per tick and stops it at zero. It forwards the
        /// tick to both cameras and raises flags that are not cleared here.
        /// </summary>
        private void timerTemp_Tick(System.Object sender, EventArgs e) {

            if (bgwOut1Timeout > 0) bgwOut1Timeout--;
            if (bgwOut2Timeout > 0) bgwOut2Timeout--;
            if (toDelay200ms > 0) toDelay200ms--;
            if (toTest > 0) toTest--;

            camMain.timer200ms();
            camGuider.timer200ms();

            buttonTimerTick = true;
            exposureTimerTick = true;
            // Alternates on timerCt parity, so the first tick (timerCt=1) sets the temperature
            // flag and the second sets the guider flag. Each flag is therefore raised on every
            // other tick.
            if (++timerCt % 2 == 1) {
                tempTimerTick = true;
            }
            else {
                guiderTimerTick = true;
            }

            if (buttonGuide &&
                (dump.cbDisableGraphRefresh.Checked != true)) drawGraph();

            // Shows the four trace timestamps of each camera, indices 0 to 3, on the dump window.
            dump.guideExpStartValue.Text = (camGuider.trace[0].Time).ToString();
            dump.guideExposureValue.Text = (camGuider.trace[1].Time).ToString();
            dump.guideExpEndValue.Text = (camGuider.trace[2].Time).ToString();
            dump.guideReadoutValue.Text = (camGuider.trace[3].Time).ToString();

            dump.mainExpStartValue.Text = (camMain.trace[0].Time).ToString();
            dump.mainExposureValue.Text = (camMain.trace[1].Time).ToString();
            dump.mainExpEndValue.Text = (camMain.trace[2].Time).ToString();
            dump.mainReadoutValue.Text = (camMain.trace[3].Time).ToString();
        }

        /// <summary>
        /// Every call adds the handlers again, because += appends to the event.
        /// WorkerReportsProgress must be true, or the ReportProgress calls in sendReportProgress
        /// throw.
        /// </summary>
        private void InitializeBackgoundWorker() {
            backgroundWorker.DoWork += new DoWorkEventHandler(bgw_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(bgw_ProgressChanged);
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
        }

        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        }

        /// <summary>
        /// Rewrites a zero-terminated byte string in place, turning each comma into a point. It
        /// walks until it finds the terminating zero, so the buffer must contain one.
        /// </summary>
        private unsafe void convertCommaToPoint(sbyte *s) {
            while (*s != 0) {
                if (*s == ',') *s = (sbyte) '.';
                s ++;
            }
        }

        /// <summary>
        /// Sizes the guide zoom buffers at twice the source size in each direction, with 3 bytes
        /// per pixel. For example, 100x80 becomes 200x160 and 96000 bytes. The previous bitmap is
        /// disposed before it is replaced.
        /// </summary>
        private void initDisplayZoomGuiding(int width, int height) {
            widthGuide = width * 2;
            heightGuide = height * 2;
            if (bmpGuide != null) bmpGuide.Dispose();
            bmpGuide = new Bitmap(widthGuide, heightGuide, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            recGuide = new Rectangle(0, 0, widthGuide, heightGuide);
            bytesGuide = widthGuide * heightGuide * 3;
            aptGuide = new byte[bytesGuide];
        }

        public unsafe void displayCalibrate(int width, int height, int widthKorr, ushort[] mpt, bool[] _mask,
                                            Guide gwPt) {

            int bytes;
            System.Drawing.Imaging.BitmapData bmpData = null;
            byte[] apt = null;
            Rectangle rec = new Rectangle();

            // The picture box takes the source width, while the bitmap below uses widthKorr.
            gwPt.pbGuide.Height = height;
            gwPt.pbGuide.Width = width;
            bmp = new Bitmap(widthKorr, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            rec = new Rectangle(0, 0, widthKorr, height);
            bmpData = bmp.LockBits(rec, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
            IntPtr ptr = bmpData.Scan0;
            bytes = widthKorr * height * 3;
            apt = new byte[bytes];

            // dfunc is shared by all display methods, so every field that logStretch reads is set
            // here. The clip level is fixed at 500 for calibration.
            dfunc -> height = height;
            dfunc -> width = width;
            dfunc -> widthKorr = widthKorr;
            dfunc -> clipLevel = 500;
            dfunc -> normalBirghtness = 2;

            // logStretch writes the byte buffer apt from the 16-bit samples, the mask and
            // histo16bit. apt is then the whole pixel content of the bitmap.
            Module1.logStretch(dfunc, apt, bytes, mpt, _mask, histo16bit, null);

            // The buffer is copied into the locked bitmap memory, and the bits must be unlocked
            // before GetHbitmap is called.
            System.Runtime.InteropServices.Marshal.Copy(apt, 0, ptr, bytes);
            bmp.UnlockBits(bmpData);
            hBitmap = bmp.GetHbitmap();

            // Image.FromHbitmap makes its own copy, so the GDI handle can be deleted with
            // DeleteObject once the image exists. Without DeleteObject, each frame would leak a
            // GDI object.
            Image img = Image.FromHbitmap(hBitmap);
            Module1.showCopy(gwPt.pbGuide, img);
            img.Dispose();
            bmp.Dispose();
            DeleteObject(hBitmap);
        }

        public unsafe void displayFocus(int width, int height, ushort[] pt, bool[] ptMask) {

            System.Drawing.Imaging.BitmapData bmpData = null;
            int bytes;
            byte[] apt = null;
            Rectangle rec = new Rectangle();

            dfunc -> normalBirghtness = 2;
            // The clip level comes from the focus window's numeric control, so a user change
            // applies on the next frame.
            dfunc -> clipLevel =(int) focusWindow.numClip.Value;

            // The bitmap width comes from getWidthKorr, while dfunc->width keeps the source width.
            // logStretch gets both so that it can map source rows onto the bitmap.
            int widthKorr = camMain.getWidthKorr(width);

            // Unlike displayCalibrate, the picture box here takes widthKorr, which is the bitmap
            // width.
            focusWindow.pbFocus.Height = height;
            focusWindow.pbFocus.Width = widthKorr;

            bmp = new Bitmap(widthKorr, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            rec = new Rectangle(0, 0, widthKorr, height);
            bmpData = bmp.LockBits(rec, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
            IntPtr ptr = bmpData.Scan0;
            bytes = widthKorr * height * 3;
            apt = new byte[bytes];
            dfunc -> width = width;
            dfunc -> height = height;
            dfunc -> widthKorr = widthKorr;

            Module1.logStretch(dfunc, apt, bytes, pt, ptMask, histo16bit, null);

            System.Runtime.InteropServices.Marshal.Copy(apt, 0, ptr, bytes);
            bmp.UnlockBits(bmpData);
            hBitmap = bmp.GetHbitmap();

            Image img = Image.FromHbitmap(hBitmap);
            Module1.showCopy(focusWindow.pbFocus, img);
            img.Dispose();
            bmp.Dispose();
            DeleteObject(hBitmap);
        }

        /// <summary>
        /// Same pipeline as displayFocus, but it takes the clip level from focusWindow1 and draws
        /// into focusWindow1.
        /// </summary>
        public unsafe void displayFocus1(int width, int height, ushort[] pt, bool[] ptMask) {

            System.Drawing.Imaging.BitmapData bmpData = null;
            int bytes;
            byte[] apt = null;
            Rectangle rec = new Rectangle();

            dfunc -> normalBirghtness = 2;
            dfunc -> clipLevel =(int) focusWindow1.numClip.Value;

            int widthKorr = camMain.getWidthKorr(width);

            focusWindow1.pbFocus.Height = height;
            focusWindow1.pbFocus.Width = widthKorr;

            bmp = new Bitmap(widthKorr, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            rec = new Rectangle(0, 0, widthKorr, height);
            bmpData = bmp.LockBits(rec, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
            IntPtr ptr = bmpData.Scan0;
            bytes = widthKorr * height * 3;
            apt = new byte[bytes];
            dfunc -> width = width;
            dfunc -> height = height;
            dfunc -> widthKorr = widthKorr;

            Module1.logStretch(dfunc, apt, bytes, pt, ptMask, histo16bit, null);

            System.Runtime.InteropServices.Marshal.Copy(apt, 0, ptr, bytes);
            bmp.UnlockBits(bmpData);
            hBitmap = bmp.GetHbitmap();

            Image img = Image.FromHbitmap(hBitmap);
            Module1.showCopy(focusWindow1.pbFocus, img);
            img.Dispose();
            bmp.Dispose();
            DeleteObject(hBitmap);
        }


        /// <summary>
        /// Doubles the frame in both directions by copying each sample into a 2x2 block of
        /// zoom2Mem, then stretches and shows it at twice the size. zoom2Mem and zoom2Mask must
        /// hold at least 4*width*height entries.
        /// </summary>
        public unsafe void displayZoomFocus(int width, int height, ushort[] pt) {

            ushort dd;
            int bytes;
            byte[] apt = null;

            System.Drawing.Imaging.BitmapData bmpData = null;
            Rectangle rec = new Rectangle();

            dfunc -> normalBirghtness = 2;
            dfunc -> clipLevel = (int) focusWindowPoint.numClip.Value;

            focusWindowPoint.pbFocus.Height = (height) * 2;
            focusWindowPoint.pbFocus.Width = (width) * 2;

            bmp = new Bitmap(width * 2, height * 2, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            rec = new Rectangle(0, 0, width * 2, height * 2);
            bmpData = bmp.LockBits(rec, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
            IntPtr ptr = bmpData.Scan0;
            bytes = width * 2 * height * 2 * 3;
            apt = new byte[bytes];
            for (int ey = 0; ey < height; ey++)
                for (int ex = 0; ex < width; ex++) {
                    dd = pt[ex + ey * width];
                    // The doubled row is width*2 long. For example, with width 10, ex=3 and ey=2:
                    // p1=86, p2=87, p3=106 and p4=107, so p3 is p1 plus one doubled row.
                    int p1 = ex * 2 + ey * 2*width*2;        // first pixel
                    int p2 = ex * 2 +1 + ey * 2*width*2;        // second pixel
                    int p3 = ex * 2 + (ey *2 +1 )* width * 2;        // third pixel
                    int p4 = ex * 2 +1 + (ey *2 +1 )* width * 2;        // fourth pixel
                    zoom2Mem[p1] = dd;
                    zoom2Mem[p2] = dd;
                    zoom2Mem[p3] = dd;
                    zoom2Mem[p4] = dd;
                }
            // logStretch must see the doubled size. The fields are set back to the source size
            // afterwards so that dfunc again describes the source size for later callers.
            dfunc -> width = width * 2;
            dfunc -> widthKorr = width * 2;
            dfunc -> height = height * 2;
            // The zoom uses the guide histogram, not histo16bit.
            Module1.logStretch(dfunc, apt, bytes, zoom2Mem, zoom2Mask, histo16bitGuide, null);
            dfunc -> width = width;
            dfunc -> widthKorr = width;
            dfunc -> height = height;
            System.Runtime.InteropServices.Marshal.Copy(apt, 0, ptr, bytes);
            bmp.UnlockBits(bmpData);
            hBitmap = bmp.GetHbitmap();

            Image img = Image.FromHbitmap(hBitmap);
            Module1.showCopy(focusWindowPoint.pbFocus, img);
            img.Dispose();
            bmp.Dispose();
            DeleteObject(hBitmap);
        }



        /// <summary>
        /// Copies width*height samples from native memory into both arrays, so dest and destDis end
        /// with identical content. Both arrays must hold at least width*height entries.
        /// </summary>
        public unsafe void memTransfer(ushort[] destDis, ushort[] dest, ushort *src, int width, int height) {
            int inpaptCt =0, apaptCt = 0;
            for (int y = 0; y < height; y ++)
                for (int x = 0; x < width; x ++) {
                    // inpaptCt advances only on the next line, so both writes read the same source
                    // sample.
                    dest[inpaptCt] = src[inpaptCt];
                    destDis[apaptCt++] = src[inpaptCt++];
                }
        }

        /// <summary>
        /// Checks the suppress-dark checkbox for every pixel. When it is checked, the light frame
        /// is copied through unchanged.
        /// </summary>
        private void darkSub(ushort[] _dis, ushort[] _light, ushort[] _dark, int subWinWidth, int subWinHeight) {
            ushort c;
            int pt = 0;
            for (int y = 0; y < subWinHeight; y ++)
                for (int i = 0; i < subWinWidth; i++) {
                    if (dump.cbSuppressDark.Checked) {
                        _dis[pt] = _light[pt];
                    }
                    else {
                        // Adds an offset of 100 and saturates it. For example, light 65500 wraps
                        // to 64, which is below 100, so it becomes 0xffff.
                        c = _light[pt];
                        c += 100;
                        if (c < 100) c = 0xffff;

                        // Subtraction is clamped at zero. For example, light 1000 gives c 1100;
                        // with dark 300 the result is 800, and with dark 1200 it is 0.
                        if (_dark[pt] > c)
                            _dis[pt] = 0;
                        else {
                            _dis[pt] = (ushort) (c - _dark[pt]);
                        }
                    }
                    pt ++;
                }
        }

        private void setGuiError(BackgroundWorker worker, ushort error, string _sbigDrvFunction, int setStatus) {
            // Error codes above 41 all map to the message at index 41.
            Module1.lastSbigError = (error <= 41) ? Module1.sbigErrorString[error] : Module1.sbigErrorString[41];
            gui_sbigDrvFunction = _sbigDrvFunction;
            // Message 0 carries the error to the UI, and bgwStatus changes only after it has been
            // queued.
            sendReportProgress(worker, 0);
            bgwStatus = setStatus;
        }


        /// <summary>
        /// Any message other than 52 is marked pending in guiState, and is reported at once only
        /// when no report is outstanding. Message 52 only polls: if the GUI is free, it reports the
        /// lowest pending index among 0 to 59. For example, msg 3 sent while busy only sets
        /// guiState[3], and a later 52 reports 3 if indices 0 to 2 are clear. guiState is not
        /// cleared here.
        /// </summary>
        void sendReportProgress(BackgroundWorker worker, int msg) {
            if (msg != 52) {
                guiState[msg] = true;
                if (!bgwGuiBusy) {
                    bgwGuiBusy = true;
                    worker.ReportProgress(msg);
                }
            } 
            else if (!bgwGuiBusy){
                int i;
                for (i = 0; i < 60; i ++ )
                    if (guiState[i] == true)
                        break;

                if (i < 60) {
                    bgwGuiBusy = true;
                    worker.ReportProgress(i);
                }
            }
        }


        private void setFilterWheelType() {
            // Maps the combo index to a filter-wheel model code. Any other index, including -1
            // when nothing is selected, gives 6.
            if (cbFilterWheel.SelectedIndex == 0) cfwModel = -1;
            else if (cbFilterWheel.SelectedIndex == 1) cfwModel = 0x12;
            else if (cbFilterWheel.SelectedIndex == 2) cfwModel = 3;
            else if (cbFilterWheel.SelectedIndex == 3) cfwModel = 8;
            else cfwModel = 6;
        }

        /// <summary>
        /// Shows the filter window modelessly, then pumps messages until the window clears
        /// global_setFilterWin or the application sets wincloseFlag. Settings are saved and
        /// sequence filters refilled only after the loop ends.
        /// </summary>
        private void bFilterSet_Click(System.Object sender, EventArgs e) {
            setFilterWindow.initSetFilterWheel();
            drawAllFilterImages();

            setFilterWindow.Show();
            Module1.global_setFilterWin = true;
            Module1.global_setFilterWinChangeImage = false;

            while (Module1.global_setFilterWin && !Module1.wincloseFlag) {
                Application.DoEvents();
                if (Module1.global_setFilterWinChangeImage) {
                    // The change flag is cleared before redrawing, so a change raised during
                    // drawing is picked up on the next pass.
                    Module1.global_setFilterWinChangeImage = false;
                    drawAllFilterImages();
                }
            }
            saveIni();
            fillSequenceFilters();
        }

        private void cbFilterWheel_SelectedIndexChanged(System.Object sender, EventArgs e) {
            // cfwModel is updated before saveIni runs.
            setFilterWheelType();
            saveIni();
        }

        /// <summary>
        /// Each guide-mode or connection option is saved as soon as it changes.
        /// </summary>
        private void rbInternalGuide_CheckedChanged(System.Object sender, EventArgs e) {
            saveIni();
        }

        private void rbExternalGuide_CheckedChanged(System.Object sender, EventArgs e) {
            saveIni();
        }

        private void rbWithoutGuide_CheckedChanged(System.Object sender, EventArgs e) {
            saveIni();
        }

        private void rbSeperateGuideCamera_CheckedChanged(System.Object sender, EventArgs e) {
            saveIni();
        }

        private void cbEthernet_CheckedChanged(System.Object sender, EventArgs e) {
            saveIni();
        }

        /// <summary>
        /// Builds the camera info text. Main camera details are always shown, and the guide section
        /// comes from either the separate guide camera or the guide chip, depending on the
        /// dual-camera option. Without a connection, only a notice is shown, but the window opens
        /// in both cases.
        /// </summary>
        private void bCCDInfo_Click(System.Object sender, EventArgs e) {

            if (Module1.connectFlag) {
                infoW.rtbInfo.Text = "";

                // The simulator header replaces the mode header. The separate-camera checks below
                // still decide which guide section follows.
                if (cbSimulate.Checked) {
                    infoW.rtbInfo.AppendText("Simulator connected\n\n");
                }
                else if (rbSeperateGuideCamera.Checked) {
                    infoW.rtbInfo.AppendText("Dual Camera mode!\n\n");
                    infoW.rtbInfo.AppendText("==== Main Camera ====\n");
                }
                else {
                    infoW.rtbInfo.AppendText("Single Camera mode!\n\n");
                }
                infoW.rtbInfo.AppendText("Camera: " + (camMain.Info.mainChip).name + " [" + (camMain.Name) + "]\n");
                infoW.rtbInfo.AppendText("SNo: " + camMain.Info.serialNumber + "\n");
                infoW.rtbInfo.AppendText("Firmware: " + camMain.Info.mainChip.firmwareVersion + "\n\n");

                if (!rbSeperateGuideCamera.Checked) {
                    infoW.rtbInfo.AppendText("*** Main chip ***\n");
                }
                infoMainCamera();
                if (rbSeperateGuideCamera.Checked) {
                    infoW.rtbInfo.AppendText("\n==== Guide Camera ====\n");
                    infoW.rtbInfo.AppendText("Camera: " + (camGuider.Info.mainChip).name + " [" + (camGuider.Name) + "]\n");
                    infoW.rtbInfo.AppendText("SNo: " + camGuider.Info.serialNumber + "\n");
                    infoW.rtbInfo.AppendText("Firmware: " + camGuider.Info.mainChip.firmwareVersion + "\n\n");
                    infoGuideCamera();
                }
                else {
                    infoW.rtbInfo.AppendText("\n*** Guide chip ***\n");
                    infoGuideChip();
                }
            }
            else {
                infoW.rtbInfo.Text = "No camera connected!";
            }
            infoW.Show();
        }
    }
}

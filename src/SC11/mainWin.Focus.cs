/*
 * Runs the focus and target loops of the background engine and draws their results on the UI side.
 * bgwFocus is a state machine stepped once per engine pass: state 0 waits for a button, 200/230
 * start an exposure, and 210/240 read it through takeFrame. On the first read frame of a focus
 * run, the code finds the brightest star and shrinks the camera's sub-window around it, so later
 * frames are small. Each finished frame goes to showFocus as progress code 10, which displays it
 * and feeds addFocusGraph's running average; endFocus resets the states and reports 11. focusMem,
 * focusWidth/Height and focusStar are written by the engine and read by showFocus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    public partial class mainWin : Form
    {
        private Camera focusCam;
        /// <summary>
        /// Last read frame, kept between frames; takeFrame replaces it only when the sub-window
        /// size changes.
        /// </summary>
        private ushort[] focusMem;
        private int focusWidth, focusHeight;
        /// <summary>
        /// Exposure in seconds; showFocus copies it from the focus window on every frame, so an
        /// edit applies from the next exposure.
        /// </summary>
        private double focusExpTime = 1.0;
        private StarMeasure focusStar;
        private bool focusFrameIsSub;
        /// <summary>
        /// Averaged FWHM and value history for the graph, one entry per average; initFocusWin
        /// clears both for a new focus run.
        /// </summary>
        private List<double> focusGraphFwhm = new List<double>();
        private List<int> focusGraphValue = new List<int>();

        /// <summary>
        /// Focus (main camera or guider, as Module1.showMainCamera says) and Target: a full frame
        /// finds the brightest star, then frames of the Settings' focus size around it are taken
        /// until Focus is clicked again; each is measured and shown. Target shows whole guider
        /// frames with the cross-hair until it is clicked again.
        /// </summary>
        private unsafe void bgwFocus(BackgroundWorker worker)
        {
            ushort err = 0;
            bool done;
            // States 200/210 are the first pass (the full frame for focus, every frame for target)
            // and 230/240 the later focus frames; adding 10 moves a pass from exposing to reading.
            switch (camFocusStatus)
            {
                case 0:
                    if (buttonFocus || buttonTarget)
                    {
                        // The camera is fixed here for the whole run; Target with the guider-bin
                        // box checked asks for binning 1, anything else for 0.
                        focusCam = Module1.showMainCamera ? camMain : camGuider;
                        focusCam.FlatField = false;
                        focusCam.setBinning(buttonTarget && cbGuiderBin.Checked ? 1 : 0);
                        camFocusStatus = 200;
                        if (buttonTarget) camTargetStatus = 1;
                    }
                    break;
                case 200:
                case 230:
                    if (!buttonFocus && !buttonTarget)
                    {
                        endFocus(worker);
                        break;
                    }
                    err = focusCam.startExposure(focusExpTime, true);
                    // A failed start drops to state 0, and the error block at the end shuts the
                    // camera down and reports it.
                    camFocusStatus = err == 0 ? camFocusStatus + 10 : 0;
                    break;
                case 210:
                case 240:
                    if (!buttonFocus && !buttonTarget)
                    {
                        focusCam.shutDown();
                        endFocus(worker);
                        break;
                    }
                    focusWidth = focusCam.SubWin.width;
                    focusHeight = focusCam.SubWin.height;
                    // takeFrame needs several passes; while it reports not done, the state stays
                    // the same, so the next pass continues the same frame.
                    err = takeFrame(focusCam, ref focusMem, out done);
                    if (err != 0 || !done)
                        break;
                    // The dark is subtracted only for the main camera and only when its length
                    // equals the frame's, so a full-frame dark is skipped for a sub-window frame.
                    if (focusDark != null && focusDark.Length == focusMem.Length && focusCam == camMain)
                        darkSub(focusMem, (ushort[])focusMem.Clone(), focusDark, focusWidth, focusHeight);
                    // Only the first focus frame (state 210) is a full frame; later focus frames
                    // are measured on the sub-window by focusFrameStar.
                    if (camFocusStatus == 210 && buttonFocus)
                    {
                        // The first, full frame: the focus frames follow around its brightest star.
                        Point star = focusAroundBrightestStar(focusCam);
                        focusStar = StarMeasure.Measure(focusMem, focusWidth, focusHeight, star.X, star.Y, 10);
                    }
                    else if (buttonFocus)
                        focusStar = focusFrameStar();
                    focusFrameIsSub = camFocusStatus == 240;
                    sendReportProgress(worker, 10);
                    // Target keeps looping through 200/210 with whole frames, while focus
                    // continues with sub-window frames in 230/240.
                    camFocusStatus = buttonTarget ? 200 : 230;
                    break;
            }
            if (err != 0)
            {
                focusCam.shutDown();
                endFocus(worker);
                setGuiError(worker, err, "Focus exposure", bgwStatus);
            }
        }

        /// <summary>
        /// Follows an exposure started with startExposure: ends it when its time is up, then
        /// reads it into mem (sized to the sub-window); ready when the frame is in.
        /// </summary>
        private unsafe ushort takeFrame(Camera cam, ref ushort[] mem, out bool ready)
        {
            bool done;
            ushort err;
            ready = false;
            // Phase one: while the exposure runs, each call only asks whether its time is up and
            // then ends it; ready stays false, so the caller calls again.
            if (cam.expStatus == 1)
            {
                err = cam.exposureDone(out done);
                if (err == 0 && done)
                    err = cam.endExposure();
                return err;
            }
            // Phase two: the buffer holds exactly one sub-window frame, e.g. 10000 values for 100
            // x 100, and a buffer of any other length is replaced.
            int n = cam.SubWin.width * cam.SubWin.height;
            if (mem == null || mem.Length != n)
                mem = new ushort[n];
            // The array is pinned so readout can write through the pointer; ready comes from
            // readout, and the frame may take further calls.
            fixed (ushort* p = mem)
                err = cam.readout(p, 256, out ready);
            return err;
        }

        /// <summary>
        /// Finds the brightest star of the full frame in focusMem and sets the camera's
        /// sub-window to the Settings' focus size around it.
        /// </summary>
        private Point focusAroundBrightestStar(Camera cam)
        {
            Point star = StarMeasure.Brightest(focusMem, focusWidth, focusHeight, 8);
            // The window is square, no larger than the frame's shorter side, and clamped inside
            // the frame. For a 1000 x 800 frame, focus size 100 and a star at (30, 500): X =
            // max(0, min(900, -20)) = 0 and Y = max(0, min(700, 450)) = 450.
            int size = Math.Min((int)settings.numFocusSize.Value, Math.Min(focusWidth, focusHeight));
            cam.SubWin.width = size;
            cam.SubWin.height = size;
            cam.SubWin.X = Math.Max(0, Math.Min(focusWidth - size, star.X - size / 2));
            cam.SubWin.Y = Math.Max(0, Math.Min(focusHeight - size, star.Y - size / 2));
            return star;
        }

        /// <summary>
        /// The brightest star of a focus frame (the sub-window in focusMem), measured.
        /// </summary>
        private StarMeasure focusFrameStar()
        {
            Point c = StarMeasure.Brightest(focusMem, focusWidth, focusHeight, 2);
            // The measuring radius shrinks for narrow windows, keeping it inside the frame: a
            // 16-pixel-wide frame gives min(10, 7) = 7.
            return StarMeasure.Measure(focusMem, focusWidth, focusHeight, c.X, c.Y, Math.Min(10, focusWidth / 2 - 1));
        }

        /// <summary>
        /// Both a stop by the user and a driver error end here: it re-applies the camera's binning,
        /// clears both states and button flags, and tells the UI with code 11.
        /// </summary>
        private void endFocus(BackgroundWorker worker)
        {
            focusCam.setBinning(focusCam.Binning);
            camFocusStatus = 0;
            camTargetStatus = 0;
            buttonFocus = false;
            buttonTarget = false;
            sendReportProgress(worker, 11);
        }

        /// <summary>
        /// 10 shows a focus or target frame, its star and the graph; 11 focusing ended.
        /// </summary>
        private void showFocus(int msg)
        {
            if (msg == 11)
            {
                targetActive = false;
                bTarget.BackColor = buttonBackColor;
                bFocus.BackColor = buttonBackColor;
                bFocusGuider.BackColor = buttonBackColor;
                return;
            }
            focusExpTime = (double)focusWindowPoint.numExpTime.Value;
            // The display works on its own copy, leaving focusMem free for the engine's next
            // frame.
            ushort[] frame = (ushort[])focusMem.Clone();
            if (camTargetStatus != 0)
            {
                targetActive = true;
                bTarget.BackColor = Color.YellowGreen;
                // A fresh mask each frame, marked by drawCrossHair, carries the cross-hair into
                // the stretched target image.
                memTemp.Mask = new bool[frame.Length];
                drawCrossHair(focusCam, memTemp);
                displayTarget(focusWidth, focusHeight, frame, memTemp.Mask);
                return;
            }
            (Module1.showMainCamera ? bFocus : bFocusGuider).BackColor = Color.YellowGreen;
            // The 2x zoom needs four values per pixel, so a 100 x 100 sub-frame is zoomed only
            // when zoom2Mem holds at least 40000; other frames go to the plain display of the
            // chosen camera.
            if (focusFrameIsSub && focusWidth * focusHeight * 4 <= zoom2Mem.Length)
                displayZoomFocus(focusWidth, focusHeight, frame);
            else if (Module1.showMainCamera)
                displayFocus(focusWidth, focusHeight, frame, new bool[frame.Length]);
            else
                displayFocus1(focusWidth, focusHeight, frame, new bool[frame.Length]);
            addFocusGraph(focusStar.Fwhm, focusStar.Peak, focusStar.FwhmX, focusStar.FwhmY);
        }

        /// <summary>
        /// Averages the measurements over Images average frames and adds each average to the
        /// running graph: FWHM red (a pixel is 0.1 px), value blue (scaled to the largest).
        /// </summary>
        private void addFocusGraph(double fwhm, int value, double fwhmX, double fwhmY)
        {
            afFwhmAverage += fwhm;
            afFwhmXAverage += fwhmX;
            afFwhmYAverage += fwhmY;
            afValAverage += value;
            afAverageCt++;
            // With Images average 3, the first two calls only add to the sums; the third shows and
            // plots the mean of all three and restarts the sums.
            if (afAverageCt < (int)numAverage.Value)
                return;
            afFwhmShow = afFwhmAverage / afAverageCt;
            afValShow = (int)(afValAverage / afAverageCt);
            focusWindowPoint.Text = (Module1.showMainCamera ? "Focus" : "Focus Guider") + "  FWHM " + afFwhmShow.ToString("0.00")
                + " (X " + (afFwhmXAverage / afAverageCt).ToString("0.00") + " Y " + (afFwhmYAverage / afAverageCt).ToString("0.00") + ")  Value " + afValShow;
            afFwhmAverage = afFwhmXAverage = afFwhmYAverage = afValAverage = 0;
            afAverageCt = 0;
            focusGraphFwhm.Add(afFwhmShow);
            focusGraphValue.Add(afValShow);
            bool guider = !Module1.showMainCamera;
            Bitmap bm = guider ? bmFgraph1 : bmFgraph;
            Graphics g = guider ? gFgraph1 : gFgraph;
            // The plot sits 20 pixels right of the picture's edge with points 4 pixels apart, so
            // only the newest w / 4 averages fit.
            int w = bm.Width - 20, h = bm.Height;
            int n = Math.Min(focusGraphFwhm.Count, w / 4);
            // Starting at 1 keeps the division below defined when every value is 0.
            int maxValue = 1;
            foreach (int v in focusGraphValue) maxValue = Math.Max(maxValue, v);
            using (Graphics gb = Graphics.FromImage(bm))
            {
                gb.Clear(Color.LightGray);
                for (int i = 1; i < n; i++)
                {
                    int a = focusGraphFwhm.Count - n + i - 1, b = a + 1;
                    // FWHM is drawn at 10 pixels of height per pixel of FWHM and capped at the
                    // top: FWHM 2.5 sits 25 pixels above the bottom.
                    gb.DrawLine(Pens.Red, (i - 1) * 4, h - 1 - (int)Math.Min(h - 1, focusGraphFwhm[a] * 10), i * 4, h - 1 - (int)Math.Min(h - 1, focusGraphFwhm[b] * 10));
                    // Values are scaled to the largest in the history: with h = 100 and a maximum
                    // of 40000, a value of 20000 is drawn at 99 - 20000 * 99 / 40000 = 50.
                    gb.DrawLine(Pens.Blue, (i - 1) * 4, h - 1 - focusGraphValue[a] * (h - 1) / maxValue, i * 4, h - 1 - focusGraphValue[b] * (h - 1) / maxValue);
                }
            }
            g.DrawImageUnscaled(bm, 20, 0);
        }

        /// <summary>
        /// Shows a target frame with its mask (the cross-hair) in the target window.
        /// </summary>
        private unsafe void displayTarget(int width, int height, ushort[] pt, bool[] ptMask)
        {
            int widthKorr = camGuider.getWidthKorr(width);
            int bytes = widthKorr * height * 3;
            byte[] apt = new byte[bytes];
            dfunc->normalBirghtness = 2;
            dfunc->clipLevel = (int)fwTarget.numClip.Value;
            dfunc->width = width;
            dfunc->height = height;
            dfunc->widthKorr = widthKorr;
            Module1.logStretch(dfunc, apt, bytes, pt, ptMask, histo16bit, null);
            Bitmap b = new Bitmap(widthKorr, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData d = b.LockBits(new Rectangle(0, 0, widthKorr, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, b.PixelFormat);
            // One block copy fills the whole bitmap, which lines up with its rows only when
            // widthKorr * 3 equals the bitmap's row stride.
            System.Runtime.InteropServices.Marshal.Copy(apt, 0, d.Scan0, bytes);
            b.UnlockBits(d);
            fwTarget.pbFocus.Width = widthKorr;
            fwTarget.pbFocus.Height = height;
            Module1.showCopy(fwTarget.pbFocus, b);
            b.Dispose();
        }
    }
}

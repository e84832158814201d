using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    public partial class mainWin : Form
    {
        /// <summary>The simulated focuser position where the simulated stars are sharpest.</summary>
        private const int simBestFocus = 25300;
        /// <summary>
        /// afTarget spreads the nine points from -4 to +4 increments around the start position.
        /// </summary>
        private const int afPoints = 9;
        private List<int> afPositions = new List<int>();
        private List<double> afWidths = new List<double>();
        private int afStatus;
        private int afBest;
        private string afMessage;

        /// <summary>
        /// Autofocus: optionally the default filter first, then the brightest star of a full frame,
        /// then focus frames at nine focuser positions a middle step apart around the start, each
        /// approached from the same side (the backlash rule); the best position of the curve is
        /// gone to the same way. Imaging and guiding wait meanwhile.
        /// </summary>
        private unsafe void bgwAutofocus(BackgroundWorker worker)
        {
            // The simulated FWHM grows by 0.01 per focuser step away from simBestFocus; 200 steps
            // away gives 2.5 + 2 = 4.5.
            if (camMain.Simulation && ascomWindow.focuserActive)
                camMain.SimulationFwhm = 2.5 + Math.Abs(ascomWindow.focuserPosition - simBestFocus) / 100.0;
            ushort err = 0;
            bool done;
            // Each call runs one step of the state machine and returns. The states 7020 and 7040
            // are polled until the focuser stops.
            switch (afStatus)
            {
                case 0:
                    if (!ascomWindow.autofocusActive || !ascomWindow.focuserActive)
                        break;
                    // The wait flags are raised before the camera check, so imaging and guiding
                    // hold while autofocus waits for the cameras to become idle.
                    afImagingWait = true;
                    afGuidingWait = true;
                    if ((camMainStatus != 0 && camMainStatus != 95) || camFocusStatus != 0)
                        break;
                    afPositions.Clear();
                    afWidths.Clear();
                    int filter = (int)ascomWindow.numFocusDefaultFilter.Value;
                    // The setting counts filters from 1 and *filterPos counts from 0. A setting of
                    // 0 changes nothing, and a wheel already on that filter is not moved.
                    if (ascomWindow.focuserFilterChange && cbFilterWheelIndex > 0 && filter > 0 && filter - 1 != *filterPos)
                    {
                        *filterPos = filter - 1;
                        camFilterStatus = 5100;
                    }
                    // The filter request is used up here whether or not a change was made.
                    ascomWindow.focuserFilterChange = false;
                    afStatus = 7000;
                    break;
                case 7000:
                    if (camFilterStatus != 0)
                        break;
                    camMain.FlatField = false;
                    camMain.setBinning(0);
                    err = camMain.startExposure((double)focusWindow.numExpTime.Value, true);
                    afStatus = 7010;
                    break;
                case 7010:
                case 7030:
                    focusWidth = camMain.SubWin.width;
                    focusHeight = camMain.SubWin.height;
                    err = takeFrame(camMain, ref focusMem, out done);
                    if (err != 0 || !done)
                        break;
                    if (afStatus == 7010)
                    {
                        focusAroundBrightestStar(camMain);
                        afStep = 0;
                        afMode = ascomWindow.focuserPosition;
                        // Only the first scan move and the final move may overshoot; the scan
                        // steps in between go straight to the next target.
                        afFocuserGoto(afTarget(0), true);
                        afStatus = 7020;
                        break;
                    }
                    StarMeasure m = focusFrameStar();
                    afFwhmAverage += m.Fwhm;
                    afValAverage += m.Peak;
                    // Each position takes numAverage frames, and a value of 0 or 1 moves on after
                    // the first frame. Three frames of 4.0, 4.2 and 4.4 store 4.2.
                    if (++afToAverage < (int)numAverage.Value)
                    {
                        afStatus = 7020;
                        break;
                    }
                    afPositions.Add(ascomWindow.focuserPosition);
                    afWidths.Add(afFwhmAverage / afToAverage);
                    afFwhmShow = afFwhmAverage / afToAverage;
                    afFwhmAverage = afValAverage = 0;
                    afToAverage = 0;
                    sendReportProgress(worker, 30);
                    if (++afStep < afPoints)
                    {
                        afFocuserGoto(afTarget(afStep), false);
                        afStatus = 7020;
                        break;
                    }
                    afBest = afBestPosition(afPositions.ToArray(), afWidths.ToArray());
                    afFocuserGoto(afBest, true);
                    afStatus = 7040;
                    break;
                case 7020:
                    if (afFocuserMoving())
                        break;
                    err = camMain.startExposure((double)focusWindow.numExpTime.Value, true);
                    afStatus = 7030;
                    break;
                case 7040:
                    if (afFocuserMoving())
                        break;
                    afMessage = "Autofocus: best position " + afBest;
                    endAutofocus(worker);
                    break;
            }
            // An error in any state shuts the camera down and ends autofocus. The null message
            // leaves the focus window title unchanged.
            if (err != 0)
            {
                camMain.shutDown();
                afMessage = null;
                endAutofocus(worker);
                setGuiError(worker, err, "Autofocus exposure", bgwStatus);
            }
        }

        private int afTarget(int step)
        {
            int middle = (int)ascomWindow.numFocusPos.Increment;
            // A start of 25000 with an increment of 100 gives 24600 at step 0 and 25400 at step 8.
            // An increment of 0 still steps by 1.
            return afMode + (step - afPoints / 2) * Math.Max(1, middle);
        }

        /// <summary>
        /// The backlash rule: a move against the scan direction first overshoots by the backlash
        /// (at least a step), so that every position is reached from the same side.
        /// </summary>
        private int afPending = int.MinValue;

        private void afFocuserGoto(int position, bool overshoot)
        {
            // The overshoot is at least one increment, even when the set backlash is smaller.
            int backlash = Math.Max(ascomWindow.backlashFocuser, (int)ascomWindow.numFocusPos.Increment);
            bool inward = ascomWindow.backlashFocuserIn;
            int from = ascomWindow.focuserPosition;
            bool againstScan = inward ? position > from : position < from;
            if (overshoot && againstScan)
            {
                ascomWindow.focuserMove(inward ? position + backlash : position - backlash);
                // The overshoot target is sent now, and the real target waits in afPending until
                // the first move ends.
                afPending = position;
            }
            else
                ascomWindow.focuserMove(position);
        }

        private bool afFocuserMoving()
        {
            if (ascomWindow.isFocuserMoving())
                return true;
            // int.MinValue marks that no move is pending. Sending the pending move reports "still
            // moving", so the caller polls again before it exposes.
            if (afPending != int.MinValue)
            {
                ascomWindow.focuserMove(afPending);
                afPending = int.MinValue;
                return true;
            }
            return false;
        }

        private void endAutofocus(BackgroundWorker worker)
        {
            // Restores the camera's own binning after the setBinning(0) at the start of autofocus.
            camMain.setBinning(camMain.Binning);
            afStatus = 0;
            afImagingWait = false;
            afGuidingWait = false;
            ascomWindow.autofocusActive = false;
            sendReportProgress(worker, 31);
        }

        /// <summary>
        /// The best focus of a V-shaped curve: the lines through the points on each side of the
        /// narrowest one (least squares), intersected, within the scanned range.
        /// </summary>
        private static int afBestPosition(int[] pos, double[] width)
        {
            int n = pos.Length, min = 0;
            // Ties keep the first narrowest point.
            for (int i = 1; i < n; i++)
                if (width[i] < width[min]) min = i;
            double aL, bL, aR, bR;
            // The narrowest point may lie on either side of the best focus, so each line leaves
            // it out when its side has two other points.
            bool left = line(pos, width, 0, min >= 2 ? min - 1 : min, out aL, out bL);
            bool right = line(pos, width, n - 1 - min >= 2 ? min + 1 : min, n - 1, out aR, out bR);
            // If either line cannot be fitted, or the two lines are parallel, the narrowest
            // measured position is used instead.
            if (!left || !right || Math.Abs(aL - aR) < 1e-12)
                return pos[min];
            double x = (bR - bL) / (aL - aR);
            // The intersection is clamped to the scanned range, whichever order the positions were
            // taken in.
            int lo = Math.Min(pos[0], pos[n - 1]), hi = Math.Max(pos[0], pos[n - 1]);
            return (int)Math.Round(Math.Max(lo, Math.Min(hi, x)));
        }

        private static bool line(int[] x, double[] y, int from, int to, out double a, out double b)
        {
            a = b = 0;
            int n = to - from + 1;
            if (n < 2)
                return false;
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int i = from; i <= to; i++)
            {
                // The cast makes x*x a double, so large focuser positions cannot overflow int.
                sx += x[i]; sy += y[i]; sxx += (double)x[i] * x[i]; sxy += x[i] * y[i];
            }
            // d is zero when all positions in the range are equal.
            double d = n * sxx - sx * sx;
            if (Math.Abs(d) < 1e-12)
                return false;
            // The points (0, 2) and (1, 4) give a slope a of 2 and an intercept b of 2.
            a = (n * sxy - sx * sy) / d;
            b = (sy - a * sx) / n;
            return true;
        }

        /// <summary>30 a point of the autofocus curve, 31 autofocus ended.</summary>
        private void showAutofocus(int msg)
        {
            if (msg == 30)
            {
                focusWindowPoint = focusWindow;
                focusWindow.Show();
                // The clone gives the display its own copy, which later frames cannot overwrite.
                displayZoomFocus(focusWidth, focusHeight, (ushort[])focusMem.Clone());
                focusWindow.Text = "Autofocus " + (afStep + 1) + "/" + afPoints + "  position " + afPositions[afPositions.Count - 1] + "  FWHM " + afFwhmShow.ToString("0.00");
            }
            else if (afMessage != null)
                focusWindow.Text = afMessage;
        }
    }
}

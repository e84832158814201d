/*
 * Runs the guide camera's jobs in the background engine: selecting a star, calibrating relays or
 * AO, guiding, Repos and Pos. bgwGuider steps each job's state machine once per pass. Jobs that
 * need a frame poll guiderShot, which spreads one exposure over several passes through shotState
 * and takeFrame, and most of them wait while pulsing() reports a correction still running. Stars
 * come from findStars; corrections are solved from the calibration vectors by calcCorrection and
 * sent by sendCorrection. Results reach showGuiding as progress codes 20 to 28, which draws them
 * on the UI side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace SC11
{
    public partial class mainWin : Form
    {
        /// <summary>
        /// Folder of kept guide fields: keepGuideField writes the object's _Light.fit, _Dark.fit
        /// and .txt here, and repos reads __Actual.txt from it.
        /// </summary>
        private const string guideDataPath = "C:\\SbigControl\\GuideStarData\\";
        /// <summary>
        /// 0 means the next guiderShot call starts an exposure; 1 means one is running or being
        /// read.
        /// </summary>
        private int shotState;
        private ushort[] guideMem;
        private int guideW, guideH;
        private List<StarMeasure> guideStars = new List<StarMeasure>();
        private bool guideStarSelected;
        /// <summary>
        /// guideStarX/Y is where the star was chosen; targetX/Y is that place plus the dither
        /// offset the star is held at; guideExp is the current guide exposure in seconds.
        /// </summary>
        private double guideStarX, guideStarY, targetX, targetY, guideExp;
        private StarMeasure guideStar;
        /// <summary>
        /// lostCt counts frames in a row without the star; corrFrameCt and avgCt count frames since
        /// the last correction.
        /// </summary>
        private int lostCt, corrFrameCt, avgCt;
        /// <summary>
        /// Sums of the offsets since the last correction, the last correction times sent, and the
        /// last single-frame offset, all shown by code 24.
        /// </summary>
        private double sumDx, sumDy, lastCorrX, lastCorrY, lastDx, lastDy;
        private DateTime lastGuideFrame;
        private double guideHz;
        /// <summary>
        /// calStep 0 is the reference frame and 1 to 4 are the X+, X-, Y+ and Y- moves; calX0/calY0
        /// is where the star was before the current move.
        /// </summary>
        private int calStep;
        private double calX0, calY0;
        private bool calAo;
        /// <summary>
        /// Set by sendCorrection and kept while the relay state shows a pulse still running.
        /// </summary>
        private bool pulseActive;
        private string guideMessage;
        /// <summary>
        /// Shutter-closed frame taken in state 1900 when guiding starts.
        /// </summary>
        private ushort[] guideDark;

        /// <summary>
        /// One frame of the guide camera: exposure with the shutter open (or closed for a dark),
        /// full frame at the guide binning, read into guideMem. True when the frame is in;
        /// failed on a driver error (already reported).
        /// </summary>
        private unsafe bool guiderShot(BackgroundWorker worker, double exp, bool open, out bool failed)
        {
            ushort err = 0;
            bool done = false;
            failed = false;
            // The first call starts the exposure and returns false; later calls read through
            // takeFrame until the frame is in, then return true and reset to 0 for the next frame.
            switch (shotState)
            {
                case 0:
                    camGuider.FlatField = false;
                    // Binning is set at every start, so a change of the guider bin box applies
                    // from the next frame.
                    camGuider.setBinning(cbGuiderBin.Checked ? 1 : 0);
                    err = camGuider.startExposure(exp, open);
                    shotState = 1;
                    break;
                case 1:
                    guideW = camGuider.SubWin.width;
                    guideH = camGuider.SubWin.height;
                    err = takeFrame(camGuider, ref guideMem, out done);
                    if (err == 0 && done)
                    {
                        shotState = 0;
                        return true;
                    }
                    break;
            }
            // A driver error shuts the camera down, resets the shot and reports the error, so
            // callers only clear their own state.
            if (err != 0)
            {
                camGuider.shutDown();
                shotState = 0;
                failed = true;
                setGuiError(worker, err, "Guider exposure", bgwStatus);
            }
            return false;
        }

        private void abortShot()
        {
            // Shuts the camera down only while a shot is under way; the next guiderShot then
            // starts fresh.
            if (shotState != 0)
                camGuider.shutDown();
            shotState = 0;
        }

        /// <summary>
        /// The stars of a guide frame, brightest first: local maxima more than the Settings' ADU
        /// over the background, at least the border pixels from the edges, with at least the
        /// minimum star size of pixels above half their peak.
        /// </summary>
        private List<StarMeasure> findStars(ushort[] img, int w, int h)
        {
            int bin = cbGuiderBin.Checked ? 2 : 1;
            // The border is given in unbinned pixels, halved for 2x2 binning and kept at 3 or
            // more, so the 5 x 5 maximum test below stays inside the frame.
            int border = Math.Max(3, (int)settings.numBorderPixel.Value / bin);
            int minAdu = (int)settings.numADU.Value;
            int minSize = (int)settings.numMinStarSize.Value;
            // The background is the median of up to 4096 evenly spaced pixels; in a
            // 1,000,000-pixel frame, sample 1 is pixel 244. The index is computed in long because
            // i * img.Length exceeds the int range.
            ushort[] sample = new ushort[Math.Min(img.Length, 4096)];
            for (int i = 0; i < sample.Length; i++) sample[i] = img[(long)i * img.Length / sample.Length];
            Array.Sort(sample);
            int bg = sample[sample.Length / 2];
            List<StarMeasure> stars = new List<StarMeasure>();
            for (int y = border; y < h - border; y++)
                for (int x = border; x < w - border; x++)
                {
                    int v = img[y * w + x];
                    // A candidate must exceed the background by more than the ADU setting: with
                    // background 1000 and ADU 500, it needs 1501 or more.
                    if (v - bg <= minAdu) continue;
                    // A pixel is a peak when none of the 24 others in its 5 x 5 square is
                    // brighter; equal neighbours also pass, so a flat top can give several peaks.
                    bool max = true;
                    for (int j = -2; j <= 2 && max; j++)
                        for (int i = -2; i <= 2; i++)
                            if ((i != 0 || j != 0) && img[(y + j) * w + x + i] > v) { max = false; break; }
                    if (!max) continue;
                    // Size counts the pixels of the 9 x 9 square above half the peak's height over
                    // background: with background 1000 and peak 3000, each pixel over 2000 counts,
                    // at most 81.
                    int size = 0;
                    for (int j = -4; j <= 4; j++)
                        for (int i = -4; i <= 4; i++)
                        {
                            int yy = y + j, xx = x + i;
                            if (yy >= 0 && yy < h && xx >= 0 && xx < w && img[yy * w + xx] - bg > (v - bg) / 2) size++;
                        }
                    if (size < minSize) continue;
                    StarMeasure m = StarMeasure.Measure(img, w, h, x, y, 4);
                    // A peak whose measured centre lies within 4 pixels of a star already found is
                    // dropped, so each star is listed once.
                    bool near = false;
                    foreach (StarMeasure o in stars)
                        if (Math.Abs(o.X - m.X) < 4 && Math.Abs(o.Y - m.Y) < 4) near = true;
                    if (!near) stars.Add(m);
                }
            // Sorted by peak, brightest first; Select Star, Pos and calibration without a selected
            // star take index 0.
            stars.Sort((a, b) => b.Peak.CompareTo(a.Peak));
            return stars;
        }

        /// <summary>The star nearest (x, y) within radius, or false.</summary>
        private bool starNear(double x, double y, double radius, out StarMeasure star)
        {
            star = new StarMeasure();
            // Each call searches the whole current frame again. The nearest star at a distance up
            // to and including radius wins; when none is found, star stays empty and false is
            // returned.
            double best = radius;
            bool found = false;
            foreach (StarMeasure s in findStars(guideMem, guideW, guideH))
            {
                double d = Math.Sqrt((s.X - x) * (s.X - x) + (s.Y - y) * (s.Y - y));
                if (d <= best) { best = d; star = s; found = true; }
            }
            return found;
        }

        private double guideExposure()
        {
            double t;
            // An unparsable box, or one below 0.01, falls back to 1 second.
            if (!double.TryParse(tMinExpTime.Text, out t) || t < 0.01) t = 1.0;
            return t;
        }

        private int boxSize()
        {
            // With none of the 12, 16 or 24 buttons checked, the box is 32.
            return rbG12.Checked ? 12 : rbG16.Checked ? 16 : rbG24.Checked ? 24 : 32;
        }

        /// <summary>
        /// The relay (or AO) times that move the star by -(dx, dy) pixels, from the calibration's
        /// X+ and Y+ vectors (pixels per second) and the aggressiveness factors: the solution of
        /// tx * X+ + ty * Y+ = -(dx, dy). False when the calibration has no two independent axes.
        /// </summary>
        private static bool calcCorrection(_calStruct cal, double dx, double dy, double aggX, double aggY, out double tx, out double ty)
        {
            double ax = cal.XPlus.DeltaX, ay = cal.XPlus.DeltaY, bx = cal.YPlus.DeltaX, by = cal.YPlus.DeltaY;
            // Cramer's rule on the 2 x 2 system, using X+ and Y+ only. With X+ = (2, 0), Y+ = (0,
            // 3) px/s and offset (4, -6): det = 6, tx = -12 / 6 = -2, ty = 12 / 6 = 2, and -2 *
            // (2, 0) + 2 * (0, 3) = (-4, 6).
            double det = ax * by - ay * bx;
            tx = ty = 0;
            // Parallel or zero vectors have no solution, so no correction is sent.
            if (Math.Abs(det) < 1e-9)
                return false;
            tx = (-dx * by + dy * bx) / det * aggX;
            ty = (-dy * ax + dx * ay) / det * aggY;
            return true;
        }

        /// <summary>
        /// Sends a correction: relay pulses, AO steps, or mount pulses through the ASCOM window
        /// when its Guide box is checked. Times below the Settings' minimum relay time are dropped.
        /// </summary>
        private void sendCorrection(double tx, double ty, bool ao)
        {
            if (ao)
            {
                // For AO, the times are steps added to the present position and clamped to 2048
                // plus or minus the AO range: at X 2400 with range 500, +200 gives 2600, clamped
                // to 2548.
                int x = camGuider.Ao.X + (int)Math.Round(tx), y = camGuider.Ao.Y + (int)Math.Round(ty);
                int rx = (int)settings.numAoX.Value, ry = (int)settings.numAoY.Value;
                camGuider.aoTipTilt(Math.Max(2048 - rx, Math.Min(2048 + rx, x)), Math.Max(2048 - ry, Math.Min(2048 + ry, y)));
                return;
            }
            // The minimum relay time is set in milliseconds; an axis below it is zeroed, and if
            // both axes are zeroed nothing is sent.
            double min = (double)settings.numMinRelTime.Value / 1000.0;
            if (Math.Abs(tx) < min) tx = 0;
            if (Math.Abs(ty) < min) ty = 0;
            if (tx == 0 && ty == 0)
                return;
            // Each signed time is split into a plus and a minus duration for its axis.
            double xp = tx > 0 ? tx : 0, xm = tx < 0 ? -tx : 0, yp = ty > 0 ? ty : 0, ym = ty < 0 ? -ty : 0;
            if (cbMeridianFlip.Checked)
            {
                // With the meridian flip box checked, Y+ and Y- are swapped here, and the ASCOM
                // path below gets meridianFlip false since the swap is already applied.
                double t = yp; yp = ym; ym = t;
            }
            if (ascomAvailable && ascomWindow.telescopeActive && ascomWindow.cbGuide.Checked)
            {
                ascomWindow.aGuide.meridianFlip = false;
                ascomWindow.aGuide.timeXp = xp;
                ascomWindow.aGuide.timeXm = xm;
                ascomWindow.aGuide.timeYp = yp;
                ascomWindow.aGuide.timeYm = ym;
                // Mount pulses go through the ASCOM window, and the guider is also given
                // simulatePulse with the same times.
                ascomWindow.guide();
                camGuider.simulatePulse(xp, xm, yp, ym);
            }
            else
                camGuider.activateRelay(xp, xm, yp, ym);
            // bgwGuider waits on pulsing() until the relays report the pulse has ended.
            pulseActive = true;
        }

        private bool pulsing()
        {
            if (!pulseActive)
                return false;
            // The four states are cleared, and setRelayDisplayFlag leaves set those still active;
            // pulseActive stays true while any of them is.
            bgwRelStateXp = bgwRelStateXm = bgwRelStateYp = bgwRelStateYm = false;
            setRelayDisplayFlag();
            pulseActive = bgwRelStateXp || bgwRelStateXm || bgwRelStateYp || bgwRelStateYm;
            return pulseActive;
        }

        private unsafe void bgwGuider(BackgroundWorker worker)
        {
            bool failed;
            // Press-and-hold moves of X+/X-/Y+/Y-.
            if ((bgwRelXp || bgwRelXm || bgwRelYp || bgwRelYm) && !pulsing() && camCalibrateStatus == 0)
                sendCorrection(bgwRelXp ? 0.5 : bgwRelXm ? -0.5 : 0, bgwRelYp ? 0.5 : bgwRelYm ? -0.5 : 0, false);

            // Select Star takes one frame; its brightest star becomes the guide star, and the
            // frame's exposure and binning are recorded.
            switch (camSelectStarStatus)
            {
                case 0:
                    if (buttonSelectStar)
                        camSelectStarStatus = 3000;
                    break;
                case 3000:
                    if (!buttonSelectStar)
                    {
                        abortShot();
                        camSelectStarStatus = 0;
                        break;
                    }
                    if (!guiderShot(worker, guideExposure(), true, out failed))
                    {
                        // The state stays 3000 until the frame is in; a driver error clears the
                        // request.
                        if (failed) { buttonSelectStar = false; camSelectStarStatus = 0; }
                        break;
                    }
                    guideStars = findStars(guideMem, guideW, guideH);
                    buttonSelectStar = false;
                    camSelectStarStatus = 0;
                    if (guideStars.Count == 0)
                    {
                        guideMessage = "No guide star found!";
                        sendReportProgress(worker, 21);
                        break;
                    }
                    guideStar = guideStars[0];
                    guideStarX = guideStar.X;
                    guideStarY = guideStar.Y;
                    lastGuideStarX = (int)Math.Round(guideStarX);
                    lastGuideStarY = (int)Math.Round(guideStarY);
                    // startGuiding and Repos later prefer this exposure to the minimum exposure
                    // box.
                    guideStarExpTime = guideExposure();
                    guideStar2x2 = cbGuiderBin.Checked;
                    guideStarSelected = true;
                    sendReportProgress(worker, 20);
                    break;
            }

            // Calibration: state 4000 takes frames between moves, and 4001 waits for a manual
            // click.
            switch (camCalibrateStatus)
            {
                case 0:
                    if (buttonCalibrate || buttonCalibrateAo)
                    {
                        calAo = buttonCalibrateAo;
                        calStep = 0;
                        camCalibrateStatus = 4000;
                        // The AO is centred at 2048, 2048 before the reference frame.
                        if (calAo) camGuider.aoTipTilt(2048, 2048);
                    }
                    break;
                case 4000:
                    if (!buttonCalibrate && !buttonCalibrateAo)
                    {
                        abortShot();
                        camCalibrateStatus = 0;
                        sendReportProgress(worker, 23);
                        break;
                    }
                    // Waiting for the pulse to end makes the next frame show the star after the
                    // move.
                    if (pulsing())
                        break;
                    if (!guiderShot(worker, (double)numCalExpTime.Value, true, out failed))
                    {
                        if (failed) endCalibration(worker, "");
                        break;
                    }
                    calibrationFrame(worker);
                    break;
                case 4001:
                    // manual: the user clicks the moved star in the calibrate window
                    if (!reposWin.Selecting)
                    {
                        guideStar.X = reposWin.MouseXY.X;
                        guideStar.Y = reposWin.MouseXY.Y;
                        calibrationStep(worker, true);
                    }
                    break;
            }

            // Guiding: 1900 takes a dark with the shutter closed, 1910 a light kept as the guide
            // field, 2000 guides, and 2100 re-locks after a click on the display.
            switch (camGuiderStatus)
            {
                case 0:
                    if (buttonGuide && !guidingBreak)
                        startGuiding(worker);
                    break;
                case 1900:
                case 1910:
                case 2000:
                case 2100:
                    if (!buttonGuide || guidingBreak)
                    {
                        abortShot();
                        camGuiderStatus = 0;
                        buttonGuide = false;
                        guidingBreak = false;
                        sendReportProgress(worker, 25);
                        break;
                    }
                    // a pending Repos takes the next frame; guiding goes on after it
                    if (afGuidingWait || pulsing() || buttonRepos)
                        break;
                    // A changed condition resets the exposure to the box value, dropping the
                    // automatic adjustment made by guideFrame.
                    if (bgwGuideConditionChanged)
                    {
                        bgwGuideConditionChanged = false;
                        guideExp = guideExposure();
                    }
                    // The shutter is open for every frame except the 1900 dark.
                    if (!guiderShot(worker, guideExp, camGuiderStatus != 1900, out failed))
                    {
                        if (failed) { buttonGuide = false; camGuiderStatus = 0; sendReportProgress(worker, 25); }
                        break;
                    }
                    if (camGuiderStatus == 1900)
                    {
                        // the dark and the light of the guide field are kept when guiding starts
                        guideDark = (ushort[])guideMem.Clone();
                        camGuiderStatus = 1910;
                    }
                    else if (camGuiderStatus == 1910)
                    {
                        keepGuideField();
                        camGuiderStatus = 2000;
                    }
                    else
                        guideFrame(worker);
                    break;
            }

            // Repos waits for pulses, takes one frame (with the recorded Select Star exposure when
            // there is one) and runs repos.
            switch (camReposStatus)
            {
                case 0:
                    if (buttonRepos)
                        camReposStatus = 5000;
                    break;
                case 5000:
                    if (!buttonRepos)
                    {
                        abortShot();
                        camReposStatus = 0;
                        break;
                    }
                    if (pulsing() || !guiderShot(worker, guideStarExpTime > 0 ? guideStarExpTime : guideExposure(), true, out failed))
                        break;
                    repos(worker);
                    break;
            }

            // Pos: 6000 takes one guider frame for positionStar; when the main box holds a valid
            // position, 6010 starts a full main-camera exposure at binning 0, and 6020 reads it
            // through positionMainStar.
            switch (camPosStatus)
            {
                case 0:
                    if (buttonPos)
                        camPosStatus = 6000;
                    break;
                case 6000:
                    if (!buttonPos)
                    {
                        abortShot();
                        camPosStatus = 0;
                        break;
                    }
                    if (pulsing() || !guiderShot(worker, guideExposure(), true, out failed))
                        break;
                    positionStar(worker);
                    break;
                case 6010:
                    if (!buttonPos)
                    {
                        camMain.shutDown();
                        camPosStatus = 0;
                        break;
                    }
                    if (pulsing())
                        break;
                    camMain.FlatField = false;
                    camMain.setBinning(0);
                    ushort err = camMain.startExposure(guideExposure(), true);
                    camPosStatus = 6020;
                    // A start error clears the request and reports it.
                    if (err != 0) { buttonPos = false; camPosStatus = 0; setGuiError(worker, err, "Pos exposure", bgwStatus); }
                    break;
                case 6020:
                    positionMainStar(worker);
                    break;
            }
        }

        /// <summary>
        /// Calibration: a reference frame, then X+, X-, Y+ and Y- moves of numCalX / numCalY
        /// seconds (or the AO's range in steps), each measured from where the star was before.
        /// </summary>
        private void calibrationFrame(BackgroundWorker worker)
        {
            StarMeasure s;
            // The star must lie within 60 pixels of where it is expected: the selected star for
            // the reference frame, or the position before the move for later frames.
            double radius = 60;
            double ex = calStep == 0 ? guideStarX : calX0, ey = calStep == 0 ? guideStarY : calY0;
            // Without a selected star, the brightest star of the reference frame is taken.
            if (!guideStarSelected && calStep == 0)
            {
                List<StarMeasure> stars = findStars(guideMem, guideW, guideH);
                if (stars.Count == 0) { endCalibration(worker, "No star for calibration!"); return; }
                guideStarX = ex = stars[0].X;
                guideStarY = ey = stars[0].Y;
                guideStarSelected = true;
            }
            sendReportProgress(worker, 22);
            // In manual mode, the frame after a move is shown in the calibrate window, and state
            // 4001 waits for the click.
            if (cbManual.Checked && calStep > 0)
            {
                // the window awaits the click before the engine looks for it
                reposWin.initGuideWin(padded(), camGuider.getWidthKorr(guideW), guideH, true);
                camCalibrateStatus = 4001;
                sendReportProgress(worker, 24);
                return;
            }
            if (!starNear(ex, ey, radius, out s))
            {
                endCalibration(worker, "Calibration star lost!");
                return;
            }
            // The found star becomes guideStar, which calibrationStep reads.
            guideStar = s;
            calibrationStep(worker, false);
        }

        private void calibrationStep(BackgroundWorker worker, bool manual)
        {
            // Steps 1 and 2 moved on X for numCalX seconds and steps 3 and 4 on Y for numCalY; for
            // AO, the range numAoX is the divisor, giving pixels per step.
            double seconds = calAo ? (double)settings.numAoX.Value : (double)(calStep < 3 ? numCalX.Value : numCalY.Value);
            if (calStep > 0)
            {
                _Vector v = new _Vector();
                // A 5 s X+ move taking the star from (100, 100) to (120, 95) gives (4, -1) px/s, a
                // speed of 4.12 px/s and about -14 degrees.
                v.DeltaX = (guideStar.X - calX0) / seconds;
                v.DeltaY = (guideStar.Y - calY0) / seconds;
                v.pixPerSec = Math.Sqrt(v.DeltaX * v.DeltaX + v.DeltaY * v.DeltaY);
                v.angle = Math.Atan2(v.DeltaY, v.DeltaX) * 180.0 / Math.PI;
                v.Adu = guideStar.Peak;
                _calStruct c = calAo ? calAO : calRelay;
                // X- and Y- vectors are stored negated, so each gives the motion of a plus move.
                if (calStep == 1) c.XPlus = v;
                else if (calStep == 2) { v.DeltaX = -v.DeltaX; v.DeltaY = -v.DeltaY; c.XMinus = v; }
                else if (calStep == 3) c.YPlus = v;
                else { v.DeltaX = -v.DeltaX; v.DeltaY = -v.DeltaY; c.YMinus = v; }
                // c is stored back into the field it was taken from.
                if (calAo) calAO = c; else calRelay = c;
            }
            // Each move is measured from where the previous one ended, not from the reference
            // frame.
            calX0 = guideStar.X;
            calY0 = guideStar.Y;
            if (calStep == 4)
            {
                _calStruct c = calAo ? calAO : calRelay;
                double sx = (calAo ? (double)settings.numAoX.Value : (double)numCalX.Value);
                // Each axis speed is the mean of its plus and minus moves: X+ 4.12 and X- 3.88
                // give 4.00.
                c.PixelPerSecondX = (c.XPlus.pixPerSec + c.XMinus.pixPerSec) / 2;
                c.PixelPerSecondY = (c.YPlus.pixPerSec + c.YMinus.pixPerSec) / 2;
                // Success marks the calibration usable for guiding; for AO it also centres the AO
                // again.
                if (calAo) { calAO = c; aoCalOk = true; camGuider.aoTipTilt(2048, 2048); }
                else { calRelay = c; relCalOk = true; }
                endCalibration(worker, null);
                return;
            }
            calStep++;
            // X+ and Y+ move forward, X- and Y- back to the start.
            double t = (double)(calStep <= 2 ? numCalX.Value : numCalY.Value);
            if (calAo)
            {
                int r = (int)settings.numAoX.Value;
                int[] ax = { 0, r, -r, 0, 0 }, ay = { 0, 0, 0, r, -r };
                // The AO moves by r on X for step 1, back to 2048 for step 2, by r on Y for step
                // 3, and back for step 4.
                camGuider.aoTipTilt(2048 + (calStep == 2 ? 0 : ax[calStep]), 2048 + (calStep == 4 ? 0 : ay[calStep]));
            }
            else if (calStep == 1) sendCorrection(t, 0, false);
            else if (calStep == 2) sendCorrection(-t, 0, false);
            else if (calStep == 3) sendCorrection(0, t, false);
            else sendCorrection(0, -t, false);
            // Back to 4000: the next frame is taken once the pulse has ended.
            camCalibrateStatus = 4000;
        }

        private void endCalibration(BackgroundWorker worker, string message)
        {
            // Both success (message null) and failure end here; code 23 shows the message or, when
            // it is null, the result.
            abortShot();
            camCalibrateStatus = 0;
            buttonCalibrate = false;
            buttonCalibrateAo = false;
            guideMessage = message;
            sendReportProgress(worker, 23);
        }

        private void startGuiding(BackgroundWorker worker)
        {
            bool ao = cbAO.Checked;
            // Guiding needs a selected star and a calibration of the kind the AO box chooses;
            // otherwise the request is dropped with a message.
            if (!guideStarSelected || !(ao ? aoCalOk : relCalOk))
            {
                buttonGuide = false;
                guideMessage = !guideStarSelected ? "Select a guide star first!" : "Calibrate first!";
                sendReportProgress(worker, 21);
                return;
            }
            targetX = guideStarX + camGuider.ditherX;
            targetY = guideStarY + camGuider.ditherY;
            // The Select Star exposure is preferred to the minimum exposure box.
            guideExp = guideStarExpTime > 0 ? guideStarExpTime : guideExposure();
            lostCt = corrFrameCt = avgCt = 0;
            sumDx = sumDy = 0;
            lastGuideFrame = DateTime.Now;
            bgwGuideConditionChanged = false;
            bgwfirstGuidingImage = true;
            // Guiding begins with the dark frame of state 1900.
            camGuiderStatus = 1900;
        }

        /// <summary>
        /// A guide frame: the star's offset from its target, averaged over Images average frames,
        /// corrected every Correction frames (not while suspended or for a no-guide sequence line).
        /// </summary>
        private void guideFrame(BackgroundWorker worker)
        {
            StarMeasure s;
            DateTime now = DateTime.Now;
            // The rate comes from the time since the previous frame, floored at 1 ms to avoid
            // dividing by zero: frames 0.5 s apart give 2 Hz.
            guideHz = 1.0 / Math.Max(0.001, (now - lastGuideFrame).TotalSeconds);
            lastGuideFrame = now;
            if (camGuiderStatus == 2100)
            {
                // restarted by a click on the guide display: the star's place now is the target
                if (starNear(targetX, targetY, boxSize() * 2, out s))
                {
                    guideStarX = s.X; guideStarY = s.Y;
                    targetX = s.X + camGuider.ditherX; targetY = s.Y + camGuider.ditherY;
                }
                camGuiderStatus = 2000;
            }
            if (!starNear(targetX, targetY, boxSize(), out s))
            {
                lostCt++;
                // Comparing for equality reports each loss once, when the count reaches the abort
                // setting; with Auto refind, a Repos is requested, and guiding pauses until it has
                // run.
                if (lostCt == (int)settings.numLooseStarAbort.Value)
                {
                    sendReportProgress(worker, 26);
                    if (cbAutoRefind.Checked) buttonRepos = true;
                }
                return;
            }
            lostCt = 0;
            guideStar = s;
            lastDx = s.X - targetX;
            lastDy = s.Y - targetY;
            // Offsets also go into the ring buffer that drawGraph draws.
            graphErrX[graphCt % graphErrX.Length] = lastDx;
            graphErrY[graphCt % graphErrY.Length] = lastDy;
            graphCt++;
            sumDx += lastDx;
            sumDy += lastDy;
            avgCt++;
            corrFrameCt++;
            lastCorrX = lastCorrY = 0;
            // All offsets since the last correction are averaged: with Images average 3 and
            // Correction 5, the fifth frame corrects with the mean of all five, because avgCt is
            // cleared only here.
            if (avgCt >= (int)numAverage.Value && corrFrameCt >= (int)numCorr.Value)
            {
                double dx = sumDx / avgCt, dy = sumDy / avgCt;
                sumDx = sumDy = 0;
                avgCt = 0;
                corrFrameCt = 0;
                bool ao = cbAO.Checked;
                // Aggressiveness is given in tenths, so 10 gives a factor of 1.0; the separate X
                // factor applies only to relays with the XY box checked.
                double agg = (double)(ao ? numAoAggress.Value : numRelayAggress.Value) / 10.0;
                double aggX = cbXY.Checked && !ao ? (double)numRelayAggressX.Value / 10.0 : agg;
                double tx, ty;
                // A correction is sent only when the mean offset is at least the relay-pixel
                // setting, guiding is neither suspended nor off for the sequence line, and the
                // calibration can be solved.
                if (Math.Sqrt(dx * dx + dy * dy) >= (double)settings.numRelayPixel.Value && !cbSuspendGuiding.Checked && !bgwNoGuiding &&
                    calcCorrection(ao ? calAO : calRelay, dx, dy, aggX, agg, out tx, out ty))
                {
                    sendCorrection(tx, ty, ao);
                    lastCorrX = tx;
                    lastCorrY = ty;
                    // Keeps the largest corrections by magnitude, with their signs.
                    if (Math.Abs(tx) > Math.Abs(Module1.maxCorrX)) Module1.maxCorrX = tx;
                    if (Math.Abs(ty) > Math.Abs(Module1.maxCorrY)) Module1.maxCorrY = ty;
                }
            }
            if (!cbFixGuideExposure.Checked && s.Peak > 0)
            {
                // Without a fixed exposure, the time is scaled so the peak approaches the work
                // ADU, kept between the minimum exposure and 10 s: at 2 s with work ADU 20000 and
                // peak 40000, t = 1 s.
                double t = guideExp * (double)settings.numWorkADU.Value / s.Peak;
                guideExp = Math.Max(guideExposure(), Math.Min(10.0, t));
            }
            sendReportProgress(worker, 24);
        }

        /// <summary>
        /// Keeps the guide field of the object (its frame and star pattern) in the guide star
        /// data folder, as the files Repos finds again (copyGuideData).
        /// </summary>
        private unsafe void keepGuideField()
        {
            // The folder is created when it is missing; TrimEnd removes the trailing backslash
            // first.
            Directory.CreateDirectory(Path.GetFullPath(guideDataPath).TrimEnd('\\'));
            List<StarMeasure> stars = findStars(guideMem, guideW, guideH);
            string name = guideDataPath + tObject.Text;
            // The light and then the dark are written through one image buffer of the guide
            // frame's size; the dark copy stops at the shorter array.
            CSBIGImg* img = CSBIGImg.Create();
            CSBIGImg.AllocateImageBuffer(img, guideH, guideW);
            for (int i = 0; i < guideMem.Length; i++) img->ImageData[i] = guideMem[i];
            CSBIGImg.SaveFITS(img, name + "_Light.fit", false);
            for (int i = 0; i < guideDark.Length && i < guideMem.Length; i++) img->ImageData[i] = guideDark[i];
            CSBIGImg.SaveFITS(img, name + "_Dark.fit", false);
            CSBIGImg.Free(img);
            List<string> lines = new List<string>();
            // The text holds the guide star's position first, then up to five stars as X Y Peak in
            // whole pixels, brightest first; repos reads this layout and skips the first line.
            lines.Add(guideStarX.ToString(CultureInfo.InvariantCulture) + " " + guideStarY.ToString(CultureInfo.InvariantCulture));
            for (int i = 0; i < Math.Min(5, stars.Count); i++)
                lines.Add(((int)Math.Round(stars[i].X)) + " " + ((int)Math.Round(stars[i].Y)) + " " + stars[i].Peak);
            File.WriteAllLines(name + ".txt", lines.ToArray());
            // copyGuideData runs only after all three files are written.
            copyGuideData();
        }

        /// <summary>
        /// Repos: finds the kept guide field again by its star pattern and moves the star back.
        /// </summary>
        private unsafe void repos(BackgroundWorker worker)
        {
            // The request is cleared first, so every return below leaves Repos idle.
            buttonRepos = false;
            camReposStatus = 0;
            string file = guideDataPath + "__Actual.txt";
            if (!File.Exists(file) || !relCalOk)
            {
                guideMessage = !relCalOk ? "Calibrate first!" : "No guide field kept for this object!";
                sendReportProgress(worker, 21);
                return;
            }
            string[] lines = File.ReadAllLines(file);
            // Reads up to five stars after the first line, which holds the guide star's position.
            int ctS = Math.Min(5, lines.Length - 1);
            _starStruct* kept = stackalloc _starStruct[5];
            for (int i = 0; i < ctS; i++)
            {
                string[] p = lines[i + 1].Split(' ');
                kept[i].X = int.Parse(p[0]);
                kept[i].Y = int.Parse(p[1]);
                kept[i].Value = int.Parse(p[2]);
            }
            List<StarMeasure> stars = findStars(guideMem, guideW, guideH);
            int ct = Math.Min(5, stars.Count);
            _starStruct* now = stackalloc _starStruct[5];
            for (int i = 0; i < ct; i++)
            {
                now[i].X = (int)Math.Round(stars[i].X);
                now[i].Y = (int)Math.Round(stars[i].Y);
                now[i].Value = stars[i].Peak;
            }
            double x = 0, y = 0;
            bool found = false;
            // A pattern needs at least two stars in both lists; a match gives the field's shift in
            // guider pixels.
            if (ctS >= 2 && ct >= 2)
            {
                getPattern(pattern, kept, ctS);
                found = patternStarMatchUnrotated(pattern, now, ctS, ct, &x, &y);
            }
            if (!found)
            {
                guideMessage = "Guide field not found!";
                sendReportProgress(worker, 21);
                return;
            }
            double tx, ty;
            // The shift is moved back with the relay calibration at full strength (factor 1).
            if (calcCorrection(calRelay, x, y, 1.0, 1.0, out tx, out ty))
                sendCorrection(tx, ty, false);
            guideMessage = "Guide field found, shifted by X " + x.ToString("0") + " Y " + y.ToString("0") + " pixels: moved back.";
            sendReportProgress(worker, 21);
        }

        /// <summary>
        /// Pos: moves the guide star to the position typed into the guider's box (X/Y) with the
        /// calibration, and shows the frame with the star in the position window.
        /// </summary>
        private void positionStar(BackgroundWorker worker)
        {
            double px, py;
            camPosStatus = 0;
            // The main box decides whether the main-camera part follows: a valid position
            // continues in state 6010; otherwise Pos ends after this guider frame.
            if (position(tPosMain.Text, out px, out py))
                camPosStatus = 6010;
            else
                buttonPos = false;
            List<StarMeasure> stars = findStars(guideMem, guideW, guideH);
            // From here on, px and py hold the guider box's position.
            if (!position(tPosGuide.Text, out px, out py) || stars.Count == 0 || !relCalOk)
            {
                guideMessage = !relCalOk ? "Calibrate first!" : stars.Count == 0 ? "No star found!" : "Illegal position!";
                sendReportProgress(worker, 21);
                return;
            }
            guideStar = stars[0];
            double tx, ty;
            // Removing the offset brings the brightest star to the typed place: a star at (110,
            // 95) with position (100, 100) gives an offset of (10, -5) to remove.
            if (calcCorrection(calRelay, guideStar.X - px, guideStar.Y - py, 1.0, 1.0, out tx, out ty))
                sendCorrection(tx, ty, false);
            sendReportProgress(worker, 27);
        }

        /// <summary>
        /// A position is "X/Y" in pixels, neither negative.
        /// </summary>
        private static bool position(string text, out double x, out double y)
        {
            // "100/200" gives 100 and 200; a missing or extra slash, text, or a negative value
            // gives false.
            string[] p = text.Split('/');
            x = y = 0;
            return p.Length == 2 && double.TryParse(p[0], out x) && double.TryParse(p[1], out y) && x >= 0 && y >= 0;
        }

        private ushort[] posMainMem;
        private StarMeasure posMainStar;

        /// <summary>
        /// Pos of the main camera: its brightest star moved to the main position, the offset
        /// converted to guider pixels by the ratio of the pixel sizes.
        /// </summary>
        private unsafe void positionMainStar(BackgroundWorker worker)
        {
            bool done;
            // Polled in state 6020 until the main frame is in.
            ushort err = takeFrame(camMain, ref posMainMem, out done);
            {
                int w = camMain.SubWin.width, h = camMain.SubWin.height;
                if (err == 0 && done)
                {
                    buttonPos = false;
                    camPosStatus = 0;
                    double px, py;
                    // The main position was already checked in state 6000, so its result is not
                    // tested again.
                    position(tPosMain.Text, out px, out py);
                    Point c = StarMeasure.Brightest(posMainMem, w, h, 8);
                    posMainStar = StarMeasure.Measure(posMainMem, w, h, c.X, c.Y, 10);
                    // When rbSeperateGuideCamera is unchecked and both readout tables exist,
                    // main-pixel offsets are converted by the ratio of pixel widths, so widths 10
                    // and 5 turn a 10-pixel main offset into 20 guider pixels; otherwise the ratio
                    // is 1.
                    double ratio = !rbSeperateGuideCamera.Checked && camMain.Info.mainChip.readoutInfo != null && camGuider.Info.guideChip.readoutInfo != null
                        ? camMain.Info.mainChip.readoutInfo[0].pixelWidth / camGuider.Info.guideChip.readoutInfo[0].pixelWidth : 1.0;
                    double tx, ty;
                    // Without a relay calibration, only the frame is shown.
                    if (relCalOk && calcCorrection(calRelay, (posMainStar.X - px) * ratio, (posMainStar.Y - py) * ratio, 1.0, 1.0, out tx, out ty))
                        sendCorrection(tx, ty, false);
                    sendReportProgress(worker, 28);
                }
            }
            if (err != 0)
            {
                camMain.shutDown();
                buttonPos = false;
                camPosStatus = 0;
                setGuiError(worker, err, "Pos exposure", bgwStatus);
            }
        }

        /// <summary>
        /// 20 the selected star, 21 a message, 22 a calibration frame, 23 calibration ended,
        /// 24 a guide frame, 25 guiding ended, 26 the star is lost, 27 a position frame.
        /// </summary>
        private void showGuiding(int msg)
        {
            switch (msg)
            {
                case 20:
                    lGuideStarPosition.Text = "X: " + lastGuideStarX + "  Y: " + lastGuideStarY;
                    showGuideBox();
                    saveIni();
                    break;
                case 21:
                    if (guideMessage != null)
                        msgWin.Display(guideMessage, true, false, false, 5);
                    break;
                case 22:
                    // Code 22 marks the running calibration button and shows the frame: the
                    // reference frame gets a box at the star, and later frames a vector from the
                    // start to the star's present place (drawVector1 for X moves, drawVector2 for
                    // Y).
                    bCalibrate.BackColor = calAo ? buttonBackColor : Color.YellowGreen;
                    bCalibrateAO.BackColor = calAo ? Color.YellowGreen : buttonBackColor;
                    guideWin.lSelectManually.Visible = false;
                    guideWin.Show();
                    displayCalibrate(guideW, guideH, camGuider.getWidthKorr(guideW), padded(), new bool[camGuider.getWidthKorr(guideW) * guideH], guideWin);
                    if (calStep == 0)
                        guideWin.drawStarRectangle((int)guideStarX, (int)guideStarY);
                    else if (calStep <= 2)
                        guideWin.drawVector1(new Point((int)guideStarX, (int)guideStarY), new Point((int)guideStar.X, (int)guideStar.Y));
                    else
                        guideWin.drawVector2(new Point((int)guideStarX, (int)guideStarY), new Point((int)guideStar.X, (int)guideStar.Y));
                    break;
                case 23:
                    bCalibrate.BackColor = buttonBackColor;
                    bCalibrateAO.BackColor = buttonBackColor;
                    if (guideMessage != null)
                        msgWin.Display(guideMessage, true, false, false, 5);
                    else
                    {
                        _calStruct c = calAo ? calAO : calRelay;
                        lGuideValue.Visible = true;
                        // Shown in px/step for AO and px/s for relays; the new calibration is
                        // saved to the ini.
                        lGuideValue.Text = "X " + c.PixelPerSecondX.ToString("0.00") + " Y " + c.PixelPerSecondY.ToString("0.00") + (calAo ? " px/step" : " px/s");
                        saveIni();
                    }
                    break;
                case 24:
                    // During manual calibration, code 24 only shows the frame in the calibrate
                    // window for the click.
                    if (camCalibrateStatus == 4001)
                    {
                        reposWin.lSelectManually.Visible = true;
                        reposWin.Show();
                        displayCalibrate(guideW, guideH, camGuider.getWidthKorr(guideW), padded(), new bool[camGuider.getWidthKorr(guideW) * guideH], reposWin);
                        break;
                    }
                    bGuide.BackColor = Color.YellowGreen;
                    showGuideBox();
                    lActualCorrX.Visible = lActualCorrY.Visible = lMaxCorrX.Visible = lMaxCorrY.Visible = lAvgX.Visible = lAvgY.Visible = true;
                    lAoX.Visible = lAoY.Visible = lGuideValue.Visible = lExpTime.Visible = lHz.Visible = true;
                    lActualCorrX.Text = "Actual X:  " + lastCorrX.ToString("0.00");
                    lActualCorrY.Text = "Y:  " + lastCorrY.ToString("0.00");
                    lMaxCorrX.Text = "Maxim X:  " + Module1.maxCorrX.ToString("0.00");
                    lMaxCorrY.Text = "Y:  " + Module1.maxCorrY.ToString("0.00");
                    lAvgX.Text = "Averg X:  " + lastDx.ToString("0.00");
                    lAvgY.Text = "Y:  " + lastDy.ToString("0.00");
                    lAoX.Text = "AO-X:  " + camGuider.Ao.percentX + "%";
                    lAoY.Text = "Y:  " + camGuider.Ao.percentY + "%";
                    lGuideValue.Text = guideStar.Peak.ToString();
                    lExpTime.Text = guideExp.ToString("0.00") + " s";
                    lHz.Text = guideHz.ToString("0.00") + " Hz";
                    bXp.BackColor = bgwRelStateXp ? Color.YellowGreen : buttonBackColor;
                    bXm.BackColor = bgwRelStateXm ? Color.YellowGreen : buttonBackColor;
                    bYp.BackColor = bgwRelStateYp ? Color.YellowGreen : buttonBackColor;
                    bYm.BackColor = bgwRelStateYm ? Color.YellowGreen : buttonBackColor;
                    break;
                case 25:
                    bGuide.BackColor = buttonBackColor;
                    break;
                case 26:
                    if (cbAudioAlarm.Checked && alarmSound != null)
                    {
                        // Errors from playing the alarm are ignored, so the loss message is still
                        // shown.
                        try { alarmSound.Play(); }
                        catch (Exception) { }
                    }
                    lGuideValue.Visible = true;
                    lGuideValue.Text = "Star lost!";
                    break;
                case 27:
                    reposWin.lSelectManually.Visible = false;
                    reposWin.Show();
                    displayCalibrate(guideW, guideH, camGuider.getWidthKorr(guideW), padded(), new bool[camGuider.getWidthKorr(guideW) * guideH], reposWin);
                    reposWin.drawStarRectangle((int)guideStar.X, (int)guideStar.Y);
                    break;
                case 28:
                    guideWin.lSelectManually.Visible = false;
                    guideWin.Show();
                    // Main-camera frames are shown unpadded, at the sub-window width.
                    displayCalibrate(camMain.SubWin.width, camMain.SubWin.height, camMain.SubWin.width, posMainMem, new bool[posMainMem.Length], guideWin);
                    guideWin.drawStarRectangle((int)posMainStar.X, (int)posMainStar.Y);
                    break;
            }
        }

        /// <summary>The guide frame with rows padded to a multiple of four pixels.</summary>
        private ushort[] padded()
        {
            int wk = camGuider.getWidthKorr(guideW);
            // Rows are copied to the corrected width, and the extra pixels at each row's end stay
            // 0.
            ushort[] p = new ushort[wk * guideH];
            for (int y = 0; y < guideH; y++)
                Array.Copy(guideMem, y * guideW, p, y * wk, guideW);
            return p;
        }

        /// <summary>
        /// The guide star's box (12 to 32 pixels) zoomed 2x in the guide display, with the
        /// guider brightness.
        /// </summary>
        private unsafe void showGuideBox()
        {
            int box = boxSize();
            initDisplayZoomGuiding(box, box);
            ushort[] z = new ushort[widthGuide * heightGuide];
            // Each source pixel fills 2 x 2 display pixels around the star, and pixels outside the
            // frame are 0: with box 16 and the star at (5, 5), cx = -3, so the first six display
            // columns are blank.
            int cx = (int)Math.Round(guideStar.X) - box / 2, cy = (int)Math.Round(guideStar.Y) - box / 2;
            for (int y = 0; y < heightGuide; y++)
                for (int x = 0; x < widthGuide; x++)
                {
                    int sx = cx + x / 2, sy = cy + y / 2;
                    z[y * widthGuide + x] = sx >= 0 && sy >= 0 && sx < guideW && sy < guideH ? guideMem[sy * guideW + sx] : (ushort)0;
                }
            dfunc->width = widthGuide;
            dfunc->widthKorr = widthGuide;
            dfunc->height = heightGuide;
            // The clip level set by the plus and minus buttons controls the brightness.
            dfunc->clipLevel = dfunc_guideClip;
            dfunc->normalBirghtness = 2;
            Module1.logStretch(dfunc, aptGuide, bytesGuide, z, new bool[z.Length], histo16bitGuide, null);
            bmpDataGuide = bmpGuide.LockBits(recGuide, System.Drawing.Imaging.ImageLockMode.WriteOnly, bmpGuide.PixelFormat);
            ptrGuide = bmpDataGuide.Scan0;
            System.Runtime.InteropServices.Marshal.Copy(aptGuide, 0, ptrGuide, bytesGuide);
            bmpGuide.UnlockBits(bmpDataGuide);
            Module1.showCopy(pbGuideDisplay, bmpGuide);
        }
    }
}

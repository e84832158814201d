/*
 * Handles the main window's clicks and value changes. The side-window handlers open a window and
 * pump messages until that window clears its waitFlags entry or the application closes, then save
 * the ini. Guide and Repos clicks only set request flags that the background engine picks up on
 * its next pass. The guide error graph is drawn from a ring buffer, the filter symbols are
 * redrawn, and star-pattern vectors are built and compared against a pattern within fixed length
 * and angle tolerances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SC11
{
    public partial class mainWin : Form
    {
        //***********************************************************
        // windows opened from the main window
        //***********************************************************

        private unsafe void bSettings_Click(object sender, EventArgs e)
        {
            // Index 1 belongs to the settings window, which must clear it when it is done;
            // DoEvents keeps the UI responsive meanwhile.
            waitFlags[1] = true;
            settings.Show();
            while (waitFlags[1] && !Module1.wincloseFlag)
                Application.DoEvents();
            // Makes the guide engine re-read its exposure before its next guide frame.
            bgwGuideConditionChanged = true;
            saveIni();
        }

        private unsafe void bOptions_Click(object sender, EventArgs e)
        {
            // Same wait, using index 0 for the options window; only the ini is saved.
            waitFlags[0] = true;
            options.Show();
            while (waitFlags[0] && !Module1.wincloseFlag)
                Application.DoEvents();
            saveIni();
        }

        private void bSetWorkingPath_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = lWorkingPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                lWorkingPath.Text = folderBrowserDialog1.SelectedPath;
                saveIni();
            }
        }

        private unsafe void lGuideStarPosition_Click(object sender, EventArgs e)
        {
            guideStarEnter.lastX = lastGuideStarX;
            guideStarEnter.lastY = lastGuideStarY;
            // Index 3 is the guide-star entry window, pre-filled with the last position.
            waitFlags[3] = true;
            guideStarEnter.Show();
            // Mono keeps the mouse on the label whose click opened the window
            lGuideStarPosition.Capture = false;
            while (waitFlags[3] && !Module1.wincloseFlag)
                Application.DoEvents();
            // After the window clears its flag, its X and Y become the guide star and are marked
            // as selected, so guiding can start without a Select Star frame.
            lastGuideStarX = (int)guideStarEnter.numGuideEnterX.Value;
            lastGuideStarY = (int)guideStarEnter.numGuideEnterY.Value;
            guideStarX = guideStar.X = lastGuideStarX;
            guideStarY = guideStar.Y = lastGuideStarY;
            guideStarSelected = true;
            lGuideStarPosition.Text = "X: " + lastGuideStarX + "  Y: " + lastGuideStarY;
            bgwGuideConditionChanged = true;
            saveIni();
        }

        //***********************************************************
        // values kept in the ini
        //***********************************************************

        private void numRelayAggress_ValueChanged(object sender, EventArgs e)
        {
            // These handlers only persist the new value; the engine reads the controls directly
            // when it next uses them.
            saveIni();
        }

        private void numRelayAggressX_ValueChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void numAoAggress_ValueChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void numAverage_ValueChanged(object sender, EventArgs e)
        {
            // A change in averaging also marks the guide conditions as changed.
            bgwGuideConditionChanged = true;
            saveIni();
        }

        private void numCorr_ValueChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void numCalX_ValueChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void numCalY_ValueChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void numCalExpTime_ValueChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void cbGuiderBin_CheckedChanged(object sender, EventArgs e)
        {
            bgwGuideConditionChanged = true;
            saveIni();
        }

        private void cbTarget_CheckedChanged(object sender, EventArgs e)
        {
            bTarget.Enabled = cbTarget.Checked;
        }

        private void cbAO_CheckedChanged(object sender, EventArgs e)
        {
            // AO calibration is offered only while connected and when rbWithoutGuide is not
            // checked.
            if (Module1.connectFlag && !rbWithoutGuide.Checked)
                bCalibrateAO.Enabled = cbAO.Checked;
            bgwGuideConditionChanged = true;
            saveIni();
        }

        private void tMinExpTime_Leave(object sender, EventArgs e)
        {
            double d;
            // Unparsable values, or values outside 0.01 to 3600, are rejected and focus returns to
            // the box; the ini is saved only for a valid value.
            if (!double.TryParse(tMinExpTime.Text, out d) || d < 0.01 || d > 3600)
            {
                msgWin.Display("Illegal exposure time! Check range 0.01 to 3600", true, false, true, 0);
                tMinExpTime.Focus();
                return;
            }
            saveIni();
        }

        /// <summary>
        /// A position that position() refuses is reported and the box focused.
        /// </summary>
        private bool checkPosition(TextBox t)
        {
            double x, y;
            // For example, "100/200" passes while "100,200" or "-5/3" fail; on a failure the box
            // keeps the focus and the caller does not save.
            if (!position(t.Text, out x, out y))
            {
                msgWin.Display("Illegal position! Enter X/Y, e.g. 100/200", true, false, true, 0);
                t.Focus();
                return false;
            }
            return true;
        }

        private void tPosMain_Leave(object sender, EventArgs e)
        {
            if (checkPosition(tPosMain)) saveIni();
        }

        private void tPosGuide_Leave(object sender, EventArgs e)
        {
            if (checkPosition(tPosGuide)) saveIni();
        }

        //***********************************************************
        // buttons that hand a request to the engine
        //***********************************************************

        private void bGuide_Click(object sender, EventArgs e)
        {
            // A second click while guiding sets guidingBreak, which the engine sees on its next
            // pass. Starting requires every listed engine job to be idle; otherwise the click does
            // nothing.
            if (buttonGuide)
            {
                guidingBreak = true;
                buttonGuide = false;
            }
            else if (camFocusStatus == 0 && camGuiderStatus == 0 && camCalibrateStatus == 0 &&
                     camSelectStarStatus == 0 && camReposStatus == 0 && camTargetStatus == 0 && camPosStatus == 0)
            {
                guidingBreak = false;
                buttonGuide = true;
            }
        }

        private void bRepos_Click(object sender, EventArgs e)
        {
            // A second click cancels. Starting requires the main camera and the listed guider jobs
            // to be idle; auto-refind in guideFrame sets the flag directly instead.
            if (buttonRepos)
            {
                buttonRepos = false;
            }
            else if (camMainStatus == 0 && camFocusStatus == 0 && camGuiderStatus == 0 && camCalibrateStatus == 0 &&
                     camSelectStarStatus == 0 && camReposStatus == 0 && camTargetStatus == 0)
            {
                buttonRepos = true;
            }
        }

        private void bGuiderBrightnessPlus_Click(object sender, EventArgs e)
        {
            // The plus button doubles the clip level and the minus button halves it: from 500,
            // plus gives 1000, 2000, 4000, 8000, 16000 and then stops; minus gives 250, 125, 62,
            // 31, 15, 7, 3, 1 in integer steps.
            if (dfunc_guideClip < 10000) dfunc_guideClip = dfunc_guideClip * 2;
            lGuideBrightness.Text = dfunc_guideClip.ToString();
        }

        private void bGuiderBrightnessMinus_Click(object sender, EventArgs e)
        {
            if (dfunc_guideClip > 2) dfunc_guideClip = dfunc_guideClip / 2;
            lGuideBrightness.Text = dfunc_guideClip.ToString();
        }

        /// <summary>
        /// Clip level of the zoomed guide display, used by showGuideBox.
        /// </summary>
        private int dfunc_guideClip = 500;

        //***********************************************************
        // windows of the engine's jobs
        //***********************************************************

        private void initFocusWin(bool guider, bool target)
        {
            // Target uses its own window and keeps the focus graph; a focus run clears the graph
            // and its history.
            FocusWin fw = target ? fwTarget : (guider ? focusWindow1 : focusWindow);
            fw.Show();
            if (!target)
            {
                initFgraph(guider);
                focusGraphFwhm.Clear();
                focusGraphValue.Clear();
            }
            focusExpTime = (double)fw.numExpTime.Value;
            // Clearing the sums makes the first plotted point an average of new frames only.
            afToAverage = 0;
            afValAverage = 0;
            afFwhmAverage = 0;
            afFwhmXAverage = 0;
            afFwhmYAverage = 0;
            afAverageCt = 0;
            afStep = 0;
            afMode = 0;
        }

        private void initPosWin()
        {
            // guideWin shows the main camera's Pos frame and reposWin the guider's (showGuiding
            // codes 28 and 27).
            guideWin.Text = "Position Main";
            guideWin.Show();
        }

        private void initPosWin1()
        {
            reposWin.Text = "Position Guider";
            reposWin.Show();
        }

        /// <summary>
        /// Draws the last guide errors, X red and Y blue, around the middle line; one pixel
        /// of height is a tenth of a pixel of error.
        /// </summary>
        private void drawGraph()
        {
            // graphBusy skips a call that arrives while a draw is under way.
            if (graphBusy || bmGraph == null)
                return;
            graphBusy = true;
            int w = bmGraph.Width, h = bmGraph.Height;
            using (Graphics g = Graphics.FromImage(bmGraph))
            {
                g.Clear(Color.Black);
                g.DrawLine(Pens.Gray, 0, h / 2, w, h / 2);
                // Draws at most as many points as the bitmap is wide, the buffer holds, and
                // samples exist.
                int n = Math.Min(graphCt, Math.Min(w, graphErrX.Length));
                for (int i = 1; i < n; i++)
                {
                    // The ring buffer maps to the screen like this: with 500 entries, graphCt 503
                    // and width 300, n = 300; the first segment joins indices 203 and 204, and the
                    // last ends at index 2, the newest sample, at the right edge.
                    int a = (graphCt - n + i - 1) % graphErrX.Length, b = (graphCt - n + i) % graphErrX.Length;
                    int x0 = w - n + i - 1, x1 = w - n + i;
                    // Ten pixels of height per pixel of error, with positive errors above the
                    // middle line.
                    g.DrawLine(Pens.Red, x0, (int)(h / 2 - graphErrX[a] * 10), x1, (int)(h / 2 - graphErrX[b] * 10));
                    g.DrawLine(Pens.DeepSkyBlue, x0, (int)(h / 2 - graphErrY[a] * 10), x1, (int)(h / 2 - graphErrY[b] * 10));
                }
            }
            gGraph.DrawImageUnscaled(bmGraph, 0, 0);
            graphBusy = false;
        }

        private unsafe void drawAllFilterImages()
        {
            PictureBox[] set = { setFilterWindow.pbFilterImage1, setFilterWindow.pbFilterImage2, setFilterWindow.pbFilterImage3,
                setFilterWindow.pbFilterImage4, setFilterWindow.pbFilterImage5, setFilterWindow.pbFilterImage6,
                setFilterWindow.pbFilterImage7, setFilterWindow.pbFilterImage8, setFilterWindow.pbFilterImage9,
                setFilterWindow.pbFilterImage10 };
            PictureBox[] sel = { selectColor.pbFilterImage1, selectColor.pbFilterImage2, selectColor.pbFilterImage3,
                selectColor.pbFilterImage4, selectColor.pbFilterImage5, selectColor.pbFilterImage6,
                selectColor.pbFilterImage7, selectColor.pbFilterImage8, selectColor.pbFilterImage9,
                selectColor.pbFilterImage10 };
            for (int i = 0; i < 10; i++)
            {
                setFilterWindow.drawFilter(set[i], filterSymbols[i]);
                setFilterWindow.drawFilter(sel[i], filterSymbols[i]);
            }
            // The main window's filter picture is drawn only when a filter wheel is chosen (index
            // above 0), with the wheel position clamped to 0..9.
            if (cbFilterWheel.SelectedIndex > 0)
                setFilterWindow.drawFilter(pbFilterImage, filterSymbols[Math.Max(0, Math.Min(9, *filterPos))]);
        }

        //***********************************************************
        // star patterns
        //***********************************************************

        /// <summary>
        /// The pattern of star s0 with two neighbours: the distances and directions to s1 and s2
        /// and the angle between them.
        /// </summary>
        private _PatternVector calculatePatternVector(_starStruct s0, _starStruct s1, _starStruct s2)
        {
            _PatternVector p = new _PatternVector();
            p.X = s0.X;
            p.Y = s0.Y;
            p.Value = s0.Value;
            // Differences are converted to double before squaring, so the products cannot overflow
            // int.
            p.length1 = Math.Sqrt((double)(s1.X - s0.X) * (s1.X - s0.X) + (double)(s1.Y - s0.Y) * (s1.Y - s0.Y));
            p.length2 = Math.Sqrt((double)(s2.X - s0.X) * (s2.X - s0.X) + (double)(s2.Y - s0.Y) * (s2.Y - s0.Y));
            // Directions are Atan2 angles in degrees, from -180 to 180, measured in the frame's
            // own axes.
            p.angle1 = Math.Atan2(s1.Y - s0.Y, s1.X - s0.X) * 180.0 / Math.PI;
            p.angle2 = Math.Atan2(s2.Y - s0.Y, s2.X - s0.X) * 180.0 / Math.PI;
            // The angle between the two neighbours as seen from s0: with s1 at 170 degrees and s2
            // at -170, angleDiff gives -340 + 360 = 20.
            p.angle = angleDiff(p.angle2, p.angle1);
            return p;
        }

        private static double angleDiff(double a, double b)
        {
            // Wraps the difference into -180 to 180: 170 - (-170) = 340 becomes -20.
            double d = a - b;
            while (d > 180.0) d -= 360.0;
            while (d < -180.0) d += 360.0;
            return d;
        }

        /// <summary>
        /// Each vector may differ from the pattern's by up to 3 pixels in length and 3 degrees in
        /// direction.
        /// </summary>
        private const double patternLengthTolerance = 3.0;
        private const double patternAngleTolerance = 3.0;

        /// <summary>
        /// Two stars match the pattern when s0's distance and direction to s1 agree with the
        /// pattern's first vector; the shift of s0 from the pattern's star goes to x and y.
        /// </summary>
        private unsafe bool pattern2StarCheck(_PatternVector p, _starStruct s0, _starStruct s1, _starStruct s2, double* x, double* y)
        {
            _PatternVector n = calculatePatternVector(s0, s1, s1);
            // A pattern whose first length is 0 never matches; on a match, x and y receive the new
            // position minus the pattern's star.
            if (p.length1 == 0 || Math.Abs(n.length1 - p.length1) > patternLengthTolerance ||
                Math.Abs(angleDiff(n.angle1, p.angle1)) > patternAngleTolerance)
                return false;
            *x = s0.X - p.X;
            *y = s0.Y - p.Y;
            return true;
        }

        /// <summary>
        /// Three stars match when both vectors of s0 agree with the pattern's in length and
        /// direction; the shift of s0 from the pattern's star goes to x and y.
        /// </summary>
        private unsafe bool pattern3StarCheck(_PatternVector p, _starStruct s0, _starStruct s1, _starStruct s2, double* x, double* y)
        {
            _PatternVector n = calculatePatternVector(s0, s1, s2);
            // Both pattern lengths must be non-zero and both vectors within tolerance: a kept
            // length of 50 accepts 51.5 but not 53.5.
            if (p.length1 == 0 || p.length2 == 0 ||
                Math.Abs(n.length1 - p.length1) > patternLengthTolerance || Math.Abs(n.length2 - p.length2) > patternLengthTolerance ||
                Math.Abs(angleDiff(n.angle1, p.angle1)) > patternAngleTolerance || Math.Abs(angleDiff(n.angle2, p.angle2)) > patternAngleTolerance)
                return false;
            *x = s0.X - p.X;
            *y = s0.Y - p.Y;
            return true;
        }
    }
}

/*
 * Exercises guiding on a connected simulated guider: star selection, automatic and manual
 * calibration, guiding that pulls back a shift put into the simulation, guiding during a main
 * exposure, suspension, finding the kept field again with Repos, moving the star to typed
 * coordinates with Pos, and the star pattern matching that finds a field's shift. The helpers
 * connected, selectStar and calibrate are called in that order by the tests that use them. Shifts
 * are made by changing the guider camera's SimulationOffsetX and SimulationOffsetY between frames.
 * The pattern test binds two private window methods through delegates declared at the end of the
 * class.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static SC11.Tests.TestSupport;

namespace SC11.Tests
{
    [Collection("Program")]
    public class GuideTests
    {
        /// <summary>
        /// Every guide test starts from this connected window, with a 0.5 minimum guide exposure,
        /// cbFixGuideExposure ticked and the object name Field; the caller closes it.
        /// </summary>
        internal static mainWin connected()
        {
            mainWin w = StartConnected(FreshFolder());
            Get<TextBox>(w, "tMinExpTime").Text = "0.5";
            Get<CheckBox>(w, "cbFixGuideExposure").Checked = true;
            Get<TextBox>(w, "tObject").Text = "Field";
            return w;
        }

        internal static void selectStar(mainWin w)
        {
            PictureBox display = Get<PictureBox>(w, "pbGuideDisplay");
            // The image from before the click is kept so the wait can tell a newly drawn display
            // from the old one.
            System.Drawing.Image before = display.Image;
            Click(w, "bSelectGuideStar_Click");
            // the star is shown when the window has taken the engine's report
            Assert.True(PumpUntil(() => !Get<bool>(w, "buttonSelectStar") && display.Image != before, 10));
        }

        internal static void calibrate(mainWin w)
        {
            Get<NumericUpDown>(w, "numCalX").Value = 3;
            Get<NumericUpDown>(w, "numCalY").Value = 3;
            Click(w, "bCalibrate_Click");
            // Calibration counts as finished only when its status is back to 0 and its button flag
            // is off, with a limit of 30.
            Assert.True(PumpUntil(() => Get<int>(w, "camCalibrateStatus") == 0 && !Get<bool>(w, "buttonCalibrate"), 30));
        }

        [Fact]
        public void SelectStarTakesTheBrightestStarOfAGuiderFrame()
        {
            mainWin w = connected();
            try
            {
                selectStar(w);
                // The label reads like "X: 328  Y: 247"; splitting on "X: " and "  Y: " with empty
                // entries removed leaves just the two numbers.
                string[] xy = Get<Label>(w, "lGuideStarPosition").Text.Split(new[] { "X: ", "  Y: " }, StringSplitOptions.RemoveEmptyEntries);
                // The brightest star must lie at 328/247, give or take one pixel on each axis.
                Assert.InRange(int.Parse(xy[0]), 327, 329);
                Assert.InRange(int.Parse(xy[1]), 246, 248);
                Assert.NotNull(Get<PictureBox>(w, "pbGuideDisplay").Image);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void ManualCalibrationWaitsForTheStarClickedInItsWindow()
        {
            mainWin w = connected();
            try
            {
                selectStar(w);
                Get<CheckBox>(w, "cbManual").Checked = true;
                Get<NumericUpDown>(w, "numCalX").Value = 3;
                Get<NumericUpDown>(w, "numCalY").Value = 3;
                Click(w, "bCalibrate_Click");
                Guide window = Get<Guide>(w, "reposWin");
                Assert.True(PumpUntil(() => window.Selecting && window.Visible, 30));
                // a drag past the picture's top-left corner reads its first pixel
                Call(window, "pbGuide_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, -5, -5, 0));
                // Both negative coordinates are brought to 0, so the title shows X 0 and Y 0.
                Assert.StartsWith("Select Star: X: 0   Y: 0", window.Text);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void CalibrationYieldsTheRatesAndGuidingPullsBackAShift()
        {
            mainWin w = connected();
            try
            {
                selectStar(w);
                calibrate(w);
                Assert.True(Get<bool>(w, "relCalOk"));
                _calStruct cal = Get<_calStruct>(w, "calRelay");
                // the simulated mount moves the star a pixel a second of pulse
                Assert.InRange(cal.PixelPerSecondX, 0.85, 1.15);
                Assert.InRange(cal.PixelPerSecondY, 0.85, 1.15);
                // The +X and +Y calibration steps must each have moved the star about one pixel
                // along their own axis.
                Assert.InRange(cal.XPlus.DeltaX, 0.85, 1.15);
                Assert.InRange(cal.YPlus.DeltaY, 0.85, 1.15);

                Get<NumericUpDown>(w, "numAverage").Value = 1;
                Click(w, "bGuide_Click");
                // Guiding counts as running once camGuiderStatus is 2000 and more than two graph
                // points exist.
                Assert.True(PumpUntil(() => Get<int>(w, "camGuiderStatus") == 2000 && Get<int>(w, "graphCt") > 2, 20));
                // A shift of +4 in X and -3 in Y goes into the simulation; a new frame must first
                // show it (|lastDx| > 2), and the corrections must then bring both offsets under
                // 0.6 pixel.
                Get<Camera>(w, "camGuider").SimulationOffsetX += 4;
                Get<Camera>(w, "camGuider").SimulationOffsetY -= 3;
                int start = Get<int>(w, "graphCt");
                Assert.True(PumpUntil(() => Get<int>(w, "graphCt") > start && Math.Abs(Get<double>(w, "lastDx")) > 2, 10), "the shift is seen");
                Assert.True(PumpUntil(() => Math.Abs(Get<double>(w, "lastDx")) < 0.6 && Math.Abs(Get<double>(w, "lastDy")) < 0.6, 20), "and pulled back");
                Assert.NotEqual(0.0, Module1.maxCorrX);

                // the main camera exposes while guiding goes on
                Get<TextBox>(w, "tExposure").Text = "2";
                Click(w, "bExposure_Click");
                // This is checked right after the click, so the exposure must start at once rather
                // than wait for guiding to stop.
                Assert.True(Get<bool>(w, "buttonImaging"), "an exposure starts while guiding");
                start = Get<int>(w, "graphCt");
                Assert.True(PumpUntil(() => !Get<bool>(w, "buttonImaging"), 20));
                // More than two new guide points during the 2 s exposure, with the guider status
                // still 2000, show that guiding went on alongside it.
                Assert.True(Get<int>(w, "graphCt") > start + 2 && Get<int>(w, "camGuiderStatus") == 2000, "guided during the exposure");

                Get<CheckBox>(w, "cbSuspendGuiding").Checked = true;
                Get<Camera>(w, "camGuider").SimulationOffsetX += 3;
                start = Get<int>(w, "graphCt");
                Assert.True(PumpUntil(() => Get<int>(w, "graphCt") > start + 3, 15));
                // With guiding suspended, the +3 shift is still in lastDx after more than three
                // new frames.
                Assert.True(Get<double>(w, "lastDx") > 2, "suspended: no correction");
            }
            finally { w.Close(); }
        }

        [Fact]
        public void ReposFindsTheKeptGuideFieldAfterAShift()
        {
            mainWin w = connected();
            try
            {
                selectStar(w);
                calibrate(w);
                // the field is kept when guiding starts
                Click(w, "bGuide_Click");
                Assert.True(PumpUntil(() => Get<int>(w, "camGuiderStatus") == 2000, 20));
                // Guiding is stopped again before the field moves, so Repos has only the kept
                // field to go by.
                Click(w, "bGuide_Click");
                Assert.True(PumpUntil(() => Get<int>(w, "camGuiderStatus") == 0, 10));
                // The field moves by 7 in X and 5 in Y while nothing guides, and the answerer set
                // up before the click catches the Repos message.
                Get<Camera>(w, "camGuider").SimulationOffsetX += 7;
                Get<Camera>(w, "camGuider").SimulationOffsetY += 5;
                Func<string> message = AnswerMessage(Get<MsgWin>(w, "msgWin"));
                Click(w, "bRepos_Click");
                Assert.True(PumpUntil(() => message() != null, 10));
                Assert.StartsWith("Guide field found", message());
            }
            finally { w.Close(); }
        }

        [Fact]
        public void PosMovesTheGuideStarToTheTypedPosition()
        {
            mainWin w = connected();
            try
            {
                selectStar(w);
                calibrate(w);
                // Pos is clicked only once the calibration's pulses have finished.
                Assert.True(PumpUntil(() => !(bool)Call(w, "pulsing"), 15));
                // The guide target is typed as X/Y, here 300/230, and the main position is left
                // empty.
                Get<TextBox>(w, "tPosGuide").Text = "300/230";
                Get<TextBox>(w, "tPosMain").Text = "";
                Click(w, "bPos_Click");
                Assert.True(PumpUntil(() => Get<int>(w, "camPosStatus") == 0 && !Get<bool>(w, "buttonPos"), 15));
                Assert.True(PumpUntil(() => !(bool)Call(w, "pulsing"), 40));
                // After the move, a new star selection reads where the star now sits.
                selectStar(w);
                string[] xy = Get<Label>(w, "lGuideStarPosition").Text.Split(new[] { "X: ", "  Y: " }, StringSplitOptions.RemoveEmptyEntries);
                Assert.InRange(int.Parse(xy[0]), 297, 307); // the simulated sky drifts 0.05 px/s in X
                Assert.InRange(int.Parse(xy[1]), 228, 232);
            }
            finally { w.Close(); }
        }

        [Fact]
        public unsafe void StarPatternsMatchAShiftedFieldWithTwoOrThreeStars()
        {
            FreshFolder();
            mainWin w = StartProgram();
            try
            {
                // Five slots each, of which four are used; the stars are raw pointers because the
                // bound methods take _starStruct*.
                _starStruct* kept = stackalloc _starStruct[5];
                _starStruct* now = stackalloc _starStruct[5];
                int[,] pos = { { 100, 100 }, { 150, 120 }, { 80, 170 }, { 200, 60 } };
                // Star i lands in now at (i + 1) % 4: kept[0] at (100, 100) becomes now[1] at
                // (107, 95), and kept[3] at (200, 60) becomes now[0] at (207, 55). The kept stars
                // get the falling values 1000, 999, 998 and 997.
                for (int i = 0; i < 4; i++)
                {
                    kept[i].X = pos[i, 0]; kept[i].Y = pos[i, 1]; kept[i].Value = 1000 - i;
                    // seen shifted by (7, -5) and in another order, one star missing
                    now[(i + 1) % 4].X = pos[i, 0] + 7; now[(i + 1) % 4].Y = pos[i, 1] - 5;
                }
                var pattern = new _PatternVector[5, 6];
                // The delegates bind the window's getPattern and patternStarMatchUnrotated by name
                // to the already started window.
                var getPattern = (GetPattern)Delegate.CreateDelegate(typeof(GetPattern), w, "getPattern");
                var match = (Match)Delegate.CreateDelegate(typeof(Match), w, "patternStarMatchUnrotated");
                getPattern(pattern, kept, 4);
                double x = 0, y = 0;
                // Matching is given the 4 seen stars and a count of 3, and must return the exact
                // shift (7, -5) through x and y.
                bool found = match(pattern, now, 4, 3, &x, &y);
                Assert.True(found);
                Assert.Equal(7.0, x);
                Assert.Equal(-5.0, y);

                // two stars: only their distance and direction
                getPattern(pattern, kept, 2);
                // now + 1 starts the two-star list at now[1] and now[2], which are kept[0] and
                // kept[1] shifted by (7, -5).
                found = match(pattern, now + 1, 2, 2, &x, &y);
                Assert.True(found);
                Assert.Equal(7.0, x);

                // a field of other distances does not match
                now[1].X += 20;
                // With now[1] moved 20 in X and now[2] moved 15 in Y, their distances to the other
                // stars no longer fit the four-star pattern.
                now[2].Y += 15;
                getPattern(pattern, kept, 4);
                Assert.False(match(pattern, now, 4, 3, &x, &y));
            }
            finally { w.Close(); }
        }

        /// <summary>
        /// These parameter lists must match the private methods bound in the pattern test for
        /// CreateDelegate to succeed.
        /// </summary>
        private unsafe delegate void GetPattern(_PatternVector[,] pV, _starStruct* ss, int ct);
        private unsafe delegate bool Match(_PatternVector[,] pSrc, _starStruct* ss, int ctS, int ct, double* x, double* y);
    }
}

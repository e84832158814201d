/*
 * Runs the focus and target modes on a connected simulated camera, each of them started and
 * stopped by a second click on its button. The checks cover the measured star width, the subframe
 * size during focusing and the crosshair drawn on guider frames.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static SC11.Tests.TestSupport;

namespace SC11.Tests
{
    [Collection("Program")]
    public class FocusTests
    {
        [Fact]
        public void FocusMeasuresTheStarEachFrameUntilClickedAgain()
        {
            mainWin w = StartConnected(FreshFolder());
            try
            {
                Get<NumericUpDown>(w, "numAverage").Value = 1;
                FocusWin fw = Get<FocusWin>(w, "focusWindow");
                fw.numExpTime.Value = 0.2m;
                Click(w, "bFocus_Click");
                Assert.True(fw.Visible);
                var values = Get<System.Collections.Generic.List<double>>(w, "focusGraphFwhm");
                Assert.True(PumpUntil(() => values.Count >= 3, 20));
                Assert.InRange(values[values.Count - 1], 2.5, 3.8);
                // While focusing, the main camera reads a 64-pixel-wide subframe shown in a
                // 128-pixel-wide box; stopping brings back the full 1536 width.
                Assert.Equal(64, Get<Camera>(w, "camMain").SubWin.width);
                Assert.Equal(128, fw.pbFocus.Width);
                Click(w, "bFocus_Click");
                Assert.True(PumpUntil(() => Get<int>(w, "camFocusStatus") == 0, 5));
                Assert.Equal(1536, Get<Camera>(w, "camMain").SubWin.width);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void TargetShowsGuiderFramesWithTheCrossHair()
        {
            mainWin w = StartConnected(FreshFolder());
            try
            {
                Get<CheckBox>(w, "cbTarget").Checked = true;
                FocusWin target = Get<FocusWin>(w, "fwTarget");
                target.numExpTime.Value = 0.2m;
                Click(w, "bTarget_Click");
                Assert.True(PumpUntil(() => target.pbFocus.Image != null, 10));
                Assert.Equal(656, target.pbFocus.Width);
                using (var b = new System.Drawing.Bitmap(target.pbFocus.Image))
                    Assert.Equal(255, b.GetPixel(10, 494 / 2).G);
                Click(w, "bTarget_Click");
                Assert.True(PumpUntil(() => Get<int>(w, "camFocusStatus") == 0, 5));
            }
            finally { w.Close(); }
        }
    }
}

/*
 * Drives the filter wheel and the sequence window on the simulated camera. connected ticks
 * simulation, picks a filter wheel and a working path, and then connects. line fills one sequence
 * line through controls named after its position. order turns the steps built by getSequenceData
 * into a string of the lines' 1-based positions. Windows that open during a click are answered by
 * timers started before it.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SC11.Tests.TestSupport;

namespace SC11.Tests
{
    [Collection("Program")]
    public class SequenceTests
    {
        private static mainWin connected(string dir, int filterWheel)
        {
            mainWin w = StartProgram();
            Get<CheckBox>(w, "cbSimulate").Checked = true;
            Get<ComboBox>(w, "cbFilterWheel").SelectedIndex = filterWheel;
            Get<Label>(w, "lWorkingPath").Text = dir;
            Click(w, "bConnect_Click");
            return w;
        }

        /// <summary>Sets a line of the sequence window as a user does.</summary>
        private static void line(Sequence s, int n, string type, string exposure, int count, string name, int filter)
        {
            Get<CheckBox>(s, "cbSequ" + n).Checked = true;
            Get<RadioButton>(s, "rb" + type + n).Checked = true;
            Get<TextBox>(s, "tExposure" + n).Text = exposure;
            Get<NumericUpDown>(s, "numNrOfImages" + n).Value = count;
            Get<TextBox>(s, "tName" + n).Text = name;
            s.cbFilter[n - 1].SelectedIndex = filter;
        }

        private static string order(mainWin w)
        {
            Call(w, "getSequenceData");
            string result = "";
            foreach (object step in (IEnumerable)Get<object>(w, "sequenceSteps"))
                result += (Get<int>(step, "line") + 1).ToString();
            return result;
        }

        [Fact]
        public void ColorMovesTheWheelToTheChosenSlotAndShowsItsSymbol()
        {
            mainWin w = connected(FreshFolder(), 3);
            try
            {
                SelectColor sc = Get<SelectColor>(w, "selectColor");
                // Once Click returns, the colour window is already hidden, so this timer picks
                // slot 3 while the window is up and stops itself on first use.
                Timer pick = new Timer { Interval = 100 };
                pick.Tick += delegate { if (sc.Visible) { pick.Stop(); Get<RadioButton>(sc, "rbColor3").Checked = true; } };
                pick.Start();
                Click(w, "bColor_Click");
                Assert.False(sc.Visible);
                Label l = Get<Label>(w, "lFilterWheel");
                // The label must first read Filter moving and then name slot 3.
                Assert.True(PumpUntil(() => l.Text == "Filter moving", 3));
                Assert.True(PumpUntil(() => l.Text.StartsWith("Filter 3: "), 6), l.Text);
                Assert.NotNull(Get<PictureBox>(w, "pbFilterImage").Image);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void SequenceRunsItsLinesRepeatedWithTheirTypesNamesAndOutputs()
        {
            string dir = FreshFolder();
            mainWin w = connected(dir, 3);
            try
            {
                Sequence s = Get<Sequence>(w, "sequence");
                line(s, 1, "Light", "0.5", 2, "L", 0);
                line(s, 2, "Dark", "0.5", 1, "D", 1);
                Get<CheckBox>(s, "cbOut1_2").Checked = true;
                s.cbLineByLine.Checked = true;
                s.numRepeat.Value = 2;
                Timer ok = new Timer { Interval = 100 };
                ok.Tick += delegate { if (s.Visible) { ok.Stop(); s.OkButton.PerformClick(); } };
                ok.Start();
                // This timer closes warnings raised while the sequence is set, and it is stopped
                // right after.
                Timer warning = DismissMessageBoxes();
                Click(w, "bSetSequence_Click");
                warning.Stop();
                Get<CheckBox>(w, "cbSequence").Checked = true;
                // The status label counts line, image and repeat from 1.
                Assert.Equal("Line 1  Image 1  Repeat 1/2", Get<Label>(w, "lSequence").Text);

                Click(w, "bExposure_Click");
                Button out1 = Get<Button>(w, "bOut1");
                bool out1WhileDark = false;
                Assert.True(PumpUntil(() =>
                {
                    if (Get<int>(w, "camMainStatus") == 110 && Get<Label>(w, "lSequence").Text.StartsWith("Line 2"))
                        out1WhileDark |= out1.BackColor == System.Drawing.Color.YellowGreen;
                    return !Get<bool>(w, "buttonImaging");
                }, 60));
                string[] files = Directory.GetFiles(dir, "*.fit").OrderBy(f => File.GetLastWriteTimeUtc(f)).Select(Path.GetFileName).ToArray();
                // Files are ordered by write time; each name's counter carries on across repeats,
                // so the second repeat gives L_003, L_004 and D_002.
                Assert.Equal(new[] { "L_001.fit", "L_002.fit", "D_001.fit", "L_003.fit", "L_004.fit", "D_002.fit" }, files);
                Assert.True(out1WhileDark, "Out1 is on for the dark line's images");
                Assert.True(PumpUntil(() => out1.BackColor != System.Drawing.Color.YellowGreen, 2), "Out1 is off after the sequence");
            }
            finally { w.Close(); }
        }

        [Fact]
        public void SequenceOrderFollowsLineByLineAndSkipsUnusableLines()
        {
            FreshFolder();
            mainWin w = StartProgram();
            try
            {
                Sequence s = Get<Sequence>(w, "sequence");
                line(s, 1, "Light", "1", 2, "", 0);
                line(s, 3, "Flat", "1", 3, "", 0);
                line(s, 4, "Bias", "0.01", 1, "", 0);
                line(s, 5, "Light", "5000", 2, "", 0);
                Get<CheckBox>(s, "cbSequ6").Checked = false;
                s.cbLineByLine.Checked = true;
                s.saveSequence();
                Assert.Equal("113334", order(w));
                s.cbLineByLine.Checked = false;
                s.saveSequence();
                // Otherwise one image per line per round: 1 3 4, then 1 3, then 3.
                Assert.Equal("134133", order(w));
                foreach (int n in new[] { 1, 3, 4 }) Get<CheckBox>(s, "cbSequ" + n).Checked = false;
                s.saveSequence();
                Assert.False((bool)Call(w, "getSequenceData"));
            }
            finally { w.Close(); }
        }
    }
}

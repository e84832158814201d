/*
 * Drives the main window's exposure controls against a connected simulated camera and checks the
 * FITS files and display that result, plus the display stretch routine called on its own. The
 * expose helper types a time, fires the button's handler by name and waits for imaging to end.
 * keyword then opens a saved file and returns one header value together with the frame size. The
 * stretch test needs no window and works on a four-pixel row.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static SC11.Tests.TestSupport;

namespace SC11.Tests
{
    /// <summary>
    /// All classes marked with the "Program" collection share one xUnit collection, so their tests
    /// never run at the same time; they all start the same program's windows and its static state.
    /// </summary>
    [Collection("Program")]
    public class ExposureTests
    {
        /// <summary>
        /// Returns whether PumpUntil, given a limit of 20, saw imaging end with Settled(w) also
        /// holding.
        /// </summary>
        private static bool expose(mainWin w, string time)
        {
            Get<TextBox>(w, "tExposure").Text = time;
            Click(w, "bExposure_Click");
            return PumpUntil(() => !Get<bool>(w, "buttonImaging") && Settled(w), 20);
        }

        /// <summary>
        /// Create is called before the try, so Free in finally only ever gets an allocated image;
        /// the finally frees it even when the OpenFITS assertion fails, and any nonzero OpenFITS
        /// result fails the test.
        /// </summary>
        private static unsafe string keyword(string file, string key, out int width, out int height)
        {
            CSBIGImg* img = CSBIGImg.Create();
            try
            {
                Assert.Equal(0, CSBIGImg.OpenFITS(img, file));
                width = img->Width;
                height = img->Height;
                return CSBIGImg.GetKeyword(img, key);
            }
            finally { CSBIGImg.Free(img); }
        }

        [Fact]
        public void ExposureWritesANumberedFitsFileWithItsHeaderAndShowsIt()
        {
            string dir = FreshFolder();
            mainWin w = StartConnected(dir);
            try
            {
                Get<TextBox>(w, "tObject").Text = "M42";
                Get<Options>(w, "options").tObserver.Text = "Tester";
                // Two exposures with the object M42 give M42_001.fit and M42_002.fit; the header
                // checks read the second of them.
                Assert.True(expose(w, "0.5"));
                Assert.True(expose(w, "0.5"));
                string file = Path.Combine(dir, "M42_002.fit");
                Assert.True(File.Exists(Path.Combine(dir, "M42_001.fit")));
                int width, height;
                Assert.Equal("0.5", keyword(file, "EXPTIME", out width, out height));
                // The unbinned frame must be 1536 wide and 1024 high.
                Assert.Equal(1536, width);
                Assert.Equal(1024, height);
                Assert.Equal("Light Frame", keyword(file, "IMAGETYP", out width, out height));
                Assert.Equal("Tester", keyword(file, "OBSERVER", out width, out height));
                Assert.Equal("M42", keyword(file, "OBJECT", out width, out height));
                // DATE-OBS must hold whole seconds, with no fraction and no zone suffix.
                Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d$", keyword(file, "DATE-OBS", out width, out height));

                ImgWin shown = Get<ImgWin>(w, "expWin");
                Assert.True(shown.Visible);
                ushort[] pixels = Get<ushort[]>(shown, "imgMem");
                // Index 512 * 1536 + 768 is row 512, column 768, the centre of the 1536 x 1024
                // frame that imgMem holds row by row.
                Assert.True(pixels[512 * 1536 + 768] > 10000, "the bright star in the middle");

                // The third file keeps the M42 name and continues the counter at 003, although the
                // frame type and the binning change.
                Get<RadioButton>(w, "rbDark").Checked = true;
                Get<RadioButton>(w, "rb2x2").Checked = true;
                Assert.True(expose(w, "0.5"));
                file = Path.Combine(dir, "M42_003.fit");
                Assert.Equal("Dark Frame", keyword(file, "IMAGETYP", out width, out height));
                // 2x2 binning halves both sides, 1536 / 2 = 768 and 1024 / 2 = 512, so the centre
                // checked below moves to row 256, column 384.
                Assert.Equal(768, width);
                Assert.Equal(512, height);
                Assert.True(Get<ushort[]>(shown, "imgMem")[256 * 768 + 384] < 2000, "no star in a dark");
            }
            finally { w.Close(); }
        }

        [Fact]
        public void FlatAutoSetsTheTimeThatReachesTheFlatLevelAndASecondClickStops()
        {
            string dir = FreshFolder();
            mainWin w = StartConnected(dir);
            try
            {
                Get<RadioButton>(w, "rbFlat").Checked = true;
                Get<CheckBox>(w, "cbFlatAuto").Checked = true;
                Assert.True(expose(w, "1"));
                // After the automatic flat, the exposure box holds the time proposed for the next
                // flat.
                double next = double.Parse(Get<TextBox>(w, "tExposure").Text);
                // the simulated flat gains 8002 ADU a second over the bias of 1000
                Assert.InRange(next, 3.55, 3.70);

                Get<RadioButton>(w, "rbLight").Checked = true;
                Get<TextBox>(w, "tExposure").Text = "30";
                Click(w, "bExposure_Click");
                // The second click is sent only once the main camera status has reached 110, so it
                // is meant to stop an exposure that is under way.
                Assert.True(PumpUntil(() => Get<int>(w, "camMainStatus") == 110, 5));
                Click(w, "bExposure_Click");
                Assert.True(PumpUntil(() => !Get<bool>(w, "buttonImaging"), 5));
                // Only the flat file exists, because the stopped 30 s light frame left no file.
                Assert.Single(Directory.GetFiles(dir, "*.fit"));
            }
            finally { w.Close(); }
        }

        [Fact]
        public void ExposureTimeThatIsNoNumberOrOutOfRangeIsRefused()
        {
            string dir = FreshFolder();
            mainWin w = StartConnected(dir);
            try
            {
                // "abc" fails as a number and 5000 is refused as out of range; each must show the
                // message and leave imaging off.
                foreach (string bad in new[] { "abc", "5000" })
                {
                    // A new answerer is set up for each value before the click, and its result
                    // gives the text of the message that the click shows.
                    Func<string> message = AnswerMessage(Get<MsgWin>(w, "msgWin"));
                    Get<TextBox>(w, "tExposure").Text = bad;
                    Click(w, "bExposure_Click");
                    Assert.StartsWith("Illegal exposure time entry", message());
                    Assert.False(Get<bool>(w, "buttonImaging"));
                }
            }
            finally { w.Close(); }
        }

        [Fact]
        public unsafe void StretchPutsTheBackgroundToBlackBrightensWithTheClipLevelAndDrawsTheMaskGreen()
        {
            // One row of four pixels; rgb gets three bytes per pixel, so 4 x 3 = 12.
            DisFunc df = new DisFunc { width = 4, widthKorr = 4, height = 1, clipLevel = 500, normalBirghtness = 2 };
            ushort[] mem = { 1000, 1000, 5000, 60000 };
            bool[] mask = { false, true, false, false };
            byte[] rgb = new byte[12];
            int[] histo = new int[65536];
            Module1.logStretch(&df, rgb, 12, mem, mask, histo, null);
            // The 1000 background pixel becomes black, and the masked pixel, though also 1000, is
            // drawn pure green.
            Assert.Equal(new byte[] { 0, 0, 0 }, new[] { rgb[0], rgb[1], rgb[2] });
            Assert.Equal(new byte[] { 0, 255, 0 }, new[] { rgb[3], rgb[4], rgb[5] });
            Assert.True(rgb[6] > 0 && rgb[9] > rgb[6]);
            // The histogram counts the masked pixel as well, so the two 1000 values give
            // histo[1000] == 2.
            Assert.Equal(2, histo[1000]);
            byte dim = rgb[6];
            df.clipLevel = 5000;
            // With no mask passed and clipLevel raised from 500 to 5000, the 5000 pixel at rgb[6]
            // must come out brighter than it did before.
            Module1.logStretch(&df, rgb, 12, mem, null, histo, null);
            Assert.True(rgb[6] > dim, "a higher clip level brightens the faint part");
        }
    }
}

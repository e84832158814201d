/*
 * Builds synthetic FITS images with known bands, lines and hot pixels, and runs them through the
 * image viewer's profile window and through the spectroscopy reduction. fits and band make the
 * images. The profile tests click the picture through its handlers and read the profile array and
 * the exported files. The Spectro tests fill private file lists by reflection, run the reduction
 * and read the one-dimensional results back with oneD and spread. The last test calls private
 * Spectro methods on small arrays whose expected results can be worked by hand.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SC11.Tests.TestSupport;

namespace SC11.Tests
{
    [Collection("Program")]
    public class ProfileSpectroTests
    {
        /// <summary>Writes a 16-bit FITS image of f(x, y).</summary>
        private static unsafe void fits(string file, int w, int h, Func<int, int, double> f, string date = null)
        {
            CSBIGImg* img = CSBIGImg.Create();
            // The buffer is sized height first and filled row by row, so (x, y) sits at y * w + x;
            // values are clamped to 0..65535 before the cast, so 70000 is written as 65535 and -5
            // as 0.
            CSBIGImg.AllocateImageBuffer(img, h, w);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    img->ImageData[y * w + x] = (ushort)Math.Max(0, Math.Min(65535, f(x, y)));
            // DATE-OBS and an EXPTIME of 60 are written only for images given a date, here the
            // reference and the spectra.
            if (date != null)
            {
                CSBIGImg.SetKeyword(img, "DATE-OBS", date, null);
                CSBIGImg.SetKeyword(img, "EXPTIME", 60.0, null);
            }
            Assert.Equal(0, CSBIGImg.SaveFITS(img, file, false));
            CSBIGImg.Free(img);
        }

        private static double band(int x, int y, double center, double continuum)
        {
            // A horizontal band: 1000 everywhere plus a Gaussian across the rows with sigma 3
            // centred on center; it adds the full continuum at y = center and about 0.61 of it
            // three rows away.
            return 1000 + continuum * Math.Exp(-(y - center) * (y - center) / (2 * 3.0 * 3.0));
        }

        [Fact]
        public void ProfileOfAClickedRowExportsOneLinePerColumnAndItsSettingsLoadBack()
        {
            string dir = FreshFolder();
            string file = Path.Combine(dir, "band.fit");
            // Column 0 has no band (continuum 0), while column 100 peaks at 1000 + 10000 on row
            // 40.
            fits(file, 120, 80, (x, y) => band(x, y, 40, 100 * x));
            mainWin w = StartProgram();
            try
            {
                ImgWin iw = Get<ImgWin>(w, "imageWindow");
                iw.openImage(file, false);
                iw.Show();
                Get<CheckBox>(iw, "cbProfile").Checked = true;
                Profile pf = Get<Profile>(iw, "pf");
                Assert.True(pf.Visible);
                // The click at 10/40 goes through the picture box's handler and sets the profile's
                // centre row to 40.
                Call(iw, "pictureBox1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 40, 0));
                Assert.Equal(40, pf.CenterY);
                pf.numHeight.Value = 2;

                string csv = Path.Combine(dir, "p.csv"), dat = Path.Combine(dir, "p.dat");
                // The second argument picks the format: false writes x;value lines and true writes
                // space-separated pairs.
                pf.writeProfile(csv, false);
                pf.writeProfile(dat, true);
                // Lines starting with # are not data; one line per column gives 120.
                string[] rows = File.ReadAllLines(csv).Where(l => !l.StartsWith("#")).ToArray();
                Assert.Equal(120, rows.Length);
                // Column 0 is 1000 in every row, so its line begins with 0;1000.
                Assert.Equal("0;1000", rows[0].Substring(0, 6));
                Assert.True(int.Parse(rows[100].Split(';')[1]) > int.Parse(rows[10].Split(';')[1]));
                Assert.Equal(120, File.ReadAllLines(dat).Count(l => !l.StartsWith("#") && l.Split(' ').Length == 2));

                // Centre and height are changed first so that loadSettings can be seen bringing
                // back 40 and 2 from the csv file.
                pf.CenterY = 10;
                pf.numHeight.Value = 0;
                pf.loadSettings(csv);
                Assert.Equal(40, pf.CenterY);
                Assert.Equal(2, pf.numHeight.Value);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void ProfileBandStaysInTheImageFollowsTheSlantAndClipsASaturatedPixel()
        {
            string dir = FreshFolder();
            string file = Path.Combine(dir, "line.fit");
            // a dark line x = 15 + y and a saturated pixel at 100/20
            fits(file, 120, 80, (x, y) => x == 100 && y == 20 ? 65535 : x == 15 + y ? 100 : 1000);
            mainWin w = StartProgram();
            try
            {
                ImgWin iw = Get<ImgWin>(w, "imageWindow");
                iw.openImage(file, false);
                iw.Show();
                // a drag past the picture's top-left corner reads and measures no pixel outside it
                Call(iw, "pictureBox1_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, -30, -30, 0));
                Call(iw, "pictureBox1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, -30, -30, 0));
                // shown is the picture from before zooming; after zoom replaces it, the old image
                // is disposed and reading its Width throws ArgumentException.
                System.Drawing.Image shown = Get<PictureBox>(iw, "pictureBox1").Image;
                iw.zoom(1);
                Assert.Throws<ArgumentException>(() => shown.Width);
                iw.zoom(-1);

                Get<CheckBox>(iw, "cbProfile").Checked = true;
                Profile pf = Get<Profile>(iw, "pf");
                Action<int, int> click = (x, y) => Call(iw, "pictureBox1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                // memSigma holds the profile values that the assertions read, one per column.
                Func<ushort[]> profile = () => Get<ushort[]>(pf, "memSigma");
                // a band raised past the first or the last row goes back to one row
                click(10, 3);
                pf.numHeight.Value = 5;
                Assert.Equal(0, pf.numHeight.Value);
                click(10, 77);
                pf.numHeight.Value = 5;
                Assert.Equal(0, pf.numHeight.Value);

                click(10, 20);
                pf.numHeight.Value = 5;
                // With a band of height 5 on row 20, column 100 takes in the 65535 pixel; rbSigma1
                // must clip it so that the profile reads the 1000 background there.
                Get<RadioButton>(pf, "rbSigma1").Checked = true;
                Assert.Equal(1000, profile()[100]);
                Get<RadioButton>(pf, "rbSigma0").Checked = true;

                // slant points on the line at the band's top and bottom rows straighten it
                click(10, 40);
                Click(pf, "bSlant_Click");
                // The dark line x = 15 + y passes (50, 35) and (60, 45), the top and bottom rows
                // of a height-5 band around row 40; once straightened, it sits at column 55, where
                // it crosses row 40.
                click(50, 35);
                click(60, 45);
                Assert.Equal(100, profile()[55]);
                // half-pixel shifts interpolate between the two pixels they fall on
                Click(pf, "bSlant_Click");
                // 55/45 makes the slant half a column per row, and every profile value must then
                // lie between the line's 100 and the background 1000.
                click(50, 35);
                click(55, 45);
                Assert.All(profile(), v => Assert.InRange(v, 100, 1000));
                // Centre 74 with height 5 still fits inside the 80 rows, and the last column must
                // read the 1000 background.
                click(10, 74);
                Assert.Equal(74, pf.CenterY);
                Assert.Equal(1000, profile()[119]);

                // the zero offset is in ADU: 1000 - 16 ADU stand 3 px high at zoom 1
                Click(pf, "bResetSlant_Click");
                Click(pf, "bZeroUp_Click");
                System.Drawing.Bitmap graph = (System.Drawing.Bitmap)Get<PictureBox>(pf, "pbGraph").Image;
                // Of the graph's first 256 rows at column 10, exactly four must be pure blue with
                // no red.
                Assert.Equal(4, Enumerable.Range(0, 256).Count(r => graph.GetPixel(10, r).B == 255 && graph.GetPixel(10, r).R == 0));
            }
            finally { w.Close(); }
        }

        [Fact]
        public void SpectroReductionWritesTwoAndOneDimensionalFitsAndAProtocol()
        {
            string dir = FreshFolder();
            // The continuum swings between 1000 and 5000 over the 200 columns, as x / 40 runs up
            // to about 5 radians.
            Func<int, double> continuum = x => 3000 + 2000 * Math.Sin(x / 40.0);
            fits(Path.Combine(dir, "dark.fit"), 200, 200, (x, y) => 1000);
            fits(Path.Combine(dir, "flat.fit"), 200, 200, (x, y) => 11000);
            fits(Path.Combine(dir, "ref.fit"), 200, 200, (x, y) => band(x, y, 100, 5000), "2026-12-01T20:00:00");
            // spec1 halves the continuum at columns 118 to 122 to make an absorption line; spec2
            // puts its band one row lower, on row 101.
            fits(Path.Combine(dir, "spec1.fit"), 200, 200, (x, y) => band(x, y, 100, continuum(x) * (Math.Abs(x - 120) < 3 ? 0.5 : 1)), "2026-12-01T20:05:00");
            fits(Path.Combine(dir, "spec2.fit"), 200, 200, (x, y) => band(x, y, 101, continuum(x)), "2026-12-01T20:10:00");
            FreshFolder();
            mainWin w = StartProgram();
            Spectro s = new Spectro();
            try
            {
                s.Show();
                // The private file lists are set by reflection: one dark, one flat, one reference
                // and two spectra.
                typeof(Spectro).GetField("fNamesDarkSpec", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(s, new[] { Path.Combine(dir, "dark.fit") });
                typeof(Spectro).GetField("fNamesFlat", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(s, new[] { Path.Combine(dir, "flat.fit") });
                typeof(Spectro).GetField("fNamesRef", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(s, new[] { Path.Combine(dir, "ref.fit") });
                typeof(Spectro).GetField("fNamesSpec", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(s, new[] { Path.Combine(dir, "spec1.fit"), Path.Combine(dir, "spec2.fit") });
                Get<Label>(s, "lWorkingPathSpec").Text = dir;
                // choosing files ticks their groups' boxes
                foreach (string box in new[] { "cbDarkSpectra", "cbFlat", "cbRef", "cbSpec" }) Get<CheckBox>(s, box).Checked = true;
                Get<CheckBox>(s, "cbFlatSpec").Checked = true;
                Get<CheckBox>(s, "cbHotDark").Checked = true;
                // The first run uses Poly 0, and its spec2 result is kept as raw to compare with
                // the Poly 3 run.
                Get<NumericUpDown>(s, "numPoly").Value = 0;
                Click(s, "bExecute_Click");
                Assert.Contains("Reduction done.", File.ReadAllText(Path.Combine(dir, "protocol.txt")));
                Assert.Contains("spec1.fit divided by reference ref.fit", Get<TextBox>(s, "tProto").Text);
                double[] raw = oneD(Path.Combine(dir, "spec2_1D.fit"));
                Assert.Equal(200, raw.Length);
                Assert.True(File.Exists(Path.Combine(dir, "spec2_2D.fit")));
                double[] line = oneD(Path.Combine(dir, "spec1_1D.fit"));
                // Column 120 lies in spec1's halved stretch and column 110 outside it, so the dip
                // must stay below 70% of the nearby level.
                Assert.True(line[120] < 0.7 * line[110], "the absorption line is kept");

                Get<NumericUpDown>(s, "numPoly").Value = 3;
                Click(s, "bExecute_Click");
                double[] flat = oneD(Path.Combine(dir, "spec2_1D.fit"));
                // Poly 3 must cut the relative scatter to less than a third of the Poly 0 result.
                Assert.True(spread(flat) < spread(raw) / 3, "Poly 3 flattens the continuum");

                Get<CheckBox>(s, "cbRef").Checked = false;
                Click(s, "bExecute_Click");
                // With the reference box unticked, the protocol must no longer mention the
                // division.
                Assert.DoesNotContain("divided by reference", Get<TextBox>(s, "tProto").Text);
            }
            finally { s.Close(); w.Close(); }
        }

        /// <summary>
        /// Reads a reduced spectrum into doubles; a failed open or a height other than one row
        /// fails the test.
        /// </summary>
        private static unsafe double[] oneD(string file)
        {
            CSBIGImg* img = CSBIGImg.Create();
            Assert.Equal(0, CSBIGImg.OpenFITS(img, file));
            Assert.Equal(1, img->Height);
            double[] v = new double[img->Width];
            for (int i = 0; i < v.Length; i++) v[i] = img->ImageData[i];
            CSBIGImg.Free(img);
            return v;
        }

        private static double spread(double[] v)
        {
            // Ten values are dropped at each end, so 200 values leave 180, and the result is their
            // standard deviation over their mean; values scattered by 10% of their mean give 0.1.
            double[] inner = v.Skip(10).Take(v.Length - 20).ToArray();
            double mean = inner.Average();
            return Math.Sqrt(inner.Select(x => (x - mean) * (x - mean)).Average()) / mean;
        }

        [Fact]
        public void PolynomFitHotPixelsAndStripeDetection()
        {
            FreshFolder();
            mainWin w = StartProgram();
            Spectro s = new Spectro();
            try
            {
                const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // An exact quadratic, 3 - 0.5x + 0.02x², so a degree-2 fit must return it to six
                // decimals; polyWorkSpec gets 50 slots first because the fit is read back from
                // there.
                double[] y = Enumerable.Range(0, 50).Select(x => 3.0 - 0.5 * x + 0.02 * x * x).ToArray();
                typeof(Spectro).GetField("polyWorkSpec", all).SetValue(s, new double[50]);
                Call(s, "polynomFit", y, 2);
                double[] fit = (double[])typeof(Spectro).GetField("polyWorkSpec", all).GetValue(s);
                for (int x = 0; x < 50; x++) Assert.Equal(y[x], fit[x], 6);

                // m is indexed [x, r]: three columns of six rows at 1000, with one high pixel and
                // one low pixel.
                uint[,] m = new uint[3, 6];
                for (int x = 0; x < 3; x++) for (int r = 0; r < 6; r++) m[x, r] = 1000;
                m[1, 2] = 5000;
                m[2, 3] = 100;
                Call(s, "hotDarkPixelRemove", m, 3, 6);
                // Both outliers come out as the mean of their own value and the surrounding 1000,
                // (5000 + 1000) / 2 = 3000 and (100 + 1000) / 2 = 550, while the neighbour m[0, 2]
                // keeps 1000.
                Assert.Equal(3000u, m[1, 2]);
                Assert.Equal(550u, m[2, 3]);
                Assert.Equal(1000u, m[0, 2]);

                uint[,] img = new uint[40, 200];
                for (int x = 0; x < 40; x++) for (int r = 0; r < 200; r++) img[x, r] = (uint)band(x, r, 120, 8000);
                // Forty columns of a band centred on row 120; the stripe found must be centred
                // within about half a row of it and be 4 to 10 rows high.
                Assert.True((bool)Call(s, "getSpecStripe", img, 0, 40));
                Assert.InRange(Get<double>(s, "yCenter"), 119.5, 120.6);
                Assert.InRange(Get<int>(s, "ySpan"), 4, 10);
            }
            finally { s.Close(); w.Close(); }
        }
    }
}

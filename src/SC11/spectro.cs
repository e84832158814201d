/*
 * Reduces long-slit spectra stored as FITS images. The five file buttons collect dark, flat,
 * reference and spectrum paths, and Execute runs reduce: it averages darks and flats into masters,
 * corrects each frame, finds the tilted spectrum stripe, sums it column by column into a profile,
 * divides by a paired reference and optionally by a polynomial continuum, and writes 2-D and 1-D
 * FITS files. Every image passes through the one native buffer ipt, which load reads into and
 * writeFits writes from. Stripe geometry per image sits in parallel arrays, spectra first and
 * references after them. getSpecStripe hands its results back through the fields yCenter and
 * ySpan, and settings are saved to the ini file on every change once construction has finished.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ASCOM.Astrometry;

namespace SC11
{
    public partial class Spectro : Form
    {
        /// <summary>
        /// Native image buffer created once in the constructor and shared by load, writeFits,
        /// saveFits and saveFits_1D. Each read or allocation overwrites it, so its size and header
        /// are those of the last image loaded or allocated.
        /// </summary>
        unsafe CSBIGImg* ipt;
        /// <summary>
        /// Message window that calculateSpecParameter uses to show stripe errors.
        /// </summary>
        MsgWin mw;
        /// <summary>
        /// Window built by pairReference for choosing a reference by hand; bTest_Click also puts a
        /// blank window here.
        /// </summary>
        Form refSelect;
        string[] darksSpectra;
        string[] darksRef;
        string[] flats;
        string[] refs;
        string[] specs;
        /// <summary>
        /// Mid-exposure time of each spectrum in round-trip text form, filled by reduce through
        /// dateOf; an entry is null when the header had no usable DATE-OBS.
        /// </summary>
        string[] specDate;
        /// <summary>
        /// Same for the references; pairReference pairs by time only when every entry here is
        /// non-null.
        /// </summary>
        string[] refDate;
        /// <summary>
        /// Master images are indexed [x, y] like every image array here; null means that correction
        /// is not applied.
        /// </summary>
        uint[,] imgMasterDarkSpec = null;
        /// <summary>
        /// When no reference darks are chosen this falls back to the spectrum master dark, and it
        /// is also the dark that is subtracted from the master flat.
        /// </summary>
        uint[,] imgMasterDarkRef = null;
        /// <summary>
        /// Master flat after dark subtraction; work scales each pixel by averageMasterFlat divided
        /// by the value here.
        /// </summary>
        uint[,] imgMasterFlat = null;
        /// <summary>
        /// Mean of the master flat after its dark is removed; zero turns flat division off in work.
        /// </summary>
        uint averageMasterFlat = 0;
        uint averageMasterDarkSpec = 0;
        uint averageMasterDarkRef = 0;
        /// <summary>
        /// Last corrected reference; each reference is turned into a profile at once, so only the
        /// most recent one stays here.
        /// </summary>
        uint[,] imgWorkRef = null;
        /// <summary>
        /// Spectrum being finished in reduce's second loop, written out as the 2-D FITS.
        /// </summary>
        uint[,] imgWorkSpec = null;
        /// <summary>
        /// Output of scanSpec, one entry per image column: A holds the column index and B the mean
        /// intensity across the stripe. Callers must allocate both at the image width before
        /// calling scanSpec.
        /// </summary>
        double[] scanWorkSpecA = null;   //graph
        double[] scanWorkSpecB = null;
        /// <summary>
        /// Continuum curve written by polynomFit; polynomFilter compares against it, so a fit must
        /// come before filtering.
        /// </summary>
        double[] polyWorkSpec = null;   //polynom
        /// <summary>
        /// Stripe geometry from calculateSpecParameter: spectra at 0..nSpec-1, references at
        /// nSpec..nSpec+nRef-1.
        /// </summary>
        double[] specYleft = null;        //center spectral line position    
        double[] specYcenter = null;
        double[] specYright = null;
        /// <summary>
        /// Tilt in degrees; scanSpec moves along the stripe by the sine of this angle per column.
        /// </summary>
        double[] specAngle = null;     
        /// <summary>
        /// Number of rows summed per column by scanSpec; stripe keeps it at 1 or more because
        /// scanSpec divides by it.
        /// </summary>
        int[] specSpan = null;      //Span of spec line
        /// <summary>
        /// Size of imgWorkSpec, set in reduce's second loop before scanning.
        /// </summary>
        int widthSpec;              //spectro image width
        int heightSpec;
        int[] specDateObsYear = null;
        int[] specDateObsMonth = null;
        int[] specDateObsDay = null;
        int[] specDateObsHour = null;
        int[] specDateObsMinute = null;
        int[] specDateObsSecond = null;
        /// <summary>
        /// Exposure time per spectrum in whole seconds, as rounded by load.
        /// </summary>
        int[] specExpTime = null;
        int[] refDateObsYear = null;
        int[] refDateObsMonth = null;
        int[] refDateObsDay = null;
        int[] refDateObsHour = null;
        int[] refDateObsMinute = null;
        int[] refDateObsSecond = null;
        int[] refExpTime = null;
        /// <summary>
        /// Paths chosen in the matching file dialogs, null until files are picked; reduce reads
        /// them together with their check boxes.
        /// </summary>
        string[] fNamesDarkSpec = null;
        string[] fNamesDarkRef = null;
        string[] fNamesFlat = null;
        string[] fNamesRef = null;
        string[] fNamesSpec = null;
        /// <summary>
        /// Unmanaged block whose _ptr field holds a GCHandle to the protocol StreamWriter; valid
        /// only while fptProtoOpen is true.
        /// </summary>
        unsafe _iobuf* fptProto;
        bool fptProtoOpen = false;
        /// <summary>
        /// Keeps saveIni from writing while openIni is still setting controls, whose change events
        /// would otherwise save half-loaded settings.
        /// </summary>
        bool initFinished = false;
        /// <summary>
        /// Text form of the last fitted polynomial, rebuilt by polynomFit and logged by reduce.
        /// </summary>
        string polynomString = "";
        /// <summary>
        /// Cleared by the Ok button to end the wait loop in pairReference.
        /// </summary>
        bool waitOnOk = true;
        /// <summary>
        /// Outputs of getSpecStripe: the sub-row centre of the stripe and its width.
        /// calculateSpecParameter copies them after each call because the next call overwrites
        /// them.
        /// </summary>
        double yCenter = 0;
        int ySpan = 0;

        /// <summary>
        /// Labels of the reference choice window; a red fore colour marks a reference as chosen.
        /// </summary>
        Label[] lRefNames = null;
        Label lRequestText;
        Label lSpecName;
        Button bRefOk;
        
        /// <summary>
        /// Builds the controls, the message window and the native image, then loads settings;
        /// initFinished is set last, so the change events raised by openIni do not save.
        /// </summary>
        public unsafe Spectro()
        {
            InitializeComponent();
            fixed (bool* exitFlag = &Module1.wincloseFlag)
                mw = new MsgWin(exitFlag);
            ipt = CSBIGImg.Create();
            openIni();
            initFinished = true;
        }

        /// <summary>
        /// Fixed path of the settings file that openIni reads and saveIni rewrites.
        /// </summary>
        private const string iniPath = "C:\\SbigControl\\Spectro.ini";

        /// <summary>
        /// Restores the five hidden working-path labels, the option boxes and the polynomial grade;
        /// paths default to the current directory and options to false.
        /// </summary>
        private void openIni()
        {
            IniFile ini = new IniFile(iniPath);
            string here = Path.GetFullPath(".");
            lWorkingPathDarkSpectra.Text = ini.Get("PathDarkSpectra", here);
            lWorkingPathDarkRef.Text = ini.Get("PathDarkRef", here);
            lWorkingPathFlat.Text = ini.Get("PathFlat", here);
            lWorkingPathRef.Text = ini.Get("PathRef", here);
            lWorkingPathSpec.Text = ini.Get("PathSpec", here);
            cbFlatSpec.Checked = ini.Get("FlatSpec", false);
            cbFlatRef.Checked = ini.Get("FlatRef", false);
            cbHotDark.Checked = ini.Get("HotDark", false);
            cbAverageAngle.Checked = ini.Get("AverageAngle", false);
            // Setting the value may raise numPoly_ValueChanged, which does nothing here because
            // initFinished is still false.
            numPoly.Value = ini.Get("Poly", numPoly);
        }

        /// <summary>
        /// Writes every setting at once, whichever control changed; each option handler and each
        /// file button calls it.
        /// </summary>
        private void saveIni()
        {
            // Returns during construction so that the control updates in openIni do not overwrite
            // the file.
            if (!initFinished)
                return;
            IniFile ini = new IniFile(iniPath);
            ini.Set("PathDarkSpectra", lWorkingPathDarkSpectra.Text);
            ini.Set("PathDarkRef", lWorkingPathDarkRef.Text);
            ini.Set("PathFlat", lWorkingPathFlat.Text);
            ini.Set("PathRef", lWorkingPathRef.Text);
            ini.Set("PathSpec", lWorkingPathSpec.Text);
            ini.Set("FlatSpec", cbFlatSpec.Checked);
            ini.Set("FlatRef", cbFlatRef.Checked);
            ini.Set("HotDark", cbHotDark.Checked);
            ini.Set("AverageAngle", cbAverageAngle.Checked);
            ini.Set("Poly", numPoly.Value);
            ini.Save();
        }

        /// <summary>
        /// Each option change is saved at once, so the ini file follows the form.
        /// </summary>
        private void cbFlatSpec_CheckedChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void cbFlatRef_CheckedChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void cbHotDark_CheckedChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void cbAverageAngle_CheckedChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        private void numPoly_ValueChanged(object sender, EventArgs e)
        {
            saveIni();
        }

        //------------------------------------------------
        //Reduction of all chosen spectra
        //------------------------------------------------
        private unsafe void bExecute_Click(object sender, EventArgs e)
        {
            // Nothing runs without a chosen and ticked spectrum list; all other inputs are
            // optional.
            if (fNamesSpec == null || fNamesSpec.Length == 0 || !cbSpec.Checked)
                return;
            // Disabled for the whole run; pairReference pumps window messages, and a disabled
            // button cannot start a second reduction meanwhile.
            bExecute.Enabled = false;
            tProto.Text = "";
            // The protocol file goes into the spectra folder and is replaced on each run.
            openProto(Path.Combine(lWorkingPathSpec.Text, "protocol.txt"));
            try
            {
                // Only IOException, as thrown by load for an unreadable file, is logged here; the
                // run stops at that file.
                reduce();
            }
            catch (IOException ex)
            {
                proto("Error: " + ex.Message);
            }
            closeProto();
            bExecute.Enabled = true;
        }

        /// <summary>
        /// Master darks and flat; each reference and spectrum dark-subtracted, flat-divided and
        /// freed of hot pixels as chosen; the stripe and its angle found and scanned; each
        /// spectrum divided by its reference (by time, or chosen by the user), its continuum
        /// divided out with a polynomial when Poly > 0; 2-D and 1-D FITS written.
        /// </summary>
        private unsafe void reduce()
        {
            // Filled by each load; only its date and exposure fields are read.
            FitsHeader h;
            // master returns null when the box is unticked or no files were chosen, and work then
            // skips dark subtraction.
            imgMasterDarkSpec = master(cbDarkSpectra.Checked ? fNamesDarkSpec : null, "dark of the spectra", out averageMasterDarkSpec);
            // Without chosen reference darks the spectrum master is reused, so references get the
            // same dark as the spectra, or none.
            imgMasterDarkRef = fNamesDarkRef != null && cbDarkRef.Checked ? master(fNamesDarkRef, "dark of the references", out averageMasterDarkRef) : imgMasterDarkSpec;
            imgMasterFlat = master(cbFlat.Checked ? fNamesFlat : null, "flat", out averageMasterFlat);
            // The flat's dark is removed first; subtract also resets averageMasterFlat, the scale
            // work uses, e.g. a flat pixel of 900 with average 1000 multiplies that pixel by
            // 1000/900.
            if (imgMasterFlat != null && imgMasterDarkRef != null)
                subtract(imgMasterFlat, imgMasterDarkRef, out averageMasterFlat);
            // References count only when chosen and ticked; nRef = 0 skips the reference loop and
            // all pairing.
            int nRef = fNamesRef != null && cbRef.Checked ? fNamesRef.Length : 0;
            int nSpec = fNamesSpec.Length;
            // Geometry arrays hold spectra and references together; with 3 spectra and 2
            // references, reference 1 is at index 4.
            specYleft = new double[nSpec + nRef];
            specYcenter = new double[nSpec + nRef];
            specYright = new double[nSpec + nRef];
            specAngle = new double[nSpec + nRef];
            specSpan = new int[nSpec + nRef];
            double[][] refScan = new double[nRef][];
            refDate = new string[nRef];
            refExpTime = new int[nRef];
            // References are reduced first so that refScan holds their profiles before any
            // spectrum is paired.
            for (int r = 0; r < nRef; r++)
            {
                imgWorkRef = work(fNamesRef[r], imgMasterDarkRef, cbFlatRef.Checked, out h);
                refDate[r] = dateOf(h);
                refExpTime[r] = h.ExpTime;
                // stripe fills the geometry at index nSpec + r and returns the scanned profile.
                refScan[r] = stripe(imgWorkRef, nSpec + r, fNamesRef[r]);
                // A reference without a stripe ends the whole run; stripe has already logged why.
                if (refScan[r] == null)
                    return;
            }
            // Built up as angle / nSpec per spectrum, so after the loop it is the mean: 0.2° and
            // 0.4° give 0.1 + 0.2 = 0.3°.
            double averageAngle = 0;
            // Corrected spectra are kept until all angles are known, since the average angle is
            // needed before they are scanned again.
            uint[][,] specs = new uint[nSpec][,];
            specDate = new string[nSpec];
            specExpTime = new int[nSpec];
            for (int i = 0; i < nSpec; i++)
            {
                specs[i] = work(fNamesSpec[i], imgMasterDarkSpec, cbFlatSpec.Checked, out h);
                specDate[i] = dateOf(h);
                specExpTime[i] = h.ExpTime;
                // The returned profile is dropped; this call is made for the geometry, and the
                // spectrum is scanned again in the next loop.
                if (stripe(specs[i], i, fNamesSpec[i]) == null)
                    return;
                averageAngle += specAngle[i] / nSpec;
            }
            for (int i = 0; i < nSpec; i++)
            {
                imgWorkSpec = specs[i];
                if (cbAverageAngle.Checked)
                {
                    // Only the angle is replaced; the left position and span found for this
                    // spectrum stay.
                    specAngle[i] = averageAngle;
                    proto("Average angle used: " + averageAngle.ToString("0.000") + "°");
                }
                // scanSpec writes into the work arrays, so they are sized to this spectrum's width
                // before each call.
                widthSpec = imgWorkSpec.GetLength(0);
                heightSpec = imgWorkSpec.GetLength(1);
                scanWorkSpecA = new double[widthSpec];
                scanWorkSpecB = new double[widthSpec];
                scanSpec(imgWorkSpec, i);
                // Copied because scanWorkSpecB is reused by the next scan.
                double[] spec = (double[])scanWorkSpecB.Clone();
                int r = pairReference(i);
                // A reference is applied only when its profile has as many columns as the
                // spectrum; r = -1 means none was found or chosen.
                if (r >= 0 && refScan[r].Length == spec.Length)
                {
                    // The reference is scaled to mean 1, so the division reshapes the spectrum but
                    // keeps its level: 50, 100, 150 becomes 0.5, 1, 1.5.
                    double mean = refScan[r].Average();
                    double[] corr = refScan[r].Select(v => v / mean).ToArray();
                    divSpectra(spec, corr);
                    proto(Path.GetFileName(fNamesSpec[i]) + " divided by reference " + Path.GetFileName(fNamesRef[r]));
                }
                // Grade 0 skips continuum removal, as the form's label says.
                if (numPoly.Value > 0)
                {
                    // polynomFit writes its curve into this array, so it must exist and match the
                    // profile length.
                    polyWorkSpec = new double[spec.Length];
                    // The first fit over the raw profile only serves as the baseline for
                    // polynomFilter.
                    polynomFit(spec, (int)numPoly.Value);
                    double[] filtered = (double[])spec.Clone();
                    // Points more than 10% off the first curve are replaced by it, so strong lines
                    // weigh less in the second fit: with the curve at 1000, 1200 is replaced and
                    // 1080 kept.
                    polynomFilter(filtered, 0.1);
                    polynomFit(filtered, (int)numPoly.Value);
                    // Dividing by the second fit leaves the continuum near 1.
                    divSpectra(spec, polyWorkSpec);
                    proto("Continuum polynom " + polynomString);
                }
                // Output files go to the spectra folder, named after each input file without its
                // extension.
                string name = Path.Combine(lWorkingPathSpec.Text, Path.GetFileNameWithoutExtension(fNamesSpec[i]));
                // Reloads the input into ipt before writing, so ipt has this spectrum's size; the
                // returned pixels are not used.
                load(fNamesSpec[i], out h);
                writeFits(imgWorkSpec, name + "_2D.fit", false);
                // Scaled so the maximum becomes 30000 and clipped to 0..65535, with NaN written as
                // 0; with a maximum of 2.5, the value 1.0 becomes 12000.
                double max = spec.Max();
                // One-row image indexed [column, 0].
                uint[,] oneD = new uint[spec.Length, 1];
                for (int x = 0; x < spec.Length; x++)
                    oneD[x, 0] = (uint)Math.Max(0, Math.Min(65535, double.IsNaN(spec[x]) ? 0 : spec[x] * 30000.0 / max));
                writeFits(oneD, name + "_1D.fit", true);
                proto("Written " + name + "_2D.fit and " + name + "_1D.fit");
            }
            proto("Reduction done.");
        }

        /// <summary>
        /// Writes an [x, y] array through ipt; for 2-D data the native buffer is reallocated first
        /// when its size differs, while 1-D data uses the buffer as it stands.
        /// </summary>
        private unsafe void writeFits(uint[,] mpt, string file, bool oneD)
        {
            if (!oneD && (Module1.imageWidth(ipt) != mpt.GetLength(0) || Module1.imageHeight(ipt) != mpt.GetLength(1)))
                CSBIGImg.AllocateImageBuffer(ipt, mpt.GetLength(1), mpt.GetLength(0));
            // The file name goes to native code as NUL-terminated UTF-8 bytes, pinned only for the
            // write.
            byte[] b = System.Text.Encoding.UTF8.GetBytes(file + "\0");
            fixed (byte* p = b)
            {
                if (oneD) saveFits_1D(mpt, (sbyte*)p);
                else saveFits(mpt, (sbyte*)p);
            }
        }

        /// <summary>
        /// Reads a FITS image into ipt and returns it as [x, y] with its DATE-OBS and EXPTIME.
        /// </summary>
        private unsafe uint[,] load(string file, out FitsHeader h)
        {
            // Fields not set below keep their initial values; dateOf takes a zero year as no date.
            h = new FitsHeader();
            // A non-zero result from OpenFITS becomes an IOException, which bExecute_Click logs.
            if (CSBIGImg.OpenFITS(ipt, file) != 0)
                throw new IOException("Cannot read " + file);
            int w = Module1.imageWidth(ipt), hh = Module1.imageHeight(ipt);
            ushort* ad = Module1.imageData(ipt);
            uint[,] m = new uint[w, hh];
            // The native buffer is row-major, pixel (x, y) at y * w + x; it is copied into an [x,
            // y] array.
            for (int y = 0; y < hh; y++)
                for (int x = 0; x < w; x++)
                    m[x, y] = ad[y * w + x];
            DateTime d;
            string date = CSBIGImg.GetKeyword(ipt, "DATE-OBS");
            // Parsed with the invariant culture; a missing or unparsable value leaves the date
            // unset.
            if (date != null && DateTime.TryParse(date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out d))
            {
                h.DateObsYear = d.Year; h.DateObsMonth = d.Month; h.DateObsDay = d.Day;
                h.DateObsHour = d.Hour; h.DateObsMinute = d.Minute; h.DateObsSecond = d.Second;
            }
            double t;
            string exp = CSBIGImg.GetKeyword(ipt, "EXPTIME");
            // Exposure is rounded to whole seconds, e.g. 29.6 becomes 30.
            if (exp != null && double.TryParse(exp, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out t))
                h.ExpTime = (int)Math.Round(t);
            return m;
        }

        /// <summary>
        /// Mid-exposure time: the start plus half the exposure, as round-trip text; 22:10:00 with
        /// 300 s gives 22:12:30.
        /// </summary>
        private static string dateOf(FitsHeader h)
        {
            // A zero year means no date was read, and pairReference then falls back to manual
            // choice.
            if (h.DateObsYear == 0)
                return null;
            return new DateTime(h.DateObsYear, h.DateObsMonth, h.DateObsDay, h.DateObsHour, h.DateObsMinute, h.DateObsSecond)
                .AddSeconds(h.ExpTime / 2.0).ToString("o");
        }

        /// <summary>The average of the files, or null for none.</summary>
        private uint[,] master(string[] files, string what, out uint average)
        {
            // Files are summed at the first file's size, so none may be larger. Each sum is a
            // uint, which holds up to 65537 frames of 16-bit pixels.
            average = 0;
            if (files == null || files.Length == 0)
                return null;
            FitsHeader h;
            uint[,] sum = null;
            foreach (string f in files)
            {
                uint[,] m = load(f, out h);
                if (sum == null) sum = new uint[m.GetLength(0), m.GetLength(1)];
                for (int x = 0; x < m.GetLength(0); x++)
                    for (int y = 0; y < m.GetLength(1); y++)
                        sum[x, y] += m[x, y];
            }
            ulong total = 0;
            for (int x = 0; x < sum.GetLength(0); x++)
                for (int y = 0; y < sum.GetLength(1); y++)
                {
                    // Integer division truncates: frames of 100, 101 and 101 give 302 / 3 = 100.
                    sum[x, y] = (uint)(sum[x, y] / files.Length);
                    total += sum[x, y];
                }
            // Mean over all master pixels, logged and returned.
            average = (uint)(total / (ulong)sum.Length);
            proto("Master " + what + " of " + files.Length + " file(s), average " + average);
            return sum;
        }

        /// <summary>
        /// Subtracts in place with a floor of zero and returns the new mean; pixels outside the
        /// dark's size have nothing subtracted.
        /// </summary>
        private static void subtract(uint[,] m, uint[,] dark, out uint average)
        {
            ulong total = 0;
            for (int x = 0; x < m.GetLength(0); x++)
                for (int y = 0; y < m.GetLength(1); y++)
                {
                    uint d = x < dark.GetLength(0) && y < dark.GetLength(1) ? dark[x, y] : 0;
                    // Clamped because a uint would wrap: 90 minus 100 gives 0 here, not a huge
                    // value.
                    m[x, y] = m[x, y] > d ? m[x, y] - d : 0;
                    total += m[x, y];
                }
            average = (uint)(total / (ulong)m.Length);
        }

        /// <summary>A reference or spectrum: dark-subtracted, flat-divided and freed of hot
        /// pixels as chosen.</summary>
        private uint[,] work(string file, uint[,] dark, bool flat, out FitsHeader h)
        {
            // Steps are applied in a fixed order (dark, flat, hot pixels), and the protocol line
            // lists those that were done.
            uint[,] m = load(file, out h);
            uint average;
            string steps = "";
            if (dark != null)
            {
                subtract(m, dark, out average);
                steps += ", dark subtracted";
            }
            // Needs a master flat and a non-zero average; each pixel is scaled by average / flat
            // pixel, the flat floored at 1 and the result capped at 65535, so 2000 with flat 800
            // and average 1000 gives 2500.
            if (flat && imgMasterFlat != null && averageMasterFlat > 0)
            {
                for (int x = 0; x < m.GetLength(0); x++)
                    for (int y = 0; y < m.GetLength(1); y++)
                        m[x, y] = (uint)Math.Min(65535.0, (double)m[x, y] * averageMasterFlat / Math.Max(1u, imgMasterFlat[x, y]));
                steps += ", flat divided";
            }
            // Hot pixel removal follows the form's box for references and spectra alike.
            if (cbHotDark.Checked)
            {
                hotDarkPixelRemove(m, m.GetLength(0), m.GetLength(1));
                steps += ", hot pixels removed";
            }
            // The steps text starts with a comma, which Substring(1) drops.
            proto(Path.GetFileName(file) + ":" + (steps == "" ? " as read" : steps.Substring(1)));
            return m;
        }

        /// <summary>The stripe of an image found and scanned; null (and the protocol says why)
        /// when there is none.</summary>
        private unsafe double[] stripe(uint[,] m, int idx, string file)
        {
            double yl, yc, yr, angle;
            int span;
            // calculateSpecParameter writes its results through pointers to these locals.
            if (!calculateSpecParameter(m, &yl, &yc, &yr, &span, &angle))
            {
                proto(Path.GetFileName(file) + ": no spectrum stripe found");
                return null;
            }
            specYleft[idx] = yl;
            specYcenter[idx] = yc;
            specYright[idx] = yr;
            // At least 1 because scanSpec loops over that many rows and divides by the count.
            specSpan[idx] = Math.Max(1, span);
            specAngle[idx] = angle;
            proto(Path.GetFileName(file) + ": stripe at " + yc.ToString("0.00") + ", width " + span + ", angle " + angle.ToString("0.000") + "°");
            // Sized to this image's width, since scanSpec writes one entry per column.
            scanWorkSpecA = new double[m.GetLength(0)];
            scanWorkSpecB = new double[m.GetLength(0)];
            scanSpec(m, idx);
            // Cloned so later scans do not overwrite the profile being returned.
            return (double[])scanWorkSpecB.Clone();
        }

        /// <summary>
        /// The reference of a spectrum: the nearest in mid-exposure time, or, when the times are
        /// not in the headers, the one the user marks in the reference window.
        /// </summary>
        private int pairReference(int i)
        {
            int n = fNamesRef != null && cbRef.Checked ? fNamesRef.Length : 0;
            if (n == 0)
                return -1;
            // Pairing by time needs the spectrum's time and every reference's time; one missing
            // time sends the choice to the manual window.
            if (specDate[i] != null && refDate.All(d => d != null))
            {
                DateTime t = DateTime.Parse(specDate[i], null, System.Globalization.DateTimeStyles.RoundtripKind);
                // Linear search for the smallest absolute time difference; on a tie the earlier
                // reference stays.
                int best = 0;
                for (int r = 1; r < n; r++)
                    if (Math.Abs((DateTime.Parse(refDate[r], null, System.Globalization.DateTimeStyles.RoundtripKind) - t).TotalSeconds) <
                        Math.Abs((DateTime.Parse(refDate[best], null, System.Globalization.DateTimeStyles.RoundtripKind) - t).TotalSeconds))
                        best = r;
                return best;
            }
            // The window is not modal; the loop below pumps messages until Ok is clicked or
            // Module1.wincloseFlag is set.
            refSelect = new Form();
            refSelect.Text = "Reference";
            refSelect.Width = 400;
            // Height grows by 24 pixels per reference label.
            refSelect.Height = 80 + n * 24;
            lSpecName = new Label { Text = "Spectrum: " + Path.GetFileName(fNamesSpec[i]), AutoSize = true, Location = new Point(8, 8) };
            lRequestText = new Label { Text = "Click its reference:", AutoSize = true, Location = new Point(8, 28) };
            refSelect.Controls.Add(lSpecName);
            refSelect.Controls.Add(lRequestText);
            lRefNames = new Label[n];
            for (int r = 0; r < n; r++)
            {
                lRefNames[r] = new Label { Text = Path.GetFileName(fNamesRef[r]), AutoSize = true, Location = new Point(16, 50 + r * 22), ForeColor = Color.Black };
                // A click toggles the label between black and red; after Ok the first red label is
                // used.
                lRefNames[r].Click += lRefNames_Click;
                refSelect.Controls.Add(lRefNames[r]);
            }
            bRefOk = new Button { Text = "Ok", Location = new Point(300, 50) };
            bRefOk.Click += bRefOk_Click;
            refSelect.Controls.Add(bRefOk);
            waitOnOk = true;
            refSelect.Show();
            while (waitOnOk && !Module1.wincloseFlag)
                Application.DoEvents();
            refSelect.Close();
            // With no red label the spectrum gets no reference and -1 is returned.
            for (int r = 0; r < n; r++)
                if (lRefNames[r].ForeColor == Color.Red)
                    return r;
            return -1;
        }

        /// <summary>
        /// The writer is kept alive by a GCHandle whose pointer is stored in a separately allocated
        /// _iobuf block; closeProto must free both.
        /// </summary>
        private unsafe void openProto(string file)
        {
            fptProto = (_iobuf*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(_iobuf));
            fptProto->_ptr = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new StreamWriter(file)));
            fptProtoOpen = true;
        }

        /// <summary>
        /// Every protocol line goes to the text box, and also to the file while it is open.
        /// </summary>
        private unsafe void proto(string line)
        {
            tProto.AppendText(line + Environment.NewLine);
            if (fptProtoOpen)
                ((StreamWriter)System.Runtime.InteropServices.GCHandle.FromIntPtr(fptProto->_ptr).Target).WriteLine(line);
        }

        /// <summary>
        /// Closes the writer, then frees the handle and the block; the handle must be read before
        /// the block that holds it is freed.
        /// </summary>
        private unsafe void closeProto()
        {
            // Returns when nothing is open, so a second call does nothing.
            if (!fptProtoOpen)
                return;
            System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(fptProto->_ptr);
            ((StreamWriter)handle.Target).Close();
            handle.Free();
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)fptProto);
            fptProtoOpen = false;
        }

        //------------------------------------------------------------
        //HotDarkPixelRemove:   Mixed Hot/DarkPixels with neighbours
        //-----------------------------------------------------------
        private unsafe void hotDarkPixelRemove(uint[,] mPt,int width,int heigth)
        {
            // Compares each pixel with those above and below; one more than 10% above both, or 10%
            // below both, becomes the mean of itself and the pixel above, e.g. 500 between 100 and
            // 110 becomes 300. Row 0 and the last two rows are not changed, and since it works
            // downward in place, a changed pixel is the upper neighbour for the next row.
            for (int y = 1; y < heigth-2; y++)
                for (int x = 0; x < width; x++)
                {
                    uint us1 = mPt[x, y];
                    uint us2 = mPt[x, y - 1];
                    uint us3 = mPt[x, y + 1];

                    if (us1 > us2 + (us2 / 10) && us1 > us3 + (us3 / 10))
                    {
                        mPt[x, y] = (us1 + us2) / 2;
                    }
                    else if (us1 < us2 - (us2 / 10) && us1 < us3 - (us3 / 10))
                    {
                        mPt[x, y] = (us1 + us2) / 2;
                    }
                }
        }
         
        //-----------------------------------------
        //Write data as FITS-Image in the ptr-buffer
        //------------------------------------------
        private unsafe void saveFits(uint[,] mpt, SByte* buff)
        {
            // Copies an [x, y] array into the row-major native buffer at ipt's current size, then
            // hands the file name to Module1.saveFits; the cast keeps only the low 16 bits, so
            // values must already lie in 0..65535.
            int x, y, w, h;
            UInt16* ad;

            ad = Module1.imageData(ipt);
            h = Module1.imageHeight(ipt);
            w = Module1.imageWidth(ipt);

            // Loops over ipt's size, so mpt must be at least that large; writeFits reallocates ipt
            // for 2-D data beforehand.
            for (y = 0; y < h; y++)
                for (x = 0; x < w; x++)
                {
                    *(ad+y*w+x) = (UInt16)mpt[x, y];
                }

            
            Module1.saveFits(ipt, buff);      //save as Fits
        }
        private unsafe void saveFits_1D(uint[,] mpt, SByte* buff)
        {
            // Writes the first row across ipt's current width, so the profile must be at least
            // that long; in reduce the load just before sets the width to the spectrum's.
            int y = 0;
            int x, w;
            UInt16* ad;
            ad = Module1.imageData(ipt);
            w = Module1.imageWidth(ipt);

            for (x = 0; x < w; x++)
            {
                *(ad + x) = (UInt16)mpt[x, y];
            }

            Module1.saveFits1D(ipt, buff);    //save FITS width heigth 1
        }
        //------------------------------------------------
        //Devides two arrays spectrum and calibration ref.
        //------------------------------------------------
        private void divSpectra(double[] mpt, double[] corr)
        {
            // Divides in place element by element; corr must be at least as long as mpt.
            for (int x = 0; x < mpt.GetLength(0); x++)
            {
                mpt[x] = mpt[x] / corr[x];
            }
        }
        //--------------------------------------------------------------
        //filter polynom
        //replaces values from the poly array > factor
        //--------------------------------------------------------------
        private void polynomFilter(double[] mpt, double factor)
        {
            // Replaces each value that differs from polyWorkSpec by more than factor times the
            // curve value with the curve value; where the curve is at or below zero the limit is
            // not positive, so any differing point there is replaced.
            for (int x = 0; x < mpt.GetLength(0); x++)
            {
                if (Math.Abs(polyWorkSpec[x] - mpt[x]) > (polyWorkSpec[x]*factor))
                {
                    mpt[x] = polyWorkSpec[x];
                }
            }
        }
        //--------------------------------------------------------
        //Calculated mpt = polynom[mpt]
        //-------------------------------------------------------
        private void polynomFit(double[] mpt, int polynom)
        {
            // Least-squares polynomial of the given grade over x = 0..w-1 through the normal
            // equations: the augmented matrix a is solved by Gaussian elimination and back
            // substitution, the curve goes to polyWorkSpec and its formula to polynomString.
            int cx, cy, mx;
            double[,] a;
            int row;
            double[] x;
            int w;
            double[] b, c;
            double p;
            double[] arrX = null;
            double[] arrY = null;   //Picture data
            c = null;
            a = null;
            x = null;
            b = null;

            w = mpt.GetLength(0);
            arrX = new double[w];
            arrY = new double[w];

            for (cx = 0; cx < w; cx++) arrX[cx] = cx;
            for (cx = 0; cx < w; cx++) arrY[cx] = mpt[cx];//Picture data

            mx = polynom;

            // build matrix with polynom equations
            c = new double[mx * 2 + 1];
            // c[k] accumulates Module1.pow(x, k) over all columns, for k up to twice the grade.
            for (cx = 0; cx < (mx * 2 + 1); cx++)
            {
                c[cx] = 0;                          //Temp. X-Y Equation
                for (cy = 0; cy < w; cy++)          //Calculate x-y equation
                    c[cx] += Module1.pow(arrX[cy], cx);
            }
            a = new double[mx + 1, mx + 2];
            x = new double[mx + 1];
            // a[i, j] = c[i + j] forms the symmetric left side of the normal equations.
            for (cx = 0; cx <= mx; cx++)
                for (cy = 0; cy <= mx; cy++)
                    a[cx, cy] = c[cx + cy];
            b = new double[mx + 1];
            // b[i] accumulates Module1.pow(x, i) times the profile value; it becomes the last
            // column of a.
            for (cx = 0; cx < (mx + 1); cx++)
            {
                b[cx] = 0;                          // Temp. right side
                for (cy = 0; cy < w; cy++)
                    b[cx] += Module1.pow(arrX[cy], cx) * arrY[cy];
            }
            for (cx = 0; cx <= mx; cx++)
                a[cx, mx + 1] = b[cx];              // right side.

            // mx now counts coefficients, and the last column of a is index mx.
            mx = mx + 1;
            // solve
            for (cx = 0; cx < mx; cx++)
                for (row = cx + 1; row < mx; row++)
                    if (a[cx, cx] < a[row, cx])                 // swap rows
                        for (cy = 0; cy <= mx; cy++)
                        { double tmp_d; tmp_d = a[cx, cy]; a[cx, cy] = a[row, cy]; a[row, cy] = tmp_d; }

            // Eliminates below the diagonal row by row, leaving an upper triangle.
            for (cx = 0; cx < (mx - 1); cx++)                      // transform to upper triagle
                for (row = cx + 1; row < mx; row++)
                {
                    p = a[row, cx] / a[cx, cx];
                    for (cy = 0; cy <= mx; cy++) a[row, cy] = a[row, cy] - p * a[cx, cy];
                }
            // Back substitution from the last coefficient; the inner loop also subtracts terms
            // left of the diagonal, which elimination has set to zero.
            for (cx = mx - 1; cx >= 0; cx--)                        // solve by backsubstitution
            {                                                       // x=vector of polynom - Koeffizienten
                x[cx] = a[cx, mx];
                for (cy = 0; cy < mx; cy++)
                    if (cy != cx) x[cx] = x[cx] - a[cx, cy] * x[cy];
                x[cx] = x[cx] / a[cx, cx];
            }

            polynomString = "";

            // Coefficients in ascending powers, each written as value*x^k joined by plus signs.
            for (cx = 0; cx < mx; cx++)
            {
                polynomString += (x[cx] + "*x^" + cx);
                if (cx < mx - 1){ polynomString += ("+"); }
            }

            // Evaluates the curve at every column; the constant term is taken as is and higher
            // terms use Module1.pow.
            for (cx = 0; cx < w; cx++)
            {
                p = 0;
                for (cy = 0; cy < mx; cy++)
                {
                    double tmp = x[cy];
                    if (cy == 0)
                        p = tmp;
                    else
                        p += tmp * Module1.pow(cx, cy);
                }
                polyWorkSpec[cx] = p;
            }
        }
        //------------------------------------------------
        //Calculate stripes(lines, bars) of spectrum
        //Fits Spectrum as stripe for the computation of 
        //the parameters spectral position, width and rotation angle
        //-------------------------------------------------
        private bool getSpecStripe(uint[,] mpt, int xStart, int xWidth)
        {
            // Averages columns xStart..xStart+xWidth-1 for each row, skipping the top and bottom
            // 10% of rows, takes the brightest row as the stripe, refines its centre from the
            // neighbouring rows and measures a width. Results go to yCenter and ySpan; false means
            // no stripe was accepted.
            int yStart = 0;
            const int stepping = 20;
            int ymax = mpt.GetLength(1);
            double[] dMean = new double[ymax];          // save mean values from line
            double allMean, maxValue, avStepUp;
            allMean = 0; maxValue = 0; avStepUp = 0;
            // With 500 rows, rows 50..449 are used and their mean is divided by 400.
            int yOffset = ymax / 10;      // have to ignore 10% beginning and end
            int yMax = ymax - yOffset;
            // ymax is reused as the number of rows used, the divisor of the mean.
            ymax = yMax - yOffset;
            for (int y = yOffset; y < yMax; y++)
            {
                dMean[y] = 0;
                for (int x = xStart; x < xStart + xWidth; x++)
                {
                    dMean[y] += mpt[x, y];
                }
                dMean[y] = dMean[y] / xWidth;
                if (dMean[y] > maxValue)
                {
                    maxValue = dMean[y];
                    yStart = y;
                }
                allMean += dMean[y];          
            }
            allMean = allMean / ymax;              //average of all values
            allMean += 1;                       //better control of border detection
            bool retVal;
            // The peak must not be the first or the last row searched, so both neighbours exist;
            // yStart stays 0 when no row mean rose above 0.
            if (yStart != 0 && yStart < yMax - 1)
            {
                double dDown,dUp;
                bool down;
                if (dMean[yStart - 1] > dMean[yStart + 1]) 
                {
                    dDown = dMean[yStart - 1];
                    dUp = dMean[yStart + 1];
                    down = false;
                }
                else
                {
                    dUp = dMean[yStart - 1];
                    dDown = dMean[yStart + 1];
                    down = true;                            
                }

                // The centre moves from the peak toward the brighter neighbour by the ratio of the
                // drops: peak 100 with 80 above and 60 below gives yStart - 20/60, about yStart -
                // 0.33.
                if (down)
                    yCenter = yStart + ((maxValue - dDown) / ((maxValue - dDown) + (maxValue - dUp)));  //detect real center position
                else
                    yCenter = yStart - ((maxValue - dDown) / ((maxValue - dDown) + (maxValue - dUp)));  //x = oldx - (height-oldHeight)/((height-oldHeight)+(height-newHeight));

                // Walks upward from the peak. At a row at or below the threshold it needs 20 such
                // rows in a row, then averages the next 20 as the background avStepUp; a run cut
                // short lets the outer loop search on.
                int i = 0;
                for (int y = yStart; y > yOffset; y--)
                {
                    if (dMean[y] <= allMean)
                    {
                        for (i = 0; i < stepping && y > yOffset; i++, y--)
                        {
                            if (dMean[y] > allMean)
                                break;
                        }

                        if (i == stepping)
                        {
                            avStepUp = 0;
                            for (i = 0; i < stepping && y > yOffset; i++, y--)
                            {
                                if (dMean[y] > allMean)
                                    break;
                                avStepUp += dMean[y];
                            }
                            if (i == stepping)
                            {
                                avStepUp = avStepUp / stepping;
                                break;
                            }  
                        }    
                    }                    
                }



                // i equals stepping only when the second run of 20 background rows was completed.
                if (i == stepping)
                {
                    // Half-maximum level between peak and background: peak 1000 and background 200
                    // give 600.
                    double meanYwidth = maxValue - ((maxValue - avStepUp)/2);

                    int yDown;
                    for (yDown = yStart; yDown > 0; yDown--)
                    {
                        if (dMean[yDown] < meanYwidth)
                            break;
                    }
                    int up;
                    for (up = yStart; up < yMax; up++)
                    {
                        if (dMean[up] < meanYwidth)
                            break;
                    }

                    // The width is twice the smaller half-width: 4 rows down and 6 up give 8.
                    if ((yStart - yDown) > (up - yStart))
                        ySpan = (up - yStart) * 2;
                    else
                        ySpan = (yStart - yDown) * 2;


                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        //-------------------------------------------------
        //Calculate 3 stripes, and compute the parameters 
        //left center and right spectral position,width and rotation
        //-------------------------------------------------
        unsafe private bool calculateSpecParameter(uint[,] mpt,double *yLeft, double *yCent, double *yRight, int *span, double *angle)
        {
            // Runs getSpecStripe on 15-column bands at a quarter, at the middle and near three
            // quarters of the width; a failed band shows a message and returns false. Left and
            // right positions are rebuilt around the centre from the mean offset, the span is the
            // smallest of the three, and the angle comes from the left-right difference over the
            // full width.
            double y1,y2;
            bool bRet = false;

            double y2a,y2b;
            double temp1;
            int spanLeft, spanCenter, spanRight;
            int xleft;
            int xright;

            int width = mpt.GetLength(0);       //maximum width of the spectrum
            xleft = width / 4;       //left stripe position
            // For a width of 1000 the bands start at columns 250, 493 and 743.
            xright = width - xleft - 7; //right stripe

            if (getSpecStripe(mpt, xleft, 15))     //left
            {
                // yCenter and ySpan are overwritten by each getSpecStripe call, so they are copied
                // at once.
                y2a = yCenter;//y2 temp
                spanLeft = ySpan;
            }
            else
            {
                mw.Display("Error: Cannot find spectrum stripe on left side!", true, false, true, 0);
                bRet= false;
                return (bRet);
            }                                //Fits Spectrum as stripe for the computation of 
                                             //the parameter spectral position, width and rotation angle

            if (getSpecStripe(mpt, mpt.GetLength(0) / 2 - 7, 15))//center
            {
                *yCent = yCenter;//y1
                y2b = yCenter;
                spanCenter = ySpan;
            }
            else
            {
                mw.Display("Error: Cannot find spectrum stripe on the middle!", true, false, true, 0);
                bRet = false;
                return (bRet);
            }


            if (getSpecStripe(mpt, xright, 15))    //right
            {
                y2 = yCenter;//y2 temp
                spanRight = ySpan;
            }
            else
            {
                mw.Display("Error: Cannot find spectrum stripe on right side!", true, false, true, 0);
                bRet = false;
                return (bRet);
            }
                                                 //Calculates the spectrum position and the 
                                                 // Position to use for the calculation of the angle
            if (y2a > y2b)
                y1 = y2a - y2b;
            else
                y1 = y2b - y2a;
            if (y2 > y2b)
                temp1 = y2 - y2b;
            else
                temp1 = y2b - y2;

            // Mean distance of the side bands from the centre: left 102, centre 100 and right 97
            // give offsets 2 and 3, mean 2.5. Doubling carries it from the quarter positions to
            // the edges, here yLeft 105 and yRight 95.
            y1 = (y1 + temp1) / 2;

            if (y2a > y2b)
            {
                *yLeft = y2b + (y1 * 2);
                *yRight = y2b - (y1 * 2);
            }
            else
            {
                *yLeft = y2b - (y1 * 2);
                *yRight = y2b + (y1 * 2);
            }
            //--------------------------------------------
            *span = spanLeft;         //width of the spectrum
            // The narrowest of the three widths is used.
            if (spanCenter < *span)
            {
                *span = spanCenter;
            }
            if (spanRight < *span)
            {
                *span = spanRight;
            }
          
            // The angle is asin((yRight - yLeft) / width) in degrees: -10 over 1000 columns gives
            // about -0.573°.
            temp1 = mpt.GetLength(0);     //get the width of the picture
            *angle = Math.Asin((*yRight - *yLeft) / temp1) * 180 / Math.PI; //Calculates the angle of Spectrum in relation to the horizontal axis

            bRet = true;
            return (bRet);
        }

        //-------------------------------------------
        //ScanSpec: not to confuse with star-scan!!
        //Scans the spectrum in width and builds the
        // scan graph - Array.
        //------------------------------------------
        bool scanSpec(uint[,] mpt, int idx)
        {
            // For each column, follows the tilted line from specYleft and sums specSpan rows
            // starting half a span above it, interpolating linearly between neighbouring rows,
            // then stores the mean in scanWorkSpecB. The rows read must lie inside the image,
            // including one row below the last.
            double y;
            double ycnt;
            int xmax;
            int x, i;
            double temp;
            double y1, y2;

            xmax = mpt.GetLength(0);

            for (x = 0; x < xmax; x++)
            {
                y = specYleft[idx] + x * Math.Sin(specAngle[idx] * Math.PI / 180);     // The calculated rotation angle is used for the "path" to scan
                // Integer division: span 7 with the line at 100.4 starts at 100.4 - 3 = 97.4.
                y = y - (specSpan[idx] / 2);
                i = 0;
                ycnt = 0;
                while (i < specSpan[idx])  //    Loop to sum up the values across the width of the spectrum
                {
                    // A fraction of 0.4 at 97.4 takes 0.6 of row 97 and 0.4 of row 98.
                    temp = y - (int)y;
                    y1 = (1 - temp) * mpt[x, (int)y];
                    y2 = temp * mpt[x, (int)y + 1];
                    ycnt += (y1 + y2);
                    y++;
                    i++;
                }

                scanWorkSpecA[x] = x;
                scanWorkSpecB[x] = ycnt / specSpan[idx];
            }

            return (true);
        }

        //----------------------------------------------
        //-------------------------------------------
        //Get the dark spectra as FITS- or SBIG file
        //------------------------------------------
        private void bDarkSpectra_Click(object sender, EventArgs e)
        {
            // Lets the user pick several files, remembers their folder, ticks and enables the
            // matching box, and lists the names in the label.
            string[] arInput = null;
            openFileDialog1.InitialDirectory = lWorkingPathDarkSpectra.Text;
            openFileDialog1.DefaultExt = ".fit";
            openFileDialog1.Filter = "(*.fit)|*.fit" + "|(*.fits)|*.fits" + "|(*.sbig)|*.sbig";
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                lWorkingPathDarkSpectra.Text = Path.GetDirectoryName(openFileDialog1.FileName);
                saveIni();

                arInput = openFileDialog1.FileNames;

                darksSpectra = arInput;
                cbDarkSpectra.Checked = true;
                cbDarkSpectra.Enabled = true;
                lDarkSpectra.Text = "[" + lWorkingPathDarkSpectra.Text + "] ";

                // The path list is replaced only by a non-empty selection.
                if (arInput.Length > 0)
                {
                    fNamesDarkSpec = new String[arInput.Length];
                    for (int i = 0; i < arInput.Length; i++)
                        fNamesDarkSpec[i] = arInput[i];
                }

                for (int i = 0; i < arInput.Length; i++)
                {
                    lDarkSpectra.Text += Path.GetFileName(arInput[i]);
                    // The list stops once the label passes 80 characters and ends with ", ...".
                    if (lDarkSpectra.Text.Length > 80)
                    {
                        lDarkSpectra.Text += ", ...";
                        break;
                    }
                    if (i < arInput.Length - 1) lDarkSpectra.Text += ", ";
                }
            }
        }
        //---------------------------------------------
        private void bDarkRef_Click(object sender, EventArgs e)
        {
            // Same pattern as the spectrum darks, filling fNamesDarkRef.
            string[] arInput = null;
            openFileDialog1.InitialDirectory = lWorkingPathDarkRef.Text;
            openFileDialog1.DefaultExt = ".fit";
            openFileDialog1.Filter = "(*.fit)|*.fit" + "|(*.fits)|*.fits" + "|(*.sbig)|*.sbig";
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                lWorkingPathDarkRef.Text = Path.GetDirectoryName(openFileDialog1.FileName);
                saveIni();

                arInput = openFileDialog1.FileNames;

                darksRef = arInput;
                cbDarkRef.Checked = true;
                cbDarkRef.Enabled = true;
                lDarkRef.Text = "[" + lWorkingPathDarkRef.Text + "] ";

                if (arInput.Length > 0)
                {
                    fNamesDarkRef = new String[arInput.Length];
                    for (int i = 0; i < arInput.Length; i++)
                        fNamesDarkRef[i] = arInput[i];
                }

                for (int i = 0; i < arInput.Length; i++)
                {
                    lDarkRef.Text += Path.GetFileName(arInput[i]);
                    if (lDarkRef.Text.Length > 80)
                    {
                        lDarkRef.Text += ", ...";
                        break;
                    }
                    if (i < arInput.Length - 1) lDarkRef.Text += ", ";
                }
            }
        }
        //---------------------------------------------
        private void bFlat_Click(object sender, EventArgs e)
        {
            // Same pattern for the flats, filling fNamesFlat.
            string[] arInput = null;

            openFileDialog1.InitialDirectory = lWorkingPathFlat.Text;
            openFileDialog1.DefaultExt = ".fit";
            openFileDialog1.Filter = "(*.fit)|*.fit" + "|(*.fits)|*.fits" + "|(*.sbig)|*.sbig";
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                lWorkingPathFlat.Text = Path.GetDirectoryName(openFileDialog1.FileName);
                saveIni();

                arInput = openFileDialog1.FileNames;

                flats = arInput;
                cbFlat.Checked = true;
                cbFlat.Enabled = true;
                lFlat.Text = "[" + lWorkingPathFlat.Text + "] ";

                if (arInput.Length > 0)
                {
                    fNamesFlat = new String[arInput.Length];
                    for (int i = 0; i < arInput.Length; i++)
                        fNamesFlat[i] = arInput[i];
                }

                for (int i = 0; i < arInput.Length; i++)
                {
                    lFlat.Text += Path.GetFileName(arInput[i]);
                    if (lFlat.Text.Length > 80)
                    {
                        lFlat.Text += ", ...";
                        break;
                    }
                    if (i < arInput.Length - 1) lFlat.Text += ", ";
                }
                // Both flat-use boxes are enabled and ticked, and their change handlers save the
                // settings again.
                cbFlatRef.Enabled = true;
                cbFlatSpec.Enabled = true;
                cbFlatRef.Checked = true;
                cbFlatSpec.Checked = true;
            }
        }
        //---------------------------------------------
        private void bRef_Click(object sender, EventArgs e)
        {
            // Same pattern for the references, filling fNamesRef.
            string[] arInput = null;
            openFileDialog1.InitialDirectory = lWorkingPathRef.Text;
            openFileDialog1.DefaultExt = ".fit";
            openFileDialog1.Filter = "(*.fit)|*.fit" + "|(*.fits)|*.fits" + "|(*.sbig)|*.sbig";
            openFileDialog1.Multiselect = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                lWorkingPathRef.Text = Path.GetDirectoryName(openFileDialog1.FileName);
                saveIni();

                arInput = openFileDialog1.FileNames;

                refs = arInput;
                cbRef.Checked = true;
                cbRef.Enabled = true;
                lRef.Text = "[" + lWorkingPathRef.Text + "] ";

                if (arInput.Length > 0)
                {
                    fNamesRef = new String[arInput.Length];
                    for (int i = 0; i < arInput.Length; i++)
                        fNamesRef[i] = arInput[i];
                }

                for (int i = 0; i < arInput.Length; i++)
                {
                    lRef.Text += Path.GetFileName(arInput[i]);
                    if (lRef.Text.Length > 80)
                    {
                        lRef.Text += ", ...";
                        break;
                    }
                    if (i < arInput.Length - 1) lRef.Text += ", ";
                }
            }
        }
        //---------------------------------------------
        private void bSpectra_Click(object sender, EventArgs e)
        {
            // Same pattern for the spectra, filling fNamesSpec, the only input bExecute_Click
            // requires.
            string[] arInput = null;
            openFileDialog1.InitialDirectory = lWorkingPathSpec.Text;
            openFileDialog1.DefaultExt = ".fit";
            openFileDialog1.Filter = "(*.fit)|*.fit" + "|(*.fits)|*.fits" + "|(*.sbig)|*.sbig";
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                lWorkingPathSpec.Text = Path.GetDirectoryName(openFileDialog1.FileName);
                saveIni();

                arInput = openFileDialog1.FileNames;

                specs = arInput;
                cbSpec.Checked = true;
                cbSpec.Enabled = true;
                lSpec.Text = "[" + lWorkingPathSpec.Text + "] ";

                if (arInput.Length > 0)
                {
                    fNamesSpec = new String[arInput.Length];
                    for (int i = 0; i < arInput.Length; i++)
                        fNamesSpec[i] = arInput[i];
                }

                for (int i = 0; i < arInput.Length; i++)
                {
                    lSpec.Text += Path.GetFileName(arInput[i]);
                    if (lSpec.Text.Length > 80)
                    {
                        lSpec.Text += ", ...";
                        break;
                    }
                    if (i < arInput.Length - 1) lSpec.Text += ", ";
                }
                bExecute.Enabled = true;
            }
        }

        /// <summary>
        /// Ends the wait loop in pairReference.
        /// </summary>
        private void bRefOk_Click(object sender, EventArgs e)
        {
            waitOnOk = false;
        }
        private void lRefNames_Click(object sender, EventArgs e)
        {
            // Toggles the clicked reference between black and red; several may be red, and
            // pairReference takes the first.
            Label l = null;
            l = (Label)sender;
            if (l.ForeColor == Color.Black) 
                l.ForeColor = Color.Red;
            else
                l.ForeColor = Color.Black;


        }

        /// <summary>
        /// Opens an empty 400 by 600 window and stores it in refSelect.
        /// </summary>
        private void bTest_Click(object sender, EventArgs e)
        {
            refSelect = new Form();
            refSelect.Width = 400;
            refSelect.Height = 600;
            refSelect.Show();
        }
    }
}

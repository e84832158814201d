/*
 * Builds the main SC11 form and keeps its settings in an ini file. The constructor snapshots the
 * designer colors and allocates zero-filled unmanaged buffers: wait flags, display settings,
 * sequence entries, filter names and symbols. It hands their addresses, with the addresses of
 * static flags in Module1, to the dialogs and image windows it creates, so those windows and
 * mainWin share the same memory. Then it creates cameras, graphics surfaces and synthesized tones,
 * and calls openIni to fill controls and buffers before it lists filter names, opens the serial
 * port and starts the timers. saveIni writes back the same keys openIni reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SC11
{
    public partial class mainWin : Form
    {
        /// <summary>
        /// Fixed absolute path; openIni creates its folder before the first read.
        /// </summary>
        private const string iniPath = "C:\\SbigControl\\SC11.ini";
        /// <summary>
        /// Set only as the last step of openIni; saveIni refuses to write while it is false, so a
        /// load that stopped partway never writes its defaults over the stored file.
        /// </summary>
        private bool iniOpened;
        /// <summary>
        /// Flags and buffers handed to the windows as pointers; allocated once in unmanaged memory
        /// and kept for the program's lifetime.
        /// </summary>
        private unsafe bool* waitFlags;
        private unsafe DisplaySettings* displaySettings;
        /// <summary>
        /// Room for six entries, matching the six sequence lines that fillSequenceFilters walks.
        /// </summary>
        private unsafe SequenceEntry* sequenceEntries;
        /// <summary>
        /// Ten slots of filterNameLength bytes each, holding zero-terminated 8-bit text; slot i is
        /// filter i + 1 in the ini and in the lists.
        /// </summary>
        private unsafe sbyte* filterNames;
        /// <summary>
        /// Ten ints, one per filter slot; the constructor gives defaults and openIni may replace
        /// each from FilterSymbol1..10.
        /// </summary>
        private unsafe int* filterSymbols;
        /// <summary>
        /// A single int, read from and written to the ini as FilterPos and handed to SelectColor.
        /// </summary>
        private unsafe int* filterPos;
        /// <summary>
        /// A single int, set to 5 by the constructor and handed to SelectColor.
        /// </summary>
        private unsafe int* filterMaxPos;
        /// <summary>
        /// Each slot includes its terminating zero, so a stored name keeps at most 31 characters.
        /// </summary>
        internal const int filterNameLength = 32;
        /// <summary>
        /// Restored from and saved to the ini as LastGuideStarX and LastGuideStarY.
        /// </summary>
        private int lastGuideStarX, lastGuideStarY;
        private double[] graphErrX = new double[200];
        private double[] graphErrY = new double[200];
        private int graphCt;

        /// <summary>
        /// Order matters here. InitializeComponent must run before the color snapshot and any
        /// control access. Every buffer, window and camera that openIni writes into must exist
        /// before openIni runs: settings and options controls, filterNames, filterSymbols,
        /// filterPos, displaySettings and the coolers. initFinished stays false until the last
        /// steps, which keeps saveIni a no-op during construction.
        /// </summary>
        public unsafe mainWin()
        {
            initFinished = false;
            InitializeComponent();
            connectText = bConnect.Text;
            // The start* fields keep the designer colors, and the four current colors begin as
            // copies of them.
            startFormBackColor = BackColor;
            startButtonBackColor = bConnect.BackColor;
            startTextBackColor = tObject.BackColor;
            startTextForeColor = tObject.ForeColor;
            formBackColor = startFormBackColor;
            buttonBackColor = startButtonBackColor;
            textBackColor = startTextBackColor;
            textForeColor = startTextForeColor;

            // Sixteen zeroed bool flags; the constructor hands out indices 0 to 4, one to each of
            // five dialogs, and the rest stay false.
            waitFlags = (bool*)allocZero(16);
            // The block is zero-filled first, so every field of dfunc other than the three set
            // here starts at zero.
            dfunc = (DisFunc*)allocZero(sizeof(DisFunc));
            dfunc->zoom = 1.0f;
            dfunc->clipLevel = 500;
            dfunc->normalBirghtness = 2;
            displaySettings = (DisplaySettings*)allocZero(sizeof(DisplaySettings));
            sequenceEntries = (SequenceEntry*)allocZero(6 * sizeof(SequenceEntry));
            // 10 × 32 = 320 bytes, all zero, so every name reads as empty until openIni stores
            // one.
            filterNames = (sbyte*)allocZero(10 * filterNameLength);
            filterSymbols = (int*)allocZero(10 * sizeof(int));
            filterPos = (int*)allocZero(sizeof(int));
            filterMaxPos = (int*)allocZero(sizeof(int));
            *filterMaxPos = 5;
            // Filters 0 to 7 default to their own index as symbol, while filters 8 and 9 both get
            // 8.
            for (int i = 0; i < 10; i++) filterSymbols[i] = i < 8 ? i : 8;
            iptRepos = CSBIGImg.Create();
            iptGuider = CSBIGImg.Create();
            iptMain = CSBIGImg.Create();
            iptTemp = CSBIGImg.Create();

            // One counter per possible 16-bit pixel value, 0 to 65535.
            histo16bit = new int[65536];
            // 4 × 512 × 512 = 1,048,576 entries, with the same count in the mask below.
            zoom2Mem = new ushort[4 * 512 * 512];
            zoom2Mask = new bool[4 * 512 * 512];
            histo16bitGuide = new int[65536];
            guiState = new bool[60];
            vectors = new _Vector[4];
            pattern = new _PatternVector[5, 6];
            patternNew = new _PatternVector[5, 6];

            camMain = new Camera();
            camGuider = new Camera();
            cam1 = camMain;
            cam2 = camGuider;
            camTemp = camMain;

            // The windows end the waits of mainWin's loops through Module1's flags;
            // Module1.wincloseFlag is the exit flag their own waiting loops watch.
            bool* exitFlag, sequenceWait, filterWait, filterClick, colorWait;
            fixed (bool* p = &Module1.wincloseFlag) exitFlag = p;
            fixed (bool* p = &Module1.sequenceOpen) sequenceWait = p;
            fixed (bool* p = &Module1.global_setFilterWin) filterWait = p;
            fixed (bool* p = &Module1.global_setFilterWinChangeImage) filterClick = p;
            fixed (bool* p = &Module1.selectColorOpen) colorWait = p;
            // Each of these five dialogs gets its own slot of waitFlags.
            options = new Options(&waitFlags[0]);
            settings = new Settings(&waitFlags[1]);
            cameraSelect = new CameraSelect(&waitFlags[2]);
            guideStarEnter = new GuideStarEnter(&waitFlags[3]);
            setTempWindow = new SetTemp(&waitFlags[4]);
            sequence = new Sequence(sequenceEntries, sequenceWait);
            // SetFilterWin and SelectColor receive the same filterNames buffer, so a name stored
            // through either one is what getFilterName and saveIni read.
            setFilterWindow = new SetFilterWin(filterNames, filterWait, filterClick, filterSymbols);
            selectColor = new SelectColor(filterNames, filterPos, filterMaxPos, colorWait);
            infoW = new InfoWin();
            focusWindow = new FocusWin();
            focusWindow1 = new FocusWin();
            focusWindow1.Text = "Focus Guider";
            fwTarget = new FocusWin();
            fwTarget.Text = "Target";
            focusWindowPoint = focusWindow;
            dump = new Dump();
            msgWin = new MsgWin(exitFlag);
            // Both image windows share one displaySettings block, so the size openIni loads into
            // it reaches both; the last argument, 0 or 1, is what tells the two apart.
            imageWindow = new ImgWin(displaySettings, exitFlag, 0);
            expWin = new ImgWin(displaySettings, exitFlag, 1);
            guideWin = new Guide();
            reposWin = new Guide();
            // Type.GetType with an assembly-qualified name gives null when the type cannot be
            // found, so ascomAvailable is false where the ASCOM platform assembly is absent, and
            // AscomWin is told so.
            ascomAvailable = Type.GetType("ASCOM.DriverAccess.Telescope, ASCOM.Platform") != null;
            ascomWindow = new AscomWin(ascomAvailable, exitFlag, displaySettings);

            bmFgraph = new Bitmap(focusWindow.pGraph.Width, focusWindow.pGraph.Height);
            gFgraph = focusWindow.pGraph.CreateGraphics();
            bmFgraph1 = new Bitmap(focusWindow1.pGraph.Width, focusWindow1.pGraph.Height);
            gFgraph1 = focusWindow1.pGraph.CreateGraphics();
            // Bitmap throws on a zero width or height, so the guide-error panel size is raised to
            // at least 1 × 1.
            bmGraph = new Bitmap(Math.Max(1, pGuideError.Width), Math.Max(1, pGuideError.Height));
            gGraph = pGuideError.CreateGraphics();

            // Three tones: a 1320 Hz ding of a quarter second and two one-second alarms at 660 Hz
            // and 440 Hz.
            dingSound = new SoundPlayer(toneWav(1320, 0.25));
            alarmSound = new SoundPlayer(toneWav(660, 1.0));
            alarmSound1 = new SoundPlayer(toneWav(440, 1.0));
            // Five wheel choices with index 0 meaning none; openIni later clamps the stored index
            // into 0..4.
            cbFilterWheel.Items.AddRange(new object[] { "No filter wheel", "FW8-STT", "CFW-8", "CFW-10", "Auto" });
            cbFilterWheel.SelectedIndex = 0;
            ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            ScreenHeight = Screen.PrimaryScreen.Bounds.Height;

            Text = "SC11";
            // openIni must come first, because fillSequenceFilters lists the names it loads and
            // openSerialPort uses the port name it reads. setFilterWheelType also runs after
            // openIni has chosen the wheel.
            openIni();
            fillSequenceFilters();
            sequence.defaultValues();
            setFilterWheelType();
            InitializeBackgoundWorker();
            openSerialPort();
            displayNoCam();
            checkAudioAlarm();
            Module1.programActive = true;
            initFinished = true;
            timer1s.Enabled = true;
            timerTemp.Enabled = true;
        }

        /// <summary>
        /// The sequence lines choose among the wheel's filters by name.
        /// </summary>
        private void fillSequenceFilters()
        {
            for (int l = 0; l < 6; l++)
            {
                // Clearing the items resets SelectedIndex to -1, so the choice is saved first; -1
                // becomes 0 so each list ends with a selection.
                int sel = Math.Max(0, sequence.cbFilter[l].SelectedIndex);
                sequence.cbFilter[l].Items.Clear();
                for (int i = 0; i < 10; i++)
                    sequence.cbFilter[l].Items.Add((i + 1) + ": " + getFilterName(i));
                sequence.cbFilter[l].SelectedIndex = sel;
            }
        }

        /// <summary>
        /// A sine tone as a 16-bit mono WAV stream, for the sounds the program plays.
        /// </summary>
        private static MemoryStream toneWav(int frequency, double seconds)
        {
            // 22050 samples per second, mono and 16-bit, so each sample takes 2 bytes.
            const int rate = 22050;
            // The count is truncated: 0.25 s gives 5512.5, which becomes 5512 samples.
            int samples = (int)(rate * seconds);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            // BinaryWriter writes chars with its default UTF-8 encoding, so each ASCII tag takes
            // one byte.
            w.Write(new char[] { 'R', 'I', 'F', 'F' });
            // The RIFF size counts the bytes after this field: 36 header bytes plus the data. For
            // 5512 samples that is 36 + 11024 = 11060.
            w.Write(36 + samples * 2);
            w.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            // The fmt chunk is 16 bytes long, with format 1 (PCM) and one channel.
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(rate);
            // Byte rate is rate × 2 = 44100, block align is 2 bytes and samples are 16 bits.
            w.Write(rate * 2);
            w.Write((short)2);
            w.Write((short)16);
            w.Write(new char[] { 'd', 'a', 't', 'a' });
            w.Write(samples * 2);
            for (int i = 0; i < samples; i++)
                w.Write((short)(12000 * Math.Sin(2 * Math.PI * frequency * i / rate) * (1.0 - (double)i / samples)));
            // Rewound so SoundPlayer reads from the first byte. The writer is not disposed, since
            // disposing a BinaryWriter closes the stream it writes to.
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// Opens the serial port of Out1/Out2 (its name from the ini) when the machine has it.
        /// </summary>
        private void openSerialPort()
        {
            // comActive ends true only when the port opened and both outputs were switched off
            // without an exception.
            comActive = false;
            // The ini-given name must match one of the machine's port names exactly; otherwise
            // nothing is tried and comActive stays false.
            if (Array.IndexOf(SerialPort.GetPortNames(), serialPort1.PortName) < 0)
                return;
            try
            {
                serialPort1.Open();
                comActive = true;
                out1Off();
                out2Off();
            }
            catch (Exception)
            {
                // Any exception from opening the port, or from out1Off or out2Off, lands here and
                // leaves comActive false.
                comActive = false;
            }
        }

        /// <summary>
        /// Reads a calibration stored under a key prefix, for example CalRelay.XPlus.DeltaX. A
        /// missing key gives 0 for numbers and false for ok. The overload below writes the same
        /// keys.
        /// </summary>
        private static _calStruct iniCalibration(IniFile ini, string key, out bool ok)
        {
            _calStruct c = new _calStruct();
            ok = ini.Get(key + ".Ok", false);
            c.XPlus = iniVector(ini, key + ".XPlus");
            c.XMinus = iniVector(ini, key + ".XMinus");
            c.YPlus = iniVector(ini, key + ".YPlus");
            c.YMinus = iniVector(ini, key + ".YMinus");
            c.PixelPerSecondX = ini.Get(key + ".PixelPerSecondX", 0.0);
            c.PixelPerSecondY = ini.Get(key + ".PixelPerSecondY", 0.0);
            return c;
        }

        private static _Vector iniVector(IniFile ini, string key)
        {
            _Vector v = new _Vector();
            v.DeltaX = ini.Get(key + ".DeltaX", 0.0);
            v.DeltaY = ini.Get(key + ".DeltaY", 0.0);
            v.pixPerSec = ini.Get(key + ".pixPerSec", 0.0);
            v.angle = ini.Get(key + ".angle", 0.0);
            return v;
        }

        /// <summary>
        /// Writes the same keys the reading overload above reads, so a calibration saved here loads
        /// back field for field.
        /// </summary>
        private static void iniCalibration(IniFile ini, string key, _calStruct c, bool ok)
        {
            ini.Set(key + ".Ok", ok);
            _Vector[] v = { c.XPlus, c.XMinus, c.YPlus, c.YMinus };
            string[] n = { ".XPlus", ".XMinus", ".YPlus", ".YMinus" };
            for (int i = 0; i < 4; i++)
            {
                ini.Set(key + n[i] + ".DeltaX", v[i].DeltaX);
                ini.Set(key + n[i] + ".DeltaY", v[i].DeltaY);
                ini.Set(key + n[i] + ".pixPerSec", v[i].pixPerSec);
                ini.Set(key + n[i] + ".angle", v[i].angle);
            }
            ini.Set(key + ".PixelPerSecondX", c.PixelPerSecondX);
            ini.Set(key + ".PixelPerSecondY", c.PixelPerSecondY);
        }

        /// <summary>
        /// Marshal.AllocHGlobal does not clear the memory it returns, so each byte is zeroed here.
        /// It throws OutOfMemoryException when the allocation fails.
        /// </summary>
        private static IntPtr allocZero(int bytes)
        {
            IntPtr p = Marshal.AllocHGlobal(bytes);
            for (int i = 0; i < bytes; i++) Marshal.WriteByte(p, i, 0);
            return p;
        }

        private unsafe string getFilterName(int i)
        {
            // Reads up to the first zero byte of the slot; setFilterName always places that zero
            // inside the 32-byte slot.
            return new string(filterNames + i * filterNameLength);
        }

        private unsafe void setFilterName(int i, string name)
        {
            sbyte* p = filterNames + i * filterNameLength;
            // Truncates to 31 characters so the terminator fits. The cast keeps only the low 8
            // bits of each char, and bytes after the terminator are left as they were.
            int n = Math.Min(name.Length, filterNameLength - 1);
            for (int k = 0; k < n; k++) p[k] = (sbyte)name[k];
            p[n] = 0;
        }

        //***********************************************************
        // ini file
        //***********************************************************

        private unsafe void openIni()
        {
            // GetDirectoryName of the full path gives C:\SbigControl; CreateDirectory does nothing
            // when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(iniPath)));
            IniFile ini = new IniFile(iniPath);
            // GuideMode 0 to 3 checks one of the four radio buttons; any other stored value leaves
            // all four unchecked.
            rbInternalGuide.Checked = ini.Get("GuideMode", 0) == 0;
            rbExternalGuide.Checked = ini.Get("GuideMode", 0) == 1;
            rbWithoutGuide.Checked = ini.Get("GuideMode", 0) == 2;
            rbSeperateGuideCamera.Checked = ini.Get("GuideMode", 0) == 3;
            cbSimulate.Checked = ini.Get("Simulate", true);
            cbEthernet.Checked = ini.Get("Ethernet", false);
            // Here and in several fields below, the control's current text is the default, so a
            // missing key keeps the designer value.
            settings.tCameraIp.Text = ini.Get("CameraIP", settings.tCameraIp.Text);
            // Clamped into 0..Items.Count - 1, that is 0..4: a stored 7 becomes 4 and -1 becomes
            // 0.
            cbFilterWheel.SelectedIndex = Math.Max(0, Math.Min(cbFilterWheel.Items.Count - 1, ini.Get("FilterWheel", 0)));
            // Without a stored path, the default is the full path of the current directory at
            // startup.
            lWorkingPath.Text = ini.Get("WorkingPath", Path.GetFullPath("."));
            cbLogFile.Checked = ini.Get("LogFile", false);
            cbCoolerAutoOn1.Checked = ini.Get("CoolerAutoOn", false);
            cbLeaveCoolerOn1.Checked = ini.Get("LeaveCoolerOn", false);
            camMain.Cooler.targetTemp = ini.Get("SetTemp1", 0);
            camMain.Cooler.maxPower = ini.Get("MaxPower1", 100);
            camGuider.Cooler.targetTemp = ini.Get("SetTemp2", 0);
            camGuider.Cooler.maxPower = ini.Get("MaxPower2", 100);
            lSetTemp1.Text = camMain.Cooler.targetTemp.ToString() + "°";
            lSetTemp2.Text = camGuider.Cooler.targetTemp.ToString() + "°";
            tObject.Text = ini.Get("Object", "");
            tName.Text = ini.Get("Name", "");
            tExposure.Text = ini.Get("Exposure", "1");
            rb2x2.Checked = ini.Get("Bin2x2", false);
            rb1x1.Checked = !rb2x2.Checked;
            tMinExpTime.Text = ini.Get("MinExpTime", tMinExpTime.Text);
            numAverage.Value = ini.Get("Average", numAverage);
            numRelayAggress.Value = ini.Get("RelayAggress", numRelayAggress);
            numRelayAggressX.Value = ini.Get("RelayAggressX", numRelayAggressX);
            cbXY.Checked = ini.Get("XY", false);
            numAoAggress.Value = ini.Get("AoAggress", numAoAggress);
            numCalX.Value = ini.Get("CalX", numCalX);
            numCalY.Value = ini.Get("CalY", numCalY);
            numCalExpTime.Value = ini.Get("CalExpTime", numCalExpTime);
            numCorr.Value = ini.Get("Corr", numCorr);
            cbAO.Checked = ini.Get("AO", false);
            cbGuiderBin.Checked = ini.Get("GuiderBin", false);
            cbDither.Checked = ini.Get("Dither", false);
            cbAutoRefind.Checked = ini.Get("AutoRefind", false);
            cbFixGuideExposure.Checked = ini.Get("FixGuideExposure", false);
            cbAudioAlarm.Checked = ini.Get("AudioAlarm", false);
            cbAlarmImage.Checked = ini.Get("AlarmImage", false);
            cbNightView.Checked = ini.Get("NightView", false);
            tPosMain.Text = ini.Get("PosMain", tPosMain.Text);
            tPosGuide.Text = ini.Get("PosGuide", tPosGuide.Text);
            lastGuideStarX = ini.Get("LastGuideStarX", 0);
            lastGuideStarY = ini.Get("LastGuideStarY", 0);
            serialPort1.PortName = ini.Get("SerialPort", serialPort1.PortName);
            // Keys are "Settings." plus the control name. Only direct children of the form are
            // enumerated, so a control moved into a panel, or renamed, loses its stored value.
            // saveIni writes the same keys.
            foreach (Control c in settings.Controls)
                if (c is NumericUpDown) ((NumericUpDown)c).Value = ini.Get("Settings." + c.Name, (NumericUpDown)c);
            settings.tRmsMax.Text = ini.Get("Settings.tRmsMax", settings.tRmsMax.Text);
            // Same scheme for the options form's direct TextBox children, under "Options." plus
            // the control name.
            foreach (Control c in options.Controls)
                if (c is TextBox) c.Text = ini.Get("Options." + c.Name, c.Text);
            for (int i = 0; i < 10; i++)
            {
                // Keys count from 1 while slots count from 0. Default names are "Filter 1" to
                // "Filter 10", and the default symbol is the constructor's value.
                setFilterName(i, ini.Get("FilterName" + (i + 1), "Filter " + (i + 1)));
                filterSymbols[i] = ini.Get("FilterSymbol" + (i + 1), filterSymbols[i]);
            }
            *filterPos = ini.Get("FilterPos", 0);
            calRelay = iniCalibration(ini, "CalRelay", out relCalOk);
            calAO = iniCalibration(ini, "CalAO", out aoCalOk);
            displaySettings->imgWinWidth = ini.Get("ImgWinWidth", 0);
            displaySettings->imgWinHeight = ini.Get("ImgWinHeight", 0);
            // Manual start position is needed for the stored Left and Top to take effect; when
            // they are missing, the current position stays.
            StartPosition = FormStartPosition.Manual;
            Left = ini.Get("WinLeft", Left);
            Top = ini.Get("WinTop", Top);
            iniOpened = true;
        }

        private unsafe void saveIni()
        {
            // Does nothing unless openIni completed and the constructor reached its end, so a form
            // still loading never overwrites stored settings.
            if (!iniOpened || !initFinished)
                return;
            IniFile ini = new IniFile(iniPath);
            // The first checked of external, without and separate gives 1, 2 or 3; internal, or no
            // button checked, gives 0.
            ini.Set("GuideMode", rbExternalGuide.Checked ? 1 : rbWithoutGuide.Checked ? 2 : rbSeperateGuideCamera.Checked ? 3 : 0);
            ini.Set("Simulate", cbSimulate.Checked);
            ini.Set("Ethernet", cbEthernet.Checked);
            ini.Set("CameraIP", settings.tCameraIp.Text);
            ini.Set("FilterWheel", cbFilterWheel.SelectedIndex);
            ini.Set("WorkingPath", lWorkingPath.Text);
            ini.Set("LogFile", cbLogFile.Checked);
            ini.Set("CoolerAutoOn", cbCoolerAutoOn1.Checked);
            ini.Set("LeaveCoolerOn", cbLeaveCoolerOn1.Checked);
            ini.Set("SetTemp1", camMain.Cooler.targetTemp);
            ini.Set("MaxPower1", camMain.Cooler.maxPower);
            ini.Set("SetTemp2", camGuider.Cooler.targetTemp);
            ini.Set("MaxPower2", camGuider.Cooler.maxPower);
            ini.Set("Object", tObject.Text);
            ini.Set("Name", tName.Text);
            ini.Set("Exposure", tExposure.Text);
            ini.Set("Bin2x2", rb2x2.Checked);
            ini.Set("MinExpTime", tMinExpTime.Text);
            ini.Set("Average", numAverage.Value);
            ini.Set("RelayAggress", numRelayAggress.Value);
            ini.Set("RelayAggressX", numRelayAggressX.Value);
            ini.Set("XY", cbXY.Checked);
            ini.Set("AoAggress", numAoAggress.Value);
            ini.Set("CalX", numCalX.Value);
            ini.Set("CalY", numCalY.Value);
            ini.Set("CalExpTime", numCalExpTime.Value);
            ini.Set("Corr", numCorr.Value);
            ini.Set("AO", cbAO.Checked);
            ini.Set("GuiderBin", cbGuiderBin.Checked);
            ini.Set("Dither", cbDither.Checked);
            ini.Set("AutoRefind", cbAutoRefind.Checked);
            ini.Set("FixGuideExposure", cbFixGuideExposure.Checked);
            ini.Set("AudioAlarm", cbAudioAlarm.Checked);
            ini.Set("AlarmImage", cbAlarmImage.Checked);
            ini.Set("NightView", cbNightView.Checked);
            ini.Set("PosMain", tPosMain.Text);
            ini.Set("PosGuide", tPosGuide.Text);
            ini.Set("LastGuideStarX", lastGuideStarX);
            ini.Set("LastGuideStarY", lastGuideStarY);
            ini.Set("SerialPort", serialPort1.PortName);
            // Every key here mirrors one in openIni, so a setting added to one method must be
            // added to the other under the same name.
            foreach (Control c in settings.Controls)
                if (c is NumericUpDown) ini.Set("Settings." + c.Name, ((NumericUpDown)c).Value);
            ini.Set("Settings.tRmsMax", settings.tRmsMax.Text);
            foreach (Control c in options.Controls)
                if (c is TextBox) ini.Set("Options." + c.Name, c.Text);
            for (int i = 0; i < 10; i++)
            {
                ini.Set("FilterName" + (i + 1), getFilterName(i));
                ini.Set("FilterSymbol" + (i + 1), filterSymbols[i]);
            }
            ini.Set("FilterPos", *filterPos);
            iniCalibration(ini, "CalRelay", calRelay, relCalOk);
            iniCalibration(ini, "CalAO", calAO, aoCalOk);
            ini.Set("ImgWinWidth", displaySettings->imgWinWidth);
            ini.Set("ImgWinHeight", displaySettings->imgWinHeight);
            ini.Set("WinLeft", Left);
            ini.Set("WinTop", Top);
            ini.Save();
        }
    }
}

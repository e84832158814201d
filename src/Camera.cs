internal class Camera
{
    private bool waitSoftTime;
    private int toSoft;
    private int toMaxPower;
    private int toMinPower;
    private int toSimulation;
    private int toSimReadout;
    private int toSimReadoutStart;
    private int lineCt;
    unsafe private StrToChar* stc;
    private int _cfwPos;
    public bool Guider;
    public bool extraCamera;
    public bool externGuider;
    public bool oldStxl;
    public bool Simulation;
    public bool SimulationMemory;
    public bool externalShutter;
    public bool disableReadout;
    public short Handle;
    public int Width;
    public int WidthKorr;
    public int Height;
    public _subWin SubWin;
    public int Binning;
    public double ExpTime;
    public int PercentExpose;
    public int PercentLoad;
    public int toExpose;
    public int ditherX;
    public int ditherY;
    public _relay Relay;
    public AoPercentPosition Ao;
    public string Name;
    public CameraInfo Info;
    public _binMode[] BinModes;
    public _cooler Cooler;
    public bool AutoCoolerOn;
    public bool LeaveCoolerOn;
    public bool RemoteHeadPossible;
    public int tempStatus;
    public int expStatus;
    public uint Ip;
    public int ExposureTimeoutBreakCt;
    public bool ExposureTimeoutStart;
    public int ExposureTimeout;
    public _trace[] trace;
    public int TOSOFT;
    /// <summary>Temperature a cooler-less simulated chip sits at, in degrees Celsius.</summary>
    private const double simAmbient = 20.0;
    private double simTemp = simAmbient;
    private System.DateTime simTempTime = System.DateTime.Now;

    public Camera()
    {
        trace = new _trace[4];
        BinModes = new _binMode[2];
        Info = new CameraInfo();
        Cooler = new _cooler();
        Cooler.maxPower = 100;
        Ao.X = 2048;
        Ao.Y = 2048;
        Name = "";
    }

    /// <summary>The driver handle the driver's calls go to now.</summary>
    private static short currentHandle = 0;
    /// <summary>The ambient temperature the driver reported last.</summary>
    private double ambient = simAmbient;
    private bool regulationOn;

    /// <summary>
    /// Calls the driver for this camera, selecting its driver handle first when another
    /// camera's is selected.
    /// </summary>
    private unsafe ushort cmd(short command, void* p, void* r)
    {
        if (Handle != currentHandle)
        {
            short h = Handle;
            short e = UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_SET_DRIVER_HANDLE, &h, null);
            if (e != 0) return (ushort)e;
            currentHandle = Handle;
        }
        ushort err = (ushort)UnivDriver.SBIGUnivDrvCommand(command, p, r);
        log("driver command " + command + " handle " + Handle + ": " + (err <= 41 ? Module1.sbigErrorString[err] : err.ToString()));
        return err;
    }

    /// <summary>The log file of driver calls and finished images; null for none.</summary>
    public static string LogFile;

    public static void log(string line)
    {
        if (LogFile == null)
            return;
        System.IO.File.AppendAllText(LogFile, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + line + System.Environment.NewLine);
    }

    /// <summary>
    /// The names of the cameras found on USB (at most four).
    /// </summary>
    public static unsafe ushort queryUsb(out string[] names)
    {
        UnivDriver.QueryUSBResults r = new UnivDriver.QueryUSBResults();
        names = new string[0];
        ushort err = (ushort)UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_QUERY_USB, null, &r);
        if (err != 0) return err;
        UnivDriver.QueryUsbInfo* info = &r.usb0;
        names = new string[System.Math.Min(4, (int)r.camerasFound)];
        for (int i = 0; i < names.Length; i++) names[i] = new string(info[i].name);
        return 0;
    }

    /// <summary>
    /// Opens a camera (with Simulation set, the simulated one): the driver, the device (over
    /// Ethernet at Ip, else the USB camera of usbIndex), the link, and reads its chips. An
    /// extraCamera gets a driver handle of its own. Returns the driver's error code, 0 when
    /// connected.
    /// </summary>
    public unsafe ushort open(bool ethernet, int usbIndex)
    {
        if (Simulation)
        {
            simulatedInfo();
            return 0;
        }
        ushort err;
        if (extraCamera)
        {
            short h = UnivDriver.INVALID_HANDLE_VALUE;
            err = (ushort)UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_SET_DRIVER_HANDLE, &h, null);
            if (err != 0) return err;
        }
        else
        {
            short h = 0;
            err = (ushort)UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_SET_DRIVER_HANDLE, &h, null);
            if (err != 0) return err;
        }
        err = (ushort)UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_OPEN_DRIVER, null, null);
        if (err != 0) return err;
        UnivDriver.OpenDeviceParams odp = new UnivDriver.OpenDeviceParams();
        odp.deviceType = ethernet ? UnivDriver.DEV_ETH : (ushort)(UnivDriver.DEV_USB1 + usbIndex);
        odp.ipAddress = Ip;
        err = (ushort)UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_OPEN_DEVICE, &odp, null);
        if (err == 0)
        {
            ushort link = 0, cameraType = 0;
            err = (ushort)UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_ESTABLISH_LINK, &link, &cameraType);
        }
        if (err == 0)
        {
            short h = 0;
            err = (ushort)UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_GET_DRIVER_HANDLE, null, &h);
            Handle = h;
            currentHandle = h;
        }
        if (err == 0)
            err = readInfo();
        if (err != 0)
        {
            UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_CLOSE_DEVICE, null, null);
            UnivDriver.SBIGUnivDrvCommand(UnivDriver.CC_CLOSE_DRIVER, null, null);
            return err;
        }
        driverOpen = true;
        return 0;
    }

    /// <summary>
    /// Drives a chip of a camera that is already open (the tracking chip of the main camera).
    /// </summary>
    public ushort openChip(Camera camera)
    {
        Handle = camera.Handle;
        if (Simulation)
        {
            simulatedInfo();
            return 0;
        }
        return readInfo();
    }

    private bool driverOpen;

    /// <summary>
    /// The chip this Camera drives: the tracking chips for a guider on the main camera.
    /// </summary>
    private ushort ccd
    {
        get
        {
            if (!Guider || extraCamera) return UnivDriver.CCD_IMAGING;
            return externGuider ? UnivDriver.CCD_EXT_TRACKING : UnivDriver.CCD_TRACKING;
        }
    }

    private unsafe ushort readChip(ushort request, out _camera chip)
    {
        UnivDriver.GetCCDInfoResults0 r0 = new UnivDriver.GetCCDInfoResults0();
        UnivDriver.GetCCDInfoResults4 r4 = new UnivDriver.GetCCDInfoResults4();
        UnivDriver.ReadOffsetResults2 ro = new UnivDriver.ReadOffsetResults2();
        chip = new _camera();
        ushort err = cmd(UnivDriver.CC_GET_CCD_INFO, &request, &r0);
        if (err != 0) return err;
        ushort request4 = (ushort)(request + 4);
        err = cmd(UnivDriver.CC_GET_CCD_INFO, &request4, &r4);
        if (err != 0) return err;
        ushort offsetCcd = request;
        err = cmd(UnivDriver.CC_READ_OFFSET2, &offsetCcd, &ro);
        if (err != 0) return err;
        chip.firmwareVersion = UnivDriver.Bcd(r0.firmwareVersion, 4).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        chip.cameraType = r0.cameraType;
        chip.name = new string(r0.name);
        chip.readoutModes = r0.readoutModes;
        chip.readoutInfo = new _readout[System.Math.Min(20, (int)r0.readoutModes)];
        UnivDriver.ReadoutInfo* ri = (UnivDriver.ReadoutInfo*)r0.readoutInfo;
        for (int i = 0; i < chip.readoutInfo.Length; i++)
        {
            chip.readoutInfo[i].mode = ri[i].mode;
            chip.readoutInfo[i].width = ri[i].width;
            chip.readoutInfo[i].height = ri[i].height;
            chip.readoutInfo[i].gain = UnivDriver.Bcd(ri[i].gain, 4);
            chip.readoutInfo[i].pixelWidth = UnivDriver.Bcd(ri[i].pixelWidth, 8);
            chip.readoutInfo[i].pixelHeight = UnivDriver.Bcd(ri[i].pixelHeight, 8);
        }
        chip.capabilitiesBits = r4.capabilitiesBits;
        chip.dumpExtra = r4.dumpExtra;
        chip.offset = ro.offset;
        chip.noiseRms = ro.rms;
        return 0;
    }

    /// <summary>
    /// Reads the imaging and tracking chips and the camera's data into Info, and the size of
    /// the chip this Camera drives.
    /// </summary>
    private unsafe ushort readInfo()
    {
        _camera main, guide;
        ushort err = readChip(0, out main);
        if (err == 0) err = readChip(1, out guide);
        else guide = new _camera();
        if (err != 0) return err;
        UnivDriver.GetCCDInfoResults2 r2 = new UnivDriver.GetCCDInfoResults2();
        UnivDriver.GetCCDInfoResults6 r6 = new UnivDriver.GetCCDInfoResults6();
        ushort request = 2;
        err = cmd(UnivDriver.CC_GET_CCD_INFO, &request, &r2);
        if (err != 0) return err;
        request = 6;
        err = cmd(UnivDriver.CC_GET_CCD_INFO, &request, &r6);
        if (err != 0) return err;
        Info.mainChip = main;
        Info.guideChip = guide;
        Info.badColumns = r2.badColumns;
        Info.columns = new int[4];
        for (int i = 0; i < 4; i++) Info.columns[i] = r2.columns[i];
        Info.imagingABG = (IMAGING_ABG)r2.imagingABG;
        Info.serialNumber = new string(r2.serialNumber);
        Info.cameraBits = r6.cameraBits;
        Info.ccdBits = r6.ccdBits;
        Info.extraBits = r6.extraBits;
        RemoteHeadPossible = (main.capabilitiesBits & 0x0004) != 0;
        Name = ccd == UnivDriver.CCD_IMAGING ? main.name : guide.name;
        setChipSize(ccd == UnivDriver.CCD_IMAGING ? main.readoutInfo : guide.readoutInfo);
        return 0;
    }

    private void simulatedInfo()
    {
        _camera main = new _camera();
        main.name = "Simulated CCD";
        main.firmwareVersion = "1.00";
        main.cameraType = 0;
        main.readoutModes = 2;
        main.readoutInfo = new _readout[2];
        main.readoutInfo[0] = simReadout(0, 1536, 1024, 1.5, 9.0);
        main.readoutInfo[1] = simReadout(1, 768, 512, 1.5, 18.0);
        main.capabilitiesBits = 0x0004;
        main.offset = 1000;
        main.noiseRms = 8.5;
        _camera guide = new _camera();
        guide.name = "Simulated Guide CCD";
        guide.firmwareVersion = "1.00";
        guide.readoutModes = 2;
        guide.readoutInfo = new _readout[2];
        guide.readoutInfo[0] = simReadout(0, 656, 494, 0.6, 7.4);
        guide.readoutInfo[1] = simReadout(1, 328, 247, 0.6, 14.8);
        guide.offset = 1000;
        guide.noiseRms = 6.0;
        Info.mainChip = main;
        Info.guideChip = guide;
        Info.serialNumber = "SIM00001";
        Info.imagingABG = IMAGING_ABG.ABG_PRESENT;
        Info.badColumns = 0;
        Info.columns = new int[4];
        Info.ccdBits = 0;
        RemoteHeadPossible = true;
        bool tracking = Guider && !extraCamera;
        Name = tracking ? guide.name : main.name;
        setChipSize(tracking ? guide.readoutInfo : main.readoutInfo);
    }

    private static _readout simReadout(int mode, int width, int height, double gain, double pixel)
    {
        _readout r = new _readout();
        r.mode = mode;
        r.width = width;
        r.height = height;
        r.gain = gain;
        r.pixelWidth = pixel;
        r.pixelHeight = pixel;
        return r;
    }

    /// <summary>
    /// Takes the chip's 1x1 and 2x2 sizes; Width and Height follow the binning in use.
    /// </summary>
    private void setChipSize(_readout[] modes)
    {
        for (int i = 0; i < 2 && i < modes.Length; i++)
        {
            BinModes[i].active = true;
            BinModes[i].width = modes[i].width;
            BinModes[i].height = modes[i].height;
            BinModes[i].binning = i == 0 ? READOUT_BINNING_MODE.RM_1X1 : READOUT_BINNING_MODE.RM_2X2;
        }
        int b = Binning == 1 ? 1 : 0;
        Width = BinModes[b].width;
        Height = BinModes[b].height;
        WidthKorr = getWidthKorr(Width);
        SubWin.X = 0;
        SubWin.Y = 0;
        SubWin.width = Width;
        SubWin.height = Height;
    }

    /// <summary>
    /// Sends the regulation state and the setpoint now in force (Cooler.currentSetpoint).
    /// </summary>
    private unsafe ushort sendRegulation(bool on)
    {
        regulationOn = on;
        if (Simulation)
            return 0;
        UnivDriver.SetTemperatureRegulationParams2 p = new UnivDriver.SetTemperatureRegulationParams2();
        p.regulation = (ushort)(on ? 1 : 0);
        p.ccdSetpoint = Cooler.currentSetpoint;
        return cmd(UnivDriver.CC_SET_TEMPERATURE_REGULATION2, &p, null);
    }

    /// <summary>
    /// Switches the cooler as Cooler says. With soft cool-down the setpoint starts at the chip
    /// temperature and is lowered a degree every TOSOFT seconds; with soft warm-up switching off
    /// raises it a degree every TOSOFT seconds up to ambient before the regulation goes off.
    /// </summary>
    public ushort setCooler()
    {
        bool on = Cooler.active && !Cooler.noCooler;
        if (on)
        {
            Cooler.currentSetpoint = Cooler.softStart ? System.Math.Max(Cooler.targetTemp, (int)System.Math.Round(Cooler.currentTemp)) : Cooler.targetTemp;
            Cooler.internalTargetTemp = Cooler.targetTemp;
            toSoft = TOSOFT;
            return sendRegulation(true);
        }
        if (regulationOn && Cooler.softStop && !Cooler.noCooler)
        {
            toSoft = TOSOFT;
            return 0;
        }
        return sendRegulation(false);
    }

    /// <summary>
    /// Steps the setpoint of a soft start or stop, and keeps the cooler power at or below
    /// Cooler.maxPower: over it for toMaxPower seconds the setpoint rises a degree, well under it
    /// for toMinPower seconds it goes back toward the target.
    /// </summary>
    public ushort regulate()
    {
        if (!regulationOn)
            return 0;
        int setpoint = Cooler.currentSetpoint;
        if (!Cooler.active)
        {
            if (toSoft > 0)
                return 0;
            toSoft = TOSOFT;
            if (setpoint + 1 >= ambient)
                return sendRegulation(false);
            setpoint++;
        }
        else
        {
            if (Cooler.currentPower > Cooler.maxPower && toMaxPower == 0)
            {
                toMaxPower = 30;
                toMinPower = 60;
                Cooler.internalTargetTemp = setpoint + 1;
            }
            else if (Cooler.currentPower < Cooler.maxPower - 10 && Cooler.internalTargetTemp > Cooler.targetTemp && toMinPower == 0)
            {
                toMinPower = 60;
                Cooler.internalTargetTemp--;
            }
            int lowest = System.Math.Max(Cooler.targetTemp, Cooler.internalTargetTemp);
            if (setpoint < lowest || (setpoint > lowest && !Cooler.softStart))
                setpoint = lowest;
            else if (setpoint > lowest && toSoft == 0)
            {
                toSoft = TOSOFT;
                setpoint--;
            }
        }
        if (setpoint == Cooler.currentSetpoint)
            return 0;
        Cooler.currentSetpoint = setpoint;
        return sendRegulation(true);
    }

    /// <summary>
    /// Reads the chip temperature and cooler power into Cooler. The simulated chip moves 0.5
    /// degrees a second toward the setpoint in force (toward ambient with the regulation off),
    /// with a power that grows with the distance from ambient, limited to the maximum power.
    /// </summary>
    public unsafe ushort queryTemperature()
    {
        if (Simulation)
        {
            System.DateTime now = System.DateTime.Now;
            double dt = (now - simTempTime).TotalSeconds;
            simTempTime = now;
            double target = regulationOn ? Cooler.currentSetpoint : simAmbient;
            double step = 0.5 * dt;
            if (System.Math.Abs(target - simTemp) <= step) simTemp = target;
            else simTemp += System.Math.Sign(target - simTemp) * step;
            Cooler.currentTemp = System.Math.Round(simTemp, 2);
            Cooler.currentPower = regulationOn ? (int)System.Math.Max(0.0, System.Math.Min(100.0, 20 + (simAmbient - simTemp) * 2.5)) : 0;
            return 0;
        }
        ushort request = UnivDriver.TEMP_STATUS_ADVANCED2;
        UnivDriver.QueryTemperatureStatusResults2 r = new UnivDriver.QueryTemperatureStatusResults2();
        ushort err = cmd(UnivDriver.CC_QUERY_TEMPERATURE_STATUS, &request, &r);
        if (err != 0) return err;
        bool tracking = ccd != UnivDriver.CCD_IMAGING;
        Cooler.currentTemp = tracking ? r.trackingCCDTemperature : r.imagingCCDTemperature;
        Cooler.currentPower = (int)System.Math.Round(tracking ? r.trackingCCDPower : r.imagingCCDPower);
        ambient = r.ambientTemperature;
        return 0;
    }

    private System.DateTime expStart;
    private bool expShutterOpen;
    /// <summary>A flat field: the simulated chip sees an evenly lit screen.</summary>
    public bool FlatField;
    /// <summary>The simulated stars' full width at half maximum, in unbinned pixels.</summary>
    public double SimulationFwhm = 3.0;
    /// <summary>Where the simulated sky sits on the chip, in unbinned pixels.</summary>
    public double SimulationOffsetX, SimulationOffsetY;

    /// <summary>
    /// Reads out with binning mode b (0 for 1x1, 1 for 2x2): the full chip at that binning.
    /// </summary>
    public void setBinning(int b)
    {
        Binning = b;
        _readout[] modes = new _readout[2];
        for (int i = 0; i < 2; i++)
        {
            modes[i].width = BinModes[i].width;
            modes[i].height = BinModes[i].height;
        }
        setChipSize(modes);
    }

    /// <summary>
    /// Starts an exposure of seconds with the shutter open (light, flat) or closed (dark, bias).
    /// </summary>
    public unsafe ushort startExposure(double seconds, bool openShutter)
    {
        ExpTime = seconds;
        PercentExpose = 0;
        PercentLoad = 0;
        lineCt = 0;
        expStart = System.DateTime.Now;
        expShutterOpen = openShutter;
        toExpose = (int)System.Math.Ceiling(seconds);
        expStatus = 1;
        if (Simulation)
        {
            toSimulation = toExpose;
            return 0;
        }
        UnivDriver.StartExposureParams2 p = new UnivDriver.StartExposureParams2();
        p.ccd = ccd;
        p.exposureTime = (uint)System.Math.Max(1, System.Math.Round(seconds * 100.0));
        p.openShutter = openShutter ? UnivDriver.SC_OPEN_SHUTTER : UnivDriver.SC_CLOSE_SHUTTER;
        p.readoutMode = (ushort)Binning;
        p.top = (ushort)SubWin.Y;
        p.left = (ushort)SubWin.X;
        p.height = (ushort)SubWin.height;
        p.width = (ushort)SubWin.width;
        ushort err = cmd(UnivDriver.CC_START_EXPOSURE2, &p, null);
        if (err != 0) expStatus = 0;
        return err;
    }

    /// <summary>
    /// Whether the exposure has ended; PercentExpose follows the time.
    /// </summary>
    public unsafe ushort exposureDone(out bool done)
    {
        double elapsed = (System.DateTime.Now - expStart).TotalSeconds;
        PercentExpose = (int)System.Math.Min(100.0, ExpTime > 0 ? elapsed * 100.0 / ExpTime : 100.0);
        if (Simulation)
        {
            done = elapsed >= ExpTime;
            return 0;
        }
        ushort command = (ushort)UnivDriver.CC_START_EXPOSURE2;
        ushort status = 0;
        ushort err = cmd(UnivDriver.CC_QUERY_COMMAND_STATUS, &command, &status);
        done = err == 0 && ((status >> (2 * ccd)) & 3) == UnivDriver.CS_INTEGRATION_COMPLETE;
        return err;
    }

    /// <summary>
    /// Ends the exposure and starts the readout of the sub-window.
    /// </summary>
    public unsafe ushort endExposure()
    {
        expStatus = 2;
        lineCt = 0;
        if (Simulation)
        {
            // The simulated readout takes about a second per million pixels (200 ms ticks).
            toSimReadout = 1 + SubWin.width * SubWin.height / 200000;
            toSimReadoutStart = toSimReadout;
            return 0;
        }
        ushort c = ccd;
        ushort err = cmd(UnivDriver.CC_END_EXPOSURE, &c, null);
        if (err != 0) return err;
        UnivDriver.StartReadoutParams p = new UnivDriver.StartReadoutParams();
        p.ccd = ccd;
        p.readoutMode = (ushort)Binning;
        p.top = (ushort)SubWin.Y;
        p.left = (ushort)SubWin.X;
        p.height = (ushort)SubWin.height;
        p.width = (ushort)SubWin.width;
        return cmd(UnivDriver.CC_START_READOUT, &p, null);
    }

    /// <summary>
    /// Reads up to lines more lines of the sub-window into dest (width x height values);
    /// done when the last is in and the readout has ended. PercentLoad follows.
    /// </summary>
    public unsafe ushort readout(ushort* dest, int lines, out bool done)
    {
        done = false;
        if (Simulation)
        {
            PercentLoad = toSimReadoutStart > 0 ? 100 - toSimReadout * 100 / toSimReadoutStart : 100;
            if (toSimReadout > 0)
                return 0;
            simulateFrame(dest);
            lineCt = SubWin.height;
            PercentLoad = 100;
            expStatus = 0;
            done = true;
            return 0;
        }
        UnivDriver.ReadoutLineParams p = new UnivDriver.ReadoutLineParams();
        p.ccd = ccd;
        p.readoutMode = (ushort)Binning;
        p.pixelStart = (ushort)SubWin.X;
        p.pixelLength = (ushort)SubWin.width;
        for (int i = 0; i < lines && lineCt < SubWin.height; i++)
        {
            ushort err = cmd(UnivDriver.CC_READOUT_LINE, &p, dest + lineCt * SubWin.width);
            if (err != 0) return err;
            lineCt++;
        }
        PercentLoad = SubWin.height > 0 ? lineCt * 100 / SubWin.height : 100;
        if (lineCt < SubWin.height)
            return 0;
        ushort c = ccd;
        expStatus = 0;
        done = true;
        return cmd(UnivDriver.CC_END_READOUT, &c, null);
    }

    /// <summary>
    /// The simulated frame of the sub-window: bias, dark current, noise and, with the shutter
    /// open, the sky with a fixed field of stars (or an even light for a flat field).
    /// </summary>
    private unsafe void simulateFrame(ushort* dest)
    {
        System.Random noise = new System.Random();
        int bin = Binning == 1 ? 2 : 1;
        int w = SubWin.width, h = SubWin.height;
        double t = ExpTime;
        double sigma = SimulationFwhm / 2.3548;
        double[] frame = new double[w * h];
        for (int i = 0; i < frame.Length; i++)
            frame[i] = 1000.0 + 2.0 * t + (expShutterOpen ? (FlatField ? 8000.0 * t : 50.0 * t) : 0.0);
        // The simulated sky drifts 0.05 pixel a second in X.
        System.DateTime now = System.DateTime.Now;
        if (simSkyTime != System.DateTime.MinValue)
            SimulationOffsetX += 0.05 * (now - simSkyTime).TotalSeconds;
        simSkyTime = now;
        if (expShutterOpen && !FlatField)
        {
            int chipW = BinModes[0].width, chipH = BinModes[0].height;
            System.Random field = new System.Random(4711);
            for (int s = 0; s < 40; s++)
            {
                double sx = (s == 0 ? 0.5 : field.NextDouble()) * chipW + SimulationOffsetX + (Ao.X - 2048) / 10.0;
                double sy = (s == 0 ? 0.5 : field.NextDouble()) * chipH + SimulationOffsetY + (Ao.Y - 2048) / 10.0;
                double flux = (s == 0 ? 400000.0 : 20000.0 + field.NextDouble() * 150000.0) * System.Math.Min(t, 1.0);
                double peak = flux / (2 * System.Math.PI * sigma * sigma);
                int r = (int)(4 * sigma) + 2;
                for (int uy = (int)sy - r; uy <= (int)sy + r; uy++)
                    for (int ux = (int)sx - r; ux <= (int)sx + r; ux++)
                    {
                        int x = ux / bin - SubWin.X, y = uy / bin - SubWin.Y;
                        if (ux < 0 || uy < 0 || x < 0 || y < 0 || x >= w || y >= h) continue;
                        double dx = ux + 0.5 - sx, dy = uy + 0.5 - sy;
                        frame[y * w + x] += peak * System.Math.Exp(-(dx * dx + dy * dy) / (2 * sigma * sigma));
                    }
            }
        }
        for (int i = 0; i < frame.Length; i++)
        {
            double v = frame[i] + (noise.NextDouble() + noise.NextDouble() + noise.NextDouble() - 1.5) * 20.0;
            dest[i] = (ushort)System.Math.Max(0.0, System.Math.Min(65535.0, v));
        }
    }

    /// <summary>The slots of the filter wheel initialised by cfwInit.</summary>
    public int cfwSlots;
    private int cfwModel;
    private int simCfwTarget;
    private System.DateTime simCfwArrive;

    /// <summary>
    /// Initialises the filter wheel of a model of the driver's CFW model codes: FW8-STT (0x12)
    /// has 8 slots, CFW-8 (3) 5, CFW-10 (8) 10, and a wheel found automatically (6) is taken as 5.
    /// </summary>
    public unsafe ushort cfwInit(int model)
    {
        cfwModel = model;
        cfwSlots = model == 0x12 ? 8 : model == 8 ? 10 : 5;
        _cfwPos = 1;
        simCfwTarget = 1;
        if (Simulation)
            return 0;
        UnivDriver.CFWResults r;
        return cfw(UnivDriver.CFWC_INIT, 0, out r);
    }

    /// <summary>
    /// One command of the driver's CFW call to the wheel model of cfwInit.
    /// </summary>
    private unsafe ushort cfw(ushort command, uint param1, out UnivDriver.CFWResults results)
    {
        UnivDriver.CFWParams p = new UnivDriver.CFWParams();
        UnivDriver.CFWResults r = new UnivDriver.CFWResults();
        p.cfwModel = (ushort)cfwModel;
        p.cfwCommand = command;
        p.cfwParam1 = param1;
        ushort err = cmd(UnivDriver.CC_CFW, &p, &r);
        results = r;
        return err;
    }

    /// <summary>
    /// Starts moving the wheel to slot (1 based); the simulated wheel takes a second a slot.
    /// </summary>
    public unsafe ushort cfwGoto(int slot)
    {
        if (Simulation)
        {
            simCfwArrive = System.DateTime.Now.AddSeconds(System.Math.Abs(slot - _cfwPos));
            simCfwTarget = slot;
            return 0;
        }
        UnivDriver.CFWResults r;
        return cfw(UnivDriver.CFWC_GOTO, (uint)slot, out r);
    }

    /// <summary>
    /// The wheel's slot (1 based) and whether it is still moving.
    /// </summary>
    public unsafe ushort cfwQuery(out int slot, out bool moving)
    {
        if (Simulation)
        {
            if (System.DateTime.Now >= simCfwArrive)
                _cfwPos = simCfwTarget;
            slot = _cfwPos;
            moving = _cfwPos != simCfwTarget;
            return 0;
        }
        UnivDriver.CFWResults r;
        ushort err = cfw(UnivDriver.CFWC_QUERY, 0, out r);
        moving = r.cfwStatus != UnivDriver.CFWS_IDLE;
        slot = r.cfwPosition;
        if (!moving) _cfwPos = slot;
        return err;
    }

    private System.DateTime[] relayEnd = new System.DateTime[4];
    private System.DateTime simSkyTime = System.DateTime.MinValue;

    /// <summary>
    /// Closes the relays X+, X-, Y+, Y- for the given seconds. The simulated sky moves a pixel a
    /// second of pulse along X or Y.
    /// </summary>
    public unsafe ushort activateRelay(double xp, double xm, double yp, double ym)
    {
        Relay.timeXp = xp;
        Relay.timeXm = xm;
        Relay.timeYp = yp;
        Relay.timeYm = ym;
        Relay.active = xp > 0 || xm > 0 || yp > 0 || ym > 0;
        if (Simulation)
        {
            simulatePulse(xp, xm, yp, ym);
            System.DateTime now = System.DateTime.Now;
            relayEnd[0] = now.AddSeconds(xp);
            relayEnd[1] = now.AddSeconds(xm);
            relayEnd[2] = now.AddSeconds(yp);
            relayEnd[3] = now.AddSeconds(ym);
            return 0;
        }
        UnivDriver.ActivateRelayParams p = new UnivDriver.ActivateRelayParams();
        p.tXPlus = (ushort)System.Math.Min(65535, System.Math.Round(xp * 100));
        p.tXMinus = (ushort)System.Math.Min(65535, System.Math.Round(xm * 100));
        p.tYPlus = (ushort)System.Math.Min(65535, System.Math.Round(yp * 100));
        p.tYMinus = (ushort)System.Math.Min(65535, System.Math.Round(ym * 100));
        return cmd(UnivDriver.CC_ACTIVATE_RELAY, &p, null);
    }

    /// <summary>
    /// Moves the simulated sky as guide pulses of these seconds would (a pixel a second).
    /// </summary>
    public void simulatePulse(double xp, double xm, double yp, double ym)
    {
        if (!Simulation)
            return;
        SimulationOffsetX += xp - xm;
        SimulationOffsetY += yp - ym;
    }

    /// <summary>
    /// Reads which relays are active; with meridianFlip the Y relays are reported the other way
    /// round.
    /// </summary>
    public unsafe void getRelay(bool meridianFlip)
    {
        bool xp, xm, yp, ym;
        if (Simulation)
        {
            System.DateTime now = System.DateTime.Now;
            xp = now < relayEnd[0];
            xm = now < relayEnd[1];
            yp = now < relayEnd[2];
            ym = now < relayEnd[3];
        }
        else
        {
            ushort command = (ushort)UnivDriver.CC_ACTIVATE_RELAY;
            ushort status = 0;
            cmd(UnivDriver.CC_QUERY_COMMAND_STATUS, &command, &status);
            xp = (status & 8) != 0;
            xm = (status & 4) != 0;
            yp = (status & 2) != 0;
            ym = (status & 1) != 0;
        }
        Relay.XpActive = xp;
        Relay.XmActive = xm;
        Relay.YpActive = meridianFlip ? ym : yp;
        Relay.YmActive = meridianFlip ? yp : ym;
        Relay.active = xp || xm || yp || ym;
    }

    /// <summary>
    /// Sets the AO's tip/tilt (0 to 4095, 2048 in the middle); the simulated star moves a pixel
    /// every ten steps.
    /// </summary>
    public unsafe ushort aoTipTilt(int x, int y)
    {
        Ao.X = System.Math.Max(0, System.Math.Min(4095, x));
        Ao.Y = System.Math.Max(0, System.Math.Min(4095, y));
        Ao.percentX = (Ao.X - 2048) * 100 / 2048;
        Ao.percentY = (Ao.Y - 2048) * 100 / 2048;
        if (Simulation)
            return 0;
        UnivDriver.AOTipTiltParams p = new UnivDriver.AOTipTiltParams();
        p.xDeflection = (ushort)Ao.X;
        p.yDeflection = (ushort)Ao.Y;
        return cmd(UnivDriver.CC_AO_TIP_TILT, &p, null);
    }

    /// <summary>
    /// Ends an exposure or readout in progress.
    /// </summary>
    public unsafe void shutDown()
    {
        if (!Simulation && expStatus != 0)
        {
            ushort c = ccd;
            cmd(UnivDriver.CC_END_EXPOSURE, &c, null);
            cmd(UnivDriver.CC_END_READOUT, &c, null);
        }
        expStatus = 0;
        toSimulation = 0;
        toSimReadout = 0;
        PercentExpose = 0;
        PercentLoad = 0;
    }

    /// <summary>
    /// Closes the device and the driver of a camera this Camera opened.
    /// </summary>
    public unsafe void close()
    {
        regulationOn = false;
        if (Simulation || !driverOpen)
            return;
        cmd(UnivDriver.CC_CLOSE_DEVICE, null, null);
        cmd(UnivDriver.CC_CLOSE_DRIVER, null, null);
        driverOpen = false;
    }

    /// <summary>
    /// Called once per second; each counter stops at zero rather than going negative.
    /// </summary>
    public void timer1s()
    {
        if (this.toMaxPower > 0)
        {
            this.toMaxPower = this.toMaxPower - 1;
        }
        if (this.toMinPower > 0)
        {
            this.toMinPower = this.toMinPower - 1;
        }
        if (this.toSoft > 0)
        {
            this.toSoft = this.toSoft - 1;
        }
        // This counter is tested against zero instead of greater than zero, so a negative start
        // value keeps decreasing.
        if (this.toSimulation != 0)
        {
            this.toSimulation = this.toSimulation - 1;
        }
        if (this.toExpose > 0)
        {
            this.toExpose = this.toExpose - 1;
        }
    }
    
    /// <summary>
    /// Counts in 200 ms ticks, so a value of 5 lasts about one second.
    /// </summary>
    public void timer200ms()
    {
        if (this.toSimReadout > 0)
        {
            this.toSimReadout = this.toSimReadout - 1;
        }
        if (this.ExposureTimeout > 0)
        {
            this.ExposureTimeout = this.ExposureTimeout - 1;
        }
    }
    /// <summary>
    /// Rounds a width up to the next multiple of four; 1001 gives 1004, while 1000 stays 1000.
    /// </summary>
    public int getWidthKorr(int width)
    {
        int plus = 0;
        // For a negative width the remainder is negative, so -3 gives plus 7 and returns 4.
        if (width%4 != 0)
            { plus = 4 - (width%4); }

        return width + plus;
    }
}

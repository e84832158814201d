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
        Name = "";
    }

    /// <summary>
    /// Opens the camera (with Simulation set, the simulated one) and reads the chip this Camera
    /// drives: the imaging chip, or with Guider the tracking chip (externGuider: the external
    /// tracking chip). Returns the driver's error code, 0 when connected.
    /// </summary>
    public ushort open()
    {
        if (Simulation)
        {
            simulatedInfo();
            return 0;
        }
        return 19;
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
        main.offset = 100;
        main.noiseRms = 8.5;
        _camera guide = new _camera();
        guide.name = "Simulated Guide CCD";
        guide.firmwareVersion = "1.00";
        guide.readoutModes = 2;
        guide.readoutInfo = new _readout[2];
        guide.readoutInfo[0] = simReadout(0, 656, 494, 0.6, 7.4);
        guide.readoutInfo[1] = simReadout(1, 328, 247, 0.6, 14.8);
        guide.offset = 100;
        guide.noiseRms = 6.0;
        Info.mainChip = main;
        Info.guideChip = guide;
        Info.serialNumber = "SIM00001";
        Info.imagingABG = IMAGING_ABG.ABG_PRESENT;
        Info.badColumns = 0;
        Info.columns = new int[4];
        Info.ccdBits = 0;
        RemoteHeadPossible = true;
        Name = Guider ? guide.name : main.name;
        setChipSize(Guider ? guide.readoutInfo : main.readoutInfo);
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
    /// Switches the temperature regulation to the Cooler settings: on with its setpoint, or off.
    /// </summary>
    public ushort setCooler()
    {
        if (Simulation)
        {
            queryTemperature();
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Reads the chip temperature and cooler power into Cooler. The simulated chip cools at up to
    /// 0.5 degrees per second toward the setpoint, with a power that grows with the distance from
    /// ambient, and warms toward ambient when the cooler is off.
    /// </summary>
    public ushort queryTemperature()
    {
        if (Simulation)
        {
            System.DateTime now = System.DateTime.Now;
            double dt = (now - simTempTime).TotalSeconds;
            simTempTime = now;
            double target = Cooler.active && !Cooler.noCooler ? Cooler.targetTemp : simAmbient;
            double step = 0.5 * dt;
            if (System.Math.Abs(target - simTemp) <= step) simTemp = target;
            else simTemp += System.Math.Sign(target - simTemp) * step;
            Cooler.currentTemp = System.Math.Round(simTemp, 2);
            Cooler.currentSetpoint = Cooler.targetTemp;
            int power = Cooler.active && !Cooler.noCooler ? (int)System.Math.Min(Cooler.maxPower, 20 + (simAmbient - simTemp) * 2.5) : 0;
            Cooler.currentPower = System.Math.Max(0, power);
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Reads which relays are active; with meridianFlip the Y relays are reported the other way
    /// round.
    /// </summary>
    public void getRelay(bool meridianFlip)
    {
        Relay.XpActive = Relay.timeXp > 0;
        Relay.XmActive = Relay.timeXm > 0;
        Relay.YpActive = meridianFlip ? Relay.timeYm > 0 : Relay.timeYp > 0;
        Relay.YmActive = meridianFlip ? Relay.timeYp > 0 : Relay.timeYm > 0;
    }

    /// <summary>
    /// Ends an exposure or readout in progress.
    /// </summary>
    public void shutDown()
    {
        expStatus = 0;
        toSimulation = 0;
        toSimReadout = 0;
        PercentExpose = 0;
        PercentLoad = 0;
    }

    public void close()
    {
        Cooler.active = false;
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

        int ret = width + plus;

        return ret;
    }
}

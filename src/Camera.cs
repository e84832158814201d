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
    public System.ValueType SubWin;
    public int Binning;
    public double ExpTime;
    public int PercentExpose;
    public int PercentLoad;
    public int toExpose;
    public int ditherX;
    public int ditherY;
    public System.ValueType Relay;
    public System.ValueType Ao;
    public string Name;
    public System.ValueType Info;
    public _binMode[] BinModes;
    public System.ValueType Cooler;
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

/// <summary>
/// Constants of the camera maker's universal driver, with the values its header gives.
/// </summary>
public enum READOUT_BINNING_MODE
{
    /// <summary>
    /// Members take 0, 1, 2 and so on in order, so RM_9X9 is 9 and RM_NXN is 10; inserting or
    /// reordering members changes the numbers sent to the driver.
    /// </summary>
    RM_1X1,
    RM_2X2,
    RM_3X3,
    RM_NX1,
    RM_NX2,
    RM_NX3,
    RM_1X1_VOFFCHIP,
    RM_2X2_VOFFCHIP,
    RM_3X3_VOFFCHIP,
    RM_9X9,
    RM_NXN
}

public enum IMAGING_ABG
{
    /// <summary>
    /// ABG_NOT_PRESENT is 0 and ABG_PRESENT is 1.
    /// </summary>
    ABG_NOT_PRESENT,
    ABG_PRESENT
}

/// <summary>
/// The camera driver's one entry point, its command numbers and the parameter and result
/// structures the program passes (the driver's layout: 8-byte packing, 32-bit longs).
/// </summary>
internal static unsafe class UnivDriver
{
    /// <summary>
    /// Loaded on first call, with DllNotFoundException when the DLL is not found. Both pointers are
    /// untyped, so nothing checks that the structures passed match the command number; each call
    /// must pair them itself.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("SBIGUDrv.dll")]
    public static extern short SBIGUnivDrvCommand(short command, void* Params, void* Results);

    public const short CC_START_EXPOSURE = 1;
    public const short CC_END_EXPOSURE = 2;
    public const short CC_READOUT_LINE = 3;
    public const short CC_QUERY_TEMPERATURE_STATUS = 6;
    public const short CC_ACTIVATE_RELAY = 7;
    public const short CC_ESTABLISH_LINK = 9;
    public const short CC_GET_CCD_INFO = 11;
    public const short CC_QUERY_COMMAND_STATUS = 12;
    public const short CC_OPEN_DRIVER = 17;
    public const short CC_CLOSE_DRIVER = 18;
    public const short CC_AO_TIP_TILT = 21;
    public const short CC_END_READOUT = 25;
    public const short CC_OPEN_DEVICE = 27;
    public const short CC_CLOSE_DEVICE = 28;
    public const short CC_GET_DRIVER_HANDLE = 33;
    public const short CC_SET_DRIVER_HANDLE = 34;
    public const short CC_START_READOUT = 35;
    public const short CC_QUERY_USB = 40;
    public const short CC_CFW = 43;
    public const short CC_START_EXPOSURE2 = 50;
    public const short CC_SET_TEMPERATURE_REGULATION2 = 51;
    public const short CC_READ_OFFSET2 = 52;

    public const ushort DEV_USB = 0x7F00;
    public const ushort DEV_ETH = 0x7F01;
    public const ushort DEV_USB1 = 0x7F02;
    /// <summary>
    /// Kept as a short -1, the same width as the driver's command result.
    /// </summary>
    public const short INVALID_HANDLE_VALUE = -1;
    public const ushort CCD_IMAGING = 0;
    public const ushort CCD_TRACKING = 1;
    public const ushort CCD_EXT_TRACKING = 2;
    public const ushort TEMP_STATUS_ADVANCED2 = 2;
    public const ushort SC_OPEN_SHUTTER = 1;
    public const ushort SC_CLOSE_SHUTTER = 2;
    public const ushort CS_INTEGRATION_COMPLETE = 3;
    public const ushort CFWC_QUERY = 0;
    public const ushort CFWC_GOTO = 1;
    public const ushort CFWC_INIT = 2;
    public const ushort CFWS_IDLE = 1;

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct OpenDeviceParams { public ushort deviceType; public ushort lptBaseAddress; public uint ipAddress; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct ReadoutInfo { public ushort mode, width, height, gain; public uint pixelWidth, pixelHeight; }

    /// <summary>
    /// Explicit offsets pin the driver layout: the name takes bytes 4 to 67, readoutModes sits at
    /// 68, and two padding bytes move readoutInfo to 72. Then 72 + 320 = 392.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 392)]
    public struct GetCCDInfoResults0
    {
        [System.Runtime.InteropServices.FieldOffset(0)] public ushort firmwareVersion;
        [System.Runtime.InteropServices.FieldOffset(2)] public ushort cameraType;
        [System.Runtime.InteropServices.FieldOffset(4)] public fixed sbyte name[64];
        [System.Runtime.InteropServices.FieldOffset(68)] public ushort readoutModes;
        /// <summary>
        /// Raw bytes holding up to 320 / 16 = 20 ReadoutInfo entries; entry i starts at byte i × 16
        /// and is read through a ReadoutInfo pointer.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(72)] public fixed byte readoutInfo[320];
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct GetCCDInfoResults2 { public ushort badColumns; public fixed ushort columns[4]; public ushort imagingABG; public fixed sbyte serialNumber[10]; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct GetCCDInfoResults4 { public ushort capabilitiesBits; public ushort dumpExtra; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct GetCCDInfoResults6 { public uint cameraBits, ccdBits, extraBits; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct ReadOffsetResults2 { public ushort offset; public double rms; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct SetTemperatureRegulationParams2 { public ushort regulation; public double ccdSetpoint; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct QueryTemperatureStatusResults2
    {
        public ushort coolingEnabled, fanEnabled;
        /// <summary>
        /// The two ushorts take 4 bytes and 4 padding bytes follow; twelve doubles then give 8 + 96
        /// = 104 bytes.
        /// </summary>
        public double ccdSetpoint, imagingCCDTemperature, trackingCCDTemperature, externalTrackingCCDTemperature,
            ambientTemperature, imagingCCDPower, trackingCCDPower, externalTrackingCCDPower, heatsinkTemperature,
            fanPower, fanSpeed, trackingCCDSetpoint;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct ActivateRelayParams { public ushort tXPlus, tXMinus, tYPlus, tYMinus; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct StartExposureParams2 { public ushort ccd; public uint exposureTime; public ushort abgState, openShutter, readoutMode, top, left, height, width; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct StartReadoutParams { public ushort ccd, readoutMode, top, left, height, width; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct ReadoutLineParams { public ushort ccd, readoutMode, pixelStart, pixelLength; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct AOTipTiltParams { public ushort xDeflection, yDeflection; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct QueryUsbInfo { public ushort cameraFound, cameraType; public fixed sbyte name[64]; public fixed sbyte serialNumber[10]; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct QueryUSBResults { public ushort camerasFound; public QueryUsbInfo usb0, usb1, usb2, usb3; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct CFWParams { public ushort cfwModel, cfwCommand; public uint cfwParam1, cfwParam2; public ushort outLength; public System.IntPtr outPtr; public ushort inLength; public System.IntPtr inPtr; }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct CFWResults { public ushort cfwModel, cfwPosition, cfwStatus, cfwError; public uint cfwResult1, cfwResult2; }

    /// <summary>A BCD number of the given digits with two decimals, e.g. 0x1234 is 12.34.</summary>
    public static double Bcd(uint value, int digits)
    {
        double r = 0;
        // Walks nibbles from the most significant of the given count: for 0x1234 with 4 digits, r
        // runs 1, 12, 123, 1234 and the result is 12.34. A nibble above 9 adds 10 to 15, and 0
        // digits give 0.
        for (int i = digits - 1; i >= 0; i--) r = r * 10 + ((value >> (4 * i)) & 0xF);
        return r / 100.0;
    }
}

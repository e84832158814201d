/*
 * Declares plain data structs with sequential layout, so each keeps its fields in declared order
 * when marshalled to unmanaged code. None of the types has behaviour. Some nest others: _calStruct
 * holds four _Vector values, _camera holds an array of _readout, and CameraInfo holds two _camera
 * values. All are value types, so assigning one copies its fields, while array and string fields
 * copy only their references and stay shared between copies.
 */
using SC11;
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct _cooler
{
    public bool active;
    public bool softStart;
    public bool softStop;
    public bool noCooler;
    public int currentPower;
    public int maxPower;
    public double currentTemp;
    public int targetTemp;
    public int internalTargetTemp;
    public int currentSetpoint;
}

[StructLayout(LayoutKind.Sequential)]
public struct _binMode
{
    public bool active;
    public int width;
    public int height;
    public READOUT_BINNING_MODE binning;
}

[StructLayout(LayoutKind.Sequential)]
public struct _calStruct
{
    /// <summary>
    /// One _Vector for each direction, plus and minus on X and Y, each stored by value.
    /// </summary>
    public _Vector XPlus;
    public _Vector XMinus;
    public _Vector YPlus;
    public _Vector YMinus;
    public double PixelPerSecondX;
    public double PixelPerSecondY;
}

[StructLayout(LayoutKind.Sequential)]
public struct _relay
{
    public bool active;
    /// <summary>
    /// Each direction pairs an active flag with a time field, as XpActive goes with timeXp.
    /// </summary>
    public bool XpActive;
    public bool XmActive;
    public bool YpActive;
    public bool YmActive;
    public double timeXp;
    public double timeXm;
    public double timeYp;
    public double timeYm;
}

[StructLayout(LayoutKind.Sequential)]
public struct AoPercentPosition
{
    public int X;
    public int Y;
    public int percentX;
    public int percentY;
}

[StructLayout(LayoutKind.Sequential)]
public struct _Vector
{
    public double DeltaX;
    public double DeltaY;
    public double pixPerSec;
    public double angle;
    public double FilteredX;
    public double FilteredY;
    public int Adu;
}

[StructLayout(LayoutKind.Sequential)]
public struct _ascomGuide
{
    public bool startGuide;
    public bool meridianFlip;
    public double timeXp;
    public double timeXm;
    public double timeYp;
    public double timeYm;
    /// <summary>
    /// The members match _relay by name, but here the times come before the flags, so the two
    /// structs do not share a memory layout.
    /// </summary>
    public bool XpActive;
    public bool XmActive;
    public bool YpActive;
    public bool YmActive;
}

[StructLayout(LayoutKind.Sequential)]
public struct _PatternVector
{
    public int X;
    public int Y;
    public int Value;
    public double length1;
    public double length2;
    public double angle;
    public double angle1;
    public double angle2;
}

namespace SC11
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct _afVector
    {
        public int pStart;
        public int pStop;
        public double vStart;
        public double vStop;
        public bool directionIn;
    }

    /// <summary>
    /// Copying this struct copies the four array references only, so the copy and the original read
    /// and write the same arrays.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ImageMemory
    {
        public ushort[] Light;
        public ushort[] Dark;
        public ushort[] Display;
        public bool[] Mask;
    }
}

[StructLayout(LayoutKind.Sequential)]
public struct _camera
{
    public string firmwareVersion;
    public int cameraType;
    public string name;
    public int readoutModes;
    /// <summary>
    /// readoutModes is a separate field, and nothing in this struct ties it to the length of
    /// readoutInfo.
    /// </summary>
    public _readout[] readoutInfo;
    public int capabilitiesBits;
    public int dumpExtra;
    public int offset;
    public double noiseRms;
}

[StructLayout(LayoutKind.Sequential)]
public struct _readout
{
    public int mode;
    public int width;
    public int height;
    public double gain;
    public double pixelWidth;
    public double pixelHeight;
}

[StructLayout(LayoutKind.Sequential)]
public struct CameraInfo
{
    /// <summary>
    /// Both _camera values are embedded by value, so CameraInfo carries a full copy of each, though
    /// their readoutInfo arrays remain shared references.
    /// </summary>
    public _camera mainChip;
    public _camera guideChip;
    public int badColumns;
    public int[] columns;
    public IMAGING_ABG imagingABG;
    public string serialNumber;
    public uint cameraBits;
    public uint ccdBits;
    public uint extraBits;
}

[StructLayout(LayoutKind.Sequential)]
public struct _trace
{
    public int Time;
    public int Start;
    public int Stop;
}

[StructLayout(LayoutKind.Sequential)]
public struct _subWin
{
    public int X;
    public int Y;
    public int width;
    public int height;
}

using System.Runtime.InteropServices;

/// <summary>
/// Display parameters shared with Module1's display functions and the image windows.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct DisFunc
{
    public int width;
    public int widthKorr;
    public int height;
    public int clipLevel;
    public int normalBirghtness;
    public int scrollX;
    public int scrollY;
    public float zoom;
    public int panelWidth;
}

/// <summary>
/// Settings of one image window and its profile window.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _iWinSet
{
    public int Y;
    public int Y1;
    public int Y2;
    public int slantX1;
    public int slantX2;
    public int autoStretch;
    public int point;
    public int w;
    public int h;
}

/// <summary>
/// Window settings the image windows share: one _iWinSet per image window index (0 image
/// window, 1 exposure window, 2 the ASCOM window's image window).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct DisplaySettings
{
    public _iWinSet iws0;
    public _iWinSet iws1;
    public _iWinSet iws2;
    public int imgWinWidth;
    public int imgWinHeight;
}

[StructLayout(LayoutKind.Sequential)]
public struct StrToChar
{
}

/// <summary>
/// A star found in an image: centre, brightness and size.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _starStruct
{
    public int X;
    public int Y;
    public int Value;
}

/// <summary>
/// An open C stream (FILE).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _iobuf
{
    public System.IntPtr _ptr;
}

/// <summary>
/// One line of the sequence window; name is a zero-terminated prefix.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct SequenceEntry
{
    public int _use;
    public int _light;
    public int _flat;
    public int _dark;
    public int _bias;
    public int _X1;
    public int _X2;
    public int _filter;
    public double _exposure;
    public int _nrOfImages;
    public fixed sbyte _name[64];
    public int _out1;
    public int _out2;
    public int _st7noGuide;
}

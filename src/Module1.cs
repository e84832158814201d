using System;
using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// The program's global flags, the driver's error texts and the native display and image helpers.
/// The flags live in unmanaged memory for the program's lifetime, so that forms can be handed
/// their addresses as well as read and set them by name.
/// </summary>
internal static unsafe class Module1
{
    private static readonly bool* flags = (bool*)alloc(16);
    private static readonly double* values = (double*)alloc(2 * sizeof(double));

    private static IntPtr alloc(int bytes)
    {
        IntPtr p = Marshal.AllocHGlobal(bytes);
        for (int i = 0; i < bytes; i++) Marshal.WriteByte(p, i, 0);
        return p;
    }

    public static ref bool connectActive => ref flags[0];
    public static ref bool connectFlag => ref flags[1];
    public static ref bool programActive => ref flags[2];
    public static ref bool programClosing => ref flags[3];
    public static ref bool wincloseFlag => ref flags[4];
    public static ref bool sequenceOpen => ref flags[5];
    public static ref bool selectColorOpen => ref flags[6];
    public static ref bool global_setFilterWin => ref flags[7];
    public static ref bool global_setFilterWinChangeImage => ref flags[8];
    public static ref bool showMainCamera => ref flags[9];
    public static ref double maxCorrX => ref values[0];
    public static ref double maxCorrY => ref values[1];

    public static string lastSbigError = "";

    /// <summary>
    /// One text per error code of the camera driver, 0 to 41.
    /// </summary>
    public static readonly string[] sbigErrorString = new string[]
    {
        "No error", "Camera not found", "Exposure in progress", "No exposure in progress",
        "Unknown command", "Bad camera command", "Bad parameter", "Transfer (Tx) timeout",
        "Receive (Rx) timeout", "Negative acknowledgement received", "Cancel received",
        "Unknown response", "Bad length", "A/D timeout", "Keyboard escape", "Checksum error",
        "EEPROM error", "Shutter error", "Unknown camera", "Driver not found", "Driver not open",
        "Driver not closed", "Share error", "TCE not found", "AO error", "ECP error",
        "Memory error", "Device not found", "Device not open", "Device not closed",
        "Device not implemented", "Device disabled", "OS error", "Socket error",
        "Server not found", "Filter wheel error", "Motor focus error", "Firmware error",
        "Differential guider error", "Ripple correction error", "EZUSB reset", "Incompatible firmware"
    };

    public static double pow(double x, int n)
    {
        return Math.Pow(x, n);
    }

    /// <summary>
    /// Converts a 16-bit image into 24-bit pixels with a logarithmic stretch: the background (the
    /// normalBirghtness percentile of the histogram) is black, and a higher clipLevel brightens the
    /// faint parts. Mask pixels are drawn green. Rows are widthKorr pixels long, the padding
    /// first, as ImgWin lays them out. The histogram of the 16-bit values is filled as well.
    /// </summary>
    public static void logStretch(DisFunc* df, byte[] apt, int bytes, ushort[] mem, bool[] mask, int[] histo16bit, byte[] histoDisplay)
    {
        int width = df->width, height = df->height, widthKorr = df->widthKorr;
        int count = width * height;
        int[] histo = histo16bit != null && histo16bit.Length >= 65536 ? histo16bit : new int[65536];
        Array.Clear(histo, 0, 65536);
        for (int i = 0; i < count; i++) histo[mem[i]]++;
        int background = 0;
        long limit = (long)count * Math.Max(0, df->normalBirghtness) / 100, sum = 0;
        for (background = 0; background < 65535; background++)
        {
            sum += histo[background];
            if (sum > limit) break;
        }
        double k = Math.Max(1, df->clipLevel) / 1000.0;
        double norm = 255.0 / Math.Log(1.0 + 65535.0 * k);
        byte[] table = new byte[65536];
        for (int v = 0; v < 65536; v++)
        {
            int d = v - background;
            table[v] = d <= 0 ? (byte)0 : (byte)Math.Min(255.0, Math.Log(1.0 + d * k) * norm);
        }
        int pad = widthKorr - width;
        int iter = 0, j = 0;
        for (int y = 0; y < height && iter < bytes; y++)
        {
            for (int p = 0; p < pad; p++)
            {
                apt[iter++] = 0; apt[iter++] = 0; apt[iter++] = 0;
            }
            for (int x = 0; x < width && iter + 2 < bytes; x++, j++)
            {
                if (mask != null && mask[j])
                {
                    apt[iter++] = 0; apt[iter++] = 255; apt[iter++] = 0;
                }
                else
                {
                    byte b = table[mem[j]];
                    apt[iter++] = b; apt[iter++] = b; apt[iter++] = b;
                }
            }
        }
    }

    /// <summary>
    /// Fills histo16bit from count values and draws the histogram as a 256x128 24-bit picture:
    /// one column per 256 ADU, heights scaled to the fullest column.
    /// </summary>
    public static void histogram(DisFunc* df, ushort[] mem, int count, int[] histo16bit, byte[] histoDisplay)
    {
        Array.Clear(histo16bit, 0, histo16bit.Length);
        for (int i = 0; i < count; i++) histo16bit[mem[i]]++;
        int[] columns = new int[256];
        for (int v = 0; v < 65536 && v < histo16bit.Length; v++) columns[v >> 8] += histo16bit[v];
        int max = 1;
        for (int c = 0; c < 256; c++) max = Math.Max(max, columns[c]);
        Array.Clear(histoDisplay, 0, histoDisplay.Length);
        for (int c = 0; c < 256; c++)
        {
            int h = (int)Math.Round(columns[c] * 127.0 / max);
            if (columns[c] > 0 && h == 0) h = 1;
            for (int y = 127; y > 127 - h; y--)
            {
                int idx = (y * 256 + c) * 3;
                histoDisplay[idx] = 255; histoDisplay[idx + 1] = 255; histoDisplay[idx + 2] = 255;
            }
        }
    }

    /// <summary>
    /// Shows a 32-bit copy of image in box (under Mono, libgdiplus draws no 24-bit image on
    /// screen) and releases the image it replaces; image stays the caller's.
    /// </summary>
    public static void showCopy(System.Windows.Forms.PictureBox box, Image image)
    {
        Image old = box.Image;
        box.Image = new Bitmap(image);
        if (old != null) old.Dispose();
    }

    /// <summary>
    /// Keeps the width of the panel the image is scrolled in.
    /// </summary>
    public static void setPanelWidth(DisFunc* df, int panelWidth)
    {
        df->panelWidth = panelWidth;
    }

    /// <summary>
    /// Keeps the scroll position in image pixels: the centre column of the panel and the top row.
    /// </summary>
    public static void keepScrollPosition(DisFunc* df, Point p, int panelWidth)
    {
        float zoom = df->zoom > 0 ? df->zoom : 1.0f;
        df->panelWidth = panelWidth;
        df->scrollX = (int)((-p.X + panelWidth / 2) / zoom);
        df->scrollY = (int)(-p.Y / zoom);
    }

    /// <summary>
    /// The scroll position that shows the kept position at the current zoom.
    /// </summary>
    public static Point scrollPosition(DisFunc* df, int bmpWidth, int bmpHeight, int panelWidth, int panelHeight)
    {
        float zoom = df->zoom > 0 ? df->zoom : 1.0f;
        int x = (int)(df->scrollX * zoom) - panelWidth / 2;
        int y = (int)(df->scrollY * zoom);
        x = Math.Max(0, Math.Min(x, bmpWidth - panelWidth));
        y = Math.Max(0, Math.Min(y, bmpHeight - panelHeight));
        return new Point(x, y);
    }

    public static ushort* imageData(CSBIGImg* img)
    {
        return img->ImageData;
    }

    public static int imageHeight(CSBIGImg* img)
    {
        return img->Height;
    }

    public static int imageWidth(CSBIGImg* img)
    {
        return img->Width;
    }

    /// <summary>
    /// Saves the image as a 16-bit FITS file at the zero-terminated path.
    /// </summary>
    public static int saveFits(CSBIGImg* img, sbyte* path)
    {
        return CSBIGImg.SaveFITS(img, new string(path), false);
    }

    /// <summary>
    /// Saves the first row of the image as a one-dimensional FITS file.
    /// </summary>
    public static int saveFits1D(CSBIGImg* img, sbyte* path)
    {
        return CSBIGImg.SaveFITS(img, new string(path), true);
    }

    /// <summary>
    /// Frees a buffer allocated in unmanaged memory.
    /// </summary>
    public static void freeBuffer(void* p)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    public static void copyNativeValue(std.NativeValue* dest, std.NativeValue* src)
    {
        Buffer.MemoryCopy(src, dest, sizeof(std.NativeValue), sizeof(std.NativeValue));
    }

    public static void destroyNativeValue(std.NativeValue* value)
    {
        byte* p = (byte*)value;
        for (int i = 0; i < sizeof(std.NativeValue); i++) p[i] = 0;
    }
}

// Stand-in for the camera maker's image class CSBIGImg, which is not to be had here: a 16-bit
// image buffer with its FITS header cards, saved to and read from FITS files. It is compiled into
// the program (src/SC11.csproj) and lives in unmanaged memory, as the program holds it by pointer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CSBIGImg
{
    public const int MaxCards = 64;

    public int Width;
    public int Height;
    public ushort* ImageData;
    public int CardCount;
    /// <summary>Header cards besides the structural ones, 80 ASCII characters each.</summary>
    public fixed byte Cards[MaxCards * 80];

    public static CSBIGImg* Create()
    {
        CSBIGImg* img = (CSBIGImg*)Marshal.AllocHGlobal(sizeof(CSBIGImg));
        *img = new CSBIGImg();
        return img;
    }

    public static void Free(CSBIGImg* img)
    {
        if (img == null) return;
        if (img->ImageData != null) Marshal.FreeHGlobal((IntPtr)img->ImageData);
        Marshal.FreeHGlobal((IntPtr)img);
    }

    /// <summary>Gives the image a zeroed buffer of height rows and width columns.</summary>
    public static void AllocateImageBuffer(CSBIGImg* img, int height, int width)
    {
        if (img->ImageData != null) Marshal.FreeHGlobal((IntPtr)img->ImageData);
        long bytes = (long)width * height * 2;
        img->ImageData = (ushort*)Marshal.AllocHGlobal((IntPtr)Math.Max(2, bytes));
        for (long i = 0; i < (long)width * height; i++) img->ImageData[i] = 0;
        img->Width = width;
        img->Height = height;
    }

    private static string card(string key, string value, string comment)
    {
        string s = key.PadRight(8).Substring(0, 8) + "= " + value.PadLeft(20);
        if (!string.IsNullOrEmpty(comment)) s += " / " + comment;
        return s.Length > 80 ? s.Substring(0, 80) : s.PadRight(80);
    }

    private static string quoted(string text)
    {
        return ("'" + text.Replace("'", "''").PadRight(8) + "'").PadRight(20);
    }

    /// <summary>Sets a header card; a string value is written quoted, a number as it is.</summary>
    public static void SetKeyword(CSBIGImg* img, string key, object value, string comment)
    {
        string v;
        if (value is string) v = quoted((string)value);
        else if (value is bool) v = (bool)value ? "T" : "F";
        else v = Convert.ToString(value, CultureInfo.InvariantCulture);
        setCard(img, card(key, v, comment));
    }

    private static void setCard(CSBIGImg* img, string text)
    {
        string key = text.Substring(0, 8).Trim();
        int index = findCard(img, key);
        if (index < 0)
        {
            if (img->CardCount >= MaxCards) return;
            index = img->CardCount++;
        }
        byte[] b = Encoding.ASCII.GetBytes(text);
        for (int i = 0; i < 80; i++) img->Cards[index * 80 + i] = b[i];
    }

    private static string cardText(CSBIGImg* img, int index)
    {
        byte[] b = new byte[80];
        for (int i = 0; i < 80; i++) b[i] = img->Cards[index * 80 + i];
        return Encoding.ASCII.GetString(b);
    }

    private static int findCard(CSBIGImg* img, string key)
    {
        for (int i = 0; i < img->CardCount; i++)
            if (cardText(img, i).Substring(0, 8).Trim() == key) return i;
        return -1;
    }

    /// <summary>The value of a header card, without quotes and comment; null when absent.</summary>
    public static string GetKeyword(CSBIGImg* img, string key)
    {
        int index = findCard(img, key);
        return index < 0 ? null : cardValue(cardText(img, index));
    }

    private static string cardValue(string text)
    {
        if (text.Length < 10 || text[8] != '=') return null;
        string v = text.Substring(10).Trim();
        if (v.StartsWith("'"))
        {
            int end = 1;
            StringBuilder sb = new StringBuilder();
            while (end < v.Length)
            {
                if (v[end] == '\'')
                {
                    if (end + 1 < v.Length && v[end + 1] == '\'') { sb.Append('\''); end += 2; continue; }
                    break;
                }
                sb.Append(v[end++]);
            }
            return sb.ToString().TrimEnd();
        }
        int slash = v.IndexOf('/');
        return (slash >= 0 ? v.Substring(0, slash) : v).Trim();
    }

    /// <summary>
    /// Writes the image as 16-bit FITS (unsigned values stored with BZERO 32768); oneRow writes
    /// only the first row as a one-dimensional image. Returns 0, or 1 when the file can't be written.
    /// </summary>
    public static int SaveFITS(CSBIGImg* img, string path, bool oneRow)
    {
        try
        {
            int height = oneRow ? 1 : img->Height;
            List<string> cards = new List<string>();
            cards.Add(card("SIMPLE", "T", "conforms to FITS standard"));
            cards.Add(card("BITPIX", "16", "16-bit integers"));
            cards.Add(card("NAXIS", oneRow ? "1" : "2", null));
            cards.Add(card("NAXIS1", img->Width.ToString(CultureInfo.InvariantCulture), null));
            if (!oneRow) cards.Add(card("NAXIS2", height.ToString(CultureInfo.InvariantCulture), null));
            cards.Add(card("BZERO", "32768", "unsigned 16-bit data"));
            cards.Add(card("BSCALE", "1", null));
            for (int i = 0; i < img->CardCount; i++) cards.Add(cardText(img, i));
            cards.Add("END".PadRight(80));
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                StringBuilder sb = new StringBuilder();
                foreach (string c in cards) sb.Append(c);
                while (sb.Length % 2880 != 0) sb.Append(' ');
                byte[] head = Encoding.ASCII.GetBytes(sb.ToString());
                fs.Write(head, 0, head.Length);
                long count = (long)img->Width * height;
                byte[] data = new byte[(count * 2 + 2879) / 2880 * 2880];
                for (long i = 0; i < count; i++)
                {
                    short s = (short)(img->ImageData[i] - 32768);
                    data[i * 2] = (byte)(s >> 8);
                    data[i * 2 + 1] = (byte)s;
                }
                fs.Write(data, 0, data.Length);
            }
            return 0;
        }
        catch (Exception)
        {
            return 1;
        }
    }

    /// <summary>
    /// Reads a 16-bit FITS image and its header cards. Returns 0, 1 when the file can't be read,
    /// or 2 when it is not a 16-bit image.
    /// </summary>
    public static int OpenFITS(CSBIGImg* img, string path)
    {
        byte[] file;
        try { file = File.ReadAllBytes(path); }
        catch (Exception) { return 1; }
        int pos = 0, bitpix = 0, naxis = 0, n1 = 0, n2 = 1;
        double bzero = 0, bscale = 1;
        List<string> extra = new List<string>();
        bool end = false;
        while (!end && pos + 80 <= file.Length)
        {
            string c = Encoding.ASCII.GetString(file, pos, 80);
            pos += 80;
            string key = c.Substring(0, 8).Trim();
            string v = cardValue(c);
            switch (key)
            {
                case "END": end = true; break;
                case "SIMPLE": break;
                case "BITPIX": bitpix = int.Parse(v, CultureInfo.InvariantCulture); break;
                case "NAXIS": naxis = int.Parse(v, CultureInfo.InvariantCulture); break;
                case "NAXIS1": n1 = int.Parse(v, CultureInfo.InvariantCulture); break;
                case "NAXIS2": n2 = int.Parse(v, CultureInfo.InvariantCulture); break;
                case "BZERO": bzero = double.Parse(v, CultureInfo.InvariantCulture); break;
                case "BSCALE": bscale = double.Parse(v, CultureInfo.InvariantCulture); break;
                default: if (key != "") extra.Add(c); break;
            }
        }
        if (!end || bitpix != 16 || naxis < 1 || n1 <= 0) return 2;
        pos = (pos + 2879) / 2880 * 2880;
        if (file.Length < pos + (long)n1 * n2 * 2) return 1;
        AllocateImageBuffer(img, n2, n1);
        for (long i = 0; i < (long)n1 * n2; i++)
        {
            short s = (short)((file[pos + i * 2] << 8) | file[pos + i * 2 + 1]);
            double value = s * bscale + bzero;
            img->ImageData[i] = (ushort)Math.Max(0, Math.Min(65535, Math.Round(value)));
        }
        img->CardCount = 0;
        foreach (string c in extra) setCard(img, c);
        return 0;
    }
}

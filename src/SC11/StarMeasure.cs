using System;

namespace SC11
{
    /// <summary>
    /// The measurement of one star: its centroid, full width at half maximum, the mean of the
    /// 3x3 pixels at its centre and its brightest pixel.
    /// </summary>
    internal struct StarMeasure
    {
        public double X;
        public double Y;
        public double Fwhm;
        public double FwhmX;
        public double FwhmY;
        public int CenterValue;
        public int Peak;

        /// <summary>
        /// The brightest star of an image: the centre of the brightest 3x3 pixel sum at least
        /// border pixels from the edges, so that single hot pixels count less than stars.
        /// </summary>
        public static System.Drawing.Point Brightest(ushort[] img, int width, int height, int border)
        {
            System.Drawing.Point best = new System.Drawing.Point(width / 2, height / 2);
            long max = -1;
            int b = Math.Max(1, border);
            for (int y = b; y < height - b; y++)
                for (int x = b; x < width - b; x++)
                {
                    long sum = 0;
                    for (int j = -1; j <= 1; j++)
                        for (int i = -1; i <= 1; i++)
                            sum += img[(y + j) * width + x + i];
                    if (sum > max) { max = sum; best = new System.Drawing.Point(x, y); }
                }
            return best;
        }

        /// <summary>
        /// Finds the brightest pixel within radius of (x, y) and measures the star around it over
        /// a box of radius pixels: the background is the box's median, the centroid and the
        /// second moments of what is above it give the position and the FWHM (2.3548 sigma).
        /// </summary>
        public static StarMeasure Measure(ushort[] img, int width, int height, int x, int y, int radius)
        {
            StarMeasure m = new StarMeasure();
            int px = x, py = y, peak = -1;
            for (int j = Math.Max(0, y - radius); j <= Math.Min(height - 1, y + radius); j++)
                for (int i = Math.Max(0, x - radius); i <= Math.Min(width - 1, x + radius); i++)
                    if (img[j * width + i] > peak) { peak = img[j * width + i]; px = i; py = j; }
            int x0 = Math.Max(0, px - radius), x1 = Math.Min(width - 1, px + radius);
            int y0 = Math.Max(0, py - radius), y1 = Math.Min(height - 1, py + radius);
            int n = (x1 - x0 + 1) * (y1 - y0 + 1);
            int[] box = new int[n];
            int k = 0;
            for (int j = y0; j <= y1; j++)
                for (int i = x0; i <= x1; i++) box[k++] = img[j * width + i];
            Array.Sort(box);
            double bg = box[n / 2];
            double sum = 0, sx = 0, sy = 0;
            for (int j = y0; j <= y1; j++)
                for (int i = x0; i <= x1; i++)
                {
                    double v = img[j * width + i] - bg;
                    if (v <= 0) continue;
                    sum += v; sx += v * i; sy += v * j;
                }
            m.Peak = peak;
            m.X = sum > 0 ? sx / sum : px;
            m.Y = sum > 0 ? sy / sum : py;
            double vx = 0, vy = 0;
            for (int j = y0; j <= y1; j++)
                for (int i = x0; i <= x1; i++)
                {
                    double v = img[j * width + i] - bg;
                    if (v <= 0) continue;
                    vx += v * (i - m.X) * (i - m.X);
                    vy += v * (j - m.Y) * (j - m.Y);
                }
            m.FwhmX = sum > 0 ? 2.3548 * Math.Sqrt(vx / sum) : 0;
            m.FwhmY = sum > 0 ? 2.3548 * Math.Sqrt(vy / sum) : 0;
            m.Fwhm = (m.FwhmX + m.FwhmY) / 2.0;
            int c = 0, cs = 0;
            for (int j = Math.Max(0, py - 1); j <= Math.Min(height - 1, py + 1); j++)
                for (int i = Math.Max(0, px - 1); i <= Math.Min(width - 1, px + 1); i++) { cs += img[j * width + i]; c++; }
            m.CenterValue = c > 0 ? cs / c : 0;
            return m;
        }
    }
}

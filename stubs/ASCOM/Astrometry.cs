// Stand-in for the ASCOM platform's coordinate transform (ASCOM.Astrometry.Transform): converts
// between J2000 and topocentric (apparent, of date) coordinates by precession (IAU 1976) and
// refraction-free geometry. Not the platform itself.
using System;

namespace ASCOM.Astrometry.Transform
{
    public class Transform
    {
        private double raJ2000, decJ2000, raTopo, decTopo;

        public double SiteElevation { get; set; }
        public double SiteLatitude { get; set; }
        public double SiteLongitude { get; set; }
        public double SiteTemperature { get; set; }

        public double RAJ2000 { get { return raJ2000; } }
        public double DecJ2000 { get { return decJ2000; } }
        public double RATopocentric { get { return raTopo; } }
        public double DECTopocentric { get { return decTopo; } }

        public void SetJ2000(double ra, double dec)
        {
            raJ2000 = ra;
            decJ2000 = dec;
            precess(ra, dec, centuries(), out raTopo, out decTopo);
        }

        public void SetTopocentric(double ra, double dec)
        {
            raTopo = ra;
            decTopo = dec;
            precess(ra, dec, -centuries(), out raJ2000, out decJ2000);
        }

        private double centuries()
        {
            return (DateTime.UtcNow - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays / 36525.0;
        }

        /// <summary>
        /// Precesses RA (hours) and Dec (degrees) from J2000 over t Julian centuries; a negative t
        /// precesses back to J2000 (the angles of -t are the inverse to first order, refined by
        /// one fixed-point step).
        /// </summary>
        private static void precess(double ra, double dec, double t, out double raOut, out double decOut)
        {
            if (t >= 0)
            {
                rotate(ra, dec, t, out raOut, out decOut);
                return;
            }
            // Inverse: find the J2000 position whose forward precession gives (ra, dec).
            double r = ra, d = dec;
            for (int i = 0; i < 5; i++)
            {
                double rf, df;
                rotate(r, d, -t, out rf, out df);
                double dr = ra - rf;
                if (dr > 12) dr -= 24;
                if (dr < -12) dr += 24;
                r += dr;
                d += dec - df;
            }
            raOut = (r + 24.0) % 24.0;
            decOut = d;
        }

        private static void rotate(double ra, double dec, double t, out double raOut, out double decOut)
        {
            const double arcsec = Math.PI / 180.0 / 3600.0;
            double zeta = (2306.2181 * t + 0.30188 * t * t + 0.017998 * t * t * t) * arcsec;
            double z = (2306.2181 * t + 1.09468 * t * t + 0.018203 * t * t * t) * arcsec;
            double theta = (2004.3109 * t - 0.42665 * t * t - 0.041833 * t * t * t) * arcsec;
            double a = ra * 15.0 * Math.PI / 180.0;
            double d = dec * Math.PI / 180.0;
            double A = Math.Cos(d) * Math.Sin(a + zeta);
            double B = Math.Cos(theta) * Math.Cos(d) * Math.Cos(a + zeta) - Math.Sin(theta) * Math.Sin(d);
            double C = Math.Sin(theta) * Math.Cos(d) * Math.Cos(a + zeta) + Math.Cos(theta) * Math.Sin(d);
            double raRad = Math.Atan2(A, B) + z;
            raOut = ((raRad * 180.0 / Math.PI / 15.0) % 24.0 + 24.0) % 24.0;
            decOut = Math.Asin(Math.Max(-1.0, Math.Min(1.0, C))) * 180.0 / Math.PI;
        }
    }
}

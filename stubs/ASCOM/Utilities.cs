// Stand-in for the ASCOM platform's utilities (ASCOM.Utilities): the angle and time formatting
// the program calls, and the list of registered drivers. Not the platform itself.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ASCOM.Utilities
{
    public class Util
    {
        // Splits an absolute value into whole units, minutes and seconds rounded to the given
        // decimals, carrying a rounded 60 into the next field.
        private static void split(double value, int decimals, out int units, out int minutes, out double seconds)
        {
            double v = Math.Abs(value);
            units = (int)v;
            minutes = (int)((v - units) * 60.0);
            seconds = Math.Round(((v - units) * 60.0 - minutes) * 60.0, decimals);
            if (seconds >= 60.0) { seconds -= 60.0; minutes++; }
            if (minutes >= 60) { minutes -= 60; units++; }
        }

        private static string sexagesimal(double value, string d, string m, string s, int decimals, bool withSeconds)
        {
            int units, minutes;
            double seconds;
            string sign = value < 0 ? "-" : "";
            if (withSeconds)
            {
                split(value, decimals, out units, out minutes, out seconds);
                string format = decimals > 0 ? "00." + new string('0', decimals) : "00";
                return sign + units.ToString("00") + d + minutes.ToString("00") + m + seconds.ToString(format) + s;
            }
            double v = Math.Abs(value);
            units = (int)v;
            double mins = Math.Round((v - units) * 60.0, decimals);
            if (mins >= 60.0) { mins -= 60.0; units++; }
            string mformat = decimals > 0 ? "00." + new string('0', decimals) : "00";
            return sign + units.ToString("00") + d + mins.ToString(mformat) + m;
        }

        public string DegreesToDMS(double degrees, string degDelim, string minDelim, string secDelim, int secDecimalDigits)
        {
            return sexagesimal(degrees, degDelim, minDelim, secDelim, secDecimalDigits, true);
        }

        public string HoursToHMS(double hours, string hrsDelim, string minDelim, string secDelim, int secDecimalDigits)
        {
            return sexagesimal(hours, hrsDelim, minDelim, secDelim, secDecimalDigits, true);
        }

        public string DegreesToDM(double degrees, string degDelim, string minDelim, int minDecimalDigits)
        {
            return sexagesimal(degrees, degDelim, minDelim, "", minDecimalDigits, false);
        }

        public string HoursToHM(double hours, string hrsDelim, string minDelim, int minDecimalDigits)
        {
            return sexagesimal(hours, hrsDelim, minDelim, "", minDecimalDigits, false);
        }
    }

    /// <summary>
    /// The drivers this stand-in platform offers, by device type.
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Lists at most one driver, the simulator ProgID built from the device type, and that one
        /// only when DriverAccess.Devices.Known accepts it; the platform's Profile lists every
        /// driver registered for the type.
        /// </summary>
        public ArrayList RegisteredDevices(string deviceType)
        {
            ArrayList list = new ArrayList();
            string progId = "ASCOM.Simulator." + deviceType;
            if (DriverAccess.Devices.Known(progId))
                list.Add(new KeyValuePair<string, string>(progId, deviceType + " Simulator"));
            return list;
        }
    }
}

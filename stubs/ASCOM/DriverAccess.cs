// Stand-in for the ASCOM platform's device access (ASCOM.DriverAccess, ASCOM.DeviceInterface):
// a simulated telescope mount, focuser and rotator that move over time toward their targets.
// Not the platform itself, and no real device is driven.
using System;
using System.Diagnostics;
using System.Threading;

namespace ASCOM.DeviceInterface
{
    public enum GuideDirections
    {
        guideNorth = 0,
        guideSouth = 1,
        guideEast = 2,
        guideWest = 3
    }
}

namespace ASCOM.DriverAccess
{
    using ASCOM.DeviceInterface;

    internal static class Devices
    {
        public static readonly Stopwatch Clock = Stopwatch.StartNew();
        public static double Now { get { return Clock.Elapsed.TotalSeconds; } }

        public static bool Known(string progId)
        {
            return progId == "ASCOM.Simulator.Telescope" || progId == "ASCOM.Simulator.Focuser" || progId == "ASCOM.Simulator.Rotator";
        }

        public static void Check(string progId, string type)
        {
            if (progId != "ASCOM.Simulator." + type)
                throw new DriverException("Driver " + progId + " is not registered");
        }

        /// <summary>Moves value toward target by at most rate * seconds.</summary>
        public static double Step(double value, double target, double rate, double seconds)
        {
            double d = target - value;
            double max = rate * seconds;
            if (Math.Abs(d) <= max) return target;
            return value + Math.Sign(d) * max;
        }
    }

    public class DriverException : Exception
    {
        public DriverException(string message) : base(message) { }
    }

    public abstract class Device
    {
        private bool connected;
        protected object sync = new object();

        public bool Connected
        {
            get { return connected; }
            // Setting Connected here only stores a flag. The platform's DriverAccess classes pass
            // the value to the device driver, which makes or drops the link to the hardware.
            set { connected = value; }
        }

        protected void CheckConnected()
        {
            if (!connected) throw new DriverException("Not connected");
        }
    }

    /// <summary>A mount that slews at 4 degrees per second and moves at guide rate on pulses.</summary>
    public class Telescope : Device
    {
        private const double SlewRate = 4.0;            // degrees per second
        private const double GuideRate = 15.0 / 3600.0 * 0.5; // degrees per second (half sidereal)
        private static double ra = 6.0, dec = 20.0, targetRa = 6.0, targetDec = 20.0;
        private static double lastUpdate = Devices.Now;
        private static double pulseRa, pulseDec, pulseEnd;

        public Telescope(string progId)
        {
            // Only the simulator ProgID of each device kind is accepted, and any other throws
            // DriverException. The platform's DriverAccess classes instead create whatever driver
            // is registered under the given ProgID.
            Devices.Check(progId, "Telescope");
        }

        private static void update()
        {
            double now = Devices.Now;
            double dt = now - lastUpdate;
            lastUpdate = now;
            ra = Devices.Step(ra * 15.0, targetRa * 15.0, SlewRate, dt) / 15.0;
            dec = Devices.Step(dec, targetDec, SlewRate, dt);
            if (pulseEnd > 0)
            {
                double active = Math.Min(dt, Math.Max(0.0, pulseEnd - (now - dt)));
                ra += pulseRa * GuideRate * active / 15.0;
                dec += pulseDec * GuideRate * active;
                targetRa = ra;
                targetDec = dec;
                if (now >= pulseEnd) pulseEnd = 0;
            }
        }

        public double RightAscension { get { lock (sync) { CheckConnected(); update(); return (ra % 24.0 + 24.0) % 24.0; } } }
        public double Declination { get { lock (sync) { CheckConnected(); update(); return dec; } } }
        /// <summary>
        /// Site values are fixed and have no setter. On the platform they come from the driver and
        /// can also be written.
        /// </summary>
        public double SiteElevation { get { return 300.0; } }
        public double SiteLatitude { get { return 48.0; } }
        public double SiteLongitude { get { return 11.0; } }
        public bool AtPark { get { return false; } }
        public bool CanSlew { get { return true; } }
        public bool CanSetTracking { get { return true; } }
        public bool CanPulseGuide { get { return true; } }
        /// <summary>
        /// Tracking is a plain stored value that moves nothing. On the platform it is passed to the
        /// driver.
        /// </summary>
        public bool Tracking { get; set; }

        public bool Slewing
        {
            get { lock (sync) { update(); return ra != targetRa || dec != targetDec; } }
        }

        /// <summary>Slews and returns when the mount has arrived, as a synchronous slew does.</summary>
        public void SlewToCoordinates(double rightAscension, double declination)
        {
            CheckConnected();
            lock (sync) { update(); targetRa = rightAscension; targetDec = declination; }
            while (Slewing) Thread.Sleep(50);
        }

        public bool IsPulseGuiding
        {
            get { lock (sync) { update(); return pulseEnd > 0; } }
        }

        public void PulseGuide(GuideDirections direction, int duration)
        {
            CheckConnected();
            lock (sync)
            {
                update();
                pulseRa = direction == GuideDirections.guideEast ? 1 : direction == GuideDirections.guideWest ? -1 : 0;
                pulseDec = direction == GuideDirections.guideNorth ? 1 : direction == GuideDirections.guideSouth ? -1 : 0;
                pulseEnd = Devices.Now + duration / 1000.0;
            }
        }
    }

    /// <summary>An absolute focuser of 0..50000 steps, reporting 10000 steps as its largest move, that
    /// moves 2000 steps per second.</summary>
    public class Focuser : Device
    {
        private const double Rate = 2000.0;
        private static double position = 25000, target = 25000;
        private static double lastUpdate = Devices.Now;

        public Focuser(string progId)
        {
            Devices.Check(progId, "Focuser");
        }

        private static void update()
        {
            double now = Devices.Now;
            position = Devices.Step(position, target, Rate, now - lastUpdate);
            lastUpdate = now;
        }

        public int MaxIncrement { get { return 10000; } }
        public int MaxStep { get { return 50000; } }
        public bool Absolute { get { return true; } }
        public int Position { get { lock (sync) { CheckConnected(); update(); return (int)Math.Round(position); } } }
        public bool IsMoving { get { lock (sync) { update(); return position != target; } } }

        /// <summary>Reads as a slow drift around 10 degrees Celsius.</summary>
        public double Temperature { get { CheckConnected(); return 10.0 + Math.Sin(Devices.Now / 600.0); } }

        public void Move(int value)
        {
            CheckConnected();
            lock (sync) { update(); target = Math.Max(0, Math.Min(MaxStep, value)); }
        }

        public void Halt()
        {
            lock (sync) { update(); target = position; }
        }
    }

    /// <summary>A rotator that turns 20 degrees per second the short way round.</summary>
    public class Rotator : Device
    {
        private const double Rate = 20.0;
        private static double position = 0.0, target = 0.0;
        private static double lastUpdate = Devices.Now;

        public Rotator(string progId)
        {
            Devices.Check(progId, "Rotator");
        }

        private static void update()
        {
            double now = Devices.Now;
            double d = target - position;
            if (d > 180) d -= 360;
            if (d < -180) d += 360;
            double moved = Devices.Step(0, d, Rate, now - lastUpdate);
            position = ((position + moved) % 360.0 + 360.0) % 360.0;
            if (Math.Abs(d - moved) < 1e-9) position = target;
            lastUpdate = now;
        }

        public float Position { get { lock (sync) { CheckConnected(); update(); return (float)position; } } }
        public bool IsMoving { get { lock (sync) { update(); return position != target; } } }

        public void MoveAbsolute(float value)
        {
            CheckConnected();
            lock (sync) { update(); target = ((value % 360.0) + 360.0) % 360.0; }
        }

        public void Halt()
        {
            lock (sync) { update(); target = position; }
        }
    }
}

// Stand-in of the phone platform's Microsoft.Devices.Sensors namespace: the sensors, whose
// readings come from the phone host's accelerometer, compass, calibrate and gyroscope commands.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace Microsoft.Devices.Sensors
{
    public class SensorReadingEventArgs<T> : EventArgs
    {
        public T SensorReading { get; set; }
    }

    public abstract class SensorBase<T>
    {
        /// <summary>
        /// The sensors of this kind between their Start and Stop: the phone's readings reach
        /// these alone.
        /// </summary>
        internal static List<SensorBase<T>> started = new List<SensorBase<T>>();

        public TimeSpan TimeBetweenUpdates { get; set; }

        /// <summary>
        /// Whether a reading came since the last Start.
        /// </summary>
        public bool IsDataValid { get; private set; }

        public event EventHandler<SensorReadingEventArgs<T>> CurrentValueChanged;

        public void Start()
        {
            IsDataValid = false;
            if (!started.Contains(this)) started.Add(this);
        }

        public void Stop()
        {
            started.Remove(this);
        }

        internal static void Report(T reading)
        {
            foreach (SensorBase<T> sensor in started.ToList())
            {
                sensor.IsDataValid = true;
                if (sensor.CurrentValueChanged != null) sensor.CurrentValueChanged(sensor, new SensorReadingEventArgs<T> { SensorReading = reading });
            }
        }
    }

    public sealed class Accelerometer : SensorBase<AccelerometerReading>
    {
        static Accelerometer()
        {
            IsSupported = true;
        }

        public static bool IsSupported { get; set; }
    }

    public sealed class Compass : SensorBase<CompassReading>
    {
        static Compass()
        {
            IsSupported = true;
        }

        public static bool IsSupported { get; set; }

        /// <summary>
        /// Whether the compass refuses to start, as a phone's does when its sensor can't be had.
        /// </summary>
        public static bool Fails { get; set; }

        public new void Start()
        {
            if (Fails) throw new InvalidOperationException();
            base.Start();
        }

        public event EventHandler<CalibrationEventArgs> Calibrate;

        internal static void RaiseCalibrate()
        {
            foreach (Compass compass in started.ToList())
            {
                if (compass.Calibrate != null) compass.Calibrate(compass, new CalibrationEventArgs());
            }
        }
    }

    public sealed class Gyroscope : SensorBase<GyroscopeReading>
    {
        static Gyroscope()
        {
            IsSupported = true;
        }

        public static bool IsSupported { get; set; }
    }

    public struct AccelerometerReading
    {
        public Vector3 Acceleration { get; set; }
    }

    public struct CompassReading
    {
        public double TrueHeading { get; set; }
        public double MagneticHeading { get; set; }
        public double HeadingAccuracy { get; set; }
        public Vector3 MagnetometerReading { get; set; }
    }

    public struct GyroscopeReading
    {
        public DateTimeOffset Timestamp { get; set; }
        public Vector3 RotationRate { get; set; }
    }

    public class CalibrationEventArgs : EventArgs { }
}

// Stand-in of the phone platform's System.Device.Location namespace: the GPS watcher, which the
// phone host's gps-status and gps commands drive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Device.Location
{
    public enum GeoPositionAccuracy { Default, High }

    public enum GeoPositionStatus { Ready, Initializing, NoData, Disabled }

    /// <summary>
    /// A value that a position doesn't give is NaN.
    /// </summary>
    public class GeoCoordinate
    {
        public GeoCoordinate()
        {
            Latitude = Longitude = Altitude = Course = Speed = HorizontalAccuracy = VerticalAccuracy = Double.NaN;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public double Course { get; set; }
        public double Speed { get; set; }
        public double HorizontalAccuracy { get; set; }
        public double VerticalAccuracy { get; set; }
    }

    public class GeoPosition<T>
    {
        public T Location { get; set; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; private set; }
    }

    public class GeoPositionStatusChangedEventArgs : EventArgs
    {
        public GeoPositionStatusChangedEventArgs(GeoPositionStatus status)
        {
            Status = status;
        }

        public GeoPositionStatus Status { get; private set; }
    }

    public class GeoCoordinateWatcher
    {
        /// <summary>
        /// The watchers between their Start and Stop: the phone's events reach these alone.
        /// </summary>
        static List<GeoCoordinateWatcher> started = new List<GeoCoordinateWatcher>();

        /// <summary>
        /// The accuracy is ignored here, where the platform's watcher keeps it as DesiredAccuracy;
        /// and Start only joins the list, where the platform's Start begins reading the location
        /// itself.
        /// </summary>
        public GeoCoordinateWatcher(GeoPositionAccuracy desiredAccuracy) { }

        public double MovementThreshold { get; set; }

        public event EventHandler<GeoPositionStatusChangedEventArgs> StatusChanged;
        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;

        public void Start()
        {
            if (!started.Contains(this)) started.Add(this);
        }

        public void Stop()
        {
            started.Remove(this);
        }

        internal static void ReportStatus(GeoPositionStatus status)
        {
            foreach (GeoCoordinateWatcher watcher in started.ToList())
            {
                if (watcher.StatusChanged != null) watcher.StatusChanged(watcher, new GeoPositionStatusChangedEventArgs(status));
            }
        }

        internal static void ReportPosition(GeoCoordinate location)
        {
            foreach (GeoCoordinateWatcher watcher in started.ToList())
            {
                if (watcher.PositionChanged != null) watcher.PositionChanged(watcher, new GeoPositionChangedEventArgs<GeoCoordinate>(new GeoPosition<GeoCoordinate> { Location = location }));
            }
        }
    }
}

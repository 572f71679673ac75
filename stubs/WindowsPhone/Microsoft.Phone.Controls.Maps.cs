// Stand-in of the phone platform's Microsoft.Phone.Controls.Maps namespace: the map control keeps
// its view and pins; no map is drawn.
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Phone.Controls.Maps
{
    public class Map : FrameworkElement
    {
        public Map()
        {
            Children = new List<UIElement>();
        }

        public GeoCoordinate Center { get; private set; }
        public double ZoomLevel { get; private set; }
        public List<UIElement> Children { get; private set; }

        public void SetView(GeoCoordinate center, double zoomLevel)
        {
            Center = center;
            ZoomLevel = zoomLevel;
        }

        /// <summary>
        /// Where the location falls on the map's viewport, in the Mercator projection of 256
        /// pixel tiles at the map's zoom level, its centre in the middle.
        /// </summary>
        public Point LocationToViewportPoint(GeoCoordinate location)
        {
            Point point = Project(location);
            Point centre = Project(Center);
            return new Point(point.X - centre.X + ActualWidth / 2, point.Y - centre.Y + ActualHeight / 2);
        }

        Point Project(GeoCoordinate location)
        {
            double size = 256 * Math.Pow(2, ZoomLevel);
            double sinLatitude = Math.Sin(location.Latitude * Math.PI / 180);
            return new Point((location.Longitude + 180) / 360 * size, (0.5 - Math.Log((1 + sinLatitude) / (1 - sinLatitude)) / (4 * Math.PI)) * size);
        }
    }

    public class Pushpin : ContentControl
    {
        public GeoCoordinate Location { get; set; }
    }
}

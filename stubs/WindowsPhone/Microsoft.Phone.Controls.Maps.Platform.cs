// Stand-in of the phone platform's Microsoft.Phone.Controls.Maps.Platform namespace: a location,
// taken wherever a GeoCoordinate is.
using System.Device.Location;

namespace Microsoft.Phone.Controls.Maps.Platform
{
    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public static implicit operator GeoCoordinate(Location location)
        {
            return new GeoCoordinate { Latitude = location.Latitude, Longitude = location.Longitude };
        }
    }
}

/*
 * Checks the GPS panel and map across one start of the watcher, one reported fix and one stop,
 * reading three printed copies of the panel.
 */
using Xunit;

namespace mobileInfo.Tests
{
    public class GpsTests
    {
        [Fact]
        public void WatcherFillsThePanelAndMovesTheMapUntilStopped()
        {
            string screen = Phone.Run(
                "start\nwait 300\nshow gps\ntap buttonToggleGPS\nwait 300\ngps-status Ready\n" +
                "gps 40.6401234567891 22.9444191 12.5 NaN NaN 5 10\nshow gps\n" +
                "tap buttonToggleGPS\nwait 300\ngps 1 2 3 4 5 6 7\nshow gps");
            string[] shows = screen.Split("== gps ==");

            // Before any fix the map shows its starting centre at zoom 17.
            Assert.Contains("gpsData_map: centre 40.61382919327065, 22.9722951184921 zoom 17\n  pin 51.5171639999311, -0.129908616151636 (Default) at 40.61382919327065, 22.9722951184921\n", shows[1]);
            // NaN course and speed print as a dash, while the other values print as they were
            // reported.
            Assert.Contains("buttonToggleGPS: [Stop]\ngpsData_status: Receiving\ngpsData_latitude: 40.6401234567891\ngpsData_longitude: 22.9444191\n" +
                "gpsData_altitude: 12.5\ngpsData_heading: -\ngpsData_speed: -\ngpsData_horizontal: 5\ngpsData_vertical: 10\n", shows[2]);
            Assert.Contains("gpsData_map: centre 40.6401234567891, 22.9444191 zoom 14\n  pin 40.6401234567891 / 22.9444191 at 40.6401234567891, 22.9444191\n", shows[2]);
            // After the stop tap the later gps line changes nothing: the status reads Stopped and
            // the latitude keeps the last fix.
            Assert.Contains("buttonToggleGPS: [Start]\ngpsData_status: Stopped\ngpsData_latitude: 40.6401234567891\n", shows[3]);
        }
    }
}

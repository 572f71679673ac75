/*
 * Checks the network panel's fetch: a tap on buttonToggleNetwork first shows a fetching message,
 * then the panel fills from what the service at Constants.NetworkDataURL answers, or reports no
 * network or no service.
 */
using System.Text.RegularExpressions;
using NetworkData;
using Xunit;

namespace mobileInfo.Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// Prints the panel right after the tap, while the fetch is under way, and again 1500 ms
        /// later, once it has answered.
        /// </summary>
        const string Fetch = "start\nwait 300\ntap buttonToggleNetwork\nshow network\nwait 1500\nshow network";

        [Fact]
        public void FetchShowsWhatTheServiceAnswersAndTheCellularState()
        {
            string screen;
            // The service answers only inside this using block; WithNoServiceTheDataIsUnavailable
            // runs with no server at all.
            using (new NetworkDataServer(Constants.NetworkDataURL))
            {
                screen = Phone.Run(
                    "set DeviceNetworkInformation.CellularMobileOperator Cosmote\nset DeviceNetworkInformation.IsCellularDataEnabled true\n" +
                    "set DeviceNetworkInformation.IsWiFiEnabled true\nset NetworkInterface.NetworkInterfaceType Wireless80211\n" + Fetch +
                    "\nwait " + Constants.Timers_NetworkMS + "\nshow network");
            }
            string[] shows = screen.Split("== network ==");

            Assert.Contains("networkData_ip: Fetching Data ....\n", shows[1]);
            Assert.Contains("buttonToggleNetwork: [Refresh]\n", shows[2]);
            Assert.Contains("networkData_cellularoperator: Cosmote\nnetworkData_cellulardata: Enabled\nnetworkData_cellularroamingdata: Disabled\nnetworkData_wifi: Enabled\n", shows[2]);
            Assert.Contains("networkData_interface: Wireless80211\n", shows[2]);
            Assert.Matches(@"networkData_ip: (127\.0\.0\.1|::1)\nnetworkData_host: localhost\nnetworkData_agent: .*\nnetworkData_ping: \d\.\d+s\nnetworkData_timestamp: .+\n", shows[2]);
            // The further wait of Constants.Timers_NetworkMS lets the panel refresh by itself, so
            // the third show carries a new timestamp.
            Assert.NotEqual(Regex.Match(shows[2], "networkData_timestamp: (.+)").Groups[1].Value, Regex.Match(shows[3], "networkData_timestamp: (.+)").Groups[1].Value);
        }

        [Fact]
        public void WithNoNetworkTheFetchSaysSo()
        {
            string screen = Phone.Run("set NetworkInterface.IsNetworkAvailable false\n" + Fetch);

            Assert.Contains("networkData_interface: No Internet available ....\nnetworkData_ip: \n", screen);
        }

        [Fact]
        public void WithNoServiceTheDataIsUnavailable()
        {
            string screen = Phone.Run(Fetch);

            Assert.Contains("networkData_interface: Unavailable\nnetworkData_ip: \n", screen);
        }
    }
}

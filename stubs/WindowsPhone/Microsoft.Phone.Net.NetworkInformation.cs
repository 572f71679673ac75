// Stand-in of the phone platform's Microsoft.Phone.Net.NetworkInformation namespace: the phone's
// network state, set by the phone host's set command.
namespace Microsoft.Phone.Net.NetworkInformation
{
    public enum NetworkInterfaceType { None, Ethernet, Wireless80211, MobileBroadbandGsm, MobileBroadbandCdma }

    public class NetworkInterface
    {
        static NetworkInterface()
        {
            IsNetworkAvailable = true;
        }

        /// <summary>
        /// Whether the phone has a network: there is one unless the script says not.
        /// </summary>
        public static bool IsNetworkAvailable { get; set; }

        public static NetworkInterfaceType NetworkInterfaceType { get; set; }

        public static bool GetIsNetworkAvailable()
        {
            return IsNetworkAvailable;
        }
    }

    public static class DeviceNetworkInformation
    {
        static DeviceNetworkInformation()
        {
            CellularMobileOperator = "";
        }

        public static string CellularMobileOperator { get; set; }
        public static bool IsCellularDataEnabled { get; set; }
        public static bool IsCellularDataRoamingEnabled { get; set; }
        public static bool IsWiFiEnabled { get; set; }
    }
}

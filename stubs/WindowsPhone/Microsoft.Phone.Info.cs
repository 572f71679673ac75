// Stand-in of the phone platform's Microsoft.Phone.Info namespace: what the phone tells of
// itself, set by the phone host's set and extended commands.
using System.Collections.Generic;

namespace Microsoft.Phone.Info
{
    public enum PowerSource { Battery, External }

    public static class DeviceStatus
    {
        static DeviceStatus()
        {
            // Every property here starts empty or zero and can be set, unlike the platform's,
            // which are read-only and report the phone itself.
            DeviceManufacturer = DeviceName = DeviceFirmwareVersion = DeviceHardwareVersion = "";
        }

        public static string DeviceManufacturer { get; set; }
        public static string DeviceName { get; set; }
        public static string DeviceFirmwareVersion { get; set; }
        public static string DeviceHardwareVersion { get; set; }
        public static long DeviceTotalMemory { get; set; }
        public static long ApplicationCurrentMemoryUsage { get; set; }
        public static PowerSource PowerSource { get; set; }
    }

    public static class DeviceExtendedProperties
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool TryGetValue(string propertyName, out object propertyValue)
        {
            return values.TryGetValue(propertyName, out propertyValue);
        }
    }

    public static class UserExtendedProperties
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool TryGetValue(string propertyName, out object propertyValue)
        {
            return values.TryGetValue(propertyName, out propertyValue);
        }
    }

    public static class MediaCapabilities
    {
        public static bool IsMultiResolutionVideoSupported { get; set; }
    }
}

/*
 * Checks the device panel: the scripts set the device and extended properties the panel reads,
 * print it once after start and again after a refresh tap, and compare the printed lines. The
 * second test covers how the user ID is cut out of the ANID value.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace mobileInfo.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void RefreshShowsTheDeviceAsItIsNow()
        {
            string screen = Phone.Run(
                "set DeviceStatus.DeviceManufacturer NOKIA\nset DeviceStatus.DeviceName Lumia 800\n" +
                "set DeviceStatus.DeviceFirmwareVersion 2175.2106\nset DeviceStatus.DeviceHardwareVersion 112.1402\n" +
                "set DeviceStatus.DeviceTotalMemory 536870912\nset DeviceStatus.ApplicationCurrentMemoryUsage 16777216\n" +
                "set DeviceStatus.PowerSource External\nset MediaCapabilities.IsMultiResolutionVideoSupported true\n" +
                "extended device DeviceUniqueId AQIDBAUG\nextended user ANID A=0123456789ABCDEF0123456789ABCDEF&E=1c2\n" +
                "start\nwait 300\nshow device\nset DeviceStatus.DeviceName Lumia 900\nwait 1000\n" +
                "tap buttonToggleDevice\nwait 300\nshow device");
            string[] shows = screen.Split("== device ==");

            Assert.Contains("deviceData_deviceName: Lumia 800\n", shows[1]);
            // The name was changed after the first show, so Lumia 900 here shows that the refresh
            // tap reads the properties anew instead of keeping the first reading.
            Assert.Contains("deviceData_deviceName: Lumia 900\n", shows[2]);
            Assert.Contains("deviceData_DeviceManufacturer: NOKIA\n", shows[2]);
            Assert.Contains("deviceData_DeviceFirmwareVersion: 2175.2106\n", shows[2]);
            Assert.Contains("deviceData_DeviceHardwareVersion: 112.1402\n", shows[2]);
            Assert.Contains("deviceData_DeviceTotalMemory: 536,870,912 Bytes (512 Megabytes (MB))\n", shows[2]);
            // Free memory is total minus application usage: 536,870,912 − 16,777,216 = 520,093,696
            // bytes, that is 512 MB − 16 MB = 496 MB.
            Assert.Contains("deviceData_DeviceFreeMemory: 520,093,696 Bytes (496 Megabytes (MB))\n", shows[2]);
            Assert.Contains("deviceData_deviceID: AQIDBAUG\n", shows[2]);
            Assert.Contains("deviceData_UserID: 0123456789ABCDEF0123456789ABCDEF\n", shows[2]);
            Assert.Matches(@"deviceData_uptime: \d+ Days : \d+:\d+:\d+:\d+\n", shows[2]);
            Assert.Contains("deviceData_DeviceOSVersion: " + Environment.OSVersion.Platform + " " + Environment.OSVersion.Version + "\n", shows[2]);
            Assert.Contains("deviceData_DeviceNETVersion: " + Environment.Version + "\n", shows[2]);
            Assert.Contains("deviceData_PowerSource: External\n", shows[2]);
            // No script line sets the screen, so this matches the 480 by 800 default of the host's
            // content.
            Assert.Contains("deviceData_DeviceResolution: 480x800\n", shows[2]);
            Assert.Contains("deviceData_MultiResolutionVideo: Supported\n", shows[2]);
            // The wait of 1000 before the refresh lets the two readings carry different
            // timestamps.
            Assert.NotEqual(Regex.Match(shows[1], "deviceData_timestamp: (.+)").Groups[1].Value, Regex.Match(shows[2], "deviceData_timestamp: (.+)").Groups[1].Value);
        }

        [Fact]
        public void UserIdIsTheAnidWithoutItsFirstTwoCharactersOnlyWhenLongEnough()
        {
            Assert.Contains("deviceData_UserID: 0123456789ABCDEF0123456789ABCDEF\n", Phone.Run("extended user ANID A=0123456789ABCDEF0123456789ABCDEF&E=1c2\nstart\nwait 300\nshow device"));
            // This ANID is A= plus only 31 characters and gives an empty user ID, while the first
            // one, with 32 characters after A=, gives exactly those 32.
            Assert.Contains("deviceData_UserID: \n", Phone.Run("extended user ANID A=0123456789ABCDEF0123456789ABCDE\nstart\nwait 300\nshow device"));
        }
    }
}

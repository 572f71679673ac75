/*
 * Shows device, network, location, sensor, culture, media and camera data on one page, with a
 * handler per panel. Most taps disable their button and start a DispatcherTimer whose Tick handler
 * does the work after Timers_GenericButtonTappedMS, stops that timer and enables the button again,
 * so reads run on the UI thread and one tap cannot overlap the next. Toggle panels keep their
 * on/off state in the button's Tag, "0" off and "1" on. A per-panel command field carries the
 * pending action from the tap handler to the Tick handler, which moves it from Start to Started or
 * from Stop to Stopped. Compass, accelerometer, gyroscope and camera callbacks marshal their
 * screen updates to the UI thread with Dispatcher.BeginInvoke, and the network and GPS display
 * helpers treat the string "0" as "keep the current text".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using System.Device.Location;
using Microsoft.Devices.Sensors;
using Microsoft.Phone.Controls.Maps.Core;
using Microsoft.Phone.Controls.Maps;
using System.Globalization;
using Microsoft.Xna.Framework;
using Microsoft.Phone.Info;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Net.NetworkInformation;
using System.Net;
using System.IO;
using Microsoft.Devices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Devices.Radio;

using mobileInfo.Langs;

namespace mobileInfo
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Timers
        #region timers

            // Network
            private enum _dtNetworkData_ButtonCommand { Start = 1, Started, Stop, Stopped };
            /// <summary>
            /// Repeating timer for network data at Timers_NetworkMS; its Tick runs
            /// dtNeworkData_Tick, the same handler as the one-shot button timer below.
            /// </summary>
            DispatcherTimer dtNeworkData = new DispatcherTimer();
            /// <summary>
            /// One-shot timer for the first fetch after a network tap, delayed by
            /// Timers_GenericButtonTappedMS; dtNeworkData_Tick stops it on its first tick.
            /// </summary>
            DispatcherTimer dtNeworkData_ButtonClicked = new DispatcherTimer();
            /// <summary>
            /// Time the address request was sent; network_client_OpenReadCompleted subtracts it
            /// from the completion time to get the ping shown on screen.
            /// </summary>
            DateTime networkData_PingTimerStartDT;

            // GPS
            private enum _dtGpsData_ButtonCommand { Start = 1, Started, Stop, Stopped };
            /// <summary>
            /// Pending GPS action, written by buttonToggleGPS_Tap and read by dtGPSData_Tick, which
            /// moves Start to Started and Stop to Stopped.
            /// </summary>
            _dtGpsData_ButtonCommand dtGpsData_ButtonCommand;
            /// <summary>
            /// One-shot timer that defers starting or stopping the watcher until after the GPS tap
            /// handler returns.
            /// </summary>
            DispatcherTimer dtGpsData_ButtonClicked = new DispatcherTimer();
            /// <summary>
            /// Created on the first GPS tick and reused for every later start and stop.
            /// </summary>
            GeoCoordinateWatcher watcher;
            /// <summary>
            /// The only pushpin on the GPS map: added once at load, then moved and relabelled by
            /// position updates.
            /// </summary>
            Microsoft.Phone.Controls.Maps.Pushpin gpsData_map_pp = new Microsoft.Phone.Controls.Maps.Pushpin();

            // Compass
            private enum _dtCompassData_ButtonCommand { Start = 1, Started, Stop, Stopped };
            /// <summary>
            /// Pending compass action, consumed by dtCompass_Tick; compass_displayData also reads
            /// it to skip drawing while a stop is pending.
            /// </summary>
            _dtCompassData_ButtonCommand dtCompassData_ButtonCommand;
            /// <summary>
            /// One-shot timer that defers the compass start or stop after a tap.
            /// </summary>
            DispatcherTimer dtCompassData_ButtonClicked = new DispatcherTimer();
            /// <summary>
            /// True from a Calibrate event until the calibration button is clicked; while true,
            /// readings update only the calibration text and the heading display is left alone.
            /// </summary>
            Boolean compass_calibrating;
            /// <summary>
            /// Helper accelerometer created on each successful compass start, used only to tell
            /// portrait from flat orientation.
            /// </summary>
            Accelerometer compass_accelerometer;
            /// <summary>
            /// Created on the first compass tick and reused across restarts.
            /// </summary>
            Compass compass;

            // Accelerometer
            private enum _dtAccelerometerData_ButtonCommand { Start = 1, Started, Stop, Stopped };
            /// <summary>
            /// Pending accelerometer action, consumed by dtAccelerometer_Tick and checked by
            /// accelerometer_displayData.
            /// </summary>
            _dtAccelerometerData_ButtonCommand dtAccelerometer_ButtonCommand;
            /// <summary>
            /// One-shot timer that defers the accelerometer start or stop after a tap.
            /// </summary>
            DispatcherTimer dtAccelerometer_ButtonClicked = new DispatcherTimer();
            /// <summary>
            /// Created on the first accelerometer tick and reused across restarts.
            /// </summary>
            Accelerometer accelerometer;

            // Gyroscope
            private enum _dtGyroscopeData_ButtonCommand { Start = 1, Started, Stop, Stopped };
            /// <summary>
            /// One-shot timer that defers the gyroscope start or stop after a tap.
            /// </summary>
            DispatcherTimer dtGyroscope_ButtonClicked = new DispatcherTimer();
            /// <summary>
            /// Pending gyroscope action, consumed by dtGyroscope_ButtonClicked_Tick.
            /// </summary>
            _dtGyroscopeData_ButtonCommand dtGyroscope_ButtonCommand;
            /// <summary>
            /// Running sum of rotation rate times elapsed seconds on each axis, in radians. Only
            /// the timestamp is reset on a restart, so this total continues from where the previous
            /// run left it.
            /// </summary>
            Vector3 gyroscope_cumulativeRotation = Vector3.Zero;
            /// <summary>
            /// Timestamp of the last integrated reading; DateTimeOffset.MinValue means no reading
            /// has arrived since the latest start.
            /// </summary>
            DateTimeOffset gyroscope_lastUpdateTime = DateTimeOffset.MinValue;
            /// <summary>
            /// Created, given its update interval and subscribed to once, on the first start only.
            /// </summary>
            Gyroscope gyroscope;

            // Camera
            private enum _dtCameraData_ButtonCommand { Start = 1, Started, Stop, Stopped };
            /// <summary>
            /// One-shot timer that defers creating or disposing the camera after a tap.
            /// </summary>
            DispatcherTimer dtCamera_ButtonClicked = new DispatcherTimer();
            /// <summary>
            /// Pending camera action, consumed by dtCamera_Tick.
            /// </summary>
            _dtCameraData_ButtonCommand dtCamera_ButtonCommand;
            /// <summary>
            /// A new PhotoCamera is created on each start and disposed on each stop.
            /// </summary>
            PhotoCamera camera;

        #endregion

        // Constructor
        public MainPage()
        {
            // Creates the named XAML elements that every handler here writes to; that is why the
            // Loaded handler is attached only afterwards.
            InitializeComponent();

            // On Load
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        // Funcs
        #region misc

            /// <summary>
            /// function that is run the moment when the mainpage loaded
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            void MainPage_Loaded(object sender, RoutedEventArgs e)
            {
                // GPS Map - Define a location.
                Microsoft.Phone.Controls.Maps.Platform.Location centerLocation = new Microsoft.Phone.Controls.Maps.Platform.Location();
                // Fixed starting coordinates that the map and pushpin show until the watcher
                // reports a real position.
                centerLocation.Latitude = 40.61382919327065;
                centerLocation.Longitude = 22.9722951184921;

                // GPS Map - pp - Set the location of the pushpin.
                gpsData_map_pp.Location = centerLocation;
                // The pin first carries a localized default label; gps_displayData later replaces
                // it with latitude and longitude.
                gpsData_map_pp.Content = LangResources.PanoramaItem_GPS_DefaultLocation;

                // GPS Map - Set a central point on the map.
                gpsData_map.SetView(centerLocation, 17);

                // GPS Map - Add the pushpin to the Children collection of the map.
                gpsData_map.Children.Add(gpsData_map_pp);

                // Device - onload
                DispatcherTimer dtDevice = new DispatcherTimer();
                // The device, culture and media panels are filled once at load through one-shot
                // timers rather than directly. Each Tick handler stops the timer that raised it
                // through its sender, so every timer here fires exactly once.
                dtDevice.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);
                dtDevice.Tick += new EventHandler(dtDevice_Tick);
                dtDevice.Start();

                // Culture - onload
                DispatcherTimer dtCulture = new DispatcherTimer();
                // Same one-shot pattern as the device timer; dtCulture_Tick stops it.
                dtCulture.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);
                dtCulture.Tick += new EventHandler(dtCulture_Tick);
                dtCulture.Start();

                // Media - onload
                DispatcherTimer dtMedia = new DispatcherTimer();
                // Same one-shot pattern; dtMedia_Tick stops it before reading the media player
                // state.
                dtMedia.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);
                dtMedia.Tick += new EventHandler(dtMedia_Tick);
                dtMedia.Start();
            }

        #endregion

        #region dtDeviceData

            /// <summary>
            /// display device data
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void dtDevice_Tick(object sender, EventArgs e)
            {
                // stop the timer
                ((DispatcherTimer)sender).Stop();

                // enable the button
                buttonToggleDevice.IsEnabled = true;

                // device
                deviceData_DeviceManufacturer.Text      = DeviceStatus.DeviceManufacturer;
                // Each value is read fresh on every tick, so tapping the device button refreshes
                // the whole panel.
                deviceData_deviceName.Text              = DeviceStatus.DeviceName;
                deviceData_DeviceFirmwareVersion.Text   = DeviceStatus.DeviceFirmwareVersion;
                deviceData_DeviceHardwareVersion.Text   = DeviceStatus.DeviceHardwareVersion;

                // environment
                var os = Environment.OSVersion;
                // Platform name and version joined by a space, both from Environment.OSVersion.
                deviceData_DeviceOSVersion.Text         = os.Platform.ToString() + " " + os.Version.ToString();
                deviceData_DeviceNETVersion.Text        = Environment.Version.ToString();
                // GetDeviceUniqueID returns null when the property is unavailable, and
                // GetWindowsLiveAnonymousID returns an empty string when no usable ANID exists.
                deviceData_deviceID.Text                = GetDeviceUniqueID();
                deviceData_UserID.Text                  = GetWindowsLiveAnonymousID();

                // memory
                var totalMemory = (double)DeviceStatus.DeviceTotalMemory;
                // The "free" figure is device total memory minus this application's own current
                // usage, not system-wide free memory.
                var currentMemory = (double)DeviceStatus.ApplicationCurrentMemoryUsage;
                var freeMemory = totalMemory - currentMemory;
                // Bytes are shown with group separators and again in megabytes, dividing by
                // 1048576. For example, 536870912 bytes total shows as 536,870,912 bytes and 512
                // MB.
                deviceData_DeviceTotalMemory.Text = totalMemory.ToString("#,###,###") + " " + LangResources.PanoramaItem_Device_MemoryBytes + " (" + (totalMemory / 1048576).ToString("#,###.###") + " " + LangResources.PanoramaItem_Device_MemoryMb + ")";
                deviceData_DeviceFreeMemory.Text = freeMemory.ToString("#,###,###") + " " + LangResources.PanoramaItem_Device_MemoryBytes + " (" + (freeMemory / 1048576).ToString("#,###.###") + " " + LangResources.PanoramaItem_Device_MemoryMb + ")";

                // uptime
                TimeSpan uptime = TimeSpan.FromMilliseconds(System.Environment.TickCount);
                // TickCount is milliseconds since start and is split into parts for the localized
                // pattern. For example, 90061001 ms gives 1 day, 1 hour, 1 minute, 1 second and 1
                // millisecond.
                deviceData_uptime.Text                  = String.Format(LangResources.PanoramaItem_Device_UpTimeResults, uptime.Days, uptime.Hours, uptime.Minutes, uptime.Seconds, uptime.Milliseconds);

                // power source
                deviceData_PowerSource.Text             = DeviceStatus.PowerSource.ToString();

                // resolution
                deviceData_DeviceResolution.Text        = Application.Current.Host.Content.ActualWidth.ToString() + "x" + Application.Current.Host.Content.ActualHeight.ToString();
                // Shows the localized supported or unsupported text rather than a boolean.
                deviceData_MultiResolutionVideo.Text    = MediaCapabilities.IsMultiResolutionVideoSupported ? LangResources.Application_Supported : LangResources.Application_Unsupported;

                // timestamp
                deviceData_timestamp.Text               = DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString();
            }
        #endregion

        #region dtNetworkStatus

            /// <summary>
            /// toggle network info fetching
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleNetwork_Tap(object sender, GestureEventArgs e)
            {
                // disable
                buttonToggleNetwork.IsEnabled = false;

                // defining the timer
                if (dtNeworkData_ButtonClicked.Interval != null) dtNeworkData_ButtonClicked.Tick += new EventHandler(dtNeworkData_Tick);
                // Both network timers feed dtNeworkData_Tick: this one fires once after the
                // generic delay, while dtNeworkData repeats every Timers_NetworkMS.
                dtNeworkData_ButtonClicked.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);
                if (dtNeworkData.Interval != null) dtNeworkData.Tick += new EventHandler(dtNeworkData_Tick);
                // Restarting dtNeworkData on every tap resets its countdown, so the next repeat
                // comes one full interval after the latest tap.
                dtNeworkData.Interval = TimeSpan.FromMilliseconds(Constants.Timers_NetworkMS);
                // Every field shows the fetching text except the timestamp, which gets "" and is
                // cleared; passing "0" there would keep the old timestamp instead.
                network_displayData(LangResources.Application_Fetching, LangResources.Application_Fetching, LangResources.Application_Fetching, LangResources.Application_Fetching, LangResources.Application_Fetching, "");

                // setting the button data
                ((Button)sender).Tag = "1";
                ((Button)sender).Content = LangResources.PanoramaItem_Network_ButtonRefresh;

                // toggle the timer
                dtNeworkData_ButtonClicked.Start();
                // dtNeworkData_Tick stops only the button timer, so dtNeworkData keeps firing and
                // the fetch repeats every Timers_NetworkMS.
                dtNeworkData.Start();
            }

            /// <summary>
            /// execute the dtneworkstatustimer
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void dtNeworkData_Tick(object sender, EventArgs e)
            {
                //stopping the timer
                try { dtNeworkData_ButtonClicked.Stop(); }
                catch { }

                //enabling the button
                buttonToggleNetwork.IsEnabled = true;

                // check if you have connection or not
                if (Microsoft.Phone.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    // ip address
                    WebClient client = new WebClient();
                    // The completion handler detaches itself, and each fetch uses a new WebClient.
                    client.OpenReadCompleted += new OpenReadCompletedEventHandler(network_client_OpenReadCompleted);
                    // Recorded just before the request is sent, so the shown ping covers the
                    // asynchronous round trip up to the completion event.
                    networkData_PingTimerStartDT = DateTime.Now;
                    // Returns at once; the address, host and agent arrive later in
                    // network_client_OpenReadCompleted.
                    client.OpenReadAsync(new Uri(Constants.NetworkDataURL));
                }
                else
                {
                    // With no network the interface field shows the no-internet text, the other
                    // fields are cleared and the timestamp is set. The return also skips the
                    // cellular and Wi-Fi fields, which keep their previous values.
                    network_displayData(LangResources.PanoramaItem_Network_NoInternet, "", "", "", "", DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString());
                    return;
                }

                // cellular and wifi settings
                networkData_cellularoperator.Text = Microsoft.Phone.Net.NetworkInformation.DeviceNetworkInformation.CellularMobileOperator;
                // The cellular and Wi-Fi settings are read only when a network is available and do
                // not wait for the web request.
                networkData_cellulardata.Text = Microsoft.Phone.Net.NetworkInformation.DeviceNetworkInformation.IsCellularDataEnabled ? LangResources.Application_Enabled : LangResources.Application_Disabled;
                networkData_cellularroamingdata.Text = Microsoft.Phone.Net.NetworkInformation.DeviceNetworkInformation.IsCellularDataRoamingEnabled ? LangResources.Application_Enabled : LangResources.Application_Disabled;
                networkData_wifi.Text = Microsoft.Phone.Net.NetworkInformation.DeviceNetworkInformation.IsWiFiEnabled ? LangResources.Application_Enabled : LangResources.Application_Disabled;
            }

            /// <summary>
            /// move all the data onto the arrays to be printed
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void network_client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
            {
                ((WebClient)sender).OpenReadCompleted -= new OpenReadCompletedEventHandler(network_client_OpenReadCompleted);

                // End time is taken before the body is read, so reading and splitting the response
                // is not counted in the ping.
                DateTime pingTimerEndDT = DateTime.Now;

                // The outer catch covers e.Result, which throws when the request failed or was
                // cancelled; both failure paths show the unavailable text with a fresh timestamp.
                try
                {
                    // The reader owns the response stream and closes it when the using block ends.
                    using (StreamReader reader = new StreamReader(e.Result))
                    {
                        try
                        {
                            // The response is expected to hold at least three lines: address, host
                            // and agent, in that order. Extra lines are ignored, and fewer than
                            // three make the indexing throw, which the inner catch turns into the
                            // unavailable text.
                            string[] networkDataStrings = reader.ReadToEnd().Split('\n');

                            // For example, a request sent at time t that completes 350 ms later
                            // gives TotalSeconds 0.35, which is inserted into the localized ping
                            // pattern.
                            TimeSpan ping = pingTimerEndDT - networkData_PingTimerStartDT;
                            // The interface field shows the current network interface type as
                            // text, not anything from the response.
                            network_displayData(Microsoft.Phone.Net.NetworkInformation.NetworkInterface.NetworkInterfaceType.ToString(), networkDataStrings[0], networkDataStrings[1], networkDataStrings[2], String.Format(LangResources.PanoramaItem_Network_PingSeconds, ping.TotalSeconds.ToString()), DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString());
                        }
                        catch { network_displayData(LangResources.PanoramaItem_Network_Unavailable, "", "", "", "", DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString()); }
                    }
                }
                catch
                {
                    network_displayData(LangResources.PanoramaItem_Network_Unavailable, "", "", "", "", DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString());
                }
            }

            /// <summary>
            /// Writes the six network fields. An argument of exactly "0" keeps that field's current
            /// text, and "" clears it, so callers can update some fields while leaving the rest as
            /// they were.
            /// </summary>
            private void network_displayData(String inInterface, String inIP, String inHost, String inAgent, String inPing, String inTimestamp)
            {
                networkData_interface.Text                  = inInterface != "0" ? inInterface : networkData_interface.Text;
                networkData_ip.Text                         = inIP != "0" ? inIP : networkData_ip.Text;
                networkData_host.Text                       = inHost != "0" ? inHost : networkData_host.Text;
                networkData_agent.Text                      = inAgent != "0" ? inAgent : networkData_agent.Text;
                networkData_ping.Text                       = inPing != "0" ? inPing : networkData_ping.Text;
                networkData_timestamp.Text                  = inTimestamp != "0" ? inTimestamp : networkData_timestamp.Text;
            }

        #endregion

        #region dtDeviceUniqueId

            /// <summary>
            /// toggle the device status timer and start the device unique timer
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleDevice_Tap(object sender, GestureEventArgs e)
            {
                // disable
                buttonToggleDevice.IsEnabled = false;
    
                // Device - on tap
                DispatcherTimer dtDevice = new DispatcherTimer();
                // A new timer per tap; dtDevice_Tick enables the button again, so a second tap
                // cannot start while one is pending.
                dtDevice.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);
                dtDevice.Tick += new EventHandler(dtDevice_Tick);
                dtDevice.Start();
            }

        #endregion

        #region dtDeviceUniqueId

            /// <summary>
            /// gets the device unique id as a base64 string
            /// </summary>
            /// <returns>the id or null</returns>

            public static string GetDeviceUniqueID()
            {
                // Stays null when the DeviceUniqueId property cannot be read.
                String uid = null;
                object aid;
                if (DeviceExtendedProperties.TryGetValue("DeviceUniqueId", out aid))
                {
                    // The property value is cast to a byte array and encoded as Base64. For
                    // example, 3 bytes become 4 characters.
                    uid = System.Convert.ToBase64String((byte[])aid);
                }
                return uid;
            }


            /// <summary>
            /// gets the anonymous windows live id
            /// </summary>
            /// <returns>the ANID or an empty string</returns>

            private string GetWindowsLiveAnonymousID()
            {
                // Stays empty when the ANID is missing, null or shorter than 34 characters.
                String aid = String.Empty;
                object val;
                if(UserExtendedProperties.TryGetValue("ANID", out val))
                {
                    if(val != null)
                    {
                        if(val.ToString().Length >= 34)
                        {
                            // Keeps the 32 characters at indices 2 through 33, dropping the first
                            // two and anything after them. A 34-character value therefore loses
                            // only its first two characters.
                            aid = val.ToString().Substring(2, 32);
                        }                        
                    }

                }
                return aid;
            }

            /// <summary>
            /// Same lookup and length rule as GetWindowsLiveAnonymousID, but the whole string is
            /// returned instead of a 32-character slice.
            /// </summary>
            private string GetFullAnonymousID()
            {
                String aid = String.Empty;
                object val;
                if (UserExtendedProperties.TryGetValue("ANID", out val))
                {
                    if (val != null)
                    {
                        if (val.ToString().Length >= 34)
                        {
                            aid = val.ToString();
                        }
                    }

                }
                return aid;
            }

        #endregion

        #region dtGpsData

            /// <summary>
            /// toggle the gps button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleGPS_Tap(object sender, GestureEventArgs e)
            {
                // disable the button
                buttonToggleGPS.IsEnabled = false;

                // defining the timer
                if (dtGpsData_ButtonClicked.Interval != null) dtGpsData_ButtonClicked.Tick += new EventHandler(dtGPSData_Tick);
                // The short delay means the watcher work happens in dtGPSData_Tick after this
                // handler has updated the button.
                dtGpsData_ButtonClicked.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);

                // if tag == 0 - the gps is not running, so we start it
                if ((string)((Button)sender).Tag == "0")
                {
                    // displaying the text
                    gps_displayData(LangResources.Application_Fetching);

                    // setting the button data
                    ((Button)sender).Tag = "1";
                    ((Button)sender).Content = LangResources.PanoramaItem_GPS_Stop;

                    // toggle the timer
                    dtGpsData_ButtonCommand = _dtGpsData_ButtonCommand.Start;
                    // Only the command and the timer are set here; dtGPSData_Tick creates and
                    // starts the watcher.
                    dtGpsData_ButtonClicked.Start();
                }
                // stopping
                else
                {
                    // setting the button data
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_GPS_Start;

                    // toggle the timer
                    dtGpsData_ButtonCommand = _dtGpsData_ButtonCommand.Stop;
                    // The button flips to its start state at once, but the watcher keeps running
                    // until dtGPSData_Tick handles Stop.
                    dtGpsData_ButtonClicked.Start();
                }
            }

            /// <summary>
            /// start or stop the gps watcher
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void dtGPSData_Tick(object sender, EventArgs e)
            {
                // stopping the timer
                try { dtGpsData_ButtonClicked.Stop(); }
                catch { }

                // initialiaze
                if (watcher == null) watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.High);

                //enabling the button
                buttonToggleGPS.IsEnabled = true;

                // play
                if (dtGpsData_ButtonCommand == _dtGpsData_ButtonCommand.Start)
                {
                    // Setting Started before the Stop check below means a single tick never runs
                    // both branches.
                    dtGpsData_ButtonCommand = _dtGpsData_ButtonCommand.Started;
                    gps_displayData(LangResources.PanoramaItem_GPS_Starting);
                    // Position events fire only after the device moves at least 20 metres from the
                    // last reported position.
                    watcher.MovementThreshold = 20;
                    // The handlers are attached on each start and removed on each stop, so one run
                    // holds a single subscription.
                    watcher.StatusChanged += new EventHandler<GeoPositionStatusChangedEventArgs>(watcher_StatusChanged);
                    watcher.PositionChanged += new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(watcher_PositionChanged);
                    watcher.Start();
                }

                // stop
                if (dtGpsData_ButtonCommand == _dtGpsData_ButtonCommand.Stop)
                {
                    // Stopped is set first, so the stopped text is shown even if unsubscribing or
                    // stopping throws.
                    dtGpsData_ButtonCommand = _dtGpsData_ButtonCommand.Stopped;
                    gps_displayData(LangResources.PanoramaItem_GPS_Stopped);
                    try
                    {
                        // Removing a newly created delegate works because delegates compare equal
                        // by target and method.
                        watcher.StatusChanged -= new EventHandler<GeoPositionStatusChangedEventArgs>(watcher_StatusChanged);
                        watcher.PositionChanged -= new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(watcher_PositionChanged);
                        // The watcher object is kept and reused by the next start.
                        watcher.Stop();
                    }
                    catch { }
                }
            }

            /// <summary>
            /// Function that is run when an event happens
            /// </summary>
            private void watcher_StatusChanged(Object sender, GeoPositionStatusChangedEventArgs e)
            {
                // The waiting text stays if the status matches none of the cases below.
                String status = LangResources.PanoramaItem_GPS_Status_Waiting;

                // Determine the current state of the location data.
                switch(e.Status)
                {
                    // Location services are switched off or not available, shown with the
                    // unsupported text.
                    case GeoPositionStatus.Disabled:
                        // Location is turned off.
                        status = LangResources.PanoramaItem_GPS_Status_Unsupported;
                        break;
                    case GeoPositionStatus.Initializing:
                        // Location data is initializing.
                        status = LangResources.PanoramaItem_GPS_Status_Initialiazing;
                        break;
                    case GeoPositionStatus.NoData:
                        // Location is unavailable.
                        status = LangResources.PanoramaItem_GPS_Status_Unavailable;
                        break;
                    case GeoPositionStatus.Ready:
                        // Location data is available.
                        status = LangResources.PanoramaItem_GPS_Status_Receiving;
                        break;
                }

                // Only the status text changes; the one-argument overload keeps every other GPS
                // field.
                gps_displayData(status);
            }

            /// <summary>
            /// Function that is run when an event happens
            /// </summary>
            private void watcher_PositionChanged(Object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
            {
                // The first argument "0" leaves the status text as it is. Course, speed and both
                // accuracies show "-" when the watcher reports NaN for them. The patterns drop
                // trailing zeros, so a latitude of 40.5 shows as "40.5".
                gps_displayData(
                    "0",
                    e.Position.Location.Latitude.ToString("0.#############"),
                    e.Position.Location.Longitude.ToString("0.#############"),
                    e.Position.Location.Altitude.ToString("0.####"),
                    double.IsNaN(e.Position.Location.Course) ? "-" : e.Position.Location.Course.ToString("0.####"),
                    double.IsNaN(e.Position.Location.Speed) ? "-" : e.Position.Location.Speed.ToString("0.####"),
                    double.IsNaN(e.Position.Location.HorizontalAccuracy) ? "-" : e.Position.Location.HorizontalAccuracy.ToString("0.####"),
                    double.IsNaN(e.Position.Location.VerticalAccuracy) ? "-" : e.Position.Location.VerticalAccuracy.ToString("0.####"),
                    DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString()
                );

                // map pin
                gpsData_map.LocationToViewportPoint(e.Position.Location);
                // A map Location is built from latitude and longitude only; altitude is not passed
                // to the map.
                Microsoft.Phone.Controls.Maps.Platform.Location centerLocation = new Microsoft.Phone.Controls.Maps.Platform.Location();
                centerLocation.Latitude = e.Position.Location.Latitude;
                centerLocation.Longitude = e.Position.Location.Longitude;
                // Zoom 14 is used while tracking, against zoom 17 for the default view at load.
                gpsData_map.SetView(centerLocation, 14);
                // Moves the shared pushpin; its label was already set to the new coordinates by
                // gps_displayData above.
                gpsData_map_pp.Location = centerLocation;
            }

            /// <summary>
            /// Passes "0" for every other field, so only the status text changes.
            /// </summary>
            private void gps_displayData(String inStatus) { gps_displayData(inStatus, "0", "0", "0", "0", "0", "0", "0", "0"); }

            /// <summary>
            /// Writes the nine GPS fields. An argument of exactly "0" keeps that field's current
            /// text.
            /// </summary>
            private void gps_displayData(String status, String inLatitude, String inLongtitude, String inAltitude, String inDirection, String inSpeed, String inHorizontal, String inVertical, String inTimestamp)
            {
                gpsData_status.Text                         = status != "0" ? status : gpsData_status.Text;
                gpsData_latitude.Text                       = inLatitude != "0" ? inLatitude : gpsData_latitude.Text;
                gpsData_longitude.Text                      = inLongtitude != "0" ? inLongtitude : gpsData_longitude.Text;
                gpsData_altitude.Text                       = inAltitude != "0" ? inAltitude : gpsData_altitude.Text;
                gpsData_heading.Text                        = inDirection != "0" ? inDirection : gpsData_heading.Text;
                gpsData_speed.Text                          = inSpeed != "0" ? inSpeed : gpsData_speed.Text;
                gpsData_horizontal.Text                     = inHorizontal != "0" ? inHorizontal : gpsData_horizontal.Text;
                gpsData_vertical.Text                       = inVertical != "0" ? inVertical : gpsData_vertical.Text;
                gpsData_timestamp.Text                      = inTimestamp != "0" ? inTimestamp : gpsData_timestamp.Text;
                                
                // The pin is relabelled with latitude and longitude on two lines only when both
                // are supplied, so status-only updates leave the label alone.
                if(inLatitude != "0" && inLongtitude != "0") gpsData_map_pp.Content = inLatitude + Environment.NewLine + inLongtitude;
            }

        #endregion

        #region dtCompassData
            
            /// <summary>
            /// toggle the compass button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleCompass_Tap(object sender, GestureEventArgs e)
            {
                // disable the button
                buttonToggleCompass.IsEnabled = false;

                // Stop if not supported
                if (!Compass.IsSupported)
                {
                    // An unsupported compass disables its button for good: the button is not
                    // enabled here and no timer is started to enable it.
                    compassData_status.Text = LangResources.PanoramaItem_Compass_Status_Unsupported;
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_Compass_Button_Unsupported;
                    ((Button)sender).IsEnabled = false;
                    // Returns before a timer is set up, so dtCompass_Tick never runs on such a
                    // device.
                    return;
                }

                // defining the timer
                if (dtCompassData_ButtonClicked.Interval != null) dtCompassData_ButtonClicked.Tick += new EventHandler(dtCompass_Tick);
                // The short delay defers sensor work to dtCompass_Tick.
                dtCompassData_ButtonClicked.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);

                // if tag == 0 - the compass is not running, so we start it
                if ((string)((Button)sender).Tag == "0")
                {
                    // setting the button data
                    ((Button)sender).Tag = "1";
                    ((Button)sender).Content = LangResources.PanoramaItem_Compass_Button_Stop;

                    // toggle the timer
                    dtCompassData_ButtonCommand = _dtCompassData_ButtonCommand.Start;
                    // The compass starts in dtCompass_Tick, not here.
                    dtCompassData_ButtonClicked.Start();
                }
                // stopping
                else
                {
                    // setting the button data
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_Compass_Button;

                    // toggle the timer
                    dtCompassData_ButtonCommand = _dtCompassData_ButtonCommand.Stop;
                    // Until the tick runs, the command is Stop, and compass_displayData skips
                    // heading updates.
                    dtCompassData_ButtonClicked.Start();
                }
            }

            /// <summary>
            /// initialize the compass, and start it
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void dtCompass_Tick(object sender, EventArgs e)
            {
                // stopping the timer
                try { dtCompassData_ButtonClicked.Stop(); }
                catch { }

                // initialiaze
                if (compass == null) compass = new Compass();

                // Enable the button
                buttonToggleCompass.IsEnabled = true;

                // Start is handled before the Stop check and is replaced by Started first, so the
                // Stop branch cannot also run on the same tick.
                if (dtCompassData_ButtonCommand == _dtCompassData_ButtonCommand.Start)
                {
                    dtCompassData_ButtonCommand = _dtCompassData_ButtonCommand.Started;
                    // Asks for a reading every 20 milliseconds.
                    compass.TimeBetweenUpdates = TimeSpan.FromMilliseconds(20);
                    // The reading and calibration handlers are attached on each start.
                    compass.CurrentValueChanged += new EventHandler<SensorReadingEventArgs<CompassReading>>(compass_CurrentValueChanged);
                    compass.Calibrate += new EventHandler<CalibrationEventArgs>(compass_Calibrate);
                    try
                    {
                        compassData_status.Text = LangResources.PanoramaItem_Compass_Starting;
                        // Start throws InvalidOperationException when the sensor cannot start; the
                        // catch then shows the unable text, and the helper accelerometer below is
                        // not created.
                        compass.Start();

                        // Determine which mode we're in by monitoring the accelerometer
                        compass_accelerometer = new Accelerometer();
                        compass_accelerometer.CurrentValueChanged += new EventHandler<SensorReadingEventArgs<AccelerometerReading>>(compass_accelerometer_CurrentValueChanged);
                        compass_accelerometer.Start();
                    }
                    catch (InvalidOperationException)
                    {
                        // The command stays Started, so the button shows its stop text even though
                        // no readings will arrive.
                        compassData_status.Text = LangResources.PanoramaItem_Compass_Unable;
                    }
                }

                if (dtCompassData_ButtonCommand == _dtCompassData_ButtonCommand.Stop)
                {
                    dtCompassData_ButtonCommand = _dtCompassData_ButtonCommand.Stopped;
                    // Both the compass and its helper accelerometer are stopped. The helper exists
                    // only once a start has succeeded. The overlay flag keeps its value.
                    compass.Stop();
                    if (compass_accelerometer != null) compass_accelerometer.Stop();
                    compassData_status.Text = LangResources.PanoramaItem_Compass_Stopped;
                }
            }

            /// <summary>
            /// The panel is shown through the dispatcher because the handler may run off the UI
            /// thread; the flag is set at once, so the next reading already goes to the calibration
            /// text.
            /// </summary>
            void compass_Calibrate(object sender, CalibrationEventArgs e)
            {
                this.Dispatcher.BeginInvoke(delegate() { calibrationStackPanel.Visibility = Visibility.Visible; });
                compass_calibrating = true;
                
            }

            /// <summary>
            /// Runs on the UI thread, so the panel is hidden directly; clearing the flag sends
            /// later readings back to the heading display.
            /// </summary>
            void calibrationButton_Click(object sender, RoutedEventArgs e)
            {
                calibrationStackPanel.Visibility = Visibility.Collapsed;
                compass_calibrating = false;
            }

            /// <summary>
            /// The accuracy is passed as an absolute value, so the calibration threshold compares a
            /// non-negative number.
            /// </summary>
            private void compass_CurrentValueChanged(object sender, SensorReadingEventArgs<CompassReading> e)
            {
                // IsDataValid is read from the compass object when the event fires, not from the
                // reading.
                compass_displayData(
                    compass.IsDataValid,
                    e.SensorReading.TrueHeading,
                    e.SensorReading.MagneticHeading,
                    Math.Abs(e.SensorReading.HeadingAccuracy),
                    e.SensorReading.MagnetometerReading
                );
            }

            /// <summary>
            /// Routes one compass reading to the calibration text or to the heading display,
            /// depending on compass_calibrating.
            /// </summary>
            void compass_displayData(bool isDataValid, double trueHeading, double magneticHeading, double headingAccuracy, Vector3 rawMagnetometerData)
            {
                if (compass_calibrating)
                {
                    // An accuracy of 10 or less counts as calibrated. For example, 7.5 shows the
                    // complete text in green, while 12.3 shows "12.3" in red.
                    if (headingAccuracy <= 10)
                    {
                        // Calibrated
                        this.Dispatcher.BeginInvoke(() =>
                        {
                            this.calibrationTextBlock.Foreground = new SolidColorBrush(Colors.Green);
                            this.calibrationTextBlock.Text = LangResources.PanoramaItem_Compass_Calibration_Complete;
                        });
                    }
                    else
                    {
                        // Not calbrated
                        this.Dispatcher.BeginInvoke(() =>
                        {
                            this.calibrationTextBlock.Foreground = new SolidColorBrush(Colors.Red);
                            this.calibrationTextBlock.Text = headingAccuracy.ToString("0.0");
                        });
                    }
                }
                else
                {
                    // Readings are drawn only while data is valid and no stop is pending between
                    // the tap and its timer tick.
                    if (isDataValid && dtCompassData_ButtonCommand != _dtCompassData_ButtonCommand.Stop)
                    {
                        // The calculated magnetic and true heading values
                        this.Dispatcher.BeginInvoke(() =>
                        {
                            // status
                            compassData_status.Text = LangResources.PanoramaItem_Compass_Status_Receiving;

                            // heading
                            this.compassData_heading_magnetic.Text = magneticHeading.ToString("0.##");
                            // Headings are shown with up to two decimals, trailing zeros dropped.
                            this.compassData_heading_true.Text = trueHeading.ToString("0.##");
                            this.compassData_accuracy.Text = headingAccuracy.ToString("0.##");

                            // heading vis
                            // the length of the lines in the visualization
                            double visLineLength = this.headingGrid.ActualWidth / 2;
                            // The line starts at the grid's centre, half its width across and half
                            // its height down, and its length is half the height. The end is
                            // placed at centre x minus length times sin(heading), and centre y
                            // minus length times cos(heading). For a 400 by 200 grid, heading 0
                            // ends at (200, 0), straight up, and heading 90 ends at (100, 100), to
                            // the left.
                            double visLineLengthHalf = this.headingGrid.ActualHeight / 2;
                            this.magneticLine.X2 = visLineLength - visLineLengthHalf * Math.Sin(MathHelper.ToRadians((float)magneticHeading));
                            this.magneticLine.Y2 = visLineLengthHalf - visLineLengthHalf * Math.Cos(MathHelper.ToRadians((float)magneticHeading));
                            this.trueLine.X2 = visLineLength - visLineLengthHalf * Math.Sin(MathHelper.ToRadians((float)trueHeading));
                            this.trueLine.Y2 = visLineLengthHalf - visLineLengthHalf * Math.Cos(MathHelper.ToRadians((float)trueHeading));

                            // raw data text
                            this.compassData_xTextBlock.Text = rawMagnetometerData.X.ToString("0.##");
                            this.compassData_yTextBlock.Text = rawMagnetometerData.Y.ToString("0.##");
                            this.compassData_zTextBlock.Text = rawMagnetometerData.Z.ToString("0.##");

                            // raw data vis
                            this.compassData_xLine.X2 = this.compassData_xLine.X1 + rawMagnetometerData.X * 4;
                            // Each raw axis line is drawn from its fixed start X1, four pixels per
                            // unit. For example, X = 25 ends 100 pixels to the right, and a
                            // negative value extends left.
                            this.compassData_yLine.X2 = this.compassData_yLine.X1 + rawMagnetometerData.Y * 4;
                            this.compassData_zLine.X2 = this.compassData_zLine.X1 + rawMagnetometerData.Z * 4;
                        });
                    }
                }
            }

            void compass_accelerometer_CurrentValueChanged(object sender, SensorReadingEventArgs<AccelerometerReading> e)
            {
                // Acceleration in g, read on the sensor's callback, before anything is sent to the
                // UI thread.
                Vector3 accelerometerData = e.SensorReading.Acceleration;

                // math stuff to determine if the user is holding the phone landscape, or portrait
                // z
                bool isCompassUsingNegativeZAxis = false;
                // The limits are cos 45° (about 0.707) and sin 315° (about -0.707). Upright
                // portrait, about (0, -1, 0), passes both tests and shows portrait. Lying flat,
                // about (0, 0, -1), fails the Z test and shows flat.
                if ((Math.Abs(accelerometerData.Z) < Math.Cos(45 * Math.PI / 180)) && (accelerometerData.Y < Math.Sin(315 * Math.PI / 180)))
                {
                    isCompassUsingNegativeZAxis = true;
                }

                this.Dispatcher.BeginInvoke(() =>
                {
                    // Only the orientation text changes; the heading calculation does not use this
                    // result.
                    this.compassData_orientation.Text = isCompassUsingNegativeZAxis?LangResources.PanoramaItem_Compass_Mode_Portait:LangResources.PanoramaItem_Compass_Mode_Flat;
                });
            }

        #endregion

        #region dtAccelerometerData

            /// <summary>
            /// toggle the accelerometer button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleAccelerometer_Tap(object sender, GestureEventArgs e)
            {
                // disable the button
                buttonToggleAccelerometer.IsEnabled = false;

                // Stop if not supported
                if (!Accelerometer.IsSupported)
                {
                    // An unsupported accelerometer disables its button for good, since no timer
                    // runs to enable it.
                    accelometerData_status.Text = LangResources.PanoramaItem_Accelerator_Unsupported;
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_Accelerator_Button_Unsupported;
                    ((Button)sender).IsEnabled = false;
                    // Returns before the timer is configured, so dtAccelerometer_Tick is never
                    // reached.
                    return;
                }

                // defining the timer
                if (dtAccelerometer_ButtonClicked.Interval != null) dtAccelerometer_ButtonClicked.Tick += new EventHandler(dtAccelerometer_Tick);
                // The short delay defers sensor work to dtAccelerometer_Tick.
                dtAccelerometer_ButtonClicked.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);

                // if tag == 0 - the accelerometer is not running, so we start it
                if ((string)((Button)sender).Tag == "0")
                {
                    // setting the button data
                    ((Button)sender).Tag = "1";
                    ((Button)sender).Content = LangResources.PanoramaItem_Accelerator_Button_Stop;

                    // toggle the timer
                    dtAccelerometer_ButtonCommand = _dtAccelerometerData_ButtonCommand.Start;
                    // The accelerometer starts in dtAccelerometer_Tick, not here.
                    dtAccelerometer_ButtonClicked.Start();
                }
                // stopping
                else
                {
                    // setting the button data
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_Accelerator_Button;

                    // toggle the timer
                    dtAccelerometer_ButtonCommand = _dtAccelerometerData_ButtonCommand.Stop;
                    // Until the tick runs, the command is Stop, and accelerometer_displayData
                    // ignores new readings.
                    dtAccelerometer_ButtonClicked.Start();
                }
            }

            /// <summary>
            /// initialize the accelerometer, and start it
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void dtAccelerometer_Tick(object sender, EventArgs e)
            {
                // stopping the timer
                try { dtAccelerometer_ButtonClicked.Stop(); }
                catch { }

                // initialiaze
                if (accelerometer == null) accelerometer = new Accelerometer();

                // Enable the button
                buttonToggleAccelerometer.IsEnabled = true;

                // Start is handled before the Stop check and is replaced by Started, so a single
                // tick never runs both branches.
                if (dtAccelerometer_ButtonCommand == _dtAccelerometerData_ButtonCommand.Start)
                {
                    dtAccelerometer_ButtonCommand = _dtAccelerometerData_ButtonCommand.Started;
                    // Asks for a reading every 20 milliseconds.
                    accelerometer.TimeBetweenUpdates = TimeSpan.FromMilliseconds(20);
                    // The reading handler is attached on each start.
                    accelerometer.CurrentValueChanged += new EventHandler<SensorReadingEventArgs<AccelerometerReading>>(accelerometer_CurrentValueChanged);

                    accelometerData_status.Text = LangResources.PanoramaItem_Accelerator_Status_Starting;
                    // The unable text replaces the starting text when Start throws
                    // InvalidOperationException; the command stays Started.
                    try { accelerometer.Start(); }
                    catch (InvalidOperationException) { accelometerData_status.Text = LangResources.PanoramaItem_Accelerator_Status_Unable; }
                }

                // Stop reaches this branch only after a start tick, which creates the sensor
                // object if it does not exist yet.
                if (dtAccelerometer_ButtonCommand == _dtAccelerometerData_ButtonCommand.Stop)
                {
                    dtAccelerometer_ButtonCommand = _dtAccelerometerData_ButtonCommand.Stopped;
                    // The sensor object is kept for the next start.
                    accelerometer.Stop();
                    accelometerData_status.Text = LangResources.PanoramaItem_Accelerator_Status_Stopped;
                }
            }

            /// <summary>
            /// IsDataValid is read from the accelerometer object when the event fires.
            /// </summary>
            private void accelerometer_CurrentValueChanged(object sender, SensorReadingEventArgs<AccelerometerReading> e)
            {
                accelerometer_displayData(
                    accelerometer.IsDataValid,
                    e.SensorReading.Acceleration.X,
                    e.SensorReading.Acceleration.Y,
                    e.SensorReading.Acceleration.Z
                );
            }

            void accelerometer_displayData(bool isDataValid, double x, double y, double z)
            {
                // Readings are drawn only while data is valid and no stop is pending between the
                // tap and its tick.
                if (isDataValid && dtAccelerometer_ButtonCommand != _dtAccelerometerData_ButtonCommand.Stop)
                {
                    // The acceleration values
                    this.Dispatcher.BeginInvoke(() =>
                    {
                        // status
                        accelometerData_status.Text = LangResources.PanoramaItem_Accelerator_Status_Receiving;

                        // raw data text
                        this.accelometerData_xTextBlock.Text = "X: " + x.ToString("0.###");
                        // Each axis in g with up to three decimals, prefixed with its letter.
                        this.accelometerData_yTextBlock.Text = "Y: " + y.ToString("0.###");
                        this.accelometerData_zTextBlock.Text = "Z: " + z.ToString("0.###");

                        // raw data vis
                        this.accelometerData_xLine.X2 = this.accelometerData_xLine.X1 + x * 100;
                        // X extends right and Y extends up, 100 pixels per g. Y is subtracted
                        // because screen Y grows downward.
                        this.accelometerData_yLine.Y2 = this.accelometerData_yLine.Y1 - y * 100;

                        // z
                        this.accelometerData_zLine.X2 = this.accelometerData_zLine.X1 - (z + 1) * 50;
                        // Z is drawn as a diagonal down and to the left whose length grows with z
                        // + 1. At z = -1 the line has no length; at z = 0 it ends 50 pixels left
                        // and 50 down; at z = 1, 100 and 100.
                        this.accelometerData_zLine.Y2 = this.accelometerData_zLine.Y1 + (z + 1) * 50;
                    });
                }
            }

        #endregion

        #region dtGyroscopData

            /// <summary>
            /// toggle the gyroscope button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleGyroscope_Tap(object sender, GestureEventArgs e)
            {
                // disable the button
                buttonToggleGyroscope.IsEnabled = false;

                // Stop if not supported
                if (!Gyroscope.IsSupported)
                {
                    // An unsupported gyroscope disables its button for good, since no timer runs
                    // to enable it.
                    gyroscopeData_status.Text = LangResources.PanoramaItem_Gyroscope_Unsupported;
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_Gyroscope_Button_Unsupported;
                    ((Button)sender).IsEnabled = false;
                    // Returns before the timer is configured, so dtGyroscope_ButtonClicked_Tick is
                    // never reached.
                    return;
                }

                // defining the timer
                if (dtGyroscope_ButtonClicked.Interval != null) dtGyroscope_ButtonClicked.Tick += new EventHandler(dtGyroscope_ButtonClicked_Tick);
                // The short delay defers sensor work to dtGyroscope_ButtonClicked_Tick.
                dtGyroscope_ButtonClicked.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);

                // if tag == 0 - the gyroscope is not running, so we start it
                if ((string)((Button)sender).Tag == "0")
                {
                    // setting the button data
                    ((Button)sender).Tag = "1";
                    ((Button)sender).Content = LangResources.PanoramaItem_Gyroscope_Button_Stop;

                    // toggle the timer
                    dtGyroscope_ButtonCommand = _dtGyroscopeData_ButtonCommand.Start;
                    // The gyroscope is created and started in the tick handler, not here.
                    dtGyroscope_ButtonClicked.Start();
                }
                // stopping
                else
                {
                    // setting the button data
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_Gyroscope_Button;

                    // toggle the timer
                    dtGyroscope_ButtonCommand = _dtGyroscopeData_ButtonCommand.Stop;
                    // The gyroscope keeps running until the tick handles Stop.
                    dtGyroscope_ButtonClicked.Start();
                }
            }

            /// <summary>
            /// initialize the gyroscope, and start it
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            void dtGyroscope_ButtonClicked_Tick(object sender, EventArgs e)
            {
                // stopping the timer
                try { dtGyroscope_ButtonClicked.Stop(); }
                catch { }

                // Enable the button
                buttonToggleGyroscope.IsEnabled = true;

                // Start is handled before the Stop check and is replaced by Started, so a single
                // tick never runs both branches.
                if (dtGyroscope_ButtonCommand == _dtGyroscopeData_ButtonCommand.Start)
                {
                    dtGyroscope_ButtonCommand = _dtGyroscopeData_ButtonCommand.Started;
                    // Creation, interval and subscription happen only once, so later restarts
                    // reuse the same single handler.
                    if (gyroscope == null)
                    {
                        gyroscope = new Gyroscope();
                        // Asks for a reading every 20 milliseconds.
                        gyroscope.TimeBetweenUpdates = TimeSpan.FromMilliseconds(20);
                        gyroscope.CurrentValueChanged += new EventHandler<SensorReadingEventArgs<GyroscopeReading>>(gyroscope_CurrentValueChanged);
                    }
                    // A reading after a restart must not be integrated over the stopped interval.
                    gyroscope_lastUpdateTime = DateTimeOffset.MinValue;
                    try
                    {
                        gyroscopeData_status.Text = LangResources.PanoramaItem_Gyroscope_Status_Starting;
                        // Start throws InvalidOperationException when the sensor cannot start; the
                        // catch below shows the unable text.
                        gyroscope.Start();
                    }
                    catch (InvalidOperationException)
                    {
                        gyroscopeData_status.Text = LangResources.PanoramaItem_Gyroscope_Status_Unable;
                    }
                }

                // The Stop branch can run before any start has created the gyroscope; the try
                // around Stop keeps a failure there from escaping.
                if (dtGyroscope_ButtonCommand == _dtGyroscopeData_ButtonCommand.Stop)
                {
                    dtGyroscope_ButtonCommand = _dtGyroscopeData_ButtonCommand.Stopped;
                    try { gyroscope.Stop(); }
                    catch { }
                    // The status is set even if Stop threw.
                    gyroscopeData_status.Text = LangResources.PanoramaItem_Gyroscope_Status_Stopped;
                }
            }

            /// <summary>
            /// Integrates each valid gyroscope reading into gyroscope_cumulativeRotation and queues
            /// the screen updates on the UI thread.
            /// </summary>
            void gyroscope_CurrentValueChanged(object sender, SensorReadingEventArgs<GyroscopeReading> e)
            {
                // Invalid readings are dropped without advancing the timestamp, so the next valid
                // reading is integrated over the whole gap.
                if (!gyroscope.IsDataValid)
                {
                    return;
                }

                // The first valid reading after each start only records its timestamp, because
                // there is no earlier reading to measure an interval from. Integration starts with
                // the second reading. Until then the cumulative rotation keeps its value and
                // nothing on screen changes.
                if (gyroscope_lastUpdateTime.Equals(DateTimeOffset.MinValue))
                {
                    // The sensor's own timestamp is used rather than the wall clock, so the
                    // intervals follow when readings were taken.
                    gyroscope_lastUpdateTime = e.SensorReading.Timestamp;
                    return;
                }

                // calculate the current rotation rates and cumulative rotation on each axis
                Vector3 currentRotationRate = e.SensorReading.RotationRate;

                // The interval between this reading and the last integrated one.
                TimeSpan timespan = e.SensorReading.Timestamp - gyroscope_lastUpdateTime;

                // Rate in radians per second times elapsed seconds gives the angle turned. For
                // example, 0.5 rad/s on Z over 0.02 s adds 0.01 rad, about 0.57 degrees.
                gyroscope_cumulativeRotation = gyroscope_cumulativeRotation + (currentRotationRate * (float)timespan.TotalSeconds);
                // This reading becomes the start of the next interval.
                gyroscope_lastUpdateTime = e.SensorReading.Timestamp;

                // show data
                // status
                this.Dispatcher.BeginInvoke(() =>
                {
                    // The status changes to receiving only after a reading has actually been
                    // integrated.
                    gyroscopeData_status.Text = LangResources.PanoramaItem_Gyroscope_Status_Receiving;
                });

                // current reading
                this.Dispatcher.BeginInvoke(() =>
                {
                    // Current rates in radians per second, with up to three decimals.
                    gyroscopeData_currentX.Text = currentRotationRate.X.ToString("0.###");
                    gyroscopeData_currentY.Text = currentRotationRate.Y.ToString("0.###");
                    gyroscopeData_currentZ.Text = currentRotationRate.Z.ToString("0.###");
                });

                // cumulative data
                this.Dispatcher.BeginInvoke(() =>
                {
                   // Cumulative angles are converted to degrees for display. For example, 1.5708
                   // rad shows as 90.00. The field is read when the queued action runs, so it
                   // shows the total at that moment.
                   gyroscopeData_cumulativeX.Text = MathHelper.ToDegrees(gyroscope_cumulativeRotation.X).ToString("0.00");
                   gyroscopeData_cumulativeY.Text = MathHelper.ToDegrees(gyroscope_cumulativeRotation.Y).ToString("0.00");
                   gyroscopeData_cumulativeZ.Text = MathHelper.ToDegrees(gyroscope_cumulativeRotation.Z).ToString("0.00");
                });


                // current reading vis + cumulative data + orientation
                this.Dispatcher.BeginInvoke(() =>
                {
                    // coordinates of the middle
                    double gyroX = gyroscopeData_cumulativeGrid.ActualWidth / 2;
                    // The centre of the cumulative grid; half the height is also the length of the
                    // dial lines below.
                    double gyroY = gyroscopeData_cumulativeGrid.ActualHeight / 2;

                    // this update the current reading vis state
                    gyroscopeData_currentXLine.X2 = gyroX + currentRotationRate.X * 100;
                    // Each current-rate line starts at the centre and extends 100 pixels per
                    // rad/s, right for positive rates and left for negative.
                    gyroscopeData_currentYLine.X2 = gyroX + currentRotationRate.Y * 100;
                    gyroscopeData_currentZLine.X2 = gyroX + currentRotationRate.Z * 100;

                    // this updates the cumulative data vis state
                    gyroscopeData_cumulativeXLine.X2 = gyroX - gyroY * Math.Sin(gyroscope_cumulativeRotation.X);
                    // The cumulative X angle in radians sets the line end, using the same dial
                    // formula as the compass: 0 points straight up, and a quarter turn points
                    // left.
                    gyroscopeData_cumulativeXLine.Y2 = gyroY - gyroY * Math.Cos(gyroscope_cumulativeRotation.X);

                    // Same dial formula for the Y axis.
                    gyroscopeData_cumulativeYLine.X2 = gyroX - gyroY * Math.Sin(gyroscope_cumulativeRotation.Y);
                    gyroscopeData_cumulativeYLine.Y2 = gyroY - gyroY * Math.Cos(gyroscope_cumulativeRotation.Y);

                    // Same dial formula for the Z axis.
                    gyroscopeData_cumulativeZLine.X2 = gyroX - gyroY * Math.Sin(gyroscope_cumulativeRotation.Z);
                    gyroscopeData_cumulativeZLine.Y2 = gyroY - gyroY * Math.Cos(gyroscope_cumulativeRotation.Z);
                });
            }

        #endregion

        #region dtCultureData

            /// <summary>
            /// toggle the culturedata button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleCulture_Tap(object sender, GestureEventArgs e)
            {
                // disable the button
                buttonToggleCulture.IsEnabled = false;

                // run the function
                DispatcherTimer dtCulture = new DispatcherTimer();
                // A new one-shot timer per tap; dtCulture_Tick stops it and enables the button
                // again.
                dtCulture.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);
                dtCulture.Tick += new EventHandler(dtCulture_Tick);
                dtCulture.Start();
            }

            /// <summary>
            /// execute the culturedata button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void dtCulture_Tick(object sender, EventArgs e)
            {
                // stopping the timer
                try { ((DispatcherTimer)sender).Stop(); }
                catch { }

                // dateTimeFormat
                cultureData_name.Text                   = CultureInfo.CurrentCulture.DisplayName + ", " + CultureInfo.CurrentCulture.Name + ", " + CultureInfo.CurrentCulture.NativeName;
                // The name arrays are joined with ", " into one line per field.
                cultureData_shortday.Text               = String.Join(", ", CultureInfo.CurrentCulture.DateTimeFormat.ShortestDayNames);
                cultureData_abbreviatedday.Text         = String.Join(", ", CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames);
                cultureData_fullday.Text                = String.Join(", ", CultureInfo.CurrentCulture.DateTimeFormat.DayNames);
                cultureData_abbreviatedmonth.Text       = String.Join(", ", CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames);
                cultureData_fullmonth.Text              = String.Join(", ", CultureInfo.CurrentCulture.DateTimeFormat.MonthNames);
                // AM and PM designators, comma-separated.
                cultureData_designators.Text            = CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator + ", " + CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator;
                cultureData_patternFullDateTime.Text    = CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern;
                cultureData_patternLongDate.Text        = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
                cultureData_patternLongTime.Text        = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                cultureData_patternShortDate.Text       = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                cultureData_patternShortTime.Text       = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                cultureData_patternYearMonth.Text       = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern;
                cultureData_patternMonthDay.Text        = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;

                // numberFormat
                cultureData_CurrencyGroupSeparator.Text         = CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator;
                cultureData_CurrencyDecimalSeparator.Text       = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
                // Digit counts are integers and are converted to text.
                cultureData_CurrencyDecimalDigits.Text          = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits.ToString();
                cultureData_CurrencySymbol.Text                 = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
                cultureData_NumberGroupSeparator.Text           = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
                cultureData_NumberDecimalSeparator.Text         = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                cultureDataNumber_DecimalDigits.Text            = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits.ToString();
                cultureData_PercentGroupSeparator.Text          = CultureInfo.CurrentCulture.NumberFormat.PercentGroupSeparator;
                cultureData_PercentDecimalSeparator.Text        = CultureInfo.CurrentCulture.NumberFormat.PercentDecimalSeparator;
                cultureData_PercentDigits.Text                  = CultureInfo.CurrentCulture.NumberFormat.PercentDecimalDigits.ToString();
                cultureData_PercentSymbol.Text                  = CultureInfo.CurrentCulture.NumberFormat.PercentSymbol;
                // Every value comes from CultureInfo.CurrentCulture at the time of the tick, so a
                // culture change shows after the next tap.
                cultureData_PerMilleSymbol.Text                 = CultureInfo.CurrentCulture.NumberFormat.PerMilleSymbol;

                // timestamp
                cultureData_timestamp.Text              = DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString();

                // enable the button
                buttonToggleCulture.IsEnabled = true;
            }
        #endregion

        #region dtMediaData

            /// <summary>
            /// toggle the mediadata button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleMedia_Tap(object sender, GestureEventArgs e)
            {
                // disable the button
                buttonToggleMedia.IsEnabled = false;

                // run the function
                DispatcherTimer dtMedia = new DispatcherTimer();
                // A new one-shot timer per tap; dtMedia_Tick stops it and enables the button
                // again.
                dtMedia.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);
                dtMedia.Tick += new EventHandler(dtMedia_Tick);
                dtMedia.Start();
            }

            /// <summary>
            /// execute the mediadata button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void dtMedia_Tick(object sender, EventArgs e)
            {
                // stopping the timer
                try { ((DispatcherTimer)sender).Stop(); }
                catch { }
                
                // media state
                // A state other than these three leaves the previous text in place.
                switch (MediaPlayer.State)
                {
                    // The state text goes into the same field as the active song and is
                    // overwritten below when a song is active.
                    case MediaState.Paused:
                        mediaData_activeSong.Text = LangResources.PanoramaItem_Media_MediaPlayer_Paused;
                        break;
                    case MediaState.Playing:
                        mediaData_activeSong.Text = LangResources.PanoramaItem_Media_MediaPlayer_Playing;
                        break;
                    case MediaState.Stopped:
                        mediaData_activeSong.Text = LangResources.PanoramaItem_Media_MediaPlayer_Stopped;
                        break;
                }

                // active song
                if (MediaPlayer.Queue.ActiveSongIndex > -1)
                {
                    // The index counts from zero and is shown counting from one. For example, the
                    // first of 12 songs shows "1 of 12".
                    mediaData_activeSong.Text = MediaPlayer.Queue.ActiveSong + " (" + (MediaPlayer.Queue.ActiveSongIndex + 1) + " of " + MediaPlayer.Queue.Count + ")";

                    // songData
                    TimeSpan playPosition = MediaPlayer.PlayPosition;
                    // Hours, minutes and seconds are not zero-padded. For example, 3 minutes 7
                    // seconds shows as 0:3:7.
                    mediaData_songData.Text = playPosition.Hours.ToString() + ":" + playPosition.Minutes.ToString() + ":" + playPosition.Seconds.ToString();
                    // The repeat and shuffle notes are appended only when those modes are on.
                    mediaData_songData.Text += MediaPlayer.IsRepeating ? String.Format(LangResources.PanoramaItem_Media_MediaPlayer_repeated, LangResources.Application_Yes) : "";
                    mediaData_songData.Text += MediaPlayer.IsShuffled ? String.Format(LangResources.PanoramaItem_Media_MediaPlayer_suffled, LangResources.Application_Yes) : "";
                }

                // restData
                mediaData_restData.Text = String.Format(LangResources.PanoramaItem_Media_MediaPlayer_Volume, MediaPlayer.Volume.ToString("#.##"));
                // The mute note is appended only when the player is muted; the volume line is
                // rewritten on every tick.
                mediaData_restData.Text += MediaPlayer.IsMuted ? String.Format(LangResources.PanoramaItem_Media_MediaPlayer_Volume_mute, LangResources.Application_Yes) : "";
                
                // radio / mod
                mediaData_FMpower.Text = FMRadio.Instance.PowerMode == RadioPowerMode.Off ? LangResources.PanoramaItem_Media_Radio_Off : LangResources.PanoramaItem_Media_Radio_On;
                // Frequency with up to two decimals. For example, 101.7 shows as "101.7".
                mediaData_FMfrequency.Text = FMRadio.Instance.Frequency.ToString("#.##");
                // Signal strength with up to four decimals.
                mediaData_FMstrength.Text = FMRadio.Instance.SignalStrength.ToString("#.####");
                // Region enum name as text.
                mediaData_FMRegion.Text = FMRadio.Instance.CurrentRegion.ToString();

                // library
                int albumCount = 0, artistCount = 0, genreCount = 0, songCount = 0, playlistCount = 0, picAlbumCount = 0, picCount = 0;
                // Counts from each available media source are added together, so the totals cover
                // all sources.
                var sources = MediaSource.GetAvailableMediaSources();
                foreach (var source in sources)
                {
                    // A MediaLibrary is opened per source and disposed at the end of its block.
                    using (var library = new Microsoft.Xna.Framework.Media.MediaLibrary(source))
                    {
                        albumCount += library.Albums.Count;
                        artistCount += library.Artists.Count;
                        genreCount += library.Genres.Count;
                        songCount += library.Songs.Count;
                        playlistCount += library.Playlists.Count;
                        // Picture albums are counted as the direct children of the root picture
                        // album.
                        picAlbumCount += library.RootPictureAlbum.Albums.Count;
                        picCount += library.Pictures.Count;
                    }
                }
                // Each total is shown with its localized unit; zero shows as "0".
                mediaData_albumsCount.Text                  = albumCount + " " + LangResources.PanoramaItem_Media_Music_Albums;
                mediaData_artistsCount.Text                 = artistCount + " " + LangResources.PanoramaItem_Media_Music_Artists;
                mediaData_genreCount.Text                   = genreCount + " " + LangResources.PanoramaItem_Media_Music_Genres;
                mediaData_songCount.Text                    = songCount + " " + LangResources.PanoramaItem_Media_Music_Songs;
                mediaData_playlistCount.Text                = playlistCount + " " + LangResources.PanoramaItem_Media_Music_Playlists;
                mediaData_pictureAlbumsCount.Text           = picAlbumCount + " " + LangResources.PanoramaItem_Media_Photos_Albums;
                mediaData_picturesCount.Text                = picCount + " " + LangResources.PanoramaItem_Media_Photos_Photos;

                // timestamp
                mediaData_timestamp.Text                = DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString();

                // enable the button
                buttonToggleMedia.IsEnabled = true;
            }
        #endregion

        #region dtCameraData

            /// <summary>
            /// toggle the camera button
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void buttonToggleCamera_Tap(object sender, GestureEventArgs e)
            {
                // disable the button
                buttonToggleCamera.IsEnabled = false;

                // Stop if not supported
                if (!Microsoft.Devices.Camera.IsCameraTypeSupported(CameraType.Primary))
                {
                    // An unsupported primary camera disables its button for good, since no timer
                    // runs to enable it.
                    cameraData_status.Text = LangResources.PanoramaItem_Camera_Unsupported;
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_Camera_Button_Unsupported;
                    ((Button)sender).IsEnabled = false;
                    // Returns before the timer is configured, so dtCamera_Tick is never reached.
                    return;
                }

                // defining the timer
                dtCamera_ButtonClicked.Interval = TimeSpan.FromMilliseconds(Constants.Timers_GenericButtonTappedMS);
                // dtCamera_Tick reads dtCamera_ButtonCommand to decide whether to create or
                // dispose the camera.
                dtCamera_ButtonClicked.Tick += new EventHandler(dtCamera_Tick);

                // if tag == 0 - the camera is not running, so we start it
                if ((string)((Button)sender).Tag == "0")
                {
                    // setting the button data
                    ((Button)sender).Tag = "1";
                    ((Button)sender).Content = LangResources.PanoramaItem_Camera_Button_Stop;

                    // toggle the timer
                    dtCamera_ButtonCommand = _dtCameraData_ButtonCommand.Start;
                    // The camera is created in dtCamera_Tick, not here.
                    dtCamera_ButtonClicked.Start();
                }
                // stopping
                else
                {
                    // setting the button data
                    ((Button)sender).Tag = "0";
                    ((Button)sender).Content = LangResources.PanoramaItem_Camera_Button;

                    // toggle the timer
                    dtCamera_ButtonCommand = _dtCameraData_ButtonCommand.Stop;
                    // The camera is disposed in dtCamera_Tick after the delay.
                    dtCamera_ButtonClicked.Start();
                }
            }

            /// <summary>
            /// initialize the camera and associate it with the view finder, or dispose it
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void dtCamera_Tick(object sender, EventArgs e)
            {
                // stopping the timer
                try { ((DispatcherTimer)sender).Stop(); }
                catch { }

                // start 
                if (dtCamera_ButtonCommand == _dtCameraData_ButtonCommand.Start)
                {
                    // Started is set before the Stop check below, so a single tick never runs both
                    // branches.
                    dtCamera_ButtonCommand = _dtCameraData_ButtonCommand.Started;
                    cameraData_status.Text = LangResources.PanoramaItem_Camera_Status_Initializing;
                    // A fresh camera per start; the previous one was disposed by the last stop.
                    camera = new PhotoCamera();
                    camera.Initialized += new EventHandler<CameraOperationCompletedEventArgs>(camera_Initialized);
                    // The viewfinder brush shows this camera's preview; the capability fields are
                    // filled in camera_Initialized once the camera reports its result.
                    cameraData_viewfinderBrush.SetSource(camera);
                }

                // stop
                if (dtCamera_ButtonCommand == _dtCameraData_ButtonCommand.Stop)
                {
                    dtCamera_ButtonCommand = _dtCameraData_ButtonCommand.Stopped;
                    // Disposing releases the camera; the next start creates a new one.
                    camera.Dispose();
                    cameraData_status.Text = LangResources.PanoramaItem_Camera_Status_Stopped;
                }

                // enable the button
                buttonToggleCamera.IsEnabled = true;
            }

            /// <summary>
            /// get the data
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            void camera_Initialized(object sender, CameraOperationCompletedEventArgs e)
            {
                // The status and capability fields are set through the dispatcher because this
                // event may arrive off the UI thread.
                if (e.Succeeded)
                {
                    this.Dispatcher.BeginInvoke(() => { cameraData_status.Text = LangResources.PanoramaItem_Camera_Status_Initialized; });
                    // Sizes whose text reads width,height are joined with "~ " and then rewritten.
                    // For example, 640,480~ 1280,720 becomes 640x480~ 1280x720 and then 640x480,
                    // 1280x720.
                    this.Dispatcher.BeginInvoke(() => { cameraData_resolutions.Text = string.Join("~ ", camera.AvailableResolutions).Replace(',', 'x').Replace('~', ','); });
                    this.Dispatcher.BeginInvoke(() => { cameraData_Focus.Text = camera.IsFocusSupported ? LangResources.Application_Yes : LangResources.Application_No; });
                    this.Dispatcher.BeginInvoke(() => { cameraData_FocusAtPoint.Text = camera.IsFocusAtPointSupported ? LangResources.Application_Yes : LangResources.Application_No; });
                    this.Dispatcher.BeginInvoke(() => { cameraData_timestamp.Text = DateTime.Now.ToLocalTime().ToShortDateString() + " " + DateTime.Now.ToLocalTime().ToLongTimeString(); });
                }
                else
                {
                    // On failure only the status changes, and the earlier resolution and focus
                    // fields keep their text.
                    this.Dispatcher.BeginInvoke(() => { cameraData_status.Text = LangResources.PanoramaItem_Camera_Status_Failed; });
                }
            }

        #endregion
    }

}

// The phone host's script runner: what the phone's runtime, its user and its devices do, one
// command a line (../../README.md lists them), and the screen that `show` prints.
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Controls.Maps;
using Microsoft.Devices;
using Microsoft.Devices.Sensors;
using Microsoft.Phone.Info;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;

namespace PhoneHost
{
    /// <summary>
    /// An unknown command or a bad argument.
    /// </summary>
    public class ScriptException : Exception
    {
        public ScriptException(string message) : base(message) { }
    }

    public class Script
    {
        readonly TextWriter output;

        /// <summary>
        /// When the app started: a gyroscope reading's stamp counts from it.
        /// </summary>
        DateTimeOffset started;

        public Script(TextWriter output)
        {
            this.output = output;
        }

        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length > 0 && !line.StartsWith("#")) Execute(line);
            }
        }

        void Execute(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string rest = line.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "set":
                    Set(words.Length > 1 ? words[1] : "", words.Length > 2 ? line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)[2].Trim() : null);
                    break;
                case "extended":
                    if (words.Length < 4 || (words[1] != "device" && words[1] != "user")) throw new ScriptException("extended takes device|user KEY VALUE");
                    string value = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries)[3].Trim();
                    try
                    {
                        if (words[1] == "device") DeviceExtendedProperties.values[words[2]] = Convert.FromBase64String(value);
                        else UserExtendedProperties.values[words[2]] = value;
                    }
                    catch (FormatException)
                    {
                        throw new ScriptException("not base64: " + value);
                    }
                    break;
                case "song":
                    string[] song = Fields(rest, 4, "song TITLE|ALBUM|ARTIST|GENRE");
                    MediaLibrary.songs.Add(new Song(song[0], song[1], song[2], song[3]));
                    break;
                case "playlist":
                    MediaLibrary.playlists.Add(Fields(rest, 1, "playlist NAME")[0]);
                    break;
                case "picture":
                    string[] picture = Fields(rest, 2, "picture ALBUM|NAME");
                    MediaLibrary.pictures.Add(new Picture(picture[0]));
                    break;
                case "resolution":
                    double[] size = Numbers(words, 2, "resolution WIDTH HEIGHT");
                    PhotoCamera.resolutions.Add(new Size(size[0], size[1]));
                    break;
                case "start":
                    started = DateTimeOffset.Now;
                    new mobileInfo.App();
                    break;
                case "tap":
                    UIElement element = Page().FindName(rest) as UIElement;
                    if (element == null) throw new ScriptException("no element named " + rest);
                    element.RaiseTap();
                    break;
                case "wait":
                    int milliseconds = (int)Number(rest);
                    if (Application.Current != null) Application.Current.RootVisual.Dispatcher.Run(milliseconds);
                    else Thread.Sleep(milliseconds);
                    break;
                case "show":
                    FrameworkElement page = Page();
                    Print(page, page.names.ToDictionary(n => n.Value, n => n.Key), rest.Length > 0 ? rest : null);
                    break;
                case "gps-status":
                    GeoPositionStatus status;
                    if (!Enum.TryParse(rest, out status) || !Enum.IsDefined(status)) throw new ScriptException("gps-status takes Disabled|Initializing|NoData|Ready");
                    GeoCoordinateWatcher.ReportStatus(status);
                    break;
                case "gps":
                    double[] position = Numbers(words, 7, "gps LAT LON ALT COURSE SPEED HACC VACC");
                    GeoCoordinateWatcher.ReportPosition(new GeoCoordinate { Latitude = position[0], Longitude = position[1], Altitude = position[2], Course = position[3], Speed = position[4], HorizontalAccuracy = position[5], VerticalAccuracy = position[6] });
                    break;
                case "accelerometer":
                    double[] acceleration = Numbers(words, 3, "accelerometer X Y Z");
                    Accelerometer.Report(new AccelerometerReading { Acceleration = Vector(acceleration, 0) });
                    break;
                case "compass":
                    double[] heading = Numbers(words, 6, "compass TRUE MAGNETIC ACCURACY X Y Z");
                    Compass.Report(new CompassReading { TrueHeading = heading[0], MagneticHeading = heading[1], HeadingAccuracy = heading[2], MagnetometerReading = Vector(heading, 3) });
                    break;
                case "calibrate":
                    Compass.RaiseCalibrate();
                    break;
                case "gyroscope":
                    double[] rotation = Numbers(words, words.Length == 5 ? 4 : 3, "gyroscope X Y Z [MS]");
                    Gyroscope.Report(new GyroscopeReading { Timestamp = rotation.Length == 4 ? started.AddMilliseconds(rotation[3]) : DateTimeOffset.Now, RotationRate = Vector(rotation, 0) });
                    break;
                default:
                    throw new ScriptException("unknown command " + words[0]);
            }
        }

        static FrameworkElement Page()
        {
            if (Application.Current == null) throw new ScriptException("the app is not started");
            return (FrameworkElement)((ContentControl)Application.Current.RootVisual).Content;
        }

        static string[] Fields(string text, int count, string usage)
        {
            string[] fields = text.Split('|');
            if (fields.Length != count || text.Length == 0) throw new ScriptException("the command takes " + usage);
            return fields;
        }

        static double[] Numbers(string[] words, int count, string usage)
        {
            if (words.Length != count + 1) throw new ScriptException("the command takes " + usage);
            return words.Skip(1).Select(Number).ToArray();
        }

        static Vector3 Vector(double[] numbers, int first)
        {
            return new Vector3((float)numbers[first], (float)numbers[first + 1], (float)numbers[first + 2]);
        }

        static double Number(string text)
        {
            double value;
            if (!Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) throw new ScriptException("not a number: " + text);
            return value;
        }

        /// <summary>
        /// Sets a device value: a static member of a stand-in type, then members of what it holds.
        /// </summary>
        static void Set(string path, string text)
        {
            string[] members = path.Split('.');
            Type type = typeof(Application).Assembly.GetExportedTypes().FirstOrDefault(t => t.Name == members[0]);
            if (type == null || members.Length < 2 || text == null) throw new ScriptException("set takes Type.Member[.Member...] VALUE");
            object target = null;
            for (int i = 1; i < members.Length; i++)
            {
                var property = type.GetProperty(members[i]);
                if (property == null) throw new ScriptException("no member " + members[i] + " in " + type.Name);
                if (i < members.Length - 1)
                {
                    target = property.GetValue(target);
                    type = property.PropertyType;
                    continue;
                }
                Type valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                try
                {
                    property.SetValue(target,
                        valueType == typeof(string) ? text
                        : valueType == typeof(byte[]) ? Convert.FromBase64String(text)
                        : valueType.IsEnum ? Enum.Parse(valueType, text)
                        : valueType == typeof(TimeSpan) ? TimeSpan.Parse(text, CultureInfo.InvariantCulture)
                        : Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture));
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
                {
                    throw new ScriptException("bad value for " + path + ": " + text);
                }
            }
        }

        /// <summary>
        /// Prints each named element in tree order, and a header for each panorama item (only the
        /// one given, where one is).
        /// </summary>
        void Print(object element, Dictionary<object, string> names, string header)
        {
            string name;
            names.TryGetValue(element, out name);
            UIElement uiElement = element as UIElement;
            if (uiElement != null && uiElement.Visibility == Visibility.Collapsed)
            {
                if (name != null) Line(name + ": collapsed");
                return;
            }

            PanoramaItem item = element as PanoramaItem;
            if (item != null)
            {
                if (header != null && !header.Equals(item.Header as string)) return;
                Line("== " + item.Header + " ==");
            }

            if (name != null)
            {
                if (element is Button) Line(name + ": [" + ((Button)element).Content + "]" + (((Button)element).IsEnabled ? "" : " (disabled)"));
                if (element is TextBlock)
                {
                    SolidColorBrush foreground = ((TextBlock)element).Foreground as SolidColorBrush;
                    Line(name + ": " + ((TextBlock)element).Text + (foreground != null ? " [" + foreground.Color + "]" : ""));
                }
                if (element is Line)
                {
                    Line line = (Line)element;
                    Line(String.Format(CultureInfo.InvariantCulture, "{0}: {1:0.##},{2:0.##} -> {3:0.##},{4:0.##}", name, line.X1, line.Y1, line.X2, line.Y2));
                }
                if (element is Map)
                {
                    Map map = (Map)element;
                    GeoCoordinate centre = map.Center ?? new GeoCoordinate();
                    Line(String.Format(CultureInfo.InvariantCulture, "{0}: centre {1}, {2} zoom {3}", name, centre.Latitude, centre.Longitude, map.ZoomLevel));
                    foreach (Pushpin pin in map.Children.OfType<Pushpin>())
                    {
                        Line(String.Format(CultureInfo.InvariantCulture, "  pin {0} at {1}, {2}", pin.Content, pin.Location.Latitude, pin.Location.Longitude));
                    }
                }
                if (element is VideoBrush) Line(name + ": source " + (((VideoBrush)element).Source != null ? "camera" : "none"));
            }

            IEnumerable<object> children =
                element is Panel ? ((Panel)element).Children
                : element is Panorama ? ((Panorama)element).Items
                : element is ContentControl ? new[] { ((ContentControl)element).Content }
                : element is Rectangle ? new object[] { ((Rectangle)element).Fill }
                : new object[0];
            foreach (object child in children.OfType<DependencyObject>()) Print(child, names, header);
        }

        void Line(string text)
        {
            output.WriteLine(text.Replace("\r\n", " / ").Replace("\n", " / "));
        }
    }
}

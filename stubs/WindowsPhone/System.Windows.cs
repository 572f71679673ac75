// Stand-in of the phone platform's System.Windows namespace (Silverlight for Windows Phone 7.1):
// only what the app uses, plus the XAML loading that the phone's runtime does.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Xml.Linq;

[assembly: InternalsVisibleTo("PhoneHost")]

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public struct Size
    {
        /// <summary>
        /// Negative sizes are kept here, where the platform's Size throws ArgumentException for a
        /// negative width or height.
        /// </summary>
        public Size(double width, double height) : this()
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }
        public double Height { get; set; }

        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0},{1}", Width, Height);
        }
    }

    public struct Point
    {
        public Point(double x, double y) : this()
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class DependencyObject
    {
        public DependencyObject()
        {
            Dispatcher = Dispatcher.Current;
        }

        public Dispatcher Dispatcher { get; private set; }
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }

        public event EventHandler<GestureEventArgs> Tap;

        /// <summary>
        /// A tap of the phone's user on this element.
        /// </summary>
        internal virtual void RaiseTap()
        {
            if (Tap != null) Tap(this, new GestureEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>
        /// The elements that the XAML loaded into this element named with x:Name.
        /// </summary>
        internal Dictionary<string, object> names = new Dictionary<string, object>();

        public event RoutedEventHandler Loaded;

        public double Width { get; set; }
        public double Height { get; set; }

        /// <summary>
        /// No layout runs here, so the rendered size is the size that was given.
        /// </summary>
        public double ActualWidth { get { return Width; } }
        public double ActualHeight { get { return Height; } }

        public object Tag { get; set; }

        public object FindName(string name)
        {
            object element;
            names.TryGetValue(name, out element);
            return element;
        }

        internal void RaiseLoaded()
        {
            if (Loaded != null) Loaded(this, new RoutedEventArgs());
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            Dispatcher.Current = new Dispatcher();
            Host = new SilverlightHost();
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; private set; }

        public UIElement RootVisual { get; set; }

        /// <summary>
        /// Builds the XAML that the address names ("/assembly;component/file.xaml") onto the
        /// component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            XElement root = XamlLoader.Read(Assembly.Load(parts[0]), parts[1]);
            FrameworkElement element = component as FrameworkElement;
            XamlLoader.Fill(component, root, component, element != null ? element.names : new Dictionary<string, object>());
        }
    }

    /// <summary>
    /// Builds an element tree from XAML, as the phone's runtime does.
    /// </summary>
    internal static class XamlLoader
    {
        internal const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        static readonly string[] DefaultNamespaces = { "System.Windows.Controls", "System.Windows.Shapes", "System.Windows.Media" };

        /// <summary>
        /// Reads a XAML file that the assembly embeds under its file name.
        /// </summary>
        internal static XElement Read(Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(Path.GetFileName(path)))
            {
                return XDocument.Load(stream).Root;
            }
        }

        /// <summary>
        /// Sets the element's attributes on the target, wires its events to the component's
        /// methods, and adds its children.
        /// </summary>
        internal static void Fill(object target, XElement element, object component, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name.NamespaceName == XamlNamespace)
                {
                    if (name == "Name") names[attribute.Value] = target;
                    continue;
                }
                // Attached properties such as Grid.Row and markup extensions in braces are skipped
                // here, where the platform's XAML parser applies them.
                if (attribute.IsNamespaceDeclaration || name.Contains('.') || attribute.Value.StartsWith("{")) continue;

                EventInfo eventInfo = type.GetEvent(name);
                if (eventInfo != null)
                {
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, attribute.Value));
                    continue;
                }

                PropertyInfo property = type.GetProperty(name);
                // An unknown or read-only property is passed over silently, where the platform's
                // parser throws XamlParseException.
                if (property == null || !property.CanWrite) continue;
                Type propertyType = property.PropertyType;
                // Only string, object, double, bool and enum properties get set; text for any
                // other type, such as a brush written as Red, is dropped, where the platform
                // converts it with the type's converter.
                if (propertyType == typeof(string) || propertyType == typeof(object)) property.SetValue(target, attribute.Value);
                else if (propertyType == typeof(double)) property.SetValue(target, Double.Parse(attribute.Value, CultureInfo.InvariantCulture));
                else if (propertyType == typeof(bool)) property.SetValue(target, Boolean.Parse(attribute.Value));
                else if (propertyType.IsEnum) property.SetValue(target, Enum.Parse(propertyType, attribute.Value));
            }

            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    // a property element, such as <Rectangle.Fill>
                    type.GetProperty(name.Substring(name.IndexOf('.') + 1)).SetValue(target, Create(child.Elements().First(), component, names));
                    continue;
                }

                object item = Create(child, component, names);
                PropertyInfo collection = type.GetProperty("Children") ?? type.GetProperty("Items");
                if (collection != null) ((IList)collection.GetValue(target)).Add(item);
                else type.GetProperty("Content").SetValue(target, item);
            }
        }

        static object Create(XElement element, object component, Dictionary<string, object> names)
        {
            string ns = element.Name.NamespaceName;
            IEnumerable<string> namespaces = ns.StartsWith("clr-namespace:") ? new[] { ns.Substring(14).Split(';')[0] } : DefaultNamespaces;
            // A tag that matches no type makes First throw InvalidOperationException, where the
            // platform's parser throws XamlParseException.
            Type type = namespaces.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + element.Name.LocalName)).First(t => t != null);
            object target = Activator.CreateInstance(type);
            Fill(target, element, component, names);
            return target;
        }
    }
}

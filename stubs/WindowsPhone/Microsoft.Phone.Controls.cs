// Stand-in of the phone platform's Microsoft.Phone.Controls namespace: the page, the frame that
// navigates to it, and the panorama.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl { }

    public class PhoneApplicationFrame : ContentControl
    {
        /// <summary>
        /// Creates the page class of the application's XAML at that address, shows it and raises
        /// its Loaded through the dispatcher.
        /// </summary>
        public void Navigate(Uri source)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            XElement root = XamlLoader.Read(assembly, source.OriginalString);
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType((string)root.Attribute(XName.Get("Class", XamlLoader.XamlNamespace))));
            Content = page;
            Dispatcher.BeginInvoke(page.RaiseLoaded);
        }
    }

    public class Panorama : FrameworkElement
    {
        public Panorama()
        {
            Items = new List<object>();
        }

        public object Title { get; set; }
        public List<object> Items { get; private set; }
    }

    public class PanoramaItem : ContentControl
    {
        public object Header { get; set; }
    }
}

using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace mobileInfo
{
    public partial class App : Application
    {
        /// <summary>
        /// the frame that hosts the pages, and the application's root visual
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        // Constructor
        public App()
        {
            InitializeComponent();

            // Frame - the root visual, showing the main page
            RootFrame = new PhoneApplicationFrame();
            RootVisual = RootFrame;
            RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }
    }
}

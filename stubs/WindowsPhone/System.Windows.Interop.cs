// Stand-in of the phone platform's System.Windows.Interop namespace: the application's host and
// the phone's screen.
namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public SilverlightHost()
        {
            Content = new Content();
        }

        public Content Content { get; private set; }
    }

    public class Content
    {
        public Content()
        {
            ActualWidth = 480;
            ActualHeight = 800;
        }

        public double ActualWidth { get; set; }
        public double ActualHeight { get; set; }
    }
}

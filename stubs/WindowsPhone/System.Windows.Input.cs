// Stand-in of the phone platform's System.Windows.Input namespace: the arguments of a tap.
namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs { }
}

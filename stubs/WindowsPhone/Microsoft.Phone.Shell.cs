// Stand-in of the phone platform's Microsoft.Phone.Shell namespace: the page names it in a using
// and in XAML, and calls nothing from it.
namespace Microsoft.Phone.Shell
{
    public static class SystemTray { }
}

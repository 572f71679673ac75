// Stand-in of the phone platform's System.Windows.Media.Animation namespace: the page names it in
// a using and calls nothing from it.
namespace System.Windows.Media.Animation
{
    public class Storyboard { }
}

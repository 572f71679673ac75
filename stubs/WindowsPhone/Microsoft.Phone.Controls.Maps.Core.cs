// Stand-in of the phone platform's Microsoft.Phone.Controls.Maps.Core namespace: the page names it
// in a using and calls nothing from it.
namespace Microsoft.Phone.Controls.Maps.Core
{
    public abstract class MapMode { }
}

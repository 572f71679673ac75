// Stand-in of the phone platform's System.Windows.Controls namespace: the controls that the page
// uses.
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public Button()
        {
            IsEnabled = true;
        }

        public bool IsEnabled { get; set; }

        public event RoutedEventHandler Click;

        /// <summary>
        /// A disabled button takes no tap; an enabled one raises Tap, then Click.
        /// </summary>
        internal override void RaiseTap()
        {
            if (!IsEnabled) return;
            base.RaiseTap();
            if (Click != null) Click(this, new RoutedEventArgs());
        }
    }

    public class TextBlock : FrameworkElement
    {
        public TextBlock()
        {
            Text = String.Empty;
        }

        public string Text { get; set; }
        public Brush Foreground { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new List<UIElement>();
        }

        public List<UIElement> Children { get; private set; }
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class ScrollViewer : ContentControl { }
}

// Stand-in of the phone platform's System.Windows.Shapes namespace: the shapes that the page
// draws with.
using System.Windows.Media;

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement { }

    public class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }

    public class Ellipse : Shape { }

    public class Rectangle : Shape
    {
        public Brush Fill { get; set; }
    }
}

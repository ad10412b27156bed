/*
 * Builds a blue, 2 pixel line that starts at the given point, with its coordinates set inside the
 * shape rather than by the caller.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace drawtool.DrawingShapes
{
    public class DrawLine : IShape
    {
        public Shape GetShape(Point drawPoint)
        {
            var line = new Line();
            line.Stroke = new SolidColorBrush(Colors.Blue);
            line.StrokeThickness = 2;
            // The endpoints are absolute, so a point of (10, 20) gives a line to (70, 90) and the
            // caller adds it without positioning.
            line.X1 = drawPoint.X;
            line.Y1 = drawPoint.Y;
            line.X2 = drawPoint.X + 60;
            line.Y2 = drawPoint.Y + 70;

            return line;
        }
    }
}

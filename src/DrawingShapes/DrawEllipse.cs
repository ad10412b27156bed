/*
 * Builds a red ellipse outline with a fixed 120 by 90 size, 2 pixels thick; the caller places it,
 * since the shape carries no canvas position.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace drawtool.DrawingShapes
{
    public class DrawEllipse : IShape
    {
        public Shape GetShape(Point drawPoint)
        {
            var ellipse = new Ellipse();
            ellipse.Stroke = new SolidColorBrush(Colors.Red);
            ellipse.StrokeThickness = 2;
            ellipse.Height = 90;
            ellipse.Width = 120;
            ellipse.RenderTransformOrigin = drawPoint;
            return ellipse;
        }

    }
}

/*
 * Builds a black rectangle outline, 120 wide and 60 tall, 2 pixels thick; the caller sets its
 * position on the canvas.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace drawtool.DrawingShapes
{
    public class DrawRectangle : IShape
    {
        public Shape GetShape(Point drawPoint)
        {
            var rect = new Rectangle();
            rect.Stroke = new SolidColorBrush(Colors.Black);
            rect.StrokeThickness = 2;
            rect.Height = 60;
            rect.Width = 120;
            rect.RenderTransformOrigin = drawPoint;
            return rect;
        }
    }
}

/*
 * Common contract letting each shape builder create a shape for a point.
 */
using System.Windows.Shapes;
using System.Windows;

namespace drawtool.DrawingShapes
{
    public interface IShape
    {
        Shape GetShape(Point drawPoint);
    }
}

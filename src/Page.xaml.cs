/*
 * Drives the drawing page. Tool buttons call ChangeState on a shared DrawState, whose event
 * recolors the buttons. A left click in drawArea asks the matching builder for a shape, adds it,
 * then switches back to Cursor, so each tool pick places one shape. The handler is subscribed
 * before the first ChangeState so the initial highlight shows at load.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using drawtool.DrawingShapes;

namespace drawtool
{
    public partial class Page : UserControl
    {
        DrawState drawState;
        /// <summary>
        /// Assigning a new DrawState here does not subscribe CurrentStateChanged to it, so button
        /// colors would stop following that instance.
        /// </summary>
        public DrawState CurrentState
        {
            get
            { return drawState; }
            set { drawState = value; }
        }

        public Page()
        {
            InitializeComponent();
            CurrentState = new DrawState();
            // Subscribed before the ChangeState below so that call colors the buttons at load.
            CurrentState.StateChangedEvent += new DrawState.StateChanged(CurrentStateChanged);
            CurrentState.ChangeState(DrawStateEnum.Cursor);

        }

        /// <summary>
        /// Marks the active tool's button red and the other three blue; each case sets all four, so
        /// no earlier highlight is left over.
        /// </summary>
        public void CurrentStateChanged(DrawStateEnum state)
        {
            switch (state)
            {
                case DrawStateEnum.Cursor:
                    {
                        btnCursor.Background = new SolidColorBrush(Colors.Red);
                        btnEllipse.Background = new SolidColorBrush(Colors.Blue);
                        btnLine.Background = new SolidColorBrush(Colors.Blue);
                        btnRectangle.Background = new SolidColorBrush(Colors.Blue);
                        break;
                    }
                case DrawStateEnum.Ellipse:
                    {
                        btnCursor.Background = new SolidColorBrush(Colors.Blue);
                        btnEllipse.Background = new SolidColorBrush(Colors.Red);
                        btnLine.Background = new SolidColorBrush(Colors.Blue);
                        btnRectangle.Background = new SolidColorBrush(Colors.Blue);
                        break;
                    }
                case DrawStateEnum.Line:
                    {
                        btnCursor.Background = new SolidColorBrush(Colors.Blue);
                        btnEllipse.Background = new SolidColorBrush(Colors.Blue);
                        btnLine.Background = new SolidColorBrush(Colors.Red);
                        btnRectangle.Background = new SolidColorBrush(Colors.Blue);
                        break;
                    }
                case DrawStateEnum.Rectangle:
                    {
                        btnCursor.Background = new SolidColorBrush(Colors.Blue);
                        btnEllipse.Background = new SolidColorBrush(Colors.Blue);
                        btnLine.Background = new SolidColorBrush(Colors.Blue);
                        btnRectangle.Background = new SolidColorBrush(Colors.Red);
                        break;
                    }
                // A value outside the four enum members leaves the button colors as they were.
                default: { break; }
            }
        }

        private void btnCursor_Click(object sender, RoutedEventArgs e)
        {
            CurrentState.ChangeState(DrawStateEnum.Cursor);
        }

        private void btnRectangle_Click(object sender, RoutedEventArgs e)
        {
            CurrentState.ChangeState(DrawStateEnum.Rectangle);
        }

        private void btnEllipse_Click(object sender, RoutedEventArgs e)
        {
            CurrentState.ChangeState(DrawStateEnum.Ellipse);
        }

        private void btnLine_Click(object sender, RoutedEventArgs e)
        {
            CurrentState.ChangeState(DrawStateEnum.Line);
        }

        private void drawArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Cursor ignores clicks; each drawing case places one shape at the click point, taken
            // relative to drawArea.
            switch (CurrentState.CurrentState)
            {
                case DrawStateEnum.Cursor:
                    {
                        break;
                    }
                case DrawStateEnum.Ellipse:
                    {
                        Point p = e.GetPosition(drawArea);
                        var shape = new DrawEllipse().GetShape(p);
                        // Ellipse and rectangle get their top-left corner from these calls; a
                        // click at (50, 40) gives a 120 by 90 ellipse spanning x 50 to 170 and y
                        // 40 to 130.
                        Canvas.SetTop(shape, p.Y);
                        Canvas.SetLeft(shape, p.X);
                        drawArea.Children.Add(shape);
                        // Reverting to Cursor after adding means the next click draws nothing
                        // until a tool is picked again.
                        CurrentState.ChangeState(DrawStateEnum.Cursor);
                        break;
                    }
                case DrawStateEnum.Line:
                    {
                        // No SetTop or SetLeft here, because the line's coordinates already hold
                        // the click point.
                        drawArea.Children.Add(new DrawLine().GetShape(e.GetPosition(drawArea)));
                        CurrentState.ChangeState(DrawStateEnum.Cursor);
                        break;
                    }
                case DrawStateEnum.Rectangle:
                    {
                        Point p = e.GetPosition(drawArea);
                        var shape = new DrawRectangle().GetShape(p);
                        Canvas.SetTop(shape, p.Y);
                        Canvas.SetLeft(shape, p.X);
                        drawArea.Children.Add(shape);
                        CurrentState.ChangeState(DrawStateEnum.Cursor);
                        break;
                    }

            }
        }


    }
}

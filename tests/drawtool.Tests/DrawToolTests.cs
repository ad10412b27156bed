/*
 * Each test starts drawtool through the plug-in's part, as the host does, then clicks tool buttons
 * or presses the canvas and checks the chosen DrawStateEnum, the four button colours and the
 * shapes on the canvas. Start builds a new App, which becomes Application.Current, and takes the
 * Page from RootVisual. AssertChosen checks the state and all four backgrounds together. The error
 * test swaps Console.Error for a StringWriter, since the stub's HtmlWindow.Eval writes its script
 * there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Silverlight;
using Xunit;

// The tests share Application.Current and standard error.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace drawtool.Tests
{
    public class DrawToolTests
    {
        static readonly string[] toolButtons = { "btnCursor", "btnRectangle", "btnEllipse", "btnLine" };

        /// <summary>
        /// The chosen tool's button is red and the other three blue.
        /// </summary>
        static void AssertChosen(Page page, DrawStateEnum tool, string button)
        {
            // Page.CurrentState is a DrawState whose own CurrentState holds the tool.
            Assert.Equal(tool, page.CurrentState.CurrentState);
            foreach (var name in toolButtons)
            {
                var background = Assert.IsType<SolidColorBrush>(Assert.IsType<Button>(page.FindName(name)).Background);
                // Color is a record struct, so a colour matches Colors.Red or Colors.Blue by its
                // four byte values.
                Assert.Equal(name == button ? Colors.Red : Colors.Blue, background.Color);
            }
        }

        /// <summary>
        /// Starts drawtool as the host does, through the plug-in's part.
        /// </summary>
        static Page Start()
        {
            var app = new App();
            PlugIn.Start(app);
            return Assert.IsType<Page>(app.RootVisual);
        }

        [Fact]
        public void StartShowsThePageWithCursorChosen()
        {
            AssertChosen(Start(), DrawStateEnum.Cursor, "btnCursor");
        }

        [Fact]
        public void ClickingAToolButtonChoosesThatTool()
        {
            var page = Start();
            // The list ends on btnCursor, so each click also checks that the button chosen before
            // it turns blue again.
            foreach (var (button, tool) in new[] { ("btnRectangle", DrawStateEnum.Rectangle), ("btnEllipse", DrawStateEnum.Ellipse), ("btnLine", DrawStateEnum.Line), ("btnCursor", DrawStateEnum.Cursor) })
            {
                PlugIn.Click((Button)page.FindName(button));
                AssertChosen(page, tool, button);
            }
        }

        [Fact]
        public void PressOnTheCanvasPlacesTheChosenShapeThenChoosesCursor()
        {
            var page = Start();
            var canvas = (Canvas)page.FindName("drawArea");
            // Cursor is the tool at start, so this press must add nothing.
            PlugIn.Press(canvas, new Point(5, 5));
            Assert.Empty(canvas.Children);

            T Draw<T>(string button, double x, double y, Color stroke) where T : Shape
            {
                PlugIn.Click((Button)page.FindName(button));
                PlugIn.Press(canvas, new Point(x, y));
                // Placing one shape sets the tool back to Cursor.
                AssertChosen(page, DrawStateEnum.Cursor, "btnCursor");
                // Children[^1] is the shape added last.
                var shape = Assert.IsType<T>(canvas.Children[^1]);
                Assert.Equal(stroke, ((SolidColorBrush)shape.Stroke).Color);
                Assert.Equal(2, shape.StrokeThickness);
                return shape;
            }

            var rectangle = Draw<Rectangle>("btnRectangle", 10, 20, Colors.Black);
            // The rectangle is 120 by 60 with its top-left at the press point (10, 20).
            Assert.Equal((120, 60, 10, 20), (rectangle.Width, rectangle.Height, Canvas.GetLeft(rectangle), Canvas.GetTop(rectangle)));
            var ellipse = Draw<Ellipse>("btnEllipse", 30, 40, Colors.Red);
            // The ellipse is 120 by 90 with its top-left at the press point (30, 40).
            Assert.Equal((120, 90, 30, 40), (ellipse.Width, ellipse.Height, Canvas.GetLeft(ellipse), Canvas.GetTop(ellipse)));
            var line = Draw<Line>("btnLine", 10, 20, Colors.Blue);
            // The line runs from the press point (10, 20) to (70, 90), which is 60 right and 70
            // down.
            Assert.Equal((10, 20, 70, 90), (line.X1, line.Y1, line.X2, line.Y2));
            Assert.Equal(3, canvas.Children.Count);
        }

        [Fact]
        public void AnUnhandledErrorIsHandledAndReportedToThePageScript()
        {
            var button = (Button)Start().FindName("btnLine");
            // The message holds a double quote and CRLF so that the test can check how the
            // reported script escapes them.
            button.Click += (sender, e) => throw new InvalidOperationException("bad \"tool\"\r\nhere");
            var error = new StringWriter();
            var standardError = Console.Error;
            Console.SetError(error);
            try
            {
                // PlugIn.Run throws the exception on unless an UnhandledException handler sets
                // Handled, so this call returns only if App marks the error handled.
                PlugIn.Click(button);
            }
            finally
            {
                // Console.Error is restored even if the click throws, because tests run one at a
                // time and share standard error.
                Console.SetError(standardError);
            }
            var script = error.ToString();
            // The expected text shows double quotes turned into single quotes and CRLF into the
            // two characters \n, then the stack trace after three spaces and "at".
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application bad 'tool'\\nhere   at ", script);
            Assert.EndsWith("\");" + Environment.NewLine, script);
        }

        [Fact]
        public void ChangeStateAlwaysRaisesTheEventButSettingCurrentStateNever()
        {
            var state = new DrawState();
            var raised = new List<DrawStateEnum>();
            state.StateChangedEvent += raised.Add;
            // ChangeState raises StateChangedEvent; assigning CurrentState directly changes the
            // value but raises nothing, so raised holds only Cursor.
            state.ChangeState(DrawStateEnum.Cursor);
            state.CurrentState = DrawStateEnum.Line;
            Assert.Equal(new[] { DrawStateEnum.Cursor }, raised);
            Assert.Equal(DrawStateEnum.Line, state.CurrentState);
        }
    }
}

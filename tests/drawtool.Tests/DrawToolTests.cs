using System.Windows.Controls;
using System.Windows.Media;
using Silverlight;
using Xunit;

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
            Assert.Equal(tool, page.CurrentState.CurrentState);
            foreach (var name in toolButtons)
            {
                var background = Assert.IsType<SolidColorBrush>(Assert.IsType<Button>(page.FindName(name)).Background);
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
    }
}

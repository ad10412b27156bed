using System.Windows.Controls;
using System.Windows.Media;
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

        [Fact]
        public void PageLoadsItsXamlWithCursorChosen()
        {
            new App();
            AssertChosen(new Page(), DrawStateEnum.Cursor, "btnCursor");
        }
    }
}

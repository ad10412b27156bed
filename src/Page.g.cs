// Stands in for the code that Silverlight's build generates from Page.xaml: a field for each x:Name.
using System.Windows.Controls;

namespace drawtool
{
    public partial class Page
    {
        internal Grid LayoutRoot;
        internal Grid ButtonLayout;
        internal Button btnCursor;
        internal Button btnRectangle;
        internal Button btnEllipse;
        internal Button btnLine;
        internal Canvas drawArea;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/drawtool;component/Page.xaml", System.UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            ButtonLayout = (Grid)FindName("ButtonLayout");
            btnCursor = (Button)FindName("btnCursor");
            btnRectangle = (Button)FindName("btnRectangle");
            btnEllipse = (Button)FindName("btnEllipse");
            btnLine = (Button)FindName("btnLine");
            drawArea = (Canvas)FindName("drawArea");
        }
    }
}

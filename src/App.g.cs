// Stands in for the code that Silverlight's build generates from App.xaml.
namespace drawtool
{
    public partial class App
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/drawtool;component/App.xaml", System.UriKind.Relative));
        }
    }
}

/*
 * Code-behind for a XAML window; its constructor only loads the markup.
 */
namespace IxdaRio.Views.Windows
{
    public partial class WorkspaceLoaderWindow
    {
        public WorkspaceLoaderWindow() => InitializeComponent();
    }
}

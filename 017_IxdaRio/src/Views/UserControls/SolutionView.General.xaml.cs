using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls
{
    public partial class SolutionViewGeneral : UserControl
    {
        public SolutionViewGeneral()
        {
            InitializeComponent();
            // The workspace's UI automation command looks the module summary's column up by name on its window;
            // the control keeps its own name scope, so the column is registered on the window's as well.
            Loaded += (_, _) =>
            {
                if (Window.GetWindow(this) is { } window)
                {
                    if (window.FindName(nameof(moduleSumaryDataGridColumn)) is not null)
                        window.UnregisterName(nameof(moduleSumaryDataGridColumn));
                    window.RegisterName(nameof(moduleSumaryDataGridColumn), moduleSumaryDataGridColumn);
                }
            };
        }
    }
}

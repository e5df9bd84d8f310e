using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls
{
    public partial class SolutionViewCodeGraph : UserControl
    {
        public SolutionViewCodeGraph()
        {
            InitializeComponent();
            // The code graph view opens the node the workspace is asked for (RequestOpenNode) through
            // its graph service's navigation to the node.
            DataContextChanged += (_, e) =>
            {
                if (e.OldValue is IxdaRio.ViewModel.AppWorkspaceViewModel old) old.Context.NodeOpenRequested -= OpenNode;
                if (e.NewValue is IxdaRio.ViewModel.AppWorkspaceViewModel vm) vm.Context.NodeOpenRequested += OpenNode;
            };
        }

        private void OpenNode(object sender, int nodeId)
        {
            if ((DataContext as IxdaRio.ViewModel.AppWorkspaceViewModel)?.WorkspaceCodeGraph?.Service is { } service)
            {
                service.NodeId = nodeId;
                IxdaRio.ViewModel.Internal.CodeGraph.Navigate(service);
            }
        }
    }
}

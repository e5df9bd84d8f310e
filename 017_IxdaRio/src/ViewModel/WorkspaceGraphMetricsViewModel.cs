/*
 * Serializable view model holding the WorkspaceCodeGraphIndex passed to its constructor, which
 * only stores the reference.
 */
using System;
using System.Windows;

using Vallavan.Syntax;
using Vallavan.Graph;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public class WorkspaceGraphMetricsViewModel : ViewModel
    {
        internal WorkspaceCodeGraphIndex index;

        public WorkspaceGraphMetricsViewModel(WorkspaceCodeGraphIndex index)
        {
            this.index = index;
        }
    }
}

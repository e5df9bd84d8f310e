/*
 * Holds the selected tab index shared across module views, cycling the busy cursor whenever it
 * changes.
 */
using IxdaRio;
using System;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public sealed class SharedModuleStateViewModel : ViewModel
    {
        internal IAppWorkspace workspace;
        internal int selectedTabIndex;
        public int SelectedTabIndex
        {
            set 
            {
                // Reassigning the same index is ignored, so the busy cursor does not cycle
                // needlessly.
                if (value != this.selectedTabIndex)
                {
                    BusyCursor.Instance.Cycle(workspace.Application.BusyCursor.dispatcher, null);
                    this.Set(ref this.selectedTabIndex, value);
                }
            }
        }
    }
}

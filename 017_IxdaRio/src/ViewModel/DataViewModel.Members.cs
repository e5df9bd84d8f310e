using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace IxdaRio.ViewModel
{
    public sealed partial class DataViewModel
    {
        internal IAppWorkspace context;

        /// <summary>Wraps the result rows' collection view; the view's filter and grouping stay with the caller.</summary>
        public DataViewModel(IAppWorkspace context, ICollectionView view)
        {
            this.context = context;
            this.nodesView = view;
        }

        public ICollectionView View => nodesView;

        /// <summary>The rows behind the view, filtered out ones included.</summary>
        public IEnumerable Items => nodesView.SourceCollection;

        /// <summary>Number of rows behind the view (before filtering).</summary>
        public int Count => nodesView.SourceCollection is ICollection c ? c.Count : nodesView.SourceCollection.Cast<object>().Count();

    }
}

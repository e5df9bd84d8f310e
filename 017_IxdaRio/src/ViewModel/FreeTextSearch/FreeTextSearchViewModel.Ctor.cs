using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;

namespace IxdaRio.ViewModel.FreeTextSearch
{
    public partial class FreeTextSearchViewModel
    {
        /// <summary>
        /// A free text search over the workspace's objects in the given scope: the flat results (lines
        /// found) and the deep results (lines in their procedures and triggers) each get a view.
        /// </summary>
        public FreeTextSearchViewModel(IAppWorkspace context, SearchScopeEnum scope)
        {
            this.context = context;
            this.logger = Log.ForContext<FreeTextSearchViewModel>();
            this.windowTitle = "Free text search";
            this.searchScope = scope;
            this.searchText = "";
            this.flatResults = new ObservableCollection<FreeTextSearchResultViewModel>();
            this.deepResults = new ObservableCollection<FreeTextSearchResultViewModel>();
            this.flatResultsData = new DataViewModel(context, CollectionViewSource.GetDefaultView(this.flatResults));
            this.deepResultsData = new DataViewModel(context, CollectionViewSource.GetDefaultView(this.deepResults));
            this.flatResultsTemp = new List<FreeTextSearchResultViewModel>();
            this.deepResultsTemp = new List<FreeTextSearchResultViewModel>();
            this.maxLineCounts = new[] { 100, 1000, 10000, 100000 };
            this.maxLineCount = PrismSettings.Instance.GetOrDefault(1000, "FreeTextSearchMaxLineCount");
            this.flatProgress = new ProgressIndex(0, FSharpValueOption<uint>.ValueNone);
            this.deepProgress = new ProgressIndex(0, FSharpValueOption<uint>.ValueNone);
        }
    }
}

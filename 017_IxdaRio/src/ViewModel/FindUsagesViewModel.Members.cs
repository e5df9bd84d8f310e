using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    public partial class FindUsagesViewModel
    {
        private readonly ObservableTreeForest forest = new ObservableTreeForest();

        /// <summary>The usage tree the page shows.</summary>
        public ObservableTreeForest Forest => this.forest;

        /// <summary>
        /// Runs the usage search of the options (the search of the usages window) and, when it ends,
        /// shows its usages as the page's tree, filtered by the page's filters (their defaults are
        /// the saved ones).
        /// </summary>
        public FindUsagesViewModel(IAppWorkspace context, DeclarationReferenceSearchOptions options)
        {
            var settings = PrismSettings.Instance;
            this.searchText = "";
            this.fieldFilter = FieldFilterEnum.AssignAndRead;
            this.assignAndReadTransferFields = settings.DefaultAssignAndReadTransferFields;
            this.assignAndReadClear = settings.DefaultAssignAndReadClearRecord;
            this.assignAndReadKeyDefinitions = settings.DefaultAssignAndReadKeyDefinitions;
            this.assignAndReadProperties = settings.DefaultAssignAndReadProperties;
            this.assignAndReadMessageParameters = settings.DefaultAssignAndReadMessageParameters;
            this.assignOnlyClear = settings.DefaultAssignOnlyClearRecord;
            this.assignOnlyTransferFields = settings.DefaultAssignOnlyTransferFields;
            var search = new UsageSearchResultsViewModel(context, options);
            this.usagesTargetLabel = search.UsagesTargetLabel;
            this.isFieldSearch = search.IsFieldSearch;
            this.isRecordSystemFunctionSearch = search.IsRecordSystemFunctionSearch;
            // An empty view until the search ends, so the filters can be set before.
            this.usagesView = System.Windows.Data.CollectionViewSource.GetDefaultView(new ObservableCollection<UsageViewModel>());
            search.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName != nameof(UsageSearchResultsViewModel.UsagesView) || search.UsagesView is not { } groups)
                    return;
                var usages = new ObservableCollection<UsageViewModel>(groups.SourceCollection.OfType<UsageGroupViewModel>().Select(g => g.Content));
                this.usagesView = System.Windows.Data.CollectionViewSource.GetDefaultView(usages);
                // The view's reset (each filter change refreshes it) rebuilds the tree from the usages it lets through.
                ((INotifyCollectionChanged)this.usagesView).CollectionChanged += (_, _) =>
                    UsageForest.Fill(this.forest, context, this.usagesView.Cast<UsageViewModel>());
                this.totalUsages = usages.Count;
                this.UpdateFilter();
            };
        }

        /// <summary>
        /// The usages of the object the workspace shows; null when it shows none or when the object's
        /// find usages command may not run (the licence or the object's declaration).
        /// </summary>
        public static FindUsagesViewModel OfShownObject(IAppWorkspace context)
        {
            var shown = context.CurrentObjectReference;
            var target = shown != null && context is AppWorkspace workspace ? workspace.ViewModel.FindObjectReference(shown.Value) : null;
            if (target == null || !target.Value.FindUsagesCommand.CanExecute())
                return null;
            var declaration = target.Value.declarationReference.Value;
            return new FindUsagesViewModel(context, new DeclarationReferenceSearchOptions(
                global::Vallavan.Semantics.DeclarationSearch.NewSingle(declaration.Value),
                FSharpValueOption<int>.ValueNone,
                SearchObjectFilter.All,
                FSharpValueOption<bool>.ValueNone,
                FuncConvert.FromFunc<SemanticAnalysis.Link, bool>(_ => true)));
        }

        internal bool CanCopyToClipboard() => this.displayedUsages > 0;

        /// <summary>Copies the usages the filtered view shows, one line each.</summary>
        internal void CopyToClipboard()
        {
            var sb = new StringBuilder();
            foreach (var usage in this.usagesView.Cast<object>().OfType<UsageViewModel>())
                sb.AppendLine(usage.Line);
            System.Windows.Clipboard.SetText(sb.ToString());
        }

        private bool assignAndReadIsDefault()
        {
            var settings = PrismSettings.Instance;
            return this.assignAndReadTransferFields == settings.DefaultAssignAndReadTransferFields
                && this.assignAndReadClear == settings.DefaultAssignAndReadClearRecord
                && this.assignAndReadKeyDefinitions == settings.DefaultAssignAndReadKeyDefinitions
                && this.assignAndReadProperties == settings.DefaultAssignAndReadProperties
                && this.assignAndReadMessageParameters == settings.DefaultAssignAndReadMessageParameters;
        }

        private bool assignOnlyIsDefault()
        {
            var settings = PrismSettings.Instance;
            return this.assignOnlyClear == settings.DefaultAssignOnlyClearRecord
                && this.assignOnlyTransferFields == settings.DefaultAssignOnlyTransferFields;
        }

        internal bool CanSaveDefaultAssignAndRead() => this.fieldFilter == FieldFilterEnum.AssignAndRead && !assignAndReadIsDefault();

        /// <summary>Makes the current assign-and-read filter boxes the defaults of new usage searches.</summary>
        internal void SaveDefaultAssignAndRead()
        {
            var settings = PrismSettings.Instance;
            settings.DefaultAssignAndReadTransferFields = this.assignAndReadTransferFields;
            settings.DefaultAssignAndReadClearRecord = this.assignAndReadClear;
            settings.DefaultAssignAndReadKeyDefinitions = this.assignAndReadKeyDefinitions;
            settings.DefaultAssignAndReadProperties = this.assignAndReadProperties;
            settings.DefaultAssignAndReadMessageParameters = this.assignAndReadMessageParameters;
            settings.Save();
            this.UpdateFilter();
        }

        internal bool CanSaveDefaultAssignOnly() => this.fieldFilter == FieldFilterEnum.AssignOnly && !assignOnlyIsDefault();

        /// <summary>Makes the current assign-only filter boxes the defaults of new usage searches.</summary>
        internal void SaveDefaultAssignOnly()
        {
            var settings = PrismSettings.Instance;
            settings.DefaultAssignOnlyClearRecord = this.assignOnlyClear;
            settings.DefaultAssignOnlyTransferFields = this.assignOnlyTransferFields;
            settings.Save();
            this.UpdateFilter();
        }
    }
}

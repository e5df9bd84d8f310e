using System.Linq;

namespace IxdaRio.ViewModel
{
    public partial class FindCodeLinesViewModel
    {
        private readonly ObservableTreeForest forest = new ObservableTreeForest();

        /// <summary>The running search (its subscription); disposing it stops the search.</summary>
        private System.IDisposable process;

        public IAppWorkspace Context => this.context;

        /// <summary>The result tree the page shows (groups above the code lines).</summary>
        public ObservableTreeForest Forest => this.forest;

        /// <summary>The found code lines as the page's tree: by object, then by declaration.</summary>
        internal void FillForest() => UsageForest.Fill(this.forest, this.context, this.results);

        /// <summary>Shows the code line of a usage in the workspace view.</summary>
        public void ShowPreview(UsageViewModel usage) => usage.Dereference();

        internal bool CanCancel() => this.searching;

        /// <summary>Stops the running search: input is enabled again and results are cleared.</summary>
        internal void Cancel()
        {
            this.process?.Dispose();
            this.process = null;
            this.searching = false;
            this.CancelSearch();
        }

        internal bool CanCopyToClipboard() => !this.searching && this.results.Count > 0;

        /// <summary>Copies the found code lines, one a line.</summary>
        internal void CopyToClipboard() =>
            System.Windows.Clipboard.SetText(string.Join(System.Environment.NewLine, this.results.Select(r => r.Line)));
    }

    public partial class FindTextConstantsViewModel
    {
        private readonly ObservableTreeForest forest = new ObservableTreeForest();

        /// <summary>The running search (its subscription); disposing it stops the search.</summary>
        private System.IDisposable process;

        public IAppWorkspace Context => this.context;

        /// <summary>The result tree the page shows.</summary>
        public ObservableTreeForest Forest => this.forest;

        internal void UpdateBindings() =>
            this.OnPropertiesChanged("SearchCommand", "CancelCommand", "CanInputSearchText", "CanSubmitSearch", "CopyToClipboardCommand");

        /// <summary>The found text constants as the page's tree: one row per object, the constants under it.</summary>
        internal void FillForest()
        {
            this.forest.SelectedNode = null;
            this.forest.Roots.Clear();
            foreach (var byObject in this.results.GroupBy(r => r.link.ObjectReference))
            {
                var objectNode = new IxdaRio.Mvvm.ViewModels.Tree.ObservableTreeNode
                {
                    Data = this.context.SymbolIndex.FormatObjectReference(byObject.Key, Vallavan.Syntax.ObjectReferenceFormat.Default),
                };
                foreach (var result in byObject)
                    objectNode.AddChild(new IxdaRio.Mvvm.ViewModels.Tree.ObservableTreeNode { Data = result });
                this.forest.Roots.Add(objectNode);
            }
        }

        internal bool CanCancel() => this.searching;

        internal void Cancel()
        {
            this.process?.Dispose();
            this.process = null;
            this.searching = false;
            this.results.Clear();
            this.forest.Roots.Clear();
            this.UpdateBindings();
        }

        internal bool CanCopyToClipboard() => !this.searching && this.results.Count > 0;

        /// <summary>Copies the found text constants (name and language), one a line.</summary>
        internal void CopyToClipboard() =>
            System.Windows.Clipboard.SetText(string.Join(System.Environment.NewLine,
                this.results.Select(r => string.IsNullOrEmpty(r.constantLanguage) ? r.constantName : r.constantName + " (" + r.constantLanguage + ")")));
    }
}

namespace IxdaRio.ViewModel
{
    public partial class DeclarationSearchViewModel
    {
        /// <summary>The commands are made anew on every read, so raising their names makes WPF ask them again.</summary>
        internal void UpdateBindings() =>
            this.OnPropertiesChanged("SearchCommand", "CancelCommand", "CanSubmitSearch", "CopyToClipboardCommand");
    }
}

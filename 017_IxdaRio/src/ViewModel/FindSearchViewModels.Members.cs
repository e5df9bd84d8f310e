using System.Linq;

namespace IxdaRio.ViewModel
{
    public partial class FindCodeLinesViewModel
    {
        private readonly ObservableTreeForest forest = new ObservableTreeForest();

        public IAppWorkspace Context => this.context;

        /// <summary>The result tree the page shows (groups above the code lines).</summary>
        public ObservableTreeForest Forest => this.forest;

        /// <summary>Shows the code line of a usage in the workspace view.</summary>
        public void ShowPreview(UsageViewModel usage) => usage.Dereference();

        internal bool CanCancel() => this.searching;

        /// <summary>Stops waiting for the running search: input is enabled again and results are cleared.</summary>
        internal void Cancel()
        {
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

        public IAppWorkspace Context => this.context;

        /// <summary>The result tree the page shows.</summary>
        public ObservableTreeForest Forest => this.forest;

        internal void UpdateBindings() =>
            this.OnPropertiesChanged("SearchCommand", "CancelCommand", "CanInputSearchText", "CanSubmitSearch", "CopyToClipboardCommand");

        internal bool CanCancel() => this.searching;

        internal void Cancel()
        {
            this.searching = false;
            this.results.Clear();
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

using System.Linq;
using System.Text;

namespace IxdaRio.ViewModel
{
    public partial class FindUsagesViewModel
    {
        private readonly ObservableTreeForest forest = new ObservableTreeForest();

        /// <summary>The usage tree the page shows.</summary>
        public ObservableTreeForest Forest => this.forest;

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

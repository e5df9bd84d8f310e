/*
 * Filters an already gathered list of usages in place rather than starting a search. UpdateFilter
 * puts a predicate on usagesView that accepts a usage only if the field filter, the free-text
 * filter and the temporary-record filter all accept it. It then recounts the visible items and
 * raises notifications for the header, the filter message and the save-default properties that
 * depend on them. The field filter has two modes, AssignAndRead and AssignOnly, each tuned by its
 * own boolean flags. The temporary-record filter can narrow to physical records, with a separate
 * rule for by-reference parameters. Setting SearchText re-runs UpdateFilter.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel
{
    using Microsoft.FSharp.Core;
    using IxdaRio.ViewModel;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;

    [Serializable]
    public partial class FindUsagesViewModel : TreeNodeViewModel
    {
        internal bool isRecordSystemFunctionSearch;

        internal bool isFieldSearch;

        internal string usagesTargetLabel;

        /// <summary>
        /// The view the window binds to; UpdateFilter replaces its Filter and reads the visible
        /// count from it.
        /// </summary>
        internal ICollectionView usagesView;

        internal int totalUsages;

        /// <summary>
        /// Number of usages passing the current filter, recomputed by UpdateFilter.
        /// </summary>
        internal int displayedUsages;

        internal string searchText;

        /// <summary>
        /// Chooses the AssignAndRead or AssignOnly branch in acceptFieldFilter; any other value
        /// makes that method throw.
        /// </summary>
        internal FieldFilterEnum fieldFilter;

        /// <summary>
        /// The assignAndRead flags are used only in the AssignAndRead branch. A false flag rejects
        /// usages of that kind: transfer fields, clear, key definitions, properties or message
        /// parameters.
        /// </summary>
        internal bool assignAndReadTransferFields;

        internal bool assignAndReadClear;

        internal bool assignAndReadKeyDefinitions;

        internal bool assignAndReadProperties;

        internal bool assignAndReadMessageParameters;

        /// <summary>
        /// The assignOnly flags are used only in the AssignOnly branch, where false rejects clear
        /// or field-transfer assignments.
        /// </summary>
        internal bool assignOnlyClear;

        internal bool assignOnlyTransferFields;

        /// <summary>
        /// All accepts every usage; ZoomInOnPhysical rejects temporary-record usages, subject to
        /// byReferenceParameterFilter.
        /// </summary>
        internal TemporaryRecordFilterEnum temporaryRecordFilter;

        /// <summary>
        /// Consulted only for by-reference usages under ZoomInOnPhysical. All keeps them even when
        /// temporary, while OnlyPhysical drops the temporary ones.
        /// </summary>
        internal ByReferenceParameterFilterEnum byReferenceParameterFilter;

        internal void UpdateFilter()
        {
            FindUsagesViewModel findUsagesViewModel = this;
            // The three checks are joined with &&, so a usage rejected by the field filter never
            // reaches the text or temporary checks. Every item in the view is cast to
            // UsageViewModel.
            this.usagesView.Filter = (str => this.acceptFieldFilter((UsageViewModel)str) && this.acceptSearchText((UsageViewModel)str) && this.acceptTemporaryRecordFilter((UsageViewModel)str));
            // Enumerating the view counts only the items that pass the newly set filter.
            this.displayedUsages = Enumerable.Count<object>(Enumerable.Cast<object>(this.usagesView));
            this.usagesView.Refresh();
            // These notifications let bindings re-read properties that depend on the filter
            // result, including the rebuilt commands.
            findUsagesViewModel.OnPropertyChanged("CopyToClipboardCommand");
            findUsagesViewModel.OnPropertyChanged("FilterMessage");
            findUsagesViewModel.OnPropertyChanged("SaveDefaultAssignAndReadVisibility");
            findUsagesViewModel.OnPropertyChanged("SaveDefaultAssignAndReadCommand");
            findUsagesViewModel.OnPropertyChanged("SaveDefaultAssignOnlyVisibility");
            findUsagesViewModel.OnPropertyChanged("SaveDefaultAssignOnlyCommand");
            findUsagesViewModel.OnPropertyChanged("UsagesHeader");
            findUsagesViewModel.OnPropertyChanged("UsagesHeaderBrush");
        }

        public string UsagesTargetLabel
        {
            get
            {
                return this.usagesTargetLabel;
            }
            set
            {
                FindUsagesViewModel findUsagesViewModel = this;
                if (!object.Equals(value, this.usagesTargetLabel))
                {
                    this.usagesTargetLabel = value;
                    findUsagesViewModel.OnPropertyChanged("UsagesTargetLabel");
                }
            }
        }

        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            // Typing filters locally: UpdateFilter runs before SearchText is announced, so the
            // view and count are already current when the text change is reported.
            set
            {
                FindUsagesViewModel findUsagesViewModel = this;
                if (!object.Equals(value, this.searchText))
                {
                    this.searchText = value;
                    findUsagesViewModel.UpdateFilter();
                    findUsagesViewModel.OnPropertyChanged("SearchText");
                }
            }
        }

        public ICommand CopyToClipboardCommand
        {
            get
            {
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.CopyToClipboard(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanCopyToClipboard()));
            }
        }

        /// <summary>
        /// Rebuilt on each read; enablement comes from CanSaveDefaultAssignAndRead.
        /// </summary>
        public ICommand SaveDefaultAssignAndReadCommand
        {
            get
            {
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.SaveDefaultAssignAndRead(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanSaveDefaultAssignAndRead()));
            }
        }

        public ICommand SaveDefaultAssignOnlyCommand
        {
            get
            {
                return new FuncCommand(FSharpFunc<object, Unit>.FromConverter(file => { this.SaveDefaultAssignOnly(); return null; }), FSharpFunc<object, bool>.FromConverter(file => this.CanSaveDefaultAssignOnly()));
            }
        }

        /// <summary>
        /// Case-insensitive substring match on the usage line. Null or empty search text accepts
        /// everything, and a null line is rejected once text is set. Example: "Cust" matches
        /// "customer.GET" because both are lowered to "cust" and "customer.get".
        /// </summary>
        [DebuggerNonUserCode]
        internal bool acceptSearchText(UsageViewModel usage)
        {
            if (string.IsNullOrEmpty(this.searchText))
            {
                return true;
            }
            if (usage.Line != null)
            {
                return usage.Line.ToLower().Contains(this.searchText.ToLower());
            }
            return false;
        }

        [DebuggerNonUserCode]
        internal bool acceptFieldFilter(UsageViewModel usage)
        {
            // The link carries the flags and the optional metadata that both branches test.
            Vallavan.Semantics.SemanticAnalysis.Link link = usage.Link;
            switch (this.fieldFilter)
            {
                case FieldFilterEnum.AssignAndRead:
                    {
                        // Metadata is optional. Without it, nothing is excluded on metadata
                        // grounds, but the property and key checks below still apply.
                        FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata = link.Localize.TryGetCodeUsageMetadata;
                        bool excludedByMetadata;
                        if (metadata != null)
                        {
                            Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata value = metadata.Value;
                            // Each kind is excluded only when the usage is of that kind and its
                            // flag is off. Example: IsClear true with assignAndReadClear false
                            // gives excludedClear true, and the usage is rejected.
                            bool excludedTransfer = value.IsFieldTransfer ? !this.assignAndReadTransferFields : false;
                            bool excludedMessage = value.IsMessageParameter ? !this.assignAndReadMessageParameters : false;
                            bool excludedClear = value.IsClear ? !this.assignAndReadClear : false;
                            excludedByMetadata = excludedTransfer || excludedClear || excludedMessage;
                        }
                        else
                        {
                            excludedByMetadata = false;
                        }
                        // Property and key usages are tested from the link itself, independent of
                        // metadata.
                        bool excludedProperty = link.IsProperty ? !this.assignAndReadProperties : false;
                        bool excludedKey = link.IsKey ? !this.assignAndReadKeyDefinitions : false;
                        return !excludedByMetadata && !excludedProperty && !excludedKey;
                    }
                case FieldFilterEnum.AssignOnly:
                    {
                        FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata = link.Localize.TryGetCodeUsageMetadata;
                        // Without metadata a usage cannot be shown to be an assignment, so
                        // AssignOnly rejects it.
                        if (metadata == null)
                        {
                            return false;
                        }
                        Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata value = metadata.Value;
                        bool excludedTransfer = value.IsFieldTransfer ? !this.assignOnlyTransferFields : false;
                        bool excludedClear = value.IsClear ? !this.assignOnlyClear : false;
                        // Requires an assignment target. Example: an assignment that is also a
                        // field transfer passes only when assignOnlyTransferFields is true.
                        return value.IsAssignmentTarget && !excludedTransfer && !excludedClear;
                    }
                default:
                    throw new Exception(string.Format("Unexpected enum value: {0}", this.fieldFilter));
            }
        }

        /// <summary>
        /// Missing metadata counts as neither temporary nor by-reference, so under ZoomInOnPhysical
        /// such a usage is accepted.
        /// </summary>
        [DebuggerNonUserCode]
        internal bool acceptTemporaryRecordFilter(UsageViewModel usage)
        {
            Vallavan.Semantics.SemanticAnalysis.Link link = usage.Link;
            switch (this.temporaryRecordFilter)
            {
                case TemporaryRecordFilterEnum.All:
                    return true;
                case TemporaryRecordFilterEnum.ZoomInOnPhysical:
                    {
                        FSharpOption<Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata = link.Localize.TryGetCodeUsageMetadata;
                        bool isTemporary = metadata != null ? metadata.Value.IsRecordTemporary : false;
                        bool isByReference = metadata != null ? metadata.Value.IsParameterByReference : false;
                        // By-reference usages take their own rule. Example: a temporary
                        // by-reference usage is kept under All and dropped under OnlyPhysical.
                        if (isByReference)
                        {
                            switch (this.byReferenceParameterFilter)
                            {
                                case ByReferenceParameterFilterEnum.All:
                                    return true;
                                case ByReferenceParameterFilterEnum.OnlyPhysical:
                                    return !isTemporary;
                                default:
                                    throw new Exception(string.Format("Unexpected enum value: {0}", this.fieldFilter));
                            }
                        }
                        // Non-by-reference usages are kept only when the record is not temporary.
                        return !isTemporary;
                    }
                default:
                    throw new Exception(string.Format("Unexpected enum value: {0}", this.fieldFilter));
            }
        }
    }
}

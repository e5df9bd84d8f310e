/*
 * View models for a developer panel: one drives a test operation through commands, and the others
 * list reports, their outputs and which outputs the active license and code graph allow.
 * ReportViewModel wraps each supported output spec of a report kind in a ReportOutputViewModel and
 * puts the report in the EndUser or Developer group. DeveloperReportsViewModel gathers the enabled
 * (report, spec) targets and pairs each report kind with either its spec or an error message.
 * checkSpec tests the active profile's features and the workspace graph services for one spec.
 * Every command property builds a new command on each read, bound to this model through
 * DeveloperHandlers.
 */
using IxdaRio.Mvvm.ViewModels.Operation;
using Vallavan.Basis;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Tag type with a single case: Tag is always 0, every instance equals every other, and all
    /// hash to 0, so only the shared instance is needed.
    /// </summary>
    [Serializable]
    public sealed class DeveloperOperationTag : IEquatable<DeveloperOperationTag>, IStructuralEquatable, IComparable<DeveloperOperationTag>, IComparable, IStructuralComparable
    {
        internal static readonly DeveloperOperationTag uniqueDeveloperOperation = new DeveloperOperationTag();

        internal DeveloperOperationTag()
        {
        }

        public static DeveloperOperationTag DeveloperOperation => uniqueDeveloperOperation;

        public int Tag => 0;

        public override string ToString() => "DeveloperOperation";

        /// <summary>
        /// Any non-null tag compares as equal (0); null sorts before this one (1).
        /// </summary>
        public int CompareTo(DeveloperOperationTag obj) => obj != null ? 0 : 1;

        /// <summary>
        /// Casting means an argument of another type throws InvalidCastException instead of
        /// comparing.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((DeveloperOperationTag)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((DeveloperOperationTag)obj);

        public int GetHashCode(IEqualityComparer comp) => 0;

        /// <summary>
        /// The comparer is ignored, so the hash is always 0.
        /// </summary>
        public override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp) => obj is DeveloperOperationTag;

        public bool Equals(DeveloperOperationTag obj) => obj != null;

        public override bool Equals(object obj) => obj is DeveloperOperationTag tag && Equals(tag);
    }

    [Serializable]
    public partial class DeveloperOperationsViewModel : ViewModel
    {
        internal IAppWorkspace workspace;
        internal int newOperationTotal;
        /// <summary>
        /// These properties are write-only; their current values are read through the internal
        /// fields.
        /// </summary>
        public int NewOperationTotal { set { this.Set(ref this.newOperationTotal, value); } }
        internal bool newOperationIsIndeterminate;
        public bool NewOperationIsIndeterminate { set { this.Set(ref this.newOperationIsIndeterminate, value); } }
        internal string newOperationTitle;
        public string NewOperationTitle { set { this.Set(ref this.newOperationTitle, value); } }
        internal OperationViewModel operation;
        /// <summary>
        /// UpdateCompletionProperties runs only when SetAndThen returns true.
        /// </summary>
        public OperationViewModel Operation { set { if (this.SetAndThen(ref this.operation, value)) this.UpdateCompletionProperties(); } }
        internal System.Threading.Tasks.TaskCompletionSource completion;

        /// <summary>
        /// Each read returns a new FuncCommand; its can-execute and execute delegates come from
        /// DeveloperHandlers bound to this model.
        /// </summary>
        public System.Windows.Input.ICommand CreateOperationCommand =>
            new FuncCommand(DeveloperHandlers.CanCreateOperation<object>(this), DeveloperHandlers.CreateOperation<object>(this));

        public System.Windows.Input.ICommand IncrementOperationCommand =>
            new FuncCommand(DeveloperHandlers.CanIncrementOperation<object>(this), DeveloperHandlers.IncrementOperation<object>(this));

        public System.Windows.Input.ICommand CancelOperationCommand =>
            new FuncCommand(DeveloperHandlers.CanCancelOperation<object>(this), DeveloperHandlers.CancelOperation<object>(this));

        public System.Windows.Input.ICommand FailOperationCommand =>
            new FuncCommand(DeveloperHandlers.CanFailOperation<object>(this), DeveloperHandlers.FailOperation<object>(this));

        public System.Windows.Input.ICommand CompleteOperationCommand =>
            new FuncCommand(DeveloperHandlers.CanCompleteOperation<object>(this), DeveloperHandlers.CompleteOperation<object>(this));
    }

    [Serializable]
    public class ReportOutputViewModel : ViewModel
    {
        internal Reporting.ReportOutputSpec spec;
        internal bool isEnabled;
        /// <summary>
        /// Starts false, the default for bool, until a setter call changes it.
        /// </summary>
        public bool IsEnabled { get => this.isEnabled; set { this.Set(ref this.isEnabled, value); } }
        public Reporting.ReportOutputSpec Specification => this.spec;

        /// <summary>An output of a report, off until the user enables it.</summary>
        public ReportOutputViewModel(Reporting.ReportOutputSpec spec)
        {
            this.spec = spec;
        }
    }

    /// <summary>
    /// Two-valued group: EndUser has tag 0 and Developer has tag 1. Equality, hashing and ordering
    /// all use only the tag.
    /// </summary>
    [Serializable]
    public sealed class ReportGroup : IEquatable<ReportGroup>, IStructuralEquatable, IComparable<ReportGroup>, IComparable, IStructuralComparable
    {
        internal readonly int tag;
        internal static readonly ReportGroup uniqueEndUser = new ReportGroup(0);
        internal static readonly ReportGroup uniqueDeveloper = new ReportGroup(1);

        internal ReportGroup(int tag)
        {
            this.tag = tag;
        }

        public static ReportGroup EndUser => uniqueEndUser;

        public bool IsEndUser => Tag == 0;

        public static ReportGroup Developer => uniqueDeveloper;

        public bool IsDeveloper => Tag == 1;

        public int Tag => tag;

        /// <summary>
        /// Any tag other than 0 prints "Developer".
        /// </summary>
        public override string ToString() => IsEndUser ? "EndUser" : "Developer";

        public int CompareTo(ReportGroup obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // Ordering is the tag difference, so EndUser.CompareTo(Developer) is 0 - 1 = -1 and
            // end-user reports sort first.
            return tag - obj.tag;
        }

        public int CompareTo(object obj) => CompareTo((ReportGroup)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((ReportGroup)obj);

        public int GetHashCode(IEqualityComparer comp) => tag;

        /// <summary>
        /// The hash is the tag itself, 0 or 1.
        /// </summary>
        public override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp) => obj is ReportGroup other && tag == other.tag;

        public bool Equals(ReportGroup obj) => obj != null && tag == obj.tag;

        public override bool Equals(object obj) => obj is ReportGroup other && Equals(other);
    }

    [Serializable]
    public class ReportViewModel : ViewModel
    {
        internal Reporting.ReportKind kind;
        internal ReportGroup group;
        internal System.Collections.ObjectModel.ObservableCollection<ReportOutputViewModel> outputs;
        public Reporting.ReportKind Kind => this.kind;
        public System.Collections.ObjectModel.ObservableCollection<ReportOutputViewModel> Outputs => this.outputs;

        /// <summary>
        /// A report with one output per format it supports; a report none of whose outputs is open to end users
        /// (each requires the developer feature) is in the Developer group.
        /// </summary>
        public ReportViewModel(Reporting.ReportKind kind)
        {
            this.kind = kind;
            // The output list is built once, in SupportedOutputs order; later changes to the kind
            // do not reach it.
            this.outputs = new System.Collections.ObjectModel.ObservableCollection<ReportOutputViewModel>(
                System.Linq.Enumerable.Select(kind.SupportedOutputs, spec => new ReportOutputViewModel(spec)));
            // SupportedOutputs is enumerated a second time here. When it is empty, Any is false,
            // so the report lands in Developer with no outputs.
            this.group = System.Linq.Enumerable.Any(kind.SupportedOutputs, DeveloperReportsViewModel.IsAvailableOutput) ? ReportGroup.EndUser : ReportGroup.Developer;
        }
        public System.Collections.Generic.IEnumerable<ReportOutputViewModel> EnabledOutputs
        {
            get
            {
                var t = this.outputs;
                // SeqModule.Filter is lazy, so each enumeration tests IsOutputEnabled again and
                // reflects toggles made since the property was read.
                return Microsoft.FSharp.Collections.SeqModule.Filter<ReportOutputViewModel>(DeveloperHandlers.IsOutputEnabled, t);
            }
        }
    }

    [Serializable]
    public partial class DeveloperReportsViewModel : ViewModel
    {
        internal IAppWorkspace workspace;
        internal System.Collections.ObjectModel.ObservableCollection<ReportViewModel> reports;
        public System.Collections.ObjectModel.ObservableCollection<ReportViewModel> Reports { get => this.reports; }
        internal string lastReportPath;
        /// <summary>
        /// Setting goes through Set so bound views can be notified of the new path.
        /// </summary>
        public string LastReportPath { get => this.lastReportPath; set => this.Set(ref this.lastReportPath, value);
        }
        internal System.Windows.Data.ListCollectionView reportsView;
        public System.Windows.Data.ListCollectionView ReportsView { get => this.reportsView; }

        /// <summary>
        /// Each read runs the targets sequence again and copies it into a fresh ImmutableArray,
        /// giving a snapshot that later toggles do not change.
        /// </summary>
        public System.Collections.Immutable.ImmutableArray<Tuple<Reporting.ReportKind, Reporting.ReportOutputSpec>> EnabledTargets { get =>
            System.Collections.Immutable.ImmutableArray.CreateRange<Tuple<Reporting.ReportKind, Reporting.ReportOutputSpec>>(new DeveloperHandlers.EnabledTargetsSequence(this, null, null, null, 0, null));
        }
        /// <summary>
        /// Recomputed on every read from a new EnabledTargets snapshot. Each entry keeps its report
        /// kind and pairs it with Ok(spec) or Error(message) from the CheckTarget handler.
        /// </summary>
        public System.Collections.Immutable.ImmutableArray<Tuple<Reporting.ReportKind, Microsoft.FSharp.Core.FSharpResult<Reporting.ReportOutputSpec, string>>> CheckedTargets { get =>
            Vallavan.Basis.Block.map<Tuple<Reporting.ReportKind, Reporting.ReportOutputSpec>, Tuple<Reporting.ReportKind, Microsoft.FSharp.Core.FSharpResult<Reporting.ReportOutputSpec, string>>>(new DeveloperHandlers.CheckTarget(this), this.EnabledTargets);
        }
        /// <summary>
        /// A new command is created on each read; the handlers act on this model.
        /// </summary>
        public System.Windows.Input.ICommand EnableAllCommand { get => FuncCommand.New(new DeveloperHandlers.EnableAll(this)); }
        public System.Windows.Input.ICommand DisableAllCommand { get => FuncCommand.New(new DeveloperHandlers.DisableAll(this)); }
        public System.Windows.Input.ICommand OpenLastReportPathCommand { get => FuncCommand.New(new DeveloperHandlers.OpenLastReportPath(this)); }
        /// <summary>
        /// Gated on the Developer feature. The default FSharpOption is None, so the RunReports
        /// handler is given no cancellation token.
        /// </summary>
        public FeatureCommand RunCommand { get =>
            FeatureCommand.New(Vallavan.License.PrismFeature.Developer, null, null, null, null).SetHandler<object>(new DeveloperHandlers.RunReports(this), default(Microsoft.FSharp.Core.FSharpOption<System.Threading.CancellationToken>)); }

        /// <summary>
        /// All four conditions are evaluated up front, then tested in a fixed order, and the first
        /// failure is returned. Example: a profile lacking both the report's feature and the
        /// developer feature gets only the report-feature message.
        /// </summary>
        internal Microsoft.FSharp.Core.FSharpResult<Reporting.ReportOutputSpec, string> checkSpec(Reporting.ReportKind report, Reporting.ReportOutputSpec spec)
        {
            var profile = workspace.Application.ActiveProfile;
            var hasFeature = profile.Features.Contains(report.Feature);
            var hasDeveloperFeature = profile.Features.Contains(Vallavan.License.PrismFeature.Developer);
            // Specs that do not require the developer feature pass this test regardless of the
            // license.
            bool hasDeveloper = spec.RequiresDeveloperFeature ? hasDeveloperFeature : true;
            // Passes when the spec needs no graph; otherwise the workspace must have a graph
            // service.
            bool hasGraph = spec.RequiresGraph != null ? workspace.GraphService != null : true;
            bool hasGraphFeatures;
            if (spec.RequiresGraph != null) {
                var kind = spec.RequiresGraph.Value;
                // A required graph kind with tag 1 needs a full-featured graph service. For any
                // other kind this repeats the hasGraph test, so the check at 220 can only fail for
                // tag 1 once the check at 217 has passed.
                if (kind.Tag != 1) {
                    hasGraphFeatures = workspace.GraphService != null;
                } else {
                    hasGraphFeatures = workspace.GetFullFeaturedGraphService() != null;
                }
            } else {
                hasGraphFeatures = true;
            }
            // Shared prefix for every error message, naming the report and the output kind.
            var name = $"Report \"{report.Name}\" {spec.Kind.Name} output";
            if (!hasFeature) {
                return Microsoft.FSharp.Core.FSharpResult<Reporting.ReportOutputSpec, string>.NewError($"{name} requires the {report.Feature} feature which is not enabled for your current license");
            }
            if (!hasDeveloper) {
                return Microsoft.FSharp.Core.FSharpResult<Reporting.ReportOutputSpec, string>.NewError($"{name} requires the developer feature which is not enabled for your current license");
            }
            if (!hasGraph) {
                return Microsoft.FSharp.Core.FSharpResult<Reporting.ReportOutputSpec, string>.NewError($"{name} requires your workspace to be loaded into a code graph");
            }
            if (!hasGraphFeatures) {
                return Microsoft.FSharp.Core.FSharpResult<Reporting.ReportOutputSpec, string>.NewError($"{name} requires your workspace to be loaded into a fully featured code graph");
            }
            // Ok carries the same spec that was passed in, unchanged.
            return Microsoft.FSharp.Core.FSharpResult<Reporting.ReportOutputSpec, string>.NewOk(spec);
        }
    }
}

/*
 * View-model types and enums for the workspace UI: change records for moved actions and controls,
 * module dependency and visibility rows, file system path segments, trigger event steps of node
 * paths, and filter and search enums. Most classes keep state in internal fields set by their
 * constructors and expose it through read-only properties; a few only declare fields here. Several
 * constructors set fields inherited from their base classes, such as context, name, id and
 * appWorkspace, directly instead of passing them to a base constructor.
 */
using IxdaRio.Mvvm.ViewModels.Operation;
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Drawing = System.Drawing;
using System.IO;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Adds the changed action's identifier and a cached flag to the linkable declaration base.
    /// </summary>
    [global::Microsoft.FSharp.Core.AbstractClassAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public abstract class ActionChangeViewModel : DeclarationLinkableViewModel
    {
        internal global::Vallavan.Syntax.Identifier identifier;
        internal bool cached;
        internal int initCounter;
    }

    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class AppliedMoveActionChangeViewModel : ObjectElementViewModel
    {
        internal MoveActionChangeViewModel change;
        internal int initCounter;

        /// <summary>
        /// Records that a move of the actions changed where this action stands.
        /// </summary>
        public AppliedMoveActionChangeViewModel(ProjectionContextViewModel context, MoveActionChangeViewModel change)
        {
            // Context is inherited from ObjectElementViewModel and is set here instead of through
            // a base constructor; initCounter is set last, after all the fields.
            this.context = context;
            this.change = change;
            this.initCounter = 1;
        }

        public MoveActionChangeViewModel Change => change;
    }

    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class AppliedMoveControlChangeViewModel : ObjectElementViewModel
    {
        internal MoveControlChangeViewModel change;
        internal int initCounter;

        /// <summary>
        /// Records that a move of the controls changed where this control stands.
        /// </summary>
        public AppliedMoveControlChangeViewModel(ProjectionContextViewModel context, MoveControlChangeViewModel change)
        {
            // Same shape as the action case, but for controls.
            this.context = context;
            this.change = change;
            this.initCounter = 1;
        }

        public MoveControlChangeViewModel Change => change;
    }

    /// <summary>
    /// Byte-backed; All is 0, so an unset field of this type means All.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public enum ByReferenceParameterFilterEnum : byte
    {
        All = 0,
        OnlyPhysical = 1,
    }

    [global::Microsoft.FSharp.Core.AbstractClassAttribute]
    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public abstract class CodeGraphOperationViewModel : OperationViewModel
    {
        internal IxdaRio.IAppWorkspace workspace;
        internal IxdaRio.ViewModel.WorkspaceCodeGraphViewModel parent;
        /// <summary>
        /// Set to 1 by the workspace constructor; the parameterless constructor leaves workspace,
        /// parent and this counter at null and 0 for a subclass to fill in.
        /// </summary>
        internal int initCounter;

        /// <summary>
        /// An operation of the workspace's code graph; it logs through the application's logger.
        /// </summary>
        protected CodeGraphOperationViewModel(IxdaRio.IAppWorkspace workspace, IxdaRio.ViewModel.WorkspaceCodeGraphViewModel parent)
            : base(workspace.Application.Logger)
        {
            // Before this body runs, the base has already been given workspace.Application.Logger,
            // so a null workspace throws NullReferenceException before any field is set. The
            // parameterless constructor logs through Serilog's global Log.Logger instead.
            this.workspace = workspace;
            this.parent = parent;
            this.initCounter = 1;
        }

        /// <summary>
        /// For subclasses that set workspace and parent themselves.
        /// </summary>
        protected CodeGraphOperationViewModel()
            : base(Serilog.Log.Logger)
        {
        }
    }

    /// <summary>
    /// Commit details (hash, short and full message, committer time, name and email, author name),
    /// kept in internal fields.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class CommitViewModel : ViewModel
    {
        internal string sha;
        internal string messageShort;
        internal string message;
        /// <summary>
        /// DateTimeOffset keeps the committer's UTC offset along with the time.
        /// </summary>
        internal DateTimeOffset committerWhen;
        internal string committerName;
        internal string committerEmail;
        internal string authorName;
        internal int initCounter;
    }

    /// <summary>
    /// Flags enum: values combine with bitwise OR, and None is 0.
    /// </summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    [global::System.FlagsAttribute]
    public enum CrudFilter : int
    {
        Create = 1,
        Read = 2,
        Update = 4,
        Delete = 8,
        None = 0,
        /// <summary>
        /// Mutate is 13 = 1 + 4 + 8, that is Create | Update | Delete; it leaves out Read (2).
        /// </summary>
        Mutate = 13,
    }

    /// <summary>
    /// One step of a node path for a database trigger event, together with the field it is tied to,
    /// if any.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public class DatabaseTriggerEventStepViewModel : NodePathStepViewModel
    {
        internal Vallavan.Index.DatabaseTriggerEvent dte;
        internal Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> fieldOpt;
        internal int initCounter;

        public DatabaseTriggerEventStepViewModel(IxdaRio.IAppWorkspace workspace, Vallavan.Index.DatabaseTriggerEvent dte, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> fieldOpt)
        {
            this.dte = dte;
            // F# None is null at runtime, which is why FieldName checks for null: fieldOpt = Some
            // id with Name "Amount" gives "Amount", and None gives null.
            this.fieldOpt = fieldOpt;
        }

        /// <summary>
        /// Label for the step kind, the same for every instance; the two option flags are fixed
        /// arguments to ToPrettyString.
        /// </summary>
        public override string SyntaxName => OutlineNodeTypes.TriggerEvent.ToPrettyString(Microsoft.FSharp.Core.FSharpOption<bool>.Some(true), Microsoft.FSharp.Core.FSharpOption<bool>.Some(false));

        /// <summary>
        /// The event's own text form names the step.
        /// </summary>
        public string Name => dte.ToString();

        /// <summary>Null when the event is not tied to a field.</summary>
        public string FieldName => fieldOpt == null ? null : fieldOpt.Value.Name;
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public partial class DeclarationLinkViewModel2 : TreeNodeViewModel
    {
        /// <summary>
        /// Fields of this part of the partial class: the link, the workspace it belongs to, and the
        /// construction counter.
        /// </summary>
        internal Vallavan.Semantics.SemanticAnalysis.Link link;
        internal IxdaRio.IAppWorkspace context;
        internal int initCounter;
    }

    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public class DeveloperToolsViewModel : ViewModel
    {
        internal IxdaRio.ViewModel.DeveloperReportsViewModel reporting;
        internal IxdaRio.ViewModel.DeveloperOperationsViewModel operations;
        internal int initCounter;

        /// <summary>The developer tools of the workspace: its reports.</summary>
        public DeveloperToolsViewModel(IxdaRio.IAppWorkspace workspace)
        {
            // The reports view model is built from the same workspace.
            reporting = new IxdaRio.ViewModel.DeveloperReportsViewModel(workspace);
            initCounter = 1;
        }

        /// <summary>The developer reports (solution metrics, categorized usages, parse errors, ...), run into one folder.</summary>
        public IxdaRio.ViewModel.DeveloperReportsViewModel Reporting => reporting;
    }

    /// <summary>
    /// A directory segment of a displayed path, with an optional aliased path.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class DirectoryPathSegmentViewModel : FileSystemPathSegmentViewModel
    {
        internal global::Microsoft.FSharp.Core.FSharpOption<string> aliasedPath;
        internal int directoryInitCounter;

        public DirectoryPathSegmentViewModel(string name, global::Microsoft.FSharp.Core.FSharpOption<string> aliasedPath)
        {
            // Name and initCounter belong to the base, whose protected constructor sets nothing;
            // each counter is set to 1 for its own class level.
            this.name = name;
            this.initCounter = 1;
            this.aliasedPath = aliasedPath;
            this.directoryInitCounter = 1;
        }
    }

    /// <summary>
    /// Values start at 1, so default(ExpansionStateInstruction), which is 0, matches no named
    /// instruction.
    /// </summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public enum ExpansionStateInstruction : int
    {
        ExpandAll = 1,
        CollapseAll = 2,
        ExpandModules = 3,
        ExpandObjects = 4,
        ExpandPinned = 5,
    }

    /// <summary>
    /// AssignAndRead is 0 and is therefore the default.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public enum FieldFilterEnum : byte
    {
        AssignAndRead = 0,
        AssignOnly = 1,
    }

    /// <summary>
    /// Directory is 0 and is therefore the default.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public enum FileKind : byte
    {
        Directory = 0,
        File = 1,
    }

    /// <summary>
    /// A file segment; it adds only its own counter to the base.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class FilePathSegmentViewModel : FileSystemPathSegmentViewModel
    {
        internal int fileInitCounter;

        public FilePathSegmentViewModel(string name)
        {
            this.name = name;
            this.initCounter = 1;
            this.fileInitCounter = 1;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public class FileSystemPathSegmentViewModel : ViewModel
    {
        internal string name;
        internal int initCounter;

        /// <summary>
        /// For the directory and file segment kinds, which set the name themselves.
        /// </summary>
        protected FileSystemPathSegmentViewModel()
        {
        }

        /// <summary>
        /// Public constructor for a plain segment; the protected constructor leaves name null and
        /// initCounter 0 for subclasses to set.
        /// </summary>
        public FileSystemPathSegmentViewModel(string name)
        {
            this.name = name;
            this.initCounter = 1;
        }

        public string Name => name;
    }

    /// <summary>
    /// Selects which flow search runs: in-flows, out-flows, or the shortest path between two nodes.
    /// </summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public enum FlowsSearchKind : int
    {
        InFlows = 0,
        OutFlows = 1,
        ShortestPath = 2,
    }

    /// <summary>
    /// Brush and font-weight pairs for punctuation and hint names in headers; each colour field
    /// goes with the weight field after it.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class HeaderCodeStyle
    {
        internal global::System.Windows.Media.SolidColorBrush separatorForeground;
        internal global::System.Windows.FontWeight separatorFontWeight;
        internal global::System.Windows.Media.SolidColorBrush semicolonForeground;
        internal global::System.Windows.FontWeight semicolonFontWeight;
        internal global::System.Windows.Media.SolidColorBrush colonForeground;
        internal global::System.Windows.FontWeight colonFontWeight;
        internal global::System.Windows.Media.SolidColorBrush commaForeground;
        internal global::System.Windows.FontWeight commaFontWeight;
        internal global::System.Windows.Media.SolidColorBrush hintNameForeground;
        internal global::System.Windows.FontWeight hintNameFontWeight;
    }

    /// <summary>
    /// What a graph node view model needs from its host: the workspace, an optional flow search
    /// origin id, the search options, the pinned nodes, and whether to include unpinned ones.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public interface IGraphNodeContext
    {
        IxdaRio.IAppWorkspace Workspace { get; }
        /// <summary>
        /// None when no origin is set; the id is a long, like the node ids that ShortestPathWindow
        /// takes.
        /// </summary>
        FSharpOption<long> FlowSearchOrigin { get; }
        Vallavan.Semantics.FlowSearchOptions SearchOptions { get; }
        global::System.Collections.ObjectModel.ObservableCollection<IxdaRio.ViewModel.GraphNodeViewModel> Pinned { get; }
        bool IncludeUnpinned { get; set; }
        void InvalidateView();
    }

    /// <summary>
    /// A module that depends on the shown one; appWorkspace and id live in the base class and are
    /// set directly.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class InboundModuleDependencyViewModel : CommonModuleDependencyViewModel
    {
        internal string version;
        internal int initCounter;
        internal string publisher;
        internal string name;

        /// <summary>A module that depends on the shown one: its id, publisher, name and version ("?" when not in the workspace).</summary>
        public InboundModuleDependencyViewModel(IxdaRio.IAppWorkspace context, AppWorkspaceViewModel appWorkspaceViewModel, Guid id, string publisher, string name, string version)
        {
            this.appWorkspace = context;
            this.id = id;
            this.publisher = publisher;
            this.name = name;
            this.version = version;
            this.initCounter = 1;
        }

        public string Publisher => publisher;
        public string Name => name;
        public string Version => version;
    }

    /// <summary>
    /// A query text stored together with a file name.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public class KnownQueryViewModel : ViewModel
    {
        internal string query;
        internal string fileName;
        internal int initCounter;

        /// <summary>
        /// Parameters come as fileName then query, the reverse of the field order; swapping them at
        /// a call site still compiles, because both are strings.
        /// </summary>
        public KnownQueryViewModel(string fileName, string query)
        {
            this.fileName = fileName;
            this.query = query;
            this.initCounter = 1;
        }

        public string Query => query;

        public string FileName => fileName;
    }

    /// <summary>
    /// Wraps one module dependency for display.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class ModuleDependencyViewModel
    {
        internal Vallavan.Workspace.ModuleDependency dependency;

        public ModuleDependencyViewModel(Vallavan.Workspace.ModuleDependency dependency)
        {
            this.dependency = dependency;
        }

        public string Name => dependency.Name;

        /// <summary>
        /// Publisher, version and id of the module depended on.
        /// </summary>
        public string ToolTipLabel => $"{dependency.Name} by {dependency.Publisher}, version {dependency.Version} ({dependency.Id})";
    }

    /// <summary>
    /// Package is 0 and is therefore the default; the three WorkspaceSource values split workspace
    /// sources further.
    /// </summary>
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public enum ModuleSourceType : int
    {
        Package = 0,
        WorkspaceSource = 1,
        WorkspaceSourceUntrackedGit = 2,
        WorkspaceSourceTrackedGit = 3,
    }

    /// <summary>
    /// Wraps a module visibility entry for display, like ModuleDependencyViewModel but without a
    /// version.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class ModuleVisibilityViewModel
    {
        internal Vallavan.Workspace.ModuleVisibility moduleVisibility;

        public ModuleVisibilityViewModel(Vallavan.Workspace.ModuleVisibility moduleVisibility)
        {
            this.moduleVisibility = moduleVisibility;
        }

        public string Name => moduleVisibility.Name;

        /// <summary>
        /// Publisher and id of the module the internals are visible to.
        /// </summary>
        public string ToolTipLabel => $"{moduleVisibility.Name} by {moduleVisibility.Publisher} ({moduleVisibility.Id})";
    }

    /// <summary>
    /// A module the shown one depends on, together with its resolution data.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class OutboundModuleDependencyViewModel : CommonModuleDependencyViewModel
    {
        internal VersionConstraintViewModel versionConstraint;
        internal string version;
        internal FSharpOption<Vallavan.Workspace.DependencyMagic> magic;
        /// <summary>
        /// Hides the base class's id field; the constructor sets both, so code in either class sees
        /// the same value.
        /// </summary>
        internal Guid id;
        internal int initCounter;
        internal string publisher;
        internal string name;
        internal FSharpOption<Vallavan.Workspace.ModuleSource> source;

        /// <summary>
        /// A module the shown one depends on: its id, publisher, name, resolved version (empty while
        /// unresolved), version constraint, the resolution source the dependency was declared from
        /// (None when discovery does not know the dependency) and its magic.
        /// </summary>
        public OutboundModuleDependencyViewModel(IxdaRio.IAppWorkspace context, AppWorkspaceViewModel appWorkspaceViewModel, Guid id, string publisher, string name, string version,
            VersionConstraintViewModel versionConstraint, FSharpOption<Vallavan.Workspace.ModuleSource> source, FSharpOption<Vallavan.Workspace.DependencyMagic> magic)
        {
            this.appWorkspace = context;
            // Sets this class's id; the cast on the next line reaches the hidden base id.
            this.id = id;
            ((CommonModuleDependencyViewModel)this).id = id;
            this.publisher = publisher;
            this.name = name;
            this.version = version;
            this.versionConstraint = versionConstraint;
            // Source gives Ok only when this is Some and version is non-empty. For example, source
            // Some with version "" still yields Error "The dependency X by Y is not resolved".
            // IsWorkspaceSource needs only Some with IsWorkspace.
            this.source = source;
            this.magic = magic;
            this.initCounter = 1;
        }

        public string Publisher => publisher;
        public string Name => name;
        public string Version => version;
        public VersionConstraintViewModel VersionConstraint => versionConstraint;

        /// <summary>The resolution source, or an error while the dependency is not resolved.</summary>
        public FSharpResult<Vallavan.Workspace.ModuleSource, string> Source =>
            source != null && !string.IsNullOrEmpty(version)
                ? FSharpResult<Vallavan.Workspace.ModuleSource, string>.NewOk(source.Value)
                : FSharpResult<Vallavan.Workspace.ModuleSource, string>.NewError($"The dependency {name} by {publisher} is not resolved");

        /// <summary>True when the dependency was declared by a module of the workspace sources.</summary>
        public bool IsWorkspaceSource => source != null && source.Value.IsWorkspace;
    }

    /// <summary>
    /// The page counterpart of the database trigger step, with the same label and the same
    /// null-for-None field name.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public class PageTriggerEventStepViewModel : NodePathStepViewModel
    {
        internal Vallavan.Index.PageTriggerEvent pte;
        internal Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> fieldOpt;
        internal int initCounter;

        public PageTriggerEventStepViewModel(IxdaRio.IAppWorkspace workspace, Vallavan.Index.PageTriggerEvent pte, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> fieldOpt)
        {
            this.pte = pte;
            // None arrives as null, and FieldName then returns null.
            this.fieldOpt = fieldOpt;
        }

        public override string SyntaxName => OutlineNodeTypes.TriggerEvent.ToPrettyString(Microsoft.FSharp.Core.FSharpOption<bool>.Some(true), Microsoft.FSharp.Core.FSharpOption<bool>.Some(false));

        public string Name => pte.ToString();

        /// <summary>Null when the event is not tied to a field.</summary>
        public string FieldName => fieldOpt == null ? null : fieldOpt.Value.Name;
    }

    /// <summary>
    /// Abstract base for report data item changes; it adds only a counter to the linkable
    /// declaration base.
    /// </summary>
    [global::Microsoft.FSharp.Core.AbstractClassAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public abstract class ReportDataItemChangeViewModel : DeclarationLinkableViewModel
    {
        internal int initCounter;
    }

    /// <summary>
    /// Ahead and behind counts, each nullable, so one can be absent while the other is known.
    /// </summary>
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.AllowNullLiteralAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public sealed class RepositoryTrackingViewModel
    {
        internal Nullable<int> behindBy;
        internal Nullable<int> aheadBy;
    }

}

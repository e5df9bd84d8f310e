/*
 * Wraps workspace and package-cache domain values in read-only properties, commands, brushes and
 * strings that a WPF view can bind to. A cache module row gets its size as a
 * TaskViewModel<DataLengthViewModel>, so the view can show the task's progress and then a byte
 * count scaled to a readable unit. Version constraints are turned into row view models by the
 * Create factory, which picks a subclass from the union case. A constraint list takes its header
 * text and colours from an F# Result. Resolution depths are a fixed set of shared instances that
 * supply labels and a small explanatory graph.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.Msagl.Drawing;

using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
[AllowNullLiteralAttribute()]
[Serializable()]
public partial class PackageCacheModuleAgentViewModel : ViewModel
{
    internal PackageCacheAgentViewModel cache;
    internal IPackageCacheModuleAgent agent;
    internal CancellationTokenSource cts;
    internal DataLengthViewModel cachedSize;
    /// <summary>
    /// Holds the size computation; Size, Completion and RecomputeSize all go through its Value, so
    /// all three refer to the same task until the cache is invalidated.
    /// </summary>
    internal LazyCache<TaskViewModel<DataLengthViewModel>> sizeTaskViewModel;
    public PackageCacheAgentViewModel Cache
    {
        get
        {
           return this.cache;
           
        }
    }
    public string Descriptor
    {
        get
        {
           return this.agent.Descriptor;
           
        }
    }
    public string WorkState
    {
        get
        {
           return this.agent.WorkState.Descriptor;
           
        }
    }
    public string FileName
    {
        get
        {
           // The struct is copied to a local before its Name is read; the same pattern is used for
           // LocalPath below.
           FileName fileName = this.agent.FileName;

           return fileName.Name;
           
        }
    }
    public string DirectoryOrNullSymbolString
    {
        get
        {
           FileName fileName = this.agent.FileName;

           // Any FileName case other than tag 0 shows the folder glyph; tag 0 gives null, so a
           // bound text element shows nothing.
           if (fileName.Tag != 0)
             {
                return "🗁";
             }
           else
             {
                return null;
             }
           
        }
    }
    public string LocalPath
    {
        get
        {
           FilePath localPath = this.agent.LocalPath;

           return localPath.Name;
           
        }
    }
    public ModuleDefinition Module
    {
        get
        {
           return this.agent.Module;
           
        }
    }
    public TaskViewModel<DataLengthViewModel> Size
    {
        get
        {
           return this.sizeTaskViewModel.Value;
           
        }
    }
    public void RecomputeSize()
    {
        // Invalidate drops the current size task. The Value read that follows is thrown away and
        // is there only to make the cache build a fresh task now, not at the next Size or
        // Completion read.
        this.sizeTaskViewModel.Invalidate();

        TaskViewModel<DataLengthViewModel> vm = this.sizeTaskViewModel.Value;
    }
    public DataLengthViewModel CachedSize
    {
        get
        {
           return this.cachedSize;
           
        }
    }
    public Task Completion
    {
        get
        {
           // Completion is the size task seen as a plain Task, so callers can await the size
           // without knowing its result type.
           return this.sizeTaskViewModel.Value.Task;
           
        }
    }
}
[AbstractClassAttribute()]
[Serializable()]
public abstract partial class TraceableVersionConstraintViewModel
{
    internal VersionConstraint vc;
    internal FilePath path;
    internal ModuleDefinition md;
    internal bool isHighlighted;
    internal string physicalPath;
    public string Path
    {
        get
        {
           return this.path.Name;
           
        }
    }
    public string PhysicalPath
    {
        get
        {
           return this.physicalPath;
           
        }
    }
    public ICommand OpenPathCommand
    {
        get
        {
            // A new command object is built on each read. Both delegates are converted to F#
            // functions because FuncCommand takes F# function values.
            return new FuncCommand(FuncConvert.FromFunc<object, bool>(this.CanExecuteOpenPathCommand), FuncConvert.FromAction<object>(this.ExecuteOpenPathCommand));
           
        }
    }
    public ModuleDefinition Module
    {
        get
        {
           return this.md;
           
        }
    }
    public string VersionOperator
    {
        get
        {
           // Only the Exact case shows "="; every other constraint case is shown as a lower bound,
           // "≥".
           if (this.vc as VersionConstraint.Exact != null)
             {
                return "=";
             }
           else
             {
                return "≥";
             }
           
        }
    }
    public Version Version
    {
        get
        {
           return this.vc.Version;
           
        }
    }
    public bool IsHighlighted
    {
        get
        {
           return this.isHighlighted;
           
        }
        set
        {
           var highlighted = value;

           // The field is written only when the value actually changes; setting the same value
           // again does nothing.
           if (highlighted != this.isHighlighted)
             {
                this.isHighlighted = value;
             }
           
        }
    }
    /// <summary>
    /// Maps each TraceableVersionConstraint case to its own view-model subclass. It unpacks the
    /// case's tuple fields into path, module, constraint and, where present, the dependency and its
    /// source. The shared highlight flag is set afterwards, through the setter.
    /// </summary>
    public static TraceableVersionConstraintViewModel Create(IWorkspaceDiscoveryAgent agent, TraceableVersionConstraint tc, bool isHighlighted)
    {
        TraceableVersionConstraintViewModel vm;

        TraceableVersionConstraint constraint = tc;

        TraceableVersionConstraint.Intrinsic intrinsic;

        VersionConstraint vc;

        FilePath path;

        ModuleDefinition md;
        // Dependency fields: Item1 is the path, Item2 the module, Item3 the dependency, Item4 the
        // constraint and Item5 the source. The constructor takes them in a different order, so
        // keep the mapping in step if the union changes.
        if (constraint as TraceableVersionConstraint.Dependency != null)
          {
             TraceableVersionConstraint.Dependency dependency = (TraceableVersionConstraint.Dependency)tc;

             vc = dependency.Item4;

             ModuleSource dependencySource = dependency.Item5;

             path = dependency.Item1;

             md = dependency.Item2;

             ModuleDependency dependencyModule = dependency.Item3;
             
             vm = new DependencyVersionConstraintViewModel(agent, path, md, dependencyModule, vc, dependencySource);
          }
        else
          {
             // Application has no dependency item, so its constraint and source sit one position
             // earlier (Item3 and Item4).
             if (constraint as TraceableVersionConstraint.Application != null)
               {
                  TraceableVersionConstraint.Application application = (TraceableVersionConstraint.Application)tc;

                  vc = application.Item3;

                  ModuleSource dependencySource = application.Item4;

                  path = application.Item1;

                  md = application.Item2;

                  vm = new ApplicationVersionConstraintViewModel(agent, path, md, vc, dependencySource);
               }
             else
               {
                  // Any case that is neither Dependency nor Application is cast to Intrinsic.
                  // Intrinsic carries only a path, a module and a constraint, so it has no source.
                  intrinsic = (TraceableVersionConstraint.Intrinsic)tc;
                  
                  vc = intrinsic.Item3;
                  
                  path = intrinsic.Item1;
                  
                  md = intrinsic.Item2;

                  vm = new IntrinsicVersionConstraintViewModel(agent, path, md, vc);
               }
          }

        // Highlighting is set after construction, so none of the three constructors needs the
        // flag.
        vm.IsHighlighted = isHighlighted;

        return vm;
        
    }
}
[Serializable()]
public class ResolvableConstraintListViewModel
{
    internal bool includeHeader;
    /// <summary>
    /// An F# Result: Ok holds the resolved constraint and Error holds the conflict. Tag 1 is the
    /// Error case, which every property below tests.
    /// </summary>
    internal FSharpResult<VersionConstraint, VersionConstraintsConflict> resolution;
    internal ObservableCollection<TraceableVersionConstraintViewModel> constraintViewModels;
    public bool IncludeHeader
    {
        get
        {
           return this.includeHeader;
           
        }
    }
    public ObservableCollection<TraceableVersionConstraintViewModel> Constraints
    {
        get
        {
           return this.constraintViewModels;
           
        }
    }
    public bool IsOk
    {
        get
        {
           FSharpResult<VersionConstraint, VersionConstraintsConflict> result = this.resolution;

           // IsOk, HeaderText, HeaderColor and ResolutionColor all branch on this same Error test.
           // A conflict gives false, error text and red. A resolved list gives true, neutral text,
           // and black for the header or green for the resolution.
           if (result.Tag == 1)
             {
                return false;
             }
           else
             {
                return true;
             }
           
        }
    }
    public string HeaderText
    {
        get
        {
           FSharpResult<VersionConstraint, VersionConstraintsConflict> result = this.resolution;

           if (result.Tag == 1)
             {
                return "Error: Unresolvable version constraints";
             }
           else
             {
                return "Resolvable version constraints";
             }
           
        }
    }
    public SolidColorBrush HeaderColor
    {
        get
        {
           FSharpResult<VersionConstraint, VersionConstraintsConflict> result = this.resolution;

           if (result.Tag == 1)
             {
                return Brushes.Red;
             }
           else
             {
                return Brushes.Black;
             }
           
        }
    }
    public SolidColorBrush ResolutionColor
    {
        get
        {
           FSharpResult<VersionConstraint, VersionConstraintsConflict> result = this.resolution;

           if (result.Tag == 1)
             {
                return Brushes.Red;
             }
           else
             {
                return Brushes.Green;
             }
           
        }
    }
}
[AllowNullLiteralAttribute()]
[Serializable()]
public partial class ResolvedModuleViewModel
{
    internal ResolvedModule resolution;
    internal bool isError;
    internal IFileProvider fileProvider;
    public string Path
    {
        get
        {
           FilePath path = this.resolution.Path;

           return path.Name;
           
        }
    }
    public ICommand OpenPathCommand
    {
        get
        {
           // Unlike the constraint rows, this command is built with only an execute action, so any
           // can-execute state comes from FuncCommand.New.
           return FuncCommand.New(FuncConvert.FromAction<object>(this.ExecuteOpenPathCommand));
           
        }
    }
}
[AllowNullLiteralAttribute()]
[Serializable()]
[SealedAttribute()]
public sealed partial class TaskViewModel<TResult> : ViewModel
{
    internal Task<TResult> task;
    public Task<TResult> Task
    {
        get
        {
           return this.task;
           
        }
    }
    public Task Completion
    {
        get
        {
           return this.task;
           
        }
    }
    /// <summary>
    /// Task.Result would block on an unfinished task and throw on a faulted or canceled one. This
    /// getter returns default(TResult) in those cases, so a binding can read it at any time. For
    /// example, it gives null for a reference type while the task is still running.
    /// </summary>
    public TResult Result
    {
        get
        {
           if (this.task.Status == TaskStatus.RanToCompletion)
             {
                return this.task.Result;
             }
           else
             {
                return default(TResult);
             }
           
        }
    }
    public TaskStatus Status
    {
        get
        {
           return this.task.Status;
           
        }
    }
    public bool IsCompleted
    {
        get
        {
           return this.task.IsCompleted;
           
        }
    }
    public bool IsNotCompleted
    {
        get
        {
           return !(this.task.IsCompleted);
           
        }
    }
    public bool IsSuccessfullyCompleted
    {
        get
        {
           return this.task.Status == TaskStatus.RanToCompletion;
           
        }
    }
    public bool IsCanceled
    {
        get
        {
           return this.task.IsCanceled;
           
        }
    }
    public bool IsFaulted
    {
        get
        {
           return this.task.IsFaulted;
           
        }
    }
    public AggregateException Exception
    {
        get
        {
           return this.task.Exception;
           
        }
    }
    public Exception InnerException
    {
        get
        {
           // Task.Exception is null unless the task faulted. The first inner exception is used
           // because the aggregate wrapper's own message is less specific.
           if (this.task.Exception == null)
             {
                return null;
             }
           else
             {
                return this.task.Exception.InnerException;
             }
           
        }
    }
    public string ErrorMessage
    {
        get
        {
           TaskViewModel<TResult> vm = this;

           // ErrorMessage goes through InnerException, so it is null both for tasks that did not
           // fault and for a fault with no inner exception.
           if (vm.InnerException == null)
             {
                return null;
             }
           else
             {
                return vm.InnerException.Message;
             }
           
        }
    }
}
[Serializable()]
public partial class PackageResolutionDepthViewModel
{
    internal PackageResolutionDepth depth;
    internal static PackageResolutionDepthViewModel workspace;
    internal static PackageResolutionDepthViewModel workspaceToPackage;
    internal static PackageResolutionDepthViewModel workspaceToPackageAndPropagated;
    internal static PackageResolutionDepthViewModel transitive;
    /// <summary>
    /// The four depth instances, in the order that Lookup searches.
    /// </summary>
    internal static FSharpList<PackageResolutionDepthViewModel> items;
    public static PackageResolutionDepthViewModel Workspace
    {
        get
        {
           return PackageResolutionDepthViewModel.workspace;
           
        }
    }
    public static PackageResolutionDepthViewModel WorkspaceToPackage
    {
        get
        {
           return PackageResolutionDepthViewModel.workspaceToPackage;
           
        }
    }
    public static PackageResolutionDepthViewModel WorkspaceToPackageAndPropagated
    {
        get
        {
           return PackageResolutionDepthViewModel.workspaceToPackageAndPropagated;
           
        }
    }
    public static PackageResolutionDepthViewModel Transitive
    {
        get
        {
           return PackageResolutionDepthViewModel.transitive;
           
        }
    }
    public static FSharpList<PackageResolutionDepthViewModel> Items
    {
        get
        {
           return PackageResolutionDepthViewModel.items;
           
        }
    }
    public static PackageResolutionDepthViewModel Lookup(PackageResolutionDepth depth)
    {
        FSharpList<PackageResolutionDepthViewModel> list = PackageResolutionDepthViewModel.items;

        // Seq.find returns the first item in items for which IsMatch holds. It throws
        // KeyNotFoundException if no item matches, so every depth value passed in must have an
        // entry in items.
        return SeqModule.Find<PackageResolutionDepthViewModel>(FuncConvert.FromFunc<PackageResolutionDepthViewModel, bool>((item) => { return IsMatch(depth, item); }), list);
        
    }
    public PackageResolutionDepth GetDepth()
    {
        return this.depth;
        
    }
    public string Symbolic
    {
        get
        {
           // Tags 0, 1 and 2 are Workspace, WorkspaceToPackage and
           // WorkspaceToPackageAndPropagated. Every other tag falls to the transitive text. Name
           // and Description use the same mapping.
           switch (this.depth.Tag)
             {
                case 0:
                   return "W";
                   
                case 1:
                   return "W→P";
                   
                case 2:
                   return "W→PP";
                   
           default:
                   return "W→P→*";
                   
             }
           
        }
    }
    public string Name
    {
        get
        {
           switch (this.depth.Tag)
             {
                case 0:
                   return "Workspace";
                   
                case 1:
                   return "Workspace & Direct Dependencies";
                   
                case 2:
                   return "Workspace & Direct/Propagated Dependencies";
                   
           default:
                   return "Workspace & Transitive Dependencies";
                   
             }
           
        }
    }
    public string Description
    {
        get
        {
           switch (this.depth.Tag)
             {
                case 0:
                   return "Workspace modules (app.json).";
                   
                case 1:
                   return "Workspace modules (app.json) as well as direct package depencencies (*.app).";
                   
                case 2:
                   return "Workpace modules (app.json) as well as direct package dependencies (*.app) and their propagated dependencies.";
                   
           default:
                   return "Workspace modules (app.json) and all dependencies transitively (recursively).";
                   
             }
           
        }
    }
    /// <summary>
    /// Builds a new diagram on each read. W stands for the workspace and P1 to P4 for packages: W
    /// depends on P1, P1 on P2 and P3, and P2 on P4. The dashed W→P2 and W→P3 edges show
    /// dependencies propagated through P1. Nodes passed to SetNodeColor with light grey are the
    /// ones outside the selected depth.
    /// </summary>
    public Microsoft.Msagl.Drawing.Graph Graph
    {
        get
        {
           var graph = new Microsoft.Msagl.Drawing.Graph();

           var layoutSettings = new Microsoft.Msagl.Layout.Layered.SugiyamaLayoutSettings(); layoutSettings.EdgeRoutingSettings.EdgeRoutingMode = Microsoft.Msagl.Core.Routing.EdgeRoutingMode.RectilinearToCenter; layoutSettings.EdgeRoutingSettings.EdgeRoutingMode = Microsoft.Msagl.Core.Routing.EdgeRoutingMode.SugiyamaSplines; graph.LayoutAlgorithmSettings = layoutSettings;

           graph.Attr.BackgroundColor = Microsoft.Msagl.Drawing.Color.White;

           // Left-to-right layers place W at the left and the deepest package, P4, at the right.
           graph.Attr.LayerDirection = LayerDirection.LR;

           Microsoft.Msagl.Drawing.Color color = Microsoft.Msagl.Drawing.Color.LightGray;
           
           Node w = graph.AddNode("W");

           Node p1 = graph.AddNode("P1");

           Node p2 = graph.AddNode("P2");

           Node p3 = graph.AddNode("P3");

           Node p4 = graph.AddNode("P4");

           graph.AddEdge(w.Id, p1.Id);

           graph.AddEdge(p1.Id, p2.Id);

           graph.AddEdge(p1.Id, p3.Id);

           graph.AddEdge(p2.Id, p4.Id);

           Edge wp2e = graph.AddEdge(w.Id, p2.Id);

           Edge wp3e = graph.AddEdge(w.Id, p3.Id);

           p1.Attr.AddStyle(Style.Dashed);

           wp2e.Attr.AddStyle(Style.Dashed);

           wp3e.Attr.AddStyle(Style.Dashed);

           p1.Attr.AddStyle(Style.Dashed);

           PackageResolutionDepth selectedDepth = this.depth;

           switch (selectedDepth.Tag)
             {
                // Direct dependencies only: P1 stays in, and the packages it brings in (P2, P3,
                // P4) are marked.
                case 1:
                   
                   Diagnostic.SetNodeColor(color, p2); Diagnostic.SetNodeColor(color, p3); Diagnostic.SetNodeColor(color, p4);
                   break;
                   
                // Propagated depth keeps P1 to P3, which W reaches directly or through a dashed
                // edge. Only P4, which only P2 leads to, is marked.
                case 2:
                   
                   Diagnostic.SetNodeColor(color, p4);
                   break;
                   
                // Transitive depth includes every package, so no node is marked.
                case 3:
                   break;

                // The default branch handles tag 0, workspace only, by marking all four packages
                // so only W stands out.
                default:
                   
                   Diagnostic.SetNodeColor(color, p1); Diagnostic.SetNodeColor(color, p2); Diagnostic.SetNodeColor(color, p3); Diagnostic.SetNodeColor(color, p4);
                   break;
             }

           return graph;
           
        }
    }
    public bool IsW
    {
        get
        {
           // F# generic equality against the shared union value, so each Is... flag is true for
           // exactly one depth. The view can use these flags to select or highlight the matching
           // option.
           return this.depth.Equals(PackageResolutionDepth.Workspace, LanguagePrimitives.GenericEqualityComparer);
           
        }
    }
    public bool IsWP
    {
        get
        {
           return this.depth.Equals(PackageResolutionDepth.WorkspaceToPackage, LanguagePrimitives.GenericEqualityComparer);
           
        }
    }
    public bool IsWPP
    {
        get
        {
           return this.depth.Equals(PackageResolutionDepth.WorkspaceToPackageAndPropagated, LanguagePrimitives.GenericEqualityComparer);
           
        }
    }
    public bool IsTransitive
    {
        get
        {
           return this.depth.Equals(PackageResolutionDepth.Transitive, LanguagePrimitives.GenericEqualityComparer);
           
        }
    }
    public bool IsVisualStudioCodeBehavior
    {
        get
        {
           return this.depth.IsVisualStudioCodeDefault;
           
        }
    }
}
[AllowNullLiteralAttribute()]
[Serializable()]
public class DataLengthViewModel
{
    internal long lengthInBytes;
    internal string unitName;
    internal double length;
    internal string format;

    /// <summary>Scales the byte count to the largest unit (bytes, KB, MB, GB, TB) that keeps it at 1 or more.</summary>
    public DataLengthViewModel(long lengthInBytes)
    {
        string[] units = { "bytes", "KB", "MB", "GB", "TB" };
        this.lengthInBytes = lengthInBytes;
        double length = lengthInBytes;
        int unit = 0;
        // Divides by 1024 while the magnitude is at least 1024 and a larger unit remains. Abs lets
        // negative lengths scale the same way. For example, 1536 gives 1.5 KB and 500 stays at 500
        // bytes. Values of 1024 TB or more stay in TB, because the loop stops at the last unit.
        while (System.Math.Abs(length) >= 1024.0 && unit < units.Length - 1)
        {
            length /= 1024.0;
            unit++;
        }
        this.length = length;
        this.unitName = units[unit];
        // Whole bytes are shown without decimals. Scaled units keep one decimal, so 1536 formats
        // as "1.5" and 1,000,000 as "976.6".
        this.format = unit == 0 ? "0" : "0.0";
    }

    public long LengthInBytes
    {
        get
        {
           return this.lengthInBytes;
           
        }
    }
    public double Length
    {
        get
        {
           return this.length;
           
        }
    }
    public string Format
    {
        get
        {
           return this.format;
           
        }
    }
    public string UnitName
    {
        get
        {
           return this.unitName;
           
        }
    }
    public string FormattedLength
    {
        get
        {
           double length = this.length;

           // Builds a composite format such as "{0:0.0}". The value is rounded to that precision
           // and uses the current culture's decimal separator, and the unit name is not included.
           return string.Format("{0:" + this.format + "}", length);
           
        }
    }
}
}

/*
 * Turns the link accumulators of page extension, page customization and report body nodes into a
 * single sequence of Link values for each node. Each piece is an F# function object: those with no
 * captured state are shared through a static Instance, and those that need earlier arguments keep
 * them in public fields until a later Invoke supplies the rest. Page extensions take two steps:
 * PageExtensionBodyLinks joins the property, layout, views and actions results with the code
 * result, and PageExtensionFolder returns a function that yields the Result of the body
 * accumulator it was given. PageCustomizationBodyFolder joins the same sections with no code part,
 * PageCustomizationFolder returns its body accumulator's Result, and ReportBodyFolder stores the
 * first report body arguments in ReportBodyLinks for a later call with labels and code. Every join
 * uses Seq.append, which is lazy, so no accumulator's links are enumerated until a caller reads
 * the final sequence.
 */
using Microsoft.FSharp.Core;

namespace IxdaRio
{
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class DeclarationSearch
{
  internal sealed partial class PageExtensionBodyLinks : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Property accumulator. It is not optional, so its Result is always the head of the joined
    /// sequence.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc;
    /// <summary>
    /// Optional layout accumulator. F# represents None as null, so a null here means the extension
    /// has no layout section and adds no links.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> pelaccOpt;
    /// <summary>
    /// Optional actions accumulator. It is declared before views but appended after them, so
    /// declaration order does not give output order.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> peaaccOpt;
    /// <summary>
    /// Optional views accumulator. When present, its links go between the layout links and the
    /// actions links.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionViews, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> pvaccOpt;

    /// <summary>
    /// Captures the four section accumulators for a later call that supplies the code accumulator.
    /// Nothing is checked here, so a null pacc only fails when Invoke reads pacc.Result.
    /// </summary>
    internal PageExtensionBodyLinks(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> pelaccOpt, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> peaaccOpt, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionViews, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> pvaccOpt)
    {
      // The fields are stored exactly as passed, so null options keep their None meaning for
      // Invoke.
      this.pacc = pacc;
      this.pelaccOpt = pelaccOpt;
      this.peaaccOpt = peaaccOpt;
      this.pvaccOpt = pvaccOpt;
    }

    /// <summary>
    /// Adds the code accumulator to the captured sections and joins them in a fixed order:
    /// properties, layout, views, actions, code. For example, properties [p1], no layout, views
    /// [v1], actions [a1] and code [c1] give p1, v1, a1, c1. The order must match
    /// PageCustomizationBodyFolder apart from the final code part.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> cacc)
    {
      {
        // The public fields are copied into locals once, so each null test and the .Value read
        // after it use the same reference even if a field is reassigned between them.
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> pelaccOpt_58_carg = this.pelaccOpt;
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> peaaccOpt_56_carg = this.peaaccOpt;
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionViews, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> pvaccOpt_59_carg = this.pvaccOpt;
        // The property links start the chain. Every later step either appends to this sequence or
        // passes it on unchanged.
        global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> _4 = this.pacc.Result;
        // A null option is None, so layout is skipped and the property links pass through
        // unchanged. Otherwise Seq.append adds the layout links after them without enumerating
        // either side.
        global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> withLayout = (pelaccOpt_58_carg != null) ? global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(_4, pelaccOpt_58_carg.Value.Result) : _4;
        // Views are added before actions, the same order PageCustomizationBodyFolder uses.
        // Swapping these two lines would reorder links for extensions that have both sections.
        global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> withViews = (pvaccOpt_59_carg != null) ? global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(withLayout, pvaccOpt_59_carg.Value.Result) : withLayout;
        // Actions close the section part of the chain. If all three options are None, withActions
        // is just the property links.
        global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> withActions = (peaaccOpt_56_carg != null) ? global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(withViews, peaaccOpt_56_carg.Value.Result) : withViews;
        // Code links always come last. cacc is not optional, so there is no null test, and a null
        // cacc would throw here.
        return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(withActions, cacc.Result);
      }
    }
  }

  /// <summary>
  /// First stage of the page extension callback. It takes five arguments and returns a function of
  /// positions, so the callback behaves as a six-argument function split into five plus one.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageExtensionFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>
  {
    /// <summary>
    /// The constructor sets no state, so every instance behaves the same. Callers use the shared
    /// Instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageExtensionFolder()
    {
    }

    /// <summary>
    /// The class has no fields, so one shared instance serves every page extension node.
    /// </summary>
    internal static readonly global::IxdaRio.DeclarationSearch.PageExtensionFolder Instance = new global::IxdaRio.DeclarationSearch.PageExtensionFolder();

    /// <summary>
    /// Stores this folder and all five arguments in a new PageExtensionFolderLinks and returns it
    /// as the positions function. No links are read here; pebacc.Result is first read when the
    /// returned function is called.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pebacc)
    {
      // The first argument becomes the parent back-reference. The rest are kept in the same order
      // the callback received them.
      return new global::IxdaRio.DeclarationSearch.PageExtensionFolderLinks(this, ctx, id, name, oref, pebacc);
    }
  }

  /// <summary>
  /// Second stage of PageExtensionFolder. It maps positions to the body accumulator's links.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageExtensionFolderLinks : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Back-reference to the folder that created this object. It is hidden from debugger variable
    /// windows so it does not clutter them.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::IxdaRio.DeclarationSearch.PageExtensionFolder parent;
    /// <summary>
    /// Context path passed to the first stage, kept as given.
    /// </summary>
    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
    /// <summary>
    /// Numeric argument from the first stage, stored unchanged.
    /// </summary>
    public int id;
    /// <summary>
    /// Name argument from the first stage, stored unchanged. It may be null if the caller passed
    /// null, because nothing is checked.
    /// </summary>
    public string name;
    /// <summary>
    /// Object reference from the first stage, kept as given.
    /// </summary>
    public global::Vallavan.Syntax.ObjectReference oref;
    /// <summary>
    /// Body accumulator whose Result Invoke returns. Its tuple type includes the code tuple, unlike
    /// the page customization body.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pebacc;

    /// <summary>
    /// Copies the first-stage arguments into fields, with owner going to parent. There is no
    /// validation, so a null pebacc only fails when Invoke runs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageExtensionFolderLinks(global::IxdaRio.DeclarationSearch.PageExtensionFolder owner, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pebacc)
    {
      this.parent = owner;
      this.ctx = ctx;
      this.id = id;
      this.name = name;
      this.oref = oref;
      this.pebacc = pebacc;
    }

    /// <summary>
    /// Second stage. It returns the body accumulator's Result directly, and the result does not
    /// change with p, so an empty or default ImmutableArray gives the same links.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      {
        // The sequence is returned without being enumerated or copied here, so any laziness in the
        // accumulator's Result reaches the caller.
        return this.pebacc.Result;
      }
    }
  }

  /// <summary>
  /// Combines the extension-level sections without the code part. It uses the same order as PageExtensionBodyLinks:
  /// properties, layout, views, actions.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageCustomizationBodyFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionViews, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// The constructor has no state to set. The shared Instance is used instead of creating new
    /// objects.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageCustomizationBodyFolder()
    {
    }

    /// <summary>
    /// One shared instance is enough because Invoke depends only on its arguments.
    /// </summary>
    internal static readonly global::IxdaRio.DeclarationSearch.PageCustomizationBodyFolder Instance = new global::IxdaRio.DeclarationSearch.PageCustomizationBodyFolder();

    /// <summary>
    /// Joins the page customization sections in the order properties, layout, views, actions, and
    /// stops there because there is no code part. For example, properties [p1, p2], no layout,
    /// views [v1] and no actions give p1, p2, v1. A caller that applies all five arguments at once
    /// reaches this overload directly.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionLayout, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> pelaccOpt, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionActions, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> peaaccOpt, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionViews, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> pvaccOpt)
    {
      // The property accumulator is required and starts the chain. A null pacc throws here.
      global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> _7 = pacc.Result;
      // A null layout option is None and leaves the property links unchanged. Otherwise the layout
      // links follow them lazily.
      global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> withLayout = (pelaccOpt != null) ? global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(_7, pelaccOpt.Value.Result) : _7;
      // Views come before actions, matching PageExtensionBodyLinks. Both combiners must stay in step, or links for
      // the same extension would come out in different orders depending on the path taken.
      global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> withViews = (pvaccOpt != null) ? global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(withLayout, pvaccOpt.Value.Result) : withLayout;
      // Actions are appended last when present. If every option is None, the result is just
      // pacc.Result.
      return (peaaccOpt != null) ? global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Semantics.SemanticAnalysis.Link>(withViews, peaaccOpt.Value.Result) : withViews;
    }
  }

  /// <summary>
  /// Callback for a page customization node. It takes the context, name, object reference, body
  /// accumulator and positions in one five-argument call, rather than the two-stage form
  /// PageExtensionFolder uses.
  /// </summary>
  [global::System.Serializable]
  internal sealed class PageCustomizationFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// No state is set here, so every call behaves the same whichever instance handles it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal PageCustomizationFolder()
    {
    }

    /// <summary>
    /// Shared instance for every page customization node, since the class has no fields.
    /// </summary>
    internal static readonly global::IxdaRio.DeclarationSearch.PageCustomizationFolder Instance = new global::IxdaRio.DeclarationSearch.PageCustomizationFolder();

    public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, global::Vallavan.Syntax.ObjectReference @ref, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> cbacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // The body accumulator's Result is handed back as is. Enumeration is left to the caller.
      return cbacc.Result;
    }
  }

  /// <summary>
  /// Curried step for a report body. The first call takes the context, the properties, and the optional
  /// data-set, request-page and rendering accumulators. The labels and code accumulators follow in
  /// a later call through ReportBodyLinks.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ReportBodyFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>>
  {
    // The constructor has no state. Calls go through the shared Instance.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportBodyFolder()
    {
    }

    // One instance is shared by every report body, because each call's arguments are carried by
    // the ReportBodyLinks it returns.
    internal static readonly global::IxdaRio.DeclarationSearch.ReportBodyFolder Instance = new global::IxdaRio.DeclarationSearch.ReportBodyFolder();

    // First stage of the report body callback. It receives the context, the required property
    // accumulator and three optional accumulators for data sets, request page and rendering. It
    // returns a function that still expects the optional labels accumulator and then the code
    // accumulator, and ReportBodyLinks serves as that function.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> dsacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> rpacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> reacc)
    {
      // Captures the first-stage arguments as they are. Absent options stay null inside ReportBodyLinks.
      return new global::IxdaRio.DeclarationSearch.ReportBodyLinks(this, ctx, pacc, dsacc, rpacc, reacc);
    }
  }

  [global::System.Serializable]
  internal sealed partial class ReportBodyLinks : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>
  {
    /// <summary>
    /// Back-reference to the ReportBodyFolder that created this object. It is hidden from debugger
    /// displays.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::IxdaRio.DeclarationSearch.ReportBodyFolder parent;
    /// <summary>
    /// Context path from the first stage, stored unchanged.
    /// </summary>
    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
    /// <summary>
    /// Property accumulator for the report. It is not wrapped in an option, so the first stage
    /// always supplies one.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc;
    /// <summary>
    /// Optional data set accumulator. Null stands for None, meaning the report has no data set
    /// section.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> dsacc;
    /// <summary>
    /// Optional request page accumulator. Its element tuple holds properties, optional layout and
    /// actions, a code tuple, an Identifier and positions. Null stands for None.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> rpacc;
    /// <summary>
    /// Optional rendering accumulator. Null stands for None, so later stages have to test it before
    /// reading Value.
    /// </summary>
    public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> reacc;

    /// <summary>
    /// Stores the arguments from ReportBodyFolder.Invoke. The rest of this type's members are defined with its
    /// other part.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ReportBodyLinks(global::IxdaRio.DeclarationSearch.ReportBodyFolder owner, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> dsacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> rpacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.SemanticAnalysis.Link>>> reacc)
    {
      // Each argument is stored as received, with owner going to parent. No defaults are filled
      // in, so absent options stay null.
      this.parent = owner;
      this.ctx = ctx;
      this.pacc = pacc;
      this.dsacc = dsacc;
      this.rpacc = rpacc;
      this.reacc = reacc;
    }
  }
}
}

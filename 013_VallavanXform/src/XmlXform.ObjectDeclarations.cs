/*
 * Builds the XML markup for object declarations (tables, table extensions, queries, XmlPorts,
 * control add-ins, enums and report extensions) as F# closures that a folder calls once a
 * declaration's children are already folded. Body closures combine the children's Result markups
 * in a fixed order into one body element. Declaration closures wrap that body with Id and Name
 * attributes and pass the source positions to a position formatter. Some take the positions as
 * their last argument. Others return a function that still waits for them, so the order of calls
 * is arguments first, positions last. Stateless closures share one static Instance per type
 * argument, and the context is carried along but never shapes the output.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Folder;

namespace Vallavan.Xform;

public static partial class XmlXform
{
internal sealed partial class ReportExtensionMarkup<TContext> : FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, global::Markup.ls>
{
  /// <summary>
  /// Formats with this closure's own PositionMarkup field, not a parent's. The Id text comes from
  /// int.ToString, Name goes in exactly as stored, and rbacc.Result becomes the single content
  /// child after the three attributes.
  /// </summary>
  public override global::Markup.ls Invoke(ImmutableArray<global::Vallavan.Syntax.Position> p)
  {
    // The Base attribute joins two friendly strings with a single space: the object reference
    // itself, then its inner Reference.
    return global::Vallavan.Xform.XmlXform.PositionedElement4(this.PositionMarkup,
      "ReportExtension",
      global::Markup.ls.NewAttribute("Id", id.ToString()),
      global::Markup.ls.NewAttribute("Name", name),
      global::Markup.ls.NewAttribute("Base",
        global::Vallavan.Syntax.ObjectReferenceExtensions.ToFriendlyString(oref) + " " +
        global::Vallavan.Syntax.ReferenceExtensions.ToFriendlyString(oref.Reference)), rbacc.Result, p);
  }
}

/// <summary>
/// The first half of a two-step table-body fold. It takes properties, fields, keys and optional
/// field groups, and the code section arrives later through the TableBodyMarkup it returns.
/// </summary>
[Serializable]
internal sealed class TableBodyFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Fields, global::Markup.ls>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Keys, global::Markup.ls>, FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.FieldGroups, global::Markup.ls>>, FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Markup.ls>, global::Markup.ls>>
{
  /// <summary>
  /// This closure captures nothing, so one shared instance per type argument is enough and is
  /// reused for every call.
  /// </summary>
  internal static readonly TableBodyFolder<TContext> Instance = new TableBodyFolder<TContext>();

  /// <summary>
  /// Empty, because the folder holds no fields; every per-call value lives in the TableBodyMarkup
  /// it creates.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal TableBodyFolder()
  {
  }

  /// <summary>
  /// The shared Instance allocates a fresh TableBodyMarkup on every call, so two table bodies
  /// folded in turn never share captured accumulators. None of the five arguments is checked here,
  /// and gacc may legitimately be None.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  public override FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration,
  global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Markup.ls>, global::Markup.ls> Invoke(TContext ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Fields, global::Markup.ls> facc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Keys, global::Markup.ls> kacc, FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.FieldGroups, global::Markup.ls>> gacc)
  {
    // Here too the call is split in two. The properties, fields, keys and optional field groups
    // are captured in TableBodyMarkup, and the code section supplies the last argument when TableBodyMarkup is invoked.
    return new TableBodyMarkup<TContext>(this, ctx, pacc, facc, kacc, gacc);
  }
}

/// <summary>
/// TableBodyMarkup holds the first part of a TableBody fold until the code section arrives. The ctx and parent
/// fields are stored but never read in the body of Invoke.
/// </summary>
[Serializable]
internal sealed class TableBodyMarkup<TContext> : FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>,
global::Markup.ls>, global::Markup.ls>
{
  /// <summary>
  /// The attribute hides this reference from debugger variable windows; it points back at the
  /// folder that created this closure.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public Vallavan.Xform.XmlXform.TableBodyFolder<TContext> parent;

  /// <summary>
  /// Stored as given; TContext is unconstrained, so this can be a value type copy or a null
  /// reference.
  /// </summary>
  public TContext ctx;

  /// <summary>
  /// Only Result is read, and it becomes the first TableBody child in both output shapes.
  /// </summary>
  public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls> pacc;

  /// <summary>
  /// Its Result is always the second TableBody child.
  /// </summary>
  public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Fields, global::Markup.ls> facc;

  /// <summary>
  /// Its Result is always the third TableBody child, just before field groups or code.
  /// </summary>
  public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Keys, global::Markup.ls> kacc;

  /// <summary>
  /// A null reference here means the F# None case and selects the four-child shape in Invoke; any
  /// other value selects the five-child shape.
  /// </summary>
  public FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.FieldGroups, global::Markup.ls>> gacc;

  /// <summary>
  /// Only copies the six arguments into fields, so the closure's behaviour is fixed by what the
  /// folder passed in.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal TableBodyMarkup(TableBodyFolder<TContext> parent, TContext ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Fields, global::Markup.ls> facc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Keys, global::Markup.ls> kacc, FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.FieldGroups, global::Markup.ls>> gacc)
  {
    this.parent = parent;
    this.ctx = ctx;
    this.pacc = pacc;
    this.facc = facc;
    this.kacc = kacc;
    this.gacc = gacc;
  }

  /// <summary>
  /// Picks one of two element shapes from gacc. For example, a table with a fieldgroups section
  /// yields a TableBody with five children, and one without yields four. The code section's Result
  /// is last in both cases. Each call builds a new node.
  /// </summary>
  public override global::Markup.ls Invoke(global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration,
  global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Markup.ls> cacc)
  {
    // Assigned only inside the present branch, where it receives the unwrapped option so its
    // Result can be read.
    global::Vallavan.Folder.Folded<global::Vallavan.Syntax.FieldGroups, global::Markup.ls> groups;

    // Reading the public field once into a local means the null test and the later Value read see
    // the same reference.
    FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.FieldGroups, global::Markup.ls>> groupsOption = gacc;

    // gacc is an F# option, and in compiled F# the None case is the null reference, so a null test
    // is how absence of a fieldgroups section is detected; calling Value on None would throw.
    if (groupsOption != null)
    {
      // When field groups are present they go in between keys and code, so the TableBody children
      // keep the order properties, fields, keys, field groups, code.
      return global::Vallavan.Xform.XmlXform.Element5("TableBody",
        pacc.Result,
        facc.Result,
        kacc.Result,
        (groups = groupsOption.Value).Result,
        cacc.Result);
    }

    // With no field groups the body falls back to mg, which takes one child fewer; the relative
    // order of properties, fields, keys and code stays the same as in the branch above.
    return global::Vallavan.Xform.XmlXform.Element4("TableBody",
      pacc.Result,
      facc.Result,
      kacc.Result,
      cacc.Result);
  }
}

/// <summary>
/// This closure builds a Table element from the id, the name, the folded body and the source
/// positions, and passes them through PositionedElement3 together with the position formatter it captured.
/// </summary>
[Serializable]
internal sealed class TableDeclarationMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, int, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys, FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Markup.ls>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Markup.ls>
{
  /// <summary>
  /// The formatter handed to PositionedElement3 for each position. It is public and mutable, so
  /// reassigning it changes every Table element built afterwards by this instance.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup;

  /// <summary>
  /// Stores the formatter without a null check; a null formatter would surface only when Invoke
  /// runs.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal TableDeclarationMarkup(FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup)
  {
    this.PositionMarkup = PositionMarkup;
  }

  /// <summary>
  /// Takes all five arguments at once, positions included, so unlike TableExtensionFolder it
  /// returns a finished node. For example, id 50100 and name "Item" give Id="50100" and
  /// Name="Item", with tbacc.Result as the content. The context is ignored.
  /// </summary>
  public override global::Markup.ls Invoke(TContext ctx, int id, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields,
  global::Vallavan.Syntax.Keys, FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration,
  global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Markup.ls> tbacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
  {
    // A table element carries only Id and Name. Id is written with int.ToString, which formats
    // using the current culture, so a negative id takes that culture's minus sign.
    return global::Vallavan.Xform.XmlXform.PositionedElement3(PositionMarkup, "Table",
      global::Markup.ls.NewAttribute("Id", id.ToString()),
      global::Markup.ls.NewAttribute("Name", name), tbacc.Result, p);
  }
}

/// <summary>
/// This closure handles tables that name a base object. Unlike TableDeclarationMarkup, it returns a function that still
/// waits for the positions, and TableExtensionMarkup finishes the element when those arrive.
/// </summary>
[Serializable]
internal sealed class TableExtensionFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, int, string, global::Vallavan.Syntax.ObjectReference,
global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys,
FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Markup.ls>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>,
global::Markup.ls>>
{
  /// <summary>
  /// Given to every TableExtensionMarkup both as a direct copy and through the parent reference.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup;

  /// <summary>
  /// Stores the formatter only; one instance can serve many table extensions because per-call
  /// values go into new TableExtensionMarkup objects.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal TableExtensionFolder(FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup)
  {
    this.PositionMarkup = PositionMarkup;
  }

  /// <summary>
  /// Allocates a new TableExtensionMarkup on every call and computes nothing yet. The id, name,
  /// base reference and folded body are captured as given, without checks.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  public override FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, global::Markup.ls> Invoke(TContext ctx, int id,
  string name, global::Vallavan.Syntax.ObjectReference bid, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields,
  global::Vallavan.Syntax.Keys, FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration,
  global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Markup.ls> tbacc)
  {
    // The work is split across two calls. The first call takes everything except the positions and
    // returns TableExtensionMarkup holding the captured values; the element is built only once the positions array
    // is supplied.
    return new TableExtensionMarkup<TContext>(PositionMarkup, this, ctx, id, name, bid, tbacc);
  }
}

/// <summary>
/// Holds a table extension's values until the positions arrive. Invoke may be applied more than
/// once, and each application builds a separate Table node from the same captured values.
/// </summary>
[Serializable]
internal sealed class TableExtensionMarkup<TContext> : FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, global::Markup.ls>
{
  /// <summary>
  /// Kept as a copy but not read by Invoke, which formats through parent.PositionMarkup instead. If
  /// the parent's field is reassigned later, the output follows the parent and this copy is left
  /// unused.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup;

  /// <summary>
  /// Read by Invoke to reach the formatter, so the folder instance must stay assigned for the
  /// closure to work.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public Vallavan.Xform.XmlXform.TableExtensionFolder<TContext> parent;

  /// <summary>
  /// Stored but not read when the element is built.
  /// </summary>
  public TContext ctx;

  /// <summary>
  /// Written as the Id attribute through int.ToString.
  /// </summary>
  public int id;

  /// <summary>
  /// Written unchanged as the Name attribute.
  /// </summary>
  public string name;

  /// <summary>
  /// Only ToFriendlyString of this reference itself goes into BaseId. ReportExtensionMarkup, by
  /// contrast, also appends the inner Reference to its Base text.
  /// </summary>
  public global::Vallavan.Syntax.ObjectReference bid;

  /// <summary>
  /// Its Result becomes the Table element's content after the three attributes.
  /// </summary>
  public global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys,
FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Markup.ls> tbacc;

  /// <summary>
  /// Plain field assignment; every argument, including null references, is kept as passed.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal TableExtensionMarkup(FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup, Vallavan.Xform.XmlXform.TableExtensionFolder<TContext> parent, TContext ctx, int id, string name, global::Vallavan.Syntax.ObjectReference bid, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property,
  global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys, FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration,
  global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Markup.ls> tbacc)
  {
    this.PositionMarkup = PositionMarkup;
    this.parent = parent;
    this.ctx = ctx;
    this.id = id;
    this.name = name;
    this.bid = bid;
    this.tbacc = tbacc;
  }

  /// <summary>
  /// Emits the same "Table" tag as TableDeclarationMarkup, so in the output the extra BaseId
  /// attribute is what sets an extending table apart from a plain one.
  /// </summary>
  public override global::Markup.ls Invoke(ImmutableArray<global::Vallavan.Syntax.Position> p)
  {
    // This uses parent.PositionMarkup, not the PositionMarkup field of this closure. TableExtensionFolder passes its
    // own field in as both values, so the two are the same object and either one works.
    return global::Vallavan.Xform.XmlXform.PositionedElement4(parent.PositionMarkup,
      "Table",
      global::Markup.ls.NewAttribute("Id", id.ToString()),
      global::Markup.ls.NewAttribute("Name", name),
      global::Markup.ls.NewAttribute("BaseId",
        global::Vallavan.Syntax.ObjectReferenceExtensions.ToFriendlyString(bid)), tbacc.Result, p);
  }
}

/// <summary>
/// A stateless three-part combiner for a query body: properties, the folded query elements and the
/// code section. It needs no positions.
/// </summary>
[Serializable]
internal sealed class QueryBodyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QueryElements, global::Markup.ls>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Markup.ls>, global::Markup.ls>
{
  /// <summary>
  /// This closure captures nothing, so a single shared instance serves all query bodies.
  /// </summary>
  internal static readonly QueryBodyMarkup<TContext> Instance = new QueryBodyMarkup<TContext>();

  /// <summary>
  /// Empty, because the closure carries no state between calls.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal QueryBodyMarkup()
  {
  }

  /// <summary>
  /// Each call builds a new QueryBody node from the three Result markups only. The source values
  /// behind the accumulators are not consulted.
  /// </summary>
  public override global::Markup.ls Invoke(TContext ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QueryElements, global::Markup.ls> eacc, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration,
  global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Markup.ls> cacc)
  {
    // The QueryBody children are ordered properties, elements, code. The ctx argument is accepted
    // but not used.
    return global::Vallavan.Xform.XmlXform.Element3("QueryBody",
      pacc.Result,
      eacc.Result,
      cacc.Result);
  }
}

/// <summary>
/// Wraps a folded query body in a positioned Query element. Like TableDeclarationMarkup, it
/// receives the positions as an ordinary last argument.
/// </summary>
[Serializable]
internal sealed class QueryMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, int, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.QueryElements, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>,
global::Markup.ls>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Markup.ls>
{
  /// <summary>
  /// The formatter applied to the positions of each Query element built by this instance.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup;

  /// <summary>
  /// Stores the formatter only; nothing is computed until Invoke.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal QueryMarkup(FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup)
  {
    this.PositionMarkup = PositionMarkup;
  }

  /// <summary>
  /// For example, id 50000 and name "Sales" give Id="50000" and Name="Sales", with qbacc.Result as
  /// the content and p formatted through PositionMarkup.
  /// </summary>
  public override global::Markup.ls Invoke(TContext ctx, int id, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.QueryElements,
  global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Markup.ls> qbacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
  {
    // A query element carries only Id and Name, and the whole folded query body becomes its
    // content.
    return global::Vallavan.Xform.XmlXform.PositionedElement3(PositionMarkup,
      "Query",
      global::Markup.ls.NewAttribute("Id", id.ToString()),
      global::Markup.ls.NewAttribute("Name", name), qbacc.Result, p);
  }
}

/// <summary>
/// Combines an XmlPort body in which both the schema and the request page are F# options. It
/// handles them differently from TableBodyMarkup's single optional section.
/// </summary>
[Serializable]
internal sealed class XmlPortBodyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls>, FSharpOption<Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortSchema,
global::Markup.ls>>, FSharpOption<Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageLayout>, FSharpOption<global::Vallavan.Syntax.PageActions>,
global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Markup.ls>>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>,
global::Markup.ls>, global::Markup.ls>
{
  /// <summary>
  /// This closure captures nothing, so a single shared instance serves every call.
  /// </summary>
  internal static readonly XmlPortBodyMarkup<TContext> Instance = new XmlPortBodyMarkup<TContext>();

  /// <summary>
  /// Empty, because the closure carries no state.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal XmlPortBodyMarkup()
  {
  }

  /// <summary>
  /// Always calls Element4, so the tag and the number of arguments do not change with which
  /// optional parts are present. What a missing schema or request page contributes is decided by
  /// Optional, not by a branch here.
  /// </summary>
  public override global::Markup.ls Invoke(TContext ctx, Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls> pacc, FSharpOption<Vallavan.Folder.Folded<global::Vallavan.Syntax.XmlPortSchema, global::Markup.ls>> eacc, FSharpOption<Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageLayout>,
  FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Markup.ls>> rpacc, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration,
  global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Markup.ls> cacc)
  {
    // Properties, the schema and the request page when present, then the code.
    return global::Vallavan.Xform.XmlXform.Element4("XmlPortBody", pacc.Result, Optional(eacc), Optional(rpacc), cacc.Result);
  }
}

/// <summary>
/// Wraps a folded XmlPort body in a positioned XmlPort element. It takes all arguments, positions
/// last, in one call.
/// </summary>
[Serializable]
internal sealed class XmlPortMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, int, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.XmlPortSchema>,
FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageLayout>, FSharpOption<global::Vallavan.Syntax.PageActions>,
global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>,
global::Markup.ls>, ImmutableArray<global::Vallavan.Syntax.Position>, global::Markup.ls>
{
  /// <summary>
  /// The formatter applied to each position of the XmlPort element; replacing it affects later
  /// calls on this instance.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup;

  /// <summary>
  /// Stores the formatter without checking it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal XmlPortMarkup(FSharpFunc<global::Vallavan.Syntax.Position, global::Markup.ls> PositionMarkup)
  {
    this.PositionMarkup = PositionMarkup;
  }

  /// <summary>
  /// The context is ignored. Only xbacc.Result is used from the body, with id formatted by
  /// int.ToString and name written unchanged.
  /// </summary>
  public override global::Markup.ls Invoke(TContext ctx, int id, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.XmlPortSchema>,
  FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageLayout>, FSharpOption<global::Vallavan.Syntax.PageActions>,
  global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration,
  global::Vallavan.Syntax.EventDeclaration, ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Markup.ls> xbacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
  {
    // An XmlPort element carries only Id and Name, and the folded body becomes its content.
    return global::Vallavan.Xform.XmlXform.PositionedElement3(PositionMarkup, "XmlPort",
      global::Markup.ls.NewAttribute("Id", id.ToString()),
      global::Markup.ls.NewAttribute("Name", name), xbacc.Result, p);
  }
}

/// <summary>
/// A stateless combiner for a control add-in body made of properties, procedure declarations and
/// event declarations. It needs no positions.
/// </summary>
[Serializable]
internal sealed class ControlAddInBodyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls>,
global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ProcedureDeclaration, global::Markup.ls>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EventDeclaration, global::Markup.ls>,
global::Markup.ls>
{
  /// <summary>
  /// This closure captures nothing, so a single shared instance serves every call.
  /// </summary>
  internal static readonly ControlAddInBodyMarkup<TContext> Instance = new ControlAddInBodyMarkup<TContext>();

  /// <summary>
  /// Empty, because the closure holds no state.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal ControlAddInBodyMarkup()
  {
  }

  /// <summary>
  /// Each call builds a new node; the context is not read.
  /// </summary>
  public override global::Markup.ls Invoke(TContext ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ProcedureDeclaration,
  global::Markup.ls> pdacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EventDeclaration, global::Markup.ls> edacc)
  {
    // Properties come first, then procedures, then events; reordering these arguments would
    // reorder the children in the output.
    return global::Vallavan.Xform.XmlXform.Element3("ControlAddInBody", pacc.Result, pdacc.Result, edacc.Result);
  }
}

/// <summary>
/// Builds a positioned ControlAddIn element in two steps: name and folded body first, positions
/// through the returned function. It carries a Name attribute but no Id.
/// </summary>
[Serializable]
internal sealed class ControlAddInMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property,
global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration>, global::Markup.ls>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>,
global::Markup.ls>>
{
  /// <summary>
  /// This closure captures nothing, so a single shared instance serves every call.
  /// </summary>
  internal static readonly ControlAddInMarkup<TContext> Instance = new ControlAddInMarkup<TContext>();

  /// <summary>
  /// Empty, because the formatter used later is the shared PositionElementMarkup.Instance rather
  /// than a captured field.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal ControlAddInMarkup()
  {
  }

  /// <summary>
  /// The lambda captures name and the folded body p. Every call therefore allocates a new F#
  /// function, and each application of it builds a separate node.
  /// </summary>
  public override FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, global::Markup.ls> Invoke(TContext ctx, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property,
  global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration>, global::Markup.ls> p)
  {
    // The positions come last, through the returned function.
    return FuncConvert.FromFunc((ImmutableArray<global::Vallavan.Syntax.Position> positions) =>
      global::Vallavan.Xform.XmlXform.PositionedElement2(global::Vallavan.Xform.XmlXform.PositionElementMarkup.Instance, "ControlAddIn",
        global::Markup.ls.NewAttribute("Name", name), p.Result, positions));
  }
}

/// <summary>
/// A stateless combiner that places an enum's properties and its folded value sequence under one
/// EnumBody element.
/// </summary>
[Serializable]
internal sealed class EnumBodyMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls>,
global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EnumValue, global::Markup.ls>, global::Markup.ls>
{
  /// <summary>
  /// This closure captures nothing, so a single shared instance serves every call.
  /// </summary>
  internal static readonly EnumBodyMarkup<TContext> Instance = new EnumBodyMarkup<TContext>();

  /// <summary>
  /// Empty, because the closure holds no state.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal EnumBodyMarkup()
  {
  }

  /// <summary>
  /// Only the two Result markups are used, and the context is ignored.
  /// </summary>
  public override global::Markup.ls Invoke(TContext ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::Markup.ls> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EnumValue,
  global::Markup.ls> evacc)
  {
    // Properties precede the values, so the folded EnumValue sequence is always the second child.
    return global::Vallavan.Xform.XmlXform.Element2("EnumBody", pacc.Result, evacc.Result);
  }
}

/// <summary>
/// Builds an Enum element in three stages: id, name and the interface list first, then the folded
/// body, then the positions. It formats positions through the shared
/// PositionElementMarkup.Instance.
/// </summary>
[Serializable]
internal sealed class EnumMarkup<TContext> : OptimizedClosures.FSharpFunc<TContext, int, string, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>,
FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::Markup.ls>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>,
global::Markup.ls>>>
{
  /// <summary>
  /// This closure captures nothing, so a single shared instance serves every call.
  /// </summary>
  internal static readonly EnumMarkup<TContext> Instance = new EnumMarkup<TContext>();

  /// <summary>
  /// Empty, because the closure holds no state.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal EnumMarkup()
  {
  }

  /// <summary>
  /// FuncConvert.FromFunc over a two-argument delegate yields a curried F# function, so the caller
  /// applies the body and then the positions. Only id and name are captured for the attributes; the
  /// list p is not referenced by the lambda.
  /// </summary>
  public override FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::Markup.ls>,
  FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, global::Markup.ls>> Invoke(TContext ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> p)
  {
    // Id and Name attributes and the folded body, as for a codeunit; implemented interfaces are not written.
    return FuncConvert.FromFunc((global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::Markup.ls> bacc,
      ImmutableArray<global::Vallavan.Syntax.Position> positions) =>
      global::Vallavan.Xform.XmlXform.PositionedElement3(global::Vallavan.Xform.XmlXform.PositionElementMarkup.Instance, "Enum",
        global::Markup.ls.NewAttribute("Id", id.ToString()), global::Markup.ls.NewAttribute("Name", name), bacc.Result, positions));
  }
}
}

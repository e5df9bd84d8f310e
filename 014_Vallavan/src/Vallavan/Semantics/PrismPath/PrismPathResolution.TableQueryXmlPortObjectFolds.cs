/*
 * Callback objects for a fold over table, table extension, query, XmlPort, control add-in, enum
 * and enum extension declarations. Each is an F# function value that F# code can call with all of
 * its arguments at once. Body handlers receive one folded accumulator per section of a declaration
 * body and return the unit value. Object handlers receive the whole body as a single folded value
 * whose tuple type lists the same sections in the same order, and return that value's Result.
 * Handlers that take an ObjectReference instead return a function that waits for the position
 * array, and the values captured so far are stored in a second object's fields.
 */
namespace Vallavan.Semantics.PrismPath
{
  using System;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using Semantics;
  using Syntax;
  using Vallavan.Semantics.PrismPath;

  public static partial class PrismPathResolution
  {
    /// <summary>
    /// Function value that takes the folded code section of a table body and returns unit. It is
    /// built with the other table sections already captured, so the code accumulator is the last
    /// argument and is applied separately.
    /// </summary>
    [System.Serializable]
    internal sealed class TableBodyCodeStep : FSharpFunc<Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Unit>, Unit>
    {
      /// <summary>
      /// Stores each argument unchanged in the field of the same role. Nothing is checked or
      /// copied, so the captured folded values are shared with the caller.
      /// </summary>
      internal TableBodyCodeStep(PrismPathResolution.TableBodyCombiner a, SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, Unit> pacc, Vallavan.Folder.Folded<Fields, Unit> facc, Vallavan.Folder.Folded<Keys, Unit> kacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<FieldGroups, Unit>> gacc)
      {
        this.parent = a;
        this.ctx = ctx;
        this.pacc = pacc;
        this.facc = facc;
        this.kacc = kacc;
        this.gacc = gacc;
      }
      /// <summary>
      /// Hidden from debugger variable windows; it only links back to the object that created this
      /// step and takes no part in Invoke.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public PrismPathResolution.TableBodyCombiner parent;
      public SemanticAnalysis.NodePath ctx;
      public Vallavan.Folder.Folded<Property, Unit> pacc;
      public Vallavan.Folder.Folded<Fields, Unit> facc;
      public Vallavan.Folder.Folded<Keys, Unit> kacc;
      /// <summary>
      /// Optional field-group section: an F# None is null at run time, so code reading this field
      /// must test for it before dereferencing.
      /// </summary>
      public Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<FieldGroups, Unit>> gacc;
      /// <summary>
      /// F# represents the unit value as null, so returning null here is how this function returns
      /// unit.
      /// </summary>
      public override Unit Invoke(Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Unit> cacc)
      {
        return null;
      }
    }
    /// <summary>
    /// Handler for a complete table declaration, taking a context path, numeric id, name, the
    /// folded body and the positions together. The body tuple holds, in order, properties, fields,
    /// keys, optional field groups and the code section, matching the accumulators that
    /// TableBodyCodeStep captures.
    /// </summary>
    [System.Serializable]
    internal sealed class TableHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit>, System.Collections.Immutable.ImmutableArray<Position>, Unit>
    {
      internal TableHandler()
      {
      }
      /// <summary>
      /// The result comes only from tbacc.Result; ctx, id, name and p do not affect it.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<System.Tuple<Property, Fields, Keys, Microsoft.FSharp.Core.FSharpOption<FieldGroups>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit> tbacc, System.Collections.Immutable.ImmutableArray<Position> p)
      {
        return tbacc.Result;
      }
      /// <summary>
      /// Handler with no instance state, so one shared instance serves every call.
      /// </summary>
      internal static readonly PrismPathResolution.TableHandler cuf = new PrismPathResolution.TableHandler();
    }
    /// <summary>
    /// Handler for a table extension declaration. Unlike TableHandler it also takes an
    /// ObjectReference and does not take the positions, returning a function that still expects
    /// them.
    /// </summary>
    [System.Serializable]
    internal sealed class TableExtensionHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Vallavan.Folder.Folded<System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit>>
    {
      internal TableExtensionHandler()
      {
      }
      /// <summary>
      /// Capturing all five arguments lets the positions be supplied in a later, separate call; the
      /// returned object does the remaining work.
      /// </summary>
      public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference bid, Vallavan.Folder.Folded<System.Tuple<Property, Fields, Keys, Microsoft.FSharp.Core.FSharpOption<FieldGroups>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit> tbacc)
      {
        return new PrismPathResolution.TableExtensionHandlerAtPositions(this, ctx, id, name, bid, tbacc);
      }
      /// <summary>
      /// Shared stateless instance; per-call data lives in the TableExtensionHandlerAtPositions
      /// objects it creates.
      /// </summary>
      internal static readonly PrismPathResolution.TableExtensionHandler cug = new PrismPathResolution.TableExtensionHandler();
    }
    /// <summary>
    /// Second stage of TableExtensionHandler: holds the five arguments already given and completes
    /// the call once the position array arrives.
    /// </summary>
    [System.Serializable]
    internal sealed class TableExtensionHandlerAtPositions : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit>
    {
      /// <summary>
      /// Keeps references to the given values as they are; the folded body is not evaluated here,
      /// only read later in Invoke.
      /// </summary>
      internal TableExtensionHandlerAtPositions(PrismPathResolution.TableExtensionHandler a, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference bid, Vallavan.Folder.Folded<System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit> tbacc)
      {
        this.parent = a;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.bid = bid;
        this.tbacc = tbacc;
      }
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public PrismPathResolution.TableExtensionHandler parent;
      public SemanticAnalysis.NodePath ctx;
      public int id;
      public string name;
      public ObjectReference bid;
      public Vallavan.Folder.Folded<System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit> tbacc;
      /// <summary>
      /// Returns the Result of the captured folded body, so calling this once per position array
      /// gives the same value each time.
      /// </summary>
      public override Unit Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
      {
        return tbacc.Result;
      }
    }
    /// <summary>
    /// Body handler for query declarations, receiving the folded properties, query elements and
    /// code section as separate accumulators.
    /// </summary>
    [System.Serializable]
    internal sealed class QueryBodyHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Property, Unit>, Vallavan.Folder.Folded<QueryElements, Unit>, Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Unit>, Unit>
    {
      internal QueryBodyHandler()
      {
      }
      /// <summary>
      /// Returns unit (null at run time) whatever accumulators are passed.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, Unit> pacc, Vallavan.Folder.Folded<QueryElements, Unit> eacc, Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Unit> cacc)
      {
        return null;
      }
      /// <summary>
      /// Single shared instance, as the handler keeps no state.
      /// </summary>
      internal static readonly PrismPathResolution.QueryBodyHandler cui = new PrismPathResolution.QueryBodyHandler();
    }
    /// <summary>
    /// Handler for a complete query declaration. Its body tuple holds properties, query elements
    /// and the code section, in the same order as the three accumulators given to QueryBodyHandler.
    /// </summary>
    [System.Serializable]
    internal sealed class QueryHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<System.Tuple<Property, QueryElements, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit>, System.Collections.Immutable.ImmutableArray<Position>, Unit>
    {
      internal QueryHandler()
      {
      }
      /// <summary>
      /// The value returned is qbacc.Result; the id, name, context and positions do not change it.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<System.Tuple<Property, QueryElements, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit> qbacc, System.Collections.Immutable.ImmutableArray<Position> p)
      {
        return qbacc.Result;
      }
      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly PrismPathResolution.QueryHandler cuj = new PrismPathResolution.QueryHandler();
    }
    /// <summary>
    /// Body handler for XmlPort declarations. The schema and the request-page part are optional, so
    /// they arrive as FSharpOption of a folded value.
    /// </summary>
    [System.Serializable]
    internal sealed class XmlPortBodyHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Property, Unit>, FSharpOption<Vallavan.Folder.Folded<XmlPortSchema, Unit>>, FSharpOption<Vallavan.Folder.Folded<System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, Unit>>, Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Unit>, Unit>
    {
      internal XmlPortBodyHandler()
      {
      }
      /// <summary>
      /// Returns unit. An absent optional section is None, which is null at run time, so sacc and
      /// rpacc may be null here.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, Unit> pacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<XmlPortSchema, Unit>> sacc, Microsoft.FSharp.Core.FSharpOption<Vallavan.Folder.Folded<System.Tuple<Property, Microsoft.FSharp.Core.FSharpOption<PageLayout>, Microsoft.FSharp.Core.FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, Unit>> rpacc, Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Unit> cacc)
      {
        return null;
      }
      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly PrismPathResolution.XmlPortBodyHandler cuk = new PrismPathResolution.XmlPortBodyHandler();
    }
    /// <summary>
    /// Handler for a complete XmlPort declaration. The body tuple lists properties, an optional
    /// schema, an optional request-page tuple (properties, optional layout, optional actions, code,
    /// identifier, positions) and the code section, in the same order as XmlPortBodyHandler's
    /// arguments.
    /// </summary>
    [System.Serializable]
    internal sealed class XmlPortHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<System.Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit>, System.Collections.Immutable.ImmutableArray<Position>, Unit>
    {
      internal XmlPortHandler()
      {
      }
      /// <summary>
      /// The result comes only from xbacc.Result.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<System.Tuple<Property, Microsoft.FSharp.Core.FSharpOption<XmlPortSchema>, Microsoft.FSharp.Core.FSharpOption<System.Tuple<Property, Microsoft.FSharp.Core.FSharpOption<PageLayout>, Microsoft.FSharp.Core.FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, Unit> xbacc, System.Collections.Immutable.ImmutableArray<Position> p)
      {
        return xbacc.Result;
      }
      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly PrismPathResolution.XmlPortHandler cul = new PrismPathResolution.XmlPortHandler();
    }
    /// <summary>
    /// Body handler for control add-in declarations, receiving properties, procedure declarations
    /// and event declarations as separate folded accumulators.
    /// </summary>
    [System.Serializable]
    internal sealed class ControlAddInBodyHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Property, Unit>, Vallavan.Folder.Folded<ProcedureDeclaration, Unit>, Vallavan.Folder.Folded<EventDeclaration, Unit>, Unit>
    {
      internal ControlAddInBodyHandler()
      {
      }
      /// <summary>
      /// Returns unit (null at run time) for any inputs.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, Unit> pacc, Vallavan.Folder.Folded<ProcedureDeclaration, Unit> pdacc, Vallavan.Folder.Folded<EventDeclaration, Unit> edacc)
      {
        return null;
      }
      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly PrismPathResolution.ControlAddInBodyHandler cum = new PrismPathResolution.ControlAddInBodyHandler();
    }
    /// <summary>
    /// Handler for a complete control add-in declaration. Unlike the table, query and enum handlers
    /// it takes no numeric id, only a context path, name, folded body and positions.
    /// </summary>
    [System.Serializable]
    internal sealed class ControlAddInHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Vallavan.Folder.Folded<System.Tuple<Property, ProcedureDeclaration, EventDeclaration>, Unit>, System.Collections.Immutable.ImmutableArray<Position>, Unit>
    {
      internal ControlAddInHandler()
      {
      }
      /// <summary>
      /// Returns bacc.Result; the body tuple order (properties, procedures, events) matches
      /// ControlAddInBodyHandler's arguments.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, string name, Vallavan.Folder.Folded<System.Tuple<Property, ProcedureDeclaration, EventDeclaration>, Unit> bacc, System.Collections.Immutable.ImmutableArray<Position> p)
      {
        return bacc.Result;
      }
      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly PrismPathResolution.ControlAddInHandler cun = new PrismPathResolution.ControlAddInHandler();
    }
    /// <summary>
    /// Body handler for enum declarations, receiving folded properties and folded enum values.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumBodyHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Property, Unit>, Vallavan.Folder.Folded<EnumValue, Unit>, Unit>
    {
      internal EnumBodyHandler()
      {
      }
      /// <summary>
      /// Returns unit (null at run time) for any inputs.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, Unit> pacc, Vallavan.Folder.Folded<EnumValue, Unit> vacc)
      {
        return null;
      }
      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly PrismPathResolution.EnumBodyHandler cuo = new PrismPathResolution.EnumBodyHandler();
    }
    /// <summary>
    /// Handler for a complete enum declaration, which also takes a list of implemented interface
    /// references. It returns a function that waits for the position array, in the same two-step
    /// pattern as TableExtensionHandler.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, FSharpList<ObjectReference>, Vallavan.Folder.Folded<System.Tuple<Property, EnumValue>, Unit>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit>>
    {
      internal EnumHandler()
      {
      }
      /// <summary>
      /// The interfaces list is captured as given; an F# empty list is a valid value here, and the
      /// positions are applied to the returned object.
      /// </summary>
      public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, Microsoft.FSharp.Collections.FSharpList<ObjectReference> interfaces, Vallavan.Folder.Folded<System.Tuple<Property, EnumValue>, Unit> bacc)
      {
        return new PrismPathResolution.EnumHandlerAtPositions(this, ctx, id, name, interfaces, bacc);
      }
      /// <summary>
      /// Shared stateless instance; per-declaration data is held by the EnumHandlerAtPositions it
      /// creates.
      /// </summary>
      internal static readonly PrismPathResolution.EnumHandler cup = new PrismPathResolution.EnumHandler();
    }
    /// <summary>
    /// Second stage of EnumHandler, holding the id, name, interfaces and folded body until the
    /// positions are supplied.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumHandlerAtPositions : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit>
    {
      internal EnumHandlerAtPositions(PrismPathResolution.EnumHandler a, SemanticAnalysis.NodePath ctx, int id, string name, Microsoft.FSharp.Collections.FSharpList<ObjectReference> interfaces, Vallavan.Folder.Folded<System.Tuple<Property, EnumValue>, Unit> bacc)
      {
        this.parent = a;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.interfaces = interfaces;
        this.bacc = bacc;
      }
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public PrismPathResolution.EnumHandler parent;
      public SemanticAnalysis.NodePath ctx;
      public int id;
      public string name;
      public Microsoft.FSharp.Collections.FSharpList<ObjectReference> interfaces;
      public Vallavan.Folder.Folded<System.Tuple<Property, EnumValue>, Unit> bacc;
      /// <summary>
      /// Returns the captured bacc.Result; the same captured body gives the same result for any
      /// position array.
      /// </summary>
      public override Unit Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
      {
        return bacc.Result;
      }
    }
    /// <summary>
    /// Handler for an enum extension declaration, shaped like EnumHandler but taking one
    /// ObjectReference in place of the interface list.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumExtensionHandler : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Vallavan.Folder.Folded<System.Tuple<Property, EnumValue>, Unit>, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit>>
    {
      internal EnumExtensionHandler()
      {
      }
      /// <summary>
      /// Captures the five arguments so that the positions can be applied in a separate call.
      /// </summary>
      public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Vallavan.Folder.Folded<System.Tuple<Property, EnumValue>, Unit> bacc)
      {
        return new PrismPathResolution.EnumExtensionHandlerAtPositions(this, ctx, id, name, oref, bacc);
      }
      /// <summary>
      /// Shared stateless instance.
      /// </summary>
      internal static readonly PrismPathResolution.EnumExtensionHandler cur = new PrismPathResolution.EnumExtensionHandler();
    }
    /// <summary>
    /// Second stage of EnumExtensionHandler, holding the captured arguments until the positions
    /// arrive.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumExtensionHandlerAtPositions : FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, Unit>
    {
      internal EnumExtensionHandlerAtPositions(PrismPathResolution.EnumExtensionHandler a, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Vallavan.Folder.Folded<System.Tuple<Property, EnumValue>, Unit> bacc)
      {
        this.parent = a;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.bacc = bacc;
      }
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public PrismPathResolution.EnumExtensionHandler parent;
      public SemanticAnalysis.NodePath ctx;
      public int id;
      public string name;
      public ObjectReference oref;
      public Vallavan.Folder.Folded<System.Tuple<Property, EnumValue>, Unit> bacc;
      /// <summary>
      /// Returns the Result of the captured folded body, in the same way as EnumHandlerAtPositions.
      /// </summary>
      public override Unit Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
      {
        return bacc.Result;
      }
    }
  }
}

/*
 * Defines stateless F# function objects over folded Vallavan syntax values, each taking a
 * SemanticAnalysis.NodePath context as its first argument and producing Unit. Six of them return
 * the Result of the Folded accumulator they receive, and every other Invoke shown here returns the
 * unit value without reading its arguments. Each five-argument binder returns a paired binding
 * object that holds those arguments and is later invoked with an ImmutableArray of positions, so
 * callers supply node data first and positions last. Most classes are shared through one static
 * readonly Instance, since they carry no per-call state.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using SemanticAnalysis = global::Vallavan.Semantics.SemanticAnalysis;
namespace Vallavan.Semantics.PrismPath
{
  public static partial class PrismPathResolution
  {
    /// <summary>
    /// Serializable lets this function object travel with any serialized structure that refers to
    /// it; the same holds for every class here marked this way.
    /// </summary>
    [Serializable]
    internal sealed class DataSetChangeResultSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.ConcreteDataSetChange,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      /// <summary>
      /// DebuggerNonUserCode makes the debugger step over this trivial constructor rather than into
      /// it.
      /// </summary>
      [DebuggerNonUserCode]
      internal DataSetChangeResultSelector()
        : base()
      {
      }
      
      /// <summary>
      /// Deriving from OptimizedClosures.FSharpFunc with three inputs lets F# callers pass context,
      /// accumulator and positions in one call instead of through a chain of curried one-argument
      /// calls.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.ConcreteDataSetChange,Unit> cdscacc, ImmutableArray<Vallavan.Syntax.Position> pos)
      {
        // Only the accumulator's Result is used; the NodePath and the positions are ignored, so
        // the same accumulator gives the same answer at any location.
        return cdscacc.Result;
      }
      
      /// <summary>
      /// The class holds no fields, so one shared instance serves every caller and no allocation is
      /// needed per use.
      /// </summary>
      internal static readonly PrismPath.PrismPathResolution.DataSetChangeResultSelector Instance = new PrismPath.PrismPathResolution.DataSetChangeResultSelector();
    }
    /// <summary>
    /// One-argument function from a NodePath to unit, usable wherever a per-node callback with no
    /// effect on the result is required.
    /// </summary>
    [Serializable]
    internal sealed class NodePathNullFunction : FSharpFunc<SemanticAnalysis.NodePath, Unit>
    {
      [DebuggerNonUserCode]
      internal NodePathNullFunction()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx)
      {
        // F# represents the unit value as null on .NET, so returning null here is returning unit,
        // not a missing value.
        return null;
      }
      
      /// <summary>
      /// Shared singleton; the class has no state to keep separate between uses.
      /// </summary>
      internal static readonly PrismPath.PrismPathResolution.NodePathNullFunction Instance = new PrismPath.PrismPathResolution.NodePathNullFunction();
    }
    /// <summary>
    /// Combines two folded key accumulators under a common context; the output type is unit, so no
    /// merged value can come from it.
    /// </summary>
    [Serializable]
    internal sealed class KeyFoldCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.Key,Unit>, Folder.Folded<Vallavan.Syntax.Key,Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal KeyFoldCombiner()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.Key,Unit> k1acc, Folder.Folded<Vallavan.Syntax.Key,Unit> k2acc)
      {
        // Returns unit whatever the two accumulators hold, so the order or number of combined keys
        // cannot change the outcome.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.KeyFoldCombiner Instance = new PrismPath.PrismPathResolution.KeyFoldCombiner();
    }
    /// <summary>
    /// Five-input function that returns another function of positions: callers pass context, a
    /// flag, an identifier, the folded identifier list and the folded property, then call the
    /// result with positions.
    /// </summary>
    [Serializable]
    internal sealed class PropertyPathBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, bool, Vallavan.Syntax.Identifier, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit>, Folder.Folded<Vallavan.Syntax.Property,Unit>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>,Unit>>
    {
      [DebuggerNonUserCode]
      internal PropertyPathBinder()
        : base()
      {
      }
      
      /// <summary>
      /// Builds a new PropertyPathBinding on each call, since the five arguments differ between
      /// calls and must be kept until positions arrive.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, bool e, Vallavan.Syntax.Identifier n, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pacc)
      {
        // Passing this as the binder lets the binding keep a link back to the object that made it.
        return new PrismPath.PrismPathResolution.PropertyPathBinding(this, ctx, e, n, fieldsacc, pacc);
      }
      
      internal static readonly PrismPath.PrismPathResolution.PropertyPathBinder Instance = new PrismPath.PrismPathResolution.PropertyPathBinder();
    }
    /// <summary>
    /// Holds the five captured inputs of PropertyPathBinder until it is invoked with positions; its
    /// fields are public and are set once by the constructor.
    /// </summary>
    [Serializable]
    internal sealed class PropertyPathBinding : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      /// <summary>
      /// Hidden from debugger variable windows, so inspecting a binding shows only the captured
      /// inputs.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public PrismPath.PrismPathResolution.PropertyPathBinder Binder;
      
      /// <summary>
      /// NodePath context captured at bind time, fixed before any positions are given.
      /// </summary>
      public SemanticAnalysis.NodePath ctx;
      
      /// <summary>
      /// Boolean captured as given; its meaning is not tested anywhere in this class.
      /// </summary>
      public bool e;
      
      public Vallavan.Syntax.Identifier n;
      
      /// <summary>
      /// Folded list of identifiers captured together with the property accumulator below.
      /// </summary>
      public Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc;
      
      public Folder.Folded<Vallavan.Syntax.Property,Unit> pacc;
      
      /// <summary>
      /// Stores each argument in the field of the same name; arguments are not checked, so null
      /// references are kept as given.
      /// </summary>
      [DebuggerNonUserCode]
      internal PropertyPathBinding(PrismPath.PrismPathResolution.PropertyPathBinder binder, SemanticAnalysis.NodePath ctx, bool e, Vallavan.Syntax.Identifier n, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pacc)
        : base()
      {
        this.Binder = binder;
        this.ctx = ctx;
        this.e = e;
        this.n = n;
        this.fieldsacc = fieldsacc;
        this.pacc = pacc;
      }
      
      /// <summary>
      /// Yields unit for any positions array, including an empty or default one, because neither p
      /// nor the captured fields are read.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }
    }
    /// <summary>
    /// Selects the result of a key fold, with the same shape as the other result selectors:
    /// context, accumulator, positions.
    /// </summary>
    [Serializable]
    internal sealed class KeyFoldResultSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.Key,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal KeyFoldResultSelector()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.Key,Unit> kacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // Context and positions are ignored; the output depends only on kacc.Result.
        return kacc.Result;
      }
      
      internal static readonly PrismPath.PrismPathResolution.KeyFoldResultSelector Instance = new PrismPath.PrismPathResolution.KeyFoldResultSelector();
    }
    /// <summary>
    /// Merges two folded field accumulators into unit; like the key combiner it carries no merged
    /// data.
    /// </summary>
    [Serializable]
    internal sealed class FieldFoldCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.Field,Unit>, Folder.Folded<Vallavan.Syntax.Field,Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal FieldFoldCombiner()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.Field,Unit> f1acc, Folder.Folded<Vallavan.Syntax.Field,Unit> f2acc)
      {
        // Returns unit for every pair of inputs, so callers get no information back from a combine
        // step.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.FieldFoldCombiner Instance = new PrismPath.PrismPathResolution.FieldFoldCombiner();
    }
    /// <summary>
    /// Takes five inputs at once, among them a four-part tuple of an int, a bool, an Identifier and
    /// a TypeDefinition, alongside the type-definition and property accumulators and the positions.
    /// </summary>
    [Serializable]
    internal sealed class TypeDefinitionFoldCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition>, Folder.Folded<Vallavan.Syntax.TypeDefinition,Unit>, Folder.Folded<Vallavan.Syntax.Property,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal TypeDefinitionFoldCombiner()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition> fh, Folder.Folded<Vallavan.Syntax.TypeDefinition,Unit> tdacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // None of the five inputs, the tuple included, affects the unit result.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.TypeDefinitionFoldCombiner Instance = new PrismPath.PrismPathResolution.TypeDefinitionFoldCombiner();
    }
    /// <summary>
    /// Takes identifier and property accumulators plus positions; despite sharing a shape with the
    /// result selectors, it reads no Result.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierFoldSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.Identifier,Unit>, Folder.Folded<Vallavan.Syntax.Property,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal IdentifierFoldSelector()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.Identifier,Unit> idacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // Returns unit rather than idacc.Result or pacc.Result.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.IdentifierFoldSelector Instance = new PrismPath.PrismPathResolution.IdentifierFoldSelector();
    }
    /// <summary>
    /// Selector for field folds: only the accumulator's Result is passed on.
    /// </summary>
    [Serializable]
    internal sealed class FieldFoldResultSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.Field,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal FieldFoldResultSelector()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.Field,Unit> facc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // For example, an accumulator whose Result is unit returns unit here no matter which
        // NodePath or positions come with it.
        return facc.Result;
      }
      
      internal static readonly PrismPath.PrismPathResolution.FieldFoldResultSelector Instance = new PrismPath.PrismPathResolution.FieldFoldResultSelector();
    }
    /// <summary>
    /// Another NodePath-to-unit function with the same behaviour as NodePathNullFunction, kept as a
    /// separate type with its own singleton.
    /// </summary>
    [Serializable]
    internal sealed class NodePathNullAction : FSharpFunc<SemanticAnalysis.NodePath, Unit>
    {
      [DebuggerNonUserCode]
      internal NodePathNullAction()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx)
      {
        // Returns unit for any context, null included, since ctx is never dereferenced.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.NodePathNullAction Instance = new PrismPath.PrismPathResolution.NodePathNullAction();
    }
    /// <summary>
    /// Combines two folded field-group accumulators into unit.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupFoldCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.FieldGroup,Unit>, Folder.Folded<Vallavan.Syntax.FieldGroup,Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal FieldGroupFoldCombiner()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.FieldGroup,Unit> fg1acc, Folder.Folded<Vallavan.Syntax.FieldGroup,Unit> fg2acc)
      {
        // Neither fg1acc nor fg2acc is read, so the combine step has no effect on the outcome.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.FieldGroupFoldCombiner Instance = new PrismPath.PrismPathResolution.FieldGroupFoldCombiner();
    }
    /// <summary>
    /// Works like PropertyPathBinder, except that its second input is an optional int in place of a
    /// bool.
    /// </summary>
    [Serializable]
    internal sealed class OptionalIndexedIdentifierBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, FSharpOption<int>, Vallavan.Syntax.Identifier, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit>, Folder.Folded<Vallavan.Syntax.Property,Unit>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>,Unit>>
    {
      [DebuggerNonUserCode]
      internal OptionalIndexedIdentifierBinder()
        : base()
      {
      }
      
      /// <summary>
      /// Captures the five inputs in a new OptionalIndexedIdentifierBinding; the positions are
      /// supplied when the returned function is invoked.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, FSharpOption<int> no, Vallavan.Syntax.Identifier id, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pacc)
      {
        // A fresh binding is needed per call because each one holds its own optional index and
        // identifier.
        return new PrismPath.PrismPathResolution.OptionalIndexedIdentifierBinding(this, ctx, no, id, fieldsacc, pacc);
      }
      
      internal static readonly PrismPath.PrismPathResolution.OptionalIndexedIdentifierBinder Instance = new PrismPath.PrismPathResolution.OptionalIndexedIdentifierBinder();
    }
    /// <summary>
    /// Function of positions that keeps the inputs captured by OptionalIndexedIdentifierBinder.
    /// </summary>
    [Serializable]
    internal sealed class OptionalIndexedIdentifierBinding : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      /// <summary>
      /// Back-reference to the binder that created this binding, hidden from debugger views.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public PrismPath.PrismPathResolution.OptionalIndexedIdentifierBinder Binder;
      
      public SemanticAnalysis.NodePath ctx;
      
      /// <summary>
      /// F# option of int; on .NET the None case is null, and it is stored here without being
      /// inspected.
      /// </summary>
      public FSharpOption<int> no;
      
      /// <summary>
      /// Identifier captured with the optional index.
      /// </summary>
      public Vallavan.Syntax.Identifier id;
      
      public Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc;
      
      public Folder.Folded<Vallavan.Syntax.Property,Unit> pacc;
      
      /// <summary>
      /// Assigns the six constructor arguments to fields with no validation or copying.
      /// </summary>
      [DebuggerNonUserCode]
      internal OptionalIndexedIdentifierBinding(PrismPath.PrismPathResolution.OptionalIndexedIdentifierBinder binder, SemanticAnalysis.NodePath ctx, FSharpOption<int> no, Vallavan.Syntax.Identifier id, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pacc)
        : base()
      {
        this.Binder = binder;
        this.ctx = ctx;
        this.no = no;
        this.id = id;
        this.fieldsacc = fieldsacc;
        this.pacc = pacc;
      }
      
      /// <summary>
      /// Produces unit for any positions; the captured option, identifier and accumulators are not
      /// consulted.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }
    }
    /// <summary>
    /// Five-input binder over an identifier accumulator, a FieldGroupModification, the folded
    /// identifier list and the property accumulator, returning a function of positions.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupModificationBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.Identifier,Unit>, Vallavan.Syntax.FieldGroupModification, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit>, Folder.Folded<Vallavan.Syntax.Property,Unit>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>,Unit>>
    {
      [DebuggerNonUserCode]
      internal FieldGroupModificationBinder()
        : base()
      {
      }
      
      /// <summary>
      /// Each call creates a FieldGroupModificationBinding that holds the inputs until positions
      /// are passed.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.Identifier,Unit> aidacc, Vallavan.Syntax.FieldGroupModification fgm, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pacc)
      {
        // The binder passes itself as the first constructor argument so the binding can refer back
        // to it.
        return new PrismPath.PrismPathResolution.FieldGroupModificationBinding(this, ctx, aidacc, fgm, fieldsacc, pacc);
      }
      
      internal static readonly PrismPath.PrismPathResolution.FieldGroupModificationBinder Instance = new PrismPath.PrismPathResolution.FieldGroupModificationBinder();
    }
    /// <summary>
    /// Holds the inputs of FieldGroupModificationBinder until it is called with positions.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupModificationBinding : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public PrismPath.PrismPathResolution.FieldGroupModificationBinder Binder;
      
      public SemanticAnalysis.NodePath ctx;
      
      /// <summary>
      /// Folded identifier accumulator, kept apart from the folded identifier list stored in
      /// fieldsacc.
      /// </summary>
      public Folder.Folded<Vallavan.Syntax.Identifier,Unit> aidacc;
      
      /// <summary>
      /// Field group modification syntax node, captured by reference as passed.
      /// </summary>
      public Vallavan.Syntax.FieldGroupModification fgm;
      
      public Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc;
      
      public Folder.Folded<Vallavan.Syntax.Property,Unit> pacc;
      
      [DebuggerNonUserCode]
      internal FieldGroupModificationBinding(PrismPath.PrismPathResolution.FieldGroupModificationBinder binder, SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.Identifier,Unit> aidacc, Vallavan.Syntax.FieldGroupModification fgm, Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>,Unit> fieldsacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pacc)
        : base()
      {
        this.Binder = binder;
        this.ctx = ctx;
        this.aidacc = aidacc;
        this.fgm = fgm;
        this.fieldsacc = fieldsacc;
        this.pacc = pacc;
      }
      
      /// <summary>
      /// Returns unit for any positions, whatever the captured accumulators and modification hold.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }
    }
    /// <summary>
    /// Result selector for folded field groups.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupResultSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.FieldGroup,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal FieldGroupResultSelector()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.FieldGroup,Unit> fgacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // Output is fgacc.Result; the context and the positions have no influence.
        return fgacc.Result;
      }
      
      internal static readonly PrismPath.PrismPathResolution.FieldGroupResultSelector Instance = new PrismPath.PrismPathResolution.FieldGroupResultSelector();
    }
    /// <summary>
    /// Result selector for folded query elements.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementResultSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.QueryElement,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal QueryElementResultSelector()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.QueryElement,Unit> eacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // Returns eacc.Result unchanged, so a query element's fold result passes through
        // untouched.
        return eacc.Result;
      }
      
      internal static readonly PrismPath.PrismPathResolution.QueryElementResultSelector Instance = new PrismPath.PrismPathResolution.QueryElementResultSelector();
    }
    /// <summary>
    /// Third NodePath-to-unit function with the same behaviour as the earlier two, shared through
    /// its own singleton.
    /// </summary>
    [Serializable]
    internal sealed class NodePathNullHandler : FSharpFunc<SemanticAnalysis.NodePath, Unit>
    {
      [DebuggerNonUserCode]
      internal NodePathNullHandler()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx)
      {
        // Returns unit and never reads ctx.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.NodePathNullHandler Instance = new PrismPath.PrismPathResolution.NodePathNullHandler();
    }
    /// <summary>
    /// Combines two folded query-element accumulators into unit.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementFoldCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.QueryElement,Unit>, Folder.Folded<Vallavan.Syntax.QueryElement,Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal QueryElementFoldCombiner()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.QueryElement,Unit> e1acc, Folder.Folded<Vallavan.Syntax.QueryElement,Unit> e2acc)
      {
        // Returns unit whatever e1acc and e2acc contain.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.QueryElementFoldCombiner Instance = new PrismPath.PrismPathResolution.QueryElementFoldCombiner();
    }
    /// <summary>
    /// Result selector for folded abstract query elements, with the same shape as the QueryElement
    /// selector.
    /// </summary>
    [Serializable]
    internal sealed class AbstractQueryElementResultSelector : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.AbstractQueryElement,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal AbstractQueryElementResultSelector()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Vallavan.Syntax.AbstractQueryElement,Unit> aqeacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        // Passes aqeacc.Result through, ignoring context and positions.
        return aqeacc.Result;
      }
      
      internal static readonly PrismPath.PrismPathResolution.AbstractQueryElementResultSelector Instance = new PrismPath.PrismPathResolution.AbstractQueryElementResultSelector();
    }
    /// <summary>
    /// Five inputs: context, an identifier, an object reference, a query-element accumulator and a
    /// property accumulator, yielding unit directly rather than a function of positions.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceQueryBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Folder.Folded<Vallavan.Syntax.QueryElement,Unit>, Folder.Folded<Vallavan.Syntax.Property,Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal ObjectReferenceQueryBinder()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Vallavan.Syntax.ObjectReference tref, Folder.Folded<Vallavan.Syntax.QueryElement,Unit> qeacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pracc)
      {
        // None of id, tref or the accumulators is read; the result is always unit.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.ObjectReferenceQueryBinder Instance = new PrismPath.PrismPathResolution.ObjectReferenceQueryBinder();
    }
    /// <summary>
    /// Takes context, an identifier, a folded optional identifier and a property accumulator, and
    /// returns unit.
    /// </summary>
    [Serializable]
    internal sealed class OptionalIdentifierFieldBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folder.Folded<FSharpOption<Vallavan.Syntax.Identifier>,Unit>, Folder.Folded<Vallavan.Syntax.Property,Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal OptionalIdentifierFieldBinder()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Folder.Folded<FSharpOption<Vallavan.Syntax.Identifier>,Unit> fieldacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pracc)
      {
        // The folded option is not examined, so Some and None give the same unit result.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.OptionalIdentifierFieldBinder Instance = new PrismPath.PrismPathResolution.OptionalIdentifierFieldBinder();
    }
    /// <summary>
    /// Like OptionalIdentifierFieldBinder, but the field accumulator holds a plain Identifier
    /// rather than an option.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierFieldBinder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folder.Folded<Vallavan.Syntax.Identifier,Unit>, Folder.Folded<Vallavan.Syntax.Property,Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal IdentifierFieldBinder()
        : base()
      {
      }
      
      public override Unit Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier name, Folder.Folded<Vallavan.Syntax.Identifier,Unit> fieldacc, Folder.Folded<Vallavan.Syntax.Property,Unit> pracc)
      {
        // Returns unit for any name and accumulators.
        return null;
      }
      
      internal static readonly PrismPath.PrismPathResolution.IdentifierFieldBinder Instance = new PrismPath.PrismPathResolution.IdentifierFieldBinder();
    }
    [Serializable]
    internal sealed partial class XmlPortNodeFoldFunction : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Vallavan.Syntax.XmlPortNode,Unit>, ImmutableArray<Vallavan.Syntax.Position>, Unit>
    {
      /// <summary>
      /// Parameterless constructor for the XmlPortNodeFoldFunction function object; it only runs
      /// the base FSharpFunc initialisation.
      /// </summary>
      [DebuggerNonUserCode]
      internal XmlPortNodeFoldFunction()
        : base()
      {
      }
    }
  }
}

/*
 * Supplies small function objects that a fold over the Vallavan syntax tree can use as per-node
 * handlers. Each takes a context of type c, the node's own parts, and children already folded into
 * Folded values. Combiners read ResultValue from two or three folded children and merge them
 * through one curried combine function given at construction. Selectors pass a single child's
 * ResultValue through, and constant closures return a stored seed for any context. Where a handler
 * needs six arguments, a factory takes the first five and returns a closure for the last. Each
 * Invoke in the file ignores contexts, identifiers, names and positions when building its result.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Syntax;
using Vallavan.Folder;
namespace Vallavan.Folder {
  public static partial class SuperCombiner {
    internal sealed partial class FieldAndPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Identifier, r>, Folded<Property, r>, ImmutableArray<Position>, r> {
      /// <summary>
      /// Stores the curried two-argument combine function; Invoke passes the field result as its
      /// first argument and the property result as its second, so that order decides left and right
      /// in the merged value.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      internal FieldAndPropertyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Merges a field and a property. The context, name and position array are accepted only to
      /// fit the five-argument shape, so an empty or default array makes no difference.
      /// </summary>
      public override r Invoke(c ctx, Identifier name, Folded<Identifier, r> fieldacc, Folded<Property, r> pracc, ImmutableArray<Position> _arg3) {
        // InvokeFast applies combine to both arguments at once, taking the direct path when
        // combine is itself a two-argument optimized closure; e.g. with string concatenation, "f"
        // and "p" give "fp".
        return FSharpFunc<r, r>.InvokeFast<r>(combine, fieldacc.ResultValue, pracc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class XmlPortNodeSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<XmlPortNode, r>, ImmutableArray<Position>, r> {
      /// <summary>
      /// A single shared instance is enough because the selector holds no fields. Static fields
      /// exist separately for each pairing of c and r, so every type pairing gets its own cached
      /// instance.
      /// </summary>
      internal static readonly XmlPortNodeSelector<c, r> Instance = new XmlPortNodeSelector<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal XmlPortNodeSelector() {
      }
      /// <summary>
      /// Passes the node's folded result straight through without calling any combine function, so
      /// a node with one child contributes exactly that child's value.
      /// </summary>
      public override r Invoke(c ctx, Folded<XmlPortNode, r> nacc, ImmutableArray<Position> p) {
        return nacc.ResultValue;
      }
    }
    [Serializable]
    internal sealed class ConstantClosure<c, r> : FSharpFunc<c, r> {
      /// <summary>
      /// Seed value returned for any context; the field is public and writable, so assigning it
      /// later changes what later calls return.
      /// </summary>
      public r initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ConstantClosure(r initial) {
        this.initial = initial;
      }
      /// <summary>
      /// The context is not read, so every call yields the same stored value, null included when r
      /// is a reference type and null was stored.
      /// </summary>
      public override r Invoke(c ctx) {
        return initial;
      }
    }
    [Serializable]
    internal sealed class XmlPortNodePairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<XmlPortNode, r>, Folded<XmlPortNode, r>, r> {
      /// <summary>
      /// Curried combine applied to the two sibling results in Invoke.
      /// </summary>
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal XmlPortNodePairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Keeps sibling order: the first node's result is the left argument. E.g. with integer
      /// subtraction, 7 and 2 give 5, while swapping the nodes would give -5.
      /// </summary>
      public override r Invoke(c ctx, Folded<XmlPortNode, r> e1acc, Folded<XmlPortNode, r> e2acc) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, e1acc.ResultValue, e2acc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class AbstractXmlPortNodeSelector<c, r> : OptimizedClosures.FSharpFunc<c, Folded<AbstractXmlPortNode, r>, ImmutableArray<Position>, r> {
      /// <summary>
      /// Holds no state, like the other selectors, so one cached instance per type pairing serves
      /// every call.
      /// </summary>
      internal static readonly AbstractXmlPortNodeSelector<c, r> Instance = new AbstractXmlPortNodeSelector<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal AbstractXmlPortNodeSelector() {
      }
      /// <summary>
      /// Returns the abstract node's folded result unchanged; the position array is never touched,
      /// so an empty or default array makes no difference.
      /// </summary>
      public override r Invoke(c ctx, Folded<AbstractXmlPortNode, r> nacc, ImmutableArray<Position> p) {
        return nacc.ResultValue;
      }
    }
    [Serializable]
    internal sealed class XmlPortNodeAndPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, ObjectReference, Folded<XmlPortNode, r>, Folded<Property, r>, r> {
      /// <summary>
      /// Curried combine that receives the node result first and the property result second.
      /// </summary>
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal XmlPortNodeAndPropertyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// The name identifier and the table object reference belong to the signature but do not
      /// enter the result; only combine(node result, property result) is returned.
      /// </summary>
      public override r Invoke(c ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, r> nacc, Folded<Property, r> pacc) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, nacc.ResultValue, pacc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class XmlPortPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<XmlPortNode, r>, Folded<Property, r>, r> {
      /// <summary>
      /// Curried combine applied to the node result and then the property result.
      /// </summary>
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal XmlPortPropertyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Same merge as XmlPortNodeAndPropertyCombiner without the table reference, again with the
      /// node first and the property second.
      /// </summary>
      public override r Invoke(c ctx, Identifier name, Folded<XmlPortNode, r> nacc, Folded<Property, r> pacc) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, nacc.ResultValue, pacc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class ExpressionPositionFactory<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, r>, Folded<XmlPortNode, r>, Folded<Property, r>, FSharpFunc<Position, r>> {
      /// <summary>
      /// Passed to every closure this factory creates; those closures read it back through their
      /// Factory reference.
      /// </summary>
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionPositionFactory(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }

      /// <summary>
      /// Takes five of the six arguments, the most an OptimizedClosures function accepts in one
      /// call, and returns a new closure that captures them and waits for the expression position.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<Position, r> Invoke(c ctx, Identifier name, Folded<Expression, r> eacc, Folded<XmlPortNode, r> nacc, Folded<Property, r> pacc) {
        return new ExpressionPositionClosure<c, r>(combine, this, ctx, name, eacc, nacc, pacc);
      }
    }
    [Serializable]
    internal sealed class ExpressionPositionClosure<c, r> : FSharpFunc<Position, r> {
      /// <summary>
      /// Copy of the factory's combine, set by the constructor; ExpressionPositionFactory.Invoke
      /// passes its own combine here, so both references hold the same function object.
      /// </summary>
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      /// <summary>
      /// Back-reference to the creating factory, hidden from debugger views; Invoke takes combine
      /// from it rather than from the field above.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public SuperCombiner.ExpressionPositionFactory<c, r> Factory;
      public c ctx;
      public Identifier name;
      public Folded<Expression, r> eacc;
      public Folded<XmlPortNode, r> nacc;
      public Folded<Property, r> pacc;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionPositionClosure(FSharpFunc<r, FSharpFunc<r, r>> combine, SuperCombiner.ExpressionPositionFactory<c, r> factory, c ctx, Identifier name, Folded<Expression, r> eacc, Folded<XmlPortNode, r> nacc, Folded<Property, r> pacc) {
        this.combine = combine;
        this.Factory = factory;
        this.ctx = ctx;
        this.name = name;
        this.eacc = eacc;
        this.nacc = nacc;
        this.pacc = pacc;
      }
      /// <summary>
      /// Ignores epos and folds three children left to right: combine(combine(expression, node),
      /// property). E.g. with string concatenation "e", "n", "p" give "enp"; with integer
      /// subtraction 10, 3, 2 give (10 - 3) - 2 = 5.
      /// </summary>
      public override r Invoke(Position epos) {
        // Captured fields are copied into locals first; only factory.combine and the three
        // ResultValue reads feed the returned value.
        SuperCombiner.ExpressionPositionFactory<c, r> factory = this.Factory;
        c ctx = this.ctx;
        Identifier name = this.name;
        Folded<Expression, r> eacc = this.eacc;
        Folded<XmlPortNode, r> nacc = this.nacc;
        Folded<Property, r> pacc = this.pacc;
        return FSharpFunc<r, r>.InvokeFast<r>(factory.combine, FSharpFunc<r, r>.InvokeFast<r>(factory.combine, eacc.ResultValue, nacc.ResultValue), pacc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class PropertySelector<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Property, r>, r> {
      /// <summary>
      /// Stateless, so one instance per pairing of c and r is reused.
      /// </summary>
      internal static readonly PropertySelector<c, r> Instance = new PropertySelector<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertySelector() {
      }
      /// <summary>
      /// Returns only the property's folded result; because the identifier is not consulted,
      /// properties with different names but equal results give the same value.
      /// </summary>
      public override r Invoke(c ctx, Identifier name, Folded<Property, r> pacc) {
        return pacc.ResultValue;
      }
    }
    [Serializable]
    internal sealed class ExpressionPropertyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, r>, Folded<Property, r>, Position, r> {
      /// <summary>
      /// Curried combine taking the expression result first and the property result second.
      /// </summary>
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionPropertyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Merges the expression result, then the property result; epos is part of the five-argument
      /// shape but does not change the outcome.
      /// </summary>
      public override r Invoke(c ctx, Identifier name, Folded<Expression, r> eacc, Folded<Property, r> pacc, Position epos) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, eacc.ResultValue, pacc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class ConstantValueClosure<c, r> : FSharpFunc<c, r> {
      /// <summary>
      /// Seed captured at construction; Invoke returns it for any context, exactly as
      /// ConstantClosure does.
      /// </summary>
      public r initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ConstantValueClosure(r initial) {
        this.initial = initial;
      }
      public override r Invoke(c ctx) {
        return initial;
      }
    }
    [Serializable]
    internal sealed class EnumValuePairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<EnumValue, r>, Folded<EnumValue, r>, r> {
      /// <summary>
      /// Curried combine for adjacent enum values, applied first value then second.
      /// </summary>
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal EnumValuePairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Preserves enum value order: with list append, [a] and [b] give [a; b], while swapped
      /// arguments would give [b; a].
      /// </summary>
      public override r Invoke(c ctx, Folded<EnumValue, r> ev1acc, Folded<EnumValue, r> ev2acc) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, ev1acc.ResultValue, ev2acc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class IndexedPropertySelector<c, r> : OptimizedClosures.FSharpFunc<c, int, Identifier, Folded<Property, r>, ImmutableArray<Position>, r> {
      internal static readonly IndexedPropertySelector<c, r> Instance = new IndexedPropertySelector<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal IndexedPropertySelector() {
      }
      /// <summary>
      /// The integer id, identifier and position array are skipped; only the property's folded
      /// result is returned.
      /// </summary>
      public override r Invoke(c ctx, int id, Identifier name, Folded<Property, r> pacc, ImmutableArray<Position> p) {
        return pacc.ResultValue;
      }
    }
    [Serializable]
    internal sealed class ConstantResultClosure<c, r> : FSharpFunc<c, r> {
      public r initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ConstantResultClosure(r initial) {
        this.initial = initial;
      }
      /// <summary>
      /// Returns the constructor's value whatever context is passed.
      /// </summary>
      public override r Invoke(c ctx) {
        return initial;
      }
    }
    [Serializable]
    internal sealed class AssemblyPairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<DotNetAssembly, r>, Folded<DotNetAssembly, r>, r> {
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal AssemblyPairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Merges two assembly results in order, the first assembly's result being the left argument
      /// of combine.
      /// </summary>
      public override r Invoke(c ctx, Folded<DotNetAssembly, r> a1acc, Folded<DotNetAssembly, r> a2acc) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, a1acc.ResultValue, a2acc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class PropertyTypeCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Property, r>, Folded<DotNetTypeDeclaration, r>, ImmutableArray<Position>, r> {
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyTypeCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Combines the property result with the type declaration result, property first; the
      /// identifier and positions do not affect the value.
      /// </summary>
      public override r Invoke(c ctx, Identifier id, Folded<Property, r> pacc, Folded<DotNetTypeDeclaration, r> tacc, ImmutableArray<Position> p) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, pacc.ResultValue, tacc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class ConstantSeedClosure<c, r> : FSharpFunc<c, r> {
      public r initial;
      [System.Diagnostics.DebuggerNonUserCode]
      internal ConstantSeedClosure(r initial) {
        this.initial = initial;
      }
      /// <summary>
      /// Returns the stored seed for any context, as the other constant closures do.
      /// </summary>
      public override r Invoke(c ctx) {
        return initial;
      }
    }
    [Serializable]
    internal sealed class TypeDeclarationPairCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<DotNetTypeDeclaration, r>, Folded<DotNetTypeDeclaration, r>, r> {
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeDeclarationPairCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Merges two type declaration results in order, first declaration on the left.
      /// </summary>
      public override r Invoke(c ctx, Folded<DotNetTypeDeclaration, r> t1acc, Folded<DotNetTypeDeclaration, r> t2acc) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, t1acc.ResultValue, t2acc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class AliasedPropertyFactory<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>> {
      /// <summary>
      /// Holds no state, so one cached instance per type pairing is kept, yet each Invoke still
      /// allocates a fresh AliasedPropertyClosure holding that call's arguments.
      /// </summary>
      internal static readonly AliasedPropertyFactory<c, r> Instance = new AliasedPropertyFactory<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal AliasedPropertyFactory() {
      }

      /// <summary>
      /// Receives five arguments and returns a closure for the sixth, the position array, the same
      /// split as ExpressionPositionFactory but without any combine function.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, r> pacc) {
        return new AliasedPropertyClosure<c, r>(this, ctx, id, exp, alias, pacc);
      }
    }
    [Serializable]
    internal sealed class AliasedPropertyClosure<c, r> : FSharpFunc<ImmutableArray<Position>, r> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public SuperCombiner.AliasedPropertyFactory<c, r> Factory;
      public c ctx;
      public Identifier id;
      public Expression exp;
      public FSharpOption<Identifier> alias;
      public Folded<Property, r> pacc;
      [System.Diagnostics.DebuggerNonUserCode]
      internal AliasedPropertyClosure(SuperCombiner.AliasedPropertyFactory<c, r> factory, c ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, r> pacc) {
        this.Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.exp = exp;
        this.alias = alias;
        this.pacc = pacc;
      }
      /// <summary>
      /// Returns the property's folded result only; identifier, expression, optional alias and
      /// positions are loaded but unused, so a None alias and a Some alias give the same value.
      /// </summary>
      public override r Invoke(ImmutableArray<Position> p) {
        SuperCombiner.AliasedPropertyFactory<c, r> factory = this.Factory;
        c ctx = this.ctx;
        Identifier id = this.id;
        Expression exp = this.exp;
        FSharpOption<Identifier> alias = this.alias;
        Folded<Property, r> pacc = this.pacc;
        return pacc.ResultValue;
      }
    }
    [Serializable]
    internal sealed class PropertyBodyCombiner2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r> {
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyBodyCombiner2(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Merges the property result with the folded tuple of variable declaration lists, procedure,
      /// event and positions, property result first.
      /// </summary>
      public override r Invoke(c ctx, Folded<Property, r> pacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r> cacc) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, pacc.ResultValue, cacc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class InterfaceBodyFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, FSharpFunc<ImmutableArray<Position>, r>> {
      /// <summary>
      /// Stateless singleton per type pairing; each Invoke builds a new InterfaceBodyClosure with
      /// that call's captured arguments.
      /// </summary>
      internal static readonly InterfaceBodyFactory<c, r> Instance = new InterfaceBodyFactory<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal InterfaceBodyFactory() {
      }

      /// <summary>
      /// Five arguments come in here and the position array is taken later by the returned closure.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> cbacc) {
        return new InterfaceBodyClosure<c, r>(this, ctx, id, name, interfaces, cbacc);
      }
    }
    [Serializable]
    internal sealed class InterfaceBodyClosure<c, r> : FSharpFunc<ImmutableArray<Position>, r> {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public SuperCombiner.InterfaceBodyFactory<c, r> Factory;
      public c ctx;
      public int id;
      public string name;
      public FSharpList<ObjectReference> interfaces;
      public Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> cbacc;
      [System.Diagnostics.DebuggerNonUserCode]
      internal InterfaceBodyClosure(SuperCombiner.InterfaceBodyFactory<c, r> factory, c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> cbacc) {
        this.Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.interfaces = interfaces;
        this.cbacc = cbacc;
      }
      /// <summary>
      /// Yields cbacc.ResultValue; the integer id, name, interface list and positions do not affect
      /// it, so an empty interface list changes nothing.
      /// </summary>
      public override r Invoke(ImmutableArray<Position> p) {
        SuperCombiner.InterfaceBodyFactory<c, r> factory = this.Factory;
        c ctx = this.ctx;
        int id = this.id;
        string name = this.name;
        FSharpList<ObjectReference> interfaces = this.interfaces;
        Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> cbacc = this.cbacc;
        return cbacc.ResultValue;
      }
    }
    [Serializable]
    internal sealed class PropertyProcedureCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, Folded<ProcedureDeclaration, r>, r> {
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyProcedureCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
      /// <summary>
      /// Merges a property result with a procedure declaration result, property first.
      /// </summary>
      public override r Invoke(c ctx, Folded<Property, r> pacc, Folded<ProcedureDeclaration, r> pdacc) {
        return FSharpFunc<r, r>.InvokeFast<r>(combine, pacc.ResultValue, pdacc.ResultValue);
      }
    }
    [Serializable]
    internal sealed class InterfaceBodySelector<c, r> : OptimizedClosures.FSharpFunc<c, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, r>, ImmutableArray<Position>, r> {
      internal static readonly InterfaceBodySelector<c, r> Instance = new InterfaceBodySelector<c, r>();
      [System.Diagnostics.DebuggerNonUserCode]
      internal InterfaceBodySelector() {
      }
      /// <summary>
      /// Returns the interface body's folded result; the string parameter extends and the
      /// object-reference list name are ignored as they stand.
      /// </summary>
      public override r Invoke(c ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, r> ibacc, ImmutableArray<Position> p) {
        return ibacc.ResultValue;
      }
    }
    [Serializable]
    internal sealed partial class PageCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, FSharpOption<Folded<PageLayout, r>>, FSharpOption<Folded<PageActions, r>>, FSharpOption<Folded<PageViews, r>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>>> {
      /// <summary>
      /// Curried combine for the page handler, whose base type takes the context, the property
      /// result and three optional folded sections, then returns a function that expects the
      /// optional analysis views and then the folded declaration tuple.
      /// </summary>
      public FSharpFunc<r, FSharpFunc<r, r>> combine;
      [System.Diagnostics.DebuggerNonUserCode]
      internal PageCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine) {
        this.combine = combine;
      }
    }
  }
}

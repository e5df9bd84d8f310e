/*
 * Supplies stateless callback objects for a fold over syntax trees: each one receives the
 * already-folded results of a node's children, as Folded values exposing ResultValue, together
 * with the node's own data and its source positions. The callbacks that fold into Unit pass a
 * child's unit result straight through, except the property/assembly one, which returns null, the
 * F# unit value. The callbacks that fold into int either return 0 or add the ResultValue of every
 * child accumulator they are given, so totals are built by summing upward. Some callbacks are
 * curried: a first Invoke captures the leading arguments in a result closure, and the positions
 * array must then be passed to that closure to get the value. Each class exposes one shared static
 * Instance, which is safe because none keeps mutable state beyond the arguments a result closure
 * captures.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder {
  public static partial class SuperCombiner {
    /// <summary>
    /// Five-argument callback for a node that carries an id, a name and a list of interface
    /// references. Because its result is another function, a caller must make a second call with
    /// the positions before any value comes out.
    /// </summary>
    [Serializable]
    internal sealed class InterfacedTypeFolder<c> : OptimizedClosures.FSharpFunc<c, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, EnumValue>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
      internal InterfacedTypeFolder() {
      }

      /// <summary>
      /// OptimizedClosures lets the fold pass all five arguments in one call instead of building a
      /// chain of partial applications, but positions still arrive in a separate step through the
      /// returned closure.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, Unit> bacc)
      {
        // Every argument is stored, together with this factory, so that the later Invoke with
        // positions can reach the accumulated child result.
        return new InterfacedTypeFolderResult<c>(this, ctx, id, name, interfaces, bacc);
      }
      /// <summary>
      /// A single instance exists per type argument c; the class holds no fields, so sharing it
      /// across folds cannot leak state between them.
      /// </summary>
      internal static readonly InterfacedTypeFolder<c> Instance=new InterfacedTypeFolder<c>();
    }

    /// <summary>
    /// Closure produced by InterfacedTypeFolder that holds the first five arguments until the
    /// positions arrive; only bacc affects the value it returns.
    /// </summary>
    [Serializable]
    internal sealed class InterfacedTypeFolderResult<c> : FSharpFunc<ImmutableArray<Position>, Unit> {
      /// <summary>
      /// Hidden from debugger views so that inspecting the closure shows the captured arguments
      /// rather than the shared factory.
      /// </summary>
      [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public InterfacedTypeFolder<c> Factory;

      public c ctx;

      public int id;

      public string name;

      public FSharpList<ObjectReference> interfaces;

      public Folded<Tuple<Property, EnumValue>, Unit> bacc;

      internal InterfacedTypeFolderResult(InterfacedTypeFolder<c> factory, c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, Unit> bacc) {
        Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.interfaces = interfaces;
        this.bacc = bacc;
      }

      /// <summary>
      /// The result is the unit value already folded from the paired property/enum children, so the
      /// positions do not change the outcome.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Position> p) {
        return bacc.ResultValue;
      }
    }

    /// <summary>
    /// Same two-step shape as InterfacedTypeFolder, but the node carries a single object reference
    /// instead of a list of them.
    /// </summary>
    [Serializable]
    internal sealed class ReferencedTypeFolder<c> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, EnumValue>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
      internal ReferencedTypeFolder() {
      }

      public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, Unit> bacc)
      {
        // Captures the single reference, so the result closure has the same layout as the
        // interfaced one with oref in place of the list.
        return new ReferencedTypeFolderResult<c>(this, ctx, id, name, oref, bacc);
      }
      internal static readonly ReferencedTypeFolder<c> Instance=new ReferencedTypeFolder<c>();
    }

    [Serializable]
    internal sealed class ReferencedTypeFolderResult<c> : FSharpFunc<ImmutableArray<Position>, Unit> {
      [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ReferencedTypeFolder<c> Factory;

      public c ctx;

      public int id;

      public string name;

      public ObjectReference oref;

      public Folded<Tuple<Property, EnumValue>, Unit> bacc;

      internal ReferencedTypeFolderResult(ReferencedTypeFolder<c> factory, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, Unit> bacc) {
        Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.bacc = bacc;
      }

      /// <summary>
      /// Like the interfaced variant, this passes through the children's unit result.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Position> p) {
        return bacc.ResultValue;
      }
    }

    /// <summary>
    /// Uncurried four-argument callback: the positions come in the same call, so it returns the
    /// value directly and needs no result closure.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFolder5<c> : OptimizedClosures.FSharpFunc<c, string, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
      internal PropertyFolder5() {
      }

      /// <summary>
      /// Passes through the unit already folded from the property children; name and ctx do not
      /// influence the result.
      /// </summary>
      public override Unit Invoke(c ctx, string name, Folded<Property, Unit> pracc, ImmutableArray<Position> p)
      {
        return pracc.ResultValue;
      }
      internal static readonly PropertyFolder5<c> Instance=new PropertyFolder5<c>();
    }

    /// <summary>
    /// Same as PropertyFolder5 with an added object reference argument, and it is also completed in
    /// a single call.
    /// </summary>
    [Serializable]
    internal sealed class ReferencedPropertyFolder<c> : OptimizedClosures.FSharpFunc<c, string, ObjectReference, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
      internal ReferencedPropertyFolder() {
      }

      public override Unit Invoke(c ctx, string name, ObjectReference oref, Folded<Property, Unit> pracc, ImmutableArray<Position> p)
      {
        return pracc.ResultValue;
      }
      internal static readonly ReferencedPropertyFolder<c> Instance=new ReferencedPropertyFolder<c>();
    }

    /// <summary>
    /// Single-call callback for a node that has an id and a name; the result is still just the
    /// folded property children.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdFolder2<c> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
      internal PropertyIdFolder2() {
      }

      public override Unit Invoke(c ctx, int id, string name, Folded<Property, Unit> pracc, ImmutableArray<Position> p)
      {
        return pracc.ResultValue;
      }
      internal static readonly PropertyIdFolder2<c> Instance=new PropertyIdFolder2<c>();
    }

    /// <summary>
    /// Curried like ReferencedTypeFolder: five arguments go in first and the positions go to the
    /// returned closure.
    /// </summary>
    [Serializable]
    internal sealed class ReferencedPropertyIdFolder<c> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
      internal ReferencedPropertyIdFolder() {
      }

      /// <summary>
      /// The id, name and reference are stored in the result closure along with the property
      /// accumulator it will read later.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Property, Unit> pracc)
      {
        return new ReferencedPropertyIdFolderResult<c>(this, ctx, id, name, oref, pracc);
      }
      internal static readonly ReferencedPropertyIdFolder<c> Instance=new ReferencedPropertyIdFolder<c>();
    }

    /// <summary>
    /// Delayed result for ReferencedPropertyIdFolder that holds the captured arguments until the
    /// positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class ReferencedPropertyIdFolderResult<c> : FSharpFunc<ImmutableArray<Position>, Unit> {
      [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ReferencedPropertyIdFolder<c> Factory;

      public c ctx;

      public int id;

      public string name;

      public ObjectReference oref;

      public Folded<Property, Unit> pracc;

      internal ReferencedPropertyIdFolderResult(ReferencedPropertyIdFolder<c> factory, c ctx, int id, string name, ObjectReference oref, Folded<Property, Unit> pracc) {
        Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.pracc = pracc;
      }

      /// <summary>
      /// Yields the folded property result once the positions arrive.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Position> p) {
        return pracc.ResultValue;
      }
    }

    /// <summary>
    /// Has the same signature and the same body as PropertyFolder5, but it is a separate class with
    /// its own Instance.
    /// </summary>
    [Serializable]
    internal sealed class NamedPropertyFolder<c> : OptimizedClosures.FSharpFunc<c, string, Folded<Property, Unit>, ImmutableArray<Position>, Unit> {
      internal NamedPropertyFolder() {
      }

      public override Unit Invoke(c ctx, string name, Folded<Property, Unit> pracc, ImmutableArray<Position> p)
      {
        return pracc.ResultValue;
      }
      internal static readonly NamedPropertyFolder<c> Instance=new NamedPropertyFolder<c>();
    }

    /// <summary>
    /// Takes two accumulators, for properties and for .NET assemblies, and no positions.
    /// </summary>
    [Serializable]
    internal sealed class PropertyAssemblyFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, Folded<DotNetAssembly, Unit>, Unit> {
      internal PropertyAssemblyFolder() {
      }

      public override Unit Invoke(c ctx, Folded<Property, Unit> pacc, Folded<DotNetAssembly, Unit> dnaacc)
      {
        // Returns the F# unit value without reading either accumulator, so the result does not
        // depend on those children.
        return null;
      }
      internal static readonly PropertyAssemblyFolder<c> Instance=new PropertyAssemblyFolder<c>();
    }

    /// <summary>
    /// Folds a named node whose children are pairs of a property and an assembly, passing their
    /// unit result through.
    /// </summary>
    [Serializable]
    internal sealed class NamedAssemblyFolder<c> : OptimizedClosures.FSharpFunc<c, string, Folded<Tuple<Property, DotNetAssembly>, Unit>, ImmutableArray<Position>, Unit> {
      internal NamedAssemblyFolder() {
      }

      public override Unit Invoke(c ctx, string name, Folded<Tuple<Property, DotNetAssembly>, Unit> bacc, ImmutableArray<Position> p)
      {
        return bacc.ResultValue;
      }
      internal static readonly NamedAssemblyFolder<c> Instance=new NamedAssemblyFolder<c>();
    }

    /// <summary>
    /// Start of the int-valued callbacks. A null Unit context is expected, and each callback
    /// combines its children's counts by addition.
    /// </summary>
    [Serializable]
    internal sealed class StatementPairSum : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, int>, Folded<Statement, int>, ImmutableArray<Position>, int> {
      internal StatementPairSum() {
      }

      /// <summary>
      /// Adds the counts of two statement children, for example 2 and 3 gives 5; nothing extra is
      /// added for the node itself.
      /// </summary>
      public override int Invoke(Unit ctx, Folded<Statement, int> s1acc, Folded<Statement, int> s2acc, ImmutableArray<Position> p)
      {
        // This uses int addition, which wraps on overflow in C#'s default unchecked context
        // instead of throwing.
        return s1acc.ResultValue + s2acc.ResultValue;
      }
      internal static readonly StatementPairSum Instance=new StatementPairSum();
    }

    /// <summary>
    /// Leaf callback that takes only the context and contributes 0 to any sum it is folded into.
    /// </summary>
    [Serializable]
    internal sealed class ZeroIntFolderOne : FSharpFunc<Unit, int> {
      internal ZeroIntFolderOne() {
      }

      public override int Invoke(Unit ctx)
      {
        return 0;
      }
      internal static readonly ZeroIntFolderOne Instance=new ZeroIntFolderOne();
    }

    /// <summary>
    /// Has one statement child, and its count is passed through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class StatementCount : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, int>, ImmutableArray<Position>, int> {
      internal StatementCount() {
      }

      public override int Invoke(Unit ctx, Folded<Statement, int> sacc, ImmutableArray<Position> p)
      {
        return sacc.ResultValue;
      }
      internal static readonly StatementCount Instance=new StatementCount();
    }

    /// <summary>
    /// Folds an assignment by adding the counts of both operand expressions; the value of op does
    /// not change the sum.
    /// </summary>
    [Serializable]
    internal sealed class AssignmentSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, AssignOperator, Folded<Expression, int>, ImmutableArray<Position>, int> {
      internal AssignmentSum() {
      }

      /// <summary>
      /// Example: a left side folded to 1 and a right side folded to 4 give 5, whatever the
      /// operator is.
      /// </summary>
      public override int Invoke(Unit ctx, Folded<Expression, int> e1acc, AssignOperator op, Folded<Expression, int> e2acc, ImmutableArray<Position> p)
      {
        return e1acc.ResultValue + e2acc.ResultValue;
      }
      internal static readonly AssignmentSum Instance=new AssignmentSum();
    }

    /// <summary>
    /// Single-child expression pass-through with no positions argument, so the whole result is the
    /// child's ResultValue.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionCount : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, int> {
      internal ExpressionCount() {
      }

      public override int Invoke(Unit ctx, Folded<Expression, int> eacc)
      {
        return eacc.ResultValue;
      }
      internal static readonly ExpressionCount Instance=new ExpressionCount();
    }

    /// <summary>
    /// Adds the condition's count to the counts of both branch statements.
    /// </summary>
    [Serializable]
    internal sealed class IfElseSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Statement, int>, Folded<Statement, int>, ImmutableArray<Position>, int> {
      internal IfElseSum() {
      }

      /// <summary>
      /// Example: condition 0, then-branch 3 and else-branch 2 give 5; an empty else branch folded
      /// to 0 leaves just the condition plus the then-branch.
      /// </summary>
      public override int Invoke(Unit ctx, Folded<Expression, int> eacc, Folded<Statement, int> s1acc, Folded<Statement, int> s2acc, ImmutableArray<Position> p)
      {
        return eacc.ResultValue + s1acc.ResultValue + s2acc.ResultValue;
      }
      internal static readonly IfElseSum Instance=new IfElseSum();
    }

    /// <summary>
    /// Adds an expression's count to one statement's count, and the order of the two children has
    /// no effect on the sum.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionStatementSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Statement, int>, ImmutableArray<Position>, int> {
      internal ExpressionStatementSum() {
      }

      public override int Invoke(Unit ctx, Folded<Expression, int> eacc, Folded<Statement, int> sacc, ImmutableArray<Position> p)
      {
        return eacc.ResultValue + sacc.ResultValue;
      }
      internal static readonly ExpressionStatementSum Instance=new ExpressionStatementSum();
    }

    /// <summary>
    /// Adds the counts of the scrutinee expression, the case chain and the fallback case.
    /// </summary>
    [Serializable]
    internal sealed class SwitchSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Case, int>, Folded<CaseElse, int>, ImmutableArray<Position>, int> {
      internal SwitchSum() {
      }

      /// <summary>
      /// Example: scrutinee 1, cases 6 and fallback 0 give 7, so a switch with no fallback
      /// contributes only its other two parts.
      /// </summary>
      public override int Invoke(Unit ctx, Folded<Expression, int> eacc, Folded<Case, int> cacc, Folded<CaseElse, int> ceacc, ImmutableArray<Position> p)
      {
        return eacc.ResultValue + cacc.ResultValue + ceacc.ResultValue;
      }
      internal static readonly SwitchSum Instance=new SwitchSum();
    }

    /// <summary>
    /// Joins two case subtrees so that a chain of cases adds up pairwise; 2 and 3 give 5.
    /// </summary>
    [Serializable]
    internal sealed class CasePairSum : OptimizedClosures.FSharpFunc<Unit, Folded<Case, int>, Folded<Case, int>, ImmutableArray<Position>, int> {
      internal CasePairSum() {
      }

      public override int Invoke(Unit ctx, Folded<Case, int> c1acc, Folded<Case, int> c2acc, ImmutableArray<Position> p)
      {
        return c1acc.ResultValue + c2acc.ResultValue;
      }
      internal static readonly CasePairSum Instance=new CasePairSum();
    }

    /// <summary>
    /// A second zero leaf that behaves the same as ZeroIntFolderOne, for a different position in
    /// the fold.
    /// </summary>
    [Serializable]
    internal sealed class ZeroIntFolderTwo : FSharpFunc<Unit, int> {
      internal ZeroIntFolderTwo() {
      }

      public override int Invoke(Unit ctx)
      {
        return 0;
      }
      internal static readonly ZeroIntFolderTwo Instance=new ZeroIntFolderTwo();
    }

    /// <summary>
    /// Expression-plus-statement adder with the same body as ExpressionStatementSum.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionStatementPairSum : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Statement, int>, ImmutableArray<Position>, int> {
      internal ExpressionStatementPairSum() {
      }

      public override int Invoke(Unit ctx, Folded<Expression, int> eacc, Folded<Statement, int> sacc, ImmutableArray<Position> p)
      {
        return eacc.ResultValue + sacc.ResultValue;
      }
      internal static readonly ExpressionStatementPairSum Instance=new ExpressionStatementPairSum();
    }

    /// <summary>
    /// A third zero leaf, kept as its own instance like the others.
    /// </summary>
    [Serializable]
    internal sealed class ZeroIntFolderThree : FSharpFunc<Unit, int> {
      internal ZeroIntFolderThree() {
      }

      public override int Invoke(Unit ctx)
      {
        return 0;
      }
      internal static readonly ZeroIntFolderThree Instance=new ZeroIntFolderThree();
    }

    /// <summary>
    /// Passes one statement child's count through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class StatementOnlyValue : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, int>, ImmutableArray<Position>, int> {
      internal StatementOnlyValue() {
      }

      public override int Invoke(Unit ctx, Folded<Statement, int> sacc, ImmutableArray<Position> p)
      {
        return sacc.ResultValue;
      }
      internal static readonly StatementOnlyValue Instance=new StatementOnlyValue();
    }

    /// <summary>
    /// Another expression-plus-statement adder, with the same body as the two above.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionStatementSumAlt : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Statement, int>, ImmutableArray<Position>, int> {
      internal ExpressionStatementSumAlt() {
      }

      public override int Invoke(Unit ctx, Folded<Expression, int> eacc, Folded<Statement, int> sacc, ImmutableArray<Position> p)
      {
        return eacc.ResultValue + sacc.ResultValue;
      }
      internal static readonly ExpressionStatementSumAlt Instance=new ExpressionStatementSumAlt();
    }

    /// <summary>
    /// Statement-first form of the same sum: the argument order differs, but the result is the same
    /// because addition commutes.
    /// </summary>
    [Serializable]
    internal sealed class StatementExpressionSum : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, int>, Folded<Expression, int>, ImmutableArray<Position>, int> {
      internal StatementExpressionSum() {
      }

      public override int Invoke(Unit ctx, Folded<Statement, int> sacc, Folded<Expression, int> eacc, ImmutableArray<Position> p)
      {
        return sacc.ResultValue + eacc.ResultValue;
      }
      internal static readonly StatementExpressionSum Instance=new StatementExpressionSum();
    }

    /// <summary>
    /// Curried for-loop callback: the first call takes three expression counts and the direction,
    /// then the returned closure takes the body count and the positions.
    /// </summary>
    [Serializable]
    internal sealed class ForLoopFolder2 : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, Folded<Expression, int>, ForDirection, Folded<Expression, int>, FSharpFunc<Folded<Statement, int>, FSharpFunc<ImmutableArray<Position>, int>>> {
      internal ForLoopFolder2() {
      }

      /// <summary>
      /// ForLoopBodyFolder2 stores all four leading arguments so the final sum can include every
      /// part of the loop header.
      /// </summary>
      public override FSharpFunc<Folded<Statement, int>, FSharpFunc<ImmutableArray<Position>, int>> Invoke(Unit ctx, Folded<Expression, int> e1acc, Folded<Expression, int> e2acc, ForDirection d, Folded<Expression, int> e3acc)
      {
        return new ForLoopBodyFolder2(this, ctx, e1acc, e2acc, d, e3acc);
      }
      internal static readonly ForLoopFolder2 Instance=new ForLoopFolder2();
    }

    /// <summary>
    /// Second stage of the for-loop fold; it is itself a two-argument optimized closure, so the
    /// body and positions can arrive together.
    /// </summary>
    [Serializable]
    internal sealed class ForLoopBodyFolder2 : OptimizedClosures.FSharpFunc<Folded<Statement, int>, ImmutableArray<Position>, int> {
      [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ForLoopFolder2 Factory;

      public Unit ctx;

      public Folded<Expression, int> e1acc;

      public Folded<Expression, int> e2acc;

      public ForDirection d;

      public Folded<Expression, int> e3acc;

      internal ForLoopBodyFolder2(ForLoopFolder2 factory, Unit ctx, Folded<Expression, int> e1acc, Folded<Expression, int> e2acc, ForDirection d, Folded<Expression, int> e3acc) {
        Factory = factory;
        this.ctx = ctx;
        this.e1acc = e1acc;
        this.e2acc = e2acc;
        this.d = d;
        this.e3acc = e3acc;
      }

      /// <summary>
      /// Example: header expressions folded to 1, 1 and 0 plus a body of 4 give 6; the stored
      /// direction is not part of the sum.
      /// </summary>
      public override int Invoke(Folded<Statement, int> sacc, ImmutableArray<Position> p) {
        return e1acc.ResultValue + e2acc.ResultValue + e3acc.ResultValue + sacc.ResultValue;
      }
    }

  }
}

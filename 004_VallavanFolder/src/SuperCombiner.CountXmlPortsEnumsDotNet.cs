/*
 * Holds small F# function objects that turn already-folded child results into one integer count
 * for query, xmlport, enum, .NET assembly and type, and interface-like syntax nodes. Each Invoke
 * reads ResultValue from the Folded<_, int> arguments it receives and adds them together, or
 * returns one of them alone. Context, identifiers, references and positions are accepted to match
 * the expected signature, but no Invoke reads them. Several classes come in two stages: a factory
 * takes the node parts and returns a capturing closure, which later takes the positions and does
 * the sum. Most classes expose one shared Instance, and none of the shown ones holds mutable
 * shared state.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Vallavan.Syntax;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder
{
	public static partial class SuperCombiner {
		internal sealed partial class AbstractQueryElementCountSelector : OptimizedClosures.FSharpFunc<Unit, Folded<AbstractQueryElement, int>, ImmutableArray<Position>, int> {
			/// <summary>
			/// One shared instance so callers can reuse this selector instead of allocating a new
			/// closure for each use.
			/// </summary>
			internal static readonly AbstractQueryElementCountSelector Instance = new AbstractQueryElementCountSelector();
		}
		/// <summary>
		/// Two-stage closure: Invoke takes the query node's parts and returns a QueryPropertySum
		/// that still waits for the positions, matching a curried signature that ends in
		/// ImmutableArray&lt;Position&gt; -&gt; int.
		/// </summary>
		[Serializable]
		internal sealed class QueryClosureFactory : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<QueryElement, int>, Folded<Property, int>, FSharpFunc<ImmutableArray<Position>, int>> {
			[DebuggerNonUserCode]
			internal QueryClosureFactory() {
			}
			[DebuggerNonUserCode]
			public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, Identifier id, ObjectReference tref, Folded<QueryElement, int> qeacc, Folded<Property, int> pracc) {
				// A new object is built for each call because it must hold this call's
				// accumulators; nothing is summed until the returned function receives its
				// positions.
				return new QueryPropertySum(this, ctx, id, tref, qeacc, pracc);
			}
			/// <summary>
			/// The factory itself has no fields, so one instance serves every call.
			/// </summary>
			internal static readonly QueryClosureFactory Instance = new QueryClosureFactory();
		}
		/// <summary>
		/// Capturing half of QueryClosureFactory, holding the arguments of one factory call until
		/// the positions arrive.
		/// </summary>
		[Serializable]
		internal sealed class QueryPropertySum : FSharpFunc<ImmutableArray<Position>, int> {
			/// <summary>
			/// Back-reference to the factory that made this closure, hidden from debugger views;
			/// Invoke never reads it.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public QueryClosureFactory Owner;
			/// <summary>
			/// Captured only to keep the full argument set; Invoke ignores ctx, id and tref.
			/// </summary>
			public Unit ctx;
			public Identifier id;
			public ObjectReference tref;
			public Folded<QueryElement, int> qeacc;
			public Folded<Property, int> pracc;
			[DebuggerNonUserCode]
			internal QueryPropertySum(QueryClosureFactory owner, Unit ctx, Identifier id, ObjectReference tref, Folded<QueryElement, int> qeacc, Folded<Property, int> pracc) {
				Owner = owner;
				this.ctx = ctx;
				this.id = id;
				this.tref = tref;
				this.qeacc = qeacc;
				this.pracc = pracc;
			}
			/// <summary>
			/// Positions are ignored; the count is the query elements' total plus the properties'
			/// total, for example 4 + 1 = 5. In the default unchecked context an int sum past
			/// int.MaxValue wraps instead of throwing.
			/// </summary>
			public override int Invoke(ImmutableArray<Position> p) {
				return qeacc.ResultValue + pracc.ResultValue;
			}
		}
		/// <summary>
		/// Takes the whole node in one call, so no capturing closure is needed: the count is the
		/// optional-identifier fold total plus the property fold total.
		/// </summary>
		[Serializable]
		internal sealed class FieldPropertySum : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<FSharpOption<Identifier>, int>, Folded<Property, int>, ImmutableArray<Position>, int> {
			[DebuggerNonUserCode]
			internal FieldPropertySum() {
			}
			/// <summary>
			/// The identifier and positions do not change the result; with fieldacc 2 and pracc 3
			/// this returns 5.
			/// </summary>
			public override int Invoke(Unit ctx, Identifier id, Folded<FSharpOption<Identifier>, int> fieldacc, Folded<Property, int> pracc, ImmutableArray<Position> p) {
				return fieldacc.ResultValue + pracc.ResultValue;
			}
			internal static readonly FieldPropertySum Instance = new FieldPropertySum();
		}
		/// <summary>
		/// Same arithmetic as FieldPropertySum, but the first accumulator folds plain identifiers
		/// instead of optional ones.
		/// </summary>
		[Serializable]
		internal sealed class NamedPropertySum : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Identifier, int>, Folded<Property, int>, ImmutableArray<Position>, int> {
			[DebuggerNonUserCode]
			internal NamedPropertySum() {
			}
			public override int Invoke(Unit ctx, Identifier name, Folded<Identifier, int> fieldacc, Folded<Property, int> pracc, ImmutableArray<Position> p) {
				return fieldacc.ResultValue + pracc.ResultValue;
			}
			internal static readonly NamedPropertySum Instance = new NamedPropertySum();
		}
		/// <summary>
		/// Passes a single folded xmlport node result through unchanged, so a wrapper node adds
		/// nothing of its own to the count.
		/// </summary>
		[Serializable]
		internal sealed class XmlPortNodeSelector3 : OptimizedClosures.FSharpFunc<Unit, Folded<XmlPortNode, int>, ImmutableArray<Position>, int> {
			[DebuggerNonUserCode]
			internal XmlPortNodeSelector3() {
			}
			/// <summary>
			/// Only nacc matters; ctx and the positions are ignored.
			/// </summary>
			public override int Invoke(Unit ctx, Folded<XmlPortNode, int> nacc, ImmutableArray<Position> p) {
				return nacc.ResultValue;
			}
			internal static readonly XmlPortNodeSelector3 Instance = new XmlPortNodeSelector3();
		}
		/// <summary>
		/// Constant zero for any Unit argument, giving an int result where there is nothing to add.
		/// </summary>
		[Serializable]
		internal sealed class UnitZero : FSharpFunc<Unit, int> {
			[DebuggerNonUserCode]
			internal UnitZero() {
			}
			public override int Invoke(Unit ctx) {
				return 0;
			}
			internal static readonly UnitZero Instance = new UnitZero();
		}
		/// <summary>
		/// Combines two folded xmlport nodes by addition, so a pair such as 3 and 4 yields 7.
		/// </summary>
		[Serializable]
		internal sealed class XmlPortNodePairSum : OptimizedClosures.FSharpFunc<Unit, Folded<XmlPortNode, int>, Folded<XmlPortNode, int>, int> {
			[DebuggerNonUserCode]
			internal XmlPortNodePairSum() {
			}
			public override int Invoke(Unit ctx, Folded<XmlPortNode, int> e1acc, Folded<XmlPortNode, int> e2acc) {
				return e1acc.ResultValue + e2acc.ResultValue;
			}
			internal static readonly XmlPortNodePairSum Instance = new XmlPortNodePairSum();
		}
		/// <summary>
		/// Passes through the fold result of an abstract xmlport node unchanged.
		/// </summary>
		[Serializable]
		internal sealed class AbstractXmlPortNodeSelector3 : OptimizedClosures.FSharpFunc<Unit, Folded<AbstractXmlPortNode, int>, ImmutableArray<Position>, int> {
			[DebuggerNonUserCode]
			internal AbstractXmlPortNodeSelector3() {
			}
			public override int Invoke(Unit ctx, Folded<AbstractXmlPortNode, int> nacc, ImmutableArray<Position> p) {
				return nacc.ResultValue;
			}
			internal static readonly AbstractXmlPortNodeSelector3 Instance = new AbstractXmlPortNodeSelector3();
		}
		/// <summary>
		/// Count for an xmlport node that also names a table reference: node total plus property
		/// total. The name and the table reference do not affect it.
		/// </summary>
		[Serializable]
		internal sealed class XmlPortPropertySum : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<XmlPortNode, int>, Folded<Property, int>, int> {
			[DebuggerNonUserCode]
			internal XmlPortPropertySum() {
			}
			public override int Invoke(Unit ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, int> nacc, Folded<Property, int> pacc) {
				return nacc.ResultValue + pacc.ResultValue;
			}
			internal static readonly XmlPortPropertySum Instance = new XmlPortPropertySum();
		}
		/// <summary>
		/// Same sum as XmlPortPropertySum for a node shape that has a name but no table reference.
		/// </summary>
		[Serializable]
		internal sealed class NamedXmlPortPropertySum : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<XmlPortNode, int>, Folded<Property, int>, int> {
			[DebuggerNonUserCode]
			internal NamedXmlPortPropertySum() {
			}
			public override int Invoke(Unit ctx, Identifier name, Folded<XmlPortNode, int> nacc, Folded<Property, int> pacc) {
				return nacc.ResultValue + pacc.ResultValue;
			}
			internal static readonly NamedXmlPortPropertySum Instance = new NamedXmlPortPropertySum();
		}
		/// <summary>
		/// Two-stage closure like QueryClosureFactory, but the returned function takes a single
		/// Position rather than an array.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionClosureFactory2 : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, int>, Folded<XmlPortNode, int>, Folded<Property, int>, FSharpFunc<Position, int>> {
			[DebuggerNonUserCode]
			internal ExpressionClosureFactory2() {
			}
			[DebuggerNonUserCode]
			public override FSharpFunc<Position, int> Invoke(Unit ctx, Identifier name, Folded<Expression, int> eacc, Folded<XmlPortNode, int> nacc, Folded<Property, int> pacc) {
				// The new ExpressionPositionSum keeps all five arguments until the position is
				// supplied.
				return new ExpressionPositionSum(this, ctx, name, eacc, nacc, pacc);
			}
			internal static readonly ExpressionClosureFactory2 Instance = new ExpressionClosureFactory2();
		}
		/// <summary>
		/// Capturing half of ExpressionClosureFactory2; it adds three accumulators where the other
		/// closures add at most two.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionPositionSum : FSharpFunc<Position, int> {
			/// <summary>
			/// Back-reference to the creating factory, hidden from debugger views and unused by
			/// Invoke.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ExpressionClosureFactory2 Owner;
			public Unit ctx;
			public Identifier name;
			public Folded<Expression, int> eacc;
			public Folded<XmlPortNode, int> nacc;
			public Folded<Property, int> pacc;
			[DebuggerNonUserCode]
			internal ExpressionPositionSum(ExpressionClosureFactory2 owner, Unit ctx, Identifier name, Folded<Expression, int> eacc, Folded<XmlPortNode, int> nacc, Folded<Property, int> pacc) {
				Owner = owner;
				this.ctx = ctx;
				this.name = name;
				this.eacc = eacc;
				this.nacc = nacc;
				this.pacc = pacc;
			}
			/// <summary>
			/// The position is ignored; with eacc 1, nacc 5 and pacc 2 the result is 8.
			/// </summary>
			public override int Invoke(Position epos) {
				return eacc.ResultValue + nacc.ResultValue + pacc.ResultValue;
			}
		}
		/// <summary>
		/// Keeps only the property total and ignores the name.
		/// </summary>
		[Serializable]
		internal sealed class PropertySelector4 : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, int> {
			[DebuggerNonUserCode]
			internal PropertySelector4() {
			}
			public override int Invoke(Unit ctx, Identifier name, Folded<Property, int> pacc) {
				return pacc.ResultValue;
			}
			internal static readonly PropertySelector4 Instance = new PropertySelector4();
		}
		/// <summary>
		/// Expression total plus property total. The trailing Position is taken directly, so no
		/// second-stage closure is built.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionPropertySum : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, int>, Folded<Property, int>, Position, int> {
			[DebuggerNonUserCode]
			internal ExpressionPropertySum() {
			}
			public override int Invoke(Unit ctx, Identifier name, Folded<Expression, int> eacc, Folded<Property, int> pacc, Position epos) {
				return eacc.ResultValue + pacc.ResultValue;
			}
			internal static readonly ExpressionPropertySum Instance = new ExpressionPropertySum();
		}
		/// <summary>
		/// Another constant-zero function of Unit, the same in behaviour as UnitZero.
		/// </summary>
		[Serializable]
		internal sealed class UnitZeroCount : FSharpFunc<Unit, int> {
			[DebuggerNonUserCode]
			internal UnitZeroCount() {
			}
			public override int Invoke(Unit ctx) {
				return 0;
			}
			internal static readonly UnitZeroCount Instance = new UnitZeroCount();
		}
		/// <summary>
		/// Adds the totals of two folded enum values, for example 2 + 3 = 5.
		/// </summary>
		[Serializable]
		internal sealed class EnumValueSum : OptimizedClosures.FSharpFunc<Unit, Folded<EnumValue, int>, Folded<EnumValue, int>, int> {
			[DebuggerNonUserCode]
			internal EnumValueSum() {
			}
			public override int Invoke(Unit ctx, Folded<EnumValue, int> ev1acc, Folded<EnumValue, int> ev2acc) {
				return ev1acc.ResultValue + ev2acc.ResultValue;
			}
			internal static readonly EnumValueSum Instance = new EnumValueSum();
		}
		/// <summary>
		/// The int and Identifier arguments, like the positions, are ignored; only the property
		/// total is returned.
		/// </summary>
		[Serializable]
		internal sealed class IndexedPropertySelector2 : OptimizedClosures.FSharpFunc<Unit, int, Identifier, Folded<Property, int>, ImmutableArray<Position>, int> {
			[DebuggerNonUserCode]
			internal IndexedPropertySelector2() {
			}
			public override int Invoke(Unit ctx, int id, Identifier name, Folded<Property, int> pacc, ImmutableArray<Position> p) {
				return pacc.ResultValue;
			}
			internal static readonly IndexedPropertySelector2 Instance = new IndexedPropertySelector2();
		}
		/// <summary>
		/// Constant-zero function of Unit, the same in behaviour as UnitZero and UnitZeroCount.
		/// </summary>
		[Serializable]
		internal sealed class UnitZeroSum : FSharpFunc<Unit, int> {
			[DebuggerNonUserCode]
			internal UnitZeroSum() {
			}
			public override int Invoke(Unit ctx) {
				return 0;
			}
			internal static readonly UnitZeroSum Instance = new UnitZeroSum();
		}
		/// <summary>
		/// Adds the totals of two folded .NET assembly results.
		/// </summary>
		[Serializable]
		internal sealed class DotNetAssemblySum : OptimizedClosures.FSharpFunc<Unit, Folded<DotNetAssembly, int>, Folded<DotNetAssembly, int>, int> {
			[DebuggerNonUserCode]
			internal DotNetAssemblySum() {
			}
			public override int Invoke(Unit ctx, Folded<DotNetAssembly, int> a1acc, Folded<DotNetAssembly, int> a2acc) {
				return a1acc.ResultValue + a2acc.ResultValue;
			}
			internal static readonly DotNetAssemblySum Instance = new DotNetAssemblySum();
		}
		/// <summary>
		/// Property total plus type-declaration total; with pacc 1 and tacc 6 this returns 7.
		/// </summary>
		[Serializable]
		internal sealed class PropertyTypeSum : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, Folded<DotNetTypeDeclaration, int>, ImmutableArray<Position>, int> {
			[DebuggerNonUserCode]
			internal PropertyTypeSum() {
			}
			public override int Invoke(Unit ctx, Identifier id, Folded<Property, int> pacc, Folded<DotNetTypeDeclaration, int> tacc, ImmutableArray<Position> p) {
				return pacc.ResultValue + tacc.ResultValue;
			}
			internal static readonly PropertyTypeSum Instance = new PropertyTypeSum();
		}
		/// <summary>
		/// Constant-zero function of Unit, the same in behaviour as the other zero closures.
		/// </summary>
		[Serializable]
		internal sealed class UnitZeroTally : FSharpFunc<Unit, int> {
			[DebuggerNonUserCode]
			internal UnitZeroTally() {
			}
			public override int Invoke(Unit ctx) {
				return 0;
			}
			internal static readonly UnitZeroTally Instance = new UnitZeroTally();
		}
		/// <summary>
		/// Adds the totals of two folded .NET type declarations.
		/// </summary>
		[Serializable]
		internal sealed class TypeDeclarationSum : OptimizedClosures.FSharpFunc<Unit, Folded<DotNetTypeDeclaration, int>, Folded<DotNetTypeDeclaration, int>, int> {
			[DebuggerNonUserCode]
			internal TypeDeclarationSum() {
			}
			public override int Invoke(Unit ctx, Folded<DotNetTypeDeclaration, int> t1acc, Folded<DotNetTypeDeclaration, int> t2acc) {
				return t1acc.ResultValue + t2acc.ResultValue;
			}
			internal static readonly TypeDeclarationSum Instance = new TypeDeclarationSum();
		}
		/// <summary>
		/// Factory whose returned closure yields only the property total; the expression and
		/// optional alias are kept in it but not counted.
		/// </summary>
		[Serializable]
		internal sealed class PropertyAliasClosureFactory : OptimizedClosures.FSharpFunc<Unit, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, int>, FSharpFunc<ImmutableArray<Position>, int>> {
			[DebuggerNonUserCode]
			internal PropertyAliasClosureFactory() {
			}
			[DebuggerNonUserCode]
			public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, int> pacc) {
				// Captures this call's arguments; the result depends only on pacc once the
				// positions arrive.
				return new PropertyAliasSelector(this, ctx, id, exp, alias, pacc);
			}
			internal static readonly PropertyAliasClosureFactory Instance = new PropertyAliasClosureFactory();
		}
		/// <summary>
		/// Capturing half of PropertyAliasClosureFactory.
		/// </summary>
		[Serializable]
		internal sealed class PropertyAliasSelector : FSharpFunc<ImmutableArray<Position>, int> {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public PropertyAliasClosureFactory Owner;
			public Unit ctx;
			public Identifier id;
			public Expression exp;
			public FSharpOption<Identifier> alias;
			public Folded<Property, int> pacc;
			[DebuggerNonUserCode]
			internal PropertyAliasSelector(PropertyAliasClosureFactory owner, Unit ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, int> pacc) {
				Owner = owner;
				this.ctx = ctx;
				this.id = id;
				this.exp = exp;
				this.alias = alias;
				this.pacc = pacc;
			}
			/// <summary>
			/// Returns pacc.ResultValue whatever the positions hold, so exp and alias contribute
			/// nothing to the count.
			/// </summary>
			public override int Invoke(ImmutableArray<Position> p) {
				return pacc.ResultValue;
			}
		}
		/// <summary>
		/// Adds a property total to the total of a folded tuple of variable declarations,
		/// procedure, event and positions, taken as one unit.
		/// </summary>
		[Serializable]
		internal sealed class PropertyTupleSum : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int> {
			[DebuggerNonUserCode]
			internal PropertyTupleSum() {
			}
			public override int Invoke(Unit ctx, Folded<Property, int> pacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc) {
				return pacc.ResultValue + cacc.ResultValue;
			}
			internal static readonly PropertyTupleSum Instance = new PropertyTupleSum();
		}
		/// <summary>
		/// Two-stage closure for a node with an int, a name, a list of object references and folded
		/// property/tuple pairs; only the pairs' total reaches the count.
		/// </summary>
		[Serializable]
		internal sealed class InterfaceClosureFactory : OptimizedClosures.FSharpFunc<Unit, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, FSharpFunc<ImmutableArray<Position>, int>> {
			[DebuggerNonUserCode]
			internal InterfaceClosureFactory() {
			}
			[DebuggerNonUserCode]
			public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> cbacc) {
				// The returned InterfaceSelector holds the arguments until the positions are
				// supplied.
				return new InterfaceSelector(this, ctx, id, name, interfaces, cbacc);
			}
			internal static readonly InterfaceClosureFactory Instance = new InterfaceClosureFactory();
		}
		/// <summary>
		/// Capturing half of InterfaceClosureFactory.
		/// </summary>
		[Serializable]
		internal sealed class InterfaceSelector : FSharpFunc<ImmutableArray<Position>, int> {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public InterfaceClosureFactory Owner;
			public Unit ctx;
			public int id;
			public string name;
			public FSharpList<ObjectReference> interfaces;
			/// <summary>
			/// The only field Invoke reads; the interface list is kept but does not add to the
			/// count.
			/// </summary>
			public Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> cbacc;
			[DebuggerNonUserCode]
			internal InterfaceSelector(InterfaceClosureFactory owner, Unit ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> cbacc) {
				Owner = owner;
				this.ctx = ctx;
				this.id = id;
				this.name = name;
				this.interfaces = interfaces;
				this.cbacc = cbacc;
			}
			/// <summary>
			/// Positions are ignored, and the result is exactly cbacc.ResultValue.
			/// </summary>
			public override int Invoke(ImmutableArray<Position> p) {
				return cbacc.ResultValue;
			}
		}
		/// <summary>
		/// Property total plus procedure-declaration total, for example 2 + 4 = 6.
		/// </summary>
		[Serializable]
		internal sealed class PropertyProcedureSum : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, Folded<ProcedureDeclaration, int>, int> {
			[DebuggerNonUserCode]
			internal PropertyProcedureSum() {
			}
			public override int Invoke(Unit ctx, Folded<Property, int> pacc, Folded<ProcedureDeclaration, int> pdacc) {
				return pacc.ResultValue + pdacc.ResultValue;
			}
			internal static readonly PropertyProcedureSum Instance = new PropertyProcedureSum();
		}
		[Serializable]
		internal sealed partial class ProcedureCountSelector : OptimizedClosures.FSharpFunc<Unit, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, int>, ImmutableArray<Position>, int> {
			/// <summary>
			/// The parameterless constructor does nothing, because the class holds no fields here.
			/// </summary>
			[DebuggerNonUserCode]
			internal ProcedureCountSelector() {
			}
		}
	}
}

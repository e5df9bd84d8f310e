/*
 * Builds the output sequences for table, query, page and object-reference nodes by joining the
 * IEnumerable<r> results that earlier folds produced for each part of a node. Each class is an F#
 * function value; the factories keep one shared Instance and, once given the context, id, name and
 * part accumulators, return a second function that waits for a last argument (a code accumulator
 * or a position array) before producing its sequence. Joins use SeqModule.Append, so parts come
 * out in a fixed order, for example properties, fields, keys, optional field groups, then code.
 * Optional parts arrive as FSharpOption values, where null stands for None and the part is
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
	internal sealed partial class ObjectReferenceFolder2<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
	{
		/// <summary>
		/// Stores the binder as Owner along with the context, id, name, object reference and the
		/// folded accumulator, so that Invoke can produce the sequence later from these captured
		/// values.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		internal ObjectReferenceFolder2(SuperCombiner.ReferenceBinder<c, r> a, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> rebacc)
		{
			this.Owner = a;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.oref = oref;
			this.rebacc = rebacc;
		}

		/// <summary>
		/// Hands back the captured accumulator's ResultValue unchanged; the position array p is not
		/// consulted, so every position passed in yields the same sequence.
		/// </summary>
		public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
		{
			Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> folded = this.rebacc;
			return folded.ResultValue;
		}
	}

	/// <summary>
	/// Takes the context and the property, fields, keys and optional field-group accumulators, and
	/// returns a function that still needs the code accumulator before it can join everything into
	/// one sequence.
	/// </summary>
	[Serializable]
	internal sealed class CombinedFoldFactory<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, Folded<Fields, IEnumerable<r>>, Folded<Keys, IEnumerable<r>>, FSharpOption<Folded<FieldGroups, IEnumerable<r>>>, FSharpFunc<Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, IEnumerable<r>>, IEnumerable<r>>>
	{
		/// <summary>
		/// One shared object per closed c,r pair is enough here because the factory has no instance
		/// fields, so every call can go through Instance rather than allocating a new factory.
		/// </summary>
		internal static readonly SuperCombiner.CombinedFoldFactory<c, r> Instance = new SuperCombiner.CombinedFoldFactory<c, r>();

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal CombinedFoldFactory()
		{
		}

		/// <summary>
		/// Captures all five arguments in a CombinedFoldClosure and delays the join until the code
		/// accumulator arrives; as an OptimizedClosures function, it lets a caller pass all five
		/// arguments in one call instead of applying them one by one.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		public override FSharpFunc<Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, IEnumerable<r>>, IEnumerable<r>> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, Folded<Fields, IEnumerable<r>> facc, Folded<Keys, IEnumerable<r>> kacc, FSharpOption<Folded<FieldGroups, IEnumerable<r>>> gacc)
		{
			return new SuperCombiner.CombinedFoldClosure<c, r>(this, ctx, pacc, facc, kacc, gacc);
		}
	}

	/// <summary>
	/// Holds the part accumulators captured by CombinedFoldFactory and joins their results once the
	/// code accumulator is supplied.
	/// </summary>
	[Serializable]
	internal sealed class CombinedFoldClosure<c, r> : FSharpFunc<Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, IEnumerable<r>>, IEnumerable<r>>
	{
		/// <summary>
		/// Points back to the factory that built this closure; the joining in Invoke reads only the
		/// accumulator fields, not this one.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public SuperCombiner.CombinedFoldFactory<c, r> Factory;

		public c ctx;

		/// <summary>
		/// Property accumulator; its results always come first in the joined sequence.
		/// </summary>
		public Folded<Property, IEnumerable<r>> pacc;

		public Folded<Fields, IEnumerable<r>> facc;

		public Folded<Keys, IEnumerable<r>> kacc;

		/// <summary>
		/// Field-group accumulator, which may be None (null); when it is, the group part is left
		/// out of the join entirely.
		/// </summary>
		public FSharpOption<Folded<FieldGroups, IEnumerable<r>>> gacc;

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal CombinedFoldClosure(SuperCombiner.CombinedFoldFactory<c, r> a, c ctx, Folded<Property, IEnumerable<r>> pacc, Folded<Fields, IEnumerable<r>> facc, Folded<Keys, IEnumerable<r>> kacc, FSharpOption<Folded<FieldGroups, IEnumerable<r>>> gacc)
		{
			this.Factory = a;
			this.ctx = ctx;
			this.pacc = pacc;
			this.facc = facc;
			this.kacc = kacc;
			this.gacc = gacc;
		}

		/// <summary>
		/// Joins the parts in the order properties, fields, keys, field groups (if present), then
		/// code. Example: pacc yields [a], facc [b], kacc [], gacc None and cacc [c], so the result
		/// is [a; b; c]. If every part is empty, the result is empty too.
		/// </summary>
		public override IEnumerable<r> Invoke(Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, IEnumerable<r>> cacc)
		{
			Folded<Property, IEnumerable<r>> propertyAccumulator = this.pacc;
			Folded<Fields, IEnumerable<r>> fieldsAccumulator = this.facc;
			Folded<Keys, IEnumerable<r>> keysAccumulator = this.kacc;
			FSharpOption<Folded<FieldGroups, IEnumerable<r>>> groupsAccumulator = this.gacc;
			// Properties, fields and keys are always present, so they are appended first, before
			// the optional group part is checked.
			IEnumerable<r> enumerable = Microsoft.FSharp.Collections.SeqModule.Append<r>(Microsoft.FSharp.Collections.SeqModule.Append<r>(propertyAccumulator.ResultValue, fieldsAccumulator.ResultValue), keysAccumulator.ResultValue);
			IEnumerable<r> right;
			// In F#, an FSharpOption of None is represented as null, so this test takes the Some
			// branch only when field groups were actually folded.
			if (groupsAccumulator != null)
			{
				FSharpOption<Folded<FieldGroups, IEnumerable<r>>> gacc = groupsAccumulator;
				IEnumerable<r> left = enumerable;
				Folded<FieldGroups, IEnumerable<r>> value = gacc.Value;
				right = Microsoft.FSharp.Collections.SeqModule.Append<r>(left, value.ResultValue);
			}
			else
			{
				right = enumerable;
			}
			// The code accumulator is appended last in both branches, so its results always follow
			// the groups or the keys.
			return Microsoft.FSharp.Collections.SeqModule.Append<r>(right, cacc.ResultValue);
		}
	}

	/// <summary>
	/// Takes the context, id, name, the folded table-body accumulator and the system-field
	/// accumulator, and returns a function of a position array that yields their joined results.
	/// </summary>
	[Serializable]
	internal sealed class SystemFieldFoldFactory<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>>, Folded<FSharpList<SystemField>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
	{
		/// <summary>
		/// Shared instance for the c,r pair; the factory has no instance fields of its own, so one
		/// object serves every call.
		/// </summary>
		internal static readonly SuperCombiner.SystemFieldFoldFactory<c, r> Instance = new SuperCombiner.SystemFieldFoldFactory<c, r>();

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal SystemFieldFoldFactory()
		{
		}

		/// <summary>
		/// Captures all five arguments in a SystemFieldFoldClosure, whose Invoke then produces the
		/// joined sequence once a position array is supplied.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> tbacc, Folded<FSharpList<SystemField>, IEnumerable<r>> sfsacc)
		{
			return new SuperCombiner.SystemFieldFoldClosure<c, r>(this, ctx, id, name, tbacc, sfsacc);
		}
	}

	/// <summary>
	/// Holds the table-body and system-field accumulators and appends their results when called
	/// with a position array.
	/// </summary>
	[Serializable]
	internal sealed class SystemFieldFoldClosure<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
	{
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public SuperCombiner.SystemFieldFoldFactory<c, r> Factory;

		public c ctx;

		public int id;

		public string name;

		public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> tbacc;

		/// <summary>
		/// Accumulator for the list of system fields; its results come after the table body's
		/// results in the joined output.
		/// </summary>
		public Folded<FSharpList<SystemField>, IEnumerable<r>> SystemFieldsAccumulator;

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal SystemFieldFoldClosure(SuperCombiner.SystemFieldFoldFactory<c, r> a, c ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> tbacc, Folded<FSharpList<SystemField>, IEnumerable<r>> sfsacc)
		{
			this.Factory = a;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.tbacc = tbacc;
			this.SystemFieldsAccumulator = sfsacc;
		}

		/// <summary>
		/// Builds the result from the two captured accumulators alone, so the position array p has
		/// no effect on the output.
		/// </summary>
		public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
		{
			Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> folded = this.tbacc;
			Folded<FSharpList<SystemField>, IEnumerable<r>> systemFields = this.SystemFieldsAccumulator;
			// Table-body results come first and system-field results follow. For example, [x; y]
			// joined with [z] gives [x; y; z], and an empty system-field list leaves the
			// table-body results unchanged.
			return Microsoft.FSharp.Collections.SeqModule.Append<r>(folded.ResultValue, systemFields.ResultValue);
		}
	}

	/// <summary>
	/// Takes the context, id, name, an object reference and the table-body accumulator, and returns
	/// a function of a position array built from those values.
	/// </summary>
	[Serializable]
	internal sealed class TableBindingFoldFactory<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
	{
		/// <summary>
		/// Shared instance; with no instance fields, one factory per c,r pair is enough.
		/// </summary>
		internal static readonly SuperCombiner.TableBindingFoldFactory<c, r> Instance = new SuperCombiner.TableBindingFoldFactory<c, r>();

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal TableBindingFoldFactory()
		{
		}

		/// <summary>
		/// The object reference passed in as bid is kept in the closure's Binding field, next to
		/// the table-body accumulator.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> tbacc)
		{
			return new SuperCombiner.TableBindingFoldClosure<c, r>(this, ctx, id, name, bid, tbacc);
		}
	}

	/// <summary>
	/// Holds a table binding's captured values and yields the table-body results when called with a
	/// position array.
	/// </summary>
	[Serializable]
	internal sealed class TableBindingFoldClosure<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
	{
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public SuperCombiner.TableBindingFoldFactory<c, r> Factory;

		public c ctx;

		public int id;

		public string name;

		/// <summary>
		/// Object reference captured from the factory's bid argument; the sequence Invoke returns
		/// is not derived from it.
		/// </summary>
		public ObjectReference Binding;

		public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> tbacc;

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal TableBindingFoldClosure(SuperCombiner.TableBindingFoldFactory<c, r> a, c ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> tbacc)
		{
			this.Factory = a;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.Binding = bid;
			this.tbacc = tbacc;
		}

		/// <summary>
		/// Returns the table-body accumulator's ResultValue as is, so the output depends neither on
		/// p nor on the captured id, name or Binding.
		/// </summary>
		public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
		{
			Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> folded = this.tbacc;
			return folded.ResultValue;
		}
	}

	/// <summary>
	/// Joins a query's property, element and code accumulators into one sequence in a single
	/// five-argument call, with no closure step in between.
	/// </summary>
	[Serializable]
	internal sealed class QueryCombiner<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, Folded<QueryElements, IEnumerable<r>>, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, IEnumerable<r>>, IEnumerable<r>>
	{
		/// <summary>
		/// Shared instance; the combiner has no instance fields, so one object serves every call
		/// for a given c,r pair.
		/// </summary>
		internal static readonly SuperCombiner.QueryCombiner<c, r> Instance = new SuperCombiner.QueryCombiner<c, r>();

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal QueryCombiner()
		{
		}

		/// <summary>
		/// The context ctx does not take part in the join; only the three accumulators' results are
		/// used.
		/// </summary>
		public override IEnumerable<r> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, Folded<QueryElements, IEnumerable<r>> eacc, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, IEnumerable<r>> cacc)
		{
			// The order is properties, then query elements, then code. For example, [p1], [e1; e2]
			// and [] give [p1; e1; e2].
			return Microsoft.FSharp.Collections.SeqModule.Append<r>(Microsoft.FSharp.Collections.SeqModule.Append<r>(pacc.ResultValue, eacc.ResultValue), cacc.ResultValue);
		}
	}

	/// <summary>
	/// Takes the context, id, name, the folded query-body accumulator and a position array, and
	/// returns the query body's results.
	/// </summary>
	[Serializable]
	internal sealed class QueryFoldSelector<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, QueryElements, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		internal static readonly SuperCombiner.QueryFoldSelector<c, r> Instance = new SuperCombiner.QueryFoldSelector<c, r>();

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal QueryFoldSelector()
		{
		}

		/// <summary>
		/// Yields qbacc.ResultValue unchanged; ctx, id, name and p do not change the sequence
		/// returned.
		/// </summary>
		public override IEnumerable<r> Invoke(c ctx, int id, string name, Folded<Tuple<Property, QueryElements, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, IEnumerable<r>> qbacc, ImmutableArray<Position> p)
		{
			return qbacc.ResultValue;
		}
	}

	/// <summary>
	/// Joins a property accumulator, an optional XML-port schema accumulator, an optional page
	/// accumulator and a code accumulator into one sequence in a single call.
	/// </summary>
	[Serializable]
	internal sealed class PageFoldCombiner2<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<XmlPortSchema, IEnumerable<r>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>>, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, IEnumerable<r>>, IEnumerable<r>>
	{
		/// <summary>
		/// Shared instance; since the combiner has no instance fields, one object per c,r pair is
		/// enough.
		/// </summary>
		internal static readonly SuperCombiner.PageFoldCombiner2<c, r> Instance = new SuperCombiner.PageFoldCombiner2<c, r>();

		[global::System.Diagnostics.DebuggerNonUserCode]
		internal PageFoldCombiner2()
		{
		}

		/// <summary>
		/// Builds the output in stages: properties, then the schema if present, then the page if
		/// present, then code. Example: pacc [a], schema None, page Some yielding [b], code [c]
		/// gives [a; b; c].
		/// </summary>
		public override IEnumerable<r> Invoke(c ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<XmlPortSchema, IEnumerable<r>>> SchemaAccumulator, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpacc, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, IEnumerable<r>> CodeAccumulator)
		{
			IEnumerable<r> enumerable = pacc.ResultValue;
			IEnumerable<r> right;
			// A null FSharpOption means None, so a missing schema leaves the property results
			// unchanged at this stage.
			if (SchemaAccumulator != null)
			{
				FSharpOption<Folded<XmlPortSchema, IEnumerable<r>>> schemaOption = SchemaAccumulator;
				IEnumerable<r> propertyResults = enumerable;
				Folded<XmlPortSchema, IEnumerable<r>> value = schemaOption.Value;
				right = Microsoft.FSharp.Collections.SeqModule.Append<r>(propertyResults, value.ResultValue);
			}
			else
			{
				right = enumerable;
			}
			IEnumerable<r> withSchema = right;
			IEnumerable<r> withPage;
			// The page part is checked separately from the schema, so any of the four Some/None
			// combinations works, and each part present adds its results in turn.
			if (rpacc != null)
			{
				FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> pageOption = rpacc;
				IEnumerable<r> left = withSchema;
				Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>> value2 = pageOption.Value;
				withPage = Microsoft.FSharp.Collections.SeqModule.Append<r>(left, value2.ResultValue);
			}
			else
			{
				withPage = withSchema;
			}
			// Code results are appended last whatever the optional parts held, so when both
			// options are None the output is just properties followed by code.
			return Microsoft.FSharp.Collections.SeqModule.Append<r>(withPage, CodeAccumulator.ResultValue);
		}
	}
}

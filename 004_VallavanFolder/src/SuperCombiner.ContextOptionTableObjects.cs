/*
 * Merges the results of several sub-folds into one optional result by taking the first result that
 * is present. It does this for two node shapes and for one object-reference node. Each merger is a
 * curried F# function split into two stages. A factory closure, shared through its static
 * Instance, takes the context and the earlier accumulators. It returns a small closure that
 * captures them, and that closure is later applied to the remaining accumulators. F# represents an
 * option's None as null, so the C# null-coalescing operator here means "first Some wins".
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
	internal sealed partial class DataSetChangesFoldContinuation<c, r> : OptimizedClosures.FSharpFunc<
		c,
		Folded<Property, FSharpOption<r>>,
		FSharpOption<Folded<DataSetChanges, FSharpOption<r>>>,
		FSharpOption<Folded<Tuple<Property,
			FSharpOption<PageExtensionLayout>,
			FSharpOption<PageExtensionActions>,
			Tuple<FSharpList<VariableDeclarations>,
			ProcedureDeclaration,
			EventDeclaration,
			ImmutableArray<Position>>, Identifier,
			ImmutableArray<Position>>,
			FSharpOption<r>>>,
		FSharpOption<Folded<Rendering, FSharpOption<r>>>,
		FSharpFunc<FSharpOption<Folded<Labels, FSharpOption<r>>>,
			FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>, FSharpOption<r>>,
			FSharpOption<r>>>>
	{
		/// <summary>
		/// First stage of the labels merger: receives the context plus the accumulators for
		/// Property, the optional DataSetChanges, the optional Property tuple and the optional
		/// Rendering, and captures them without reading any ResultValue yet.
		/// </summary>
		public override FSharpFunc<FSharpOption<Folded<Labels, FSharpOption<r>>>,
			FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>, FSharpOption<r>>,
			FSharpOption<r>>> Invoke(
			c ctx,
			Folded<Property, FSharpOption<r>> pacc,
			FSharpOption<Folded<DataSetChanges, FSharpOption<r>>> dscacc,
			FSharpOption<Folded<Tuple<Property,
				FSharpOption<PageExtensionLayout>,
				FSharpOption<PageExtensionActions>,
				Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>, Identifier,
				ImmutableArray<Position>>,
				FSharpOption<r>>> rpeacc,
			FSharpOption<Folded<Rendering, FSharpOption<r>>> reacc)
		{
			// No work happens here; the returned closure still waits for the Labels and trailing
			// tuple accumulators, so results are combined only once the caller supplies both.
			return new LabelsFolder2<c, r>(this, ctx, pacc, dscacc, rpeacc, reacc);
		}

		/// <summary>
		/// A single shared instance per type pair is enough because this closure holds no state of
		/// its own.
		/// </summary>
		internal static readonly DataSetChangesFoldContinuation<c, r> Instance = new DataSetChangesFoldContinuation<c, r>();
	}

	/// <summary>
	/// Second stage of the labels merger; its fields hold exactly the arguments captured by the
	/// first stage.
	/// </summary>
	[Serializable]
	internal sealed class LabelsFolder2<c, r> : OptimizedClosures.FSharpFunc<
		FSharpOption<Folded<Labels, FSharpOption<r>>>,
		Folded<Tuple<FSharpList<VariableDeclarations>,
			ProcedureDeclaration,
			EventDeclaration,
			ImmutableArray<Position>>, FSharpOption<r>>,
		FSharpOption<r>>
	{
		public DataSetChangesFoldContinuation<c, r> Factory;
		public c ctx;
		public Folded<Property, FSharpOption<r>> pacc;
		/// <summary>
		/// Each optional accumulator field may be null, meaning that part of the node was absent
		/// and contributes nothing to the merged result.
		/// </summary>
		public FSharpOption<Folded<DataSetChanges, FSharpOption<r>>> dscacc;
		public FSharpOption<Folded<Tuple<Property,
			FSharpOption<PageExtensionLayout>,
			FSharpOption<PageExtensionActions>,
			Tuple<FSharpList<VariableDeclarations>,
			ProcedureDeclaration,
			EventDeclaration,
			ImmutableArray<Position>>, Identifier,
			ImmutableArray<Position>>,
			FSharpOption<r>>> rpeacc;
		public FSharpOption<Folded<Rendering, FSharpOption<r>>> reacc;

		internal LabelsFolder2(
			DataSetChangesFoldContinuation<c, r> factory,
			c ctx,
			Folded<Property, FSharpOption<r>> pacc,
			FSharpOption<Folded<DataSetChanges, FSharpOption<r>>> dscacc,
			FSharpOption<Folded<Tuple<Property,
				FSharpOption<PageExtensionLayout>,
				FSharpOption<PageExtensionActions>,
				Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>, Identifier,
				ImmutableArray<Position>>,
				FSharpOption<r>>> rpeacc,
			FSharpOption<Folded<Rendering, FSharpOption<r>>> reacc)
		{
			Factory = factory;
			this.ctx = ctx;
			this.pacc = pacc;
			this.dscacc = dscacc;
			this.rpeacc = rpeacc;
			this.reacc = reacc;
		}

		/// <summary>
		/// Merges in a fixed priority: Property, DataSetChanges, Property tuple, Rendering, Labels,
		/// then the trailing tuple. Example: if pacc gives None and dscacc is Some with ResultValue
		/// Some x, the result is Some x and nothing after it can replace it.
		/// </summary>
		public override FSharpOption<r> Invoke(
			FSharpOption<Folded<Labels, FSharpOption<r>>> lsacc,
			Folded<Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>, FSharpOption<r>> cacc)
		{
			// Property is not optional, so its result is read directly and seeds the chain.
			FSharpOption<r> result = pacc.ResultValue;
			// Each optional accumulator is checked for null before .Value is read, since a None
			// option is null and dereferencing it would throw.
			if (dscacc is not null)
			{
				// The ?? keeps an earlier Some. A later accumulator only fills in while every
				// earlier one has returned None.
				result = result ?? dscacc.Value.ResultValue;
			}
			if (rpeacc is not null)
			{
				result = result ?? rpeacc.Value.ResultValue;
			}
			if (reacc is not null)
			{
				result = result ?? reacc.Value.ResultValue;
			}
			if (lsacc is not null)
			{
				result = result ?? lsacc.Value.ResultValue;
			}
			// The trailing tuple accumulator is required and is checked last. If every earlier
			// result is None, its ResultValue is returned as it is, which may itself be None.
			return result ?? cacc.ResultValue;
		}
	}

	/// <summary>
	/// First stage for an object-reference node: captures the context, the int and string values,
	/// the ObjectReference and the folded body accumulator.
	/// </summary>
	[Serializable]
	internal sealed class ObjectReferenceFolderFactory<c, r> : OptimizedClosures.FSharpFunc<
		c, int, string, ObjectReference,
		Folded<Tuple<Property,
			FSharpOption<DataSetChanges>,
			FSharpOption<Tuple<Property,
				FSharpOption<PageExtensionLayout>,
				FSharpOption<PageExtensionActions>,
				Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>, Identifier,
				ImmutableArray<Position>>>,
			FSharpOption<Rendering>,
			FSharpOption<Labels>,
			Tuple<FSharpList<VariableDeclarations>,
			ProcedureDeclaration,
			EventDeclaration,
			ImmutableArray<Position>>>,
		FSharpOption<r>>,
		FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
	{
		internal ObjectReferenceFolderFactory()
		{
		}

		public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(
			c ctx,
			int id,
			string name,
			ObjectReference oref,
			Folded<Tuple<Property,
				FSharpOption<DataSetChanges>,
				FSharpOption<Tuple<Property,
					FSharpOption<PageExtensionLayout>,
					FSharpOption<PageExtensionActions>,
					Tuple<FSharpList<VariableDeclarations>,
					ProcedureDeclaration,
					EventDeclaration,
					ImmutableArray<Position>>, Identifier,
					ImmutableArray<Position>>>,
				FSharpOption<Rendering>,
				FSharpOption<Labels>,
				Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>>,
			FSharpOption<r>> rebacc)
		{
			// Positions are supplied in a separate, later call to the returned closure.
			return new PositionsFolder<c, r>(this, ctx, id, name, oref, rebacc);
		}

		/// <summary>
		/// A single shared instance per type pair suffices, as the factory holds no state.
		/// </summary>
		internal static readonly ObjectReferenceFolderFactory<c, r> Instance = new ObjectReferenceFolderFactory<c, r>();
	}

	/// <summary>
	/// Second stage for an object-reference node: applied to the position array to produce the
	/// node's result.
	/// </summary>
	[Serializable]
	internal sealed class PositionsFolder<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
	{
		public ObjectReferenceFolderFactory<c, r> Factory;
		public c ctx;
		public int id;
		public string name;
		public ObjectReference oref;
		public Folded<Tuple<Property,
			FSharpOption<DataSetChanges>,
			FSharpOption<Tuple<Property,
				FSharpOption<PageExtensionLayout>,
				FSharpOption<PageExtensionActions>,
				Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>, Identifier,
				ImmutableArray<Position>>>,
			FSharpOption<Rendering>,
			FSharpOption<Labels>,
			Tuple<FSharpList<VariableDeclarations>,
			ProcedureDeclaration,
			EventDeclaration,
			ImmutableArray<Position>>>,
		FSharpOption<r>> rebacc;

		internal PositionsFolder(
			ObjectReferenceFolderFactory<c, r> factory,
			c ctx,
			int id,
			string name,
			ObjectReference oref,
			Folded<Tuple<Property,
				FSharpOption<DataSetChanges>,
				FSharpOption<Tuple<Property,
					FSharpOption<PageExtensionLayout>,
					FSharpOption<PageExtensionActions>,
					Tuple<FSharpList<VariableDeclarations>,
					ProcedureDeclaration,
					EventDeclaration,
					ImmutableArray<Position>>, Identifier,
					ImmutableArray<Position>>>,
				FSharpOption<Rendering>,
				FSharpOption<Labels>,
				Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>>,
			FSharpOption<r>> rebacc)
		{
			Factory = factory;
			this.ctx = ctx;
			this.id = id;
			this.name = name;
			this.oref = oref;
			this.rebacc = rebacc;
		}

		public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
		{
			// The result comes only from the folded body's ResultValue. The position array and the
			// other captured values do not affect what is returned.
			return rebacc.ResultValue;
		}
	}

	/// <summary>
	/// First stage of the fields merger: takes the context and the accumulators for Property,
	/// Fields, Keys and the optional FieldGroups, and returns a closure awaiting the trailing tuple
	/// accumulator.
	/// </summary>
	[Serializable]
	internal sealed class FieldsFolderFactory2<c, r> : OptimizedClosures.FSharpFunc<
		c,
		Folded<Property, FSharpOption<r>>,
		Folded<Fields, FSharpOption<r>>,
		Folded<Keys, FSharpOption<r>>,
		FSharpOption<Folded<FieldGroups, FSharpOption<r>>>,
		FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>,
			ProcedureDeclaration,
			EventDeclaration,
			ImmutableArray<Position>>, FSharpOption<r>>,
		FSharpOption<r>>>
	{
		internal FieldsFolderFactory2()
		{
		}

		public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>,
			ProcedureDeclaration,
			EventDeclaration,
			ImmutableArray<Position>>, FSharpOption<r>>,
			FSharpOption<r>> Invoke(
			c ctx,
			Folded<Property, FSharpOption<r>> pacc,
			Folded<Fields, FSharpOption<r>> facc,
			Folded<Keys, FSharpOption<r>> kacc,
			FSharpOption<Folded<FieldGroups, FSharpOption<r>>> gacc)
		{
			// The four accumulators are captured here and merged later, when the returned closure
			// is applied.
			return new FieldsFolder2<c, r>(this, ctx, pacc, facc, kacc, gacc);
		}

		internal static readonly FieldsFolderFactory2<c, r> Instance = new FieldsFolderFactory2<c, r>();
	}

	/// <summary>
	/// Second stage of the fields merger, holding the values captured by FieldsFolderFactory2.
	/// </summary>
	[Serializable]
	internal sealed class FieldsFolder2<c, r> : FSharpFunc<
		Folded<Tuple<FSharpList<VariableDeclarations>,
			ProcedureDeclaration,
			EventDeclaration,
			ImmutableArray<Position>>, FSharpOption<r>>,
		FSharpOption<r>>
	{
		public FieldsFolderFactory2<c, r> Factory;
		public c ctx;
		public Folded<Property, FSharpOption<r>> pacc;
		public Folded<Fields, FSharpOption<r>> facc;
		public Folded<Keys, FSharpOption<r>> kacc;
		public FSharpOption<Folded<FieldGroups, FSharpOption<r>>> gacc;

		internal FieldsFolder2(
			FieldsFolderFactory2<c, r> factory,
			c ctx,
			Folded<Property, FSharpOption<r>> pacc,
			Folded<Fields, FSharpOption<r>> facc,
			Folded<Keys, FSharpOption<r>> kacc,
			FSharpOption<Folded<FieldGroups, FSharpOption<r>>> gacc)
		{
			Factory = factory;
			this.ctx = ctx;
			this.pacc = pacc;
			this.facc = facc;
			this.kacc = kacc;
			this.gacc = gacc;
		}

		/// <summary>
		/// Priority order is Property, Fields, Keys, FieldGroups, then the trailing tuple. Example:
		/// Property gives None, Fields gives None and Keys gives Some k, so the result is Some k
		/// whatever follows.
		/// </summary>
		public override FSharpOption<r> Invoke(
			Folded<Tuple<FSharpList<VariableDeclarations>,
				ProcedureDeclaration,
				EventDeclaration,
				ImmutableArray<Position>>, FSharpOption<r>> cacc)
		{
			// Property, Fields and Keys are required accumulators, so their results are chained
			// without null checks on the accumulators themselves.
			FSharpOption<r> result = pacc.ResultValue ?? facc.ResultValue;
			result = result ?? kacc.ResultValue;
			// FieldGroups is optional. A null gacc is skipped so that .Value is never read on
			// None.
			if (gacc is not null)
			{
				result = result ?? gacc.Value.ResultValue;
			}
			// The trailing tuple result is the last fallback, and the method returns None only
			// when every accumulator yields None.
			return result ?? cacc.ResultValue;
		}
	}
}

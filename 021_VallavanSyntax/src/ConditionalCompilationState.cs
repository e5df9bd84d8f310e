/*
 * Models preprocessor state for conditional compilation: a set of defined symbols plus an
 * immutable stack of frames, each frame holding a previous state and a branch flag.
 * ConditionalCompilationState is a struct whose AddSymbol and RemoveSymbol return new states
 * sharing the same stack and leave the receiver unchanged; its stack is supplied through the
 * constructor or starts empty, and no member here pushes or pops frames. Both types give value
 * equality and hashing, and frames also give ordering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Vallavan.Syntax
{
	using Microsoft.FSharp.Collections;
	using Microsoft.FSharp.Core;

	/// <summary>
	/// A frame on the stack of open conditional sections.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class ConditionalComponentStackFrame : IEquatable<ConditionalComponentStackFrame>, IStructuralEquatable, IComparable<ConditionalComponentStackFrame>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Exposed read-only through PreviousState; comparison, equality and hashing hand the
		/// comparer straight on to this value's own members.
		/// </summary>
		internal PrecompilationState previousState;
		/// <summary>
		/// Public and also settable through FoundBranch, so a frame can change after it is pushed;
		/// since the flag feeds equality and hashing, do not change it while the frame is a key in
		/// a hashed collection.
		/// </summary>
		public bool BranchFound;

		public ConditionalComponentStackFrame(PrecompilationState previousState, bool foundBranch)
		{
			this.previousState = previousState;
			BranchFound = foundBranch;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public PrecompilationState PreviousState => previousState;

		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public bool FoundBranch
		{
			get => BranchFound;
			set => BranchFound = value;
		}

		public override string ToString() =>
			ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConditionalComponentStackFrame, string>>(
				new PrintfFormat<FSharpFunc<ConditionalComponentStackFrame, string>, Unit, string, string, ConditionalComponentStackFrame>("%+A"))
				.Invoke(this);

		public int CompareTo(ConditionalComponentStackFrame obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

		public int CompareTo(object obj) => CompareTo((ConditionalComponentStackFrame)obj);

		public int CompareTo(object obj, IComparer comp)
		{
			var other = (ConditionalComponentStackFrame)obj;
			if (other == null)
			{
				return 1;
			}

			// Frames are ordered first by their previous state, then by the flag.
			int result = previousState.CompareTo((object)other.previousState, comp);
			if (result != 0)
			{
				return result;
			}

			// False sorts before true: false against true gives 0 - 1 = -1.
			return (BranchFound ? 1 : 0) - (other.BranchFound ? 1 : 0);
		}

		public int GetHashCode(IEqualityComparer comp)
		{
			unchecked
			{
				int hash = 0;
				// Mixes the flag first, then the previous state hashed with the same comparer,
				// using the same shift-and-add step as the other record types here.
				hash = -1640531527 + ((BranchFound ? 1 : 0) + ((hash << 6) + (hash >> 2)));
				hash = -1640531527 + (previousState.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
				return hash;
			}
		}

		public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

		/// <summary>
		/// Forwards the comparer to the previous state's Equals, whereas the one-argument Equals
		/// below uses that state's default equality.
		/// </summary>
		public bool Equals(ConditionalComponentStackFrame obj, IEqualityComparer comp) =>
			obj != null
			&& previousState.Equals(obj.previousState, comp)
			&& BranchFound == obj.BranchFound;

		public bool Equals(object obj, IEqualityComparer comp) =>
			obj is ConditionalComponentStackFrame other && Equals(other, comp);

		public bool Equals(ConditionalComponentStackFrame obj) =>
			obj != null
			&& previousState.Equals(obj.previousState)
			&& BranchFound == obj.BranchFound;

		public override bool Equals(object obj) => obj is ConditionalComponentStackFrame other && Equals(other);
	}

	/// <summary>
	/// The defined preprocessor symbols together with the stack of open conditional sections.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public struct ConditionalCompilationState : IEquatable<ConditionalCompilationState>, IStructuralEquatable
	{
		/// <summary>
		/// F# sets are immutable, so AddSymbol and RemoveSymbol build new sets and copies of this
		/// struct never see each other's symbol changes.
		/// </summary>
		internal FSharpSet<PreprocessorSymbol> SymbolSet;
		internal ImmutableStack<ConditionalComponentStackFrame> StackFrames;

		public ConditionalCompilationState(FSharpSet<PreprocessorSymbol> symbols, ImmutableStack<ConditionalComponentStackFrame> stack)
		{
			SymbolSet = symbols;
			StackFrames = stack;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public readonly FSharpSet<PreprocessorSymbol> Symbols => SymbolSet;

		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public readonly ImmutableStack<ConditionalComponentStackFrame> Stack => StackFrames;

		/// <summary>
		/// A property, so each read builds a new value; unlike
		/// default(ConditionalCompilationState), whose two fields are null, it holds a real empty
		/// set and empty stack.
		/// </summary>
		public static ConditionalCompilationState Empty =>
			new ConditionalCompilationState(SetModule.Empty<PreprocessorSymbol>(), ImmutableStack<ConditionalComponentStackFrame>.Empty);

		/// <summary>
		/// Starts from the given symbols with no open conditional sections.
		/// </summary>
		public static ConditionalCompilationState OfSymbols(FSharpSet<PreprocessorSymbol> symbols) =>
			new ConditionalCompilationState(symbols, ImmutableStack<ConditionalComponentStackFrame>.Empty);

		/// <summary>
		/// Adding a symbol already present, or removing an absent one, yields a state equal to this
		/// one; the stack is carried over as is in both cases.
		/// </summary>
		public ConditionalCompilationState AddSymbol(PreprocessorSymbol symbol) =>
			new ConditionalCompilationState(SymbolSet.Add(symbol), StackFrames);

		public ConditionalCompilationState RemoveSymbol(PreprocessorSymbol symbol) =>
			new ConditionalCompilationState(SymbolSet.Remove(symbol), StackFrames);

		public override string ToString() =>
			ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConditionalCompilationState, string>>(
				new PrintfFormat<FSharpFunc<ConditionalCompilationState, string>, Unit, string, string, ConditionalCompilationState>("%+A"))
				.Invoke(this);

		public int GetHashCode(IEqualityComparer comp)
		{
			unchecked
			{
				int hash = 0;
				// Stack then symbols are hashed through F#'s generic hash with the given comparer,
				// mixed by the same shift-and-add step.
				hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, StackFrames) + ((hash << 6) + (hash >> 2)));
				hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, SymbolSet) + ((hash << 6) + (hash >> 2)));
				return hash;
			}
		}

		public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

		public bool Equals(ConditionalCompilationState obj, IEqualityComparer comp) =>
			LanguagePrimitives.GenericEqualityWithComparer(comp, SymbolSet, obj.SymbolSet)
			&& LanguagePrimitives.GenericEqualityWithComparer(comp, StackFrames, obj.StackFrames);

		public bool Equals(object obj, IEqualityComparer comp) =>
			obj is ConditionalCompilationState other && Equals(other, comp);

		/// <summary>
		/// Uses F#'s ER equality rather than the comparer-based form above; the struct defines
		/// equality and hashing but no ordering.
		/// </summary>
		public bool Equals(ConditionalCompilationState obj) =>
			LanguagePrimitives.GenericEqualityER(SymbolSet, obj.SymbolSet)
			&& LanguagePrimitives.GenericEqualityER(StackFrames, obj.StackFrames);

		public override bool Equals(object obj) => obj is ConditionalCompilationState other && Equals(other);
	}
}

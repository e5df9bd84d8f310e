/*
 * Wraps a single string name as a value-type symbol whose equality, ordering and hashing all go
 * through that string, so symbols can live in F# sets. Ordering is ordinal, and equality is plain
 * string equality. ApplyChanges builds a new symbol set from an initial set and a list of compiler
 * directives by filtering, sorting and then folding them.
 */
using Vallavan.Syntax.StartupCode;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Syntax {
	[Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	[Struct]
	[RequireQualifiedAccess]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public readonly struct PreprocessorSymbol : IEquatable<PreprocessorSymbol>, IStructuralEquatable, IComparable<PreprocessorSymbol>, IComparable, IStructuralComparable {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string item;

		private PreprocessorSymbol(string item) {
			this.item = item;
		}

		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode]
		public static PreprocessorSymbol NewName(string item) {
			PreprocessorSymbol result = new PreprocessorSymbol(item);
			return result;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
		[DebuggerNonUserCode]
		public string Item {
			[DebuggerNonUserCode]
			get {
				return item;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
		public int Tag {
			[DebuggerNonUserCode]
			get {
				// There is a single case, so the tag is always 0.
				return 0;
			}
		}

		[SpecialName]
		[DebuggerNonUserCode]
		internal object __DebugDisplay() {
			// Formats the value for the debugger display.
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PreprocessorSymbol, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		public override string ToString() {
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PreprocessorSymbol, string>, Unit, string, string, PreprocessorSymbol>("%+A")).Invoke(this);
		}

		public int CompareTo(PreprocessorSymbol obj) {
			// Ordinal comparison is case-sensitive and culture-independent, and a null name sorts
			// before any non-null name.
			return string.CompareOrdinal(item, obj.item);
		}

		public int CompareTo(object obj) {
			// A null or non-PreprocessorSymbol argument makes this cast throw instead of returning
			// a result.
			return CompareTo((PreprocessorSymbol)obj);
		}

		public int CompareTo(object obj, IComparer comp) {
			PreprocessorSymbol preprocessorSymbol = (PreprocessorSymbol)obj;
			// The comparer argument is ignored, so ordering matches the typed CompareTo.
			return string.CompareOrdinal(item, preprocessorSymbol.item);
		}

		public int GetHashCode(IEqualityComparer comp) {
			int result = 0;
			// Because result starts at 0, both shift terms add nothing, and the hash is the
			// constant plus the string's hash; a null name hashes to -1640531527.
			result = -1640531527 + ((item != null) ? item.GetHashCode() : 0) + (result << 6) + (result >> 2);
			return result;
		}

		public override int GetHashCode() {
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(PreprocessorSymbol obj, IEqualityComparer comp) {
			// The comparer is ignored, so equality is always ordinal on the name.
			return string.Equals(item, obj.item);
		}

		public bool Equals(object obj, IEqualityComparer comp) {
			if (obj is PreprocessorSymbol preprocessorSymbol) {
				return string.Equals(item, preprocessorSymbol.item);
			}
			return false;
		}

		public string SymbolName => item;

		public static FSharpSet<PreprocessorSymbol> ApplyChanges(FSharpSet<PreprocessorSymbol> initial, FSharpList<CompilerDirective> changes) {
			// Keeps the directives the selector accepts, orders them by an integer key, and folds
			// them left to right over the initial set; the input set itself is left unchanged.
			return SeqModule.Fold<CompilerDirective, FSharpSet<PreprocessorSymbol>>(global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.PreprocessorSymbolFolder.Instance, initial, SeqModule.SortBy<CompilerDirective, int>(global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.CompilerDirectivePositionSelector.Instance, SeqModule.Filter<CompilerDirective>(global::Vallavan.Syntax.StartupCode.CompilerDirectiveHolder.CompilerDirectiveHasSymbolSelector.Instance, changes)));
		}

		public bool Equals(PreprocessorSymbol obj) {
			return string.Equals(item, obj.item);
		}

		public override bool Equals(object obj) {
			if (obj is PreprocessorSymbol preprocessorSymbol) {
				return string.Equals(item, preprocessorSymbol.item);
			}
			return false;
		}
	}
}

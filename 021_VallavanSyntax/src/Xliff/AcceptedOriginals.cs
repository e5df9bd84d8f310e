/*
 * Represents which values of an XLIFF `original` a caller accepts: either any value or one named
 * file. The abstract class has two nested cases, the shared `_All` instance and `Single` wrapping
 * a string, and a case is chosen by runtime type tests. `Tag`, ordering, equality and hashing all
 * derive from that test, with `All` (tag 0) ordered before `Single` (tag 1). `Accepts` is the
 * matching entry point; it compares case-insensitively, while `Equals` and `CompareTo` compare the
 * stored string case-sensitively and ordinally.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Vallavan.Syntax.Xliff;

/// <summary>
/// <c>original</c> but the document may also simply be accepted in principle<br />
/// = <c>cap.note:34.4.-original</c>
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class AcceptedOriginals : IEquatable<AcceptedOriginals>, IComparable<AcceptedOriginals>, IComparable, IStructuralEquatable, IStructuralComparable {
	/// <summary>
	/// Being internal, this constructor keeps new cases out of other assemblies, so the two nested
	/// classes are the only cases code can expect.
	/// </summary>
	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedOriginals))]
	[DebuggerNonUserCode]
	internal AcceptedOriginals() {
	}

	/// <summary>
	/// <c>cap.note:34.4.-original.*</c>
	/// </summary>
	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static AcceptedOriginals All {
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode]
		get {
			// This returns the one shared instance, so every `All` reference is the same object
			// and `IsAll` can rely on a type test alone.
			return _unique_All;
		}
	}

	/// <summary>
	/// <c>cap.note:34.4.-original.*</c>
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsAll {
		[DebuggerNonUserCode]
		get {
			return this is _All;
		}
	}

	/// <summary>
	/// Created once at type initialisation, this field backs `All`; constructing another `_All`
	/// would still compare equal, because equality looks only at the case.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly AcceptedOriginals _unique_All = new _All();

	/// <summary>
	/// <c>cap.note:34.4.-original.item           .-filename.string</c>
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	[DebuggerNonUserCode]
	public static AcceptedOriginals NewSingle(string item) {
		// Each call allocates a new `Single`. The item is stored as given, including null; no
		// check is made on it.
		return new Single(item);
	}

	/// <summary>
	/// <c>cap.note:34.4.-original.item           .-filename.string</c>
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsSingle {
		[DebuggerNonUserCode]
		get {
			return this is Single;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public int Tag {
		[DebuggerNonUserCode]
		get {
			// Any instance that is not a `Single` reports 0. For example, `All.Tag` is 0 and
			// `NewSingle("a.xml").Tag` is 1.
			return (this is Single) ? 1 : 0;
		}
	}

	[SpecialName]
	[DebuggerNonUserCode]
	internal object __DebugDisplay() {
		// This formats the value with FSharp.Core structured printing for debugger windows, using
		// a bounded format so large values stay short.
		return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<AcceptedOriginals, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	public override string ToString() {
		// This uses the same structured printing as the debug display, without the width and
		// precision limits.
		return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<AcceptedOriginals, string>, global::Microsoft.FSharp.Core.Unit, string, string, AcceptedOriginals>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Cases are ordered by tag first, and only two `Single` values compare their items. For
	/// example, `All` against `NewSingle("x")` gives 0 - 1 = -1, and "A" against "a" is negative
	/// because the ordinal comparison uses character codes.
	/// </summary>
	public int CompareTo(AcceptedOriginals obj) {
		if (this != null) {
			if (obj != null) {
				int num = (this is Single) ? 1 : 0;
				int num2 = (obj is Single) ? 1 : 0;
				if (num == num2) {
					if (this is Single single) {
						Single single2 = (Single)(object)obj;
						return string.CompareOrdinal(single.item, single2.item);
					}
					return 0;
				}
				return num - num2;
			}
			// A null argument sorts before any instance.
			return 1;
		}
		if (obj != null) {
			return -1;
		}
		return 0;
	}

	public int CompareTo(object obj) {
		// The cast throws for a non-null argument of another type, and a null argument falls
		// through to the rule above.
		return CompareTo((AcceptedOriginals)obj);
	}

	/// <summary>
	/// The comparer argument is cast but never consulted; the result matches the typed `CompareTo`.
	/// </summary>
	public int CompareTo(object obj, IComparer comp) {
		AcceptedOriginals acceptedOriginals = (AcceptedOriginals)obj;
		if (this != null) {
			if ((AcceptedOriginals)obj != null) {
				int num = (this is Single) ? 1 : 0;
				int num2 = (acceptedOriginals is Single) ? 1 : 0;
				if (num == num2) {
					if (this is Single single) {
						Single single2 = (Single)(object)acceptedOriginals;
						return string.CompareOrdinal(single.item, single2.item);
					}
					return 0;
				}
				return num - num2;
			}
			return 1;
		}
		if ((AcceptedOriginals)obj != null) {
			return -1;
		}
		return 0;
	}

	public int GetHashCode(IEqualityComparer comp) {
		if (this != null) {
			int num = 0;
			if (this is Single single) {
				num = 1;
				// Here num is 1, so the hash is -1640531527 + itemHash + ((1 << 6) + (1 >> 2)) =
				// -1640531463 + itemHash, and a null item counts as 0.
				return -1640531527 + ((single.item == null) ? 0 : single.item.GetHashCode()) + ((num << 6) + (num >> 2));
			}
			// Only `All` reaches this line, so every `All` value hashes to 0.
			return (this is Single) ? 1 : 0;
		}
		return 0;
	}

	public sealed override int GetHashCode() {
		// Because `All` hashes to a constant and only the item affects a `Single` hash, this stays
		// consistent with `Equals`.
		return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(AcceptedOriginals obj, IEqualityComparer comp) {
		if (this != null) {
			if (obj != null) {
				int num = (this is Single) ? 1 : 0;
				int num2 = (obj is Single) ? 1 : 0;
				if (num == num2) {
					if (this is Single single) {
						Single single2 = (Single)(object)obj;
						// This is an ordinal, case-sensitive check, so "A.xml" and "a.xml" are
						// different values even though `Accepts` treats them as the same.
						return string.Equals(single.item, single2.item);
					}
					return true;
				}
				return false;
			}
			return false;
		}
		// `IStructuralEquatable` callers get the same answer as the typed `Equals`.
		return obj == null;
	}

	public bool Equals(object obj, IEqualityComparer comp) {
		AcceptedOriginals acceptedOriginals = this;
		if (obj is AcceptedOriginals acceptedOriginals2) {
			return acceptedOriginals.Equals(acceptedOriginals2, comp);
		}
		return false;
	}

	/// <summary>
	/// `All` accepts any candidate, including an empty span. A `Single` holding "File.xml" accepts
	/// "file.XML", because the comparison ignores case.
	/// </summary>
	public bool Accepts(ReadOnlySpan<char> candidate) {
		return this switch {
			Single single => single.item.AsSpan().Equals(
				candidate,
				StringComparison.OrdinalIgnoreCase
			),
			_ => true
		};
	}

	/// <summary>
	/// Two `All` values are always equal, two `Single` values are equal when their items are equal,
	/// and a `Single` is never equal to `All`.
	/// </summary>
	public bool Equals(AcceptedOriginals obj) {
		if (this != null) {
			if (obj != null) {
				int num = (this is Single) ? 1 : 0;
				int num2 = (obj is Single) ? 1 : 0;
				if (num == num2) {
					if (this is Single single) {
						Single single2 = (Single)(object)obj;
						return string.Equals(single.item, single2.item);
					}
					return true;
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	/// <summary>
	/// Any argument that is not an `AcceptedOriginals`, null included, gives false.
	/// </summary>
	public sealed override bool Equals(object obj) {
		if (obj is AcceptedOriginals acceptedOriginals) {
			return Equals(acceptedOriginals);
		}
		return false;
	}

	/// <summary>
	/// This case carries no data, so `AllDebugView` has nothing to show.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(AllDebugView))]
	[SpecialName]
	internal class _All : AcceptedOriginals {
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedOriginals))]
		[DebuggerNonUserCode]
		internal _All() {
		}
	}

	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(SingleDebugView))]
	[SpecialName]
	public class Single : AcceptedOriginals {
		/// <summary>
		/// `Item`, comparison, hashing and `Accepts` all read this field directly; it is set only
		/// once, in the constructor.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string item;

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		[DebuggerNonUserCode]
		public string Item {
			[DebuggerNonUserCode]
			get {
				return item;
			}
		}

		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedOriginals))]
		[DebuggerNonUserCode]
		internal Single(string item) {
			this.item = item;
		}
	}

	[SpecialName]
	internal class AllDebugView {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal _All _obj;

		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedOriginals))]
		[DebuggerNonUserCode]
		public AllDebugView(_All obj) {
			_obj = obj;
		}
	}

	/// <summary>
	/// In the debugger, this view shows `Single` values as their `Item` property alone.
	/// </summary>
	[SpecialName]
	internal class SingleDebugView {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Single _obj;

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		[DebuggerNonUserCode]
		public string Item {
			[DebuggerNonUserCode]
			get {
				return _obj.item;
			}
		}

		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AcceptedOriginals))]
		[DebuggerNonUserCode]
		public SingleDebugView(Single obj) {
			_obj = obj;
		}
	}
}

/*
 * Defines two small union types for the graph control's view model, each case told apart by an
 * integer tag. InvariantLevel has two payload-free cases, Lax (tag 0) and Strict (tag 1), held in
 * static fields. Criteria<choice> has a Find case that carries one value and a shared All
 * instance. For both types, equality, hashing and ordering compare tags first and then, for Find
 * only, the carried values through F# generic comparison helpers. Has tests a value against a
 * criterion, and the text form comes from the F# printf "%+A" formatter.
 */
namespace IxdaRio.ViewModel.GraphControl
{
	using System;
	using System.Collections;
	using Microsoft.FSharp.Core;



	/// <summary>
	/// A two-case union with no payload; every member reads only _tag, so two instances with the
	/// same tag are equal, hash alike and compare as zero.
	/// </summary>
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
	[System.Serializable()]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public sealed class InvariantLevel : System.IEquatable<IxdaRio.ViewModel.GraphControl.InvariantLevel>, IStructuralEquatable, IComparable<InvariantLevel>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Case number fixed at construction: 0 for Lax, 1 for Strict; equality, hashing and
		/// ordering all read this field.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly int _tag;

		/// <summary>
		/// Created once when the type is initialized, so every read of Lax yields this same object.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal static readonly global::IxdaRio.ViewModel.GraphControl.InvariantLevel _unique_Lax = new global::IxdaRio.ViewModel.GraphControl.InvariantLevel(0);
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static global::IxdaRio.ViewModel.GraphControl.InvariantLevel Lax
		{ [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
			get { return _unique_Lax; } }

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsLax
		{ [System.Diagnostics.DebuggerNonUserCode]
			get { return this.Tag == 0; } }

		/// <summary>
		/// Created once when the type is initialized, so every read of Strict yields this same
		/// object.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal static readonly global::IxdaRio.ViewModel.GraphControl.InvariantLevel _unique_Strict = new global::IxdaRio.ViewModel.GraphControl.InvariantLevel(1);
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static global::IxdaRio.ViewModel.GraphControl.InvariantLevel Strict
		{ [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
			get { return _unique_Strict; } }

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsStrict
		{ [System.Diagnostics.DebuggerNonUserCode]
			get { return this.Tag == 1; } }

		/// <summary>
		/// Exposes the case number so callers can switch on it; it matches IsLax/IsStrict exactly.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int Tag
		{ [System.Diagnostics.DebuggerNonUserCode]
			get { return _tag; } }

		/// <summary>
		/// Called by the DebuggerDisplay attribute on the class to label an instance in the
		/// debugger.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		[System.Diagnostics.DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.InvariantLevel, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		/// <summary>
		/// Formats through F# structured printing, so the result shows the case name rather than
		/// the type name.
		/// </summary>
		public override string ToString()
		{
			return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.InvariantLevel, string>, Microsoft.FSharp.Core.Unit, string, string, global::IxdaRio.ViewModel.GraphControl.InvariantLevel>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Orders by tag, so Lax sorts before Strict: Lax.CompareTo(Strict) gives 0 - 1 = -1, and
		/// the reverse gives 1.
		/// </summary>
		public int CompareTo(global::IxdaRio.ViewModel.GraphControl.InvariantLevel obj)
		{
			// Any non-null instance sorts after null.
			if (obj == null) return 1;
			return this._tag - obj._tag;
		}

		/// <summary>
		/// The cast throws InvalidCastException for an object of another type, while a null
		/// argument casts to null and yields 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return CompareTo((global::IxdaRio.ViewModel.GraphControl.InvariantLevel)obj);
		}

		/// <summary>
		/// The comparer argument is not used because the tag is a plain int.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			var other = (global::IxdaRio.ViewModel.GraphControl.InvariantLevel)obj;
			if (other == null) return 1;
			return this._tag - other._tag;
		}

		/// <summary>
		/// The tag itself is the hash, so Lax hashes to 0 and Strict to 1, whatever comparer is
		/// passed.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			return this._tag;
		}

		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Unlike the non-generic CompareTo, this uses "as", so an argument of another type returns
		/// false instead of throwing.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			var other = obj as global::IxdaRio.ViewModel.GraphControl.InvariantLevel;
			if (other == null) return false;
			return this._tag == other._tag;
		}

		public bool Equals(global::IxdaRio.ViewModel.GraphControl.InvariantLevel obj)
		{
			if (obj == null) return false;
			return this._tag == obj._tag;
		}

		/// <summary>
		/// Overridden together with GetHashCode so that hash-based collections see equal tags as
		/// one key.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			var other = obj as global::IxdaRio.ViewModel.GraphControl.InvariantLevel;
			if (other == null) return false;
			return Equals(other);
		}

		/// <summary>
		/// Internal, so outside callers can only obtain the static Lax and Strict instances.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.InvariantLevel))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal InvariantLevel(int _tag) { this._tag = _tag; }

	}
}
namespace IxdaRio.ViewModel.GraphControl
{
	using System;
	using System.Collections;
	using Microsoft.FSharp.Core;



	/// <summary>
	/// A union with a payload-carrying Find case and a payload-free All case. The two cases are the
	/// nested subclasses, so the runtime type of an instance decides its case.
	/// </summary>
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
	[System.Serializable()]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public abstract class Criteria<choice> : System.IEquatable<IxdaRio.ViewModel.GraphControl.Criteria<choice>>, IStructuralEquatable, IComparable<Criteria<choice>>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// The one All instance for each closed choice type, shared through the All property.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal static readonly global::IxdaRio.ViewModel.GraphControl.Criteria<choice> _unique_All = new global::IxdaRio.ViewModel.GraphControl.Criteria<choice>._All();

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.Criteria<>))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal Criteria() { }

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsFind
		{ [System.Diagnostics.DebuggerNonUserCode]
			get { return this is global::IxdaRio.ViewModel.GraphControl.Criteria<choice>.Find; } }
		/// <summary>
		/// Wraps the value in a new Find object each call; two Find objects built from equal items
		/// are equal under Equals but are distinct references.
		/// </summary>
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
		public static global::IxdaRio.ViewModel.GraphControl.Criteria<choice> NewFind(choice item)
		{
			return new IxdaRio.ViewModel.GraphControl.Criteria<choice>.Find(item);
		}

		/// <summary>
		/// Every read returns the same object, so reference checks against All also hold.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static global::IxdaRio.ViewModel.GraphControl.Criteria<choice> All
		{ [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
			get { return _unique_All; } }
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsAll
		{ [System.Diagnostics.DebuggerNonUserCode]
			get { return this is global::IxdaRio.ViewModel.GraphControl.Criteria<choice>._All; } }

		/// <summary>
		/// Derived from the runtime type rather than stored: _All gives 1 and anything else (Find)
		/// gives 0.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int Tag
		{ [System.Diagnostics.DebuggerNonUserCode]
			get { return (this is global::IxdaRio.ViewModel.GraphControl.Criteria<choice>._All) ? (1) : (0); } }

		[System.Runtime.CompilerServices.SpecialName]
		[System.Diagnostics.DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.Criteria<choice>, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		public override string ToString()
		{
			return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.Criteria<choice>, string>, Microsoft.FSharp.Core.Unit, string, string, global::IxdaRio.ViewModel.GraphControl.Criteria<choice>>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Orders by tag first, so every Find sorts before All. Two Find values then compare their
		/// items with the F# generic comparer; two All values compare as 0.
		/// </summary>
		public int CompareTo(global::IxdaRio.ViewModel.GraphControl.Criteria<choice> obj)
		{
			if (obj == null) return 1;
			int thisTag = this.Tag;
			int otherTag = obj.Tag;
			// Example: Find 5 against All gives 0 - 1 = -1; All against Find 5 gives 1.
			if (thisTag != otherTag) return thisTag - otherTag;
			if (this is Find thisFind)
			{
				// The tags matched and this is a Find, so obj is also a Find and the cast cannot
				// fail.
				var otherFind = (Find)obj;
				return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<choice>(LanguagePrimitives.GenericComparer, thisFind.item, otherFind.item);
			}
			return 0;
		}

		public int CompareTo(object obj)
		{
			return CompareTo((global::IxdaRio.ViewModel.GraphControl.Criteria<choice>)obj);
		}

		/// <summary>
		/// Same ordering as the typed CompareTo, except that the given comparer orders the Find
		/// items. A non-Criteria argument makes the cast throw.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			var other = (global::IxdaRio.ViewModel.GraphControl.Criteria<choice>)obj;
			if (other == null) return 1;
			int thisTag = this.Tag;
			int otherTag = other.Tag;
			if (thisTag != otherTag) return thisTag - otherTag;
			if (this is Find thisFind)
			{
				var otherFind = (Find)other;
				return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<choice>(comp, thisFind.item, otherFind.item);
			}
			return 0;
		}

		/// <summary>
		/// Find hashes to a constant offset plus the item's hash under comp, while All hashes to
		/// its tag, 1.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			if (this is Find find)
			{
				return -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<choice>(comp, find.item);
			}
			return this.Tag;
		}

		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Same shape as the typed Equals, but the items are compared with the given comparer, so
		/// structural comparers decide item equality.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			var other = obj as global::IxdaRio.ViewModel.GraphControl.Criteria<choice>;
			if (other == null) return false;
			if (this.Tag != other.Tag) return false;
			if (this is Find thisFind)
			{
				var otherFind = (Find)other;
				return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<choice>(comp, thisFind.item, otherFind.item);
			}
			return true;
		}

		/// <summary>
		/// Returns true for any value under All; under Find, it returns true only when the value
		/// equals the carried item by F# generic equality. Example: Find 3 gives true for 3 and
		/// false for 4.
		/// </summary>
		public bool Has(choice value)
		{
			// Anything that is not a Find is All, which accepts every value.
			if (!(this is Find find)) return true;
			return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<choice>(find.item, value);
		}

		/// <summary>
		/// A null argument yields false, and differing tags yield false before any item is looked
		/// at.
		/// </summary>
		public bool Equals(global::IxdaRio.ViewModel.GraphControl.Criteria<choice> obj)
		{
			if (obj == null) return false;
			if (this.Tag != obj.Tag) return false;
			if (this is Find thisFind)
			{
				var otherFind = (Find)obj;
				// Uses the ER form of F# generic equality, which treats NaN as equal to itself, so
				// Equals stays reflexive and agrees with GetHashCode.
				return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<choice>(thisFind.item, otherFind.item);
			}
			return true;
		}

		public sealed override bool Equals(object obj)
		{
			var other = obj as global::IxdaRio.ViewModel.GraphControl.Criteria<choice>;
			if (other == null) return false;
			return Equals(other);
		}

		/// <summary>
		/// The payload-carrying case. It is public so callers can pattern-match on it and read
		/// Item, but it is built only through NewFind.
		/// </summary>
		[System.Serializable()]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Diagnostics.DebuggerTypeProxy(typeof(Criteria<>.FindDebugTypeProxy))]
		[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class Find : global::IxdaRio.ViewModel.GraphControl.Criteria<choice>
		{
			/// <summary>
			/// Set once by the constructor and read directly by the comparison, hashing and Has
			/// members.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			internal readonly choice item;
			[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.Criteria<>))]
			[System.Diagnostics.DebuggerNonUserCode]
			internal Find(choice item) : base()
			{ this.item = item; }

			[System.Diagnostics.DebuggerNonUserCode]
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
			public choice Item
			{ [System.Diagnostics.DebuggerNonUserCode]
				get { return this.item; } }
		}

		/// <summary>
		/// The payload-free case. It is internal, so callers test for it with IsAll or Tag rather
		/// than by type.
		/// </summary>
		[System.Serializable()]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Diagnostics.DebuggerTypeProxy(typeof(Criteria<>.AllDebugTypeProxy))]
		[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
		internal class _All : global::IxdaRio.ViewModel.GraphControl.Criteria<choice>
		{
			[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.Criteria<>))]
			[System.Diagnostics.DebuggerNonUserCode]
			internal _All() : base() { }
		}

		/// <summary>
		/// Debugger view for Find that shows only the Item value instead of the object's internal
		/// fields.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal class FindDebugTypeProxy
		{
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			internal global::IxdaRio.ViewModel.GraphControl.Criteria<choice>.Find _obj;

			[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.Criteria<>))]
			[System.Diagnostics.DebuggerNonUserCode]
			public FindDebugTypeProxy(global::IxdaRio.ViewModel.GraphControl.Criteria<choice>.Find obj) : base()
			{ _obj = obj; }

			[System.Diagnostics.DebuggerNonUserCode]
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
			public choice Item
			{ [System.Diagnostics.DebuggerNonUserCode]
				get { return this._obj.item; } }
		}

		/// <summary>
		/// Debugger view for All; it exposes no members because the case carries no data.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal class AllDebugTypeProxy
		{
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			internal global::IxdaRio.ViewModel.GraphControl.Criteria<choice>._All _obj;

			[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.Criteria<>))]
			[System.Diagnostics.DebuggerNonUserCode]
			public AllDebugTypeProxy(global::IxdaRio.ViewModel.GraphControl.Criteria<choice>._All obj) : base()
			{ _obj = obj; }
		}
	}
}

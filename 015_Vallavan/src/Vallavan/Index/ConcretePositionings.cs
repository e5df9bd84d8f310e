/*
 * Models a value that is one of four cases: two carry only a list of nodes of type T, and two also
 * carry an anchor value of type T. Each case is a nested subclass that passes a fixed integer tag
 * (First 0, Last 1, Before 2, After 3) to the base constructor. The Is* properties read that tag,
 * and ordering and equality compare tags before looking at any fields. Outside the assembly,
 * values come from the New* factory methods, because every constructor here is internal. Ordering,
 * hashing and comparer-based equality hand off to IndexNodeOperations, while plain Equals compares
 * the fields directly.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GraphTraversal;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
	/// <summary>
	/// Abstract base of the union. The _tag stored by each case lets callers switch on Tag instead
	/// of testing the runtime type.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[RequireQualifiedAccess]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public abstract class ConcretePositionings<T> : IEquatable<ConcretePositionings<T>>, IStructuralEquatable, System.IComparable<ConcretePositionings<T>>, System.IComparable, IStructuralComparable
	{
		#region Union Cases

		/// <summary>
		/// Case with tag 0 that holds only a node list; Equals handles it in the default branch of
		/// its switch.
		/// </summary>
		[Serializable]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[DebuggerTypeProxy(typeof(ConcretePositionings<>.FirstDebugView))]
		public class First : ConcretePositionings<T>
		{
			/// <summary>
			/// Internal rather than private so that Equals in the base class and FirstDebugView can
			/// read the list directly.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<T> _nodes;
			/// <summary>
			/// Keeps the base type's fields and properties from being trimmed, because
			/// reflection-based printing and the debugger display reach them.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
			[DebuggerNonUserCode]
			internal First(FSharpList<T> _nodes)
				: base(0)
			{
				// The list is stored by reference; FSharpList is immutable, so the case cannot be
				// changed through it afterwards.
				this._nodes = _nodes;
			}
			[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			[DebuggerNonUserCode]
			public FSharpList<T> nodes
			{
				[DebuggerNonUserCode]
				get
				{
					return this._nodes;
				}
			}
		}
		/// <summary>
		/// Case with tag 1; its shape matches First, but the different tag keeps equal lists in
		/// First and Last unequal and ordered apart.
		/// </summary>
		[Serializable]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[DebuggerTypeProxy(typeof(ConcretePositionings<>.LastDebugView))]
		public class Last : ConcretePositionings<T>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<T> _nodes;
			[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
			[DebuggerNonUserCode]
			internal Last(FSharpList<T> _nodes)
				: base(1)
			{
				this._nodes = _nodes;
			}
			[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			[DebuggerNonUserCode]
			public FSharpList<T> nodes
			{
				[DebuggerNonUserCode]
				get
				{
					return this._nodes;
				}
			}
		}
		/// <summary>
		/// Case with tag 2 that pairs an anchor value with a node list. Equality checks the anchor
		/// before the list.
		/// </summary>
		[Serializable]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[DebuggerTypeProxy(typeof(ConcretePositionings<>.BeforeDebugView))]
		public class Before : ConcretePositionings<T>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly T _anchor;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<T> _nodes;
			[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
			[DebuggerNonUserCode]
			internal Before(T _anchor, FSharpList<T> _nodes)
				: base(2)
			{
				this._anchor = _anchor;
				this._nodes = _nodes;
			}
			[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			[DebuggerNonUserCode]
			public T anchor
			{
				[DebuggerNonUserCode]
				get
				{
					return this._anchor;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 2, 1)]
			[DebuggerNonUserCode]
			public FSharpList<T> nodes
			{
				[DebuggerNonUserCode]
				get
				{
					return this._nodes;
				}
			}
		}
		/// <summary>
		/// Case with tag 3, shaped like Before. Because its tag is higher, it sorts after every
		/// Before value.
		/// </summary>
		[Serializable]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[DebuggerTypeProxy(typeof(ConcretePositionings<>.AfterDebugView))]
		public class After : ConcretePositionings<T>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly T _anchor;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<T> _nodes;
			[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
			[DebuggerNonUserCode]
			internal After(T _anchor, FSharpList<T> _nodes)
				: base(3)
			{
				this._anchor = _anchor;
				this._nodes = _nodes;
			}
			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			[DebuggerNonUserCode]
			public T anchor
			{
				[DebuggerNonUserCode]
				get
				{
					return this._anchor;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 3, 1)]
			[DebuggerNonUserCode]
			public FSharpList<T> nodes
			{
				[DebuggerNonUserCode]
				get
				{
					return this._nodes;
				}
			}
		}
		#endregion
		/// <summary>
		/// Set once by the case constructors to 0 through 3. Its numeric order decides how values
		/// of different cases compare in CompareTo.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly int _tag;
		[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
		[DebuggerNonUserCode]
		internal ConcretePositionings(int _tag)
		{
			this._tag = _tag;
		}
		#region Static Methods
		/// <summary>
		/// Factory for tag 0, the public way to build this case, since the First constructor is
		/// internal.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode]
		public static ConcretePositionings<T> NewFirst(FSharpList<T> _nodes)
		{
			return new ConcretePositionings<T>.First(_nodes);
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsFirst
		{
			[DebuggerNonUserCode]
			get
			{
				// Tests the stored tag rather than the runtime type, so the result depends on the
				// value each constructor passes to base.
				return this.Tag == 0;
			}
		}
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		[DebuggerNonUserCode]
		public static ConcretePositionings<T> NewLast(FSharpList<T> _nodes)
		{
			return new ConcretePositionings<T>.Last(_nodes);
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsLast
		{
			[DebuggerNonUserCode]
			get
			{
				// True exactly for values built by NewLast, whose constructor passes tag 1.
				return this.Tag == 1;
			}
		}
		[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
		[DebuggerNonUserCode]
		public static ConcretePositionings<T> NewBefore(T _anchor, FSharpList<T> _nodes)
		{
			// Factory for tag 2. The anchor and list are stored as given, with no check on either.
			return new ConcretePositionings<T>.Before(_anchor, _nodes);
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsBefore
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == 2;
			}
		}
		[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
		[DebuggerNonUserCode]
		public static ConcretePositionings<T> NewAfter(T _anchor, FSharpList<T> _nodes)
		{
			// Factory for tag 3, mirroring NewBefore.
			return new ConcretePositionings<T>.After(_anchor, _nodes);
		}
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsAfter
		{
			[DebuggerNonUserCode]
			get
			{
				return this.Tag == 3;
			}
		}
		#endregion
		#region Instance Properties
		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Tag
		{
			[DebuggerNonUserCode]
			get
			{
				return this._tag;
			}
		}
		#endregion
		#region Instance Methods
		[SpecialName]
		[DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			// Backs the DebuggerDisplay attribute by formatting the whole value with F#'s
			// structured %A printer.
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConcretePositionings<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}
		public override string ToString()
		{
			// Uses the same %A structured printer, so the text shows the case name and its fields.
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConcretePositionings<T>, string>, Unit, string, string, ConcretePositionings<T>>("%+A")).Invoke(this);
		}
		public int CompareTo(ConcretePositionings<T> obj)
		{
			// Null sorts first, and different cases order by tag difference. For example, a First
			// (0) compared with an After (3) gives 0 - 3 = -3, so First sorts earlier. Only values
			// with the same tag reach IndexNodeOperations.CompareConcretePositionList.
			return this == null ? ((obj == null) ? 0 : (-1)) : ((obj != null) ? ((this._tag == obj._tag) ? IndexNodeOperations.CompareConcretePositionList<T>(this, obj, null) : (this._tag - obj._tag)) : 1);
		}
		public int CompareTo(object obj)
		{
			// The cast throws InvalidCastException when obj is some other type. A null obj casts
			// to null, and the typed overload then returns 1.
			return this.CompareTo((ConcretePositionings<T>)obj);
		}
		public int CompareTo(object obj, IComparer comp)
		{
			ConcretePositionings<T> concretePositionings = (ConcretePositionings<T>)obj;
			// Same tag-first ordering as the typed overload, but same-tag values are compared with
			// the caller's IComparer passed through to the element comparison.
			return (this == null) ? ((concretePositionings == null) ? 0 : (-1)) : ((concretePositionings != null) ? ((this._tag == concretePositionings._tag) ? IndexNodeOperations.CompareConcretePositionListWithComparer<T>(comp, this, concretePositionings, null) : (this._tag - concretePositionings._tag)) : 1);
		}
		public int GetHashCode(IEqualityComparer comp)
		{
			// All hashing goes through IndexNodeOperations.HashConcretePositionList with the
			// supplied comparer; this method adds nothing of its own to the hash.
			return (this == null) ? 0 : IndexNodeOperations.HashConcretePositionList<T>(comp, this, null);
		}
		public sealed override int GetHashCode()
		{
			// Supplies F#'s generic equality comparer, so the parameterless hash takes the same
			// path as GetHashCode(IEqualityComparer).
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		public bool Equals(object obj, IEqualityComparer comp)
		{
			ConcretePositionings<T> concretePositionings = obj as ConcretePositionings<T>;
			// An obj of another type, or null, yields false before any tag or field is examined.
			return (concretePositionings != null) && this.Equals(concretePositionings, comp);
		}
		public bool Equals(ConcretePositionings<T> obj, IEqualityComparer comp)
		{
			// Different tags are never equal. With matching tags, the supplied comparer decides
			// field equality inside IndexNodeOperations.ConcretePositionListEquals.
			return (!(this == null)) ? ((obj != null) ? ((this._tag == obj._tag) ? IndexNodeOperations.ConcretePositionListEquals<T>(this, obj, comp, null) : false) : false) : (obj == null);
		}
		public sealed override bool Equals(object obj)
		{
			ConcretePositionings<T> concretePositionings = obj as ConcretePositionings<T>;
			// Null or a foreign type gives false here, so the typed overload only ever sees a
			// non-null argument from this path.
			return (concretePositionings != null) && this.Equals(concretePositionings);
		}
		public bool Equals(ConcretePositionings<T> obj)
		{
			if (!(this == null))
			{
				if (obj != null && this._tag == obj._tag)
				{
					// Reaching this switch means both tags match, so the casts below cannot fail
					// for the four cases.
					switch (Tag)
					{
						case 1:
						{
							Last last = (Last)(object)this;
							Last last2 = (Last)(object)obj;
							// GenericEqualityERIntrinsic compares the lists structurally, element
							// by element, using equivalence-relation semantics, under which a NaN
							// element counts as equal to itself.
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(last._nodes, last2._nodes);
						}
						case 2:
						{
							Before before = (Before)(object)this;
							Before before2 = (Before)(object)obj;
							T anchor = before._anchor;
							T anchor2 = before2._anchor;
							// The anchors are compared first, and the node lists are compared only
							// when the anchors are equal, so a differing anchor skips the list
							// walk.
							if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(anchor, anchor2))
							{
								return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(before._nodes, before2._nodes);
							}
							return false;
						}
						case 3:
						{
							After after = (After)(object)this;
							After after2 = (After)(object)obj;
							T anchor = after._anchor;
							T anchor2 = after2._anchor;
							if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(anchor, anchor2))
							{
								return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(after._nodes, after2._nodes);
							}
							return false;
						}
						// Tag 0 falls through to this default branch, which handles the First
						// case.
						default:
						{
							First first = (First)(object)this;
							First first2 = (First)(object)obj;
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(first._nodes, first2._nodes);
						}
					}
				}
				return false;
			}
			return obj == null;
		}
		#endregion
		#region Helper Types
		/// <summary>
		/// Debugger proxy named by First's DebuggerTypeProxy attribute. It exposes the node list as
		/// a readable property, since the backing field is hidden from the debugger.
		/// </summary>
		internal class FirstDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal First _obj;
			[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
			[DebuggerNonUserCode]
			public FirstDebugView(First obj)
			{
				this._obj = obj;
			}
			[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			[DebuggerNonUserCode]
			public FSharpList<T> nodes
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj._nodes;
				}
			}
		}
		/// <summary>
		/// Debugger proxy for Last, showing its node list in the same way FirstDebugView does.
		/// </summary>
		internal class LastDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Last _obj;
			[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
			[DebuggerNonUserCode]
			public LastDebugView(Last obj)
			{
				this._obj = obj;
			}
			[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			[DebuggerNonUserCode]
			public FSharpList<T> nodes
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj._nodes;
				}
			}
		}
		/// <summary>
		/// Debugger proxy for Before, exposing both the anchor and the node list in the field order
		/// the union declares.
		/// </summary>
		internal class BeforeDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Before _obj;
			[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
			[DebuggerNonUserCode]
			public BeforeDebugView(Before obj)
			{
				this._obj = obj;
			}
			[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			[DebuggerNonUserCode]
			public T anchor
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj._anchor;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 2, 1)]
			[DebuggerNonUserCode]
			public FSharpList<T> nodes
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj._nodes;
				}
			}
		}
		/// <summary>
		/// Debugger proxy for After. It reads the same two internal fields as BeforeDebugView, but
		/// from an After instance.
		/// </summary>
		internal class AfterDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal After _obj;
			[DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof(ConcretePositionings<>))]
			[DebuggerNonUserCode]
			public AfterDebugView(After obj)
			{
				this._obj = obj;
			}
			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			[DebuggerNonUserCode]
			public T anchor
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj._anchor;
				}
			}
			[CompilationMapping(SourceConstructFlags.Field, 3, 1)]
			[DebuggerNonUserCode]
			public FSharpList<T> nodes
			{
				[DebuggerNonUserCode]
				get
				{
					return this._obj._nodes;
				}
			}
		}
		#endregion
	}
}

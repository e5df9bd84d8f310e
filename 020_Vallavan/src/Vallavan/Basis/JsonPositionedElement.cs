/*
 * Defines a JSON value tree in which each scalar keeps its source position, as an abstract class
 * with one nested case class per kind: Int, Bool, String, Object and Array. Each case is
 * identified by an integer tag (0 to 4), and equality, ordering and hashing all switch on it.
 * Objects hold an immutable array of properties and arrays hold child elements, so the tree is
 * recursive. The static Parse methods build the tree from a Utf8JsonReader, and each call leaves
 * the reader on the last token of the value it read. Accessors such as GetInt32, EnumerateObject
 * and GetProperty throw when called on the wrong kind.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Unlike JsonElement, this class is specifically not a struct and uses subtyping with recursion instead, which is the correct way to model JSON.
/// </summary>
#nullable disable
[System.Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract partial class JsonPositionedElement : IEquatable<JsonPositionedElement>, System.Collections.IStructuralEquatable, IComparable<JsonPositionedElement>, IComparable, System.Collections.IStructuralComparable
{
	/// <summary>
	/// Case number fixed at construction: 0 Int, 1 Bool, 2 String, 3 Object, 4 Array. Every switch
	/// and cast below trusts it to match the runtime subclass.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal readonly int _tag;

	/// <summary>
	/// Each nested case class passes its own fixed tag through this constructor; nothing changes
	/// the tag afterwards.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
	[System.Diagnostics.DebuggerNonUserCode]
	internal JsonPositionedElement(int _tag) => this._tag = _tag;

	/// <summary>
	/// The NewX factories are the public way to build cases, because the case constructors are
	/// internal; each IsX property compares Tag against the number its case passes to the base
	/// constructor.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
	[System.Diagnostics.DebuggerNonUserCode]
	public static JsonPositionedElement NewInt(JsonPositionedValue<int> item) => new Int(item);

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsInt
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get => Tag == 0;
	}
	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	[System.Diagnostics.DebuggerNonUserCode]
	public static JsonPositionedElement NewBool(JsonPositionedValue<bool> item) => new Bool(item);

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsBool
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get => Tag == 1;
	}
	[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
	[System.Diagnostics.DebuggerNonUserCode]
	public static JsonPositionedElement NewString(JsonPositionedValue<string> item) => new String(item);

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsString
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get => Tag == 2;
	}
	[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
	[System.Diagnostics.DebuggerNonUserCode]
	public static JsonPositionedElement NewObject(
	System.Collections.Immutable.ImmutableArray<JsonPositionedProperty> item
	) => new Object(item);

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsObject
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get => Tag == 3;
	}
	[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
	[System.Diagnostics.DebuggerNonUserCode]
	public static JsonPositionedElement NewArray(
	System.Collections.Immutable.ImmutableArray<JsonPositionedElement> item
	) => new Array(item);

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsArray
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get => Tag == 4;
	}
	/// <summary>
	/// Public read of _tag; the switches in the comparison, hashing and accessor members dispatch
	/// on this value.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public int Tag
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get => _tag;
	}


	/// <summary>
	/// Integer case (tag 0); the value and its position are held together in one
	/// JsonPositionedValue&lt;int&gt;.
	/// </summary>
	[System.Serializable]
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerTypeProxy(typeof(IntDebugView))]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class Int : JsonPositionedElement
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly JsonPositionedValue<int> item;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal Int(JsonPositionedValue<int> item) : base(0) => this.item = item;

		[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public JsonPositionedValue<int> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => item;
		}
	}

	/// <summary>
	/// Boolean case (tag 1), built for both true and false tokens.
	/// </summary>
	[System.Serializable]
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerTypeProxy(typeof(BoolDebugView))]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class Bool : JsonPositionedElement
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly JsonPositionedValue<bool> item;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal Bool(JsonPositionedValue<bool> item) : base(1) => this.item = item;

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public JsonPositionedValue<bool> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => item;
		}
	}

	/// <summary>
	/// String case (tag 2); note that it hides System.String inside this class, so String here
	/// means the case type.
	/// </summary>
	[System.Serializable]
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerTypeProxy(typeof(StringDebugView))]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class String : JsonPositionedElement
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly JsonPositionedValue<string> item;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal String(JsonPositionedValue<string> item) : base(2) => this.item = item;

		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public JsonPositionedValue<string> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => item;
		}
	}

	/// <summary>
	/// Object case (tag 3); the properties are kept as an immutable array, so lookups scan it
	/// rather than using a dictionary.
	/// </summary>
	[System.Serializable]
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerTypeProxy(typeof(ObjectDebugView))]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class Object : JsonPositionedElement
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly System.Collections.Immutable.ImmutableArray<JsonPositionedProperty> item;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal Object(System.Collections.Immutable.ImmutableArray<JsonPositionedProperty> item) : base(3) => this.item = item;

		[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public System.Collections.Immutable.ImmutableArray<JsonPositionedProperty> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => item;
		}
	}

	/// <summary>
	/// Array case (tag 4); children are full elements, which is where the tree recurses. It hides
	/// System.Array inside this class.
	/// </summary>
	[System.Serializable]
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerTypeProxy(typeof(ArrayDebugView))]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class Array : JsonPositionedElement
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly System.Collections.Immutable.ImmutableArray<JsonPositionedElement> item;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal Array(System.Collections.Immutable.ImmutableArray<JsonPositionedElement> item) : base(4) => this.item = item;

		[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public System.Collections.Immutable.ImmutableArray<JsonPositionedElement> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => item;
		}
	}
	/// <summary>
	/// Debugger proxy for the Int case, named in its DebuggerTypeProxy attribute; it exposes the
	/// hidden item field as Item. The other four DebugView classes do the same for their cases.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal class IntDebugView
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal Int _obj;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		public IntDebugView(Int obj) => _obj = obj;

		[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public JsonPositionedValue<int> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => _obj.item;
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	internal class BoolDebugView
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal Bool _obj;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		public BoolDebugView(Bool obj) => _obj = obj;

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public JsonPositionedValue<bool> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => _obj.item;
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	internal class StringDebugView
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal String _obj;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		public StringDebugView(String obj) => _obj = obj;

		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public JsonPositionedValue<string> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => _obj.item;
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	internal class ObjectDebugView
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal Object _obj;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		public ObjectDebugView(Object obj) => _obj = obj;

		[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public System.Collections.Immutable.ImmutableArray<JsonPositionedProperty> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => _obj.item;
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	internal class ArrayDebugView
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal Array _obj;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonPositionedElement))]
		[System.Diagnostics.DebuggerNonUserCode]
		public ArrayDebugView(Array obj) => _obj = obj;

		[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public System.Collections.Immutable.ImmutableArray<JsonPositionedElement> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get => _obj.item;
		}
	}

	/// <summary>
	/// Text for the DebuggerDisplay attributes on the base and case classes, produced by F#
	/// structured printf formatting with the "%+0.8A" format.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode]
	[System.Runtime.CompilerServices.SpecialName]
	internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(
  new PrintfFormat<FSharpFunc<JsonPositionedElement, string>,
	  Unit, string, string, string>("%+0.8A")).Invoke(this);

	/// <summary>
	/// Formats the whole tree with F# "%+A" structured printing, so a large object or array gives a
	/// long string.
	/// </summary>
	public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
  new PrintfFormat<FSharpFunc<JsonPositionedElement, string>,
	  Unit, string, string, JsonPositionedElement>("%+A")).Invoke(this);

	/// <summary>
	/// Orders first by tag and only then by content, so any Int sorts before any Bool, String,
	/// Object or Array.
	/// </summary>
	public int CompareTo(JsonPositionedElement obj)
	{
		if (this is null)
			return obj is null ? 0 : -1;
		// When the tags match, both sides are the same case, so casting obj is sound. Example: Int
		// vs String gives 0.CompareTo(2) = -1 without looking at the values. Objects and arrays
		// compare their immutable arrays through F# generic comparison, which recurses into the
		// children.
		return obj is null ? 1 : _tag.CompareTo(obj._tag) is var tagCmp && tagCmp != 0 ? tagCmp : Tag switch
		{
			0 => ((Int)this).item.CompareTo(((Int)obj).item, LanguagePrimitives.GenericComparer)
			,
			1 => ((Bool)this).item.CompareTo(((Bool)obj).item, LanguagePrimitives.GenericComparer)
			,
			2 => ((String)this).item.CompareTo(((String)obj).item, LanguagePrimitives.GenericComparer)
			,
			3 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic
  (LanguagePrimitives.GenericComparer,
  ((Object)this).item, ((Object)obj).item),
			_ => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic
			(LanguagePrimitives.GenericComparer, ((Array)this).item, ((Array)obj).item),
		};
	}
	/// <summary>
	/// Casts before comparing, so passing a non-element object throws InvalidCastException instead
	/// of returning a result.
	/// </summary>
	public int CompareTo(object obj) => CompareTo((JsonPositionedElement)obj);

	/// <summary>
	/// Same tag-then-content order as CompareTo(JsonPositionedElement), but the caller's comparer
	/// is passed down to the items and child arrays.
	/// </summary>
	public int CompareTo(object obj, System.Collections.IComparer comp)
	{
		var obj2 = (JsonPositionedElement)obj;

		if (this is null)
			return obj2 is null ? 0 : -1;
		return obj2 is null ? 1 : _tag.CompareTo(obj2._tag) is var tagCmp && tagCmp != 0 ? tagCmp : Tag switch
		{
			0 => ((Int)this).item.CompareTo(((Int)obj2).item, comp)
			,
			1 => ((Bool)this).item.CompareTo(((Bool)obj2).item, comp)
			,
			2 => ((String)this).item.CompareTo(((String)obj2).item, comp)
			,
			3 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic
  (comp, ((Object)this).item, ((Object)obj2).item),
			_ => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic
			(comp, ((Array)this).item, ((Array)obj2).item),
		};
	}

	/// <summary>
	/// Hashes the item with the given comparer and, for tags 1 to 4, adds a fixed constant and a
	/// tag-derived term, so equal content in different cases tends to hash differently.
	/// </summary>
	public int GetHashCode(System.Collections.IEqualityComparer comp)
	{
		if (this is null)
			return 0;
		int num = 0;
		switch (Tag)
		{
			// The Int case returns the item's hash unchanged, with no constant or tag term added.
			case 0:
				num = 0;
				return 0 + ((JsonPositionedElement.Int)this).item.GetHashCode(comp);
			case 1:
				num = 1;
				// Tag term example: num = 1 gives (1 << 6) + (1 >> 2) = 64 + 0 = 64; for 2, 3 and
				// 4 it is 128, 192 and 257. The sums wrap on overflow in the default unchecked
				// context.
				return -1640531527 +
				((JsonPositionedElement.Bool)this).item.GetHashCode(comp) + ((num << 6) + (num >> 2));
			case 2:
				num = 2;
				return -1640531527 +
				((JsonPositionedElement.String)this).item.GetHashCode(comp) +
				((num << 6) + (num >> 2));
			case 3:
				num = 3;
				return -1640531527 +
				LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
						System.Collections.Immutable.ImmutableArray<JsonPositionedProperty>>(comp,
				((Object)this).item) + ((num << 6) + (num >> 2));
			// Any tag other than 0 to 3 is treated as Array here, matching the default branches in
			// the comparison and equality switches.
			default:
				num = 4;
				return -1640531527 +
				LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
						System.Collections.Immutable.ImmutableArray<JsonPositionedElement>>(comp,
				((Array)this).item) + ((num << 6) + (num >> 2));
		}
	}

	/// <summary>
	/// Uses F#'s generic equality comparer, so it stays consistent with Equals(object), which also
	/// goes through structural equality.
	/// </summary>
	public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	/// <summary>
	/// Two elements are equal only if their tags match and their contents are equal under comp;
	/// objects and arrays compare element by element, recursing into children.
	/// </summary>
	public bool Equals(JsonPositionedElement obj, System.Collections.IEqualityComparer comp)
	{
		if (this is null)
			return obj is null;
		return obj is not null && _tag == obj._tag && (Tag switch
		{
			0 => ((Int)this).item.Equals(((Int)obj).item, comp),
			1 => ((Bool)this).item.Equals(((Bool)obj).item, comp),
			2 => ((String)this).item.Equals(((String)obj).item, comp),
			3 => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Object)this).item, ((Object)obj).item),
			_ => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Array)this).item, ((Array)obj).item),
		});
	}

	/// <summary>
	/// Returns false for any object that is not a JsonPositionedElement instead of throwing.
	/// </summary>
	public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is JsonPositionedElement objT && Equals(objT, comp);

	/// <summary>
	/// Returns the property array itself; throws InvalidOperationException on any non-object,
	/// including an array.
	/// </summary>
	public System.Collections.Immutable.ImmutableArray<JsonPositionedProperty> EnumerateObject() => Tag == 3 ? ((Object)this).item : throw new System.InvalidOperationException("value is not an object");

	/// <summary>
	/// Returns the child array; throws InvalidOperationException unless Tag is 4.
	/// </summary>
	public System.Collections.Immutable.ImmutableArray<JsonPositionedElement> EnumerateArray() => Tag == 4 ? ((Array)this).item : throw new System.InvalidOperationException("value is not an array");

	/// <summary>
	/// Scans the properties with Block.tryFind and a PropertyNameMatcher for name, and returns Some
	/// with the matched property's Value. It returns null, which is F#'s None, when nothing
	/// matches, and throws if the element is not an object.
	/// </summary>
	public FSharpOption<JsonPositionedElement> TryGetProperty(string name) => Tag == 3 ? Block.tryFind<JsonPositionedProperty>(new Helpers.JsonFormatHelpers.PropertyNameMatcher(name), ((Object)this).item)
  is FSharpOption<JsonPositionedProperty>
  { Value: var value }
  ? FSharpOption<JsonPositionedElement>.Some(value.Value)
  : null
  : throw new System.InvalidOperationException("value is not an object");

	/// <summary>
	/// Throwing form of TryGetProperty. A missing name raises JsonNoSuchPropertyException, and a
	/// non-object still raises InvalidOperationException from TryGetProperty.
	/// </summary>
	public JsonPositionedElement GetProperty(string name)
	{
		var @this = this;
		return @this.TryGetProperty(name) is FSharpOption<JsonPositionedElement> { Value: var value } ? value : throw new JsonNoSuchPropertyException(name);
	}

	/// <summary>
	/// Returns only the plain int from the item's itemValue and drops the position; use
	/// GetPositionedInt32 to keep it.
	/// </summary>
	public int GetInt32()
	{
		if (Tag == 0)
		{
			var @this = (JsonPositionedElement.Int)this;
			var item = @this.item;
			var x = item.itemValue;
			return x;
		}
		throw new System.InvalidOperationException("value is not an int32");
	}

	/// <summary>
	/// Returns the value together with its source position, for reporting errors at the right
	/// place.
	/// </summary>
	public JsonPositionedValue<int> GetPositionedInt32() => Tag == 0 ? ((Int)this).item : throw new System.InvalidOperationException("value is not an int32");

	/// <summary>
	/// Throws unless Tag is 1; true and false tokens both land in this case.
	/// </summary>
	public bool GetBoolean()
	{
		if (Tag == 1)
		{
			var @this = (JsonPositionedElement.Bool)this;
			var item = @this.item;
			var x = item.itemValue;
			return x;
		}
		throw new System.InvalidOperationException("value is not a boolean");
	}

	/// <summary>
	/// Throws unless Tag is 2; the returned text is what reader.GetString produced during parsing.
	/// </summary>
	public string GetString()
	{
		if (Tag == 2)
		{
			var @this = (JsonPositionedElement.String)this;
			var item = @this.item;
			var x = item.itemValue;
			return x;
		}
		throw new System.InvalidOperationException("value is not a string");
	}

	/// <summary>
	/// String counterpart of GetPositionedInt32, keeping the position alongside the text.
	/// </summary>
	public JsonPositionedValue<string> GetPositionedString() => Tag == 2 ? ((String)this).item : throw new System.InvalidOperationException("value is not a string");

	/// <summary>
	/// The span of the value in the source text: the token of a scalar, the union of the members
	/// of an object or array; ValueNone for an empty object or array.
	/// </summary>
	public FSharpValueOption<JsonPosition> TryExtent
	{
		// Scalars return their own stored position. Objects and arrays start from ValueNone and
		// fold each member's TryExtent through JsonPosition.Combine, recursing into nested
		// containers. An empty container therefore returns ValueNone.
		get
		{
			switch (this)
			{
				case Int i: return FSharpValueOption<JsonPosition>.NewValueSome(i.item.Position);
				case Bool b: return FSharpValueOption<JsonPosition>.NewValueSome(b.item.Position);
				case String s: return FSharpValueOption<JsonPosition>.NewValueSome(s.item.Position);
				case Object o:
				{
					// The fold starts from ValueNone, so for an object with no properties the
					// result stays ValueNone.
					var extent = FSharpValueOption<JsonPosition>.ValueNone;
					foreach (var property in o.item)
						extent = JsonPosition.Combine(extent, property.TryExtent);
					return extent;
				}
				// Reached for tag 4; the same fold over child elements as the Object branch.
				default:
				{
					var extent = FSharpValueOption<JsonPosition>.ValueNone;
					foreach (var element in ((Array)this).item)
						extent = JsonPosition.Combine(extent, element.TryExtent);
					return extent;
				}
			}
		}
	}

	/// <summary>
	/// Non-optional form of TryExtent; throws when the element has no extent, such as {} or [].
	/// </summary>
	public JsonPosition Extent
	{
		get
		{
			var @this = this;
			// Tag 1 on an FSharpValueOption is ValueSome, so any other result throws.
			return @this.TryExtent is { Tag: 1 } @value ? @value.Item : throw new System.Exception("Expected extent");
		}
	}

	/// <summary>
	/// Moves the reader with JsonUtil.ReadRequire before parsing, so use this when the reader has
	/// not yet been placed on the value's first token.
	/// </summary>
	public static JsonPositionedElement Parse(ref System.Text.Json.Utf8JsonReader reader)
	{
		JsonUtil.ReadRequire(ref reader);
		return ParseFromFirstToken(ref reader);
	}

	/// <summary>
	/// Expects the reader already on the value's first token. On return it sits on the value's last
	/// token (EndObject, EndArray or the scalar itself), which is what ParseMultiple's loop relies
	/// on.
	/// </summary>
	public static JsonPositionedElement ParseFromFirstToken(ref System.Text.Json.Utf8JsonReader reader)
	{
		if (reader.TokenType is System.Text.Json.JsonTokenType.StartObject)
		{
			// Steps past StartObject so JsonPositionedProperty.ParseMultiple starts at the first
			// property name or at EndObject.
			JsonUtil.ReadRequire(ref reader);
			var objList = JsonPositionedProperty.ParseMultiple(ref reader);
			// After the properties the current token must be EndObject; any other token raises
			// JsonParseException at the reader's position.
			return reader.TokenType is System.Text.Json.JsonTokenType.EndObject ? NewObject(objList) : throw new JsonParseException(ref reader, "Expected EndObject");
		}
		// The array branch leaves StartArray for ParseMultiple, which asserts it itself. Numbers
		// go through reader.GetInt32, which throws FormatException for fractions or values outside
		// Int32. Null and any other token reach the "Unexpected token" branch.
		return reader.TokenType switch
		{
			System.Text.Json.JsonTokenType.StartArray => ParseMultiple(ref reader) is var arrList && reader.TokenType is System.Text.Json.JsonTokenType.EndArray ? NewArray(arrList) : throw new JsonParseException(ref reader, "Expected EndArray"),
			System.Text.Json.JsonTokenType.String => NewString(new(reader.GetString()!, JsonPosition.Current(ref reader))),
			System.Text.Json.JsonTokenType.Number => NewInt(new(reader.GetInt32(), JsonPosition.Current(ref reader))),
			System.Text.Json.JsonTokenType.True or System.Text.Json.JsonTokenType.False => NewBool(new(reader.GetBoolean(), JsonPosition.Current(ref reader))),
			_ => throw new JsonParseException(ref reader, "Unexpected token"),
		};
	}

	/// <summary>
	/// Requires the reader on StartArray and returns with it on the matching EndArray. Example: for
	/// [1, true] it parses the Int, advances, parses the Bool, advances, then stops at EndArray
	/// with two elements.
	/// </summary>
	public static System.Collections.Immutable.ImmutableArray<JsonPositionedElement> ParseMultiple(ref System.Text.Json.Utf8JsonReader reader)
	{
		JsonUtil.AssertTokenType(ref reader, System.Text.Json.JsonTokenType.StartArray);
		JsonUtil.ReadRequire(ref reader);
		var builder = System.Collections.Immutable.ImmutableArray.CreateBuilder<JsonPositionedElement>(
		initialCapacity: 10
		);
		// Because each element's parse ends on that element's last token, the ReadRequire below
		// moves onto the next element's first token or onto EndArray.
		while (reader.TokenType is not System.Text.Json.JsonTokenType.EndArray)
		{
			var parsedItem = ParseFromFirstToken(ref reader);
			builder.Add(parsedItem);
			JsonUtil.ReadRequire(ref reader);
		}
		// Turns the builder into the immutable array returned to the caller; an empty JSON array
		// gives an empty result.
		return BlockBuilder.moveOrCopyToImmutable(builder);
	}

	/// <summary>
	/// Same tag-then-content test as the comparer overload, but the scalar items use their own
	/// Equals and the containers use F# generic structural equality.
	/// </summary>
	public bool Equals(JsonPositionedElement obj)
	{
		if (this is null)
			return obj is null;
		return obj is not null && _tag == obj._tag && (Tag switch
		{
			0 => ((Int)this).item.Equals(((Int)obj).item),
			1 => ((Bool)this).item.Equals(((Bool)obj).item),
			2 => ((String)this).item.Equals(((String)obj).item),
			3 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic
  (((Object)this).item, ((Object)obj).item),
			_ => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic
			(((Array)this).item, ((Array)obj).item),
		});
	}

	/// <summary>
	/// Returns false for any object that is not an element; used by the standard Equals(object)
	/// path alongside the sealed GetHashCode.
	/// </summary>
	public sealed override bool Equals(object obj) => obj is JsonPositionedElement objT && Equals(objT);
}

/*
 * Hand-lays out two types in the member shapes and attributes that FSharp.Core's reflection and
 * printf look for, so both are formatted and inspected as F# unions. Key has three cases: a shared
 * empty instance, KeySequence holding a pair of keys, and PropertyKey holding a flag, an
 * identifier, an identifier list, a property and positions. NewKeySequence and NewKey build the
 * last two, while Tag and the Is properties tell the cases apart by runtime type. Keys is a
 * one-case struct union pairing a Key with positions. The UnionCase numbers in the
 * CompilationMapping attributes must match the Tag values, or union reflection would pair a case
 * with the wrong fields.
 */
namespace Vallavan.Syntax
{
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

/// <summary>
/// Abstract base of the three cases; each case is a nested subclass and the case is chosen by
/// runtime type, not by a stored tag field.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoEquality]
[NoComparison]
[DebuggerDisplay(value: "{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Key
{
	/// <summary>
	/// Returns the one instance made by the static initializer, so every empty key obtained here is
	/// the same object.
	/// </summary>
	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static Key
	KeyEmpty
	{
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode]
		get => _unique_KeyEmpty;
	}

	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly Key 
	_unique_KeyEmpty = new _KeyEmpty();

	/// <summary>
	/// The constructor is internal, so subclasses can only be declared in this assembly.
	/// DynamicDependency tells the trimmer to keep Key's fields, properties and nested types, which
	/// FSharp.Core reaches only by reflection.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
													   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
													   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | 
													   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | 
													   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
													   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
							   typeof(Key))]
	[DebuggerNonUserCode]
	internal Key(){}

	/// <summary>
	/// Stores the pair as given, with no null checks on either key.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	[DebuggerNonUserCode]
	public static Key 
	NewKeySequence((Key, Key) item)
	=> new KeySequence(item);

	/// <summary>
	/// Case 2 is named Key after its UnionCase mapping, but its runtime class is PropertyKey.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
	[DebuggerNonUserCode]
	public static Key 
	NewKey((bool, Identifier, FSharpList<Identifier>, Property, ImmutableArray<Position>) item)
	=> new PropertyKey(item);

	/// <summary>
	/// Debugger text uses the same %A formatting as ToString, with the '0.8' width and precision
	/// that ToString omits.
	/// </summary>
	[SpecialName]
	[DebuggerNonUserCode]
	internal object __DebugDisplay()
	=> ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Key, string>, Unit, string, string>("%+0.8A")).Invoke(this); 

	public override string ToString()
	=> ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Key, string>, Unit, string, string>("%+A")).Invoke(this);

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsKeyEmpty => this is _KeyEmpty;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsKeySequence => this is KeySequence;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsKey => this is PropertyKey;

	/// <summary>
	/// Checks the most specific case first and falls back to 0, so a PropertyKey gives 2, a
	/// KeySequence 1 and the empty instance 0.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public int Tag =>
		this is PropertyKey 	? 2 : 
		this is KeySequence 	? 1 : 
   		                  		  0; 

	/// <summary>
	/// Same runtime-type test as IsKeyEmpty.
	/// </summary>
	public bool IsEmpty => this is _KeyEmpty;

	/// <summary>
	/// Carries no fields; the debugger proxy below gives the empty case nothing to expand.
	/// </summary>
	[SpecialName]
	[Serializable]
	[DebuggerDisplay(value: "{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(KeyEmptyProxy))]
	internal class _KeyEmpty : Key
	{
		// Parent ctor
		[DebuggerNonUserCode]
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
								   typeof(Key))]
		internal _KeyEmpty() : base(){ }
	}

	/// <summary>
	/// Non-empty case whose payload is two child keys, so keys can nest into a tree.
	/// </summary>
	[SpecialName]
	[Serializable]
	[DebuggerDisplay(value: "{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(KeySequenceProxy))]
	public class KeySequence : Key
	{
		/// <summary>
		/// Hidden from the debugger because KeySequenceProxy shows the same tuple through its Item
		/// property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly (Key, Key) item;

		// Parent ctor
		[DebuggerNonUserCode]
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
								   typeof(Key))]
		internal KeySequence((Key, Key) item) : base()
		{
			this.item = item;
		}

		/// <summary>
		/// Field mapping (case 1, field 0) lets union reflection read the pair as the case's only
		/// field.
		/// </summary>
		[DebuggerNonUserCode]
		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		public (Key, Key) Item => this.item;
	}

	// C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
	// reads the fields of case Key from the union type.
	[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
	internal (bool, Identifier, FSharpList<Identifier>, Property, ImmutableArray<Position>) KeyItem => ((PropertyKey)this).Item;

	[SpecialName]
	[Serializable]
	[DebuggerDisplay(value: "{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(PropertyKeyProxy))]
	public class PropertyKey : Key
	{
		/// <summary>
		/// Tuple of flag, identifier, identifier list, property and positions, stored without
		/// validation.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly (bool, Identifier, FSharpList<Identifier>, Property, ImmutableArray<Position>) item;

		// Parent ctor
		[DebuggerNonUserCode]
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
								   typeof(Key))]
		internal PropertyKey((bool, Identifier, FSharpList<Identifier>, Property, ImmutableArray<Position>) item) : base()
		{
			this.item = item;
		}

		/// <summary>
		/// Same field mapping (case 2, field 0) as KeyItem, exposed on the case class itself.
		/// </summary>
		[DebuggerNonUserCode]
		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		public (bool, Identifier, FSharpList<Identifier>, Property, ImmutableArray<Position>) Item => this.item;
	}

	/// <summary>
	/// Debugger proxies replace each case's raw view with its Item property; they hold the wrapped
	/// case object and never modify it.
	/// </summary>
	[SpecialName]
	internal class KeyEmptyProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Key._KeyEmpty _obj;

		[DebuggerNonUserCode]
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
								   typeof(Key))]
		public KeyEmptyProxy(Key._KeyEmpty obj)
		{
			this._obj = obj;
		}
	}

	[SpecialName]
	internal class KeySequenceProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Key.KeySequence _obj;

		[DebuggerNonUserCode]
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
								   typeof(Key))]
		public KeySequenceProxy(Key.KeySequence obj)
		{
			this._obj = obj;
		}

		[DebuggerNonUserCode]
		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		public (Key, Key) Item => this._obj.item;
	}

	[SpecialName]
	internal class PropertyKeyProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Key.PropertyKey _obj;

		[DebuggerNonUserCode]
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | 
														   System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, 
								   typeof(Key))]
		public PropertyKeyProxy(Key.PropertyKey obj)
		{
			this._obj = obj;
		}

		[DebuggerNonUserCode]
		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		public (bool, Identifier, FSharpList<Identifier>, Property, ImmutableArray<Position>) Item => this._obj.item;
	}
}

/// <summary>
/// Single-case union declared as a readonly struct, so a copy carries its Key reference and
/// position array together.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
[Struct]
[NoEquality]
[NoComparison]
[DebuggerDisplay(value: "{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly struct Keys
{
	/// <summary>
	/// The only case constructor; it sets item through the init accessor.
	/// </summary>
	[DebuggerNonUserCode]
	[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
	public static Keys
	NewKeys((Key, ImmutableArray<Position>) item) => new Keys { item = item };

	/// <summary>
	/// For default(Keys) this holds a null Key and a default ImmutableArray, so Item returns those
	/// and ToString formats them as they are.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	internal (Key, ImmutableArray<Position>) item { get; init; }

	[DebuggerNonUserCode]
	[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
	public (Key, ImmutableArray<Position>) Item => this.item;

	/// <summary>
	/// Returns 0 for every value because there is only one case.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public int Tag => 0;

	/// <summary>
	/// Debugger text mirrors Key's: %A formatting with the '0.8' width and precision.
	/// </summary>
	[SpecialName]
	[DebuggerNonUserCode]
	internal object __DebugDisplay()
	=> ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Keys, string>, Unit, string, string>("%+0.8A")).Invoke(this); 

	/// <summary>
	/// Formats with %A and no precision, so the nested Key is printed through its own union
	/// mapping.
	/// </summary>
	public override string ToString()
	=> ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Keys, string>, Unit, string, string>("%+A")).Invoke(this);
}
}

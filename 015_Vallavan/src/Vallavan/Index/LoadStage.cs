/*
 * Represents the five stages of a progressive load (Scanning, Parsing, Indexing, Resolving,
 * Complete) as shared instances, each carrying an integer tag from 0 to 4. Callers pick a stage
 * through the static properties and test it with the Is properties or Tag. Equality, hashing and
 * ordering all depend only on the tag, so stages order in the sequence they are declared. ToString
 * and the debugger display both format the value through F# printf formatting.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

/// <summary>
/// The stage of a progressive load.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class LoadStage : IEquatable<LoadStage>, global::System.Collections.IStructuralEquatable, IComparable<LoadStage>, IComparable, global::System.Collections.IStructuralComparable {
	/// <summary>
	/// Only sets the tag; within this class it is called just to build the five static instances,
	/// and being internal keeps code outside the assembly from creating further instances.
	/// </summary>
	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadStage))]
	[DebuggerNonUserCode()]
	internal LoadStage(int _tag) { this._tag = _tag; }
	/// <summary>
	/// Case number: 0 Scanning, 1 Parsing, 2 Indexing, 3 Resolving, 4 Complete. Every comparison,
	/// equality check and hash reads only this value.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly int _tag;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly LoadStage _unique_Scanning = new LoadStage(0);
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly LoadStage _unique_Parsing = new LoadStage(1);
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly LoadStage _unique_Indexing = new LoadStage(2);
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly LoadStage _unique_Resolving = new LoadStage(3);
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly LoadStage _unique_Complete = new LoadStage(4);

	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static LoadStage Scanning {
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode()]
		get => _unique_Scanning;
	}
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsScanning => Tag == 0;
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static LoadStage Parsing {
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		[DebuggerNonUserCode()]
		get => _unique_Parsing;
	}
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsParsing => Tag == 1;
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static LoadStage Indexing {
		[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
		[DebuggerNonUserCode()]
		get => _unique_Indexing;
	}
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsIndexing => Tag == 2;
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static LoadStage Resolving {
		[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
		[DebuggerNonUserCode()]
		get => _unique_Resolving;
	}
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsResolving => Tag == 3;
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static LoadStage Complete {
		[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
		[DebuggerNonUserCode()]
		get => _unique_Complete;
	}
	[DebuggerNonUserCode()]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsComplete => Tag == 4;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode()]
	public int Tag {
		[DebuggerNonUserCode()]
		get => _tag;
	}

	[SpecialName()]
	[DebuggerNonUserCode()]
	internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoadStage, string>>(new PrintfFormat<FSharpFunc<LoadStage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
	/// <summary>
	/// Formats with F# "%+A", which prints the stage name.
	/// </summary>
	public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoadStage, string>>(new PrintfFormat<FSharpFunc<LoadStage, string>, Unit, string, string, LoadStage>("%+A")).Invoke(this);

	/// <summary>
	/// Orders by tag difference, so Complete (4) against Parsing (1) returns 3 and equal stages
	/// return 0. A null argument sorts before any stage, so a non-null stage compared with null
	/// returns 1.
	/// </summary>
	public int CompareTo(LoadStage obj) { if (this != null) { if (obj != null) { int t1 = _tag; int t2 = obj._tag; return t1 == t2 ? 0 : t1 - t2; } else { return 1; } } else { return obj == null ? 0 : -1; }; }
	/// <summary>
	/// Casts to LoadStage, so an argument of any other type throws InvalidCastException.
	/// </summary>
	public int CompareTo(object obj) { return CompareTo((LoadStage)(obj)); }
	/// <summary>
	/// The comparer argument is not used; the result is the same as the typed CompareTo.
	/// </summary>
	public int CompareTo(object obj, global::System.Collections.IComparer comp) { var tmp1 = (LoadStage)(obj); if (this != null) { if (obj != null) { int t1 = _tag; int t2 = tmp1._tag; return t1 == t2 ? 0 : t1 - t2; } else { return 1; } } else { return tmp1 == null ? 0 : -1; }; }
	/// <summary>
	/// The hash is the tag itself (0 to 4), so equal stages always hash alike; the comparer is not
	/// used.
	/// </summary>
	public int GetHashCode(global::System.Collections.IEqualityComparer comp) { return this != null ? _tag : 0; }
	public sealed override int GetHashCode() { return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
	public bool Equals(LoadStage obj, global::System.Collections.IEqualityComparer comp) { if (this != null) { if (obj != null) { int t1 = _tag; int t2 = obj._tag; return t1 == t2; } else { return false; } } else { return obj == null; } }
	/// <summary>
	/// Returns false for null or any object that is not a LoadStage.
	/// </summary>
	public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) { var tmp1 = this; return obj is LoadStage tmp2 ? tmp1.Equals(tmp2, comp) : false; }
	/// <summary>
	/// Two stages are equal exactly when their tags match.
	/// </summary>
	public bool Equals(LoadStage obj) { if (this != null) { if (obj != null) { int t1 = _tag; int t2 = obj._tag; return t1 == t2; } else { return false; } } else { return obj == null; } }
	public sealed override bool Equals(object obj) { return obj is LoadStage tmp ? Equals(tmp) : false; }
}

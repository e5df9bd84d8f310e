/*
 * Models a value with exactly one case, AddLast, held as a single shared instance whose Tag is
 * always 0. Because the case carries no data, every non-null instance counts as the same:
 * CompareTo gives 0, Equals gives true and the hash is 0. When one side is null, the non-null side
 * sorts above it. Text forms come from F# printf formatting of the instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class FieldGroupModification : IEquatable<FieldGroupModification>, IStructuralEquatable, IComparable<FieldGroupModification>, IComparable, IStructuralComparable
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly FieldGroupModification _unique_AddLast = new FieldGroupModification();

	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Tag
	{
		[DebuggerNonUserCode]
		get
		{
			// Only one case exists, so the tag is fixed at 0, the same index that AddLast's case
			// mapping uses.
			return 0;
		}
	}

	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static FieldGroupModification AddLast
	{
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode]
		get
		{
			return _unique_AddLast;
		}
	}

	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FieldGroupModification))]
	[DebuggerNonUserCode]
	internal FieldGroupModification()
	{
	}

	[DebuggerNonUserCode]
	[SpecialName]
	internal object __DebugDisplay()
	{
		// The debugger view uses the %+0.8A pattern, while ToString uses plain %+A.
		return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<FieldGroupModification, string>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<FieldGroupModification, string>, global::Microsoft.FSharp.Core.Unit, string, string>)new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<FieldGroupModification, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	public override string ToString()
	{
		return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<FieldGroupModification, string>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<FieldGroupModification, string>, global::Microsoft.FSharp.Core.Unit, string, string>)new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<FieldGroupModification, string>, global::Microsoft.FSharp.Core.Unit, string, string, FieldGroupModification>("%+A")).Invoke(this);
	}

	public int CompareTo(FieldGroupModification obj)
	{
		// Two non-null instances compare as 0; a non-null instance against null gives 1, and null
		// against a non-null instance gives -1.
		if (this != null)
		{
			if (obj != null)
			{
				return 0;
			}
			return 1;
		}
		if (obj != null)
		{
			return -1;
		}
		return 0;
	}

	public int CompareTo(object obj)
	{
		// The cast throws InvalidCastException when obj is a non-null object of another type; a
		// null obj passes through as null.
		return CompareTo((FieldGroupModification)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		// comp is never consulted, and the result depends only on which side is null.
		if (this != null)
		{
			if ((FieldGroupModification)obj != null)
			{
				return 0;
			}
			return 1;
		}
		if ((FieldGroupModification)obj != null)
		{
			return -1;
		}
		return 0;
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		// Both branches return 0, so all instances hash alike, which keeps hashing consistent with
		// Equals treating all non-null instances as equal.
		if (this != null)
		{
			return 0;
		}
		return 0;
	}

	public sealed override int GetHashCode()
	{
		// Passes F#'s generic equality comparer, although the overload ignores it.
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(FieldGroupModification obj, IEqualityComparer comp)
	{
		if (this != null)
		{
			// The case has no fields, so any non-null argument is equal and null is not.
			return obj != null;
		}
		return !(obj is FieldGroupModification);
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		FieldGroupModification other = this;
		// The as cast turns an argument of another type into null, so the result is false rather
		// than an exception.
		return other.Equals(obj as FieldGroupModification, comp);
	}

	public bool Equals(FieldGroupModification obj)
	{
		if (this != null)
		{
			return obj != null;
		}
		return !(obj is FieldGroupModification);
	}

	public sealed override bool Equals(object obj)
	{
		// Same as pattern: a mismatched type or null yields false.
		return Equals(obj as FieldGroupModification);
	}
}

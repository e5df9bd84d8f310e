/*
 * Models a two-valued licensing switch, Enabled or Disabled, as a tagged type. Each case is one
 * shared instance holding an integer tag, 0 or 1. Callers get the instances from the static
 * Enabled and Disabled properties and test them with IsEnabled, IsDisabled or Tag. Equality,
 * hashing, ordering and ToString all work from the tag alone, so instances with the same tag act
 * as equal even when they are different objects, and Enabled sorts before Disabled.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.License;

[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class ApplicationFeature : IEquatable<ApplicationFeature>, IStructuralEquatable, IComparable<ApplicationFeature>, IComparable, IStructuralComparable
{
	/// <summary>
	/// Case number: 0 means Enabled and 1 means Disabled. Every comparison, hash and string
	/// conversion in the class reads only this value.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal readonly int _tag;

	/// <summary>
	/// Shared instances are created once when the type initializes, so the Enabled and Disabled
	/// properties return the same object on every call.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal static readonly ApplicationFeature _unique_Enabled = new ApplicationFeature(0);

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal static readonly ApplicationFeature _unique_Disabled = new ApplicationFeature(1);

	[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ApplicationFeature))]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal ApplicationFeature(int _tag)
	{
		// The constructor is internal, so code in the same assembly can build an instance with any
		// tag. A tag other than 0 or 1 reports neither IsEnabled nor IsDisabled, yet still prints
		// as Enabled.
		this._tag = _tag;
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	public static ApplicationFeature Enabled
	{
		[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
		[global::System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return _unique_Enabled;
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsEnabled
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return Tag == 0;
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	public static ApplicationFeature Disabled
	{
		[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
		[global::System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return _unique_Disabled;
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsDisabled
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return Tag == 1;
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	public int Tag
	{
		[global::System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return _tag;
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal object __DebugDisplay()
	{
		// Builds the debugger text with the FSharp.Core structured %A formatter, which the
		// DebuggerDisplay attribute on the class calls.
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ApplicationFeature, string>>(new PrintfFormat<FSharpFunc<ApplicationFeature, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	/// <summary>
	/// Orders instances by the difference of their tags. Enabled against Disabled gives 0 - 1 = -1,
	/// and the reverse gives 1. A null argument sorts below any instance, so the result is 1.
	/// </summary>
	public int CompareTo(ApplicationFeature obj)
	{
		if (this != null)
		{
			if (obj != null)
			{
				int tag = _tag;
				int tag2 = obj._tag;
				if (tag == tag2)
				{
					return 0;
				}
				return tag - tag2;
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
		// Casts without a type check, so a non-null argument of another type throws
		// InvalidCastException. Null passes through and yields 1.
		return CompareTo((ApplicationFeature)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		// The IComparer argument is not used. The ordering is the same tag difference as the typed
		// overload.
		ApplicationFeature obj2 = (ApplicationFeature)obj;
		if (this != null)
		{
			if ((ApplicationFeature)obj != null)
			{
				int tag = _tag;
				int tag2 = obj2._tag;
				if (tag == tag2)
				{
					return 0;
				}
				return tag - tag2;
			}
			return 1;
		}
		if ((ApplicationFeature)obj != null)
		{
			return -1;
		}
		return 0;
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		// The hash is the tag itself, so Enabled hashes to 0 and Disabled to 1. The comparer is
		// not consulted.
		if (this != null)
		{
			return _tag;
		}
		return 0;
	}

	public override int GetHashCode()
	{
		// Delegates to the comparer overload so that both hashing paths agree with tag-based
		// equality.
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(ApplicationFeature obj, IEqualityComparer comp)
	{
		if (this != null)
		{
			if (obj != null)
			{
				int tag = _tag;
				int tag2 = obj._tag;
				return tag == tag2;
			}
			return false;
		}
		return obj == null;
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		ApplicationFeature applicationFeature = this;
		// Any object that is not an ApplicationFeature, null included, counts as unequal.
		if (obj is ApplicationFeature obj2)
		{
			return applicationFeature.Equals(obj2, comp);
		}
		return false;
	}

	public override string ToString()
	{
		// Only tag 1 prints Disabled. Every other tag, 0 included, falls through to Enabled.
		switch (Tag)
		{
		case 1:
			return "Disabled";
		default:
			return "Enabled";
		}
	}

	/// <summary>
	/// Compares tags rather than references, which keeps equality consistent with the hash. A null
	/// argument is unequal to any instance.
	/// </summary>
	public bool Equals(ApplicationFeature obj)
	{
		if (this != null)
		{
			if (obj != null)
			{
				int tag = _tag;
				int tag2 = obj._tag;
				return tag == tag2;
			}
			return false;
		}
		return obj == null;
	}

	public override bool Equals(object obj)
	{
		if (obj is ApplicationFeature obj2)
		{
			return Equals(obj2);
		}
		return false;
	}
}

/*
 * Models the four design areas an object id can belong to as a closed set of shared cases, each
 * told apart by an integer tag from 0 to 3. Equality, hashing and ordering all reduce to that tag,
 * so cases sort as BaseApplication, CountryRegion, Customer, Partner. Ranges lists the inclusive
 * id spans of each case, and OfId maps an id back to its case. Both read the shared
 * microsoftBlocks table for extra base application spans, and both throw if staticInitState is
 * negative.
 */
using Basis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Syntax;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class DesignArea : IEquatable<DesignArea>, IStructuralEquatable, IComparable<DesignArea>, IComparable, IStructuralComparable
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly int _tag;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly DesignArea _unique_BaseApplication = new DesignArea(0);

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly DesignArea _unique_CountryRegion = new DesignArea(1);

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly DesignArea _unique_Customer = new DesignArea(2);

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly DesignArea _unique_Partner = new DesignArea(3);

	/// <summary>
	/// Extra inclusive (low, high) id spans that belong to the base application, read by Ranges and
	/// OfId only after the staticInitState check.
	/// </summary>
	internal static Tuple<int, int>[] microsoftBlocks;

	internal static int staticInitState;

	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static DesignArea BaseApplication
	{
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		[DebuggerNonUserCode]
		get
		{
			// Returns the shared instance rather than a new object on each read.
			return _unique_BaseApplication;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsBaseApplication => Tag == 0;

	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static DesignArea CountryRegion
	{
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		[DebuggerNonUserCode]
		get
		{
			return _unique_CountryRegion;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsCountryRegion => Tag == 1;

	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static DesignArea Customer
	{
		[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
		[DebuggerNonUserCode]
		get
		{
			return _unique_Customer;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsCustomer => Tag == 2;

	[DebuggerNonUserCode]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static DesignArea Partner
	{
		[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
		[DebuggerNonUserCode]
		get
		{
			return _unique_Partner;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public bool IsPartner => Tag == 3;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[DebuggerNonUserCode]
	public int Tag => _tag;

	/// <summary>
	/// Builds a fresh list in tag order on every read.
	/// </summary>
	public static FSharpList<DesignArea> All => FSharpList<DesignArea>.Cons(BaseApplication, FSharpList<DesignArea>.Cons(CountryRegion, FSharpList<DesignArea>.Cons(Customer, FSharpList<DesignArea>.Cons(Partner, FSharpList<DesignArea>.Empty))));

	public string Name
	{
		get
		{
			if (IsBaseApplication)
			{
				return "Base application";
			}
			if (IsCountryRegion)
			{
				return "Country/region";
			}
			if (IsCustomer)
			{
				return "Customer";
			}
			if (IsPartner)
			{
				return "Partner";
			}
			// Reached only by a tag outside 0 to 3, which only the internal constructor could
			// produce.
			return "Base application";
		}
	}

	public FSharpList<Tuple<int, int>> Ranges
	{
		get
		{
			if (IsCountryRegion)
			{
				return FSharpList<Tuple<int, int>>.Cons(new Tuple<int, int>(10000, 49999), FSharpList<Tuple<int, int>>.Empty);
			}
			if (IsCustomer)
			{
				return FSharpList<Tuple<int, int>>.Cons(new Tuple<int, int>(50000, 99999), FSharpList<Tuple<int, int>>.Empty);
			}
			if (IsPartner)
			{
				return FSharpList<Tuple<int, int>>.Cons(new Tuple<int, int>(100000, 98999999), FSharpList<Tuple<int, int>>.Empty);
			}
			// The base application gets 1 to 9999 first, followed by the microsoftBlocks spans in
			// array order.
			Tuple<int, int> tuple = new Tuple<int, int>(1, 9999);
			if (staticInitState < 0)
			{
				Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
			}
			return FSharpList<Tuple<int, int>>.Cons(tuple, ListModule.OfArray(microsoftBlocks));
		}
	}

	[DebuggerNonUserCode]
	internal DesignArea(int _tag)
	{
		this._tag = _tag;
	}

	[SpecialName]
	[DebuggerNonUserCode]
	internal object __DebugDisplay()
	{
		// The debugger view prints the case with the %+0.8A structured format.
		return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<DesignArea, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<DesignArea, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<DesignArea, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<DesignArea, string>, Unit, string, string, DesignArea>("%+A")).Invoke(this);
	}

	public int CompareTo(DesignArea obj)
	{
		if (this != null)
		{
			if (obj != null)
			{
				int tag = _tag;
				int tag2 = obj._tag;
				if (tag != tag2)
				{
					// Tags lie in 0 to 3, so the difference cannot overflow; for example, Customer
					// (2) against CountryRegion (1) gives 1.
					return tag - tag2;
				}
				return 0;
			}
			// A null argument sorts before any case.
			return 1;
		}
		return (obj != null) ? (-1) : 0;
	}

	public int CompareTo(object obj)
	{
		// An argument that is not a DesignArea makes the cast throw InvalidCastException.
		return CompareTo((DesignArea)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		// The comparer is ignored, so ordering is by tag alone, the same as in
		// CompareTo(DesignArea).
		DesignArea obj2 = (DesignArea)obj;
		if (this != null)
		{
			if (obj2 != null)
			{
				int tag = _tag;
				int tag2 = obj2._tag;
				if (tag != tag2)
				{
					return tag - tag2;
				}
				return 0;
			}
			return 1;
		}
		return (obj2 != null) ? (-1) : 0;
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		// The tag itself is the hash, so the four cases hash to 0 through 3.
		return (this != null) ? _tag : 0;
	}

	public sealed override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(DesignArea obj, IEqualityComparer comp)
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
		// Any object that is not a DesignArea, null included, is unequal.
		if (!(obj is DesignArea obj2))
		{
			return false;
		}
		return Equals(obj2, comp);
	}

	/// <summary>
	/// Checks the fixed spans first, then microsoftBlocks, then the partner span. For example, 5
	/// yields BaseApplication and 60000 yields Customer.
	/// </summary>
	public static FSharpOption<DesignArea> OfId(int id)
	{
		if (id >= 0 && id <= 9999)
		{
			return FSharpOption<DesignArea>.Some(BaseApplication);
		}
		if (id >= 10000 && id <= 49999)
		{
			return FSharpOption<DesignArea>.Some(CountryRegion);
		}
		if (id >= 50000 && id <= 99999)
		{
			return FSharpOption<DesignArea>.Some(Customer);
		}
		// Throws when staticInitState is negative instead of reading microsoftBlocks. Ranges makes the same
		// check.
		if (staticInitState < 0)
		{
			Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
		}
		// Blocks are scanned before the partner span, so an id that lies both in a block and in
		// 100000 to 98999999 resolves to BaseApplication, not Partner.
		foreach (Tuple<int, int> tuple in microsoftBlocks)
		{
			int item = tuple.Item1;
			int item2 = tuple.Item2;
			if (id >= item && id <= item2)
			{
				return FSharpOption<DesignArea>.Some(BaseApplication);
			}
		}
		if (id >= 100000 && id <= 98999999)
		{
			return FSharpOption<DesignArea>.Some(Partner);
		}
		// A null FSharpOption is how None is represented, so negative ids, and ids above 98999999
		// that no block covers, give None.
		return null;
	}

	public bool Equals(DesignArea obj)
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

	public sealed override bool Equals(object obj)
	{
		if (!(obj is DesignArea obj2))
		{
			return false;
		}
		return Equals(obj2);
	}
}

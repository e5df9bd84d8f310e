/*
 * Holds one edge of a dependency path: a source object reference, a target object reference and
 * the set of dependency types joining them. The constructor stores the three values in internal
 * fields, which the public properties read back. Ordering, equality and hashing all use these same
 * three fields, so hops can serve as keys in sorted or hashed collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Services.WorkspaceQuery;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DependencyPathHop : IEquatable<DependencyPathHop>, IStructuralEquatable, IComparable<DependencyPathHop>, IComparable, IStructuralComparable
{
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public ObjectReference From => fromReference;

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public ObjectReference To => toReference;

	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public FSharpSet<ObjectDependencyType> Types => dependencyTypes;

	internal ObjectReference fromReference;

	internal ObjectReference toReference;

	internal FSharpSet<ObjectDependencyType> dependencyTypes;

	/// <summary>
	/// Stores the arguments exactly as given, with no validation; the type set may be empty.
	/// </summary>
	public DependencyPathHop(ObjectReference from, ObjectReference to, FSharpSet<ObjectDependencyType> types)
	{
		fromReference = from;
		toReference = to;
		dependencyTypes = types;
	}

	public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DependencyPathHop, string>>(
		new PrintfFormat<FSharpFunc<DependencyPathHop, string>, Unit, string, string, DependencyPathHop>("%+A")).Invoke(this);

	/// <summary>
	/// Compares fields in order and returns the first nonzero result: From first, then To, and the
	/// two type sets only when both references are equal. A null argument gives 1, so null sorts
	/// before any hop.
	/// </summary>
	public int CompareTo(DependencyPathHop obj)
	{
		if (this is null) return obj is null ? 0 : -1;
		if (obj is null) return 1;
		var c = LanguagePrimitives.GenericComparer;
		var compareResult = fromReference.CompareTo(obj.fromReference);
		if (compareResult < 0) return compareResult;
		if (compareResult > 0) return compareResult;
		c = LanguagePrimitives.GenericComparer;
		compareResult = toReference.CompareTo(obj.toReference);
		if (compareResult < 0) return compareResult;
		if (compareResult > 0) return compareResult;
		return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, dependencyTypes, obj.dependencyTypes);
	}

	/// <summary>
	/// Casts the argument first, so passing an object that is not a hop throws
	/// InvalidCastException.
	/// </summary>
	public int CompareTo(object obj) => CompareTo((DependencyPathHop)obj);

	/// <summary>
	/// Uses the same field order as the typed overload, but hands the supplied comparer only to the
	/// type-set comparison.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		var y = (DependencyPathHop)obj;
		if (this is null) return y is null ? 0 : -1;
		if (y is null) return 1;
		var compareResult = fromReference.CompareTo(y.fromReference);
		if (compareResult < 0) return compareResult;
		if (compareResult > 0) return compareResult;
		compareResult = toReference.CompareTo(y.toReference);
		if (compareResult < 0) return compareResult;
		if (compareResult > 0) return compareResult;
		return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, dependencyTypes, y.dependencyTypes);
	}

	/// <summary>
	/// Folds Types, then To, then From into one accumulator, adding each field's hash to shifted
	/// copies of the running value. Unchecked arithmetic wraps on overflow instead of throwing.
	/// Equal hops hash alike because Equals decides on the same fields.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		if (this is null) return 0;
		var hashAccumulator = 0;
		hashAccumulator = unchecked(-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, dependencyTypes) + ((hashAccumulator << 6) + (hashAccumulator >> 2))));
		hashAccumulator = unchecked(-1640531527 + (toReference.GetHashCode(comp) + ((hashAccumulator << 6) + (hashAccumulator >> 2))));
		hashAccumulator = unchecked(-1640531527 + (fromReference.GetHashCode(comp) + ((hashAccumulator << 6) + (hashAccumulator >> 2))));
		return hashAccumulator;
	}

	public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	public bool Equals(DependencyPathHop obj, IEqualityComparer comp)
	{
		if (this is null) return obj is null;
		if (obj is null) return false;
		return fromReference.Equals(obj.fromReference, comp)
			&& toReference.Equals(obj.toReference, comp)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dependencyTypes, obj.dependencyTypes);
	}

	/// <summary>
	/// Returns true at once for the same reference; any argument that is not a hop gives false.
	/// </summary>
	public bool Equals(object obj, IEqualityComparer comp) => this == obj || (obj is DependencyPathHop y && Equals(y, comp));

	/// <summary>
	/// Stops at the first field that differs; the type sets are equal when they hold the same
	/// members.
	/// </summary>
	public bool Equals(DependencyPathHop obj)
	{
		if (this is null) return obj is null;
		if (obj is null) return false;
		return fromReference.Equals(obj.fromReference)
			&& toReference.Equals(obj.toReference)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dependencyTypes, obj.dependencyTypes);
	}

	public override bool Equals(object obj) => Equals(obj as DependencyPathHop);
}

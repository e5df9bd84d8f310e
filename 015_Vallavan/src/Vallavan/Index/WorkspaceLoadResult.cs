/*
 * Holds the outcome of a workspace load as an immutable record of five fields, with structural
 * equality and hashing over all of them. Equality compares fields from Index to Errors and stops
 * at the first mismatch. Hashing combines them in the reverse order, so Index is mixed in last.
 * IndexStore builds a new pairing of the store and the index each time it is read.
 */
namespace Vallavan.Index;

using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

/// <summary>The outcome of a workspace load: index, backing store, on-disk path, scan, nonfatal errors.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceLoadResult : IEquatable<WorkspaceLoadResult>, IStructuralEquatable
{
	/// <summary>
	/// DynamicDependency keeps all fields and properties of this type from being trimmed, which
	/// reflection over it, such as the %+A printing in ToString, relies on. The constructor stores
	/// its arguments as given, without checks.
	/// </summary>
	[DynamicDependency(
		DynamicallyAccessedMemberTypes.PublicFields
			| DynamicallyAccessedMemberTypes.NonPublicFields
			| DynamicallyAccessedMemberTypes.PublicProperties
			| DynamicallyAccessedMemberTypes.NonPublicProperties,
		typeof(WorkspaceLoadResult))]
	public WorkspaceLoadResult(
		WorkspaceSymbolIndex index,
		ObjectStore store,
		ObjectStorePath path,
		ScanResult scan,
		ImmutableArray<LoadError> errors
	)
	{
		Index = index;
		Store = store;
		Path = path;
		Scan = scan;
		Errors = errors;
	}

	/// <summary>The symbol index.</summary>
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public WorkspaceSymbolIndex Index { get; }

	/// <summary>The decoded object store backing ranges and Byte-Index attribution.</summary>
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public ObjectStore Store { get; }

	/// <summary>The on-disk location the objects were sourced from or persisted to.</summary>
	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public ObjectStorePath Path { get; }

	/// <summary>The directory scan that fed the snapshot.</summary>
	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public ScanResult Scan { get; }

	/// <summary>Per-object nonfatal load errors.</summary>
	[CompilationMapping(SourceConstructFlags.Field, 4)]
	public ImmutableArray<LoadError> Errors { get; }

	/// <summary>An <see cref="ObjectIndexStore" /> bundling this result's store + symbol index for source-range resolution.</summary>
	public ObjectIndexStore IndexStore => new(Store, Index);

	/// <summary>
	/// Uses F# structured formatting with %+A, which prints the record with its field names.
	/// </summary>
	public override string ToString() =>
		ExtraTopLevelOperators
			.PrintFormatToString<FSharpFunc<WorkspaceLoadResult, string>>(
				new PrintfFormat<FSharpFunc<WorkspaceLoadResult, string>, Unit, string, string, WorkspaceLoadResult>("%+A"))
			.Invoke(this);

	public int GetHashCode(IEqualityComparer comp)
	{
		const int goldenRatio = -1640531527;
		int hash = 0;
		// Each step computes hash = constant + fieldHash + (hash << 6) + (hash >> 2). Because hash
		// starts at 0, this first step reduces to constant + hash(Errors). Reordering the steps
		// changes every resulting hash value.
		hash = goldenRatio + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Errors) + ((hash << 6) + (hash >> 2)));
		hash = goldenRatio + (Scan.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = goldenRatio + (Path.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = goldenRatio + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Store) + ((hash << 6) + (hash >> 2)));
		hash = goldenRatio + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Index) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	/// <summary>
	/// Delegates with F#'s generic equality comparer so the result agrees with the comparer-taking
	/// overload under default equality.
	/// </summary>
	public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	/// <summary>
	/// A null argument returns false. Each field is otherwise compared with the supplied comparer,
	/// in declaration order.
	/// </summary>
	public bool Equals(WorkspaceLoadResult obj, IEqualityComparer comp)
	{
		if (obj is null)
		{
			return false;
		}

		return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Index, obj.Index)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Store, obj.Store)
			&& Path.Equals((object)obj.Path, comp)
			&& Scan.Equals(obj.Scan, comp)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Errors, obj.Errors);
	}

	/// <summary>
	/// An argument that is not a WorkspaceLoadResult, including null, yields false.
	/// </summary>
	public bool Equals(object obj, IEqualityComparer comp) =>
		obj is WorkspaceLoadResult other && Equals(other, comp);

	public bool Equals(WorkspaceLoadResult obj)
	{
		if (obj is null)
		{
			return false;
		}

		// The ER intrinsics use F#'s equivalence-relation semantics, under which NaN equals NaN,
		// unlike the comparer-based overload.
		return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Index, obj.Index)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Store, obj.Store)
			&& Path.Equals(obj.Path)
			&& Scan.Equals(obj.Scan)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Errors, obj.Errors);
	}

	/// <summary>
	/// Routes to the typed Equals, so hashing and equality follow the same default semantics.
	/// </summary>
	public override bool Equals(object obj) =>
		obj is WorkspaceLoadResult other && Equals(other);
}

/*
 * Splits a path into the alias it was written with, the path that alias stands for, the subpath
 * after the alias, and the full unaliased path, and rebuilds the aliased form on request.
 * Equality, hashing and ordering all use these four strings with ordinal string semantics.
 * Instances can therefore act as keys in hashed and sorted collections.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class PathAliasAnalysis : IEquatable<PathAliasAnalysis>, IStructuralEquatable, IComparable<PathAliasAnalysis>, IComparable, IStructuralComparable
{
	/// <summary>
	/// The field order matches the CompilationMapping indexes 0 to 3, and CompareTo ranks the
	/// fields in this order.
	/// </summary>
	internal string unaliasedPath;
	internal string aliasTargetPath;
	internal string aliasName;
	internal string subpathPart;

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string UnaliasedPath => unaliasedPath;
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string AliasCorrespondsToPath => aliasTargetPath;
	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public string Alias => aliasName;
	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public string Subpath => subpathPart;

	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PathAliasAnalysis))]
	public PathAliasAnalysis(string unaliasedPath, string aliasCorrespondsToPath, string alias, string subpath)
	{
		this.unaliasedPath = unaliasedPath;
		aliasTargetPath = aliasCorrespondsToPath;
		aliasName = alias;
		subpathPart = subpath;
	}

	/// <summary>
	/// A separator is inserted only when the subpath lacks one, so the alias "~" with "docs" and
	/// the alias "~" with "/docs" both give "~/docs" on a system whose separator is '/'.
	/// </summary>
	public string AliasedPath
	{
		get
		{
			if (subpathPart.StartsWith(Path.DirectorySeparatorChar) || subpathPart.StartsWith(Path.AltDirectorySeparatorChar))
				return string.Concat(aliasName, subpathPart);
			return $"{aliasName}{Path.DirectorySeparatorChar}{subpathPart}";
		}
	}

	public override string ToString()
	{
		// "%+A" prints the record structurally with its field names and values.
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PathAliasAnalysis, string>>(
			new PrintfFormat<FSharpFunc<PathAliasAnalysis, string>, Unit, string, string, PathAliasAnalysis>("%+A")).Invoke(this);
	}

	/// <summary>
	/// A null argument sorts before any instance. Otherwise the first field that differs by ordinal
	/// comparison decides the result.
	/// </summary>
	public int CompareTo(PathAliasAnalysis obj)
	{
		if (obj == null)
			return 1;
		int result = string.CompareOrdinal(unaliasedPath, obj.unaliasedPath);
		if (result != 0)
			return result;
		result = string.CompareOrdinal(aliasTargetPath, obj.aliasTargetPath);
		if (result != 0)
			return result;
		result = string.CompareOrdinal(aliasName, obj.aliasName);
		if (result != 0)
			return result;
		return string.CompareOrdinal(subpathPart, obj.subpathPart);
	}

	/// <summary>
	/// A null argument passes through the cast and yields 1, and any other type throws
	/// InvalidCastException.
	/// </summary>
	public int CompareTo(object obj)
	{
		return CompareTo((PathAliasAnalysis)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		return CompareTo((PathAliasAnalysis)obj);
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		// Fields are folded in reverse declaration order, and null strings count as 0.
		int hash = 0;
		hash = CombineHash(hash, subpathPart);
		hash = CombineHash(hash, aliasName);
		hash = CombineHash(hash, aliasTargetPath);
		hash = CombineHash(hash, unaliasedPath);
		return hash;
	}

	private static int CombineHash(int hash, string value)
	{
		int valueHash = value == null ? 0 : value.GetHashCode();
		return -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
	}

	public override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(PathAliasAnalysis obj, IEqualityComparer comp)
	{
		return Equals(obj);
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		return obj is PathAliasAnalysis other && Equals(other, comp);
	}

	public bool Equals(PathAliasAnalysis obj)
	{
		return obj != null
			&& string.Equals(unaliasedPath, obj.unaliasedPath)
			&& string.Equals(aliasTargetPath, obj.aliasTargetPath)
			&& string.Equals(aliasName, obj.aliasName)
			&& string.Equals(subpathPart, obj.subpathPart);
	}

	public override bool Equals(object obj)
	{
		return obj is PathAliasAnalysis other && Equals(other);
	}
}

/*
 * Holds the identity of a file provider: its type, descriptor, address, path comparison mode,
 * optional root directory and context path, and the provider infos it is composed of. Equality
 * compares each of these fields, including the composition list, by F# generic equality, while the
 * overloads that take a comparer hand the work to FileProviderInfoComparer. Append writes the
 * descriptor and then each composed provider recursively, between Start and Stop.
 */
using FileProviderHelpers = FileSystemHelpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.FileSystem;

/// Holds the information about the file provider
/// <param name="type">File provider type</param>
/// <param name="descriptor">File provider descriptor</param>
/// <param name="address">File provider address</param>
/// <param name="root">Root directory</param>
/// <param name="comparison">Path comparison mode</param>
[Serializable]
[DebuggerDisplay("{Descriptor}")]
public sealed class FileProviderInfo(
	Type type,
	string descriptor,
	Uri address,
	PathComparison comparison,
	FSharpOption<DirectoryInfo> root,
	FSharpOption<FilePath> contextPath,
	FSharpList<FileProviderInfo> composition)
	: IEquatable<FileProviderInfo>, IStructuralEquatable
{
	/// <summary>
	/// Backing fields initialised from the primary constructor parameters; the public properties
	/// below return them.
	/// </summary>
	internal Type ProviderType = type;
	internal string DescriptorText = descriptor;
	internal Uri AddressUri = address;
	internal PathComparison ComparisonMode = comparison;
	internal FSharpOption<DirectoryInfo> RootDirectory = root;
	internal FSharpOption<FilePath> ContextFilePath = contextPath;
	internal FSharpList<FileProviderInfo> CompositionChain = composition;

	public int GetHashCode(IEqualityComparer comp) => this is null ? 0 : FileProviderHelpers.FileProviderInfoComparer.HashFileProviderInfo(comp, this, null);
	public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	public bool Equals(FileProviderInfo obj, IEqualityComparer comp) => this is null ? obj is null : FileProviderHelpers.FileProviderInfoComparer.EqualFileProviderInfos(this, obj, comp, null);
	public bool Equals(object obj, IEqualityComparer comp) => obj is FileProviderInfo info && this.Equals(info, comp);

	/// <summary>
	/// Compares the descriptor with ordinal string equality and the other fields with F#
	/// equality-relation semantics; a null argument yields false.
	/// </summary>
	public bool Equals(FileProviderInfo obj) =>
		obj is not null
		&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.ProviderType, obj.ProviderType)
		&& string.Equals(this.DescriptorText, obj.DescriptorText)
		&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.AddressUri, obj.AddressUri)
		&& this.ComparisonMode.Equals(obj.ComparisonMode)
		&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.RootDirectory, obj.RootDirectory)
		&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.ContextFilePath, obj.ContextFilePath)
		&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.CompositionChain, obj.CompositionChain);

	public override bool Equals(object obj) => obj is FileProviderInfo info && this.Equals(info);

	/// Gets the file provider type
	public Type Type => this.ProviderType;

	/// Gets the file provider descriptor
	public string Descriptor => this.DescriptorText;

	/// Gets the file provider address
	public Uri Address => this.AddressUri;

	/// Gets the path comparison mode
	public PathComparison Comparison => this.ComparisonMode;

	/// <summary>
	/// At runtime an F# None option is null, so test it with the option API rather than a plain
	/// null check.
	/// </summary>
	public FSharpOption<DirectoryInfo> Root => this.RootDirectory;
	public FSharpOption<FilePath> ContextPath => this.ContextFilePath;
	public FSharpList<FileProviderInfo> Composition => this.CompositionChain;
	public void Append(PrettyTextBuilder builder)
	{
		builder.Start(this.Descriptor);

		// Walks the F# list node by node. The empty list's TailOrNull is null, so for a
		// composition [a; b] the loop visits a, then b, then stops at the empty node.
		for (var n = this.Composition; n.TailOrNull is { } t; n = t)
		{
			var info = n.HeadOrDefault;
			info.Append(builder);
		}

		// Closes the group that Start opened, after every nested provider has appended its own
		// group.
		builder.Stop();
	}
}

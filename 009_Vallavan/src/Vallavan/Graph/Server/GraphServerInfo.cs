using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph.Server;

/// <summary>
/// Information about a server instance: its remote URL (not IP address) and the corresponding dataset.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class GraphServerInfo : IEquatable<GraphServerInfo>, IStructuralEquatable
{
    /// <summary>
    /// Equality and hashing both use this field and datasetLabel.
    /// </summary>
    internal Uri rootUri;

    internal string datasetLabel;

    /// <summary>
    /// The server's root URI, i.e. scheme, host and port, e.g. <c>http://localhost:5555</c>.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Uri ServerRootUri => rootUri;

    /// <summary>
    /// The dataset name, relative to the server root uri.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string DatasetName => datasetLabel;

    /// <summary>
    /// Keeps the fields and properties available to reflection-based code such as the %+A
    /// formatting in ToString.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(GraphServerInfo)
    )]
    public GraphServerInfo(Uri serverRootUri, string datasetName)
    {
        rootUri = serverRootUri;
        datasetLabel = datasetName;
    }

    /// <inheritdoc />
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GraphServerInfo, string>>(new PrintfFormat<FSharpFunc<GraphServerInfo, string>, Unit, string, string, GraphServerInfo>("%+A")).Invoke(this);

    /// <summary>
    /// Mixes the dataset hash first and the root URI hash second, so the result depends on that
    /// order. A null dataset name contributes 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var hash = 0;
        hash = -1640531527 + ((datasetLabel == null ? 0 : datasetLabel.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, rootUri) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses the generic F# equality comparer, so it agrees with Equals(object).
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The dataset name is always compared with ordinal string equality. Only the root URI
    /// comparison goes through comp.
    /// </summary>
    public bool Equals(GraphServerInfo obj, IEqualityComparer comp)
    {
        return obj != null
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, rootUri, obj.rootUri)
            && string.Equals(datasetLabel, obj.datasetLabel);
    }

    /// <summary>
    /// Anything that is not a GraphServerInfo, including null, compares unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is GraphServerInfo other && Equals(other, comp);
    }

    /// <summary>
    /// Uri highlighting the dataset; consists of the <see cref="ServerRootUri"/> and <see cref="DatasetName"/>.
    /// </summary>
    public Uri DatasetUri => new Uri(this.ServerRootUri, this.DatasetName);

    /// <summary>
    /// Resolves the URI for the given relative URI against the server URI.
    /// </summary>
    /// <param name="relativeUri">the URI to resolve, relative to the server URI.</param>
    public Uri ResolveResource(string relativeUri) => new(this.ServerRootUri, Path.Combine(this.DatasetName, relativeUri));

    /// <summary>
    /// Uses ER equality for the root URI, while the comparer overload defers to comp.
    /// </summary>
    public bool Equals(GraphServerInfo obj)
    {
        return obj != null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(rootUri, obj.rootUri)
            && string.Equals(datasetLabel, obj.datasetLabel);
    }

    public override bool Equals(object obj)
    {
        return obj is GraphServerInfo other && Equals(other);
    }
}

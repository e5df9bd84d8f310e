/*
 * Holds the file path a symbol index dump goes to, as a value with ordinal equality, a matching
 * hash and a record-style ToString.
 */
using System;

namespace Vallavan.Index;

/// <summary>Where a text dump of the symbol index is written.</summary>
[Serializable]
public sealed class WorkspaceSymbolIndexDumpInfo : IEquatable<WorkspaceSymbolIndexDumpInfo>
{
    internal readonly string filePath;

    public WorkspaceSymbolIndexDumpInfo(string filePath)
    {
        this.filePath = filePath;
    }

    public string FilePath => filePath;

    /// <summary>
    /// The comparison is case-sensitive and culture-free. Two instances with null paths are equal,
    /// and a null other is never equal.
    /// </summary>
    public bool Equals(WorkspaceSymbolIndexDumpInfo other) => other is not null && string.Equals(filePath, other.filePath, StringComparison.Ordinal);
    public override bool Equals(object obj) => obj is WorkspaceSymbolIndexDumpInfo i && Equals(i);
    public override int GetHashCode() => filePath is null ? 0 : filePath.GetHashCode();
    public override string ToString() => $"{{ filePath = \"{filePath}\" }}";
}

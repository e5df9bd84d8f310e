/*
 * Pairs a title with a ProgressIndex as one immutable progress report that is compared by value.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// One progress report: a title saying what is being done and how far it has come.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ProgressInfo : IEquatable<ProgressInfo>
{
    internal readonly string title;
    internal readonly ProgressIndex progress;

    public ProgressInfo(string title, ProgressIndex progress)
    {
        this.title = title;
        this.progress = progress;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Title => title;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ProgressIndex Progress => progress;

    /// <summary>
    /// Titles are compared ordinally and case-sensitively, and a null title equals only another
    /// null title.
    /// </summary>
    public bool Equals(ProgressInfo other) =>
        other is not null && string.Equals(title, other.title) && progress.Equals(other.progress);

    public override bool Equals(object obj) => obj is ProgressInfo other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(title, progress);

    /// <summary>
    /// Prints like "Copying (3 of 10)". ProgressIndex.ToString leaves out the " of n" part while
    /// the total is unknown.
    /// </summary>
    public override string ToString() => $"{title} ({progress})";
}

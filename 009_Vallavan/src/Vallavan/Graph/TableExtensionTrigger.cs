/*
 * Represents one of eight table trigger cases as an integer tag, with one shared instance per case
 * and equality by tag alone. Before and After cases alternate: each even tag is a Before trigger
 * and the next odd tag is its After partner.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

/// <summary>
/// The Before/After trigger pairs of a table extension, one pair per table manipulation.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class TableExtensionTrigger : IEquatable<TableExtensionTrigger>
{
    /// <summary>
    /// Tag values run from 0 to 7, and Tag returns them, so callers can switch on these constants.
    /// </summary>
    public static class Tags
    {
        public const int OnBeforeInsert = 0;
        public const int OnAfterInsert = 1;
        public const int OnBeforeModify = 2;
        public const int OnAfterModify = 3;
        public const int OnBeforeDelete = 4;
        public const int OnAfterDelete = 5;
        public const int OnBeforeRename = 6;
        public const int OnAfterRename = 7;
    }

    internal readonly int _tag;

    /// <summary>
    /// The constructor is internal, so outside code gets only the eight static instances; the tag
    /// is stored without a range check.
    /// </summary>
    internal TableExtensionTrigger(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// Each case is made once, so the same case read from these properties is always the same
    /// object.
    /// </summary>
    public static TableExtensionTrigger OnBeforeInsert { get; } = new TableExtensionTrigger(Tags.OnBeforeInsert);
    public static TableExtensionTrigger OnAfterInsert { get; } = new TableExtensionTrigger(Tags.OnAfterInsert);
    public static TableExtensionTrigger OnBeforeModify { get; } = new TableExtensionTrigger(Tags.OnBeforeModify);
    public static TableExtensionTrigger OnAfterModify { get; } = new TableExtensionTrigger(Tags.OnAfterModify);
    public static TableExtensionTrigger OnBeforeDelete { get; } = new TableExtensionTrigger(Tags.OnBeforeDelete);
    public static TableExtensionTrigger OnAfterDelete { get; } = new TableExtensionTrigger(Tags.OnAfterDelete);
    public static TableExtensionTrigger OnBeforeRename { get; } = new TableExtensionTrigger(Tags.OnBeforeRename);
    public static TableExtensionTrigger OnAfterRename { get; } = new TableExtensionTrigger(Tags.OnAfterRename);

    public int Tag => _tag;

    /// <summary>
    /// Two triggers are equal when their tags match, and null gives false. For example, two
    /// OnAfterModify values both have tag 3.
    /// </summary>
    public bool Equals(TableExtensionTrigger obj) => obj is not null && obj._tag == _tag;
    /// <summary>
    /// Any object that is not a trigger becomes null through "as", so it compares unequal.
    /// </summary>
    public override bool Equals(object obj) => Equals(obj as TableExtensionTrigger);
    /// <summary>
    /// The hash is the tag itself, which keeps it in step with equality.
    /// </summary>
    public override int GetHashCode() => _tag;
}

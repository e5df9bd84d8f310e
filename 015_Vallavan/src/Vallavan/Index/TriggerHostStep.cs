/*
 * Represents one step as a closed set of three cases selected by an integer tag. Named and
 * DataItem carry values and are built through the New factories, while Unaddressable has no fields
 * and exists once as a shared instance. Equality checks the tag before any case fields, and
 * hashing combines the same fields, so steps can serve as dictionary keys.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// One step of the path from an object down to the member that hosts a trigger: a named member of
/// a given kind, a report data item (by its declared name, else its table), or a host that has no
/// address of its own.
/// </summary>
[Serializable]
public abstract class TriggerHostStep : IEquatable<TriggerHostStep>
{
    public static class Tags
    {
        public const int Named = 0;
        public const int DataItem = 1;
        public const int Unaddressable = 2;
    }

    internal readonly int _tag;

    /// <summary>
    /// Internal, so cases are made only inside the assembly; each sets the tag that the Is
    /// properties and equality read.
    /// </summary>
    internal TriggerHostStep(int tag)
    {
        _tag = tag;
    }

    public int Tag => _tag;
    public bool IsNamed => _tag == Tags.Named;
    public bool IsDataItem => _tag == Tags.DataItem;
    public bool IsUnaddressable => _tag == Tags.Unaddressable;

    public static TriggerHostStep NewNamed(PrismPathStepKind kind, string value) => new Named(kind, value);
    public static TriggerHostStep NewDataItem(FSharpOption<string> declaredName, ObjectReference table) => new DataItem(declaredName, table);

    /// <summary>
    /// Every Unaddressable step is this one object.
    /// </summary>
    internal static readonly TriggerHostStep _unique_Unaddressable = new _Unaddressable();
    public static TriggerHostStep Unaddressable => _unique_Unaddressable;

    public sealed class Named : TriggerHostStep
    {
        internal readonly PrismPathStepKind kind;
        internal readonly string value;

        internal Named(PrismPathStepKind kind, string value) : base(Tags.Named)
        {
            this.kind = kind;
            this.value = value;
        }

        public PrismPathStepKind Kind => kind;
        public string Value => value;
    }

    public sealed class DataItem : TriggerHostStep
    {
        internal readonly FSharpOption<string> declaredName;
        internal readonly ObjectReference table;

        internal DataItem(FSharpOption<string> declaredName, ObjectReference table) : base(Tags.DataItem)
        {
            this.declaredName = declaredName;
            this.table = table;
        }

        public FSharpOption<string> DeclaredName => declaredName;
        public ObjectReference Table => table;
    }

    internal sealed class _Unaddressable : TriggerHostStep
    {
        internal _Unaddressable() : base(Tags.Unaddressable)
        {
        }
    }

    /// <summary>
    /// Unequal tags end the test before the switch; with equal tags the last arm is reached by two
    /// Unaddressable steps, which have nothing else to compare. Names compare ordinally, so "Sales"
    /// and "sales" differ; the static Equals on declared names treats two absent names (both null)
    /// as equal.
    /// </summary>
    public bool Equals(TriggerHostStep other) =>
        other is not null && _tag == other._tag && (this, other) switch
        {
            (Named a, Named b) => a.kind == b.kind && string.Equals(a.value, b.value, StringComparison.Ordinal),
            (DataItem a, DataItem b) => Equals(a.declaredName, b.declaredName) && Equals(a.table, b.table),
            _ => true,
        };

    public override bool Equals(object obj) => obj is TriggerHostStep s && Equals(s);

    public override int GetHashCode() => this switch
    {
        Named n => HashCode.Combine(_tag, n.kind, n.value),
        DataItem d => HashCode.Combine(_tag, d.declaredName, d.table),
        _ => _tag,
    };

    /// <summary>
    /// An absent declared name prints as empty, giving for example DataItem(, table).
    /// </summary>
    public override string ToString() => this switch
    {
        Named n => $"Named({n.kind}, {n.value})",
        DataItem d => $"DataItem({(d.declaredName is null ? "" : d.declaredName.Value)}, {d.table})",
        _ => "Unaddressable",
    };
}

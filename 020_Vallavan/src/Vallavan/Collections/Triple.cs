using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Collections;

/// <summary>
///     Represents a triple of nodes, with one property that connects the source to the target.
///     <br/>
///     `{Node}` refers to the language of nodes, here.
///     `{Prop}` refers to the language of relations, here.
///     <br/>
///     `{Node}` has no constraint.
///     `{Prop}` can be anything.
///     <br/>
///     In principle, both `{Node}` and `{Prop}` could be a heterogeneous types.
/// </summary>
/// <param name="Subject">the node where this relation starts</param>
/// <param name="Property">the type of relation/property/edge</param>
/// <param name="Object">the node to which the relation ends.</param>
[Serializable()]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Triple<Node, Prop>
{
    /// <summary>
    /// Fields are internal and set only in the constructor, so a triple does not change after it is
    /// built.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Node subject;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Prop property;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Node @object;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Node Subject
    {
        [DebuggerNonUserCode]
        get {return subject;}
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Prop Property
    {
        [DebuggerNonUserCode]
        get {return property;}
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Node Object
    {
        [DebuggerNonUserCode]
        get {return @object;}
    }

    public Triple(Node subject, Prop property, Node @object)
    {
        this.subject = subject;
        this.property = property;
        this.@object = @object;
    }

    /// <summary>
    /// The %+A format prints the record with its field names, including non-public members.
    /// </summary>
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Triple<Node, Prop>, string>>
            (new PrintfFormat<FSharpFunc<Triple<Node, Prop>, string>, Unit, string, string, Triple<Node, Prop>>("%+A")).Invoke(this);

    /// <summary>
    /// Only the two nodes pass through the selector; the property is carried over unchanged.
    /// </summary>
    public Triple<Node, Prop> MapNodes(FSharpFunc<Node, Node> selector) => new Triple<Node, Prop>(selector.Invoke(this.subject), this.property, selector.Invoke(this.@object));
}

/*
 * Immutable record of a subject node, a property and an object node, the shape of one labelled
 * edge. The fields are set once in the constructor and read through the getters. MapNodes rebuilds
 * the triple with both nodes transformed and the property kept.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Graph;

/// <summary>
/// There is no Equals override here, so two triples compare by reference from C#.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Triple<Node, Prop>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Node subjectNode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Prop propertyValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Node objectNode;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Node Subject
    {
        [DebuggerNonUserCode]
        get
        {
            return subjectNode;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Prop Property
    {
        [DebuggerNonUserCode]
        get
        {
            return propertyValue;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Node Object
    {
        [DebuggerNonUserCode]
        get
        {
            return objectNode;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Triple<, >))]
    public Triple(Node subject, Prop property, Node @object)
    {
        subjectNode = subject;
        propertyValue = property;
        objectNode = @object;
    }

    /// <summary>
    /// Formats the whole record with the F# %+A structured format.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Triple<Node, Prop>, string>, Unit, string, string, Triple<Node, Prop>>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Calls selector on the subject first, then on the object, and passes the property through
    /// unchanged. With x =&gt; x + 1, the triple (1, p, 2) becomes a new triple (2, p, 3), and the
    /// original stays as it was.
    /// </summary>
    public Triple<Node, Prop> MapNodes(FSharpFunc<Node, Node> selector)
    {
        return new Triple<Node, Prop>(selector.Invoke(subjectNode), propertyValue, selector.Invoke(objectNode));
    }
}

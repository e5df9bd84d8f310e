/*
 * Struct counterpart of Triple: it holds the same subject, property and object fields in a value
 * type and has no MapNodes. The getters are readonly, so reading them through a readonly reference
 * needs no defensive copy. Equality and hashing for collections of these come from
 * ValueTripleEqualityComparer, which reads the internal fields directly.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Graph;

[Serializable]
[Struct]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public struct ValueTriple<Node, Prop>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Node subjectNode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Prop propertyValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Node objectNode;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public readonly Node Subject
    {
        [DebuggerNonUserCode]
        get
        {
            return subjectNode;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public readonly Prop Property
    {
        [DebuggerNonUserCode]
        get
        {
            return propertyValue;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public readonly Node Object
    {
        [DebuggerNonUserCode]
        get
        {
            return objectNode;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ValueTriple<, >))]
    public ValueTriple(Node subject, Prop property, Node @object)
    {
        subjectNode = subject;
        propertyValue = property;
        objectNode = @object;
    }

    /// <summary>
    /// Formats the whole record with the F# %+A format, as Triple does.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ValueTriple<Node, Prop>, string>, Unit, string, string, ValueTriple<Node, Prop>>("%+A")).Invoke(this);
    }
}

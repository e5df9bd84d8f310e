/*
 * Represents a syntax node as an immutable pair of a long id and a SyntaxKind. Ordering, equality
 * and hashing all use both fields: order is by id first and then by kind, and two nodes are equal
 * only when both match.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

/// <summary>
/// This type defines structural equality members (see <see cref="T:System.IEquatable`1" />, <see cref="T:System.Collections.IStructuralEquatable" />).
/// </summary>
[Serializable]
[DebuggerDisplay("{Id}: {Kind}")]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public readonly struct SyntaxNode : IEquatable<SyntaxNode>, IStructuralEquatable, IComparable<SyntaxNode>, IComparable, IStructuralComparable
{
    internal readonly long nodeId;

    internal readonly SyntaxKind nodeKind;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public long Id
    {
        [DebuggerNonUserCode]
        get
        {
            return nodeId;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public SyntaxKind Kind
    {
        [DebuggerNonUserCode]
        get
        {
            return nodeKind;
        }
    }

    public int CompareTo(SyntaxNode obj)
    {
        int num = 0;
        long num2 = nodeId;
        long num3 = obj.nodeId;
        // (a > b) - (a < b) yields -1, 0 or 1 without subtracting the longs, which avoids
        // overflow. For example, ids 7 and 3 give 1 - 0 = 1.
        num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        // Kind is compared only when the ids tie.
        SyntaxKind syntaxKind = nodeKind;
        SyntaxKind syntaxKind2 = obj.nodeKind;
        return ((syntaxKind > syntaxKind2) ? 1 : 0) - ((syntaxKind < syntaxKind2) ? 1 : 0);
    }

    public int CompareTo(object obj)
    {
        // Unboxing throws when obj is not a SyntaxNode, and a null obj also throws.
        return CompareTo((SyntaxNode)obj);
    }

    /// <summary>
    /// comp is not used, so the order matches CompareTo(SyntaxNode).
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        SyntaxNode obj2 = (SyntaxNode)obj;
        int num = 0;
        long num2 = nodeId;
        long num3 = obj2.nodeId;
        num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
        if (num < 0)
        {
            return num;
        }
        if (num > 0)
        {
            return num;
        }
        SyntaxKind syntaxKind = nodeKind;
        SyntaxKind syntaxKind2 = obj2.nodeKind;
        return ((syntaxKind > syntaxKind2) ? 1 : 0) - ((syntaxKind < syntaxKind2) ? 1 : 0);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // The kind is mixed in first, then the id is folded to 32 bits by XOR-ing its high and low
        // halves. For example, id 4294967298 gives 1 ^ 2 = 3 after the cast.
        num = -1640531527 + ((int)nodeKind + ((num << 6) + (num >> 2)));
        long num2 = nodeId;
        int num3 = (int)(num2 ^ (num2 >> 32));
        num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// comp is not used; equality needs both fields to match, which agrees with CompareTo returning
    /// 0.
    /// </summary>
    public bool Equals(SyntaxNode obj, IEqualityComparer comp)
    {
        return (nodeId == obj.nodeId) && (nodeKind == obj.nodeKind);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (!(obj is SyntaxNode obj2))
        {
            return false;
        }
        return Equals(obj2, comp);
    }

    public SyntaxNode(long id, SyntaxKind kind)
    {
        nodeId = id;
        nodeKind = kind;
    }

    public override string ToString()
    {
        // Produces text such as "Id = 5; Kind = …", with the two %P() holes filled from the
        // captured id and kind.
        return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<long, SyntaxKind>>("Id = %P(); Kind = %P()", new object[] { nodeId, nodeKind }, null));
    }

    public bool Equals(SyntaxNode obj)
    {
        return (nodeId == obj.nodeId) && (nodeKind == obj.nodeKind);
    }

    public override bool Equals(object obj)
    {
        if (!(obj is SyntaxNode obj2))
        {
            return false;
        }
        return Equals(obj2);
    }
}

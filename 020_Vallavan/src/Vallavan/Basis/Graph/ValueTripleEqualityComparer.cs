/*
 * Compares ValueTriple values field by field through two pluggable comparers: nodeEq for the
 * subject and object, and propEq for the property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Graph;

[Sealed]
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class ValueTripleEqualityComparer<Node, Prop> : EqualityComparer<ValueTriple<Node, Prop>>
{
    internal IEqualityComparer<Prop> propEq;

    internal IEqualityComparer<Node> nodeEq;

    /// <summary>
    /// Checks the subject, then the property, then the object, and stops at the first mismatch.
    /// </summary>
    public override bool Equals(ValueTriple<Node, Prop> node1, ValueTriple<Node, Prop> node2)
    {
        return nodeEq.Equals(node1.subjectNode, node2.subjectNode) && propEq.Equals(node1.propertyValue, node2.propertyValue) && nodeEq.Equals(node1.objectNode, node2.objectNode);
    }

    /// <summary>
    /// Hashes the same three fields with the same comparers, so triples that are equal get equal
    /// hashes. HashCode.Combine is seeded per process, so these values differ between runs.
    /// </summary>
    public override int GetHashCode(ValueTriple<Node, Prop> node)
    {
        return HashCode.Combine(nodeEq.GetHashCode(node.subjectNode), propEq.GetHashCode(node.propertyValue), nodeEq.GetHashCode(node.objectNode));
    }
}

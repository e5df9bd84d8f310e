/*
 * Equality comparers for object references that look through the index. Each comparer resolves
 * both operands to their indexed form and hands the results to an inner comparer. Null equals only
 * null, and a null operand is never resolved.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;

// Equality that agrees with the GetHashCode of each comparer: both sides are resolved through the
// index the same way before the inner comparer sees them.

public sealed partial class SymbolicQualifiedObjectReferenceEqualityComparer
{
    /// <summary>
    /// FSharpOption None is null, so when TryExactlyOneNameReference finds no single match, the
    /// input reference comes back unchanged.
    /// </summary>
    internal QualifiedObjectReference Resolve(QualifiedObjectReference qoref)
    {
        FSharpOption<QualifiedObjectReference> reference = symbols.TryExactlyOneNameReference(qoref);
        return reference != null ? reference.Value : qoref;
    }

    public override bool Equals(QualifiedObjectReference x, QualifiedObjectReference y)
    {
        // Two nulls are equal, and one null against a value is unequal; Resolve never sees null.
        if (x is null || y is null) return x is null && y is null;
        return qorefComparer.Equals(Resolve(x), Resolve(y));
    }
}

public sealed partial class IndexAwareObjectReferenceEqualityComparer
{
    /// <summary>
    /// Wraps the reference with no module (ValueNone), converts it with name bias, and keeps only
    /// the object part of the result.
    /// </summary>
    internal ObjectReference Resolve(ObjectReference oref) =>
        index.ConvertExactlyOneOrInput(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref), ReferenceBias.Name).Object;

    public override bool Equals(ObjectReference x, ObjectReference y)
    {
        if (x is null || y is null) return x is null && y is null;
        return orefComparer.Equals(Resolve(x), Resolve(y));
    }
}

public sealed partial class IndexAwareQualifiedObjectReferenceEqualityComparer
{
    internal QualifiedObjectReference Resolve(QualifiedObjectReference qoref)
    {
        // The module is passed as Some so the conversion can use it; the next line reads
        // converted.Module.Value, which needs the converted reference to still carry a module.
        QualifiableObjectReference converted = index.ConvertExactlyOneOrInput(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qoref.Module), qoref.Object), ReferenceBias.Name);
        return new QualifiedObjectReference(converted.Module.Value, converted.Object);
    }

    public override bool Equals(QualifiedObjectReference x, QualifiedObjectReference y)
    {
        if (x is null || y is null) return x is null && y is null;
        return qorefComparer.Equals(Resolve(x), Resolve(y));
    }
}

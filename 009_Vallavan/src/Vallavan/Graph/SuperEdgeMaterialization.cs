/*
 * Names how a super-edge is materialized, as a union with the single case GraphAsserted backed by
 * one shared instance. Because there is only one case, every comparison, equality test and hash
 * depends only on whether an operand is null. Any two instances are equal, hash to 0 and compare
 * as 0.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

#nullable disable

namespace Vallavan.Graph;

/// The materialization strategy for a super-edge.
[RequireQualifiedAccess]
public sealed class SuperEdgeMaterialization :
    IEquatable<SuperEdgeMaterialization>,
    IStructuralEquatable,
    IComparable<SuperEdgeMaterialization>,
    IComparable,
    IStructuralComparable
{

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SuperEdgeMaterialization))]
    internal SuperEdgeMaterialization() { }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    /// <summary>
    /// This is the instance that GraphAsserted returns. The internal constructor keeps outside code
    /// from making others, although equality does not rely on reference identity.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SuperEdgeMaterialization _unique_GraphAsserted = new SuperEdgeMaterialization();

    /// Assert the edge into the graph.
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static SuperEdgeMaterialization GraphAsserted => _unique_GraphAsserted;

    [SpecialName]
    internal object __DebugDisplay() { return PrintFormatToString(new PrintfFormat<FSharpFunc<SuperEdgeMaterialization, string>, Unit, string, string, SuperEdgeMaterialization>("%+0.8A")).Invoke(this); }

    public sealed override string ToString()
    {
        return "GraphAsserted";
    }


    public int CompareTo(SuperEdgeMaterialization obj) {
        // A null operand gets tag 0 and an instance gets tag 1, so comparing GraphAsserted with
        // null returns 1.
        var tagThis = this == null ? 0 : 1;
        var tagObj = obj == null ? 0 : 1;
        if (tagThis == tagObj) { return 0; } else {
            return tagThis - tagObj;
        }
    }

    /// <summary>
    /// The cast throws for an argument of another type. Null passes through and compares as
    /// described above.
    /// </summary>
    public int CompareTo(object obj) {
        return CompareTo((SuperEdgeMaterialization)obj);
    }

    public int CompareTo(object obj, IComparer comp) {
        var o = (SuperEdgeMaterialization)obj;
        var tagThis = this == null ? 0 : 1;
        var tagObj = o == null ? 0 : 1;
        if (tagThis == tagObj) { return 0; } else {
            return tagThis - tagObj;
        }
    }

    /// <summary>
    /// Both branches return 0, so every instance shares one hash, which is consistent with all
    /// instances being equal.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
        if (this is null) {
            return 0;
        } else {
            return 0;
        }
    }

    public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns true exactly when obj is also non-null, since any two instances are the same case.
    /// The comparer is not used.
    /// </summary>
    public bool Equals(SuperEdgeMaterialization obj, IEqualityComparer comp) {
        if (this is null) {
            return obj is null;
        } else {
            return !(obj is null);
        }
    }

    public sealed override bool Equals(object obj) {
        return obj is SuperEdgeMaterialization o && Equals(o);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
        // The as-cast maps an object of another type to null, which then compares unequal.
        var o = obj as SuperEdgeMaterialization;
        return this.Equals(o, comp);
    }

    public bool Equals(SuperEdgeMaterialization obj) {
        if (this is null) {
            return obj is null;
        } else {
            return !(obj is null);
        }
    }

}

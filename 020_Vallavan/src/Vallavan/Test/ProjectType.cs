/*
 * Represents a project kind with two cases, CsProj with tag 0 and FsProj with tag 1, each held in
 * a shared static instance. Equality, hashing and ordering all go through the integer tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Vallavan.Test;

/// <summary>
/// The kind of a project file.
/// </summary>
[Serializable()]
public sealed class ProjectType : IEquatable<ProjectType>, IStructuralEquatable, IComparable<ProjectType>, IComparable, IStructuralComparable
{
    internal readonly int tag;
    internal static readonly ProjectType csProj = new ProjectType(0);
    internal static readonly ProjectType fsProj = new ProjectType(1);

    internal ProjectType(int tag)
    {
        this.tag = tag;
    }

    public static ProjectType CsProj => csProj;

    public bool IsCsProj => Tag == 0;

    public static ProjectType FsProj => fsProj;

    public bool IsFsProj => Tag == 1;

    public int Tag => tag;

    /// <summary>
    /// Any tag other than 0 prints as FsProj.
    /// </summary>
    public override string ToString() => IsCsProj ? "CsProj" : "FsProj";

    public int CompareTo(ProjectType obj)
    {
        if (obj is null)
            return 1;
        // A null argument sorts lower. The tag difference sets the order, so CsProj compared with
        // FsProj gives 0 − 1 = −1.
        return tag == obj.tag ? 0 : tag - obj.tag;
    }

    /// <summary>
    /// An argument of any other type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ProjectType)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ProjectType)obj);

    public int GetHashCode(IEqualityComparer comp) => tag;

    public override int GetHashCode() => tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is ProjectType other && tag == other.tag;

    public bool Equals(ProjectType obj) => obj is not null && tag == obj.tag;

    public override bool Equals(object obj) => obj is ProjectType other && Equals(other);
}

/*
 * Names one of the four blocks of the translator pipeline and is the type argument of the options'
 * exception handler. Each block is a shared instance marked by an int tag from 0 to 3 in pipeline
 * order: load for syntax, translate syntax, load for name resolution, translate name resolution.
 * Equality, hashing and ordering look only at the tag. So an instance made with the internal
 * constructor and an existing tag equals the shared instance with that tag.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

[Serializable]
public sealed class WorkspaceCodeGraphTranslatorBlock : IEquatable<WorkspaceCodeGraphTranslatorBlock>, IStructuralEquatable, IComparable<WorkspaceCodeGraphTranslatorBlock>, IComparable, IStructuralComparable
{
    internal readonly int tag;

    /// <summary>
    /// The Is properties and ToString test the tag, not which object is used, so they work for any
    /// instance with the same tag.
    /// </summary>
    internal static readonly WorkspaceCodeGraphTranslatorBlock loadObjectForSyntax = new WorkspaceCodeGraphTranslatorBlock(0);
    internal static readonly WorkspaceCodeGraphTranslatorBlock translateObjectSyntax = new WorkspaceCodeGraphTranslatorBlock(1);
    internal static readonly WorkspaceCodeGraphTranslatorBlock loadObjectForNameResolution = new WorkspaceCodeGraphTranslatorBlock(2);
    internal static readonly WorkspaceCodeGraphTranslatorBlock translateObjectNameResolution = new WorkspaceCodeGraphTranslatorBlock(3);

    internal WorkspaceCodeGraphTranslatorBlock(int tag)
    {
        this.tag = tag;
    }

    public static WorkspaceCodeGraphTranslatorBlock LoadObjectForSyntax => loadObjectForSyntax;

    public bool IsLoadObjectForSyntax => Tag == 0;

    public static WorkspaceCodeGraphTranslatorBlock TranslateObjectSyntax => translateObjectSyntax;

    public bool IsTranslateObjectSyntax => Tag == 1;

    public static WorkspaceCodeGraphTranslatorBlock LoadObjectForNameResolution => loadObjectForNameResolution;

    public bool IsLoadObjectForNameResolution => Tag == 2;

    public static WorkspaceCodeGraphTranslatorBlock TranslateObjectNameResolution => translateObjectNameResolution;

    public bool IsTranslateObjectNameResolution => Tag == 3;

    public int Tag => tag;

    /// <summary>
    /// Any tag other than 0, 1 or 2 prints as TranslateObjectNameResolution, even one outside 0 to
    /// 3.
    /// </summary>
    public override string ToString() =>
        Tag switch { 0 => "LoadObjectForSyntax", 1 => "TranslateObjectSyntax", 2 => "LoadObjectForNameResolution", _ => "TranslateObjectNameResolution" };

    /// <summary>
    /// Instances order by the difference of their tags; comparing tag 1 with tag 3 gives -2. A null
    /// argument returns 1, so null sorts below every instance.
    /// </summary>
    public int CompareTo(WorkspaceCodeGraphTranslatorBlock obj)
    {
        if (obj is null)
        {
            return 1;
        }

        return tag == obj.tag ? 0 : tag - obj.tag;
    }

    /// <summary>
    /// A null argument reaches the typed overload and returns 1, and an argument of another type
    /// makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) =>
        CompareTo((WorkspaceCodeGraphTranslatorBlock)obj);

    /// <summary>
    /// The comparer argument is ignored, and the result is the same tag difference as the typed
    /// CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (WorkspaceCodeGraphTranslatorBlock)obj;
        if (other is null)
        {
            return 1;
        }

        return tag == other.tag ? 0 : tag - other.tag;
    }

    /// <summary>
    /// The hash is the tag itself, so the four shared blocks hash to 0 through 3 whatever comparer
    /// is passed.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => tag;

    public override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(WorkspaceCodeGraphTranslatorBlock obj, IEqualityComparer comp) =>
        obj is not null && tag == obj.tag;

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is WorkspaceCodeGraphTranslatorBlock other && Equals(other, comp);

    public bool Equals(WorkspaceCodeGraphTranslatorBlock obj) =>
        obj is not null && tag == obj.tag;

    public override bool Equals(object obj) =>
        obj is WorkspaceCodeGraphTranslatorBlock other && Equals(other);
}

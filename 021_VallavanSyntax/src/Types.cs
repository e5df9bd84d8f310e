/*
 * Defines two value types with structural equality and ordering, built on FSharp.Core option and
 * printf helpers. DataType is an immutable record of a name, a TypeId and a documentation string,
 * and its name is matched case-insensitively against fixed keywords to derive an ObjectType. That
 * ObjectType becomes an ObjectReference that points to an object either by qualified name or by
 * numeric id. Rimd is a four-case tagged value, one shared instance per case, whose equality,
 * hashing and ordering depend only on that tag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
namespace Vallavan.Syntax;
/// <summary>
/// Immutable record whose equality, hashing and ordering all use the three fields together, so two
/// instances that differ only in documentation are neither equal nor interchangeable as dictionary
/// keys.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
[DebuggerDisplay("{Name}: {TypeId}")]
[Serializable]
public sealed class DataType : IEquatable<DataType>, IStructuralEquatable, IComparable<DataType>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string name;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TypeId typeId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string documentation;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name
    {
        [DebuggerNonUserCode]
        get => name;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TypeId TypeId
    {
        [DebuggerNonUserCode]
        get => typeId;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Documentation
    {
        [DebuggerNonUserCode]
        get => documentation;
    }

    /// <summary>
    /// Stores the arguments as given without checks, so null strings can reach the comparison and
    /// hashing code, which accept them. DynamicDependency keeps the fields and properties when the
    /// assembly is trimmed.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataType))]
    public DataType(string name, TypeId typeId, string documentation)
    {
        this.name = name;
        this.typeId = typeId;
        this.documentation = documentation;
    }

    /// <summary>
    /// Uses F# structured formatting ("%+A"), which prints the record with its field names and
    /// values.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DataType, string>, Unit, string, string, DataType>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by name, then typeId, then documentation, and stops at the first key that differs; a
    /// null instance sorts before any non-null one.
    /// </summary>
    public int CompareTo(DataType obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                // Ordinal comparison, so case matters here even though TryObjectType ignores it:
                // "PAGE" sorts before "page" because 'P' (80) is less than 'p' (112).
                num = string.CompareOrdinal(name, obj.name);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2;
                TypeId typeId = this.typeId;
                TypeId typeId2 = obj.typeId;
                // Turns the two integer tests into -1, 0 or 1 without subtraction, so it cannot
                // overflow. With 5 vs 3, (true).CompareTo(false) gives 1; with 3 vs 5,
                // (false).CompareTo(true) gives -1; with equal values both are false, giving 0.
                num2 = ((int)typeId > (int)typeId2).CompareTo((int)typeId < (int)typeId2);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                // Reached only when name and typeId tie, so documentation settles the order.
                return string.CompareOrdinal(documentation, obj.documentation);
            }
            // Any non-null DataType sorts after a null argument.
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException for a non-DataType argument; a null argument passes
    /// through and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DataType)obj);

    /// <summary>
    /// Gives the same ordering as CompareTo(DataType); the comparer argument plays no part in the
    /// result.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        DataType dataType = (DataType)obj;
        if (this != null)
        {
            if (dataType != null)
            {
                int num = string.CompareOrdinal(name, dataType.name);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2;
                TypeId typeId = this.typeId;
                TypeId typeId2 = dataType.typeId;
                num2 = ((int)typeId > (int)typeId2).CompareTo((int)typeId < (int)typeId2);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                return string.CompareOrdinal(documentation, dataType.documentation);
            }
            return 1;
        }
        if (dataType != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Mixes the three fields in reverse declaration order: documentation, then typeId, then name.
    /// Each step adds a constant, the field's hash, and the running value shifted left by 6 and
    /// right by 2. A null string counts as 0. Integer overflow wraps silently because the
    /// arithmetic is unchecked.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            int num2 = -1640531527;
            string text = documentation;
            int num3;
            if (text == null)
            {
                num3 = 0;
            }
            else
            {
                num3 = text.GetHashCode();
            }
            // The running value is still 0 here, so after this step it is just the constant plus
            // the documentation hash.
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            // Folds in the TypeId as its integer value, so this enum needs no hashing call.
            num = -1640531527 + ((int)typeId + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            text = name;
            int num5;
            if (text == null)
            {
                num5 = 0;
            }
            else
            {
                num5 = text.GetHashCode();
            }
            // Name is folded in last, so swapping name and documentation values between two
            // records normally changes the hash.
            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }

    /// <summary>
    /// Delegates to the comparer-taking overload, so both hash paths agree, as Equals requires.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Field-by-field equality using ordinal, case-sensitive string comparison, matching the
    /// ordering in CompareTo.
    /// </summary>
    public bool Equals(DataType obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(name, obj.name))
                {
                    if (typeId == obj.typeId)
                    {
                        return string.Equals(documentation, obj.documentation);
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        // Only reachable if the instance is null, where equality holds only with a null argument.
        return !(obj != null);
    }

    /// <summary>
    /// Returns false for a non-DataType argument instead of throwing, unlike CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        DataType self = this;
        if (obj is DataType other)
        {
            return self.Equals(other, comp);
        }
        return false;
    }

    /// <summary>
    /// Returns the same string as Documentation.
    /// </summary>
    public string Link => documentation;

    /// <summary>
    /// Matches name against seven fixed keywords, ignoring case; for example "page" and "Page" both
    /// give ValueSome(ObjectType.Page). Any other name, including null, falls through to ValueNone.
    /// </summary>
    public FSharpValueOption<ObjectType> TryObjectType
    {
        get
        {
            string typeName = name;
            bool flag = string.Equals("DATABASE", typeName, StringComparison.OrdinalIgnoreCase);
            if (flag)
            {
                return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Database);
            }
            bool flag2 = string.Equals("PAGE", typeName, StringComparison.OrdinalIgnoreCase);
            if (flag2)
            {
                return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Page);
            }
            bool flag3 = string.Equals("REPORT", typeName, StringComparison.OrdinalIgnoreCase);
            if (flag3)
            {
                return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Report);
            }
            bool flag4 = string.Equals("CODEUNIT", typeName, StringComparison.OrdinalIgnoreCase);
            if (flag4)
            {
                return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Codeunit);
            }
            bool flag5 = string.Equals("XMLPORT", typeName, StringComparison.OrdinalIgnoreCase);
            if (flag5)
            {
                return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.XmlPort);
            }
            bool flag6 = string.Equals("QUERY", typeName, StringComparison.OrdinalIgnoreCase);
            if (flag6)
            {
                return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Query);
            }
            bool flag7 = string.Equals("ENUM", typeName, StringComparison.OrdinalIgnoreCase);
            if (flag7)
            {
                return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Enum);
            }
            return FSharpValueOption<ObjectType>.ValueNone;
        }
    }

    /// <summary>
    /// Builds a reference by qualified name only when the name maps to an ObjectType; otherwise it
    /// returns ValueNone and the name argument is ignored.
    /// </summary>
    public FSharpValueOption<ObjectReference> TryGetObjectNameReference(QualifiedName name)
    {
        FSharpValueOption<ObjectType> objectType = TryObjectType;
        // In FSharpValueOption, Tag 1 means ValueSome, so any other tag means the name did not map
        // to an object kind.
        if (objectType.Tag != 1)
        {
            return FSharpValueOption<ObjectReference>.ValueNone;
        }
        ObjectType ot = objectType.Item;
        return FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(ot, Reference.NewNameReference(name)));
    }

    /// <summary>
    /// Same as TryGetObjectNameReference, but the reference holds a numeric id; the id is not
    /// range-checked.
    /// </summary>
    public FSharpValueOption<ObjectReference> TryGetObjectIdReference(int id)
    {
        FSharpValueOption<ObjectType> objectType = TryObjectType;
        if (objectType.Tag != 1)
        {
            return FSharpValueOption<ObjectReference>.ValueNone;
        }
        ObjectType ot = objectType.Item;
        return FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(ot, Reference.NewIdReference(id)));
    }

    /// <summary>
    /// Each Is* property tests the name on its own, ignoring case, without going through
    /// TryObjectType; a true result here agrees with the matching ObjectType case there.
    /// </summary>
    public bool IsCodeunit => string.Equals("CODEUNIT", name, StringComparison.OrdinalIgnoreCase);

    public bool IsPage => string.Equals("PAGE", name, StringComparison.OrdinalIgnoreCase);

    public bool IsReport => string.Equals("REPORT", name, StringComparison.OrdinalIgnoreCase);

    public bool IsXmlPort => string.Equals("XMLPORT", name, StringComparison.OrdinalIgnoreCase);

    public bool IsQuery => string.Equals("QUERY", name, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Same test as the comparer overload; IEquatable callers and hash-based collections both rely
    /// on it agreeing with GetHashCode.
    /// </summary>
    public bool Equals(DataType obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(name, obj.name))
                {
                    if (typeId == obj.typeId)
                    {
                        return string.Equals(documentation, obj.documentation);
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// Non-DataType or null arguments give false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        DataType dataType = obj as DataType;
        if (dataType != null)
        {
            return Equals(dataType);
        }
        return false;
    }
}

/// <summary>
/// Four-case value (Insert, Read, Modify, Delete) whose identity is only its integer tag, 0 to 3 in
/// that order.
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
public sealed class Rimd : IEquatable<Rimd>, IStructuralEquatable, IComparable<Rimd>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case number; every Is* property, comparison and hash is derived from it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// One shared instance per case, reused by the static properties, so code asking for a case
    /// never creates a new object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Rimd _unique_Insert = new(0);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Rimd _unique_Read = new(1);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Rimd _unique_Modify = new(2);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Rimd _unique_Delete = new(3);

    /// <summary>
    /// Debugger text that uses F# structured formatting, like ToString, with a different format
    /// specifier.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Rimd, string>, Unit, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Rimd, string>, Unit, string, string, Rimd>("%+A")).Invoke(this);

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(Rimd))]
    [DebuggerNonUserCode]
    internal Rimd(int _tag) =>
        this._tag = _tag;


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static Rimd Insert
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get => _unique_Insert;
    }


    /// <summary>
    /// Each Is* property compares Tag with its case number: 0 Insert, 1 Read, 2 Modify, 3 Delete.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsInsert
    {
        [DebuggerNonUserCode]
        get => Tag == 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static Rimd Read
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        get => _unique_Read;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsRead
    {
        [DebuggerNonUserCode]
        get => Tag == 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static Rimd Modify
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        get => _unique_Modify;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsModify
    {
        [DebuggerNonUserCode]
        get => Tag == 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static Rimd Delete
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        get => _unique_Delete;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsDelete
    {
        [DebuggerNonUserCode]
        get => Tag == 3;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
        [DebuggerNonUserCode]
        get => _tag;
    }

    /// <summary>
    /// Orders cases by declaration order, returning the tag difference rather than just -1 or 1.
    /// </summary>
    public int CompareTo(Rimd obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = _tag;
                int num2 = obj._tag;
                if (num == num2)
                {
                    return 0;
                }
                // For example, Delete (3) compared with Insert (0) returns 3, and Read (1)
                // compared with Modify (2) returns -1. With tags limited to 0 to 3, the
                // subtraction cannot overflow.
                return num - num2;
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// A non-Rimd argument throws InvalidCastException; null yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Rimd)obj);

    /// <summary>
    /// Same ordering as CompareTo(Rimd); the comparer is not consulted.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        Rimd rimd = (Rimd)obj;
        if (this != null)
        {
            if (rimd != null)
            {
                int num = _tag;
                int num2 = rimd._tag;
                if (num == num2)
                {
                    return 0;
                }
                return num - num2;
            }
            return 1;
        }
        if (rimd != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The hash is the tag itself, so the four cases hash to 0, 1, 2 and 3.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            return _tag;
        }
        return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Two values are equal exactly when their tags match, so separately built instances with the
    /// same tag also compare equal.
    /// </summary>
    public bool Equals(Rimd obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = _tag;
                int num2 = obj._tag;
                return num == num2;
            }
            return false;
        }
        return !(obj != null);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        Rimd self = this;
        if (obj is Rimd other)
        {
            return self.Equals(other, comp);
        }
        return false;
    }

    /// <summary>
    /// Same tag test as the comparer overload, so both paths agree with GetHashCode.
    /// </summary>
    public bool Equals(Rimd obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int tag = _tag;
                int otherTag = obj._tag;
                return tag == otherTag;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// Non-Rimd or null arguments give false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        Rimd rimd = obj as Rimd;
        if (rimd != null)
        {
            return Equals(rimd);
        }
        return false;
    }
}

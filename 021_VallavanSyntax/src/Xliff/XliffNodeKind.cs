/*
 * Models a closed set of 32 XLIFF node kinds as a readonly struct that holds a single integer tag,
 * in the style of an F# union case. Static properties build each kind with a fixed tag from 0 to
 * 31, and each Is* property compares against that same number. IsTerminal, IsUniqueWithinObject
 * and TryObjectType switch on raw tag literals, so they depend on those numbers staying put.
 * TryParse turns a name into a kind without regard to case, and Parse wraps it and throws on
 * failure. Equality, hashing and ordering look only at the tag, so kinds sort in declaration
 * order, with Codeunit first and XmlPortNode last.
 */
namespace Vallavan.Syntax.Xliff;

using System;
using System.Collections;
using System.Text.Json;
using Microsoft.FSharp.Core;

/// <summary>
/// <para>Represents the type/category of an element as it is represented
/// in Xliff file format.</para>
/// </summary>
/// <remarks>On the quality of this type, consider that it's not really right
/// on XLIFF spec: XLIFF was not built with AL Code in mind. Hence, it had to
/// be twisted in many ways, so that AL Syntax makes sense in it.</remarks>
[RequireQualifiedAccess]
public readonly struct XliffNodeKind
    : IEquatable<XliffNodeKind>, IStructuralEquatable, IComparable<XliffNodeKind>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only state in the struct. A default(XliffNodeKind) or an unassigned field has tag 0 and
    /// so reads as Codeunit.
    /// </summary>
    private readonly int _tag;

    #region  N = 1

    // "Customer" codeunit, index is zero
    public static XliffNodeKind Codeunit
        => new(0);

    /// <summary>
    /// Every Is* property compares Tag with the literal that its constructor property passes. If a
    /// tag is renumbered, the matching Is* check and every tag switch further down must change with
    /// it.
    /// </summary>
    public bool 
        IsCodeunit => Tag == 0;
    #endregion

    #region N = 2

    // "Customer Status" enum
    public static XliffNodeKind Enum
        => new(1);

    public bool 
        IsEnum => Tag == 1;
    #endregion

    #region N = 3

    // "Customer Status" enumextension
    public static XliffNodeKind EnumExtension
        => new(2);

    public bool 
        IsEnumExtension => Tag == 2;
    #endregion

    #region N = 4

    // "Customer Status" page
    public static XliffNodeKind Page
        => new(3);

    public bool 
        IsPage => Tag == 3;
    #endregion

    #region N = 5
    /// <summary>
    /// Tag 4. It falls in the 0 to 13 block of object kinds, so TryObjectType gives
    /// ObjectType.PageCustomization and IsUniqueWithinObject gives ValueNone.
    /// </summary>
    public static XliffNodeKind PageCustomization
        => new(4);

    public bool 
        IsPageCustomization => Tag == 4;
    #endregion

    #region N = 6
    public static XliffNodeKind PageExtension
        => new(5);

    public bool 
        IsPageExtension => Tag == 5;
    #endregion

    #region N = 7
    public static XliffNodeKind PermissionSet
        => new(6);

    public bool 
        IsPermissionSet => Tag == 6;
    #endregion

    #region N = 8
    public static XliffNodeKind Profile
        => new(7);

    public bool 
        IsProfile => Tag == 7;
    #endregion

    #region N = 9
    public static XliffNodeKind Query
        => new(8);

    public bool 
        IsQuery => Tag == 8;
    #endregion

    #region N = 10
    public static XliffNodeKind Report
        => new(9);

    public bool 
        IsReport => Tag == 9;
    #endregion

    #region N = 11
    public static XliffNodeKind ReportExtension
        => new(10);

    public bool 
        IsReportExtension => Tag == 10;
    #endregion

    #region N = 12
    public static XliffNodeKind Table
        => new(11);

    public bool 
        IsTable => Tag == 11;
    #endregion

    #region N = 13
    public static XliffNodeKind TableExtension
        => new(12);

    public bool 
        IsTableExtension => Tag == 12;
    #endregion

    #region N = 14
    public static XliffNodeKind XmlPort
        => new(13);

    public bool 
        IsXmlPort => Tag == 13;
    #endregion

    #region N = 15

    // 'actions {}'
    public static XliffNodeKind Action
        => new(14);

    public bool 
        IsAction => Tag == 14;
    #endregion

    #region N = 16

    // 'changes {}'
    public static XliffNodeKind Change
        => new(15);

    public bool 
        IsChange => Tag == 15;
    #endregion

    #region N = 17

    // 'cuegroup(name) { cue(c) {} }'
    public static XliffNodeKind Control
        => new(16);

    public bool 
        IsControl => Tag == 16;
    #endregion

    #region N = 18

    // 'value(..) {}' node in 'enum {}' declaration
    public static XliffNodeKind EnumValue
        => new(17);

    public bool 
        IsEnumValue => Tag == 17;
    #endregion

    #region N = 19

    // Field in page layout/area field
    public static XliffNodeKind Field
        => new(18);

    public bool 
        IsField => Tag == 18;
    #endregion

    #region N = 20
    /// <summary>
    /// Tag 19. It is the last kind in the first block that IsUniqueWithinObject reports as unique.
    /// </summary>
    public static XliffNodeKind FieldGroup
        => new(19);

    public bool 
        IsFieldGroup => Tag == 19;
    #endregion

    #region N = 21

    // 'method Do(Something: integer) ...'
    public static XliffNodeKind Method
        => new(20);

    /// <summary>
    /// Tag 20. Together with 21, 22 and 31, it is one of the kinds that IsUniqueWithinObject
    /// reports as ValueSome(false), so a Method may occur more than once in one object.
    /// </summary>
    public bool 
        IsMethod => Tag == 20;
    #endregion

    #region N = 22

    // 'Customer__6'
    public static XliffNodeKind NamedType
        => new(21);

    /// <summary>
    /// Tag 21. It is listed in IsTerminal as a terminal node and is not unique within an object.
    /// </summary>
    public bool 
        IsNamedType => Tag == 21;
    #endregion

    #region N = 23

    // 'property(Name; Value) {}
    public static XliffNodeKind Property
        => new(22);

    public bool 
        IsProperty => Tag == 22;
    #endregion

    #region N = 24

    // 'column(name; name) {}'
    public static XliffNodeKind QueryColumn
        => new(23);

    public bool 
        IsQueryColumn => Tag == 23;
    #endregion

    #region N = 25

    // 'filter(name, name) {}'
    public static XliffNodeKind QueryFilter
        => new(24);

    public bool 
        IsQueryFilter => Tag == 24;
    #endregion

    #region N = 26

    // 'column(name; name) {}'
    public static XliffNodeKind ReportColumn
        => new(25);

    public bool 
        IsReportColumn => Tag == 25;
    #endregion

    #region N = 27

    // 'dataitem(name; name) {}'
    public static XliffNodeKind ReportDataItem
        => new(26);

    public bool 
        IsReportDataItem => Tag == 26;
    #endregion

    #region N = 28

    // 'label {}'
    public static XliffNodeKind ReportLabel
        => new(27);

    /// <summary>
    /// Tag 27. It is the only kind that IsTerminal reports as terminal and IsUniqueWithinObject
    /// reports as ValueSome(true).
    /// </summary>
    public bool 
        IsReportLabel => Tag == 27;
    #endregion

    #region N = 29

    // 'layout {}'
    public static XliffNodeKind ReportLayout
        => new(28);

    public bool 
        IsReportLayout => Tag == 28;
    #endregion

    #region N = 30

    // 'requestpage {}'
    public static XliffNodeKind RequestPage
        => new(29);

    public bool 
        IsRequestPage => Tag == 29;
    #endregion

    #region N = 31

    // 'views {}' on query
    public static XliffNodeKind View
        => new(30);

    public bool 
        IsView => Tag == 30;
    #endregion

    #region N = 32

    /// <summary>
    /// Tag 31, the highest one. It has no object type and is not unique within an object.
    /// </summary>
    public static XliffNodeKind XmlPortNode
        => new(31);

    public bool 
        IsXmlPortNode => Tag == 31;
    #endregion

    /// <summary>
    /// Private, so the static properties are the only way to get a non-default value, and tags stay
    /// within 0 to 31.
    /// </summary>
    private XliffNodeKind(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// The raw number that every classifier and comparison uses. It is also the number reported in
    /// the ObjectType exception message.
    /// </summary>
    public int Tag => _tag;

    // Shortcut for IsNamedType || IsProperty || IsReportLabel
    public bool IsTerminal
        => Tag switch
        {
            21 => true,
            22 => true,
            27 => true,
            _ => false
        };

    // ValueNone means an object node
    public FSharpValueOption<bool> IsUniqueWithinObject
        => Tag switch
        {
            14 or 15 or 16 or 17 or 18 or 19 => FSharpValueOption<bool>.NewValueSome(true),
            23 or 24 or 25 or 26 or 27 or 28 or 29 or 30 => FSharpValueOption<bool>.NewValueSome(true),

            20 => FSharpValueOption<bool>.NewValueSome(false),
            21 => FSharpValueOption<bool>.NewValueSome(false),
            22 => FSharpValueOption<bool>.NewValueSome(false),
            31 => FSharpValueOption<bool>.NewValueSome(false),

            _ => FSharpValueOption<bool>.ValueNone
        };

    // ValueNone means an ancilliary node
    public FSharpValueOption<ObjectType> TryObjectType
        => Tag switch
        {
            0 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Codeunit),
            1 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Enum),
            2 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.EnumExtension),
            3 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Page),
            4 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PageCustomization),
            5 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PageExtension),
            6 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PermissionSet),
            7 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Profile),
            8 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Query),
            9 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Report),
            10 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ReportExtension),
            11 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Table),
            12 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.TableExtension),
            13 => FSharpValueOption<ObjectType>.NewValueSome(ObjectType.XmlPort),

            _ => FSharpValueOption<ObjectType>.ValueNone
        };

    /// <summary>
    /// Unwraps TryObjectType for callers that already know the kind is an object, so it succeeds
    /// only for tags 0 to 13.
    /// </summary>
    public ObjectType ObjectType
    {
        get
        {
            var kind = this;
            var objectType = TryObjectType;
            // On any other tag it throws a plain Exception that names the tag. For example, Method
            // gives "XliffNodeKind 20 is not an object type".
            return objectType.IsValueSome
                ? objectType.Value
                : throw new Exception($"{nameof(XliffNodeKind)} {kind.Tag} is not an object type");
        }
    }

    /// <summary>
    /// True exactly for tags 0 to 13, which is the same set for which IsUniqueWithinObject returns
    /// ValueNone.
    /// </summary>
    public bool IsObjectType => TryObjectType.IsValueSome;

    /// <summary>
    /// Ordinal, case-insensitive whole-string equality, so "PAGE" matches "Page" but " Page" or
    /// "Page " does not, since nothing is trimmed.
    /// </summary>
    private static bool IgnoreCase(string expected, string kind)
        => string.Equals(expected, kind, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Checks the input against each known name in turn and returns the first match. Because each
    /// test is a full-string comparison, the order of the tests does not matter: "PageExtension"
    /// can never be taken for "Page".
    /// </summary>
    public static FSharpValueOption<XliffNodeKind> TryParse(string kind)
    {
        // A null kind compares unequal to every name here, so it falls through to ValueNone and
        // does not throw.
        if (IgnoreCase("Action", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Action);
        if (IgnoreCase("Change", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Change);
        if (IgnoreCase("Codeunit", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Codeunit);
        if (IgnoreCase("Control", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Control);
        if (IgnoreCase("Enum", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Enum);
        if (IgnoreCase("EnumExtension", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(EnumExtension);
        if (IgnoreCase("Field", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Field);
        if (IgnoreCase("FieldGroup", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(FieldGroup);
        if (IgnoreCase("Method", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Method);
        if (IgnoreCase("NamedType", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(NamedType);
        if (IgnoreCase("Page", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Page);
        if (IgnoreCase("PageCustomization", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(PageCustomization);
        if (IgnoreCase("PageExtension", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(PageExtension);
        if (IgnoreCase("PermissionSet", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(PermissionSet);
        if (IgnoreCase("Profile", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Profile);
        if (IgnoreCase("Property", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Property);
        if (IgnoreCase("Query", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Query);
        if (IgnoreCase("QueryColumn", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(QueryColumn);
        if (IgnoreCase("QueryFilter", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(QueryFilter);
        if (IgnoreCase("Report", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Report);
        if (IgnoreCase("ReportColumn", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(ReportColumn);
        if (IgnoreCase("ReportDataItem", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(ReportDataItem);
        if (IgnoreCase("ReportExtension", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(ReportExtension);
        if (IgnoreCase("ReportLabel", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(ReportLabel);
        if (IgnoreCase("ReportLayout", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(ReportLayout);
        if (IgnoreCase("RequestPage", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(RequestPage);
        if (IgnoreCase("Table", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(Table);
        if (IgnoreCase("TableExtension", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(TableExtension);
        if (IgnoreCase("View", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(View);
        if (IgnoreCase("XmlPort", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(XmlPort);
        if (IgnoreCase("XmlPortNode", kind)) return FSharpValueOption<XliffNodeKind>.NewValueSome(XmlPortNode);
        // This is also the result for an empty string or any spelling not tested above.
        return FSharpValueOption<XliffNodeKind>.ValueNone;
    }

    /// <summary>
    /// The throwing form of TryParse, for input that is expected to be valid.
    /// </summary>
    public static XliffNodeKind Parse(string kind)
    {
        var result = TryParse(kind);
        // The message is the input serialized as JSON. It therefore appears quoted and escaped,
        // such as "\"Pagee\"", and a null input reads as null.
        return result.IsValueSome
            ? result.Value
            : throw new Exception(JsonSerializer.Serialize(kind));
    }

    /// <summary>
    /// Orders by tag, which is also declaration order. For example, Page (3) against Table (11)
    /// returns 3 - 11 = -8. Tags lie between 0 and 31, so the subtraction cannot overflow.
    /// </summary>
    public int CompareTo(XliffNodeKind obj)
    {
        int tag = _tag;
        int otherTag = obj._tag;
        if (tag == otherTag)
        {
            return 0;
        }
        // The result is the signed tag difference, not just -1 or 1. Callers should test only its
        // sign.
        return tag - otherTag;
    }

    /// <summary>
    /// Unboxes its argument, so anything that is not an XliffNodeKind makes the cast throw rather
    /// than return a value.
    /// </summary>
    public int CompareTo(object obj)
        => CompareTo((XliffNodeKind)obj);

    /// <summary>
    /// The structural comparison ignores the comparer and repeats the tag ordering of the typed
    /// CompareTo, so both give the same result.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (XliffNodeKind)obj;
        int tag = _tag;
        int otherTag = other._tag;
        if (tag == otherTag)
        {
            return 0;
        }
        return tag - otherTag;
    }

    /// <summary>
    /// The hash is the tag itself, from 0 to 31, so the 32 kinds never collide. The comparer is not
    /// used.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
        => _tag;

    /// <summary>
    /// It passes F#'s generic equality comparer only to fit the structural overload, which ignores
    /// it. The hash is still just the tag.
    /// </summary>
    public override int GetHashCode()
        => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is ignored. Two values are equal exactly when their tags match, and a null or
    /// non-XliffNodeKind argument gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is XliffNodeKind other)
        {
            return _tag == other._tag;
        }
        return false;
    }

    /// <summary>
    /// The typed, non-boxing path. It agrees with GetHashCode, because equal tags give equal
    /// hashes.
    /// </summary>
    public bool Equals(XliffNodeKind obj)
        => _tag == obj._tag;

    /// <summary>
    /// Pattern matching sends boxed kinds to the typed Equals, and any other object, including
    /// null, gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is XliffNodeKind other)
        {
            return Equals(other);
        }
        return false;
    }
}

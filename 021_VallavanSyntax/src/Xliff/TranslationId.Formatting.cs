/*
 * Classifies XLIFF translation node kinds and parses them from text. One group of functions sorts
 * each kind into a category: special kinds, child-kind status, object kinds and their ObjectType.
 * Text parsing goes through a single name table with case-insensitive matching. GetObjectType and
 * ParseNodeKind wrap their Try forms and throw when those return ValueNone. TranslationIdFormatter
 * canonicalizes names, and only Property names are rewritten.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff;
[AutoOpen]
[CompilationMapping(SourceConstructFlags.Module)]
public static class TranslationNodeKindTypeExtensions
{
    /// <summary>
    /// Name table for parsing, scanned in order, where the first case-insensitive match wins. A
    /// kind missing from this table can never be parsed even though the enum defines it.
    /// </summary>
    private static readonly (string Name, TranslationNodeKind Kind)[] NodeKindNames =
    {
        ("Action", TranslationNodeKind.Action),
        ("Change", TranslationNodeKind.Change),
        ("Codeunit", TranslationNodeKind.Codeunit),
        ("Control", TranslationNodeKind.Control),
        ("Enum", TranslationNodeKind.Enum),
        ("EnumExtension", TranslationNodeKind.EnumExtension),
        ("EnumValue", TranslationNodeKind.EnumValue),
        ("Field", TranslationNodeKind.Field),
        ("FieldGroup", TranslationNodeKind.FieldGroup),
        ("Method", TranslationNodeKind.Method),
        ("NamedType", TranslationNodeKind.NamedType),
        ("Page", TranslationNodeKind.Page),
        ("PageCustomization", TranslationNodeKind.PageCustomization),
        ("PageExtension", TranslationNodeKind.PageExtension),
        ("PermissionSet", TranslationNodeKind.PermissionSet),
        ("Profile", TranslationNodeKind.Profile),
        ("ProfileExtension", TranslationNodeKind.ProfileExtension),
        ("Property", TranslationNodeKind.Property),
        ("Query", TranslationNodeKind.Query),
        ("QueryColumn", TranslationNodeKind.QueryColumn),
        ("QueryFilter", TranslationNodeKind.QueryFilter),
        ("Report", TranslationNodeKind.Report),
        ("ReportColumn", TranslationNodeKind.ReportColumn),
        ("ReportDataItem", TranslationNodeKind.ReportDataItem),
        ("ReportExtension", TranslationNodeKind.ReportExtension),
        ("ReportLabel", TranslationNodeKind.ReportLabel),
        ("ReportLayout", TranslationNodeKind.ReportLayout),
        ("RequestPage", TranslationNodeKind.RequestPage),
        ("Table", TranslationNodeKind.Table),
        ("TableExtension", TranslationNodeKind.TableExtension),
        ("View", TranslationNodeKind.View),
        ("XmlPort", TranslationNodeKind.XmlPort),
        ("XmlPortNode", TranslationNodeKind.XmlPortNode),
    };

    /// <summary>
    /// NamedType, Property and ReportLabel are the only special kinds. They do not form one group
    /// in TryGetIsChildKind, since ReportLabel maps to Some true while the other two map to Some
    /// false.
    /// </summary>
    public static bool IsSpecialNodeKind(TranslationNodeKind kind)
    {
        if (kind is TranslationNodeKind.NamedType || kind is TranslationNodeKind.Property || kind is TranslationNodeKind.ReportLabel)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns a three-way answer. Object kinds give ValueNone, member kinds such as Field or
    /// Action give Some true, and Method, NamedType, Property and XmlPortNode give Some false.
    /// </summary>
    public static FSharpValueOption<bool> TryGetIsChildKind(TranslationNodeKind kind)
    {
        switch (kind)
        {
        case TranslationNodeKind.Codeunit:
        case TranslationNodeKind.Enum:
        case TranslationNodeKind.EnumExtension:
        case TranslationNodeKind.Page:
        case TranslationNodeKind.PageCustomization:
        case TranslationNodeKind.PageExtension:
        case TranslationNodeKind.PermissionSet:
        case TranslationNodeKind.Profile:
        case TranslationNodeKind.ProfileExtension:
        case TranslationNodeKind.Query:
        case TranslationNodeKind.Report:
        case TranslationNodeKind.ReportExtension:
        case TranslationNodeKind.Table:
        case TranslationNodeKind.TableExtension:
        case TranslationNodeKind.XmlPort:
            // This group must list the same fifteen kinds that IsObjectKind accepts and
            // TryGetObjectType maps, or the three checks will disagree.
            return FSharpValueOption<bool>.ValueNone;
        case TranslationNodeKind.Action:
        case TranslationNodeKind.Change:
        case TranslationNodeKind.Control:
        case TranslationNodeKind.EnumValue:
        case TranslationNodeKind.Field:
        case TranslationNodeKind.FieldGroup:
        case TranslationNodeKind.QueryColumn:
        case TranslationNodeKind.QueryFilter:
        case TranslationNodeKind.ReportColumn:
        case TranslationNodeKind.ReportDataItem:
        case TranslationNodeKind.ReportLabel:
        case TranslationNodeKind.ReportLayout:
        case TranslationNodeKind.RequestPage:
        case TranslationNodeKind.View:
            return FSharpValueOption<bool>.NewValueSome(true);
        case TranslationNodeKind.Method:
        case TranslationNodeKind.NamedType:
        case TranslationNodeKind.Property:
        case TranslationNodeKind.XmlPortNode:
            return FSharpValueOption<bool>.NewValueSome(false);
        default:
            // An enum value that none of the cases names, such as an integer cast to
            // TranslationNodeKind, raises MatchFailureException here instead of returning
            // ValueNone.
            throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\Syntax\\TranslationId.fs", 242, 18);
        }
    }

    /// <summary>
    /// Maps each object kind to the ObjectType with the same name, one to one. Member and special
    /// kinds fall to the default and yield ValueNone.
    /// </summary>
    public static FSharpValueOption<ObjectType> TryGetObjectType(TranslationNodeKind kind)
    {
        switch (kind)
        {
        case TranslationNodeKind.Codeunit:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Codeunit);
        case TranslationNodeKind.Enum:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Enum);
        case TranslationNodeKind.EnumExtension:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.EnumExtension);
        case TranslationNodeKind.Page:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Page);
        case TranslationNodeKind.PageCustomization:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PageCustomization);
        case TranslationNodeKind.PageExtension:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PageExtension);
        case TranslationNodeKind.PermissionSet:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.PermissionSet);
        case TranslationNodeKind.Profile:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Profile);
        case TranslationNodeKind.ProfileExtension:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ProfileExtension);
        case TranslationNodeKind.Query:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Query);
        case TranslationNodeKind.Report:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Report);
        case TranslationNodeKind.ReportExtension:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.ReportExtension);
        case TranslationNodeKind.Table:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.Table);
        case TranslationNodeKind.TableExtension:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.TableExtension);
        case TranslationNodeKind.XmlPort:
            return FSharpValueOption<ObjectType>.NewValueSome(ObjectType.XmlPort);
        default:
            return FSharpValueOption<ObjectType>.ValueNone;
        }
    }

    /// <summary>
    /// Formats the kind with %A into the message and fails with it, so the call throws and the
    /// ObjectType return type is never produced. The Unit argument is ignored.
    /// </summary>
    internal static ObjectType FailNotObjectType(TranslationNodeKind @this, Unit _arg1)
    {
        return PrintfModule.PrintFormatToStringThenFail<ObjectType, ObjectType>(new PrintfFormat<ObjectType, Unit, string, ObjectType, TranslationNodeKind>("Expected kind to be of object type, but found: %A%P()", new object[1] { @this }, new Type[1] { typeof(TranslationNodeKind) }));
    }

    public static ObjectType GetObjectType(TranslationNodeKind kind)
    {
        FSharpValueOption<ObjectType> result = TryGetObjectType(kind);
        // Tag 1 is ValueSome for FSharpValueOption. For example, Field gives ValueNone, so the
        // call throws with "Expected kind to be of object type, but found: Field".
        if (result.Tag != 1)
        {
            return FailNotObjectType(kind, null);
        }
        return result.Item;
    }

    /// <summary>
    /// Accepts exactly the kinds for which TryGetObjectType returns ValueSome, so IsObjectKind(k)
    /// holding means GetObjectType(k) will not throw.
    /// </summary>
    public static bool IsObjectKind(TranslationNodeKind kind)
    {
        if (kind is TranslationNodeKind.Codeunit || kind is TranslationNodeKind.Enum || kind is TranslationNodeKind.EnumExtension || kind is TranslationNodeKind.Page || kind is TranslationNodeKind.PageCustomization || kind is TranslationNodeKind.PageExtension || kind is TranslationNodeKind.PermissionSet || kind is TranslationNodeKind.Profile || kind is TranslationNodeKind.ProfileExtension || kind is TranslationNodeKind.Query || kind is TranslationNodeKind.Report || kind is TranslationNodeKind.ReportExtension || kind is TranslationNodeKind.Table || kind is TranslationNodeKind.TableExtension || kind is TranslationNodeKind.XmlPort)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Compares with OrdinalIgnoreCase against the whole name, so "tableextension" parses to
    /// TableExtension. "Table" matches only Table and not TableExtension, because lengths must be
    /// equal. An empty span matches no entry and gives ValueNone.
    /// </summary>
    public static FSharpValueOption<TranslationNodeKind> TryParseNodeKind(ReadOnlySpan<char> kind)
    {
        foreach (var (name, nodeKind) in NodeKindNames)
        {
            // AsSpan avoids allocating a string for each comparison while the loop walks the
            // table.
            if (name.AsSpan().Equals(kind, StringComparison.OrdinalIgnoreCase))
            {
                return FSharpValueOption<TranslationNodeKind>.NewValueSome(nodeKind);
            }
        }
        return FSharpValueOption<TranslationNodeKind>.ValueNone;
    }

    /// <summary>
    /// Throws System.Exception for any text the name table does not match, so callers that can
    /// receive unknown kinds should use TryParseNodeKind.
    /// </summary>
    public static TranslationNodeKind ParseNodeKind(ReadOnlySpan<char> kind)
    {
        FSharpValueOption<TranslationNodeKind> result = TryParseNodeKind(kind);
        if (result.Tag != 1)
        {
            // ToString copies the span so the rejected text appears in the message.
            throw new Exception("Unexpected XLIFF node kind: " + kind.ToString());
        }
        return result.Item;
    }
}
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class TranslationIdFormatter
{
    /// <summary>
    /// Only Property names are passed to AlPropertyMetadataIndex. Names of every other kind come
    /// back unchanged, null included.
    /// </summary>
    public static string CanonicalizeName(TranslationNodeKind kind, string name)
    {
        if (kind is TranslationNodeKind.Property)
        {
            return AlPropertyMetadataIndex.CanonicalizeName(name);
        }
        return name;
    }
}

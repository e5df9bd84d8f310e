/*
 * Translates object types into Xliff node kinds and returns the kind as an optional value.
 */
using Microsoft.FSharp.Core;

using static Prelude;

namespace Vallavan.Syntax.Xliff;

[RequireQualifiedAccess, CompilationMapping(SourceConstructFlags.Module)]
public static class XliffObjectType
{
    /// <summary>
    /// Thirteen object types, from Table to PermissionSet, map one to one onto the XliffNodeKind
    /// case of the same name and come back as ValueSome. Every other ObjectType value falls to the
    /// discard arm and yields ValueNone, so callers must handle the absent case rather than assume
    /// that each object type has an Xliff node kind. A newly added ObjectType case also gets
    /// ValueNone unless a matching arm is written for it.
    /// </summary>
    public static FSharpValueOption<XliffNodeKind> TryObjectTypeToXliffNodeKind(ObjectType objectType) =>
        objectType switch
        {
            ObjectType.Table => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.Table),
            ObjectType.TableExtension => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.TableExtension),
            ObjectType.Page => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.Page),
            ObjectType.PageExtension => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.PageExtension),
            ObjectType.Report => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.Report),
            ObjectType.ReportExtension => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.ReportExtension),
            ObjectType.Codeunit => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.Codeunit),
            ObjectType.XmlPort => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.XmlPort),
            ObjectType.Query => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.Query),
            ObjectType.Enum => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.Enum),
            ObjectType.EnumExtension => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.EnumExtension),
            ObjectType.PageCustomization => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.PageCustomization),
            ObjectType.PermissionSet => FSharpValueOption<XliffNodeKind>.NewValueSome(XliffNodeKind.PermissionSet),
            var _ => FSharpValueOption<XliffNodeKind>.ValueNone,
        };
}

/*
 * Turns folded codeunit and page nodes into markup, one delegate per node kind, each given its id,
 * name and the Result of its already-folded children. Codeunit and Page take a position-markup
 * function and pass it with the node's points; CodeunitBody takes none. With no interfaces,
 * Codeunit passes ls.Empty in place of an Implements attribute.
 */
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using static Vallavan.Folder.FolderHelpers;
using Markup;
using static Markup.Notation;
using Vallavan.Syntax;
using D = Vallavan.Folder.ConverterDelegate<Markup.ls>;

namespace Vallavan.Xform;

public static partial class XmlXform
{
    /// <summary>
    /// The implemented interfaces, if any, go into the Implements attribute of the Codeunit
    /// element, joined by ", ".
    /// </summary>
    public static FolderDelegate<XmlDocument, Codeunit> Codeunit(FSharpFunc<Position, ls> PositionMarkup) =>
        (_, id, name, interfaces, cbacc, points) => ml
            (
                PositionMarkup,
                "Codeunit",
                ls.NewAttribute("Id", id.ToString()),
                ls.NewAttribute("Name", name),
                interfaces.IsEmpty ? ls.Empty : ls.NewAttribute("Implements", string.Join(", ", System.Linq.Enumerable.Select(interfaces, ObjectReferenceExtensions.ToFriendlyString))),
                cbacc.Result,
                points
            );
    
    /// <summary>
    /// Children are passed in a fixed order, pacc's Result before cacc's Result, and no position
    /// markup is added.
    /// </summary>
    public static FolderDelegate<XmlDocument, CodeunitBody> CodeunitBody =>
        (_, pacc, cacc) => me("CodeunitBody", pacc.Result, cacc.Result);
    
    /// <summary>
    /// Built like Codeunit, but without an Implements attribute.
    /// </summary>
    public static FolderDelegate<XmlDocument, Page> Page(FSharpFunc<Position, ls> PositionMarkup) =>
        (_, id, name, pbacc, points) => ml(PositionMarkup, "Page", ls.NewAttribute("Id", id.ToString()), ls.NewAttribute("Name", name), pbacc.Result, points);
}

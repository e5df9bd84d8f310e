/*
 * Represents one query column with its property nodes, an optional field identifier and an
 * optional table reference, and reads its Method property on demand.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// A column.
/// </summary>
public sealed partial class QueryColumnIndexNode<TMetadata> : AbstractContainerIndexNode<TMetadata>, IAbstractQueryElementIndexNode<TMetadata>
{
    internal FSharpList<PropertyIndexNode<TMetadata>> properties;
    internal FSharpOption<Identifier> field;
    internal FSharpOption<ObjectReference> dataItemTable;

    /// <summary>
    /// Gets the column's method, if specified.
    /// </summary>
    public FSharpOption<string>? TryMethod
    {
        get
        {
            // TryFind scans properties in list order and returns the first one named exactly
            // "Method"; F# represents None as null, hence the null check below.
            var property = ListModule.TryFind(FuncConvert.FromFunc<PropertyIndexNode<TMetadata>, bool>(p => p.identifier.Name == "Method"), properties);
            if (property == null)
            {
                return null;
            }

            // The syntax helper extracts the Method string from the matched property's syntax
            // node.
            return Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetStringProperty(property.Value.node, "Method");
        }
    }
}

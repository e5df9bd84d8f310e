/*
 * Represents a query data item whose subitems mix columns, filters and nested data items in one
 * list. Columns, Filters and DataItems each build a new typed list from it on every access by
 * keeping only the elements of the matching runtime type.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// A report data item.
/// </summary>
public sealed partial class QueryDataItemIndexNode<TMetadata> : AbstractContainerIndexNode<TMetadata>, IAbstractQueryElementIndexNode<TMetadata>
{
    /// <summary>
    /// Each typed view keeps the relative order of its elements here, and an element of any other
    /// type appears in none of the three views.
    /// </summary>
    internal FSharpList<IAbstractQueryElementIndexNode<TMetadata>> subitems;
    internal ObjectReference oref;
    internal Identifier id;

    /// <summary>
    /// Gets the data item's columns.
    /// </summary>
    public FSharpList<QueryColumnIndexNode<TMetadata>> Columns =>
        ListModule.Choose(FuncConvert.FromFunc<IAbstractQueryElementIndexNode<TMetadata>, FSharpOption<QueryColumnIndexNode<TMetadata>>>(d => d switch
        {
            QueryColumnIndexNode<TMetadata> c => FSharpOption<QueryColumnIndexNode<TMetadata>>.Some(c),
            _ => FSharpOption<QueryColumnIndexNode<TMetadata>>.None
        }), subitems);

    /// <summary>
    /// Gets the data item's filters.
    /// </summary>
    public FSharpList<QueryFilterIndexNode<TMetadata>> Filters =>
        ListModule.Choose(FuncConvert.FromFunc<IAbstractQueryElementIndexNode<TMetadata>, FSharpOption<QueryFilterIndexNode<TMetadata>>>(d => d switch
        {
            QueryFilterIndexNode<TMetadata> f => FSharpOption<QueryFilterIndexNode<TMetadata>>.Some(f),
            _ => FSharpOption<QueryFilterIndexNode<TMetadata>>.None
        }), subitems);

    /// <summary>
    /// Only direct children are returned; the subitems of nested data items are not searched.
    /// </summary>
    public FSharpList<QueryDataItemIndexNode<TMetadata>> DataItems =>
        ListModule.Choose(FuncConvert.FromFunc<IAbstractQueryElementIndexNode<TMetadata>, FSharpOption<QueryDataItemIndexNode<TMetadata>>>(d => d switch
            {
                QueryDataItemIndexNode<TMetadata> q => FSharpOption<QueryDataItemIndexNode<TMetadata>>.Some(q),
                _ => FSharpOption<QueryDataItemIndexNode<TMetadata>>.None
            }),
        subitems);

    /// <summary>
    /// Uses the start index of the identifier's position as the key, so data items whose
    /// identifiers start at different indexes get different keys.
    /// </summary>
    public int LocalKey => id.Position.StartIndex;
}

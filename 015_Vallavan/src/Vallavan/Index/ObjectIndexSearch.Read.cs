/*
 * Answers a search against a single object's symbol node: each supported search case becomes one
 * lookup on that node, and a found node is wrapped in the matching result case.
 */
using System.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

/// <summary>
/// In TryRead, procedure searches take the first entry of GetProcedures for the name and scope,
/// calling it twice; field searches by name and by number both go through TryGetField; variable
/// searches use TryGetProtectedVariable; and any case not listed, such as EventSearch, AnySearch or
/// KeySearch, yields null, the same as a miss.
/// </summary>
public static class ObjectIndexSearchReadExtensions
{
    /// <summary>
    /// A null option stays null; Some x becomes Some(make(x)), so make runs only when something was
    /// found.
    /// </summary>
    static FSharpOption<ObjectIndexSearchResult<SymbolContext>> Wrap<T>(FSharpOption<T> found, System.Func<T, ObjectIndexSearchResult<SymbolContext>> make) =>
        found == null ? null : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(make(found.Value));

    /// <summary>The first member of the object's own node that answers the search; none when it has none.</summary>
    public static FSharpOption<ObjectIndexSearchResult<SymbolContext>> TryRead(this ObjectIndexSearch search, ObjectSymbolIndexNode node) => search switch
    {
        ObjectIndexSearch.ProcedureSearch p => node.GetProcedures(p.Item1).Length == 0 ? null
            : FSharpOption<ObjectIndexSearchResult<SymbolContext>>.Some(ObjectIndexSearchResult<SymbolContext>.NewProcedureIndex(node.GetProcedures(p.Item1)[0])),
        ObjectIndexSearch.VariableSearch v => Wrap(node.TryGetProtectedVariable(v.Item), ObjectIndexSearchResult<SymbolContext>.NewVariableIndex),
        ObjectIndexSearch.PropertySearch p => Wrap(node.TryGetProperty(p.Item), ObjectIndexSearchResult<SymbolContext>.NewPropertyIndex),
        ObjectIndexSearch.TriggerSearch t => Wrap(node.TryGetTrigger(t.Item), ObjectIndexSearchResult<SymbolContext>.NewTriggerIndex),
        ObjectIndexSearch.FieldSearch f => Wrap(node.TryGetField(f.Item), ObjectIndexSearchResult<SymbolContext>.NewFieldIndex),
        ObjectIndexSearch.FieldNumberSearch f => Wrap(node.TryGetField(f.Item), ObjectIndexSearchResult<SymbolContext>.NewFieldIndex),
        ObjectIndexSearch.PageControlSearch c => Wrap(node.TryGetPageControl(c.Item), ObjectIndexSearchResult<SymbolContext>.NewPageControlIndex),
        ObjectIndexSearch.PageActionSearch a => Wrap(node.TryGetPageAction(a.Item), ObjectIndexSearchResult<SymbolContext>.NewPageActionIndex),
        ObjectIndexSearch.ReportDataItemSearch d => Wrap(node.TryGetReportDataItem(d.Item), ObjectIndexSearchResult<SymbolContext>.NewReportDataItemIndex),
        ObjectIndexSearch.QueryColumnSearch q => Wrap(node.TryGetQueryColumn(q.Item), ObjectIndexSearchResult<SymbolContext>.NewQueryColumnIndex),
        ObjectIndexSearch.QueryFilterSearch q => Wrap(node.TryGetQueryFilter(q.Item), ObjectIndexSearchResult<SymbolContext>.NewQueryFilterIndex),
        ObjectIndexSearch.EnumValueSearch e => Wrap(node.TryGetEnumValue(e.Item), ObjectIndexSearchResult<SymbolContext>.NewEnumValueIndex),
        _ => null,
    };
}

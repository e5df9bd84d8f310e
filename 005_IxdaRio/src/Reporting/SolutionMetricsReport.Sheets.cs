/*
 * Turns a WorkspaceSymbolIndex into solution metrics and into Excel sheets through ClosedXML.
 * OfSymbols gathers one ModuleMetrics per module, with its topological order and its object counts
 * grouped by object type, and sorts the list with DescendingTopologicalOrder. SaveExcelFile builds
 * these metrics, hands them and the index to WriteToSpreadsheet, and saves the workbook under
 * options.FileName. WriteSolutionWorksheet lays out one row per module from the metrics, while
 * WriteObjectsWorksheet reads the index directly to write one row per object symbol. Both sheets
 * put bold headers in row 1 and data from row 2, and freeze the header row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.Reporting;

public static partial class SolutionMetricsReport
{
    /// <summary>
    /// SolutionColumn tags 0 to 26: the switch below handles tags 0 to 6 as the fixed module
    /// columns, and the other 20 tags go to the object-type branch.
    /// </summary>
    private const int SolutionColumnCount = 27;
    /// <summary>
    /// The Objects sheet builds ObjectColumn tags 0 to 5 for its headers, and each row fills those
    /// six columns by name.
    /// </summary>
    private const int ObjectColumnCount = 6;

    /// <summary>
    /// One ModuleMetrics per module of the index: its topological order and the number of its objects per object type.
    /// </summary>
    internal static SolutionMetrics OfSymbols(string path, WorkspaceSymbolIndex symbols)
    {
        // typeOf is the key that the object symbols are grouped by below.
        ObjectTypeSelector typeOf = new ObjectTypeSelector(symbols);
        List<ModuleMetrics> modules = new List<ModuleMetrics>();
        foreach (ModuleDefinition module in symbols.AllModules)
        {
            // The module id keys both the object filter and the topological order, and is stored
            // in the module's row.
            Guid moduleId = ModuleIdSelector.Instance.Invoke(module);
            // Keeps, out of all object symbols of the index, those that SameModuleFilter accepts
            // for this module id.
            IEnumerable<int> objects = SeqModule.Filter(new SameModuleFilter(symbols, moduleId), symbols.ObjectSymbols);
            // ObjectTypeCounter turns each group into a pair, and MapModule.OfSeq keys them by
            // ObjectType. A type with no objects in the module therefore has no entry at all,
            // which the Solution sheet writes as 0.
            IEnumerable<Tuple<ObjectType, int>> counts = SeqModule.Map(ObjectTypeCounter.Instance, SeqModule.GroupBy(typeOf, objects));
            // VersionConstraint is empty for every module built here, yet the Solution sheet still
            // gives it the column for tag 5.
            modules.Add(new ModuleMetrics(moduleId, module.Publisher, module.Name, module.Version, string.Empty,
                symbols.TopologicalSortOrder(moduleId, TopologicalDirection.TopDown), MapModule.OfSeq(counts)));
        }
        // The metrics are stamped with the local time and offset at the moment they are built;
        // path is stored as given.
        return new SolutionMetrics(path, DateTimeOffset.Now, ListModule.SortWith(DescendingTopologicalOrder.Instance, ListModule.OfSeq(modules)));
    }

    /// <summary>
    /// Builds the metrics of the solution in options.Symbols and saves the Solution, Objects and Generator sheets to options.FileName.
    /// </summary>
    public static void SaveExcelFile(Options options)
    {
        // The output file name also serves as the path stored in the metrics.
        SolutionMetrics solution = OfSymbols(options.FileName, options.Symbols);
        using XLWorkbook workbook = new XLWorkbook();
        // The index is passed as Some, so WriteToSpreadsheet has the symbols as well as the
        // metrics.
        WriteToSpreadsheet(solution, workbook, FSharpOption<WorkspaceSymbolIndex>.Some(options.Symbols));
        // SaveAs writes the file; the using declaration then disposes the workbook when the method
        // returns, also when saving throws.
        workbook.SaveAs(options.FileName);
    }

    /// <summary>
    /// One row per module, its columns as SolutionColumn orders them, with a header row.
    /// </summary>
    internal static void WriteSolutionWorksheet(XLWorkbook workbook, SolutionMetrics solution, Unit unitVar0)
    {
        // ClosedXML refuses a second sheet with the same name, so this runs once per workbook.
        IXLWorksheet sheet = workbook.AddWorksheet("Solution");
        for (int tag = 0; tag < SolutionColumnCount; tag++)
        {
            SolutionColumn column = new SolutionColumn(tag);
            // column.Index is the 1-based sheet column for the tag, so header positions come from
            // SolutionColumn and not from the loop counter.
            sheet.Cell(1, column.Index).SetValue(column.Header);
        }
        // ClosedXML rows start at 1 and row 1 holds the headers, so module rows begin at 2.
        int row = 2;
        foreach (ModuleMetrics module in solution.Modules)
        {
            for (int tag = 0; tag < SolutionColumnCount; tag++)
            {
                SolutionColumn column = new SolutionColumn(tag);
                IXLCell cell = sheet.Cell(row, column.Index);
                switch (tag)
                {
                    // sortOrder is the top-down topological order computed in OfSymbols.
                    case 0: cell.SetValue(module.sortOrder); break;
                    case 1: cell.SetValue(module.moduleId2.ToString()); break;
                    case 2: cell.SetValue(module.Publisher); break;
                    case 3: cell.SetValue(module.Name); break;
                    case 4: cell.SetValue(module.Version); break;
                    case 5: cell.SetValue(module.VersionConstraint); break;
                    // The total is the sum of all per-type counts: counts of 3 and 2 for two types
                    // give 5, and an empty map gives 0.
                    case 6: cell.SetValue(module.ObjectMetrics.Sum(kv => kv.Value)); break;
                    default:
                        // For tags from 7 up, the column supplies its ObjectType. A column without
                        // one, or a type the module has no entry for, gets 0 rather than an empty
                        // cell.
                        FSharpValueOption<ObjectType> objectType = column.TryObjectType;
                        cell.SetValue(objectType.IsSome && module.ObjectMetrics.TryGetValue(objectType.Item, out int count) ? count : 0);
                        break;
                }
            }
            row++;
        }
        // The bold header row is also frozen, so the column names stay in view while scrolling.
        sheet.Row(1).Style.Font.Bold = true;
        sheet.SheetView.FreezeRows(1);
    }

    /// <summary>
    /// One row per object, ordered by module topological order, object type and name, with a header row.
    /// </summary>
    internal static void WriteObjectsWorksheet(XLWorkbook workbook, WorkspaceSymbolIndex symbols)
    {
        IXLWorksheet sheet = workbook.AddWorksheet("Objects");
        for (int tag = 0; tag < ObjectColumnCount; tag++)
        {
            ObjectColumn column = new ObjectColumn(tag);
            sheet.Cell(1, column.Index).SetValue(column.Header);
        }
        int row = 2;
        // SymbolRowProjector supplies the sort key, so the row order comes from it rather than
        // from the index's own order.
        foreach (int symbol in SeqModule.SortBy(new SymbolRowProjector(symbols), symbols.ObjectSymbols))
        {
            // An F# option is null when no module is found, so the publisher and name cells then
            // get empty strings.
            FSharpOption<ModuleDefinition> module = symbols.TryGetModule(symbols.ModuleId(symbol));
            ObjectReference reference = symbols.Object(symbol).QualifiedNameReference.Object;
            FSharpValueOption<QualifiedObjectReference> idReference = symbols.Object(symbol).QualifiedIdReference;
            // An id exists only when the object has a qualified id reference and Id finds a number
            // in it; otherwise the Id cell below is left blank.
            FSharpValueOption<int> id = idReference.IsSome ? ReferenceExtensions.Id(idReference.Item.Object.Reference) : FSharpValueOption<int>.ValueNone;
            sheet.Cell(row, ObjectColumn.ModulePublisher.Index).SetValue(module != null ? module.Value.Publisher : string.Empty);
            sheet.Cell(row, ObjectColumn.ModuleName.Index).SetValue(module != null ? module.Value.Name : string.Empty);
            // The Type cell holds the text that this extension method returns for the object's
            // name reference.
            sheet.Cell(row, ObjectColumn.Type.Index).SetValue(Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(reference));
            if (id.IsSome)
                sheet.Cell(row, ObjectColumn.Id.Index).SetValue(id.Item);
            sheet.Cell(row, ObjectColumn.Name.Index).SetValue(symbols.Name(symbol));
            // Only the Name of the compilation unit path is written, not the whole path.
            sheet.Cell(row, ObjectColumn.CompilationUnit.Index).SetValue(symbols.CompilationUnitPath(symbol).Name);
            row++;
        }
        sheet.Row(1).Style.Font.Bold = true;
        sheet.SheetView.FreezeRows(1);
    }
}

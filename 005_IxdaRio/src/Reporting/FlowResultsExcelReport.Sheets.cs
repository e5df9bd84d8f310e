using System.Globalization;
using ClosedXML.Excel;
using Microsoft.FSharp.Core;
using PrismPath = Vallavan.Syntax.AlPrismPath.PrismPath;

namespace IxdaRio.Reporting;

public static partial class FlowResultsExcelReport
{
    private const int FlowColumnCount = 6;

    /// <summary>
    /// Writes the Flows sheet: a bold, frozen header row, then one row per flow in the order given.
    /// </summary>
    internal static void WriteFlowsSheet(XLWorkbook workbook, Options options, Unit unitVar0)
    {
        IXLWorksheet sheet = workbook.AddWorksheet("Flows");
        for (int tag = 0; tag < FlowColumnCount; tag++)
        {
            FlowColumn column = new FlowColumn(tag);
            sheet.Cell(1, column.Index).SetValue(column.Header);
        }
        int row = 2;
        foreach (FlowRow flow in options.flows)
        {
            sheet.Cell(row, FlowColumn.ModulePublisher.Index).SetValue(flow.modulePublisher);
            sheet.Cell(row, FlowColumn.ModuleName.Index).SetValue(flow.moduleName);
            sheet.Cell(row, FlowColumn.ObjectType.Index).SetValue(flow.objectType.ToString());
            sheet.Cell(row, FlowColumn.ObjectName.Index).SetValue(flow.objectName);
            sheet.Cell(row, FlowColumn.NodePath.Index).SetValue(flow.nodePath);
            sheet.Cell(row, FlowColumn.Notes.Index).SetValue(flow.notes);
            row++;
        }
        sheet.Row(1).Style.Font.Bold = true;
        sheet.SheetView.FreezeRows(1);
        sheet.Columns(1, FlowColumnCount).AdjustToContents();
    }

    /// <summary>
    /// Scenario rows of a shortest-path search: the source and the target node, each by its prism
    /// path when it has one, else by its graph node id.
    /// </summary>
    internal static void WriteShortestPathScenario(Options options, IXLWorksheet worksheet, FlowScenario scenario, Unit unitVar0)
    {
        FlowScenario.ShortestPath shortestPath = (FlowScenario.ShortestPath)scenario;
        worksheet.Cell(7, 1).SetValue("Scenario");
        worksheet.Cell(7, 2).SetValue("Shortest path");
        WriteNodeDescriptor(worksheet, 8, "Source", shortestPath._source);
        WriteNodeDescriptor(worksheet, 10, "Target", shortestPath._target);
    }

    private static void WriteNodeDescriptor(IXLWorksheet worksheet, int row, string label, NodeDescriptor node)
    {
        worksheet.Cell(row, 1).SetValue(label + " Prism Path");
        worksheet.Cell(row + 1, 1).SetValue(label + " Descriptor");
        if (node.path != null)
        {
            PrismPath path = node.path.Value;
            worksheet.Cell(row, 2).SetValue(path.CanonicalUriString);
            worksheet.Cell(row + 1, 2).SetValue(path.PrettyPrinted());
        }
        else
        {
            worksheet.Cell(row + 1, 2).SetValue("Node " + node.id.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Scenario rows of the search for flows that read, insert, modify or delete records of one
    /// table: the source path and the table number.
    /// </summary>
    internal static void WriteReachableRimdingScenario(Options options, IXLWorksheet worksheet, FlowScenario scenario, Unit unitVar0)
    {
        FlowScenario.ReachableRimding reachableRimding = (FlowScenario.ReachableRimding)scenario;
        PrismPath source = reachableRimding._source;
        worksheet.Cell(7, 1).SetValue("Scenario");
        worksheet.Cell(7, 2).SetValue("Reachable record reads, inserts, modifies and deletes");
        worksheet.Cell(8, 1).SetValue("Source Prism Path");
        worksheet.Cell(8, 2).SetValue(source.CanonicalUriString);
        worksheet.Cell(9, 1).SetValue("Source Descriptor");
        worksheet.Cell(9, 2).SetValue(source.PrettyPrinted());
        worksheet.Cell(10, 1).SetValue("Table");
        worksheet.Cell(10, 2).SetValue(reachableRimding._table);
    }
}

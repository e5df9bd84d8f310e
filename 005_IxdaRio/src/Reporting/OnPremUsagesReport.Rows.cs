using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Graph;

namespace IxdaRio.Reporting;

public static partial class OnPremUsagesReport
{
    /// <summary>
    /// Runs a SPARQL select query on the code graph and asks for the JSON result format.
    /// </summary>
    internal static FSharpAsync<SparqlResultsStream> ExecuteSparqlSelectResultAsync(this ICodeGraphService service, string query) =>
        service.ExecuteSparqlAsync(query, SetModule.Singleton(SparqlResultsFormat.Json));

    private static readonly string[] NodeColumns =
    {
        "ModuleId", "ModulePublisher", "ModuleName", "ModuleVersion", "ObjectType", "ObjectName",
        "DeclarationLabel", "DeclarationName", "DeclarationPosition", "NodeLabel", "NodeName", "NodePosition"
    };

    /// <summary>
    /// Header row: the columns of the usage node, then those of the declaration node, then the
    /// object-scope flag. The cells are tab-separated.
    /// </summary>
    internal static async Task<Unit> WriteHeaderAsync(StreamWriter output, Unit unitVar)
    {
        foreach (string prefix in new[] { "Usage", "Declaration" })
        {
            foreach (string column in NodeColumns)
            {
                await output.WriteAsync(prefix + column);
                await output.WriteAsync("\t");
            }
        }
        await output.WriteLineAsync("IsObjectScope");
        return null;
    }

    /// <summary>
    /// Writes the cells of one node, each followed by a tab, in the order of NodeColumns.
    /// </summary>
    internal static async Task<Unit> WriteNodeAsync(StreamWriter output, FlatGraphNode node)
    {
        string[] cells =
        {
            node.ModuleId.ToString(),
            node.ModulePublisher,
            node.ModuleName,
            node.ModuleVersion,
            node.ObjectType.ToString(),
            node.ObjectName,
            node.DeclarationNodeLabel.ToString(),
            node.DeclarationNodeName.IsSome ? node.DeclarationNodeName.Value : string.Empty,
            node.DeclarationNodePosition.IsSome ? node.DeclarationNodePosition.Value.ToString(CultureInfo.InvariantCulture) : string.Empty,
            node.NodeLabel.ToString(),
            node.NodeName.IsSome ? node.NodeName.Value : string.Empty,
            node.NodePosition.IsSome ? node.NodePosition.Value.ToString(CultureInfo.InvariantCulture) : string.Empty,
        };
        foreach (string cell in cells)
        {
            await output.WriteAsync(cell);
            await output.WriteAsync("\t");
        }
        return null;
    }
}

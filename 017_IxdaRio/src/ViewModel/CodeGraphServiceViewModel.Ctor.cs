using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using Vallavan.Graph;

namespace IxdaRio.ViewModel;

public partial class CodeGraphServiceViewModel
{
    /// <summary>The query page of a running code graph service; the known queries come from the library.</summary>
    public CodeGraphServiceViewModel(IAppWorkspace workspace, ICodeGraphService service)
    {
        this.workspace = workspace;
        this.service = service;
        this.queries = Vallavan.Graph.Sparql.SparqlQueries.Known
            .Select(q => new KnownQueryViewModel(q.FileName, q.Sparql))
            .ToImmutableArray();
        this.selectedQueryParameters = new ObservableCollection<SparqlTemplateArgumentViewModel>();
        this.selectedQueryIndex = 0;
        this.sparqlQuery = "";
        this.uiContext = System.Threading.SynchronizationContext.Current;
    }

    /// <summary>The UI thread's context (the page is made there); query answers switch back to it.</summary>
    internal System.Threading.SynchronizationContext uiContext;

    /// <summary>Rebuilds the parameter inputs from the template comments at the head of the current query.</summary>
    internal void SetQueryParameters()
    {
        this.selectedQueryParameters.Clear();
        foreach (var parameter in Vallavan.Graph.Sparql.SparqlMetadata.ParseSparqlTemplateParameters(this.sparqlQuery ?? ""))
        {
            SparqlTemplateArgumentViewModel argument = parameter.Type switch
            {
                Vallavan.Graph.Sparql.SparqlTemplateType.Uri uri => new SparqlUriTemplateParameterViewModel(uri.prefix, parameter.Name),
                Vallavan.Graph.Sparql.SparqlTemplateType.Literal literal => new SparqlLiteralTemplateParameterViewModel(literal.dataType, parameter.Name),
                _ => null,
            };
            if (argument != null)
                this.selectedQueryParameters.Add(argument);
        }
    }

    /// <summary>The ports the service listens on (its ping port and its web page port), where it has them.</summary>
    public int[] ListeningPorts =>
        this.service == null
            ? System.Array.Empty<int>()
            : new[] { this.service.PingUri, this.service.WebPage }.Where(uri => uri != null).Select(uri => uri.Value.Port).ToArray();

    private int runningSparqlOperations;

    /// <summary>True while a query sent by this page has not answered yet.</summary>
    public bool IsSparqlOperationRunning => this.runningSparqlOperations > 0;

    /// <summary>Runs the query on the service and reads its JSON results as text; a failure gives its message.</summary>
    internal async System.Threading.Tasks.Task<Microsoft.FSharp.Core.FSharpResult<string, string>> ReadOutputAsync(string query)
    {
        this.runningSparqlOperations++;
        this.OnPropertyChanged(nameof(IsSparqlOperationRunning));
        try
        {
            var accept = Microsoft.FSharp.Collections.SetModule.Singleton(Vallavan.Graph.SparqlResultsFormat.Json);
            var results = await Microsoft.FSharp.Control.FSharpAsync.StartAsTask(this.service.ExecuteSparqlAsync(query, accept), null, null);
            using var reader = new System.IO.StreamReader(results.Stream);
            return Microsoft.FSharp.Core.FSharpResult<string, string>.NewOk(await reader.ReadToEndAsync());
        }
        catch (System.Exception error)
        {
            return Microsoft.FSharp.Core.FSharpResult<string, string>.NewError(error.Message);
        }
        finally
        {
            this.runningSparqlOperations--;
            this.OnPropertyChanged(nameof(IsSparqlOperationRunning));
        }
    }
}

public partial class SparqlLiteralTemplateParameterViewModel
{
    /// <summary>The typed value of the entered text; an untyped parameter takes the text as it is.</summary>
    internal Microsoft.FSharp.Core.FSharpResult<object, string> TryParse() =>
        this.xsType == null
            ? Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk(this.value)
            : Vallavan.Graph.Sparql.XmlSchemaMetadata.TryParseXsValue(this.xsType.Value, this.value);
}

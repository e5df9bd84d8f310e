using System;
using System.ComponentModel;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Graph.Server;

/// <summary>
/// General app server configuration.
/// </summary>
public sealed class GraphServerConfiguration
{
    /// <summary>
    /// Directory of the triple data that was imported.
    /// </summary>
    internal string triplesPath;

    /// <summary>
    /// Also used as the Id of the exposed service.
    /// </summary>
    internal Ulid serviceId;

    internal PortNumber port;

    internal string appDataPath;

    internal string appPath;

    internal string datasetBaseName;

    /// <summary>
    /// Used as a path segment in the query URI, so it must be valid inside a URI path.
    /// </summary>
    internal string datasetName;

    /// <summary>
    /// The server runs from the graph server folder; the dataset base name defaults to "ds", and
    /// the dataset is named after it.
    /// </summary>
    public GraphServerConfiguration(Ulid serviceId, string triplesPath, PortNumber port, string appDataPath, FSharpOption<string> datasetBaseName)
    {
        this.serviceId = serviceId;
        this.triplesPath = triplesPath;
        this.port = port;
        this.appDataPath = appDataPath;
        this.appPath = GraphServerEnv.GraphServerPath;
        this.datasetBaseName = datasetBaseName == null ? "ds" : datasetBaseName.Value;
        this.datasetName = this.datasetBaseName;
    }

    /// <summary>
    /// A unique identifier for the corresponding exposed service.
    /// </summary>
    [Diagnostic]
    [DisplayName("Id")]
    public Ulid Id => serviceId;

    /// <summary>
    /// The path to the server's database.
    /// </summary>
    [Diagnostic]
    [DisplayName("Database path")]
    public string AppPath => appPath;


    /// <summary>
    /// The base name of the dataset.
    /// </summary>
    [Diagnostic]
    [DisplayName("Dataset base name")]
    public string DatasetBaseName => datasetBaseName;


    /// <summary>
    /// The name under which the triples have been imported.
    /// </summary>
    [Diagnostic]
    [DisplayName("Dataset name")]
    public string DatasetName => datasetName;

    /// <summary>
    /// Path to the triples data.
    /// </summary>
    [Diagnostic]
    [DisplayName("Triples path")]
    public string TriplesDataPath => triplesPath;

    /// <summary>
    /// Path to the server's application's data.
    /// </summary>
    [Diagnostic]
    [DisplayName("Server app data path")]
    public string AppDataPath => appDataPath;

    /// <summary>
    /// The server's port.
    /// </summary>
    [Diagnostic]
    [DisplayName("Server port")]
    public PortNumber Port => port;

    /// <summary>
    /// The server's root URI.
    /// </summary>
    [Diagnostic]
    [DisplayName("Server uri")]
    public Uri ServerUri => new Uri($"http://localhost:{port.Item}/");

    /// <summary>
    /// Path to the server's queryable data.
    /// </summary>
    [Diagnostic]
    [DisplayName("Server dataset query uri")]
    public Uri ServerDatasetQueryUri => new Uri(this.ServerUri, datasetName + "/query");
}

/*
 * Exports the object dependency graph of a workspace symbol index as a CSV file. SaveCsvFile opens
 * a UTF-8 file, replacing any existing content, and wraps it in a CsvWriter using the invariant
 * culture. It then passes a CsvObjectDependencyWriter to Save, which writes the header, one row
 * per generalized triple of the object graph, and then the trailer. The writer requires the header
 * before any row, and ToRow builds each row from the dependency type and the source and target
 * nodes. The developer namespace forwards its options to the same export.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.FSharp.Core;
using SingleInstance;
using Vallavan.Basis.Graph;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.Reporting
{
  /// <summary>
  /// Writes each dependency as one CsvObjectDependency row: the dependency type, then type, namespace and name of source and target.
  /// </summary>
  public sealed class CsvObjectDependencyWriter : IObjectDependencyWriter
  {
    internal CsvWriter writer;
    internal WorkspaceSymbolIndex symbols;
    /// <summary>
    /// WriteHeader sets this flag. WriteObjectDependency throws while it is still false, and a
    /// second WriteHeader call throws once it is true.
    /// </summary>
    internal bool isHeaderWritten;
    internal bool isTrailerWritten;

    public CsvObjectDependencyWriter(CsvWriter writer, WorkspaceSymbolIndex symbols)
    {
      this.writer = writer;
      this.symbols = symbols;
    }

    public void WriteHeader(PrismReportHeader header)
    {
      if (isHeaderWritten)
        throw new Exception("Header has already been written.");
      // The header fields come from the CsvObjectDependency record type, and NextRecord ends the
      // header line so the first data row starts on its own line.
      writer.WriteHeader<CsvObjectDependency>();
      writer.NextRecord();
      isHeaderWritten = true;
    }

    public void WriteTrailer()
    {
      // Flushing pushes buffered rows to the stream, but the file itself stays open until
      // SaveCsvFile's using blocks dispose it.
      writer.Flush();
      isTrailerWritten = true;
    }

    public void WriteObjectDependency(Triple<ObjectGraphNode, ObjectDependencyType> dependency)
    {
      if (!isHeaderWritten)
        throw new Exception("Header must be written before subsequent write operations.");
      writer.WriteRecord(ToRow(dependency));
      writer.NextRecord();
    }

    /// <summary>
    /// Subject fills the source columns and Object fills the target columns. For each node, the
    /// type comes from its resolved reference, while the namespace and name come from separate
    /// helper lookups on the same writer.
    /// </summary>
    internal CsvObjectDependency ToRow(Triple<ObjectGraphNode, ObjectDependencyType> dependency) =>
      new CsvObjectDependency(
        dependency.Property.ToString(),
        Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(CsvDependencyHelpers.ResolveNodeReference(this, dependency.Subject)),
        CsvDependencyHelpers.GetNodeNamespaceName(this, dependency.Subject),
        CsvDependencyHelpers.GetNodeIdentifierName(this, dependency.Subject),
        Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(CsvDependencyHelpers.ResolveNodeReference(this, dependency.Object)),
        CsvDependencyHelpers.GetNodeNamespaceName(this, dependency.Object),
        CsvDependencyHelpers.GetNodeIdentifierName(this, dependency.Object));
  }

  public static partial class ObjectDependenciesReport
  {
    /// <summary>
    /// Header, then every dependency of the object graph of the symbol index, then the trailer.
    /// </summary>
    public static void Save(Options options)
    {
      IObjectDependencyWriter writer = options.Writer;
      writer.WriteHeader(options.Header);
      foreach (Triple<ObjectGraphNode, ObjectDependencyType> dependency in options.Symbols.ObjectGraph.GeneralizedTriples)
        writer.WriteObjectDependency(dependency);
      writer.WriteTrailer();
    }

    /// <summary>
    /// The header stamps the current local time, the workspace descriptor and the name of the
    /// active application profile of the current license.
    /// </summary>
    internal static PrismReportHeader NewHeader(WorkspaceSourceRef workspaceSource) =>
      new PrismReportHeader(DateTimeOffset.Now, workspaceSource.Descriptor, LicenseManager.Instance.CurrentLicenseStatus.ActiveApplicationProfile.Name);

    public static void SaveCsvFile(CsvOptions options)
    {
      using StreamWriter streamWriter = new StreamWriter(options.FileName, false, Encoding.UTF8);
      using CsvWriter csvWriter = new CsvWriter(streamWriter, new CsvConfiguration(CultureInfo.InvariantCulture), leaveOpen: false);
      // The same symbol index supplies both the graph that Save iterates and the writer's node
      // lookups, and leaveOpen false lets disposing the CsvWriter also close the stream writer.
      Save(new Options(options.Symbols, new CsvObjectDependencyWriter(csvWriter, options.Symbols), NewHeader(options.WorkspaceSource)));
    }
  }
}

namespace IxdaRio.Reporting.Developer
{
  public static partial class ObjectDependenciesReport
  {
    /// <summary>
    /// The developer export writes the same rows as IxdaRio.Reporting.ObjectDependenciesReport.
    /// </summary>
    public static void SaveCsvFile(CsvOptions options) =>
      IxdaRio.Reporting.ObjectDependenciesReport.SaveCsvFile(new IxdaRio.Reporting.ObjectDependenciesReport.CsvOptions(options.FileName, options.WorkspaceSource, options.Symbols));
  }
}

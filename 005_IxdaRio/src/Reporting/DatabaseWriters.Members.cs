/*
 * Database and XML outputs of the object-dependency report, plus the SQL insert for usage rows.
 * Each dependency triple is flattened into a row by the CSV writer's ToRow mapping. The row is
 * then either inserted as an ObjectDependency row tagged with the export's headerId, or written as
 * an XML element, so every format carries the same values. SaveXmlFile and SaveSql open the
 * output, hand a writer to Save and dispose the output once Save returns. The developer-namespace
 * types reuse the same insert and forward their options to the regular report.
 */
using System;
using Dapper;
using Microsoft.Data.SqlClient;
using Microsoft.FSharp.Core;
using Vallavan.Basis.Graph;
using Vallavan.Index;
using Vallavan.Workspace;

namespace IxdaRio.Reporting
{
  internal static class ObjectDependencyRows
  {
    /// <summary>
    /// Inserts one ObjectDependency row of the export headerId; every value goes in as a parameter.
    /// </summary>
    internal static void Insert(SqlConnection connection, int headerId, CsvObjectDependency row) =>
      connection.Execute(
        "insert into ObjectDependency (HeaderId, DependencyType, SourceObjectType, SourceObjectNamespace, SourceObjectName, TargetObjectType, TargetObjectNamespace, TargetObjectName) values (@HeaderId, @DependencyType, @SourceObjectType, @SourceObjectNamespace, @SourceObjectName, @TargetObjectType, @TargetObjectNamespace, @TargetObjectName)",
        new
        {
          HeaderId = headerId,
          row.DependencyType,
          row.SourceObjectType,
          row.SourceObjectNamespace,
          row.SourceObjectName,
          row.TargetObjectType,
          row.TargetObjectNamespace,
          row.TargetObjectName
        });
  }

  public sealed partial class DatabaseObjectDependencyWriter
  {
    /// <summary>
    /// The connection is stored on this class and also on its DatabaseReportWriter base view, so
    /// code that reaches it through either member sees the same connection. It is not opened here;
    /// SaveSql opens it first. InitializationState is set last, after every field has been
    /// assigned.
    /// </summary>
    public DatabaseObjectDependencyWriter(SqlConnection connection, WorkspaceSymbolIndex symbols)
    {
      this.connection = connection;
      ((DatabaseReportWriter<Triple<QualifiableObjectReference, ObjectDependencyType>>)this).connection = connection;
      this.symbols = symbols;
      exportType = "ObjectDependencies";
      self = new FSharpRef<DatabaseObjectDependencyWriter>(this);
      InitializationState = 1;
    }

    /// <summary>
    /// The CSV writer serves only for its ToRow mapping, so it is built with no output. headerId is
    /// read at each call and ties the row to the current export's header row.
    /// </summary>
    internal void Insert(Triple<ObjectGraphNode, ObjectDependencyType> triple) =>
      ObjectDependencyRows.Insert(connection, headerId, new CsvObjectDependencyWriter(null, symbols).ToRow(triple));
  }

  public sealed partial class DatabaseUsageWriter
  {
    /// <summary>
    /// Inserts the current usage record as one Usage row of the export headerId; every value goes in as a parameter.
    /// </summary>
    internal void Insert<T>() =>
      connection.Execute(
        "insert into Usage (HeaderId, TargetObjectType, TargetObjectId, TargetObjectName, TargetDeclRefType, TargetDataType, TargetEvent, TargetDeclRefTypeReason, TargetId, TargetIdKey, SourceObjectType, SourceObjectName, SourceType, SourceId, SourceIdKey, Source2Id, Source2IdKey, SourceLineNo, SourceDocLineNo, SourceNamespace) values (@HeaderId, @TargetObjectType, @TargetObjectId, @TargetObjectName, @TargetDeclRefType, @TargetDataType, @TargetEvent, @TargetDeclRefTypeReason, @TargetId, @TargetIdKey, @SourceObjectType, @SourceObjectName, @SourceType, @SourceId, @SourceIdKey, @Source2Id, @Source2IdKey, @SourceLineNo, @SourceDocLineNo, @SourceNamespace)",
        new
        {
          HeaderId = headerId,
          record.TargetObjectType,
          record.TargetObjectId,
          record.TargetObjectName,
          record.TargetDeclRefType,
          record.TargetDataType,
          record.TargetEvent,
          record.TargetDeclRefTypeReason,
          record.TargetId,
          record.TargetIdKey,
          record.SourceObjectType,
          record.SourceObjectName,
          record.SourceType,
          record.SourceId,
          record.SourceIdKey,
          record.Source2Id,
          record.Source2IdKey,
          record.SourceLineNo,
          record.SourceDocLineNo,
          record.SourceNamespace
        });
  }

  /// <summary>
  /// XML form of the object-dependencies report: one ObjectDependency element per dependency.
  /// </summary>
  public sealed class XmlObjectDependencyWriter : XmlReportWriter, IObjectDependencyWriter
  {
    /// <summary>
    /// Handed to each ToRow mapping, which turns a graph-node triple into a flat row.
    /// </summary>
    internal WorkspaceSymbolIndex symbols;

    /// <summary>
    /// The XmlWriter belongs to the caller. SaveXmlFile disposes it after Save has returned.
    /// </summary>
    public XmlObjectDependencyWriter(System.Xml.XmlWriter writer, WorkspaceSymbolIndex symbols)
    {
      this.writer = writer;
      this.symbols = symbols;
      exportType = "ObjectDependencies";
    }

    public void WriteObjectDependency(Triple<ObjectGraphNode, ObjectDependencyType> dependency)
    {
      assertHeaderWritten();
      // Uses the same ToRow mapping as the database writer, so each element carries the values an
      // ObjectDependency row would hold.
      XmlRecordElement.Write(writer, "ObjectDependency", new CsvObjectDependencyWriter(null, symbols).ToRow(dependency));
    }
  }

  public static partial class ObjectDependenciesReport
  {
    /// <summary>
    /// Output is indented UTF-8. The using declaration disposes the XmlWriter at the end of the
    /// method, and disposal writes out anything still buffered. The file is therefore complete only
    /// after Save has returned.
    /// </summary>
    public static void SaveXmlFile(XmlOptions options)
    {
      using System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(options.FileName, new System.Xml.XmlWriterSettings { Encoding = System.Text.Encoding.UTF8, Indent = true });
      Save(new Options(options.Symbols, new XmlObjectDependencyWriter(xmlWriter, options.Symbols), NewHeader(options.WorkspaceSource)));
    }

    public static void SaveSql(SqlOptions options)
    {
      using SqlConnection connection = new SqlConnection(options.ConnectionString);
      // Opened before Save because the writer's constructor does not open it. Disposal at the end
      // of the method closes it again.
      connection.Open();
      Save(new Options(options.Symbols, new DatabaseObjectDependencyWriter(connection, options.Symbols), NewHeader(options.WorkspaceSource)));
    }
  }
}

namespace IxdaRio.Reporting.Developer
{
  public sealed partial class DatabaseObjectDependencyDeveloperWriter
  {
    /// <summary>
    /// Same mapping and same insert as the regular DatabaseObjectDependencyWriter, so developer
    /// exports fill ObjectDependency rows identically.
    /// </summary>
    internal void Insert(Triple<ObjectGraphNode, ObjectDependencyType> triple) =>
      ObjectDependencyRows.Insert(connection, headerId, new CsvObjectDependencyWriter(null, symbols).ToRow(triple));
  }

  public static partial class ObjectDependenciesReport
  {
    /// <summary>
    /// Copies the file name, workspace source and symbols into the regular options and delegates to
    /// them, so the developer XML output is exactly the regular one.
    /// </summary>
    public static void SaveXmlFile(XmlOptions options) =>
      IxdaRio.Reporting.ObjectDependenciesReport.SaveXmlFile(new IxdaRio.Reporting.ObjectDependenciesReport.XmlOptions(options.FileName, options.WorkspaceSource, options.Symbols));

    /// <summary>
    /// Same forwarding for SQL: the regular SaveSql opens the connection, writes and disposes it.
    /// </summary>
    public static void SaveSql(SqlOptions options) =>
      IxdaRio.Reporting.ObjectDependenciesReport.SaveSql(new IxdaRio.Reporting.ObjectDependenciesReport.SqlOptions(options.ConnectionString, options.WorkspaceSource, options.Symbols));
  }
}

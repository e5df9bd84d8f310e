/*
 * Writes name-resolution results to the SQL Server table NameResolution, one row per result, and
 * tags each row with the id of the export header row written through the base class. The caller
 * writes the header first, which sets headerId. Once isHeaderWritten is true, WriteNameResolution
 * can be called any number of times. Each call converts the result into NameResolutionData using
 * the workspace symbol index and inserts it with Dapper. A call made before the header is marked
 * written throws.
 */
using System;
using System.Runtime;
using System.Collections;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using Dapper;
using Microsoft.Data.SqlClient;
using Microsoft.FSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Vallavan.Index;

namespace IxdaRio.Reporting
{
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Sealed]
  public sealed class DatabaseNameResolutionWriter : DatabaseReportWriter<NameResolutionResult>, INameResolutionWriter
  {
    /// <summary>
    /// Passed to NameResolutionData.OfResult to turn a resolution result into flat row values.
    /// </summary>
    internal WorkspaceSymbolIndex symbols;

    internal SqlConnection connection;

    /// <summary>
    /// Refers to this same instance; the header check reads isHeaderWritten through it.
    /// </summary>
    internal FSharpRef<DatabaseNameResolutionWriter> self;

    /// <summary>
    /// Set to 1 as the constructor's last step; every method treats a lower value as an object
    /// still under construction and fails.
    /// </summary>
    internal int InitializationState;

    public DatabaseNameResolutionWriter(SqlConnection connection, WorkspaceSymbolIndex symbols)
    {
      // The connection is stored both here and in the base field, because the base
      // Insert(PrismReportHeader) reads the base copy while Insert(NameResolutionData) reads this
      // one.
      this.connection = connection;
      ((DatabaseReportWriter<NameResolutionResult>)this).connection = connection;
      this.symbols = symbols;
      // Stored as the ExportType column of the DeveloperExportHeader row.
      exportType = "NameResolution";
      self = new FSharpRef<DatabaseNameResolutionWriter>(this);
      InitializationState = 1;
    }

    public void Insert(NameResolutionData record)
    {
      if (InitializationState < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      }
      // Each dictionary key binds to the SQL parameter of the same name; HeaderId ties the row to
      // the header this writer inserted last.
      IDictionary<string, object> obj = ExtraTopLevelOperators.CreateDictionary<string, object>(ListModule.OfArray(new Tuple<string, object>[16]
      {
        new Tuple<string, object>("HeaderId", headerId),
        new Tuple<string, object>("SourceModule", record.SourceModuleValue),
        new Tuple<string, object>("SourceObjectType", record.SourceObjectTypeValue),
        new Tuple<string, object>("SourceObjectName", record.SourceObjectNameValue),
        new Tuple<string, object>("SourceId", record.SourceIdValue),
        new Tuple<string, object>("SourceIdKey", record.SourceIdKeyValue),
        new Tuple<string, object>("TargetModule", record.TargetModuleValue),
        new Tuple<string, object>("TargetObjectType", record.TargetObjectTypeValue),
        new Tuple<string, object>("TargetObjectName", record.TargetObjectNameValue),
        new Tuple<string, object>("TargetDeclRefType", record.TargetDeclRefTypeValue),
        new Tuple<string, object>("TargetId", record.TargetIdValue),
        new Tuple<string, object>("TargetIdKey", record.TargetIdKeyValue),
        new Tuple<string, object>("TargetDataType", record.TargetDataTypeValue),
        new Tuple<string, object>("TargetEvent", record.TargetEventValue),
        new Tuple<string, object>("UnresolvedReasonName", record.UnresolvedReasonNameValue),
        new Tuple<string, object>("UnresolvedReasonMessage", record.UnresolvedReasonMessageValue)
      }));
      // Runs one parameterized INSERT per record, with no transaction passed.
      SqlMapper.Execute(connection, "insert into NameResolution (HeaderId, SourceModule, SourceObjectType, SourceObjectName, SourceId, SourceIdKey, TargetModule, TargetObjectType, TargetObjectName, TargetDeclRefType, TargetId, TargetIdKey, TargetDataType, TargetEvent, UnresolvedReasonName, UnresolvedReasonMessage) values (@HeaderId, @SourceModule, @SourceObjectType, @SourceObjectName, @SourceId, @SourceIdKey, @TargetModule, @TargetObjectType, @TargetObjectName, @TargetDeclRefType, @TargetId, @TargetIdKey, @TargetDataType, @TargetEvent, @UnresolvedReasonName, @UnresolvedReasonMessage);", obj, null, null, null);
    }

    void INameResolutionWriter.WriteNameResolution(NameResolutionResult resolvedName)
    {
      if (InitializationState < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      }
      // The header check runs before the conversion, so when it fails nothing is converted or
      // inserted.
      assertHeaderWritten();
      Insert(NameResolutionData.OfResult(resolvedName, symbols));
    }

    internal void assertHeaderWritten()
    {
      // Reads the flag from the instance held in self.
      if (!LanguagePrimitives.IntrinsicFunctions.CheckThis(self.contents).isHeaderWritten)
      {
        throw new Exception("Header must be written before subsequent write operations.");
      }
    }
  }
}

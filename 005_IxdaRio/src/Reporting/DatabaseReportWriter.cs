/*
 * Shared base for the database report writers. It holds the connection, the export type, the
 * header and trailer flags, and the identity of the header row that every detail row written by a
 * subclass refers to.
 */
using System;
using System.Runtime;
using System.Linq;
using System.Collections;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using Dapper;
using Microsoft.Data.SqlClient;
using Microsoft.FSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Linq;

namespace IxdaRio.Reporting
{
  [Serializable]
  [AbstractClass]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public abstract partial class DatabaseReportWriter<RowType> : IPrismReportWriter
  {
    internal string exportType;

    internal SqlConnection connection;

    /// <summary>
    /// Subclasses check this flag before every detail write.
    /// </summary>
    internal bool isHeaderWritten;

    internal bool isTrailerWritten;

    internal int headerId;

    public void Insert(PrismReportHeader header)
    {
      IDictionary<string, object> obj = ExtraTopLevelOperators.CreateDictionary<string, object>(ListModule.OfArray(new Tuple<string, object>[4]
      {
        new Tuple<string, object>("ExportType", exportType),
        new Tuple<string, object>("Codebase", header.WorkspacePathValue),
        new Tuple<string, object>("Timestamp", header.TimestampValue),
        new Tuple<string, object>("ApplicationProfile", header.ApplicationProfileValue)
      }));
      // The INSERT and SELECT SCOPE_IDENTITY run as one batch, so the id returned belongs to the
      // header row just inserted; Single throws unless exactly one value comes back.
      headerId = Enumerable.Single(SqlMapper.Query<int>(connection, "insert into DeveloperExportHeader (ExportType, Codebase, Timestamp, ApplicationProfile) values (@ExportType, @CodeBase, @Timestamp, @ApplicationProfile); SELECT CAST(SCOPE_IDENTITY() as int)", obj));
    }
  }
}

/*
 * Writes object-dependency triples to the database through the shared DatabaseReportWriter base
 * and refuses every write until the report header has been marked written.
 */
using System;
using System.Runtime;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.Data.SqlClient;
using Microsoft.FSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Quotations;
using Vallavan.Index;
using Vallavan.Workspace;

namespace IxdaRio.Reporting
{
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Sealed]
  public sealed partial class DatabaseObjectDependencyWriter : DatabaseReportWriter<Vallavan.Basis.Graph.Triple<QualifiableObjectReference, ObjectDependencyType>>, IObjectDependencyWriter
  {
    internal WorkspaceSymbolIndex symbols;

    internal SqlConnection connection;

    internal FSharpRef<DatabaseObjectDependencyWriter> self;

    internal int InitializationState;

    /// <summary>
    /// The steps run in this order: construction check, header check, then Insert, so a triple
    /// reaches Insert only on a fully built writer whose header is written.
    /// </summary>
    void IObjectDependencyWriter.WriteObjectDependency(Vallavan.Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType> triple)
    {
      if (InitializationState < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      }
      assertHeaderWritten();
      Insert(triple);
    }

    /// <summary>
    /// Throws a plain Exception, which stops the caller's write at this point.
    /// </summary>
    internal void assertHeaderWritten()
    {
      if (!LanguagePrimitives.IntrinsicFunctions.CheckThis(self.contents).isHeaderWritten)
      {
        throw new Exception("Header must be written before subsequent write operations.");
      }
    }
  }
}

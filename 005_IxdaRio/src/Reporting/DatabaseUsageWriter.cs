/*
 * Builds usage rows from a stream of nested callbacks. A target-object start creates a fresh
 * UsageData record and sets its target. Site and source callbacks fill in more fields on that same
 * record. The target-object stop writes the record with Insert. Every callback first checks that
 * construction finished and that the header is written.
 */
using System;
using System.Runtime;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.FSharp;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Vallavan.Workspace;

namespace IxdaRio.Reporting
{
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Sealed]
  public sealed partial class DatabaseUsageWriter : DatabaseReportWriter<UsageData>, IUsageWriter
  {
    internal FSharpRef<DatabaseUsageWriter> self;

    /// <summary>
    /// Shared by the callbacks and replaced on each WriteTargetObjectStart, so site and source
    /// calls change the record created by the most recent start.
    /// </summary>
    internal UsageData record;

    internal int InitializationState;

    void IUsageWriter.WriteTargetObjectStart(QualifiedObjectReference qoref)
    {
      if (InitializationState < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      }
      assertHeaderWritten();
      record = UsageData.CreateEmptyRecord();
      record.SetTargetObject(qoref);
    }

    void IUsageWriter.WriteTargetSiteStart(Vallavan.Semantics.SemanticAnalysis.DeclarationReference declRef)
    {
      if (InitializationState < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      }
      assertHeaderWritten();
      record.SetTargetDeclarationReference(declRef);
    }

    void IUsageWriter.WriteSourceSite(Vallavan.Semantics.SemanticAnalysis.Link usageLink)
    {
      if (InitializationState < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      }
      assertHeaderWritten();
      record.SetSource(usageLink);
    }

    /// <summary>
    /// Only checks state; nothing is written when a site ends.
    /// </summary>
    void IUsageWriter.WriteTargetSiteStop()
    {
      if (InitializationState < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      }
      assertHeaderWritten();
    }

    void IUsageWriter.WriteTargetObjectStop()
    {
      if (InitializationState < 1)
      {
        LanguagePrimitives.IntrinsicFunctions.FailInit();
      }
      assertHeaderWritten();
      // The only write point, so a record reaches the database only when its target object stops.
      Insert<Unit>();
    }

    internal void assertHeaderWritten()
    {
      if (!LanguagePrimitives.IntrinsicFunctions.CheckThis(self.contents).isHeaderWritten)
      {
        throw new Exception("Header must be written before subsequent write operations.");
      }
    }
  }
}

/*
 * Extends the header-and-trailer writer contract with paired start and stop calls for target
 * objects and target sites, plus a call that writes one source site link.
 */
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting.Developer;

[Interface]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IUsageDeveloperWriter : IDeveloperWriter
{
  void WriteTargetObjectStart(QualifiedObjectReference targetObject);
  void WriteTargetSiteStart(DeclarationReference targetSite);
  void WriteSourceSite(Link sourceSite);
  void WriteTargetSiteStop();
  void WriteTargetObjectStop();
}

/*
 * Extends the header-and-trailer writer contract with a call that writes one object dependency,
 * given as a Triple over ObjectGraphNode and ObjectDependencyType.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis.Graph;
using Vallavan.Index;

namespace IxdaRio.Reporting.Developer;

[Interface]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IObjectDependencyDeveloperWriter : IDeveloperWriter
{
  void WriteObjectDependency(Triple<ObjectGraphNode, ObjectDependencyType> objectDependency);
}

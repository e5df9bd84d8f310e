/*
 * Extends the header-and-trailer writer contract with a call that writes one name resolution
 * result.
 */
using Microsoft.FSharp.Core;

namespace IxdaRio.Reporting.Developer;

[Interface]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface INameResolutionDeveloperWriter : IDeveloperWriter
{
  void WriteNameResolution(NameResolutionResult nameResolution);
}

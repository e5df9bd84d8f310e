/*
 * Contract shared by developer export writers for writing a header and a trailer.
 */
using Microsoft.FSharp.Core;

namespace IxdaRio.Reporting.Developer;

[Interface]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IDeveloperWriter
{
  void WriteHeader(DeveloperExportHeader header);
  void WriteTrailer();
}

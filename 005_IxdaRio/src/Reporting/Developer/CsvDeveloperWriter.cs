/*
 * Abstract CSV base for developer export writers, generic over the row type and implementing the
 * shared header-and-trailer contract.
 */
using System;
using Microsoft.FSharp.Core;
using CsvHelper;

namespace IxdaRio.Reporting.Developer;

[Serializable]
[AbstractClass]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public abstract partial class CsvDeveloperWriter<RowType> : IDeveloperWriter
{
  internal CsvWriter? writer;
  internal string? exportType;
  /// <summary>
  /// Header and trailer have separate flags, and both start false by default.
  /// </summary>
  internal bool isHeaderWritten;
  internal bool isTrailerWritten;
}

/*
 * Abstract XML counterpart of the CSV developer writer base, holding a nullable XmlWriter, the
 * export type string and flags for the header and trailer.
 */
using System;
using Microsoft.FSharp.Core;

namespace IxdaRio.Reporting.Developer;

[Serializable]
[AbstractClass]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public abstract partial class XmlDeveloperWriter : IDeveloperWriter
{
  internal System.Xml.XmlWriter? writer;
  internal string? exportType;
  internal bool isHeaderWritten;
  internal bool isTrailerWritten;
}

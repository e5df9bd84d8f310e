/*
 * Writes usage reports as XML through an XmlWriter held by this class.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Xml;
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
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Sealed]
  public sealed partial class XmlUsageWriter : XmlReportWriter, IUsageWriter
  {
    internal XmlWriter writer;

    [CompilationArgumentCounts(new int[] { 1, 1 })]
    internal void writeName(string prefix, string name)
    {
      // The attribute name is the prefix plus "Id": prefix "Target" with name "Orders" writes
      // TargetId="Orders" on the current element.
      writer.WriteAttributeString(prefix + "Id", name);
    }
  }
}

/*
 * Data for one navigation history entry: a semantic link, a counter, a Guid id and a time, held in
 * internal fields with no behaviour.
 */
using System;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public class HistoryLink
    {
        internal global::Vallavan.Semantics.SemanticAnalysis.Link link;
        internal int counter;
        internal global::System.Guid id;
        internal DateTime time;
    }
}

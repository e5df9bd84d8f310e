/*
 * Reads an object's name from a reference through XliffHashedNodeName.TryFromNameRef, keeping only
 * its Name field; a ValueNone from that parse stays ValueNone.
 */
using Microsoft.FSharp.Core;
using System;
using Vallavan.Basis;

using static Prelude;

namespace Vallavan.Syntax.Xliff;

[AutoOpen, CompilationMapping(SourceConstructFlags.Module)]
public static class XliffObjectReferenceExtensions
{
    public static FSharpValueOption<string> TryGetObjectName(ObjectReference reference) =>
        Microsoft.FSharp.Core.ValueOption.Map(FuncConvert.FromFunc<XliffHashedNodeName, string>(nodeName => nodeName.Name), XliffHashedNodeName.TryFromNameRef(reference));
}

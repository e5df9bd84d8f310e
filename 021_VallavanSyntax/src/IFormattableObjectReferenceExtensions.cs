/*
 * Turns an object reference into quoted text, using its name or else its id.
 */
using System;
using Vallavan.Basis;
using Microsoft.FSharp.Core;
using static Prelude;

namespace Vallavan.Syntax;

[AutoOpen, CompilationMapping(SourceConstructFlags.Module)]
public static class IFormattableObjectReferenceExtensions
{
    /// <summary>
    /// With Name ValueSome the name gets nameQuoting; with ValueNone the id's string gets idQuoting
    /// instead.
    /// </summary>
    [Obsolete]
    public static string FormatReference(IFormattableObjectReference self, Quoting nameQuoting,
        Quoting idQuoting) =>
        self.Name is FSharpValueOption<string> { IsSome: true, Value: var x } ? x.Quote(nameQuoting) : self.Id.Value.ToString().Quote(idQuoting);
}

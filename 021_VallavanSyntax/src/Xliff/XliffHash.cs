/*
 * Hashes a name's characters with FNV, adds 2147483647 as a long, and prints the sum in invariant
 * culture.
 */
using System;
using Vallavan.Basis;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff;

[RequireQualifiedAccess, CompilationMapping(SourceConstructFlags.Module)]
public static class XliffHash
{
    public static string Of(string name) => (FnvHash.OfCharSpan(name.AsSpan()) + 2147483647L).ToString(System.Globalization.CultureInfo.InvariantCulture);
}

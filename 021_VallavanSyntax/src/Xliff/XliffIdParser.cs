/*
 * Splits an Xliff node id such as "Table 12345" into a parsed node kind and the hash text.
 */
using Microsoft.Extensions.ObjectPool;
using static Prelude;
using String = System.String;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff;

[RequireQualifiedAccess, CompilationMapping(SourceConstructFlags.Module)]
public static class XliffIdParser
{
    public static XliffNodeHash ParseNode(string node)
    {
        var parts = node.Split(' ');
        // Only exactly two space-separated parts pass; "", "Table" or a double space each throw an
        // exception.
        if (parts.Length != 2)
        {
            PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Unit>, Unit>(new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Expected 2 Xliff Id parts: %s")).Invoke(node);
        }

        return new XliffNodeHash(XliffNodeKind.Parse(parts[0]), parts[1]);
    }
}

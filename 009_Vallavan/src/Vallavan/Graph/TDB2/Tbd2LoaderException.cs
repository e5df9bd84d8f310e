using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph.TDB2;

/// <summary>The TDB2 bulk load could not start or failed; the message tells why.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class Tbd2LoaderException : Exception
{
    public Tbd2LoaderException(string message)
        : base(message)
    {
    }
}

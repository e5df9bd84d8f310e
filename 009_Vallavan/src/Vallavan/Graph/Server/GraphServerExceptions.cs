using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph.Server;

/// <summary>The graph server answered with a failure status; the message is its response body.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class GraphHttpClientException : Exception
{
    public GraphHttpClientException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}

/// <summary>The graph server's folder or JAR file is not where the environment says.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class GraphServerEnvException : Exception
{
    public GraphServerEnvException(string message)
        : base(message)
    {
    }
}

/// <summary>The SPARQL endpoint answered with a failure status; the message is its response body.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class SparqlHttpClientException : Exception
{
    public SparqlHttpClientException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}

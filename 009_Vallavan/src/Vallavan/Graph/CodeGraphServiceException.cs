using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

/// <summary>
/// A failure of a code graph service, with the failure that caused it when there is one.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class CodeGraphServiceException : Exception
{
    public CodeGraphServiceException()
    {
    }

    public CodeGraphServiceException(string message, FSharpOption<Exception> innerException)
        : base(message, innerException?.Value)
    {
    }
}

/// <summary>A service of the supervisor could not be started, stopped or restarted.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class CodeGraphServiceSupervisorException : CodeGraphServiceException
{
    public CodeGraphServiceSupervisorException(string message, FSharpOption<Exception> innerException)
        : base(message, innerException)
    {
    }
}

/// <summary>A response came in a media type that is no known SPARQL results format.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class UnknownSparqlResultsFormatException : Exception
{
    public UnknownSparqlResultsFormatException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}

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

using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

/// <summary>
/// Decides what happens to a failure of one stage: TryHandle absorbs it (true), else
/// RunDefaultHandler gets the stage and a thunk that rethrows it.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ExceptionHandler<TStage>
{
    internal FSharpFunc<Tuple<TStage, Exception>, bool> tryHandle;
    internal FSharpFunc<Tuple<TStage, FSharpFunc<Unit, Unit>>, Unit> runDefaultHandler;

    public ExceptionHandler(
        FSharpFunc<Tuple<TStage, Exception>, bool> tryHandle,
        FSharpFunc<Tuple<TStage, FSharpFunc<Unit, Unit>>, Unit> runDefaultHandler)
    {
        this.tryHandle = tryHandle;
        this.runDefaultHandler = runDefaultHandler;
    }

    public FSharpFunc<Tuple<TStage, Exception>, bool> TryHandle => tryHandle;

    public FSharpFunc<Tuple<TStage, FSharpFunc<Unit, Unit>>, Unit> RunDefaultHandler => runDefaultHandler;
}

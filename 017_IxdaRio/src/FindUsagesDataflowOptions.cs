using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Semantics;

namespace IxdaRio;

#pragma warning disable 1182
/// <summary>
/// Represents a find usages request.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class
    FindUsagesDataflowOptions(IAppWorkspace context,
                              DeclarationReferenceSearchOptions
                                  search,
                              CancellationToken
                                  cancellationToken,
                              ILogger
                                  logger) {
    #region Properties
    /// The context of the search.
    /// @brief Gets the context.
    /// @return The context.
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IAppWorkspace Context { [DebuggerNonUserCode] get; } = context;

    /// <summary>
    /// Details of the search.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DeclarationReferenceSearchOptions Search { [DebuggerNonUserCode] get; } = search;

    /// <summary>
    /// Allows cooperative cancellation of the search.
    /// @return Cancellation Token.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public CancellationToken CancellationToken { [DebuggerNonUserCode] get; } = cancellationToken;

    /// <summary>
    /// Standard logger.
    /// @brief Gets the logger.
    /// @return The logger.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ILogger Logger { [DebuggerNonUserCode] get; } = logger;
    #endregion

    #region Overrides
    /// <inheritdoc />
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FindUsagesDataflowOptions, string>>(
            new PrintfFormat<FSharpFunc<FindUsagesDataflowOptions, string>, Unit, string, string, FindUsagesDataflowOptions>("%+A"))
            .Invoke(this);
    #endregion
}

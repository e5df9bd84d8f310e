/*
 * Builds F# async workflows in C# for package-cache work. PartitionObjects opens a symbol
 * reference file, parses it as JSON and passes the document to a ProcessSymbolDocument step
 * together with a sibling partition path. DoCommit appends a commit record to a commit file and
 * reports it through the progress callback. RollbackCommit deletes that commit file and logs,
 * rather than rethrows, any error raised while doing so. Each workflow is wrapped in Delay, so
 * nothing runs until the returned async is started, and Using disposes the activity, streams and
 * JSON document whether the body succeeds or fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using FSharpExtraTopLevelOperators = Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Workspace {

  public static partial class Packages {

    /// <summary>
    /// Returns a cold async that parses the symbol file named by symbolFileName through
    /// localFileProvider and processes it under a telemetry activity; the other arguments are
    /// passed through unchanged to ProcessSymbolDocument.
    /// </summary>
    private static FSharpAsync<Unit> PartitionObjects(
        IFileProvider localFileProvider,
        FilePath globalScope,
        string symbolFileName,
        bool calculateProgress,
        FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress,
        ILogger logger) {

      // Delay defers starting the activity and opening the file to each run of the async, so
      // running it twice opens the file twice.
      return FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
        FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(
          PrismTelemetry.activitySource.StartActivity("Packages.PartitionObjects", ActivityKind.Internal),
          FuncConvert.FromFunc<Activity, FSharpAsync<Unit>>(activity =>
            FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Bind<CancellationToken, Unit>(
              FSharpAsync.CancellationToken,
              FuncConvert.FromFunc<CancellationToken, FSharpAsync<Unit>>(cancellationToken => {
                // Both paths are single-segment names; for example, "symbols.json" gives a
                // partition path of "symbols.json.partition".
                var symbolReferencePath = FilePath.New(new string[] { symbolFileName });
                var symbolReferencePartitionPath = FilePath.New(new string[] { $"{symbolFileName}.partition" });

                return FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(
                  localFileProvider.OpenRead(FileName.NewFile(symbolReferencePath)),
                  FuncConvert.FromFunc<Stream, FSharpAsync<Unit>>(symbolReferenceStream => {
                    // The symbol file is parsed leniently: comments are skipped and trailing
                    // commas are accepted.
                    var options_ = new JsonDocumentOptions();
                    options_.CommentHandling = JsonCommentHandling.Skip;
                    options_.AllowTrailingCommas = true;

                    // Uses the async's own cancellation token, so cancelling the surrounding
                    // workflow also stops the parse.
                    var document = FSharpAsync.AwaitTask(JsonDocument.ParseAsync(symbolReferenceStream, options_, cancellationToken));

                    // The parsed document stays alive only until the ProcessSymbolDocument async
                    // finishes, after which Using disposes it.
                    return FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Bind<JsonDocument, Unit>(
                      document,
                      FuncConvert.FromFunc<JsonDocument, FSharpAsync<Unit>>(parsed =>
                        FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Using<JsonDocument, Unit>(
                          parsed,
                          FuncConvert.FromFunc<JsonDocument, FSharpAsync<Unit>>(doc =>
                            new Packages.ProcessSymbolDocument(
                              localFileProvider,
                              globalScope,
                              calculateProgress,
                              progress,
                              logger,
                              symbolReferencePartitionPath).Invoke(doc)))));
                  }));
              }))))));
    }

    /// <summary>
    /// Records a commit by appending a PackageCommit built from options, stamped with the current
    /// local time, to commitFileName. It yields true only after both the save and the progress
    /// report complete; an exception from either propagates out.
    /// </summary>
    private static FSharpAsync<bool> DoCommit(
        CommitOptions options,
        FileName commitFileName) {

      return FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<bool>>(_ => {
        var commit =
          new PackageCommit(
            options.PrismVersionValue,
            options.FileLength,
            DateTimeOffset.Now,
            options.FileLastWriteValue,
            options.FileSignatureValue,
            commitFileName.Name,
            options.Count,
            options.ManifestModule.moduleId,
            options.ManifestModule.moduleVersion);

        // The append stream stays open until the progress callback has finished, because the
        // report is bound inside the Using body after SaveAsync.
        return FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, bool>(
          Vallavan.FileSystem.IFileProviderExtensions.OpenAppend(options.TargetProvider, commitFileName),
          FuncConvert.FromFunc<Stream, FSharpAsync<bool>>(stream =>
            FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Bind<Unit, bool>(
              commit.SaveAsync(stream),
              FuncConvert.FromFunc<Unit, FSharpAsync<bool>>(__ =>
                FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Bind<Unit, bool>(
                  options.ProgressCallback.Invoke(
                    PackageCachingStatus.NewPackageTransactionCommit(FSharpResult<PackageCommit, Exception>.NewOk(commit))),
                  FuncConvert.FromFunc<Unit, FSharpAsync<bool>>(___ =>
                    FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Return(true)))))));
      }));
    }

    /// <summary>
    /// Logs that the rollback failed, naming the commit failure that caused it; the rollback error is not raised.
    /// </summary>
    private static FSharpAsync<Unit> HandleRollbackFailure(CommitOptions options, FileName commitFileName, Exception commitError, Exception rollbackError) {
      // The commit error appears only as its message text, while the rollback exception is logged
      // in full.
      options.LogSink.Error(rollbackError, "Package cache commit rollback failed for {directory} after commit error: {error}", commitFileName, commitError.Message);
      return FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }

    /// <summary>
    /// The commit exception ex is used only in the failure log; errors thrown while deleting or
    /// logging are caught by TryWith and handed to HandleRollbackFailure, so the returned async
    /// completes normally.
    /// </summary>
    private static FSharpAsync<Unit> RollbackCommit(CommitOptions options, FileName commitFileName, Exception ex) {
      return FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
        FSharpExtraTopLevelOperators.DefaultAsyncBuilder.TryWith<Unit>(
          FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(__ => {
            options.LogSink.Information("Rolling back package cache commit; deleting commit file: {directory}.", commitFileName);
            // The delete runs synchronously inside the delayed body, so its exceptions reach the
            // TryWith handler.
            options.TargetProvider.Delete(commitFileName, PathRecursionDepth.Bottom);
            options.LogSink.Information("Package cache commit rolled back.");
            return FSharpExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          })),
          FuncConvert.FromFunc<Exception, FSharpAsync<Unit>>(x =>
            HandleRollbackFailure(options, commitFileName, ex, x)))));
    }
  }
}

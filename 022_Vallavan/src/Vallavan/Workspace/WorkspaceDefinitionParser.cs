/*
 * Reads a workspace definition JSON file and returns its contents in one of three forms: the file
 * stamp with a success-or-error result, an optional definition, or a composite file provider.
 * ParseWorkspaceDefinitionFileAsync opens the physical file with read access. ParseAsync then
 * reads the text and parses the JSON, and ParseJsonRootElement maps the root into folders and
 * settings paths. The option and provider methods bind on that file result: the option method
 * turns an error into None, and the provider method rethrows the stored exception. Each public
 * method wraps its work in Delay, so nothing runs until the async is started.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Basis;
using Vallavan.Basis.Json;
using static Vallavan.Basis.Json.JsonExtensions;

namespace Vallavan.Workspace;

/// <summary>
/// Parser that converts a workspace definition file into a WorkspaceDefinition.
/// </summary>
public static class WorkspaceDefinitionParser
{
    /// <summary>
    /// Parse a WorkspaceDefinition from a root JsonElement.
    /// </summary>
    internal static WorkspaceDefinitionFile ParseJsonRootElement(JsonElement workspaceJson, FileStamp filestamp)
    {
        // Relative folder paths are resolved against the directory that contains the definition
        // file.
        var currentDirectoryPath = filestamp.filePath.Parent;
        var foldersMapFunc = FSharpFunc<JsonElement, WorkspaceFolder>.FromConverter(elem => {
            var nameOption = elem.TryGetString("name");
            var name = nameOption.IsSome ? nameOption.Item : null;
            // "name" is optional and becomes null when it is absent, but "path" is read
            // unconditionally.
            var path = elem.TryGetString("path").Value;
            return new WorkspaceFolder(name, path, currentDirectoryPath.Combine(new string[] { path }));
        });
        FSharpResult<WorkspaceDefinition, Exception> result;
        try
        {
            var path = filestamp.filePath;
            // ToList runs inside the try, so a failure while mapping any folder ends up as an
            // Error result instead of escaping later.
            var folders = SeqModule.ToList(workspaceJson.GetChild("folders", foldersMapFunc));
            var settingsJson = workspaceJson.TryGetChild("settings");
            // Settings are optional, and without a "settings" object paths stays null, which is F#
            // None.
            var paths = settingsJson.IsSome ? VsCodeSettingsSerializer.parsePaths(settingsJson.Item) : null;
            result = FSharpResult<WorkspaceDefinition, Exception>.NewOk(new WorkspaceDefinition(path, folders, paths));
        }
        catch (Exception ex)
        {
            // Keeping the exception as an Error lets each caller choose the outcome:
            // ParseWorkspaceDefinitionAsync yields None, while CreateWorkspaceFileProviderAsync
            // rethrows it.
            result = FSharpResult<WorkspaceDefinition, Exception>.NewError(ex);
        }

        // The file stamp is attached whether parsing succeeded or failed.
        return new WorkspaceDefinitionFile(filestamp, result);
    }

    /// <summary>
    /// Asynchronously parse a workspace definition
    /// </summary>
    public static FSharpAsync<WorkspaceDefinitionFile> ParseAsync(SourceFileInfo sourceFileInfo)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FSharpFunc<Unit, FSharpAsync<WorkspaceDefinitionFile>>.FromConverter(_ =>
        {
            // These options let the JSON contain comments and trailing commas.
            var options = new JsonDocumentOptions {
                CommentHandling = JsonCommentHandling.Skip,
                AllowTrailingCommas = true
            };
            var jsonText = sourceFileInfo.sourceValue.ReadTextAsync();
            return builder.Bind(jsonText, FSharpFunc<string, FSharpAsync<WorkspaceDefinitionFile>>.FromConverter(text =>
            {
                // A JSON syntax error or a failed read throws outside ParseJsonRootElement's try,
                // so it faults the async instead of producing an Error result.
                var jsonDoc = JsonDocument.Parse(text, options);
                var workspaceFile = ParseJsonRootElement(jsonDoc.RootElement, sourceFileInfo.stampValue);
                return builder.Return(workspaceFile);
            }));
        }));
    }

    public static FSharpAsync<WorkspaceDefinitionFile> ParseWorkspaceDefinitionFileAsync(FilePath physicalPath)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<WorkspaceDefinitionFile>>.FromConverter(_ => {
            // The read-access token is scoped to this file's name.
            var token = AccessControlToken.ReadAccessTo(physicalPath.Name);
            IFileAccessor file = new PhysicalFileAccessor(physicalPath, token);
            // The accessor is wrapped as the source, and the stamp is taken from the physical
            // file.
            return ParseAsync(new SourceFileInfo(
                FileStamp.FromPhysical(physicalPath),
                Source.NewAccess(file),
                0,
                FSharpValueOption<SymbolRef>.ValueNone,
                Guid.Empty
            ));
        }));
    }

    /// <summary>
    /// Parse a WorkspaceDefinition from a workspace definition file, waiting for the result; None on a parse error.
    /// </summary>
    public static FSharpOption<WorkspaceDefinition> ParseWorkspaceDefinition(FilePath physicalPath) =>
        FSharpAsync.RunSynchronously(ParseWorkspaceDefinitionAsync(physicalPath), null, null);

    /// <summary>
    /// Parse a WorkspaceDefinition from a workspace definition file.
    /// </summary>
    public static FSharpAsync<FSharpOption<WorkspaceDefinition>> ParseWorkspaceDefinitionAsync(FilePath physicalPath)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpOption<WorkspaceDefinition>>>.FromConverter(_ => {
            var func = FSharpFunc<WorkspaceDefinitionFile, FSharpAsync<FSharpOption<WorkspaceDefinition>>>.FromConverter(result => {
                // Only an Ok result becomes Some, and null here is F# None; exceptions from
                // reading or JSON syntax are not converted and still propagate.
                FSharpOption<WorkspaceDefinition> option = result.workspaceResult.IsOk
                    ? FSharpOption<WorkspaceDefinition>.Some(result.workspaceResult.ResultValue)
                    : null;
                return builder.Return(option);
            });
            var workspaceDefFile = ParseWorkspaceDefinitionFileAsync(physicalPath);
            return builder.Bind(workspaceDefFile, func);
        }));
    }

    /// <summary>
    /// Create a file provider for the workspace, independent from the language server or any progress reporting
    /// </summary>
    public static FSharpAsync<IFileProvider> CreateWorkspaceFileProviderAsync(
        FilePath physicalPath,
        Strictness strictness,
        IAccessControlToken accessToken,
        Synchronicity loading,
        Serilog.ILogger logger)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FSharpFunc<Unit, FSharpAsync<IFileProvider>>.FromConverter(_ => {
            var func = FSharpFunc<WorkspaceDefinitionFile, FSharpAsync<IFileProvider>>.FromConverter(workspaceDefFile => {
                var workspaceResult = workspaceDefFile.workspaceResult;
                if (workspaceResult.IsError)
                {
                    // ExceptionDispatchInfo rethrows the stored exception while keeping its
                    // original stack trace, and the code below runs only for an Ok result.
                    ExceptionDispatchInfo.Capture(workspaceResult.ErrorValue).Throw();
                }
                var workspaceDef = workspaceResult.ResultValue;
                // The composite provider is built from the parsed definition using the caller's
                // strictness, access token, loading mode and logger.
                var result = WorkspaceDefintionExtensions.CreateCompositeProvider(workspaceDef, strictness, accessToken, loading, logger);
                return builder.Return(result);
            });
            var file = ParseWorkspaceDefinitionFileAsync(physicalPath);
            return builder.Bind(file, func);
        }));
    }
}

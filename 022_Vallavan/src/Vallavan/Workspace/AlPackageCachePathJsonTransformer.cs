namespace Vallavan.Workspace;

using System.IO;
using System.Text.Json;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

/// <summary>	Provides methods to transform a Base Configuration JSON. </summary>
public class AlPackageCachePathJsonTransformer
{
    /// <summary>	
    ///     Gets the JSON document options as required by the extension.
    /// </summary>
    ///
    /// <value>	The Json document options. </value>
    public static JsonDocumentOptions JsonDocumentOptions
    {
        get
        {
            // Starts from default options, so the maximum depth stays at its default and only
            // comment handling and trailing commas change.
            var opts = default(JsonDocumentOptions);
            // Settings-style JSON may contain comments; skipping them lets parsing succeed instead
            // of throwing.
            opts.CommentHandling = JsonCommentHandling.Skip;
            // Tolerates a trailing comma after the last element, which hand-edited configuration
            // files often have.
            opts.AllowTrailingCommas = true;

            // A fresh struct is built on every get, so a caller changing the returned copy never
            // affects later reads.
            return opts;
        }
    }

    /// <summary>	
    ///     Transforms base configuration JSON content asynchronously.
    /// </summary>
    ///
    /// <param name="inputStream">       	Input stream. </param>
    /// <param name="outputStream">      	Output stream. </param>
    /// <param name="transform">         	The transform function. </param>
    /// <param name="settingsJsonPath">  	[Optional] Pathname of the settings JSON file. </param>
    ///
    /// <returns>	An asynchronous result. </returns>
    public static FSharpAsync<Unit> TransformAsync(
        Stream inputStream,
        Stream outputStream,
        FSharpFunc<string, string> transform,
        [OptionalArgument] FSharpOption<string> settingsJsonPath
    )
        => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new PackageCacheAsync.JsonTransformSteps.ParseAndTransformFlow(
                inputStream,
                outputStream,
                transform,
                settingsJsonPath
            )
        );

    /// <summary>	
    ///     Transforms base configuration JSON content asynchronously.
    /// </summary>
    ///
    /// <param name="path">             	Full pathname of the file. </param>
    /// <param name="transform">        	The transform function. </param>
    /// <param name="settingsJsonPath">	[Optional] Pathname of the settings JSON file. </param>
    ///
    /// <returns>	An asynchronous result. </returns>    
    public static FSharpAsync<Unit> TransformAsync(
        FilePath path,
        FSharpFunc<string, string> transform,
        [OptionalArgument] FSharpOption<string> settingsJsonPath
    )
        => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
            new PackageCacheAsync.JsonTransformSteps.CancellationFlowStep(
                path,
                transform,
                settingsJsonPath
            )
        );
}

/*
 * Turns workspace folders into file providers and joins them into one provider for the workspace.
 * OpenFolderProvider opens a physical provider on a folder's absolute path and checks it. When
 * asked, it also places the provider under a namespace name taken from the folder's name or path.
 * CreateCompositeProvider opens each distinct folder that way and, depending on strictness, either
 * fails on or drops the folders that could not be opened. It adds the rest to a composite rooted
 * at the workspace path and wraps that composite with the access token.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

[AutoOpen]
public static class WorkspaceDefintionExtensions
{
    public static FSharpOption<IFileProvider> OpenFolderProvider(
        this WorkspaceFolder @this,
        bool relativeByName,
        FileNameFilter filter,
        IAccessControlToken accessToken,
        Synchronicity loading,
        Serilog.ILogger logger)
    {
        FSharpOption<IFileProvider> result;
        try
        {
            // Reads use sequential read-only stream options that are chosen by the loading
            // synchronicity.
            var options = new PhysicalFileProviderOptions(@this.absolutePath, false, false, filter, 
                FSharpOption<FileStreamOptions>.Some(StreamOptions.SequentialReadOnlyFileStreamOptions(loading)), null, accessToken, logger);
            IFileProvider innerFileProvider = new PhysicalFileProvider(options);
            // If this check on the new provider fails, the folder yields None rather than a
            // provider.
            if (!Vallavan.FileSystem.IFileProviderExtensions.__n5c544cf3d3d9221825c61cd5(innerFileProvider))
            {
                result = null;
            }
            else
            {

                IFileProvider fileProvider;
                if (relativeByName)
                {
                    string altName;
                    // The name is chosen in this order: the explicit folder name first. If there
                    // is no relative path, or the path's first segment is ".", the last segment of
                    // the absolute path is used. Otherwise the relative path itself is used.
                    if (!string.IsNullOrWhiteSpace(@this.name))
                    {
                        altName = @this.name;
                    }
                    else if (string.IsNullOrWhiteSpace(@this.path))
                    {
                        altName = @this.absolutePath.LastName.ToString();
                    }
                    else
                    {
                        var segs = PathSyntax.PathSegments(@this.path);
                        if (string.Equals(segs[0], "."))
                        {
                            altName = @this.absolutePath.LastName.ToString();
                        }
                        else
                        {
                            // Each '.' in the path is swapped for a look-alike dot character, so
                            // the name contains no '.' characters.
                            altName = @this.path.Replace(".", "․");
                        }
                    }

                    var made = FilePath.Make(altName);
                    // If the chosen name does not form a FilePath, FilePath.FromGuid is used as
                    // the namespace instead.
                    var nameSpace = made is not null ? made.Value : FilePath.FromGuid;
                    fileProvider = IFileProviderExtensions2.__nf5f32ac38bb0e2afa472c92b(innerFileProvider, nameSpace);
                }
                else
                {
                    fileProvider = innerFileProvider;
                }
                result = FSharpOption<IFileProvider>.Some(fileProvider);
            }
        }
        catch (Exception e)
        {
            // Any exception while opening is also reported as None, the same result as a failed
            // check, so a caller cannot tell the two apart.
            result = null;
        }

        return result;
    }

    public static IFileProvider CreateCompositeProvider(this WorkspaceDefinition @this, Strictness strictness,
        IAccessControlToken accessToken, Synchronicity loading, Serilog.ILogger logger)
    {
        var filter = FileNameFilter.Accept;

        // Duplicate folder entries are removed first, so each folder is opened once, and every
        // folder is placed under its own name.
        var osProviders = Microsoft.FSharp.Collections.ListModule.Distinct(@this.folderList).Select(folder => folder.OpenFolderProvider(true, filter, accessToken, loading, logger)).ToArray();

        // In strict mode, a single folder that failed to open aborts the whole composite. In other
        // modes, failed folders are simply left out.
        if (Strictness.Strict.Equals(strictness))
        {
            var anyNulls = false;
            for (var i = 0; !anyNulls && i < osProviders.Length; ++i)
            {
                anyNulls = osProviders[i] is null;
            }

            if (anyNulls)
            {
                throw new Exception("One or more providers could not be created");
            }
        }

        var fileProviders = SeqModule.ToList(osProviders
            .Where(x => x is not null)
            .Select(x => x.Value));
        var result = new CompositeFileProvider(FileNameFilter.Accept, @this.workspacePath.FileUri);
        for (var curr = fileProviders;
             curr.TailOrNull is not null;
             curr = curr.TailOrNull)
        {
            var fileProvider = curr.HeadOrDefault;
            result.AddProvider(fileProvider);
        }

        return new AccessControlFileProvider(result, accessToken);
    }
}

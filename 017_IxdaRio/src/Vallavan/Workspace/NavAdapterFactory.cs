/*
 * Turns a mirror's adapter name into a matching INavAdapter. It first sets the connection timeout
 * on the mirror's own NAV environment, then hands that environment to a real adapter. The test
 * case instead chains a parser, a text file system and an object store over one local file.
 */
using System;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using IxdaRio;
using Vallavan.IO.FS;
using Vallavan.NavAdapter;

namespace Vallavan.Workspace;

/// <summary>
/// Allows to create an <see cref="T:Vallavan.NavAdapter.INavAdapter"/> instance.
/// </summary>
[RequireQualifiedAccess]
public static class NavAdapterFactory {

    /// <summary>
    /// Given a Mirror instance returns an INavAdapter instance.
    /// </summary>
    /// <param name="mirror">The mirror.</param>
    public static INavAdapter Create(Mirror mirror) {
        var environment = mirror.NavEnvironment;
        // The timeout is set on the shared environment before any adapter receives it, so both
        // real adapters see it. The setting is read as whole seconds.
        environment.DbConnectionTimeout = TimeSpan.FromSeconds(PrismSettings.Instance.GetOrDefault<int>(8, "MirrorDbConnectionTimeoutSeconds"));
        // Names match exactly and are case-sensitive, so a null name or different casing falls to
        // default.
        switch (mirror.NavAdapter) {
            case "Nav2013Adapter":
                return new Nav2013Adapter(environment);
            case "Nav2015Adapter":
                return new Nav2015Adapter(environment);
            case "TestAdapter":
                // This one parser, using the OEM code page, is passed to both the file system and
                // the store, so both read the text the same way.
                var tmpParser = new ObjectParser.Parser.ObjectParser(Text.OemCodePage);
                var tmpStoreFile = new FileInfo(@"C:\tmp\seminar.txt");
                var tmpTextFileSystem = new ObjectTextFileSystem(NativeFileSystemModule.FromFileInfo(tmpStoreFile),
                                                                 tmpParser);
                var tmpObjectStore = new FileSystemObjectStore(tmpTextFileSystem,
                                                               tmpParser);
                return new NavTestAdapter(tmpObjectStore);
            default:
                // An unknown name throws rather than returning null.
                throw new Exception($"Unknown NAV Adapter name: '{mirror.NavAdapter}'");
        }
    }
}

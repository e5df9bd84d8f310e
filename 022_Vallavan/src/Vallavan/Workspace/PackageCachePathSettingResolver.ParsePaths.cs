/*
 * Finds the package cache folders for a module by trying four sources in turn and stopping at the
 * first that gives paths. A missing or empty settings file, or one that fails with an I/O or JSON
 * error, counts as no setting, so resolution falls through to the next source. Failures are logged
 * as warnings. The module file is read again on every call, while the user settings file is read
 * at most once per resolver and then kept.
 */
using System;
using System.IO;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    public partial class PackageCachePathSettingResolver
    {
        /// <summary>
        /// Returned as the Default resolution when no settings file gives any path.
        /// </summary>
        internal const string DefaultPackageCachePath = ".alpackages";

        internal PackageCachePathSettingResolver(ALPackageCachePathSettingResolverOptions options)
        {
            this.options = options;
            name = "PackageCachePathSettingResolver";
            // ReadUserSetting runs on the first ResolveSetting call that gets this far, and its
            // result, None included, is reused on every later call.
            vscodeUserSetting = new Lazy<FSharpOption<AlPackageCachePathSetting>>(ReadUserSetting);
        }

        /// <summary>
        /// Where a module's package folders come from, first found wins: the module's own
        /// .vscode/settings.json, the .code-workspace settings, the VS Code user settings, else
        /// the default .alpackages folder.
        /// </summary>
        public PackagePathSettingResolution ResolveSetting(FilePath modulePath)
        {
            // The module file is read on each call, so edits to it show up without building a new
            // resolver.
            FSharpList<string> modulePaths = ReadModuleSetting(modulePath);
            // An empty list covers three cases: no file, an unreadable file, or a file without
            // paths. Each of them falls through.
            if (!modulePaths.IsEmpty)
                return PackagePathSettingResolution.NewModuleVSCodeSettings(modulePaths);
            // A null FSharpOption is None, so null here means the workspace definition has no
            // setting.
            if (options.DefinitionSetting != null)
                return PackagePathSettingResolution.NewWorkspaceFile(options.DefinitionSetting.Value.Paths);
            FSharpOption<AlPackageCachePathSetting> userSetting = vscodeUserSetting.Value;
            if (userSetting != null)
                return PackagePathSettingResolution.NewVSCodeUserSettings(userSetting.Value.Paths);
            return PackagePathSettingResolution.NewDefault(DefaultPackageCachePath);
        }

        /// <summary>
        /// The interface implementation forwards to the public method, so both give the same
        /// result.
        /// </summary>
        PackagePathSettingResolution IPackageCachePathSettingResolver.ResolveSetting(FilePath modulePath) =>
            ResolveSetting(modulePath);

        private FSharpList<string> ReadModuleSetting(FilePath modulePath)
        {
            // For a module at /ws/app this names /ws/app/.vscode/settings.json. The file is
            // reached through the file provider, not through System.IO.
            FileName settingsFile = FileName.NewFile(modulePath.Combine(new[] { ".vscode", "settings.json" }));
            if (!options.FileProvider.Exists(settingsFile))
                return FSharpList<string>.Empty;
            try
            {
                using Stream stream = options.FileProvider.OpenRead(settingsFile);
                return ParsePaths(stream);
            }
            catch (Exception ex) when (ex is IOException || ex is JsonException)
            {
                options.LogSink.Warning(ex, "{resolver:l} could not read {path}", name, settingsFile.Name);
                return FSharpList<string>.Empty;
            }
        }

        private FSharpOption<AlPackageCachePathSetting> ReadUserSetting()
        {
            // Unlike the module file, the user file is checked and opened with System.IO directly.
            if (options.UserSettingsFile == null || !File.Exists(options.UserSettingsFile.Value.Item))
                return FSharpOption<AlPackageCachePathSetting>.None;
            try
            {
                using Stream stream = File.OpenRead(options.UserSettingsFile.Value.Item);
                FSharpList<string> paths = ParsePaths(stream);
                // An empty list becomes None, so ResolveSetting does not pick an empty user
                // setting over the default.
                return paths.IsEmpty ? FSharpOption<AlPackageCachePathSetting>.None : FSharpOption<AlPackageCachePathSetting>.Some(new AlPackageCachePathSetting(paths));
            }
            catch (Exception ex) when (ex is IOException || ex is JsonException || ex is UnauthorizedAccessException)
            {
                // UnauthorizedAccessException is caught here in addition to the two exceptions the
                // module reader catches.
                options.LogSink.Warning(ex, "{resolver:l} could not read {path}", name, options.UserSettingsFile.Value.Item);
                return FSharpOption<AlPackageCachePathSetting>.None;
            }
        }

        /// <summary>VS Code settings files allow comments and trailing commas.</summary>
        private static FSharpList<string> ParsePaths(Stream stream)
        {
            JsonDocumentOptions documentOptions = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            using JsonDocument document = JsonDocument.Parse(stream, documentOptions);
            // The document is disposed on return. The list that comes back holds only strings, so
            // it does not depend on the document.
            return SettingsJsonParser.ParsePackageCachePaths(document.RootElement);
        }
    }
}

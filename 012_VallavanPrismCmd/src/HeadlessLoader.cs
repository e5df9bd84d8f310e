/*
 * Turns command-line texts into load settings and runs a headless workspace load that yields an
 * object index store. LoadSettings.TryCreate resolves the encoding and the three filter patterns
 * and returns the first error it meets, or a settings object. loadWithProgressAsync opens a
 * directory store from those settings and starts the workspace loader as a task tied to a
 * cancellation token. Loader progress goes through PhaseProgress, which uses phaseHint to turn
 * each stage into a short text and scales each fraction to a percentage. Departures describes, as
 * sentences, each option that was given.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Vallavan.Basis;
using Vallavan.IO.FS;
using Vallavan.Index;
using Vallavan.Workspace;

namespace Vallavan.PrismCmd
{
    public static partial class HeadlessLoader
    {
        /// <summary>
        /// Chooses the hint from the stage's union tag. Tags 1 to 4 have their own texts, and any
        /// other tag falls to the scanning text.
        /// </summary>
        internal static string phaseHint(LoadStage stage)
        {
            switch (stage.Tag)
            {
                case 1:
                    return "parsing C/AL objects";
                case 2:
                    return "indexing C/AL objects";
                case 3:
                    return "resolving object dependencies";
                case 4:
                    return "symbol index ready";
                default:
                    return "scanning C/AL objects";
            }
        }

        /// <summary>
        /// Returns a function, so nothing happens until a caller supplies the token. Each call
        /// opens a new store and starts a new load.
        /// </summary>
        public static FSharpFunc<CancellationToken, Task<ObjectIndexStore>> loadWithProgressAsync(LoadSettings settings, string workspacePath, FSharpFunc<string, FSharpFunc<double, Unit>> onPhase)
        {
            return FuncConvert.FromFunc<CancellationToken, Task<ObjectIndexStore>>(async ct =>
            {
                // Cancellation is checked before any store is opened.
                ct.ThrowIfCancellationRequested();
                ObjectStorePath root = new ObjectStorePath(workspacePath);
                ObjectStore store = Storage.openStore(Storage.directory(root, settings.Encoding, settings.Filter));
                IProgress<LoadProgress> onProgress = new PhaseProgress(onPhase);
                var options = new WorkspaceLoadOptions(store, root, new IndexControl(true, false), Environment.ProcessorCount, 2, 64);
                // The token is passed into StartAsTask, so cancelling it also cancels the F# async
                // load.
                Task<WorkspaceLoadResult> loading = FSharpAsync.StartAsTask(WorkspaceLoader.loadAsync(options, onProgress), null, FSharpOption<CancellationToken>.Some(ct));
                // A cancellation that arrives after the load starts throws here, before the await,
                // and the result is then never read.
                ct.ThrowIfCancellationRequested();
                // Awaiting rethrows any failure or cancellation from the loader.
                WorkspaceLoadResult result = await loading;
                return result.IndexStore;
            });
        }

        public static FSharpFunc<CancellationToken, Task<ObjectIndexStore>> loadAsync(LoadSettings settings, string workspacePath)
        {
            // Gives the same load a progress callback that discards every phase and percentage.
            return loadWithProgressAsync(settings, workspacePath, FuncConvert.FromAction<string, double>((_phase, _percent) => { }));
        }

        /// <summary>Caller settings from the command line: the text encoding, an optional pre-built file-system filter, and the option texts they were built from.</summary>
        [Serializable()]
        public sealed class LoadSettings
        {
            internal readonly System.Text.Encoding _Encoding;

            internal readonly FSharpOption<FileSystemFilter> _Filter;

            /// <summary>
            /// Holds the normalized option text. An empty string means the option was not given,
            /// and Departures depends on that.
            /// </summary>
            internal readonly string _EncodingName;

            internal readonly string _FileIncludeFilter;

            internal readonly string _FileExcludeFilter;

            internal readonly string _DirectoryExcludeFilter;

            public System.Text.Encoding Encoding => this._Encoding;

            public FSharpOption<FileSystemFilter> Filter => this._Filter;

            public string EncodingName => this._EncodingName;

            public string FileIncludeFilter => this._FileIncludeFilter;

            public string FileExcludeFilter => this._FileExcludeFilter;

            public string DirectoryExcludeFilter => this._DirectoryExcludeFilter;

            public LoadSettings(System.Text.Encoding encoding, FSharpOption<FileSystemFilter> filter, string encodingName, string fileIncludeFilter, string fileExcludeFilter, string directoryExcludeFilter)
            {
                this._Encoding = encoding;
                this._Filter = filter;
                this._EncodingName = encodingName;
                this._FileIncludeFilter = fileIncludeFilter;
                this._FileExcludeFilter = fileExcludeFilter;
                this._DirectoryExcludeFilter = directoryExcludeFilter;
            }

            /// <summary>
            /// The "%+A" format prints the object structurally, with all of its fields.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoadSettings, string>>(new PrintfFormat<FSharpFunc<LoadSettings, string>, Unit, string, string, LoadSettings>("%+A")).Invoke(this);

            /// <summary>
            /// Uses the OEM code page, no filter and empty option texts, so Departures is an empty
            /// list.
            /// </summary>
            public static LoadSettings Default => new LoadSettings(Vallavan.Basis.Text.OemCodePage, null, "", "", "", "");

            /// <summary>
            /// All three patterns are parsed even when the encoding fails. Errors are checked in
            /// the order encoding, file include, file exclude, directory exclude, and only the
            /// first one found is returned.
            /// </summary>
            public static FSharpResult<LoadSettings, string> TryCreate(string encodingName, string fileInclude, string fileExclude, string directoryExclude)
            {
                string name = HeadlessLoader.normalizeArg(encodingName);
                FSharpResult<System.Text.Encoding, string> encodingResult;
                // An empty normalized name selects the OEM code page and does not register the
                // code-pages provider.
                if (string.Equals(name, "")) { encodingResult = FSharpResult<System.Text.Encoding, string>.NewOk(Vallavan.Basis.Text.OemCodePage); } else
                {
                    // Registering the provider makes legacy code pages such as 850 available
                    // through Encoding.GetEncoding. This registration runs on every call that
                    // names an encoding.
                    System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                    try
                    {
                        // Text that parses as an integer is used as a code page number, so "850"
                        // becomes GetEncoding(850). Any other text is looked up as an encoding
                        // name, such as "windows-1252". An exception from either lookup becomes
                        // the error message below.
                        if (int.TryParse(name, out var codePage)) { encodingResult = FSharpResult<System.Text.Encoding, string>.NewOk(System.Text.Encoding.GetEncoding(codePage)); } else { encodingResult = FSharpResult<System.Text.Encoding, string>.NewOk(System.Text.Encoding.GetEncoding(name)); }
                    }
                    catch (System.Exception)
                    {
                        encodingResult = FSharpResult<System.Text.Encoding, string>.NewError($"Unknown encoding '{name}'. Pass an encoding name such as windows-1252 or a code page number such as 850.");
                    }
                }
                var fileIncludeResult = HeadlessLoader.parsePattern("--file-include-filter", fileInclude);
                var fileExcludeResult = HeadlessLoader.parsePattern("--file-exclude-filter", fileExclude);
                var directoryExcludeResult = HeadlessLoader.parsePattern("--directory-exclude-filter", directoryExclude);
                // For FSharpResult, tag 1 is Error, so this branch runs only when the encoding
                // succeeded.
                if (encodingResult.Tag != 1)
                {
                    if (fileIncludeResult.Tag == 1) { var e = fileIncludeResult.ErrorValue; return FSharpResult<LoadSettings, string>.NewError(e); } else
                    {
                        if (fileExcludeResult.Tag == 1) { var e = fileExcludeResult.ErrorValue; return FSharpResult<LoadSettings, string>.NewError(e); } else
                        {
                            if (directoryExcludeResult.Tag == 1) { var e = directoryExcludeResult.ErrorValue; return FSharpResult<LoadSettings, string>.NewError(e); } else
                            {
                                var fileIncludeFilter = fileIncludeResult.ResultValue;
                                var fileExcludeFilter = fileExcludeResult.ResultValue;
                                var encoding = encodingResult.ResultValue;
                                var directoryExcludeFilter = directoryExcludeResult.ResultValue;
                                FSharpOption<FileSystemFilter> builtFilter;
                                // When HasEmpty holds for all three patterns, the filter stays
                                // None and the store is opened unfiltered. Otherwise a single
                                // filter combines all three patterns.
                                if (fileIncludeFilter.HasEmpty && fileExcludeFilter.HasEmpty && directoryExcludeFilter.HasEmpty) { builtFilter = null; } else { builtFilter = FSharpOption<FileSystemFilter>.Some(FileSystemFilter.Create(fileIncludeFilter, fileExcludeFilter, directoryExcludeFilter)); }
                                var filter = builtFilter;
                                // The normalized option texts are stored rather than the raw ones,
                                // so the empty-string checks in Departures see the same text that
                                // TryCreate tested.
                                return FSharpResult<LoadSettings, string>.NewOk(new LoadSettings(encoding, filter, HeadlessLoader.normalizeArg(encodingName), HeadlessLoader.normalizeArg(fileInclude), HeadlessLoader.normalizeArg(fileExclude), HeadlessLoader.normalizeArg(directoryExclude)));
                            }
                        }
                    }
                } else { var e = encodingResult.ErrorValue; return FSharpResult<LoadSettings, string>.NewError(e); }
            }

            /// <summary>
            /// Adds one sentence for each non-empty option text, always in the order encoding, file
            /// include, file exclude, directory exclude. For example, --encoding 850 yields a line
            /// with the encoding's WebName and "(code page 850)".
            /// </summary>
            public FSharpList<string> Departures
            {
                get
                {
                    var result = new ListCollector<string>();
                    if (!string.Equals(this._EncodingName, ""))
                    {
                        // Reports the resolved encoding and also the text it came from, because a
                        // name and a code page number can both select the same encoding.
                        result.Add($"Encoding: {this._Encoding.WebName} (code page {this._Encoding.CodePage}), from --encoding {this._EncodingName}.");
                    }
                    if (!string.Equals(this._FileIncludeFilter, ""))
                    {
                        result.Add("Directory stores: only files named " + this._FileIncludeFilter + ".");
                    }
                    if (!string.Equals(this._FileExcludeFilter, ""))
                    {
                        result.Add("Directory stores: skipping files named " + this._FileExcludeFilter + ".");
                    }
                    if (!string.Equals(this._DirectoryExcludeFilter, ""))
                    {
                        result.Add("Directory stores: skipping directories named " + this._DirectoryExcludeFilter + ".");
                    }
                    return result.Close();
                }
            }
        }

        /// <summary>
        /// Adapts the loader's IProgress reports to the curried F# callback that the caller
        /// supplied.
        /// </summary>
        private sealed class PhaseProgress : IProgress<LoadProgress>
        {
            private readonly FSharpFunc<string, FSharpFunc<double, Unit>> onPhase;

            internal PhaseProgress(FSharpFunc<string, FSharpFunc<double, Unit>> onPhase)
            {
                this.onPhase = onPhase;
            }

            void IProgress<LoadProgress>.Report(LoadProgress report)
            {
                // Passes both arguments in one call. The fraction becomes a percentage, so 0.25
                // becomes 25.0, and the stage becomes its hint text.
                FSharpFunc<string, double>.InvokeFast<Unit>(this.onPhase, HeadlessLoader.phaseHint(report.Stage), report.Fraction * 100d);
            }
        }
    }
}

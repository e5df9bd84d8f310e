/*
 * Locates the zip body inside a package stream and opens it as a read-only archive, or returns a
 * typed Error when the stream holds a runtime-format marker or no zip header at all. The remaining
 * classes are hand-built F# async steps: each Bind class runs a unit progress computation and then
 * continues with its binder, so a progress report always completes before the step it announces.
 * For the archive, OpenPackageTelemetryScope keeps a telemetry activity alive while
 * SeekZipHeaderAsync reports SeekingZipHeader and OpenPackageStreamFunc inspects the stream. For
 * the manifest, ParseManifestAsync reports ParsingPackageManifest, ParseManifestStep parses the
 * text and reports the parsed module, and ParsedManifestOk yields the module paired with its text.
 * ManifestAsyncStep wraps such a chain so that an exception becomes a result from
 * ReportManifestErrorAsync.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Vallavan.Basis;
using static Vallavan.Basis.PrismTelemetry;

namespace Vallavan.Workspace;

public static partial class Packages
{
    /// <summary>
    /// Whether the ASCII marker occurs within the first search range of the stream (the whole stream when
    /// there is no range). fromStart searches from offset 0, else from the current position; the position is
    /// restored afterwards.
    /// </summary>
    internal static bool FindMarker(Stream stream, bool fromStart, string marker)
    {
        // Encoding.ASCII turns any non-ASCII character in the marker into '?', so only ASCII
        // markers match as written.
        var pattern = System.Text.Encoding.ASCII.GetBytes(marker);
        // Saved so the finally block can put the caller's position back whether the marker is
        // found, missing, or a read throws.
        var initialPosition = stream.Position;
        try
        {
            if (fromStart)
                stream.Position = 0;
            var limit = PackageZipheaderSearchOffsetOption;
            // With no range option the scan runs to the end. Example: a limit of 100, an 8-byte
            // marker and a start at 0 give end 108, so a marker whose first byte is at offset 100
            // still fits. Math.Min keeps end within the stream length.
            long end = limit == null ? stream.Length : Math.Min(stream.Length, stream.Position + limit.Value + pattern.Length);
            var matched = 0;
            while (stream.Position < end)
            {
                // ReadByte returns -1 at the end of the stream, which stops the scan if fewer
                // bytes can be read than Length reports.
                var b = stream.ReadByte();
                if (b < 0)
                    return false;
                // matched counts marker bytes matched so far. After a mismatch it restarts at 1 if
                // the byte equals the first marker byte, otherwise at 0. Example: for the marker
                // "AB" and the input "AAB", the steps give 1, 1, then 2, which is a match.
                matched = b == pattern[matched] ? matched + 1 : (b == pattern[0] ? 1 : 0);
                if (matched == pattern.Length)
                    return true;
            }
            return false;
        }
        finally
        {
            stream.Position = initialPosition;
        }
    }

    internal sealed partial class OpenPackageStreamFunc : FSharpFunc<Unit, FSharpAsync<FSharpResult<ZipArchive, Exception>>>
    {
        /// <summary>
        /// The checks run in order: a zip header wins, then the runtime-package marker, then the
        /// header-not-found error. A stream holding both a header and the marker therefore opens as
        /// an archive.
        /// </summary>
        public override FSharpAsync<FSharpResult<ZipArchive, Exception>> Invoke(Unit unit)
        {
            // Uses the same search-range option as FindMarker. A null result means no zip header
            // was found within that range.
            var zipBody = ZipCompression.TryFindZipSubstream(packageStream, PackageZipheaderSearchOffsetOption);
            if (zipBody != null)
            {
                // leaveOpen is false, so disposing the archive also disposes the located
                // substream. Read mode is used because the package is never modified here.
                var zipArchive = new ZipArchive(zipBody.Value, ZipArchiveMode.Read, false);
                return AsyncPrimitives.MakeAsync(
                    new SuccessZipArchiveActivation(FSharpResult<ZipArchive, Exception>.NewOk(zipArchive)));
            }

            // fromStart makes the marker scan begin at offset 0 wherever the stream is positioned,
            // and FindMarker restores that position afterwards.
            if (FindMarker(packageStream, true, "NAVX.NEA"))
            {
                return AsyncPrimitives.MakeAsync(
                    new SuccessZipArchiveContinuation(FSharpResult<ZipArchive, Exception>.NewError(
                        new RuntimePackageFormatNotSupportedException("Runtime package format not supported."))));
            }

            return AsyncPrimitives.MakeAsync(
                new SuccessZipArchiveReturn(FSharpResult<ZipArchive, Exception>.NewError(
                    new PackageFileZipHeaderNotFoundException("Could not find package file zip header."))));
        }
    }

    /// <summary>
    /// Runs the unit computation (a progress report) through AsyncPrimitives.Bind, then continues
    /// with the binder that opens the package stream.
    /// </summary>
    internal sealed class BindZipArchiveStep : FSharpFunc<AsyncActivation<FSharpResult<ZipArchive, Exception>>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<FSharpResult<ZipArchive, Exception>>> binder;

        internal BindZipArchiveStep(
            FSharpAsync<Unit> computation,
            FSharpFunc<Unit, FSharpAsync<FSharpResult<ZipArchive, Exception>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ZipArchive, Exception>> ctxt)
            => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    /// <summary>
    /// Body of the telemetry using-scope. It receives the started activity but does not read it. It
    /// only sequences the SeekingZipHeader report ahead of opening the stream.
    /// </summary>
    internal sealed class SeekZipHeaderAsync : FSharpFunc<Activity, FSharpAsync<FSharpResult<ZipArchive, Exception>>>
    {
        public Stream packageStream;
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

        internal SeekZipHeaderAsync(Stream packageStream, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
        {
            this.packageStream = packageStream;
            this.progress = progress;
        }

        public override FSharpAsync<FSharpResult<ZipArchive, Exception>> Invoke(Activity activity)
        {
            // Invoking progress only builds the report computation. It runs when the bind step
            // executes, before OpenPackageStreamFunc touches the stream.
            var seekZipHeader = progress.Invoke(PackageCachingStatus.SeekingZipHeader);
            return AsyncPrimitives.MakeAsync(
                new BindZipArchiveStep(seekZipHeader, new OpenPackageStreamFunc(packageStream)));
        }
    }

    internal sealed class OpenPackageTelemetryScope : FSharpFunc<Unit, FSharpAsync<FSharpResult<ZipArchive, Exception>>>
    {
        public Stream packageStream;
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

        internal OpenPackageTelemetryScope(Stream packageStream, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
        {
            this.packageStream = packageStream;
            this.progress = progress;
        }

        /// <summary>
        /// The async Using keeps the activity open for the whole seek-and-open and disposes it when
        /// that computation finishes, whether it succeeds or fails.
        /// </summary>
        public override FSharpAsync<FSharpResult<ZipArchive, Exception>> Invoke(Unit unit)
            => ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                activitySource.StartActivity("Packages.OpenPackageAsync", ActivityKind.Internal),
                new SeekZipHeaderAsync(packageStream, progress));
    }

    /// <summary>
    /// Compares against e.Name, the entry's last path segment, so a manifest entry in any folder
    /// matches. The comparison is ordinal and ignores case after DecodeUrlString.
    /// </summary>
    internal sealed class ManifestEntryMatcher : FSharpFunc<ZipArchiveEntry, bool>
    {
        internal ManifestEntryMatcher()
        {
        }

        public override bool Invoke(ZipArchiveEntry e)
            => string.Equals(DecodeUrlString(e.Name), "NavxManifest.xml", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The matcher holds no state, so one shared instance serves every lookup.
        /// </summary>
        internal static readonly ManifestEntryMatcher Instance = new ManifestEntryMatcher();
    }

    /// <summary>
    /// Completes the activation directly with the stored result and starts no further async work.
    /// </summary>
    internal sealed class ArchiveErrorResult : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
    {
        public FSharpResult<Tuple<ModuleDefinition, string>, Exception> value;

        internal ArchiveErrorResult(FSharpResult<Tuple<ModuleDefinition, string>, Exception> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            => AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>.Success(ctxt, value);
    }

    internal sealed class ManifestSuccessResultReturn : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
    {
        public FSharpResult<Tuple<ModuleDefinition, string>, Exception> value;

        internal ManifestSuccessResultReturn(FSharpResult<Tuple<ModuleDefinition, string>, Exception> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            => AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>.Success(ctxt, value);
    }

    /// <summary>
    /// Final step of the parse chain. It pairs the parsed module with the raw manifest text so the
    /// caller gets both in one Ok result.
    /// </summary>
    internal sealed class ParsedManifestOk : FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>
    {
        public string text;
        public ModuleDefinition moduleDef;

        internal ParsedManifestOk(string text, ModuleDefinition moduleDef)
        {
            this.text = text;
            this.moduleDef = moduleDef;
        }

        public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> Invoke(Unit unit)
        {
            var result = FSharpResult<Tuple<ModuleDefinition, string>, Exception>.NewOk(
                new Tuple<ModuleDefinition, string>(moduleDef, text));
            return AsyncPrimitives.MakeAsync(new ManifestSuccessResultReturn(result));
        }
    }

    /// <summary>
    /// Runs the parsed-result progress report first, then continues with ParsedManifestOk.
    /// </summary>
    internal sealed class BindManifestResult : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder;

        internal BindManifestResult(
            FSharpAsync<Unit> computation,
            FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    /// <summary>
    /// Parsing happens eagerly inside Invoke, which runs only once the preceding bind has completed
    /// the ParsingPackageManifest report.
    /// </summary>
    internal sealed class ParseManifestStep : FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>
    {
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
        public string text;

        internal ParseManifestStep(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, string text)
        {
            this.progress = progress;
            this.text = text;
        }

        public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> Invoke(Unit unit)
        {
            // The XML parse result is passed through WithVersionedCoreDependency before anything
            // is reported. If either call throws, neither the success report nor an Ok result is
            // produced.
            var moduleDef = ModuleExtensions.WithVersionedCoreDependency(ModuleDefinitionParser.XmlModuleParser.Parse(text));
            // The progress callback receives the finished module as an Ok result, matching the Ok
            // tuple that is returned afterwards.
            var reportParsed = progress.Invoke(PackageCachingStatus.NewParsingPackageManifestResult(
                FSharpResult<ModuleDefinition, Exception>.NewOk(moduleDef)));
            return AsyncPrimitives.MakeAsync(
                new BindManifestResult(reportParsed, new ParsedManifestOk(text, moduleDef)));
        }
    }

    /// <summary>
    /// Runs the ParsingPackageManifest report, then continues with ParseManifestStep.
    /// </summary>
    internal sealed class BindManifestParsing : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder;

        internal BindManifestParsing(
            FSharpAsync<Unit> computation,
            FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    /// <summary>
    /// Entry point of the parse chain: ParsingPackageManifest is reported, then the text is parsed,
    /// then the parsed result is reported, then the Ok tuple is returned.
    /// </summary>
    internal sealed class ParseManifestAsync : FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>
    {
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
        public string text;

        internal ParseManifestAsync(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, string text)
        {
            this.progress = progress;
            this.text = text;
        }

        public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> Invoke(Unit unit)
        {
            var reportParsing = progress.Invoke(PackageCachingStatus.ParsingPackageManifest);
            return AsyncPrimitives.MakeAsync(
                new BindManifestParsing(reportParsing, new ParseManifestStep(progress, text)));
        }
    }

    /// <summary>
    /// Completes the activation with whatever result it holds. ManifestErrorReturn uses it to
    /// deliver an Error result.
    /// </summary>
    internal sealed class ManifestSuccessValueReturn : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
    {
        public FSharpResult<Tuple<ModuleDefinition, string>, Exception> value;

        internal ManifestSuccessValueReturn(FSharpResult<Tuple<ModuleDefinition, string>, Exception> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            => AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>.Success(ctxt, value);
    }

    /// <summary>
    /// Turns a captured exception into an Error result without throwing it again.
    /// </summary>
    internal sealed class ManifestErrorReturn : FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>
    {
        public Exception ex;

        internal ManifestErrorReturn(Exception ex)
        {
            this.ex = ex;
        }

        public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> Invoke(Unit unit)
        {
            var result = FSharpResult<Tuple<ModuleDefinition, string>, Exception>.NewError(ex);
            return AsyncPrimitives.MakeAsync(new ManifestSuccessValueReturn(result));
        }
    }

    /// <summary>
    /// Same shape as the other manifest binders: it runs a unit computation, then continues with
    /// the binder.
    /// </summary>
    internal sealed class BindManifestFallback : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;
        public FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder;

        internal BindManifestFallback(
            FSharpAsync<Unit> computation,
            FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            => AsyncPrimitives.Bind(ctxt, computation, binder);
    }

    /// <summary>
    /// Returns Some for every exception, so the TryWith in ManifestAsyncStep handles all failures
    /// and never rethrows. The replacement computation comes from ReportManifestErrorAsync, given
    /// the progress callback and the exception.
    /// </summary>
    internal sealed class ManifestExceptionHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>>
    {
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

        internal ManifestExceptionHandler(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
        {
            this.progress = progress;
        }

        public override FSharpOption<FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> Invoke(Exception x)
            => FSharpOption<FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>.Some(
                ReportManifestErrorAsync(progress, x));
    }

    internal sealed partial class ManifestAsyncStep : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
    {
        public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
        /// <summary>
        /// The manifest computation guarded by TryWith. Both its success and error paths produce
        /// the same result type.
        /// </summary>
        public FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation;

        internal ManifestAsyncStep(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation)
        {
            this.progress = progress;
            this.computation = computation;
        }

        /// <summary>Runs the manifest computation; any exception it throws becomes a reported Error result.</summary>
        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            => AsyncPrimitives.TryWith(ctxt, computation, new ManifestExceptionHandler(progress));
    }
}

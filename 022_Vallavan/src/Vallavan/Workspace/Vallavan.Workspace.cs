/*
 * Builds chained function objects into the asynchronous workflows that read a package's manifest,
 * either alone or paired with the package signature. Each Bind class runs a first workflow and
 * hands its Result to a binder object. Each binder either rewraps an Error into the next result
 * type or carries on with the Ok value, so a failure skips every later step. The manifest path
 * opens the package as a zip archive and then parses the manifest from it, inside a telemetry
 * activity. The signed path looks up the signature on one stream from the package accessor and
 * extracts the manifest from a second stream. It joins both into one tuple of module definition,
 * optional signature and string.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace
{
    public static partial class Packages
    {
        [Serializable]
        internal sealed partial class ManifestResultHolder : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
        {
            /// <summary>
            /// Completes the continuation at once with the stored result. Wrapping a ready Result
            /// in MakeAsync this way gives a workflow that does nothing but return it;
            /// ResultToAsync and the error branch of ArchiveToManifest both rely on this.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            {
                return AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>.Success(ctxt, result);
            }
        }

        /// <summary>
        /// Turns an already computed Result back into a workflow that yields it unchanged, serving
        /// as the identity continuation after manifest parsing.
        /// </summary>
        [Serializable]
        internal sealed class ResultToAsync : FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>
        {
            /// <summary>
            /// Holds no state, so one shared instance serves every bind that needs it.
            /// </summary>
            internal static readonly ResultToAsync Instance = new ResultToAsync();

            internal ResultToAsync()
            {
            }

            public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> Invoke(FSharpResult<Tuple<ModuleDefinition, string>, Exception> result)
            {
                return AsyncPrimitives.MakeAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>(new ManifestResultHolder(result));
            }
        }

        /// <summary>
        /// Runs computation, then passes its Result to binder and continues with the workflow
        /// binder returns. With ResultToAsync as binder, the net effect is the parse result passed
        /// through as is.
        /// </summary>
        [Serializable]
        internal sealed class BindExtraction : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation;
            public FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder;

            internal BindExtraction(FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation, FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            {
                // Bind calls the binder only once computation completes with a value; an exception
                // raised in computation goes to ctxt without reaching the binder.
                return AsyncPrimitives.Bind<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpResult<Tuple<ModuleDefinition, string>, Exception>>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed class ArchiveToManifest : FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>
        {
            /// <summary>
            /// Status callback passed unchanged to ParsePackageManifestFromArchiveAsync.
            /// </summary>
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

            internal ArchiveToManifest(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
            {
                this.progress = progress;
            }

            public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> Invoke(FSharpResult<ZipArchive, Exception> archiveResult)
            {
                // The Ok types differ (an archive here, a manifest tuple after), so an Error
                // cannot be returned as is and its exception is rewrapped. Example: an opening
                // failure Error e becomes Error e of the manifest result type, and parsing never
                // starts.
                if (archiveResult.IsError)
                {
                    FSharpResult<Tuple<ModuleDefinition, string>, Exception> failed =
                        FSharpResult<Tuple<ModuleDefinition, string>, Exception>.NewError(archiveResult.ErrorValue);
                    return AsyncPrimitives.MakeAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>(new ManifestResultHolder(failed));
                }
                ZipArchive archive = archiveResult.ResultValue;
                // Parsing is only set up here; it runs when the returned workflow is started.
                FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> parsing = Packages.ParsePackageManifestFromArchiveAsync(archive, progress);
                // Binding to ResultToAsync adds a final step that returns the parse result
                // unchanged.
                return AsyncPrimitives.MakeAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>(new BindExtraction(parsing, ResultToAsync.Instance));
            }
        }

        /// <summary>
        /// Runs the archive-opening workflow, then feeds its Result to the binder, which is an
        /// ArchiveToManifest in ExtractManifestTraced.
        /// </summary>
        [Serializable]
        internal sealed class BindArchive : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<ZipArchive, Exception>> computation;
            public FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder;

            internal BindArchive(FSharpAsync<FSharpResult<ZipArchive, Exception>> computation, FSharpFunc<FSharpResult<ZipArchive, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpResult<ZipArchive, Exception>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body run under the telemetry activity. It opens the package as an archive and then
        /// parses the manifest, with ArchiveToManifest as the link between the two steps.
        /// </summary>
        [Serializable]
        internal sealed class ExtractManifestTraced : FSharpFunc<Activity, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>
        {
            public Stream packageStream;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

            internal ExtractManifestTraced(Stream packageStream, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
            {
                this.packageStream = packageStream;
                this.progress = progress;
            }

            public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> Invoke(Activity activity)
            {
                // Opening failures returned as Error values pass through ArchiveToManifest, which
                // forwards them without parsing.
                FSharpAsync<FSharpResult<ZipArchive, Exception>> opening = Packages.OpenPackageAsync(packageStream, progress);
                // The same progress callback serves both opening and parsing.
                return AsyncPrimitives.MakeAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>(new BindArchive(opening, new ArchiveToManifest(progress)));
            }
        }

        [Serializable]
        internal sealed class ExtractManifestFromStreamTraced : FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>>>
        {
            /// <summary>
            /// This class only passes the stream on and never opens or disposes it.
            /// </summary>
            public Stream packageStream;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

            internal ExtractManifestFromStreamTraced(Stream packageStream, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
            {
                this.packageStream = packageStream;
                this.progress = progress;
            }

            public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> Invoke(Unit unitVar)
            {
                // StartActivity is called when this function is applied to unit, not when the
                // workflow starts. Using disposes the activity when the inner workflow ends,
                // whether it returns a result or throws, so the activity spans both opening and
                // parsing.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, FSharpResult<Tuple<ModuleDefinition, string>, Exception>>(
                    Vallavan.Basis.PrismTelemetry.activitySource.StartActivity("Packages.ExtractPackageManifestFromStream", ActivityKind.Internal),
                    new ExtractManifestTraced(packageStream, progress));
            }
        }

        /// <summary>
        /// Completes the continuation with the stored three-item result, like ManifestResultHolder
        /// does for the two-item one.
        /// </summary>
        [Serializable]
        internal sealed class SignedResultReturner : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>, AsyncReturn>
        {
            public FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception> result;

            internal SignedResultReturner(FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception> result)
            {
                this.result = result;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> ctxt)
            {
                return AsyncActivation<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>.Success(ctxt, result);
            }
        }

        /// <summary>
        /// Adds the signature found earlier to the extracted manifest. The signature is looked up
        /// whether or not extraction succeeds, but it is dropped when extraction returns an Error.
        /// </summary>
        [Serializable]
        internal sealed class AttachSignature : FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>>
        {
            public FSharpOption<PackageSignature> signature;

            internal AttachSignature(FSharpOption<PackageSignature> signature)
            {
                this.signature = signature;
            }

            public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> Invoke(FSharpResult<Tuple<ModuleDefinition, string>, Exception> extracted)
            {
                FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception> signed;
                // An Error keeps its exception but changes type, because the Ok tuple grows from
                // two items to three.
                if (extracted.IsError)
                {
                    signed = FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>.NewError(extracted.ErrorValue);
                }
                else
                {
                    // Example: Ok (m, s) with signature Some g becomes Ok (m, Some g, s); with
                    // signature None it becomes Ok (m, None, s).
                    string text = extracted.ResultValue.Item2;
                    ModuleDefinition manifest = extracted.ResultValue.Item1;
                    signed = FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>.NewOk(
                        new Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>(manifest, signature, text));
                }
                return AsyncPrimitives.MakeAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>(new SignedResultReturner(signed));
            }
        }

        /// <summary>
        /// Runs manifest extraction, then hands its Result to AttachSignature to produce the
        /// three-item result.
        /// </summary>
        [Serializable]
        internal sealed class BindSignedManifest : FSharpFunc<AsyncActivation<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>, AsyncReturn>
        {
            public FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation;
            public FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>> binder;

            internal BindSignedManifest(FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> computation, FSharpFunc<FSharpResult<Tuple<ModuleDefinition, string>, Exception>, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> ctxt)
            {
                return AsyncPrimitives.Bind<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>, FSharpResult<Tuple<ModuleDefinition, string>, Exception>>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continuation run with the second stream opened in ReadSignedPackage. It extracts the
        /// manifest from that stream and attaches the signature captured beforehand.
        /// </summary>
        [Serializable]
        internal sealed class ExtractWithSignature : FSharpFunc<Stream, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>>
        {
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public FSharpOption<PackageSignature> signature;

            internal ExtractWithSignature(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, FSharpOption<PackageSignature> signature)
            {
                this.progress = progress;
                this.signature = signature;
            }

            public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> Invoke(Stream stream2)
            {
                // Only stream2 is read here; stream1, used for the signature, is not touched
                // again.
                FSharpAsync<FSharpResult<Tuple<ModuleDefinition, string>, Exception>> extraction = Packages.ExtractPackageManifestFromStreamAsync(stream2, progress);
                return AsyncPrimitives.MakeAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>(new BindSignedManifest(extraction, new AttachSignature(signature)));
            }
        }

        /// <summary>
        /// Receives the first package stream, reads the signature from it, then opens a second
        /// stream for manifest extraction.
        /// </summary>
        [Serializable]
        internal sealed class ReadSignedPackage : FSharpFunc<Stream, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>>
        {
            public Vallavan.FileSystem.IFileAccessor packageAccessor;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

            internal ReadSignedPackage(Vallavan.FileSystem.IFileAccessor packageAccessor, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
            {
                this.packageAccessor = packageAccessor;
                this.progress = progress;
            }

            public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> Invoke(Stream stream1)
            {
                // The signature lookup runs synchronously, before any extraction is set up. Its
                // Some or None value is fixed for the rest of the workflow and travels in
                // ExtractWithSignature.
                FSharpOption<PackageSignature> signature = Packages.FindSignature(stream1, false);
                // Extraction gets a fresh stream from OpenRead, so it starts on a stream of its
                // own regardless of what FindSignature did with stream1. Using disposes this
                // second stream when extraction finishes; stream1 stays open until the outer Using
                // ends.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>(
                    packageAccessor.OpenRead(),
                    new ExtractWithSignature(progress, signature));
            }
        }

        /// <summary>
        /// Opens the first package stream, the one used for the signature lookup, and hands it to
        /// ReadSignedPackage.
        /// </summary>
        [Serializable]
        internal sealed class ReadSignedPackageTraced : FSharpFunc<Activity, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>>
        {
            public Vallavan.FileSystem.IFileAccessor packageAccessor;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

            internal ReadSignedPackageTraced(Vallavan.FileSystem.IFileAccessor packageAccessor, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
            {
                this.packageAccessor = packageAccessor;
                this.progress = progress;
            }

            public override FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>> Invoke(Activity activity)
            {
                // OpenRead runs as soon as Invoke is called. As a result, two streams from the
                // same accessor are open at once during extraction, and this first one is disposed
                // last.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>(
                    packageAccessor.OpenRead(),
                    new ReadSignedPackage(packageAccessor, progress));
            }
        }

        [Serializable]
        internal sealed partial class DeferredSignedRead : FSharpFunc<Unit, FSharpAsync<FSharpResult<Tuple<ModuleDefinition, FSharpOption<PackageSignature>, string>, Exception>>>
        {
            /// <summary>
            /// Holds the accessor and progress callback the signed read needs, the same pair that
            /// ReadSignedPackageTraced and ReadSignedPackage carry.
            /// </summary>
            public Vallavan.FileSystem.IFileAccessor packageAccessor;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;

            internal DeferredSignedRead(Vallavan.FileSystem.IFileAccessor packageAccessor, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress)
            {
                this.packageAccessor = packageAccessor;
                this.progress = progress;
            }
        }
    }
}

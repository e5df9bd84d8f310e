/*
 * Downloads symbol files for a service as one chain of F# async steps, each step a function object
 * that builds the next. SymbolFilesFlow builds an authorized HttpClient and fetches a company id.
 * CompanyExtensionsFlow uses that id to fetch the company's extension list. SystemExtensionsFlow
 * installs two fixed system apps, then DownloadBatch downloads every listed extension and logs
 * completion. A counter (FSharpRef) shared by the installer and the downloader carries the number
 * of finished items into the total reported for the list, and SerALExtension is the JSON shape of
 * one extension record.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.FileSystem;
using System;
using System.Collections;
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json.Serialization;

namespace IxdaRio.BcService
{
    public static partial class BcServiceClient
    {
        internal sealed partial class DownloadBatch : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Runs only after the system-app loop has finished, because SystemExtensionsFlow wraps
            /// it in Delay, so count.contents already holds whatever the installer left there.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The progress total covers the items already counted plus this list; for example,
                // if count holds 2 and the list has 5 entries, length is 7.
                int length = count.contents + extensions.Length;

                // Downloads the extensions one at a time in list order, each getting the same
                // shared count and the fixed total so progress can be reported against length.
                FSharpAsync<Unit> computation1 =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.For<ALExtension>(
                        extensions,
                        new ExtensionDownloader(@this, serviceInfo, fileProvider, progress, client, count, length)
                    );

                // Delay keeps the completion log from being built until the download loop is done;
                // an empty list still reaches this step.
                FSharpAsync<Unit> computation2 =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                        new LogCompletion(@this, length)
                    );

                // ResultAsync ignores the loop's unit result and simply yields the completion
                // step.
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new ResultAsync(computation2);

                // Nothing runs yet: MakeAsync only packages the bind, which starts when the
                // returned async is started.
                return AsyncPrimitives.MakeAsync<Unit>(new BindActivationStep(computation1, binder));
            }
        }

        /// <summary>
        /// Continuation that drops the unit result of the first step and returns a second async
        /// built earlier, so the second step runs only after the first has completed.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputationFlow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [DebuggerNonUserCode]
            internal ReturnComputationFlow(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Joins two unit-returning steps: it runs computation1 and, on success, passes its result
        /// to part2, whose async then continues under the same activation context.
        /// </summary>
        [Serializable]
        internal sealed class BindComputationFlow : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [DebuggerNonUserCode]
            internal BindComputationFlow(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                // Bind carries the context's continuations and cancellation from computation1 into
                // the async that part2 returns; a failure in computation1 skips part2.
                return AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Continuation that receives the fetched extension list, installs the system apps first
        /// and then downloads the list, sharing a single counter between the two stages.
        /// </summary>
        [Serializable]
        internal sealed class SystemExtensionsFlow : FSharpFunc<FSharpList<ALExtension>, FSharpAsync<Unit>>
        {
            public Context @this;

            public BcServiceInfo.ServiceInfo serviceInfo;

            public IFileProvider fileProvider;

            public FSharpOption<IProgress<DownloadProgress>> progress;

            public HttpClient client;
            [DebuggerNonUserCode]
            internal SystemExtensionsFlow(Context @this, BcServiceInfo.ServiceInfo serviceInfo, IFileProvider fileProvider, FSharpOption<IProgress<DownloadProgress>> progress, HttpClient client)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.fileProvider = fileProvider;
                this.progress = progress;
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(FSharpList<ALExtension> extensions)
            {
                // Fixed two-item list built by hand: each entry has a hard-coded GUID, a name, the
                // publisher string "Microsoft" and a version that is zero in all four parts.
                var systemApps =
                    FSharpList<ALExtension>.Cons(
                        new ALExtension(Guid.Parse("8874ed3a-0643-4247-9ced-7a7002f7135d"), "System", "Microsoft",
                            new Version(0, 0, 0, 0)),
                        FSharpList<ALExtension>.Cons(
                            new ALExtension(Guid.Parse("10cb69d9-bc8a-4d27-970a-9e110e9db2a5"), "_Exclude_APIV2_",
                                "Microsoft", new Version(0, 0, 0, 0)),
                            FSharpList<ALExtension>.Empty)
                    );

                // Starts at zero and is handed to both the installer and DownloadBatch, so
                // DownloadBatch sees any change the installer makes to it.
                var count = new FSharpRef<int>(0);

                // Reports progress under the "System apps" label before any system app is
                // installed.
                trackDownloadProgress(progress, 0, -1, "System apps");

                // Installs the two system apps in order; the HTTP client here is the one
                // authorized in SymbolFilesFlow.
                FSharpAsync<Unit> computation1 =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.For<ALExtension>(
                        systemApps,
                        new ExtensionInstaller(@this, serviceInfo, fileProvider, client, count)
                    );

                // Delay makes DownloadBatch read the counter only when it runs, after the
                // installs; reading it here would always give zero.
                FSharpAsync<Unit> computation2 =
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                        new DownloadBatch(@this, serviceInfo, fileProvider, progress, client, extensions, count)
                    );

                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new ReturnComputationFlow(computation2);

                // Sequences the system-app installs before the extension downloads.
                return AsyncPrimitives.MakeAsync<Unit>(new BindComputationFlow(computation1, binder));
            }
        }

        /// <summary>
        /// Runs the extension-list fetch and passes the resulting list to the binder, which here is
        /// a SystemExtensionsFlow.
        /// </summary>
        [Serializable]
        internal sealed class BindExtensionListFlow : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpList<ALExtension>> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpList<ALExtension>, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindExtensionListFlow(FSharpAsync<FSharpList<ALExtension>> computation,
                FSharpFunc<FSharpList<ALExtension>, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Continuation that receives the company id, fetches that company's extension list and
        /// hands it on to SystemExtensionsFlow.
        /// </summary>
        [Serializable]
        internal sealed class CompanyExtensionsFlow : FSharpFunc<string, FSharpAsync<Unit>>
        {
            public Context @this;

            public BcServiceInfo.ServiceInfo serviceInfo;

            public IFileProvider fileProvider;

            public FSharpOption<IProgress<DownloadProgress>> progress;

            public HttpClient client;
            [DebuggerNonUserCode]
            internal CompanyExtensionsFlow(Context @this, BcServiceInfo.ServiceInfo serviceInfo, IFileProvider fileProvider, FSharpOption<IProgress<DownloadProgress>> progress, HttpClient client)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.fileProvider = fileProvider;
                this.progress = progress;
                this.client = client;
            }

            public override FSharpAsync<Unit> Invoke(string companyId)
            {
                // The list URL is built from the service info and the company id; the request goes
                // through the same client used for the id lookup.
                FSharpAsync<FSharpList<ALExtension>> computation =
                    FetchExtensionListAsync(@this, client, serviceInfo.ExtensionsUrl(companyId));

                FSharpFunc<FSharpList<ALExtension>, FSharpAsync<Unit>> binder =
                    new SystemExtensionsFlow(@this, serviceInfo, fileProvider, progress, client);

                return AsyncPrimitives.MakeAsync<Unit>(new BindExtensionListFlow(computation, binder));
            }
        }

        /// <summary>
        /// Runs the company-id fetch and feeds the resulting string to the binder, a
        /// CompanyExtensionsFlow.
        /// </summary>
        [Serializable]
        internal sealed class BindCompanyIdFlow : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindCompanyIdFlow(FSharpAsync<string> computation, FSharpFunc<string, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Entry step of the chain: its fields are captured once and passed down to every later
        /// step.
        /// </summary>
        [Serializable]
        internal sealed class SymbolFilesFlow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public Context @this;

            public BcServiceInfo.ServiceInfo serviceInfo;

            public BcServiceInfo.Credentials credentials;

            public IFileProvider fileProvider;

            public FSharpOption<IProgress<DownloadProgress>> progress;
            [DebuggerNonUserCode]
            internal SymbolFilesFlow(Context @this, BcServiceInfo.ServiceInfo serviceInfo, BcServiceInfo.Credentials credentials, IFileProvider fileProvider, FSharpOption<IProgress<DownloadProgress>> progress)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.credentials = credentials;
                this.fileProvider = fileProvider;
                this.progress = progress;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // One authorized client is created per run and shared by the company-id lookup,
                // the list fetch, the installs and the downloads.
                HttpClient client = @this.authorizedClient(credentials);

                @this.logger.Information("{descriptor} Downloading symbol files", descriptor);

                // The company id must be known first, because every later step depends on the list
                // URL built from it.
                FSharpAsync<string> computation = FetchCompanyIdAsync(@this, serviceInfo, client, null);

                FSharpFunc<string, FSharpAsync<Unit>> binder =
                    new CompanyExtensionsFlow(@this, serviceInfo, fileProvider, progress, client);

                // Returns a cold async; none of the work, including the company-id request, starts
                // until the caller runs it.
                return AsyncPrimitives.MakeAsync<Unit>(new BindCompanyIdFlow(computation, binder));
            }
        }

        [RequireQualifiedAccess]
        public static partial class Serialization
        {
            [Serializable]
            public partial struct SerALExtension : IEquatable<SerALExtension>, IStructuralEquatable, IComparable<SerALExtension>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Backing fields for the JSON properties below; each property returns one of these
                /// fields, which the constructor fills from the parameter of the same JSON name.
                /// </summary>
                internal Guid AppId;

                internal Guid PublisherId;

                internal string Name;

                internal string Version2;

                internal int Major;

                internal int Minor;

                internal int Build;

                internal int Revision;

                internal bool IsEnabled;

                internal string Path;

                /// <summary>
                /// The JSON names are set explicitly, and the constructor parameters match them by
                /// name so the serializer can build the struct through the JsonConstructor.
                /// </summary>
                [JsonPropertyName("packageId")]
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public readonly Guid PackageId => AppId;

                [JsonPropertyName("id")]
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public readonly Guid Id => PublisherId;

                [JsonPropertyName("displayName")]
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public readonly string DisplayName => Name;

                /// <summary>
                /// The publisher value is kept in the field Version2; the constructor stores the
                /// publisher argument there.
                /// </summary>
                [JsonPropertyName("publisher")]
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public readonly string Publisher => Version2;

                [JsonPropertyName("versionMajor")]
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public readonly int VersionMajor => Major;

                [JsonPropertyName("versionMinor")]
                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public readonly int VersionMinor => Minor;

                [JsonPropertyName("versionBuild")]
                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public readonly int VersionBuild => Build;

                [JsonPropertyName("versionRevision")]
                [CompilationMapping(SourceConstructFlags.Field, 7)]
                public readonly int VersionRevision => Revision;

                [JsonPropertyName("isInstalled")]
                [CompilationMapping(SourceConstructFlags.Field, 8)]
                public readonly bool IsInstalled => IsEnabled;

                [JsonPropertyName("publishedAs")]
                [CompilationMapping(SourceConstructFlags.Field, 9)]
                public readonly string PublishedAs => Path;

                /// <summary>
                /// Deserialization enters here; each argument is stored in its backing field
                /// unchanged, with no validation or null checks.
                /// </summary>
                [JsonConstructor]
                public SerALExtension(Guid packageId, Guid id, string displayName, string publisher, int versionMajor, int versionMinor, int versionBuild, int versionRevision, bool isInstalled, string publishedAs)
                {
                    AppId = packageId;
                    PublisherId = id;
                    Name = displayName;
                    Version2 = publisher;
                    Major = versionMajor;
                    Minor = versionMinor;
                    Build = versionBuild;
                    Revision = versionRevision;
                    IsEnabled = isInstalled;
                    Path = publishedAs;
                }

                public override string ToString()
                {
                    // Uses F# structured formatting (%+A), which prints each field with its name.
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SerALExtension, string>>(
                        new PrintfFormat<FSharpFunc<SerALExtension, string>, Unit, string, string, SerALExtension>("%+A")
                    ).Invoke(this);
                }

                /// <summary>
                /// Typed comparison that delegates to the IComparer overload, using F#'s generic
                /// comparer.
                /// </summary>
                public int CompareTo(SerALExtension obj)
                {
                    return CompareTo(obj, LanguagePrimitives.GenericComparer);
                }

                public int CompareTo(object obj)
                {
                    return CompareTo((SerALExtension)obj);
                }

                /// <summary>
                /// The cast throws if obj is not a SerALExtension, and unboxing null to this struct
                /// throws as well.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var other = (SerALExtension)obj;

                    // Fields are compared in declaration order, and the first field that differs
                    // decides the result.
                    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, AppId, other.AppId);
                    if (result == 0) result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, PublisherId, other.PublisherId);
                    if (result == 0) result = string.CompareOrdinal(Name, other.Name);
                    if (result == 0) result = string.CompareOrdinal(Version2, other.Version2);
                    if (result == 0) result = Major.CompareTo(other.Major);
                    if (result == 0) result = Minor.CompareTo(other.Minor);
                    if (result == 0) result = Build.CompareTo(other.Build);
                    if (result == 0) result = Revision.CompareTo(other.Revision);
                    // A bool is compared as 1 or 0, so an installed record sorts after one that is
                    // not installed.
                    if (result == 0) result = (IsEnabled ? 1 : 0) - (other.IsEnabled ? 1 : 0);
                    // Strings are compared ordinally, not by culture, so two names that differ
                    // only in case still compare as unequal.
                    if (result == 0) result = string.CompareOrdinal(Path, other.Path);

                    return result;
                }
            }
        }
    }
}

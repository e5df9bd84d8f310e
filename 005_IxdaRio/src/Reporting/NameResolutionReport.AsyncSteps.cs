/*
 * Writes the name resolution report as a chain of F# async steps, each a function object handed to
 * the default async builder. CsvSaveWorkflow opens the target file and a tab-separated CsvWriter,
 * and WriteCsvReportStep builds the report Options and starts SaveAsync on them.
 * LicensedReportStep checks the licence and waits on the resume signal before WriteReportBodyAsync
 * runs. WriteReportBodyAsync writes the header, handles the index's object references one after
 * another and writes the trailer last. For each reference, ProcessReferenceAsync waits on the
 * resume signal again, ResolveReferenceAsync finds or parses the object, and ModuleItemProcessor
 * writes its resolutions and then advances the shared progress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Vallavan.License;
using Vallavan.Index;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using CsvHelper;
using CsvHelper.Configuration;

namespace IxdaRio.Reporting
{
    /// <summary>
    /// Generate report for name resolution.
    /// </summary>
    public static partial class NameResolutionReport
    {
        /// <summary>
        /// Resolves the names of one parsed object, writes them and advances the progress.
        /// </summary>
        internal sealed partial class ModuleItemProcessor : FSharpFunc<ModuleItem<AlObject>, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Called with the object produced by FindOrParseObjectAsync; the module id and item go
            /// together into the name resolution.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(ModuleItem<AlObject> no)
            {
                IEnumerable<NameResolutionResult> resolutions = ResolveObjectNames(no.ModuleId, no.Item, options.symbolIndex, options.acceptFilter);
                // Each resolution is handed to a NameResolutionWriter in the order the sequence
                // yields them.
                FSharpAsync<Unit> writeResolutions = ExtraTopLevelOperators.DefaultAsyncBuilder.For(resolutions, new NameResolutionWriter(options));
                // Delay keeps the progress increment from running now; it runs only when the bound
                // computation reaches it.
                FSharpAsync<Unit> advanceProgress = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ProgressIncrementer(progress));
                // Binding to a continuation that ignores its input and returns advanceProgress
                // makes the progress step by one only after every resolution of this object is
                // written.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(writeResolutions, new ConstantAsyncComputation(advanceProgress));
            }
        }

        /// <summary>
        /// Shows the object in the progress title, then finds or parses it and processes it.
        /// </summary>
        internal sealed class ResolveReferenceAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            private readonly Options options;
            private readonly ObservableProgressInfo progress;
            /// <summary>
            /// The reference to process; it supplies both the progress title and the lookup.
            /// </summary>
            private readonly QualifiedObjectReference qoref;

            internal ResolveReferenceAsync(Options options, ObservableProgressInfo progress, QualifiedObjectReference qoref)
            {
                this.options = options;
                this.progress = progress;
                this.qoref = qoref;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                ObjectReference objectReference = qoref.Object;
                // The reference is copied to a local because NaturalReference takes it by ref,
                // which a property result cannot be. The title joins the natural reference and the
                // reference value with one space, and it is set before the lookup starts so it
                // names the object being loaded.
                progress.Title = string.Concat(Vallavan.Syntax.ObjectReferenceExtensions.NaturalReference(ref objectReference), " ", ReferenceExtensions.Value(objectReference.Reference));
                // The lookup action built from the index is passed on with the reference so the
                // workspace can locate or parse the object.
                ObjectLookupAction lookupAction = options.symbolIndex.CreateObjectLookupAction(qoref);
                FSharpAsync<ModuleItem<AlObject>> findObject = options.symbolIndex.Workspace.FindOrParseObjectAsync(qoref, lookupAction);
                // A new processor is created per object, sharing this step's options and progress.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(findObject, new ModuleItemProcessor(options, progress));
            }
        }

        /// <summary>
        /// Waits for the resume signal, then handles one object reference.
        /// </summary>
        internal sealed class ProcessReferenceAsync : FSharpFunc<QualifiedObjectReference, FSharpAsync<Unit>>
        {
            private readonly Options options;
            private readonly ObservableProgressInfo progress;

            internal ProcessReferenceAsync(Options options, ObservableProgressInfo progress)
            {
                this.options = options;
                this.progress = progress;
            }

            public override FSharpAsync<Unit> Invoke(QualifiedObjectReference qoref)
            {
                // Waiting on the resume signal before every reference, not only once, lets the
                // report pause between objects; the reference itself is handled only after the
                // signal completes.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(options.resumeSignal, new ResolveReferenceAsync(options, progress, qoref));
            }
        }

        /// <summary>
        /// Writes the report trailer.
        /// </summary>
        internal sealed class WriteTrailerStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            private readonly Options options;

            internal WriteTrailerStep(Options options)
            {
                this.options = options;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Runs only when the delayed computation is started, so the trailer follows the
                // last object.
                options.reportWriter.WriteTrailer();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Continues with the given computation.
        /// </summary>
        internal sealed class ReturnRestStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// The computation to run next; ReturnRestStep ignores the unit result of the previous
            /// step and hands this on.
            /// </summary>
            private readonly FSharpAsync<Unit> computation2;

            internal ReturnRestStep(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Writes the header, every object of the index and the trailer.
        /// </summary>
        internal sealed class WriteReportBodyAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            private readonly Options options;

            internal WriteReportBodyAsync(Options options)
            {
                this.options = options;
            }

            /// <summary>
            /// Runs after the resume signal completes; the header is written at once, while objects
            /// and trailer are only composed here and run later.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // A fresh progress object per report run, reporting to the caller's sink.
                var progress = new ObservableProgressInfo();
                progress.Progress = options.progressSink;
                IEnumerable<QualifiedObjectReference> objectReferences = options.symbolIndex.ObjectReferences;
                // SeqModule.Length walks the whole reference sequence once to count it, and the
                // count is cast to uint as the progress total.
                progress.SetTotal((uint)SeqModule.Length(objectReferences));

                // Header comes before any object line because it is written before the loop
                // computation exists.
                options.reportWriter.WriteHeader(options.reportHeader);

                // References are processed one at a time in sequence order; each item waits for
                // its own resume signal.
                FSharpAsync<Unit> reportBody = ExtraTopLevelOperators.DefaultAsyncBuilder.For(objectReferences, new ProcessReferenceAsync(options, progress));
                FSharpAsync<Unit> writeTrailer = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new WriteTrailerStep(options));
                // The trailer is bound after the loop, so it is written only if every object step
                // finishes; a failure in the loop skips it.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(reportBody, new ReturnRestStep(writeTrailer));
            }
        }

        /// <summary>
        /// Checks the licence, waits for the resume signal and writes the report.
        /// </summary>
        internal sealed class LicensedReportStep : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            private readonly Options options;

            internal LicensedReportStep(Options options)
            {
                this.options = options;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // The licence check runs before waiting on the resume signal and before any header
                // is written.
                LicenseManager.Instance.Assert(PrismFeature.NameResolutionReport);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(options.resumeSignal, new WriteReportBodyAsync(options));
            }
        }

        /// <summary>
        /// Returns a completed computation.
        /// </summary>
        internal sealed class CompletedUnitProvider : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// One shared instance serves every use, as it holds no state.
            /// </summary>
            internal static readonly CompletedUnitProvider Instance = new CompletedUnitProvider();

            internal CompletedUnitProvider()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // F# represents unit as null, so this is the completed unit result.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null);
            }
        }

        /// <summary>
        /// Writes the report through a CSV writer.
        /// </summary>
        internal sealed class WriteCsvReportStep : FSharpFunc<CsvWriter, FSharpAsync<Unit>>
        {
            private readonly CsvFileOptions options;

            internal WriteCsvReportStep(CsvFileOptions options)
            {
                this.options = options;
            }

            public override FSharpAsync<Unit> Invoke(CsvWriter csvWriter)
            {
                var writer = new CsvNameResolutionWriter(csvWriter, options.csvSymbolIndex);
                // The report header takes the current time when the CSV writer opens, the source
                // descriptor and the name of the active application profile.
                var convertedOptions = new Options(
                    options.csvSymbolIndex,
                    options.csvAcceptFilter,
                    writer,
                    new PrismReportHeader(
                        DateTimeOffset.Now,
                        options.csvSourceRef.Descriptor,
                        LicenseManager.Instance.CurrentLicenseStatus.ActiveApplicationProfile.Name
                    ),
                    options.csvResumeSignal,
                    options.csvProgressSink
                );
                // Only the CSV-specific options are converted; SaveAsync receives a plain Options
                // value with the CSV writer as its report writer.
                FSharpAsync<Unit> computation2 = SaveAsync(convertedOptions);
                // Binding to the completed-unit step waits for SaveAsync and then finishes with
                // unit, while still inside the Using that owns the CsvWriter.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(computation2, CompletedUnitProvider.Instance);
            }
        }

        /// <summary>
        /// Opens a CSV writer on the stream writer.
        /// </summary>
        internal sealed class UseCsvWriterStep : FSharpFunc<StreamWriter, FSharpAsync<Unit>>
        {
            private readonly CsvFileOptions options;
            private readonly CsvConfiguration config;

            internal UseCsvWriterStep(CsvFileOptions options, CsvConfiguration config)
            {
                this.options = options;
                this.config = config;
            }

            public override FSharpAsync<Unit> Invoke(StreamWriter fs)
            {
                // Using disposes the CsvWriter when the inner computation ends or fails; passing
                // false for leaveOpen lets the CsvWriter close the stream writer too, before the
                // outer Using disposes it again.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new CsvWriter(fs, config, false), new WriteCsvReportStep(options));
            }
        }

        /// <summary>
        /// Saves the name resolution report to a tab separated CSV file.
        /// </summary>
        internal sealed class CsvSaveWorkflow : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            private readonly CsvFileOptions options;

            internal CsvSaveWorkflow(CsvFileOptions options)
            {
                this.options = options;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Invariant culture keeps number and date formatting independent of the machine's
                // regional settings.
                var config = new CsvConfiguration(CultureInfo.InvariantCulture);
                config.Encoding = Encoding.UTF8;
                config.AllowComments = true;
                // A tab delimiter gives tab separated columns instead of commas.
                config.Delimiter = "\t";

                // The StreamWriter path constructor creates the file or overwrites an existing
                // one, and the outer Using closes it when the whole report computation ends.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new StreamWriter(options.csvFilePath), new UseCsvWriterStep(options, config));
            }
        }

        /// <summary>
        /// Returns a completed computation.
        /// </summary>
        internal sealed class CompletedAsyncProvider : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Stateless, so a single static instance is reused.
            /// </summary>
            internal static readonly CompletedAsyncProvider Instance = new CompletedAsyncProvider();

            internal CompletedAsyncProvider()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Returns unit, held as null, as an already completed computation.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null);
            }
        }
    }
}

/*
 * Builds the F# async computations that save a translation file's metadata into its index file and
 * load it back, each step being a small closure object. To save, FileActivityScope runs
 * ProcessFileActivity, which tags the activity, looks up the index file name and opens a write
 * stream; TranslationStreamSaver then picks the verified or the plain save from
 * DefaultOptions.SaveKind. If there is no index name, the save completes without doing anything.
 * To load, LoadMetadataScope runs LoadMetadataActivity, which yields None when there is no index
 * name or no index file, and otherwise reads through LoadMetadataFromStream; ValidateModuleId then
 * logs a module id mismatch but still returns Some(metadata). Using disposes every opened stream
 * after the inner computation ends, and TranslationFileEnumerator is a lazy, restartable sequence
 * over EnumerateTranslationFiles.
 */
using System;
using System.Diagnostics;
using System.IO;
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace Vallavan.Workspace
{
    public static partial class WorkspaceTranslationScanner
    {
        /// <summary>
        /// Stateless continuation used after the verified save: it ignores the unit it receives and
        /// returns an async built from ReturnUnitEmpty.Singleton, so the whole save ends with unit
        /// once the write has finished.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitAsyncThunk : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnitAsyncThunk()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(
                global::Microsoft.FSharp.Core.Unit unitVar
            )
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(
                    global::Vallavan.Workspace.WorkspaceTranslationScanner.ReturnUnitEmpty.Singleton
                );
            }

            /// <summary>
            /// One shared instance serves every verified save; sharing is possible because the
            /// class has no fields that a call could change.
            /// </summary>
            internal static readonly global::Vallavan.Workspace.WorkspaceTranslationScanner.UnitAsyncThunk Instance =
                new global::Vallavan.Workspace.WorkspaceTranslationScanner.UnitAsyncThunk();
        }

        /// <summary>
        /// Async body that runs a unit-returning computation and then hands control to a binder;
        /// the constructor sets both fields once, and they are read only when the async is started.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindUnitAsync2 : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>,
            global::Microsoft.FSharp.Control.AsyncReturn
        >
        {
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Core.FSharpFunc<
                global::Microsoft.FSharp.Core.Unit,
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>
            > binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindUnitAsync2(
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Microsoft.FSharp.Core.Unit,
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>
                > binder
            )
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(
                global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt
            )
            {
                // Bind starts computation on the caller's activation, passes its unit result to
                // binder, and lets the async that binder returns finish ctxt; if computation
                // throws or is cancelled, binder is never invoked and the error goes to ctxt.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Writes the captured metadata into an index stream that is already open; it neither opens
        /// nor closes the stream, because the Using in ProcessFileActivity owns it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TranslationStreamSaver : global::Microsoft.FSharp.Core.FSharpFunc<
            global::System.IO.Stream,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>
        >
        {
            /// <summary>
            /// The metadata captured when the closure is built; each Invoke writes it unchanged to
            /// whatever stream it is given.
            /// </summary>
            public TranslationFileMetadata metadata;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TranslationStreamSaver(TranslationFileMetadata metadata)
            {
                this.metadata = metadata;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(
                global::System.IO.Stream indexStream
            )
            {
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Microsoft.FSharp.Core.Unit,
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>
                > binder;

                // The save mode is read from the shared DefaultOptions every time Invoke runs, not
                // when the closure is built; union case tag 1 selects the verified save, and every
                // other tag falls through to the plain SaveAsync path.
                if (global::Vallavan.Workspace.WorkspaceTranslationScanner.DefaultOptions.SaveKind.Tag == 1)
                {
                    // Verified path: VerifiedSaveAsync writes the metadata to the stream, and the
                    // UnitAsyncThunk binder runs after the write succeeds, so the caller sees unit
                    // only when the verified write is complete.
                    computation = global::Vallavan.Workspace.XliffDocumentSnapshot.VerifiedSaveAsync(
                        indexStream,
                        metadata
                    );
                    binder = global::Vallavan.Workspace.WorkspaceTranslationScanner.UnitAsyncThunk.Instance;
                    return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(
                        new global::Vallavan.Workspace.WorkspaceTranslationScanner.BindUnitAsync2(computation, binder)
                    );
                }
                else
                {
                    // Plain path: SaveAsync is paired with the DelayedUnitSuccess binder inside a
                    // BindUnitSequence; like the verified path, it gives an Async<unit> that
                    // writes nothing until it is run.
                    computation = global::Vallavan.Workspace.XliffDocumentSnapshot.SaveAsync(indexStream, metadata);
                    binder = global::Vallavan.Workspace.WorkspaceTranslationScanner.DelayedUnitSuccess.Singleton;
                    return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.Unit>(
                        new global::Vallavan.Workspace.WorkspaceTranslationScanner.BindUnitSequence(computation, binder)
                    );
                }
            }
        }

        /// <summary>
        /// Body of the save scope, run with the activity that FileActivityScope hands over; it tags
        /// that activity, resolves where the index file lives, and chains the stream open to the
        /// metadata write.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ProcessFileActivity : global::Microsoft.FSharp.Core.FSharpFunc<
            global::System.Diagnostics.Activity,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>
        >
        {
            /// <summary>
            /// These three fields are copies of the values captured by FileActivityScope and are
            /// fixed for the lifetime of this closure.
            /// </summary>
            public IFileProvider fileProvider;

            public TranslationFileMetadata metadata;

            public global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ProcessFileActivity(
                IFileProvider fileProvider,
                TranslationFileMetadata metadata,
                global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind
            )
            {
                this.fileProvider = fileProvider;
                this.metadata = metadata;
                this.locationKind = locationKind;
            }

            public override FSharpAsync<Unit> Invoke(Activity activity)
            {
                // The tags are set before the index name lookup, so they are recorded even when no
                // index file applies; on save the module id comes from the metadata itself,
                // whereas on load it is the expected id.
                OpenTelemetryExtensions.SetTag(activity, "file.name", metadata.filePathValue.Name);
                OpenTelemetryExtensions.SetTag(activity, "location.kind", locationKind);
                OpenTelemetryExtensions.SetTag(activity, "module.id", metadata.owningModuleIdValue);
                // The index file name depends on the provider, the translation file's path and the
                // location kind; an F# None arrives here as a null reference.
                FSharpOption<FileName> fSharpOption = global::Vallavan.Workspace.WorkspaceTranslationScanner.TryGetIndexFileName(
                    fileProvider,
                    metadata.filePathValue,
                    locationKind
                );
                // Without an index file name, Zero returns an async that completes with unit and
                // opens or writes nothing, so the save is silently a no-op.
                if (fSharpOption == null)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                FSharpOption<FileName> value = fSharpOption;
                FileName fileName = value.Value;
                // OpenWrite runs while this Invoke builds the async, so the stream exists before
                // the save starts; Using disposes it when the saver's async ends, whether the
                // write succeeds or fails.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(
                    fileProvider.OpenWrite(fileName),
                    new global::Vallavan.Workspace.WorkspaceTranslationScanner.TranslationStreamSaver(metadata)
                );
            }
        }

        /// <summary>
        /// Entry closure for saving one file: invoking it with unit gives the whole save async, and
        /// it keeps copies of the three inputs so that ProcessFileActivity is built only when the
        /// async runs.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FileActivityScope : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Core.Unit,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>
        >
        {
            public IFileProvider fileProvider;

            public TranslationFileMetadata metadata;

            public global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FileActivityScope(
                IFileProvider fileProvider,
                TranslationFileMetadata metadata,
                global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind
            )
            {
                this.fileProvider = fileProvider;
                this.metadata = metadata;
                this.locationKind = locationKind;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(
                global::Microsoft.FSharp.Core.Unit unitVar
            )
            {
                // The resource handed to Using is default(Activity), a null reference, and that
                // same value is what ProcessFileActivity receives as its activity.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                    default(global::System.Diagnostics.Activity),
                    new global::Vallavan.Workspace.WorkspaceTranslationScanner.ProcessFileActivity(
                        fileProvider,
                        metadata,
                        locationKind
                    )
                );
            }
        }

        /// <summary>
        /// Completes an activation with a fixed option value; LoadMetadataActivity builds it with
        /// null, which is None, when no index file name can be derived.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnOptionValue : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>,
            global::Microsoft.FSharp.Control.AsyncReturn
        >
        {
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnOptionValue(global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(
                global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> ctxt
            )
            {
                // Success hands the stored option straight to the activation's success
                // continuation, so this step completes synchronously without awaiting anything.
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Same shape as ReturnOptionValue; SomeMetadataThunk uses it to deliver Some(metadata) as
        /// the final result of a successful load.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnOptionResult : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>,
            global::Microsoft.FSharp.Control.AsyncReturn
        >
        {
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnOptionResult(global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(
                global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> ctxt
            )
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Delayed final step of a load: when run, it wraps the loaded metadata in Some and
        /// completes with it, whichever way the module id check went.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SomeMetadataThunk : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Core.Unit,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
        >
        {
            public TranslationFileMetadata result;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SomeMetadataThunk(TranslationFileMetadata result)
            {
                this.result = result;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> Invoke(
                global::Microsoft.FSharp.Core.Unit unitVar
            )
            {
                global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata> value = global::Microsoft.FSharp.Core.
                    FSharpOption<TranslationFileMetadata>.Some(result);
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                    new global::Vallavan.Workspace.WorkspaceTranslationScanner.ReturnOptionResult(value)
                );
            }
        }

        /// <summary>
        /// Binder that ignores its unit input and returns the prebuilt computation2; this is what
        /// makes the Some(metadata) step run after the logging step in ValidateModuleId.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DelayedOptionComputation : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Core.Unit,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
        >
        {
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> computation2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DelayedOptionComputation(
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> computation2
            )
            {
                this.computation2 = computation2;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> Invoke(
                global::Microsoft.FSharp.Core.Unit unitVar0
            )
            {
                // The same Async object is returned on every call; because computation2 was built
                // with Delay, each run invokes SomeMetadataThunk anew.
                return computation2;
            }
        }

        /// <summary>
        /// Async body that first runs the unit step computation1 and then continues with part2,
        /// whose option result becomes the result of ctxt.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindOptionResult : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>,
            global::Microsoft.FSharp.Control.AsyncReturn
        >
        {
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;

            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Core.FSharpFunc<
                global::Microsoft.FSharp.Core.Unit,
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
            > part2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindOptionResult(
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Microsoft.FSharp.Core.Unit,
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
                > part2
            )
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(
                global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> ctxt
            )
            {
                // If computation1 fails, part2 is skipped and the error reaches ctxt; otherwise
                // part2's option flows through unchanged.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Continuation after LoadAsync: it compares the owning module id stored in the loaded
        /// metadata with the id the caller expected, then returns the metadata wrapped in Some.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ValidateModuleId : global::Microsoft.FSharp.Core.FSharpFunc<
            TranslationFileMetadata,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
        >
        {
            /// <summary>
            /// The expected module id, passed down from LoadMetadataScope through
            /// LoadMetadataFromStream.
            /// </summary>
            public Guid moduleId;

            public ILogger logger;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ValidateModuleId(Guid moduleId, ILogger logger)
            {
                this.moduleId = moduleId;
                this.logger = logger;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> Invoke(
                TranslationFileMetadata result
            )
            {
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
                Guid guid = result.owningModuleIdValue;
                Guid guid2 = moduleId;
                // Guid.Equals compares values; for example, if the caller expects module A but the
                // file records module B, an error naming A, B and the file is logged, and the
                // caller still gets Some(metadata) carrying B.
                if (!guid2.Equals(guid))
                {
                    logger.Error(
                        "Unexpected different module id (expected = {ExpectedModuleId}; actual = {ActualModuleId}) for file {File}",
                        moduleId,
                        result.owningModuleIdValue,
                        result.filePathValue.Name
                    );
                    // Both branches produce Zero, so a mismatch changes only the log output and
                    // never filters the result or raises an error.
                    computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // Delay postpones building Some(result) until the bind below reaches it after the
                // logging step.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                    new global::Vallavan.Workspace.WorkspaceTranslationScanner.SomeMetadataThunk(result)
                );
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Microsoft.FSharp.Core.Unit,
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
                > part2 = new global::Vallavan.Workspace.WorkspaceTranslationScanner.DelayedOptionComputation(computation2);
                // Runs the logging step first and the Some(result) step second, in the order
                // BindOptionResult enforces.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                    new global::Vallavan.Workspace.WorkspaceTranslationScanner.BindOptionResult(computation, part2)
                );
            }
        }

        /// <summary>
        /// Chains LoadAsync into ValidateModuleId; an exception from LoadAsync, such as unreadable
        /// content, propagates as the async's failure, and ValidateModuleId is not called.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindMetadataLoad : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>,
            global::Microsoft.FSharp.Control.AsyncReturn
        >
        {
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Control.FSharpAsync<TranslationFileMetadata> computation;

            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Core.FSharpFunc<
                TranslationFileMetadata,
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
            > binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindMetadataLoad(
                global::Microsoft.FSharp.Control.FSharpAsync<TranslationFileMetadata> computation,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    TranslationFileMetadata,
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
                > binder
            )
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(
                global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> ctxt
            )
            {
                // Bind feeds the loaded TranslationFileMetadata to binder, and the option it
                // yields completes ctxt.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Parses metadata from an already opened index stream and validates its module id; it does
        /// not close the stream, because the Using in LoadMetadataActivity owns it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LoadMetadataFromStream : global::Microsoft.FSharp.Core.FSharpFunc<
            global::System.IO.Stream,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
        >
        {
            public Guid moduleId;

            public ILogger logger;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LoadMetadataFromStream(Guid moduleId, ILogger logger)
            {
                this.moduleId = moduleId;
                this.logger = logger;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> Invoke(
                global::System.IO.Stream indexStream
            )
            {
                // LoadAsync only describes the read; the stream is consumed when the composed
                // async actually runs.
                global::Microsoft.FSharp.Control.FSharpAsync<TranslationFileMetadata> computation = XliffDocumentSnapshot.LoadAsync(
                    indexStream
                );
                global::Microsoft.FSharp.Core.FSharpFunc<
                    TranslationFileMetadata,
                    global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
                > binder = new global::Vallavan.Workspace.WorkspaceTranslationScanner.ValidateModuleId(moduleId, logger);
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(
                    new global::Vallavan.Workspace.WorkspaceTranslationScanner.BindMetadataLoad(computation, binder)
                );
            }
        }

        /// <summary>
        /// Completes with the stored option; LoadMetadataActivity builds it with null, which is
        /// None, when the index file does not exist.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnNoMetadata : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>,
            global::Microsoft.FSharp.Control.AsyncReturn
        >
        {
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata> value;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnNoMetadata(global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(
                global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> ctxt
            )
            {
                return global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Body of the load scope: it tags the activity, then yields None when there is no index
        /// file name or no index file, and otherwise reads and validates the file.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LoadMetadataActivity : global::Microsoft.FSharp.Core.FSharpFunc<
            global::System.Diagnostics.Activity,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
        >
        {
            /// <summary>
            /// These fields are copies of the values captured by LoadMetadataScope and are fixed
            /// for the lifetime of this closure.
            /// </summary>
            public Guid moduleId;

            public IFileProvider fileProvider;

            public FilePath filePath;

            public global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind;

            public ILogger logger;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LoadMetadataActivity(
                Guid moduleId,
                IFileProvider fileProvider,
                FilePath filePath,
                global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind,
                ILogger logger
            )
            {
                this.moduleId = moduleId;
                this.fileProvider = fileProvider;
                this.filePath = filePath;
                this.locationKind = locationKind;
                this.logger = logger;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> Invoke(
                global::System.Diagnostics.Activity activity
            )
            {
                // The module id tag here is the caller's expected id, because the stored metadata
                // has not been read yet.
                OpenTelemetryExtensions.SetTag(activity, "file.name", filePath.Name);
                OpenTelemetryExtensions.SetTag(activity, "location.kind", locationKind);
                OpenTelemetryExtensions.SetTag(activity, "module.id", moduleId);
                FSharpOption<FileName> fSharpOption = WorkspaceTranslationScanner.TryGetIndexFileName(
                    fileProvider,
                    filePath,
                    locationKind
                );
                // Without an index file name the result is None, and the provider is not queried
                // further.
                if (fSharpOption == null)
                {
                    FSharpOption<TranslationFileMetadata> value = null;
                    return AsyncPrimitives.MakeAsync(new WorkspaceTranslationScanner.ReturnOptionValue(value));
                }
                FSharpOption<FileName> value2 = fSharpOption;
                FileName fileName = value2.Value;
                // Existence is checked before OpenRead, so a missing index file gives None, the
                // usual outcome for a file that has never been saved, rather than an exception
                // from opening.
                if (!fileProvider.Exists(fileName))
                {
                    FSharpOption<TranslationFileMetadata> value3 = null;
                    return AsyncPrimitives.MakeAsync(new WorkspaceTranslationScanner.ReturnNoMetadata(value3));
                }
                // OpenRead runs while the async is being built; Using disposes the stream after
                // the load and the module id check finish or fail.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                    fileProvider.OpenRead(fileName),
                    new WorkspaceTranslationScanner.LoadMetadataFromStream(moduleId, logger)
                );
            }
        }

        /// <summary>
        /// Entry closure for loading one file's metadata: the async it returns yields
        /// Some(metadata) when an index file exists and None otherwise.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LoadMetadataScope : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Core.Unit,
            global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>>
        >
        {
            public Guid moduleId;

            public IFileProvider fileProvider;

            public FilePath filePath;

            public global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind;

            public ILogger logger;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LoadMetadataScope(
                Guid moduleId,
                IFileProvider fileProvider,
                FilePath filePath,
                global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind,
                ILogger logger
            )
            {
                this.moduleId = moduleId;
                this.fileProvider = fileProvider;
                this.filePath = filePath;
                this.locationKind = locationKind;
                this.logger = logger;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<TranslationFileMetadata>> Invoke(
                global::Microsoft.FSharp.Core.Unit unitVar
            )
            {
                // As on the save side, Using receives default(Activity), a null reference, which
                // is then passed to LoadMetadataActivity as its activity.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using(
                    default(global::System.Diagnostics.Activity),
                    new global::Vallavan.Workspace.WorkspaceTranslationScanner.LoadMetadataActivity(
                        moduleId,
                        fileProvider,
                        filePath,
                        locationKind,
                        logger
                    )
                );
            }
        }

        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(
            global::System.Runtime.InteropServices.LayoutKind.Auto,
            CharSet = global::System.Runtime.InteropServices.CharSet.Auto
        )]
        internal sealed partial class TranslationFileEnumerator : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<FilePath>
        {
            /// <summary>
            /// The first five fields are the inputs the sequence was created with;
            /// GetFreshEnumerator copies all of them except activity into each new enumeration.
            /// </summary>
            public IFileProvider fileProvider;

            public FilePath translationsPath;

            public global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind;

            public FSharpOption<PathRecursionDepth> overrideDepth;

            public Activity activity;

            /// <summary>
            /// Inner enumerator over EnumerateTranslationFiles; it is null before the first step
            /// and again after Close.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public global::System.Collections.Generic.IEnumerator<FilePath> @enum;

            /// <summary>
            /// State of the machine: 0 means not started, 1 means the inner enumerator is open, and
            /// 2 means finished; GenerateNext and Close only ever move it forward through these
            /// values.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public int ProgramCounter;

            /// <summary>
            /// The path most recently produced, exposed to the base class through LastGenerated and
            /// reset by Close.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(
                global::System.Diagnostics.DebuggerBrowsableState.Never
            )]
            public FilePath current;

            /// <summary>
            /// The constructor takes the full state, so GetFreshEnumerator can create a new
            /// instance in the start state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TranslationFileEnumerator(IFileProvider fileProvider, FilePath translationsPath, global::Vallavan.Workspace.WorkspaceTranslationScanner.LocationKind locationKind, FSharpOption<PathRecursionDepth> overrideDepth, Activity activity, global::System.Collections.Generic.IEnumerator<FilePath> @enum, int pc, FilePath current)
            {
                this.fileProvider = fileProvider;
                this.translationsPath = translationsPath;
                this.locationKind = locationKind;
                this.overrideDepth = overrideDepth;
                this.activity = activity;
                this.@enum = @enum;
                this.ProgramCounter = pc;
                this.current = current;
            }

            /// <summary>Walks the translation files one by one: 1 gives the next path, 0 ends.</summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<FilePath> next)
            {
                // Once finished, every further call returns 0 without touching the inner
                // enumerator, which has already been disposed.
                if (ProgramCounter == 2)
                    return 0;
                // The inner enumerator is created on the first step only, so no files are listed
                // until iteration begins; a None override is passed on as null, and Some as its
                // value.
                if (ProgramCounter == 0)
                {
                    @enum = EnumerateTranslationFiles(fileProvider, translationsPath, locationKind,
                        overrideDepth == null ? null : overrideDepth.Value).GetEnumerator();
                    ProgramCounter = 1;
                }
                // Each call advances the inner enumerator by one; for example, with two matching
                // files the calls return 1, 1 and then 0, and the third call closes the sequence.
                if (@enum.MoveNext())
                {
                    current = @enum.Current;
                    return 1;
                }
                // Closing before returning 0 releases the inner enumerator as soon as it is
                // exhausted, instead of waiting for the sequence to be disposed.
                Close();
                return 0;
            }

            public override void Close()
            {
                // The null-conditional call lets Close run even when no step has created the inner
                // enumerator yet.
                @enum?.Dispose();
                @enum = null;
                ProgramCounter = 2;
                current = default(FilePath);
            }

            /// <summary>
            /// Tells the base class that Close still has work to do only while the inner enumerator
            /// is open, for example when a caller stops iterating partway through.
            /// </summary>
            public override bool CheckClose => ProgramCounter == 1;

            public override FilePath LastGenerated => current;

            /// <summary>
            /// Each new enumeration starts in state 0 with no inner enumerator, so it lists the
            /// files again from the beginning; the activity is not carried over and is null.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerator<FilePath> GetFreshEnumerator() =>
                new TranslationFileEnumerator(fileProvider, translationsPath, locationKind, overrideDepth, null, null, 0, default(FilePath));
        }
    }
}

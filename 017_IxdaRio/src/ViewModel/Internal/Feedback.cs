/*
 * Builds the asynchronous work behind the feedback window's commands. These are the send check,
 * sending with a confirmation when no reply address is given, writing the message as .eml to a
 * temporary desktop path and opening it, and saving it as .eml to a file the user picks. Each
 * command factory returns a function object whose Invoke wraps a body object in Delay, so nothing
 * happens until the async is started. The body then chains steps through small classes that each
 * run one computation and hand unit to the next step via AsyncPrimitives.Bind. Every step reads a
 * shared FeedbackViewModel from an @this field, and the Submit classes wrap feedback.SendAsync in
 * a busy cursor and a try-with that routes failures to HandleSendError.
 */
using IxdaRio.Mvvm.ViewModels.Windows;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Basis.Application;
using IxdaRio;
using IxdaRio.ViewModel;
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Feedback
    {
        /// <summary>
        /// The predicate ignores its argument and reads IsComplete on every call, so the answer
        /// tracks the view model's current state rather than a value captured when the function
        /// object was made.
        /// </summary>
        internal static FSharpFunc<T, bool> CanSend<T>(FeedbackViewModel @this) => new CanSendPredicate<T>(@this);

        /// <summary>
        /// Each call returns a new function object; sending starts only when the async produced for
        /// a parameter is run.
        /// </summary>
        internal static FSharpFunc<T, FSharpAsync<Unit>> SendCommand<T>(FeedbackViewModel @this) => new SendFeedbackDelay<T>(@this);

        /// <summary>
        /// Same deferred shape as SendCommand, but the delayed body writes a temporary .eml file
        /// and opens it.
        /// </summary>
        internal static FSharpFunc<T, FSharpAsync<Unit>> OpenAsEmlCommand<T>(FeedbackViewModel @this) => new OpenAsEmlDelay<T>(@this);

        /// <summary>
        /// Same deferred shape, but the delayed body saves the .eml to a path chosen in a dialog,
        /// or does nothing if the dialog is cancelled.
        /// </summary>
        internal static FSharpFunc<T, FSharpAsync<Unit>> SaveAsEmlCommand<T>(FeedbackViewModel @this) => new SaveAsEmlDelay<T>(@this);

        /// <summary>
        /// Turns a send failure into a user dialog plus an empty async, so the surrounding try-with
        /// completes normally instead of faulting. A size-limit failure gets its own message and is
        /// not logged; any other exception is logged and then reported with a generic retry
        /// message.
        /// </summary>
        internal static FSharpAsync<Unit> HandleSendError(FeedbackViewModel @this, Exception error)
        {
            // An 'as' test yields null for every other exception type, including a null error,
            // which then falls through to the general branch.
            FeedbackSizeExceededException sizeExceeded = error as FeedbackSizeExceededException;

            if (sizeExceeded != null)
            {
                IDialogServiceExtensions.icb(@this.context.DialogService, "Feedback Error",
                    "The upload size exceeds the server's limit. Please try to reduce the size by reducing" +
                    " or excluding attachment and/or clipboard image. Alternatively, send an email to" +
                    " feedback@support.example");

                // Zero completes at once with unit; returning here keeps the size-limit case out
                // of the logging path below.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            Exception exn = error;

            // The exception is logged before the dialog is shown, with no format arguments.
            ILoggerExtensions.__n53029882100f748671efe218(@this.logger, exn, "Error sending feedback", Array.Empty<object>());

            IDialogServiceExtensions.icb(@this.context.DialogService, "Feedback Error",
                "Error sending feedback. Please try again. If the error persistst, then" +
                " please send an email to feedback@support.example");

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        /// <summary>
        /// Adapts the view model's Attach call to an F# function of object so it can serve as a
        /// command action; the parameter is ignored.
        /// </summary>
        [Serializable]
        internal sealed class AttachAction : FSharpFunc<object, Unit>
        {
            public FeedbackViewModel @this;

            public override Unit Invoke(object parameter)
            {
                @this.Attach();

                // F# represents unit as null, so null is the unit result here.
                return null;
            }
        }

        [Serializable]
        internal sealed partial class CanSendPredicate<T> : FSharpFunc<T, bool>
        {
            public FeedbackViewModel @this;

            public override bool Invoke(T parameter) => @this.IsComplete;
        }

        /// <summary>
        /// Stateless final step that completes the activation successfully with unit; one shared
        /// Instance is reused because it holds no data.
        /// </summary>
        [Serializable]
        internal sealed class SendConfirmedDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SendConfirmedDone()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);

            internal static readonly SendConfirmedDone Instance = new();
        }

        /// <summary>
        /// Ignores the unit produced by the send and returns an async built on SendConfirmedDone,
        /// so the chain ends there with nothing further to do.
        /// </summary>
        [Serializable]
        internal sealed class SendConfirmedContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SendConfirmedContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) => AsyncPrimitives.MakeAsync(SendConfirmedDone.Instance);

            internal static readonly SendConfirmedContinuation Instance = new();
        }

        /// <summary>
        /// Pairs a computation with the step to run after it. Invoke asks AsyncPrimitives.Bind to
        /// run the computation in the given activation and pass its unit result to the binder.
        /// SendBind, OpenEmlBind, SaveEmlBind and SubmitBind have the same shape.
        /// </summary>
        [Serializable]
        internal sealed class SendConfirmedBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal SendConfirmedBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// Behaves as SendConfirmedDone, for the branch where a reply address is present.
        /// </summary>
        [Serializable]
        internal sealed class SendDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SendDone()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);

            internal static readonly SendDone Instance = new();
        }

        /// <summary>
        /// Counterpart of SendConfirmedContinuation for the no-prompt branch; it ends the chain
        /// with SendDone.
        /// </summary>
        [Serializable]
        internal sealed class SendContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SendContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) => AsyncPrimitives.MakeAsync(SendDone.Instance);

            internal static readonly SendContinuation Instance = new();
        }

        [Serializable]
        internal sealed class SendBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal SendBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        [Serializable]
        internal sealed partial class SendFeedbackBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            /// <summary>
            /// Runs when the delayed async starts, so the address check and any prompt happen at
            /// that time, not when the command object is made. A blank or whitespace-only FromEmail
            /// asks for confirmation; answering No returns an empty async and nothing is sent.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                if (string.IsNullOrWhiteSpace(@this.FromEmail))
                {
                    string q =
                        "You have not entered any e-mail address, so it will not be possible " +
                        "for us to respond to your feedback.\n\nDo you wish to continue anyway?";

                    // MessageBox.Show blocks until the user picks Yes or No; only Yes goes on to
                    // send.
                    if (MessageBox.Show(q, "Please confirm",
                        MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // SendFeedbackAsync is called here to build the async, which is then bound
                        // so that its completion ends the chain.
                        FSharpAsync<Unit> continuation = @this.SendFeedbackAsync();

                        FSharpFunc<Unit, FSharpAsync<Unit>> binder = SendConfirmedContinuation.Instance;

                        return AsyncPrimitives.MakeAsync(new SendConfirmedBind(continuation, binder));
                    }

                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    // With an address present the send goes ahead without a prompt; for example
                    // FromEmail "  " counts as blank, while any non-whitespace text takes this
                    // branch.
                    FSharpAsync<Unit> computation = @this.SendFeedbackAsync();
                    FSharpFunc<Unit, FSharpAsync<Unit>> binder = SendContinuation.Instance;

                    return AsyncPrimitives.MakeAsync(new SendBind(computation, binder));
                }
            }
        }

        [Serializable]
        internal sealed partial class SendFeedbackDelay<T> : FSharpFunc<T, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            /// <summary>
            /// Delay defers building SendFeedbackBody until the async runs, so each start reads the
            /// view model afresh.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(T parameter) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new SendFeedbackBody(@this));
        }

        /// <summary>
        /// Runs after the .eml content has been written: it closes the stream and then opens the
        /// file with the shell.
        /// </summary>
        [Serializable]
        internal sealed class OpenEmlContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public string path;
            public FileStream stream;

            [System.Diagnostics.DebuggerNonUserCode]
            internal OpenEmlContinuation(string path, FileStream stream)
            {
                this.path = path;
                this.stream = stream;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // Closing first flushes the written bytes and releases the file handle before
                // another process opens the file; the enclosing Using disposes the same stream
                // again later, which FileStream allows.
                stream.Dispose();
                // The object returned by OpenResourceProcess is disposed at once; the code does
                // not wait on it.
                Shell.OpenResourceProcess(path).Dispose();

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class OpenEmlBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal OpenEmlBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// Body of the Using for the temporary file. It writes the feedback as EML into the open
        /// stream, then binds to OpenEmlContinuation, which carries the path so the written file
        /// can be opened.
        /// </summary>
        [Serializable]
        internal sealed class WriteAndOpenEml : FSharpFunc<FileStream, FSharpAsync<Unit>>
        {
            public Vallavan.Basis.Application.Feedback feedback;

            public string path;

            [System.Diagnostics.DebuggerNonUserCode]
            internal WriteAndOpenEml(Vallavan.Basis.Application.Feedback feedback, string path)
            {
                this.feedback = feedback;
                this.path = path;
            }

            public override FSharpAsync<Unit> Invoke(FileStream stream)
            {
                FSharpAsync<Unit> computation = feedback.WriteEmlToAsync(stream);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new OpenEmlContinuation(path, stream);

                return AsyncPrimitives.MakeAsync(new OpenEmlBind(computation, binder));
            }
        }

        [Serializable]
        internal sealed partial class OpenAsEmlBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            /// <summary>
            /// Snapshots the feedback via GetFeedback and gets a temporary desktop path ending in
            /// .eml. It opens that path for writing and hands the stream to WriteAndOpenEml under
            /// Using, so the stream is disposed even if writing fails.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                Vallavan.Basis.Application.Feedback feedback = @this.GetFeedback();
                string tempDesktopPathWithExtension = Shell.GetTempDesktopPathWithExtension(".eml");

                // The file is opened as this line is evaluated, before Using takes over, so an
                // error opening it is raised from this Invoke.
                return ExtraTopLevelOperators.DefaultAsyncBuilder
                    .Using(File.OpenWrite(tempDesktopPathWithExtension), new WriteAndOpenEml(feedback, tempDesktopPathWithExtension));
            }
        }

        [Serializable]
        internal sealed partial class OpenAsEmlDelay<T> : FSharpFunc<T, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            public override FSharpAsync<Unit> Invoke(T parameter) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new OpenAsEmlBody(@this));
        }

        [Serializable]
        internal sealed class SaveEmlDone : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SaveEmlDone()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, null);

            internal static readonly SaveEmlDone Instance = new();
        }

        [Serializable]
        internal sealed class SaveEmlContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SaveEmlContinuation()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) => AsyncPrimitives.MakeAsync(SaveEmlDone.Instance);

            internal static readonly SaveEmlContinuation Instance = new();
        }

        [Serializable]
        internal sealed class SaveEmlBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal SaveEmlBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>
        /// Writes the feedback as EML into the chosen file's stream and finishes through
        /// SaveEmlContinuation. Unlike the open path, it does not close the stream itself and
        /// leaves that to the enclosing Using.
        /// </summary>
        [Serializable]
        internal sealed class WriteEml : FSharpFunc<FileStream, FSharpAsync<Unit>>
        {
            public Vallavan.Basis.Application.Feedback feedback;

            [System.Diagnostics.DebuggerNonUserCode]
            internal WriteEml(Vallavan.Basis.Application.Feedback feedback)
            {
                this.feedback = feedback;
            }

            public override FSharpAsync<Unit> Invoke(FileStream stream)
            {
                FSharpAsync<Unit> computation = feedback.WriteEmlToAsync(stream);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = SaveEmlContinuation.Instance;

                return AsyncPrimitives.MakeAsync(new SaveEmlBind(computation, binder));
            }
        }

        [Serializable]
        internal sealed partial class SaveAsEmlBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            /// <summary>
            /// Asks the dialog service for a target .eml file. F# represents None as null, so a
            /// cancelled dialog gives null and the method returns an empty async without building
            /// feedback or touching disk.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                Microsoft.FSharp.Core.FSharpOption<FileInfo> fSharpOption1 =
                    @this.context.DialogService.SaveFileDialog("Save to eml file", ".eml", "EML file (*.eml)|*.eml", null,
                    null);

                if (fSharpOption1 != null)
                {
                    FSharpOption<FileInfo> fSharpOption2 = fSharpOption1;

                    FileInfo value = fSharpOption2.Value;
                    Vallavan.Basis.Application.Feedback feedback = @this.GetFeedback();

                    // File.Create creates or overwrites the chosen file; Using disposes the stream
                    // once WriteEml's chain ends or fails.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder
                        .Using(File.Create(value.FullName), new WriteEml(feedback));
                }

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed partial class SaveAsEmlDelay<T> : FSharpFunc<T, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            public override FSharpAsync<Unit> Invoke(T parameter) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new SaveAsEmlBody(@this));
        }

        [Serializable]
        internal sealed partial class SentContinuation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            /// <summary>
            /// Token from BusyCursor.Instance.Start; disposing it ends the busy state.
            /// </summary>
            public IDisposable busy;

            /// <summary>
            /// Runs only after SendAsync completes. Disposing busy first ends the busy cursor
            /// before the window closes and the thanks dialog appears. If the send fails this step
            /// never runs, and the Using in SubmitBody disposes busy instead.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                busy.Dispose();

                @this.CloseWindow();

                IDialogServiceExtensions.ibx(@this.context.DialogService, "Feedback Sent",
                    "Thanks for your feedback! :-)");

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed class SubmitBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [System.Diagnostics.DebuggerNonUserCode]
            internal SubmitBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        [Serializable]
        internal sealed partial class SubmitWhileBusy : FSharpFunc<IDisposable, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            public Vallavan.Basis.Application.Feedback feedback;

            /// <summary>
            /// Receives the busy token from the Using and sends to VallavanSite.FeedbackService
            /// with the context logger. It then binds SentContinuation, which carries the token so
            /// it can be released before the closing steps.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(IDisposable busy)
            {
                FSharpAsync<Unit> computation = feedback.SendAsync(VallavanSite.FeedbackService, @this.context.Logger);
                FSharpFunc<Unit, FSharpAsync<Unit>> binder = new SentContinuation(@this, busy);

                return AsyncPrimitives.MakeAsync(new SubmitBind(computation, binder));
            }
        }

        [Serializable]
        internal sealed partial class SubmitBody : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            /// <summary>
            /// Builds the feedback first, then starts the busy cursor on the context's dispatcher.
            /// Using keeps the cursor alive across the send, so it is released whether the send
            /// succeeds or throws.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                Vallavan.Basis.Application.Feedback feedback = @this.GetFeedback();

                return ExtraTopLevelOperators.DefaultAsyncBuilder
                    .Using(BusyCursor.Instance.Start(FSharpOption<Dispatcher>.Some(@this.context.BusyCursor.dispatcher), null),
                    new SubmitWhileBusy(@this, feedback));
            }
        }

        [Serializable]
        internal sealed partial class SendErrorHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
        {
            public FeedbackViewModel @this;

            /// <summary>
            /// Always returns Some, so every exception passed in is treated as handled and replaced
            /// by HandleSendError's async.
            /// </summary>
            public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception exn) => FSharpOption<FSharpAsync<Unit>>.Some(HandleSendError(@this, exn));
        }

        [Serializable]
        internal sealed partial class SubmitTryWith : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FeedbackViewModel @this;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            /// <summary>
            /// TryWith runs the computation and calls the handler on failure. Because the handler
            /// always gives Some, the whole async completes normally after the error dialog.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.TryWith(ctxt, computation, new SendErrorHandler(@this));
        }

        [Serializable]
        internal sealed class SubmitWithErrorHandling : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FeedbackViewModel @this;

            /// <summary>
            /// Wraps SubmitBody in Delay so GetFeedback and the busy cursor start only when the
            /// async runs. It places that inside SubmitTryWith, so errors from building the
            /// feedback, starting the cursor or sending all reach HandleSendError.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new SubmitBody(@this));

                return AsyncPrimitives.MakeAsync(new SubmitTryWith(@this, computation));
            }
        }
    }
}

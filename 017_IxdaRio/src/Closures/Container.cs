/*
 * Builds the asynchronous source pipelines, command predicates, overload filters, trigger node
 * paths and annotation filters that the procedure, overload, trigger and annotation view models
 * use. Getting a procedure's source is a chain of three async steps: look up the source file info
 * for the defining module and object, read that file's text if one was found, then slice out the
 * procedure's source range and optionally append a semicolon. When no file info exists, the chain
 * yields a null string instead. The copy and open commands delay that chain and bind its string to
 * a clipboard write or to opening a temporary text file, and both skip null or whitespace text.
 * Each Bind* class only stores a computation and a continuation and passes both to
 * AsyncPrimitives.Bind when run. Steps without state are shared through static Instance fields,
 * while steps that need the view model hold it in an @this field.
 */
namespace IxdaRio.Closures
{
    internal static partial class Container
    {
        /// <summary>
        /// Predicate that keeps only annotations flagged as event subscribers. It holds no state,
        /// so callers use the static Invoke directly and no function object is allocated per use.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class SubscriberAnnotationFilter
        {
            internal static bool Invoke(IxdaRio.ViewModel.AnnotationViewModel anno)
            {
                return anno.IsEventSubscriber;
            }
        }

        /// <summary>
        /// Async step that completes at once with a null string. It stands in for the source when
        /// no file info was found, and the copy and open steps downstream then treat that null as
        /// nothing to do.
        /// </summary>
        [System.Serializable]
        internal sealed class ReturnNullSource : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<string>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReturnNullSource()
            {
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<string> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<string>.Success(ctxt, null);
            }
            /// <summary>
            /// One shared instance is enough because Invoke reads no fields.
            /// </summary>
            internal static readonly Container.ReturnNullSource Instance = new Container.ReturnNullSource();
        }

        /// <summary>
        /// Async step that completes at once with a string that was already sliced and given its
        /// trailing semicolon, so Invoke itself does no work.
        /// </summary>
        [System.Serializable]
        internal sealed class ReturnSourceWithSemicolon : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<string>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public string value;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReturnSourceWithSemicolon(string value)
            {
                this.value = value;
            }
            /// <summary>
            /// Hands the stored text to the continuation carried by ctxt.
            /// </summary>
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<string> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<string>.Success(ctxt, value);
            }
        }

        /// <summary>
        /// Same behaviour as ReturnSourceWithSemicolon. The two differ only in which branch of
        /// SliceSourceRange creates them, and here the stored text is the bare slice.
        /// </summary>
        [System.Serializable]
        internal sealed class ReturnSource : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<string>, Microsoft.FSharp.Control.AsyncReturn>
        {
            public string src;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReturnSource(string src)
            {
                this.src = src;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<string> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<string>.Success(ctxt, src);
            }
        }

        /// <summary>
        /// Last step of the source chain. It receives the whole file text and cuts out the
        /// procedure's part using the view model's sourceRange, which is read when this runs rather
        /// than when the step was built.
        /// </summary>
        [System.Serializable]
        internal sealed class SliceSourceRange : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<string>>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            /// <summary>
            /// When true, the result gets a ";" after the sliced range.
            /// </summary>
            public bool addTrailingSemicolon;
            public override Microsoft.FSharp.Control.FSharpAsync<string> Invoke(string source)
            {
                string src;
                System.ReadOnlySpan<char> span2;
                // Works on a span so that only the sliced range is copied into a new string, not
                // the whole file.
                System.ReadOnlySpan<char> span = System.MemoryExtensions.AsSpan(source);
                // Span.Slice throws ArgumentOutOfRangeException when StartIndex is negative or
                // StartIndex plus Length passes the end of the text, for example when the text
                // read is shorter than the recorded range. Example: text "abcdefg" with StartIndex
                // 2 and Length 3 gives "cde".
                span2 = span.Slice(this.@this.sourceRange.StartIndex, this.@this.sourceRange.Length);
                src = span2.ToString();
                // The semicolon is added after slicing, so it never counts against the range.
                // Continuing the example, the result is "cde;" with the flag and "cde" without it.
                if (this.addTrailingSemicolon)
                {
                    string value = src + ";";
                    // Both branches wrap an already computed string in an async that completes
                    // immediately.
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<string>(new Container.ReturnSourceWithSemicolon(value));
                }
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<string>(new Container.ReturnSource(src));
            }
            internal SliceSourceRange(IxdaRio.ViewModel.ProcedureViewModel @this, bool addTrailingSemicolon)
            {
                this.@this = @this;
                this.addTrailingSemicolon = addTrailingSemicolon;
            }
        }

        /// <summary>
        /// Runs the text read and passes its string to the slicing continuation. The continuation's
        /// string result then completes ctxt.
        /// </summary>
        [System.Serializable]
        internal sealed class BindSourceText : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<string>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<string> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<string>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindSourceText(Microsoft.FSharp.Control.FSharpAsync<string> computation, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<string>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<string> ctxt)
            {
                // Bind starts computation and calls binder with its result. Failures or
                // cancellation in either one flow through ctxt.
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<string, string>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Middle step of the source chain. It takes the optional file info and either yields null
        /// or reads and slices the file.
        /// </summary>
        [System.Serializable]
        internal sealed class ReadSourceFromFileInfo : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo>, Microsoft.FSharp.Control.FSharpAsync<string>>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public bool addTrailingSemicolon;
            public override Microsoft.FSharp.Control.FSharpAsync<string> Invoke(Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo> sourceInfoOpt)
            {
                // An F# option's None is represented as null, so this branch is the "no source
                // file" case.
                if (sourceInfoOpt == null)
                {
                    return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<string>(Container.ReturnNullSource.Instance);
                }
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo> option = sourceInfoOpt;
                // Value is safe to read here because the null case has already returned.
                Vallavan.Workspace.SourceFileInfo sourceFileInfo = option.Value;
                Microsoft.FSharp.Control.FSharpAsync<string> computation = sourceFileInfo.Source.ReadTextAsync();
                // Passes the view model and semicolon flag on, so the final slice uses this
                // procedure's range and the caller's choice.
                Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<string>> binder = new Container.SliceSourceRange(this.@this, this.addTrailingSemicolon);
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<string>(new Container.BindSourceText(computation, binder));
            }
            internal ReadSourceFromFileInfo(IxdaRio.ViewModel.ProcedureViewModel @this, bool addTrailingSemicolon)
            {
                this.@this = @this;
                this.addTrailingSemicolon = addTrailingSemicolon;
            }
        }

        /// <summary>
        /// Runs the file-info lookup and feeds the optional info to ReadSourceFromFileInfo. Its
        /// string result completes ctxt.
        /// </summary>
        [System.Serializable]
        internal sealed class BindSourceFileInfo : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<string>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo>> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo>, Microsoft.FSharp.Control.FSharpAsync<string>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindSourceFileInfo(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo>> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo>, Microsoft.FSharp.Control.FSharpAsync<string>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<string> ctxt)
            {
                // The type arguments are the result type (string) first and the lookup's option
                // type second, matching Bind's parameter order.
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<string, Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo>>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Entry body of the source chain for a procedure view model. Each call starts a new
        /// lookup, so nothing is cached between requests.
        /// </summary>
        [System.Serializable]
        internal sealed class GetSourceBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<string>>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public bool addTrailingSemicolon;
            public override Microsoft.FSharp.Control.FSharpAsync<string> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The lookup key combines the module and object of the procedure's defining
                // object, and the search runs through the workspace held by the context.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo>> computation = Vallavan.Workspace.IWorkspaceAgentExtensions.TryGetSourceFileInfoAsync(this.@this.context.fgd.Workspace, new Vallavan.Workspace.QualifiedObjectReference(this.@this.context.DefinedInObject.Module, this.@this.context.DefinedInObject.Object));
                // The next step receives both the view model and the flag, so they travel
                // unchanged down the chain.
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.SourceFileInfo>, Microsoft.FSharp.Control.FSharpAsync<string>> binder = new Container.ReadSourceFromFileInfo(this.@this, this.addTrailingSemicolon);
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<string>(new Container.BindSourceFileInfo(computation, binder));
            }
        }

        /// <summary>
        /// Enables the copy-source command whenever the view model reports HasSource. The command
        /// parameter is ignored.
        /// </summary>
        [System.Serializable]
        internal sealed class CanCopySource : Microsoft.FSharp.Core.FSharpFunc<object, bool>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public override bool Invoke(object parameter)
            {
                return this.@this.HasSource;
            }
        }

        /// <summary>
        /// Continuation that puts fetched source text on the clipboard.
        /// </summary>
        [System.Serializable]
        internal sealed class CopySourceToClipboard : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal CopySourceToClipboard()
            {
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(string source)
            {
                // Null, empty and whitespace-only text is skipped, so a missing file (null from
                // ReturnNullSource) leaves the clipboard unchanged.
                if (string.IsNullOrWhiteSpace(source))
                {
                    // Zero is an async that completes with unit without doing anything.
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // The clipboard write happens synchronously inside Invoke, before the returned
                // async is even run.
                System.Windows.Clipboard.SetText(source);
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            internal static readonly Container.CopySourceToClipboard Instance = new Container.CopySourceToClipboard();
        }

        /// <summary>
        /// Runs the source retrieval and passes its string to the clipboard continuation,
        /// completing ctxt with unit.
        /// </summary>
        [System.Serializable]
        internal sealed class BindCopySource : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<string> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindCopySource(Microsoft.FSharp.Control.FSharpAsync<string> computation, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, string>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Body of the copy-source command. It asks for the source with a trailing semicolon, then
        /// copies it.
        /// </summary>
        [System.Serializable]
        internal sealed class CopySourceBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // true requests the semicolon, so the copied text ends with ";" after the sliced
                // range.
                Microsoft.FSharp.Control.FSharpAsync<string> computation = this.@this.GetSourceAsync(true);
                Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = Container.CopySourceToClipboard.Instance;
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Container.BindCopySource(computation, binder));
            }
            internal CopySourceBody(IxdaRio.ViewModel.ProcedureViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Handler for the copy-source command. The command parameter is ignored.
        /// </summary>
        [System.Serializable]
        internal sealed class CopySourceCommand : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(object parameter)
            {
                // Delay builds the body only when the returned async starts, so every run fetches
                // the source afresh.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Container.CopySourceBody(this.@this));
            }
        }

        /// <summary>
        /// Enables the open-source command under the same HasSource condition as copying. The
        /// parameter is ignored.
        /// </summary>
        [System.Serializable]
        internal sealed class CanOpenSource : Microsoft.FSharp.Core.FSharpFunc<object, bool>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public override bool Invoke(object parameter)
            {
                return this.@this.HasSource;
            }
        }

        /// <summary>
        /// Async step that completes at once with unit. Unit's value is represented as null, which
        /// is why null is passed.
        /// </summary>
        [System.Serializable]
        internal sealed class ReturnUnit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReturnUnit()
            {
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>.Success(ctxt, null);
            }
            internal static readonly Container.ReturnUnit Instance = new Container.ReturnUnit();
        }

        /// <summary>
        /// Continuation that discards the unit result of opening the file and completes the chain.
        /// </summary>
        [System.Serializable]
        internal sealed class ContinueWithUnit : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ContinueWithUnit()
            {
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit result)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(Container.ReturnUnit.Instance);
            }
            internal static readonly Container.ContinueWithUnit Instance = new Container.ContinueWithUnit();
        }

        /// <summary>
        /// Runs the temporary-file open and then ContinueWithUnit, completing ctxt with unit.
        /// </summary>
        [System.Serializable]
        internal sealed class BindOpenTemporaryFile : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindOpenTemporaryFile(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Both type arguments are Unit because the open step and its continuation each
                // yield unit.
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Continuation that shows fetched source text by opening it as a temporary text file.
        /// </summary>
        [System.Serializable]
        internal sealed class OpenSourceInTemporaryFile : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal OpenSourceInTemporaryFile()
            {
            }
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(string source)
            {
                // Null, empty and whitespace text opens nothing, matching the clipboard step's
                // rule.
                if (string.IsNullOrWhiteSpace(source))
                {
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                // The text is handed over as-is, including any trailing semicolon added by the
                // source chain.
                Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation = Vallavan.Basis.Shell.OpenTemporaryTextFileAsync(source);
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = Container.ContinueWithUnit.Instance;
                // Binds the open to ContinueWithUnit, so this step finishes only after the open's
                // async completes.
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Container.BindOpenTemporaryFile(computation, binder));
            }
            internal static readonly Container.OpenSourceInTemporaryFile Instance = new Container.OpenSourceInTemporaryFile();
        }

        /// <summary>
        /// Runs the source retrieval and passes its string to the temporary-file step, completing
        /// ctxt with unit.
        /// </summary>
        [System.Serializable]
        internal sealed class BindOpenSource : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<string> computation;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;
            [System.Diagnostics.DebuggerNonUserCode]
            internal BindOpenSource(Microsoft.FSharp.Control.FSharpAsync<string> computation, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, string>(ctxt, this.computation, this.binder);
            }
        }

        /// <summary>
        /// Body of the open-source command, built the same way as the copy body but ending with a
        /// temporary file instead of the clipboard.
        /// </summary>
        [System.Serializable]
        internal sealed class OpenSourceBody : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Also requests the trailing semicolon, so opened and copied text match.
                Microsoft.FSharp.Control.FSharpAsync<string> computation = this.@this.GetSourceAsync(true);
                Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>> binder = Container.OpenSourceInTemporaryFile.Instance;
                return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new Container.BindOpenSource(computation, binder));
            }
            internal OpenSourceBody(IxdaRio.ViewModel.ProcedureViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Handler for the open-source command. The command parameter is ignored.
        /// </summary>
        [System.Serializable]
        internal sealed class OpenSourceCommand : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(object parameter)
            {
                // Delay defers the source fetch until the async starts, so each run reflects the
                // current file.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Microsoft.FSharp.Core.Unit>(new Container.OpenSourceBody(this.@this));
            }
        }

        /// <summary>
        /// Synchronous command that copies the procedure's name to the clipboard.
        /// </summary>
        [System.Serializable]
        internal sealed class CopyNameToClipboard : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>
        {
            public IxdaRio.ViewModel.ProcedureViewModel @this;
            public override Microsoft.FSharp.Core.Unit Invoke(object parameter)
            {
                // Unlike the source copy, the name is written with no whitespace check.
                System.Windows.Clipboard.SetText(this.@this.name);
                // Returning null is how the unit result is represented.
                return null;
            }
        }

        /// <summary>
        /// Matches overloads whose id is below the current one. For example, with CurrentOverloadId
        /// 3, ids 1 and 2 match and 3 does not.
        /// </summary>
        [System.Serializable]
        internal sealed class IsPreviousOverload : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.OverloadedProcedureViewModel, bool>
        {
            public IxdaRio.ViewModel.OverloadedProcedureViewModel @this;
            public override bool Invoke(IxdaRio.ViewModel.OverloadedProcedureViewModel x)
            {
                return x.OverloadId < this.@this.CurrentOverloadId;
            }
        }

        /// <summary>
        /// Two-argument comparer that orders overloads by OverloadId from highest to lowest.
        /// </summary>
        [System.Serializable]
        internal sealed class CompareOverloadIdDescending : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<IxdaRio.ViewModel.OverloadedProcedureViewModel, IxdaRio.ViewModel.OverloadedProcedureViewModel, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal CompareOverloadIdDescending()
            {
            }
            public override int Invoke(IxdaRio.ViewModel.OverloadedProcedureViewModel a, IxdaRio.ViewModel.OverloadedProcedureViewModel b)
            {
                int overloadId = b.OverloadId;
                int otherOverloadId = a.OverloadId;
                // Computes (b > a) minus (b < a) on the ids, which avoids the overflow a plain
                // subtraction could hit. With a=2 and b=5: 1 - 0 = 1, so a sorts after b. With a=5
                // and b=2: 0 - 1 = -1. Equal ids give 0.
                return ((overloadId > otherOverloadId) ? 1 : 0) - ((overloadId >= otherOverloadId) ? 0 : 1);
            }
            /// <summary>
            /// Shared because it has no fields.
            /// </summary>
            internal static readonly Container.CompareOverloadIdDescending Instance = new Container.CompareOverloadIdDescending();
        }

        /// <summary>
        /// Key selector that returns each overload's OverloadId, for sorting or searching by id.
        /// </summary>
        [System.Serializable]
        internal sealed class OverloadIdSelector : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.OverloadedProcedureViewModel, int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal OverloadIdSelector()
            {
            }
            public override int Invoke(IxdaRio.ViewModel.OverloadedProcedureViewModel x)
            {
                return x.OverloadId;
            }
            internal static readonly Container.OverloadIdSelector Instance = new Container.OverloadIdSelector();
        }

        /// <summary>
        /// Matches overloads whose id is above the current one. With CurrentOverloadId 3, ids 4 and
        /// up match. Combined with IsPreviousOverload, every overload except ones with the current
        /// id falls on one side.
        /// </summary>
        [System.Serializable]
        internal sealed class IsNextOverload : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.OverloadedProcedureViewModel, bool>
        {
            public IxdaRio.ViewModel.OverloadedProcedureViewModel @this;
            public override bool Invoke(IxdaRio.ViewModel.OverloadedProcedureViewModel x)
            {
                return x.OverloadId > this.@this.CurrentOverloadId;
            }
        }

        /// <summary>
        /// Picks the overload flagged as the current member. This uses the overload's own flag, not
        /// a comparison of ids.
        /// </summary>
        [System.Serializable]
        internal sealed class IsCurrentOverload : Microsoft.FSharp.Core.FSharpFunc<IxdaRio.ViewModel.OverloadedProcedureViewModel, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal IsCurrentOverload()
            {
            }
            public override bool Invoke(IxdaRio.ViewModel.OverloadedProcedureViewModel x)
            {
                return x.IsCurrentMember;
            }
            internal static readonly Container.IsCurrentOverload Instance = new Container.IsCurrentOverload();
        }

        /// <summary>
        /// Command-status check shared by commands of any parameter type. The parameter is ignored
        /// and only the trigger's return identifier matters.
        /// </summary>
        [System.Serializable]
        internal sealed class ReturnIdRequired<TArg> : Microsoft.FSharp.Core.FSharpFunc<TArg, IxdaRio.CommandArgumentStatus>
        {
            public IxdaRio.ViewModel.ObjectTriggerViewModel @this;
            public override IxdaRio.CommandArgumentStatus Invoke(TArg parameter)
            {
                // null is the None case of returnIdOpt. The command then reports a condition
                // failure with a reason text rather than being enabled.
                if (this.@this.returnIdOpt == null)
                {
                    return IxdaRio.CommandArgumentStatus.NewConditionFailure("no return identifier");
                }
                return IxdaRio.CommandArgumentStatus.Enabled;
            }
        }

        /// <summary>
        /// Lazily builds the node path shown for a database trigger event. Each call translates the
        /// context's path afresh and appends one step for this event and its optional field.
        /// </summary>
        [System.Serializable]
        internal sealed class DatabaseTriggerEventNodePath : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, object>
        {
            public IxdaRio.ViewModel.DatabaseTriggerEventViewModel @this;
            public override object Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // Translation from the context's values produces a new path view model whose root
                // chain the event step is added to.
                IxdaRio.ViewModel.NodePathViewModel nodePathViewModel = IxdaRio.ViewModel.NodePathTranslation.ToViewModel(this.@this.context.fgd, this.@this.context.fgi);
                IxdaRio.ViewModel.DatabaseTriggerEventStepViewModel node = new IxdaRio.ViewModel.DatabaseTriggerEventStepViewModel(this.@this.context.fgd, this.@this.@event, this.@this.fieldOpt);
                // The event step is appended after the translated steps, so it sits at the end of
                // the chain.
                nodePathViewModel.root.AddLastInChain(node);
                // Returned as object to fit the function's untyped result.
                return nodePathViewModel;
            }
        }

        /// <summary>
        /// Same construction as the database trigger path, but the appended step is a page trigger
        /// event step.
        /// </summary>
        [System.Serializable]
        internal sealed class PageTriggerEventNodePath : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, object>
        {
            public IxdaRio.ViewModel.PageTriggerEventViewModel @this;
            public override object Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                IxdaRio.ViewModel.NodePathViewModel nodePathViewModel = IxdaRio.ViewModel.NodePathTranslation.ToViewModel(this.@this.context.fgd, this.@this.context.fgi);
                // Passes the event and optional field so the step can describe which page event,
                // on which field if any, the trigger handles.
                IxdaRio.ViewModel.PageTriggerEventStepViewModel node = new IxdaRio.ViewModel.PageTriggerEventStepViewModel(this.@this.context.fgd, this.@this.@event, this.@this.fieldOpt);
                nodePathViewModel.root.AddLastInChain(node);
                return nodePathViewModel;
            }
        }

        /// <summary>
        /// Predicate that keeps only annotations flagged as event publishers. Like the subscriber
        /// filter it holds no state and is used through its static Invoke.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class PublisherAnnotationFilter
        {
            internal static bool Invoke(IxdaRio.ViewModel.AnnotationViewModel anno)
            {
                return anno.IsEventPublisher;
            }
        }

        /// <summary>
        /// Performs the same subscriber test as SubscriberAnnotationFilter but is a separate class,
        /// so a change to one filter does not affect callers of the other.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class SubscriberAnnotationFilterSecond
        {
            internal static bool Invoke(IxdaRio.ViewModel.AnnotationViewModel anno)
            {
                return anno.IsEventSubscriber;
            }
        }
    }
}

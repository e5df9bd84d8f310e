/*
 * Defines an abstract tree-node view model for one object element of a parsed document, exposing
 * its source text, translation id and a set of UI commands built from handlers that derived types
 * supply. Source text flows from TryPosition and TryStopIndex into TrySourceRange, which Source
 * then cuts out of the document text held by context. Translation ids are produced by renting a
 * builder from the document's pool, filling it from context.NodePath, and returning it. Every
 * public member first checks initState, so none of them may run before this class's constructor
 * body has run.
 */
namespace IxdaRio.ViewModel {
    using System;
    using System.Windows.Input;
    using System.Runtime.CompilerServices;
    using Vallavan.Basis;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Collections;
    
    
    [System.SerializableAttribute()]
    [Microsoft.FSharp.Core.AbstractClassAttribute()]
    [Microsoft.FSharp.Core.AllowNullLiteralAttribute()]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public abstract partial class ObjectElementViewModel : IxdaRio.Mvvm.ViewModels.Tree.TreeNodeViewModel {
        
        /// <summary>
        /// Shared by Source, CreatePathKey and TranslationId, which dereference it without a null
        /// check, so it must be set before any of them is read.
        /// </summary>
        internal IxdaRio.ViewModel.ProjectionContextViewModel context;
        
        /// <summary>
        /// Stays 0 while base constructors run and becomes 1 here. Every member calls FailInit when
        /// it is below 1, so a member reached during base construction fails instead of reading
        /// unset fields.
        /// </summary>
        internal int initState;

        protected ObjectElementViewModel() {
            this.initState = 1;
        }
        
        /// <summary>
        /// Yields ValueSome only when both TryPosition and TryStopIndex have a value; otherwise it
        /// yields ValueNone.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.Text.StringRange> TrySourceRange {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Position> optionalValue = this.TryPosition;
                Microsoft.FSharp.Core.FSharpValueOption<int> optionalStopIndex = this.TryStopIndex;
                // A null FSharpOption is the F# None case, so this null test is the "has a
                // position" check.
                if ((null != optionalValue)) {
                    if (optionalStopIndex.IsSome) {
                        int stopIndex = optionalStopIndex.Value;
                        Vallavan.Syntax.Position position = optionalValue.Value;
                        // The start comes from the position and the end from the stop index. For
                        // example, a position at 10 and a stop index of 25 give the range 10..25.
                        return Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.Text.StringRange>.NewValueSome(new Vallavan.Basis.Text.StringRange(position.StartIndex, stopIndex));
                    }
                }
                return Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.Text.StringRange>.ValueNone;
            }
        }
        
        public System.String Source {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Basis.Text.StringRange> optionalRange = this.TrySourceRange;
                // A missing range gives null rather than an empty string, so callers can tell "no
                // source" apart from "empty source".
                if (!optionalRange.IsSome) {
                    return null;
                }
                Vallavan.Basis.Text.StringRange range = optionalRange.Value;
                // StopIndex is treated as exclusive, so the range 10..25 gives length 15 and
                // characters 10 through 24. A stop before the start, or a range past the end of
                // Source, makes Substring throw.
                int length = range.StopIndex - range.StartIndex;
                return this.context.Document.Source.Substring(range.StartIndex, length);
            }
        }
        
        /// <summary>
        /// Builds a new command on every read, pairing CanGoToRangeInSourceView as the enabled test
        /// with GoToRangeInSourceViewHandler as the action.
        /// </summary>
        public System.Windows.Input.ICommand GoToRangeInSourceView {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                Microsoft.FSharp.Core.FSharpFunc<object, bool> impl = Microsoft.FSharp.Core.FuncConvert.FromFunc<object, bool>(this.CanGoToRangeInSourceView);
                Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit> action = Microsoft.FSharp.Core.FuncConvert.FromAction<object>(this.GoToRangeInSourceViewHandler);
                return new IxdaRio.ViewModel.FuncCommand(impl, action);
            }
        }
        
        public IxdaRio.FeatureCommand CopySourceToClipboardCommand {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                // The feature gates the command. CopySourceToClipboard runs it and
                // CopySourceToClipboardStatus reports its argument status; a new FeatureCommand is
                // created on each read.
                return IxdaRio.FeatureCommand.New(Vallavan.License.PrismFeature.CopyObjectSourceCodeToClipboard, null, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>.Some(Microsoft.FSharp.Core.FuncConvert.FromAction<object>(this.CopySourceToClipboard)), Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, IxdaRio.CommandArgumentStatus>>.Some(Microsoft.FSharp.Core.FuncConvert.FromFunc<object, IxdaRio.CommandArgumentStatus>(this.CopySourceToClipboardStatus)), null);
            }
        }
        
        public System.Windows.Input.ICommand GoToPositionInSourceViewCommand {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                // Like GoToRangeInSourceView, this is rebuilt on each read, but it is built
                // through FuncCommand.New and uses the position-based handler pair.
                return IxdaRio.ViewModel.FuncCommand.New(Microsoft.FSharp.Core.FuncConvert.FromFunc<object, bool>(this.CanGoToPositionInSourceView), Microsoft.FSharp.Core.FuncConvert.FromAction<object>(this.GoToPositionInSourceView));
            }
        }
        
        /// <summary>
        /// targetObjectRef and condition may be omitted, arriving as None, and are passed through
        /// unchanged.
        /// </summary>
        public IxdaRio.FeatureCommand DefaultSearchCommand(Vallavan.License.PrismFeature feature, Microsoft.FSharp.Core.FSharpOption<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> declarationRef, [Microsoft.FSharp.Core.OptionalArgument()] Microsoft.FSharp.Core.FSharpOption<Vallavan.Workspace.QualifiedObjectReference> targetObjectRef, [Microsoft.FSharp.Core.OptionalArgument()] Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, IxdaRio.CommandArgumentStatus>> condition) {
            if ((initState < 1)) {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            // Both lambdas capture the call's parameters. The enabled test forwards feature,
            // declarationRef, the caller's condition and the argument to DefaultSearchCondition,
            // while the handler forwards feature, declarationRef and targetObjectRef to
            // DefaultSearch.
            return IxdaRio.FeatureCommand.New(feature, null, null, null, null).SetCondition<object>(Microsoft.FSharp.Core.FuncConvert.FromFunc<Microsoft.FSharp.Core.FSharpOption<object>, IxdaRio.CommandArgumentStatus>(argument => this.DefaultSearchCondition(feature, declarationRef, condition, argument))).SetHandler<object>(Microsoft.FSharp.Core.FuncConvert.FromAction<Microsoft.FSharp.Core.FSharpOption<object>>(argument => this.DefaultSearch(feature, declarationRef, targetObjectRef, argument)));
        }
        
        public IxdaRio.ViewModel.LazyViewModel VisualNodePath {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                // CreateVisualNodePath runs only when the lazy value is first forced. Since each
                // read makes a new LazyViewModel, separate reads do not share a computed path.
                return new IxdaRio.ViewModel.LazyViewModel(Microsoft.FSharp.Control.LazyExtensions.Create<object>(Microsoft.FSharp.Core.FuncConvert.FromFunc<Microsoft.FSharp.Core.Unit, object>(_ => this.CreateVisualNodePath())));
            }
        }
        
        /// <summary>
        /// hashed chooses the string form and contextualize is passed to FillTranslationId. An
        /// empty string comes back when the builder yields no string.
        /// </summary>
        public string CreatePathKey(bool hashed, bool contextualize) {
            if ((initState < 1)) {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            Microsoft.Extensions.ObjectPool.ObjectPool<Vallavan.Syntax.Xliff.TranslationIdBuilder> objectPool = this.context.Document.TranslationIdBuilderPool;
            // The builder is rented from a pool shared through the document, so it must not be
            // kept or used after it is returned below.
            Vallavan.Syntax.Xliff.TranslationIdBuilder builder = objectPool.Get();
            try {
                Vallavan.Semantics.Xliff.XliffSemanticExtensions.FillTranslationId(builder, this.context.NodePath, Microsoft.FSharp.Core.FSharpOption<bool>.Some(contextualize));
                // A ValueNone from TryToString becomes "" rather than null.
                return Microsoft.FSharp.Core.ValueOption.DefaultValue<string>("", builder.TryToString(hashed));
            }
            finally {
                // Returning in finally gives the builder back even when filling or converting
                // throws.
                objectPool.Return(builder);
            }
        }
        
        public Vallavan.Syntax.Xliff.TranslationId TranslationId {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                Microsoft.Extensions.ObjectPool.ObjectPool<Vallavan.Syntax.Xliff.TranslationIdBuilder> objectPool = this.context.Document.TranslationIdBuilderPool;
                Vallavan.Syntax.Xliff.TranslationIdBuilder builder = objectPool.Get();
                try {
                    // Unlike CreatePathKey, contextualize is fixed to true here, and the builder's
                    // result is turned into a TranslationId instead of a string.
                    Vallavan.Semantics.Xliff.XliffSemanticExtensions.FillTranslationId(builder, this.context.NodePath, Microsoft.FSharp.Core.FSharpOption<bool>.Some(true));
                    return builder.ToTranslationId();
                }
                finally {
                    objectPool.Return(builder);
                }
            }
        }
        
        /// <summary>
        /// A fresh command is made per read, with CanCopyTranslationIdToClipboard as the enabled
        /// test and CopyTranslationIdToClipboard as the action.
        /// </summary>
        public System.Windows.Input.ICommand CopyTranslationIdToClipboardCommand {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                Microsoft.FSharp.Core.FSharpFunc<object, bool> impl = Microsoft.FSharp.Core.FuncConvert.FromFunc<object, bool>(this.CanCopyTranslationIdToClipboard);
                Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit> action = Microsoft.FSharp.Core.FuncConvert.FromAction<object>(this.CopyTranslationIdToClipboard);
                return new IxdaRio.ViewModel.FuncCommand(impl, action);
            }
        }
        
        /// <summary>
        /// Pairs CanCopyTranslationKeySourceToClipboard with CopyTranslationKeySourceToClipboard in
        /// a new FuncCommand on each read.
        /// </summary>
        public System.Windows.Input.ICommand CopyTranslationKeySourceToClipboardCommand {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                Microsoft.FSharp.Core.FSharpFunc<object, bool> impl = Microsoft.FSharp.Core.FuncConvert.FromFunc<object, bool>(this.CanCopyTranslationKeySourceToClipboard);
                Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit> action = Microsoft.FSharp.Core.FuncConvert.FromAction<object>(this.CopyTranslationKeySourceToClipboard);
                return new IxdaRio.ViewModel.FuncCommand(impl, action);
            }
        }
        
        /// <summary>
        /// Pairs CanShowTranslationDiagnostics with ShowTranslationDiagnostics, again rebuilt
        /// whenever the property is read.
        /// </summary>
        public System.Windows.Input.ICommand ShowTranslationDiagnosticsCommand {
            get {
                if ((initState < 1)) {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                Microsoft.FSharp.Core.FSharpFunc<object, bool> impl = Microsoft.FSharp.Core.FuncConvert.FromFunc<object, bool>(this.CanShowTranslationDiagnostics);
                Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit> action = Microsoft.FSharp.Core.FuncConvert.FromAction<object>(this.ShowTranslationDiagnostics);
                return new IxdaRio.ViewModel.FuncCommand(impl, action);
            }
        }
    }
}

/*
 * Provides F# function objects (FSharpFunc subclasses) behind view-model commands and async steps.
 * Two async binds run one computation and then a continuation. Several predicates test compilation
 * units for exceptions, to count them or to filter them. Command actions for object elements copy
 * text to the clipboard, navigate to a source range or line, and open flows or usages windows for
 * a feature. Most objects act on a view model held in a public @this field, which must be set
 * before Invoke is called. The two print scopes append labelled XLIFF values to a shared
 * PrettyTextBuilder, one line per value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.License;
using IxdaRio;
using IxdaRio.ViewModel;
using Vallavan.Semantics;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        internal sealed partial class SecondComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Returned as is by every Invoke, so the unit argument is ignored and the same async
            /// value serves as the second half of a bind.
            /// </summary>
            public FSharpAsync<Unit> computation2;

            [DebuggerNonUserCode]
            internal SecondComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unitVar0)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Async body that runs computation1 in the given activation and, once it completes, passes
        /// its unit result to part2 to get the computation that runs next. Paired with
        /// SecondComputation, this gives a plain sequence of two async steps.
        /// </summary>
        [Serializable]
        internal sealed class BindFirstThenSecond : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindFirstThenSecond(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        /// <summary>
        /// Static test of a compilation unit's HasException flag, in a form that fits
        /// Func&lt;CompilationUnitViewModel, bool&gt; callers such as CountUnits.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class UnitHasException
        {
            internal static bool Invoke(CompilationUnitViewModel x)
            {
                return x.HasException;
            }
        }

        /// <summary>
        /// Same shape as UnitHasException, but reads HasConversionException, so conversion failures
        /// can be counted separately.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class UnitHasConversionException
        {
            internal static bool Invoke(CompilationUnitViewModel x)
            {
                return x.HasConversionException;
            }
        }

        /// <summary>
        /// Holds a unit sequence so that one count function can be reused with different
        /// predicates. For example, with three units of which one has an exception, invoking it
        /// with UnitHasException.Invoke gives 1.
        /// </summary>
        [Serializable]
        internal sealed class CountUnits : FSharpFunc<Func<CompilationUnitViewModel, bool>, int>
        {
            [DebuggerNonUserCode]
            internal CountUnits(IEnumerable<CompilationUnitViewModel> objectArg)
            {
                this.objectArg = objectArg;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<CompilationUnitViewModel> objectArg;
            /// <summary>
            /// Counts the units in the captured sequence that satisfy whichever predicate is passed
            /// in, for example UnitHasException for exceptions or UnitHasConversionException for conversion exceptions. The sequence is
            /// enumerated on each call.
            /// </summary>
            public override int Invoke(Func<CompilationUnitViewModel, bool> arg00)
            {
                return Enumerable.Count<CompilationUnitViewModel>(objectArg, arg00);
            }
        }

        /// <summary>
        /// Same test as UnitHasException, but as a stateless FSharpFunc, so the one Instance built
        /// by the static constructor serves every caller.
        /// </summary>
        [Serializable]
        internal sealed class UnitHasExceptionPredicate : FSharpFunc<CompilationUnitViewModel, bool>
        {
            [DebuggerNonUserCode]
            internal UnitHasExceptionPredicate()
            {
            }

            internal static readonly UnitHasExceptionPredicate Instance;
            public override bool Invoke(CompilationUnitViewModel cu)
            {
                return cu.HasException;
            }
            static UnitHasExceptionPredicate()
            {
                Instance = new UnitHasExceptionPredicate();
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class DiagnosticsFilterDelegate
        {
            internal bool Invoke(object delegateArg0)
            {
                return Container.gum(@this, delegateArg0);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public WorkspaceDiagnosticsWindowViewModel @this;
        }

        /// <summary>
        /// Keeps only units that have an exception and that also match the window's current
        /// filterExpr. Units without an exception are rejected before Matches is called, so the
        /// filter is never evaluated for them.
        /// </summary>
        [Serializable]
        internal sealed class MatchesFailedUnitFilter : FSharpFunc<CompilationUnitViewModel, bool>
        {
            public override bool Invoke(CompilationUnitViewModel cu)
            {
                return cu.HasException
                    ? cu.Matches(@this.filterExpr)
                    : false;
            }

            public WorkspaceDiagnosticsWindowViewModel @this;
        }

        /// <summary>
        /// Command action that ignores its parameter and copies the error's DiagnosticText to the
        /// clipboard. It returns null, which is how the F# unit value is represented.
        /// </summary>
        [Serializable]
        internal sealed class CopyGraphTranslationErrorAction : FSharpFunc<object, Unit>
        {
            public override Unit Invoke(object _arg82)
            {
                System.Windows.Clipboard.SetText(this.@this.DiagnosticText);
                return null;
            }

            public WorkspaceGraphTranslationError @this;
        }

        /// <summary>
        /// Command action that ignores its parameter and cycles the shared busy cursor on the
        /// dispatcher taken from the workspace application's BusyCursor handler.
        /// </summary>
        [Serializable]
        internal sealed class CycleBusyCursorAction : FSharpFunc<object, Unit>
        {
            public override Unit Invoke(object _arg83)
            {
                var handler = this.@this.workspace.Application.BusyCursor;
                // A null priority lets Cycle choose its own dispatcher priority.
                DispatcherPriority? priority = null;
                BusyCursor.Instance.Cycle(handler.dispatcher, priority);
                return null;
            }

            public WorkspaceGraphDiagnosticsWindowViewModel @this;
        }

        /// <summary>
        /// Can-execute test for the go-to-range command; it ignores the parameter and looks only at
        /// whether the element currently has a source range.
        /// </summary>
        [Serializable]
        internal sealed class HasSourceRange : FSharpFunc<object, bool>
        {
            public override bool Invoke(object _arg84)
            {
                var matchValue = this.@this.TrySourceRange;

                // Tag 1 is the option case that carries a value, so the result is true exactly
                // when a range exists.
                return matchValue.Tag == 1 
                    ? true 
                    : false;
            }
            public ObjectElementViewModel @this;
        }
        
        /// <summary>
        /// Command action that opens the source view at the element's range, passing its start and
        /// length. For example, a range starting at 120 with length 15 covers characters 120
        /// through 134.
        /// </summary>
        [Serializable]
        internal sealed class GoToSourceRangeAction : FSharpFunc<object, Unit>
        {
            public override Unit Invoke(object _arg85)
            {
                Text.StringRange range;

                var matchValue = this.@this.TrySourceRange;

                // Relies on the same range being present that HasSourceRange checks when enabling the
                // command.
                range = matchValue.Value;
                
                this.@this.context.fgd.GoToRangeInSourceView(range.StartIndex, range.Length);
                
                return null;
            }
            public ObjectElementViewModel @this;
        }

        /// <summary>
        /// Command action, generic over the parameter type, that copies the element's Source text
        /// to the clipboard. A null or empty Source leaves the clipboard untouched; both paths
        /// return unit.
        /// </summary>
        [Serializable]
        internal sealed class CopySourceAction<c> : FSharpFunc<c, Unit>
        {
            public override Unit Invoke(c _arg22)
            {
                var s = @this.Source;

                if (string.IsNullOrEmpty(s))
                {
                }
                else
                {
                    System.Windows.Clipboard.SetText(s);
                    return null;
                }

                return null;
            }
            public ObjectElementViewModel @this;
            internal CopySourceAction(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }
        
        /// <summary>
        /// Async body that completes at once with unit. It has no state, so one shared Instance is
        /// reused.
        /// </summary>
        [Serializable]
        internal sealed class SourceLineReturnUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal SourceLineReturnUnit()
            {
            }

            internal static readonly SourceLineReturnUnit Instance;
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }
            static SourceLineReturnUnit()
            {
                Instance = new SourceLineReturnUnit();
            }
        }

        /// <summary>
        /// Continuation that ignores the navigation's unit result and yields an async that finishes
        /// at once with unit.
        /// </summary>
        [Serializable]
        internal sealed class SourceLineReturnUnitBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal SourceLineReturnUnitBinder()
            {
            }

            internal static readonly SourceLineReturnUnitBinder Instance;
            public override FSharpAsync<Unit> Invoke(Unit _arg25)
            {
                return AsyncPrimitives.MakeAsync<Unit>(
                    SourceLineReturnUnit.Instance);
            }
            static SourceLineReturnUnitBinder()
            {
                Instance = new SourceLineReturnUnitBinder();
            }
        }

        /// <summary>
        /// Runs the navigation computation and then the binder; it has the same shape as
        /// BindFirstThenSecond, with its own field names.
        /// </summary>
        [Serializable]
        internal sealed class BindGoToSourceLine : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal BindGoToSourceLine(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Delayed body of the go-to-source-line command: it builds a code-line link from the
        /// element's position and returns an async that navigates to it.
        /// </summary>
        [Serializable]
        internal sealed class GoToSourceLineAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
        {

            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                // Expects TryPosition to hold a value. Only its StartIndex is used; it becomes a
                // code-line link that is globalized through the element's context and set to show
                // the Source view.
                var startIndex = this.@this.TryPosition.Value.StartIndex;

                var link =
                    this.@this.context.Globalize(
                            SemanticAnalysis.Link.NewCodeLineLink(startIndex))
                        .WithView(SemanticAnalysis.LinkView.Source);

                var computation =
                    this.@this.context.fgd.Navigator.GoToAsync(
                        new NavigatorOptions(
                            link,
                            null,
                            ReloadPolicy.Load,
                            NavigationErrorPolicy.Dialog));
                
                // GoToAsync's result is bound to the unit-returning binder, so the command's async
                // completes only after the navigation does.
                return AsyncPrimitives.MakeAsync<Unit>(
                    new BindGoToSourceLine(computation,
                        SourceLineReturnUnitBinder.Instance));
            }

            public ObjectElementViewModel @this;
            internal GoToSourceLineAsync(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }
        
        /// <summary>
        /// Wraps GoToSourceLineAsync in the default async builder's Delay, so nothing happens, not
        /// even reading TryPosition, until the returned async is started. Each start rebuilds the
        /// link from the current position.
        /// </summary>
        [Serializable]
        internal sealed class GoToSourceLineAction<c> : FSharpFunc<c, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(c _arg24)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                    new GoToSourceLineAsync(@this));
            }

            public ObjectElementViewModel @this;
            internal GoToSourceLineAction(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Can-execute test for a feature command on an object element. With no declaration
        /// reference it fails with a condition failure. With no extra condition, the status comes
        /// from Container.gur. Otherwise the condition runs first, only an Enabled status goes on
        /// to gur, and any other status from the condition is returned unchanged.
        /// </summary>
        [Serializable]
        internal sealed class CanRunFeatureCommand : FSharpFunc<FSharpOption<object>, CommandArgumentStatus>
        {
            public override CommandArgumentStatus Invoke(FSharpOption<object> arg)
            {
                FSharpOption<SemanticAnalysis.DeclarationReference> matchValue = this.declarationRef;
                    
                // An F# option that is None is null, which is why a null check decides the
                // missing-declaration case.
                if (matchValue == null)
                    return CommandArgumentStatus.NewConditionFailure("declaration not found");
                        
                FSharpOption<SemanticAnalysis.DeclarationReference> matchValue_1 = this.declarationRef;
                SemanticAnalysis.DeclarationReference declarationRef = matchValue_1.Value;
                FSharpOption<FSharpFunc<object, CommandArgumentStatus>> matchValue_2 = this.condition;

                if (matchValue_2 == null)
                    return Container.gur<FSharpOption<object>>(this.@this, this.feature, declarationRef, arg);

                CommandArgumentStatus status = matchValue_2.Value.Invoke(arg);

                return status is CommandArgumentStatus._Enabled
                    ? Container.gur<FSharpOption<object>>(this.@this, this.feature, declarationRef, arg)
                    : status;
            }
            public ObjectElementViewModel @this;
            public PrismFeature feature;
            public FSharpOption<SemanticAnalysis.DeclarationReference> declarationRef;
            /// <summary>
            /// Optional extra check that runs before gur; None means gur alone decides the status.
            /// </summary>
            public FSharpOption<FSharpFunc<object, CommandArgumentStatus>> condition;
        }
        
        /// <summary>
        /// Object filter that accepts any reference. It is stateless, so the single Instance is
        /// shared.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAnyObject : FSharpFunc<QualifiedObjectReference, bool>
        {
            [DebuggerNonUserCode]
            internal AcceptAnyObject()
            {
            }

            internal static readonly AcceptAnyObject Instance;
            public override bool Invoke(QualifiedObjectReference _arg86)
            {
                return true;
            }
            static AcceptAnyObject()
            {
                Instance = new AcceptAnyObject();
            }
        }

        /// <summary>
        /// Stateless, so the single Instance built in the static constructor is reused wherever a
        /// link filter is needed.
        /// </summary>
        [Serializable]
        internal sealed class AcceptEveryLink : FSharpFunc<SemanticAnalysis.Link, bool>
        {
            [DebuggerNonUserCode]
            internal AcceptEveryLink()
            {
            }

            internal static readonly AcceptEveryLink Instance;
            public override bool Invoke(SemanticAnalysis.Link _arg87)
            {
                return true;
            }
            static AcceptEveryLink()
            {
                Instance = new AcceptEveryLink();
            }
        }

        /// <summary>
        /// Executes a feature for an object element and ignores the parameter. A find-flows feature
        /// opens the flows window for the declaration in the feature's direction; any other feature
        /// opens the usages window. Both paths read declarationRef.Value, so a declaration must be
        /// present, as CanRunFeatureCommand checks.
        /// </summary>
        [Serializable]
        internal sealed class RunFeatureCommand : FSharpFunc<FSharpOption<object>, Unit>
        {
            public override Unit Invoke(FSharpOption<object> _arg88)
            {
                if (this.feature.IsFindFlows)
                {
                    // TryFindFlowsDirection.Value is expected to be present whenever IsFindFlows
                    // is true.
                    this.@this.context.fgd.FlowsWindow(
                        new FlowSearchOptions(this.declarationRef.Value,
                            this.feature.TryFindFlowsDirection.Value));
                }
                else
                {
                    // AcceptEveryLink accepts every link, so the usages search is narrowed only by the
                    // single declaration and the target object reference.
                    this.@this.context.fgd.UsagesWindow(
                        new DeclarationReferenceSearchOptions(Vallavan.Semantics.DeclarationSearch.NewSingle(this.declarationRef.Value),
                            this.targetObjectRef != null ? this.@this.context.fgd.SymbolIndex.TryExactlyOneObjectSymbol(this.targetObjectRef.Value) : FSharpValueOption<int>.ValueNone,
                            Vallavan.Semantics.SearchObjectFilter.All,
                            FSharpValueOption<bool>.ValueNone,
                            AcceptEveryLink.Instance));
                }

                return null;
            }

            public ObjectElementViewModel @this;
            public PrismFeature feature;
            public FSharpOption<SemanticAnalysis.DeclarationReference> declarationRef;
            /// <summary>
            /// Optional target object. When present, it is looked up in the symbol index for
            /// exactly one symbol, and that result narrows the usages search; when None, the search
            /// gets ValueNone.
            /// </summary>
            public FSharpOption<QualifiedObjectReference> targetObjectRef;
        }

        /// <summary>
        /// Builds the node-path view model from the element context's fgd and fgi on each
        /// invocation; nothing is cached here.
        /// </summary>
        [Serializable]
        internal sealed class ToNodePathViewModel : FSharpFunc<Unit, object>
        {
            public override object Invoke(Unit unitVar)
            {
                return NodePathTranslation.ToViewModel(this.@this.context.fgd, this.@this.context.fgi);
            }

            public ObjectElementViewModel @this;
        }

        /// <summary>
        /// Command action that copies the node's translation id, as text, to the clipboard and then
        /// shows a dialog with the key. When there is no id, it only shows a not-found dialog and
        /// leaves the clipboard as it was.
        /// </summary>
        [Serializable]
        internal sealed class CopyTranslationKeyAction<c> : FSharpFunc<c, Unit>
        {
            public override Unit Invoke(c _arg27)
            {
                // The dialog path runs only when the node has no translation id (an empty id).
                var translation_id = this.@this.TranslationId is { IsEmpty: false } id ? id.ToString() : null;

                if (translation_id == null)
                {
                    IDialogServiceExtensions.ica(this.@this.context.fgd.DialogService,
                        "Translation key not found",
                        "No translation key found for node.");

                    return null;
                }

                var translation_key = translation_id;

                // The clipboard is set before the confirmation dialog, so the key is already
                // copied when the dialog appears.
                System.Windows.Clipboard.SetText(translation_key);

                IDialogServiceExtensions.ibx(this.@this.context.fgd.DialogService,
                    "Translation key copied to clipboard",
                    translation_key);

                return null;
            }

            public ObjectElementViewModel @this;
            internal CopyTranslationKeyAction(ObjectElementViewModel @this)
            {
                this.@this = @this;
            }
        }

        /// <summary>
        /// Appends file-level values of a contextualized XLIFF unit to the shared builder as one
        /// "Name = value" line each, in the order written. %P() is the F# printf placeholder filled
        /// from the object array.
        /// </summary>
        [Serializable]
        internal sealed class PrintTranslationFileScope : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal PrintTranslationFileScope(PrettyTextBuilder sb, Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit ctu)
            {
                this.sb = sb;
                this.ctu = ctu;
            }

            public PrettyTextBuilder sb;
            public Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit ctu;
            public override Unit Invoke(Unit unitVar0)
            {
                this.sb.AppendLine(
                    PrintfModule
                        .PrintFormatToStringThen<string>(
                            new PrintfFormat<string, Unit, string, string>(
                                "Original = %P()", new object[] {this.ctu.File.Original}, null)));

                this.sb.AppendLine(
                    PrintfModule
                        .PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string>(
                            "SourceLanguage = %P()", new object[] {this.ctu.File.SourceLanguage},
                            null)));

                this.sb.AppendLine(
                    PrintfModule
                        .PrintFormatToStringThen<string>(
                            new PrintfFormat<string, Unit, string, string>(
                                "TargetLanguage = %P()",
                                new object[] {this.ctu.File.TargetLanguage}, null)));

                this.sb.AppendLine(
                    PrintfModule
                        .PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string>(
                            "DataType = %P()", new object[] {this.ctu.File.Datatype},
                            null)));

                this.sb.AppendLine(
                    PrintfModule
                        .PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string>(
                            "Original = %P()", new object[] {this.ctu.File.Original},
                            null)));

                return null;
            }
        }

        /// <summary>
        /// Appends a single "Text = ..." line, holding the XLIFF unit's source text, to the shared
        /// builder.
        /// </summary>
        [Serializable]
        internal sealed class PrintTranslationSourceScope : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal PrintTranslationSourceScope(PrettyTextBuilder sb, Vallavan.Syntax.Xliff.XliffTranslationUnit tu)
            {
                this.sb = sb;
                this.tu = tu;
            }

            public PrettyTextBuilder sb;
            public Vallavan.Syntax.Xliff.XliffTranslationUnit tu;
            public override Unit Invoke(Unit unitVar0)
            {

                this.sb.AppendLine(
                    PrintfModule
                        .PrintFormatToStringThen<string>(
                            new PrintfFormat<string, Unit, string, string>(
                                "Text = %P()", new object[] {this.tu.Source.Text}, null)));

                return null;
            }
        }
    }
}

/*
 * Builds the view model for one qualified object reference, turning it and its optional
 * declaration, hover summary and metadata into display segments and a set of user commands.
 * Display values are computed once, at construction, through the workspace's document and symbol
 * indexes. Each action is wrapped in a ParameterlessCommand whose enabled and status checks are
 * evaluated later against the captured reference. The text-export and clipboard actions run as F#
 * async workflows started on the calling thread, with exceptions sent to host.Error. The flow and
 * usage commands read the declarationReference field, which the constructor assigns before it
 * creates any command.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.License;
using IxdaRio.Services;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace IxdaRio.ViewModel {
    public partial class ObjectReferenceViewModel : ViewModelBase, INotifyPropertyChanged {
        public override double StaticOffset => 5;

        /// <summary>
        /// host, context and breadCrumbs must be non-null. The three FSharpOption arguments may be
        /// null, which is how F# None appears in C#. A missing hover summary or metadata leaves its
        /// property null. A missing declaration disables the declaration-based commands.
        /// </summary>
        public ObjectReferenceViewModel(ViewModelHostBase host, IAppWorkspace context, IReadOnlyList<BreadCrumb> breadCrumbs,
            QualifiableObjectReference qualifiableObjectRef,
            FSharpOption<ModuleItem<DeclarationReference>> declarationReference,
            FSharpOption<HoverSummary> hoverSummary,
            FSharpOption<ObjectReferenceMetadata> metadataOption)
            : base(host, context, breadCrumbs) {

            // These checks run only after the base constructor has already been given the same
            // arguments.
            if (host == null) throw new ArgumentNullException(nameof(host));
            if (context == null) throw new ArgumentNullException(nameof(context));
            if (breadCrumbs == null) throw new ArgumentNullException(nameof(breadCrumbs));

            this.context = context;
            this.qualifiableObjectRef = qualifiableObjectRef;
            this.declarationReference = declarationReference;
            this.hoverSummary = hoverSummary;

            // A None metadata option leaves Metadata null. Otherwise the metadata is wrapped
            // together with the reference so the wrapper can relate its details back to it.
            Metadata = metadataOption == null ? null :
                ObjectReferenceMetadataViewModel.Wrap(host, context, metadataOption.Value,
                    qualifiableObjectRef);

            ObjectReferenceVerbatim = ObjectReferenceViewModel.CreateVerbatimSegment(
                context.DocumentIndex,
                qualifiableObjectRef.Object);

            ObjectReference = context.DocumentIndex.QualifiedObjectReferenceSegments(qualifiableObjectRef);

            DiagnosticToolTipLabel = context.DocumentIndex.QualifiedDiagnosticSegment(qualifiableObjectRef.Module, qualifiableObjectRef.Object.Diagnostic);

            // Without a declaration, the declaration display reuses the reference's own segments,
            // so the view still shows something in that slot.
            if (declarationReference != null) {
                ObjectReferenceDeclaration = context.DocumentIndex.DeclarationReferenceSegments(declarationReference.Value.Value);
            } else {
                ObjectReferenceDeclaration = ObjectReference;
            }

            HoverSummary = hoverSummary == null ? null : ObjectReferenceViewModel.CreateHoverSummarySegment(host, context, hoverSummary.Value);

            if (declarationReference != null) {
                var declRef = declarationReference.Value.Value;
                // CreateCore is an iterator, so nothing runs until the sequence is enumerated.
                // Each enumeration calls DeclarationPictorialRepresentation again with the
                // requested scale and a 250 maximum width. It yields one image, or nothing when
                // the result is not Ok. For a file Main.xyz at version 3, the suggested name is
                // "Main rev_3 offset_0_0.png".
                IEnumerable<InlineStaticContent> CreateCore(int scale) {
                    var objRef = new QualifiedObjectReference(declRef.Module, declRef.Reference);
                    var result = context.DeclarationPictorialRepresentation(objRef, toolTipScale: scale, maxWidth: 250);
                    var img = result.IsOk ? result.ResultValue : null;
                    if (img != null) {
                        yield return new InlineStaticContent(
                            XamlHelpers.CreateImageAsContent(img),
                            fileName: Path.GetFileNameWithoutExtension(objRef.Reference.Qualification.File.Name) + " rev_" + objRef.Reference.Qualification.File.Version + " offset_0_0.png");
                    }
                }
                ObjectReferencePictorialRepresentationFactory = (scale) => CreateCore(scale);
            } else {
                // Without a declaration there is nothing to draw, so the factory returns an empty
                // sequence for every scale.
                ObjectReferencePictorialRepresentationFactory = (_scale) => Enumerable.Empty<InlineStaticContent>();
            }

            // A null sourceLink is F# None, so navigation starts from the reference alone.
            NavigateToObjectReferenceDeclarationCommand = CreateOpenCommand(qualifiableObjectRef, sourceLink: null);
            FindAllObjectReferenceUsagesCommand = CreateFindUsagesCommand(context, qualifiableObjectRef);

            // Both buttons are built only when at least one crumb exists; otherwise they stay
            // unassigned. With a single crumb, both buttons navigate to that same crumb.
            if (breadCrumbs.Count >= 1) {
                {
                    // The inner blocks give each lambda its own crumb variable, so the first and
                    // last buttons capture different crumbs.
                    var crumb = breadCrumbs.First();
                    FirstBreadCrumbButton = new ParameterlessCommand(new UICommand(
                        (_o) => host.NavigateToBreadCrumb(crumb),
                        _o => true)) {
                        Text = crumb.Item.Item2
                    };
                }
                {
                    var crumb = breadCrumbs.Last();
                    LastBreadCrumbButton = new ParameterlessCommand(new UICommand(
                        (_o) => host.NavigateToBreadCrumb(crumb),
                        _o => true)) {
                        Text = crumb.Item.Item2
                    };
                }
            }

            {
                // The delayed workflow looks up the reference in the workspace and expects a
                // single match. Any other lookup result comes back as None and raises the
                // exception below. The text of that match is opened in a temporary text file.
                void OpenInTextEditor() {
                    var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                    var asyncWorkflow = builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => {
                        return builder.Bind(AsyncSeqEx.tryExactlyOne(context.Workspace.LookupObjectReference(qualifiableObjectRef)), FSharpFunc<FSharpOption<ModuleItem<string>>, FSharpAsync<Unit>>.FromConverter(value => {
                            if (value == null) {
                                throw new Exception("Could not find exactly one matching object for object reference.");
                            }
                            return Shell.OpenTemporaryTextFileAsync(value.Value.Item);
                        }));
                    }));
                    // StartImmediate runs the workflow on the current thread until its first
                    // asynchronous wait. TryWith turns any exception, including the one thrown
                    // above, into a host.Error message and an empty result, so it does not
                    // propagate out of the command.
                    FSharpAsync.StartImmediate(builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
                        builder.TryWith(asyncWorkflow, FSharpFunc<Exception, FSharpAsync<Unit>>.FromConverter(exn => {
                            host.Error(exn.ToString());
                            return builder.Zero();
                        })))), null);
                }
                // No canExecute predicate is passed here. The status text alone reports "ambiguous
                // object" when the symbol index does not hold exactly one node for the reference.
                ExportToTemporaryTextFileCommand = new ParameterlessCommand(new UICommand((_o) => OpenInTextEditor()) {
                    StatusText = _o => context.SymbolIndex.ContainsExactlyOneObjectNode(qualifiableObjectRef)
                        ? CommandArgumentStatus.Enabled
                        : CommandArgumentStatus.NewConditionFailure("ambiguous object"),
                });
            }

            {
                // This has the same lookup-and-report shape as OpenInTextEditor, but it puts the
                // single match's text on the system clipboard inside the continuation and then
                // completes with Zero.
                void CopyToClipboard() {
                    var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                    var asyncWorkflow = builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => {
                        return builder.Bind(AsyncSeqEx.tryExactlyOne(context.Workspace.LookupObjectReference(qualifiableObjectRef)), FSharpFunc<FSharpOption<ModuleItem<string>>, FSharpAsync<Unit>>.FromConverter(value => {
                            if (value == null) {
                                throw new Exception("Could not find exactly one matching object for object reference.");
                            }
                            System.Windows.Clipboard.SetText(value.Value.Item);
                            return builder.Zero();
                        }));
                    }));
                    FSharpAsync.StartImmediate(builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
                        builder.TryWith(asyncWorkflow, FSharpFunc<Exception, FSharpAsync<Unit>>.FromConverter(exn => {
                            host.Error(exn.ToString());
                            return builder.Zero();
                        })))), null);
                }
                // The enabled check and the status text use the same index test, so the command is
                // disabled exactly when the status says the object is ambiguous.
                CopyQualifiedObjectReferenceToClipboardCommand = new ParameterlessCommand(new UICommand((_o) => CopyToClipboard(), _o => context.SymbolIndex.ContainsExactlyOneObjectNode(qualifiableObjectRef)) {
                    StatusText = _o => context.SymbolIndex.ContainsExactlyOneObjectNode(qualifiableObjectRef)
                        ? CommandArgumentStatus.Enabled
                        : CommandArgumentStatus.NewConditionFailure("ambiguous object"),
                });
            }

            {
                // The clipboard text is the Simple-format reference, a newline, then the
                // diagnostic label. The label property is read when the command runs, not when it
                // is created.
                void CopyToClipboard() {
                    var value = context.SymbolIndex.FormatObjectReference(qualifiableObjectRef, ObjectReferenceFormat.Simple);
                    XamlHelpers.CopyToClipboard(value + System.Environment.NewLine + DiagnosticToolTipLabel);
                }
                CopySimpleDescriptionOfQualifiedObjectReferenceToClipboardCommand = new ParameterlessCommand(new UICommand((_o) => CopyToClipboard()));
            }

            {
                // Marks are cleared for the reference without its module. Dereference with
                // ReloadPolicy.Load then refreshes this view. The command is enabled only when
                // code lines are selected and the module is known.
                ClearCodeLineMarkRegistrationsCommand = new ParameterlessCommand(new UICommand((_o) => {
                    context.ClearCodeLineMarkRegistrations(qualifiableObjectRef.ForgetModule());
                    Dereference(ReloadPolicy.Load, null);
                }, (_o) => HasSelectedCodeLines && qualifiableObjectRef.Module.IsSome));
            }

            // The Reachable command shows dependencies Backward and the Reaching command shows
            // them Forward. Both are set to null when the metadata has no reachability data. When
            // the metadata is None, neither is assigned here.
            if (metadataOption != null) {
                var detailedMetadata = metadataOption.Value.ReachableAndReaching;
                ExportDependencyGraphCommand_Reachable = detailedMetadata != null
                    ? new ParameterlessCommand(new UICommand((_o) => context.ShowDependencies(detailedMetadata, Direction.Backward)))
                    : null;
                ExportDependencyGraphCommand_Reaching = detailedMetadata != null
                    ? new ParameterlessCommand(new UICommand((_o) => context.ShowDependencies(detailedMetadata, Direction.Forward)))
                    : null;
            }
            // The full graph starts from a ReachableAndReaching with two new empty dictionaries
            // and is shown Forward, so it does not depend on any metadata.
            ExportDependencyGraphCommand_Full = new ParameterlessCommand(new UICommand((_o) => context.ShowDependencies(new ReachableAndReaching(qualifiableObjectRef, new Dictionary<HBinding<BoundExpression, SyntaxNodeKey>, ISyntaxNode>(), new Dictionary<HBinding<BoundExpression, SyntaxNodeKey>, ISyntaxNode>()), Direction.Forward)));

            {
                {
                    // The link URI is computed once, at construction. CommandArgumentConverter
                    // hands that same URI to the command as its argument. The command requires a
                    // known module.
                    var gitHubUri = context.CreateCodeLinkUri(qualifiableObjectRef);
                    CopyCodeLineUriToClipboard = new ParameterlessCommand(new UICommand((o) => System.Windows.Clipboard.SetText(gitHubUri.ToString()), o => qualifiableObjectRef.Module.IsSome) {
                        CommandArgumentConverter = _ => gitHubUri,
                    });
                }
            }

            OpenInWindowCommand = new ParameterlessCommand(new UICommand((_o) => host.OpenNavigationInWindow(Host.SourceMark.QualifiedObjectReference(qualifiableObjectRef))));
            {
                // The declarationReference field is read here, and the canExecute predicates below
                // require it to be non-null. The feature is looked up by key each time a command
                // runs and cast to PrismFeature. A find-flows feature opens the flows window with
                // its direction; any other feature opens the usages window with accept-all filters
                // for this single declaration.
                void OpenFeatureFindFlows(PrismFeature feature) {
                    var declRef = (this as ObjectReferenceViewModel).declarationReference.Value.Value;

                    if (feature.IsFindFlows) {
                        context.FlowsWindow(new FlowSearchOptions(declRef, feature.TryFindFlowsDirection.Value));
                    } else {
                        context.UsagesWindow(new DeclarationReferenceSearchOptions(null, FSharpFunc<QualifiedObjectReference, Boolean>.FromConverter(_arg111 => true), DeclarationSearch.NewSingle(declRef), FSharpValueOption<Boolean>.ValueNone, FSharpFunc<Link, Boolean>.FromConverter(_arg112 => true)));
                    }
                }
                OpenFeatureFindFlowOfSelectedDeclarationCommand = new ParameterlessCommand(new UICommand(
                    (_o) => OpenFeatureFindFlows((PrismFeature)context.Services.Features.GetFeature("Flow.Searching")),
                    _o => declarationReference != null
                ));
                OpenFeatureFindFlowForwardOfSelectedDeclarationCommand = new ParameterlessCommand(new UICommand(
                    (_o) => OpenFeatureFindFlows((PrismFeature)context.Services.Features.GetFeature("Flow.Searching.Forward")),
                    _o => declarationReference != null
                ));
                OpenFeatureFindFlowBackwardOfSelectedDeclarationCommand = new ParameterlessCommand(new UICommand(
                    (_o) => OpenFeatureFindFlows((PrismFeature)context.Services.Features.GetFeature("Flow.Searching.Backward")),
                    _o => declarationReference != null
                ));
            }

            {
                // This does nothing when the resolved feature is not a usage finder. The
                // projection passed in decides which qualified references the usages window keeps;
                // here it accepts all of them.
                void OpenUsageFinder(PrismFeature feature, Microsoft.FSharp.Core.FSharpFunc<QualifiedObjectReference, Boolean> projection) {
                    var declRef = declarationReference.Value.Value;

                    if (feature.IsUsageFinder) {
                        context.UsagesWindow(new DeclarationReferenceSearchOptions(null, projection, DeclarationSearch.NewSingle(declRef), FSharpValueOption<Boolean>.ValueNone, FSharpFunc<Link, Boolean>.FromConverter(_arg113 => true)));
                    }
                }
                OpenFeatureFindUsageOfSelectedDeclarationCommand = new ParameterlessCommand(new UICommand(
                    (_o) => OpenUsageFinder((PrismFeature)context.Services.Features.GetFeature("LanguageServer:FindDeclarationReferenceUsages"), FSharpFunc<QualifiedObjectReference, Boolean>.FromConverter(_arg114 => true)),
                    _o => declarationReference != null
                ));
            }

            // Module.Value is read only when the command runs. Both canExecute and the status text
            // require Module.IsSome first, and the status text reports "unknown module" otherwise.
            OpenFeatureDescriptionOfSelectedObjectReferenceCommand = new ParameterlessCommand(new UICommand(
                (_o) => context.SystemFunctionSearchWindow(new QualifiedObjectReference(qualifiableObjectRef.Module.Value, qualifiableObjectRef.Object)),
                _o => qualifiableObjectRef.Module.IsSome) {
                StatusText = _o => qualifiableObjectRef.Module.IsSome ? CommandArgumentStatus.Enabled : CommandArgumentStatus.NewConditionFailure("unknown module"),
            });
        }

        /// <summary>
        /// Navigation uses ReferenceCentered mode through the host cast to ViewModelHostBase. It is
        /// enabled only when the reference has a module.
        /// </summary>
        private ParameterlessCommand CreateOpenCommand(
            QualifiableObjectReference qualifiableObjectRef,
            FSharpOption<Link> sourceLink) {

            var navigationMode = NavigationMode.ReferenceCentered;

            return new ParameterlessCommand(
                uiCommand: new UICommand(
                    command: _o => (this.Host as ViewModelHostBase).NavigateToDeclarationOfQualifiedObjectReference(qualifiableObjectRef, sourceLink, navigationMode),
                    canExecute: _o => qualifiableObjectRef.Module.IsSome));
        }

        /// <summary>
        /// Unlike the feature commands in the constructor, this feature is resolved once, at
        /// construction. Two checks are separate: canExecute tests whether a declaration exists,
        /// while the status text tests whether the symbol index holds exactly one node.
        /// </summary>
        private ParameterlessCommand CreateFindUsagesCommand(
            IAppWorkspace context,
            QualifiableObjectReference qualifiableObjectRef) {

            ParameterlessCommand CreateCommand(PrismFeature feature) => new ParameterlessCommand(
                uiCommand: new UICommand(
                    command: _o => {
                        var objectReferenceViewModel = this as ObjectReferenceViewModel;
                        // This reads the field rather than a parameter, relying on canExecute
                        // having required a declaration. The projection and the link projection
                        // below both accept every value.
                        var declarationReference = objectReferenceViewModel.declarationReference.Value.Value;
                        var projection = FSharpFunc<QualifiedObjectReference, Boolean>.FromConverter(_0 => true);
                        var linkProjection = FSharpFunc<Link, Boolean>.FromConverter(_0 => true);
                        if (feature.IsFindFlows) {
                            context.FlowsWindow(new FlowSearchOptions(declarationReference, feature.TryFindFlowsDirection.Value));
                        } else {
                            context.UsagesWindow(new DeclarationReferenceSearchOptions(null, projection, DeclarationSearch.NewSingle(declarationReference), FSharpValueOption<bool>.ValueNone, linkProjection));
                        }
                    },
                    canExecute: _o => this.declarationReference != null) {
                    StatusText = _o => {
                        if (!context.SymbolIndex.ContainsExactlyOneObjectNode(qualifiableObjectRef)) {
                            return CommandArgumentStatus.NewConditionFailure("ambiguous object");
                        }
                        return CommandArgumentStatus.Enabled;
                    }
                });

            var feature_ = (PrismFeature)context.Services.Features.GetFeature("LanguageServer:FindDeclarationReferenceUsages");
            return CreateCommand(feature_);
        }
    }
}

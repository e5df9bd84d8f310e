/*
 * Builds the WPF header TextBlocks for query columns, XmlPort nodes and table relations, and wires
 * the click handlers that navigate to a table field. Each header class is a unit-to-TextBlock
 * function object that holds its view model in @this. Its Invoke creates a fresh TextBlock and
 * appends Runs for names and separators. For the parts that can be looked up, it resolves a
 * DeclarationReference against context.fgd.SymbolIndex and adorns the Run with a link. The
 * go-to-field classes carry the same four captured values (context, tableORefOpt, fieldIdentifier,
 * tableFieldOpt) and feed them to Container.gxi or Navigator.GoTo. The mouse classes turn curried
 * F# callbacks into MouseButtonEventHandler delegates and add them to, or remove them from, a
 * Run's MouseLeftButtonUp event.
 */
namespace IxdaRio.ViewModel.Internal {
    internal static partial class Container {
        /// <summary>
        /// Header for a query column: the column name, a separator, and, when the column is bound
        /// to a field, the field name as a link. Only the name Run gets the find-usages context
        /// menu.
        /// </summary>
        [System.Serializable]
        internal sealed class QueryColumnHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock> {
            /// <summary>
            /// Column view model that supplies fieldOpt, globalDeclRef and the projection context
            /// used for resolution, styling and link building.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.QueryColumnViewModel @this;
            public Microsoft.FSharp.Core.FSharpRef<IxdaRio.ViewModel.QueryColumnViewModel> this0;
            /// <summary>
            /// Builds a new TextBlock on every call, so a header is never shared between two visual
            /// parents.
            /// </summary>
            public override System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                // The name is read through the reference cell when Invoke runs, so a header built
                // after this0.contents changes shows the new column.
                System.Windows.Documents.Run run = new System.Windows.Documents.Run(this0.contents.Name);
                // The find-usages menu is keyed by the column's globalDeclRef and is attached to
                // the name Run alone; the field Run added below gets no menu.
                this0.contents.AddDeclarationReferenceContextMenu(Vallavan.License.PrismFeature.FindQueryColumnUsages, @this.globalDeclRef, run);
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)run);
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)IxdaRio.ViewModel.UIHelper.SemiColonSeparator(@this.context.fgo.CodeStyle));
                // F# represents None as null, so the null test below is the Some branch; an
                // unbound column returns with just the name Run and the separator Inline.
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> fieldOpt = @this.fieldOpt;
                if ((object)fieldOpt != null) {
                    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> fieldOpt2 = fieldOpt;
                    Vallavan.Syntax.Identifier fieldIdentifier = fieldOpt2.Value;
                    Vallavan.Semantics.SemanticAnalysis.NodePath fgi = @this.context.fgi;
                    Vallavan.Syntax.Identifier identifier = fieldIdentifier;
                    IxdaRio.ViewModel.ProjectionContextViewModel context = @this.context;
                    // The field identifier is resolved through the context's node path fgi against
                    // the symbol index. The resulting reference decides how the field Run is
                    // adorned.
                    Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationReferenceAtCursor = fgi.Resolve(identifier, context.fgd.SymbolIndex);
                    IxdaRio.ViewModel.CodeViewModels.DeclarationReferenceViewModel declarationReferenceViewModel = new IxdaRio.ViewModel.CodeViewModels.DeclarationReferenceViewModel(@this.context.fgd, declarationReferenceAtCursor, null);
                    // The navigation target comes from the column's globalDeclRef, not from the
                    // resolved field reference. The field Run therefore combines the field's
                    // resolved reference with the column's link.
                    Vallavan.Semantics.SemanticAnalysis.Link link = @this.globalDeclRef.Link(@this.context.fgd.SymbolIndex);
                    System.Windows.Documents.Run fieldRun = new System.Windows.Documents.Run(fieldIdentifier.Name);
                    // The current LeftClickToNavigate option is read at Invoke time and always
                    // passed as Some, so a header built before a settings change keeps the old
                    // value.
                    declarationReferenceViewModel.Adorn(fieldRun, Microsoft.FSharp.Core.FSharpOption<Vallavan.Semantics.SemanticAnalysis.Link>.Some(link), Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                    ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)fieldRun);
                }
                // Example result for a column bound to a field: Run(column name), then the
                // separator Inline, then Run(field name) carrying the link.
                return textBlock;
            }
        }
        /// <summary>
        /// Header for an XmlPort table element: the element identifier, a separator, and the
        /// display name of the referenced object as a link to this element.
        /// </summary>
        [System.Serializable]
        internal sealed class XmlPortTableElementHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.XmlPortTableElementViewModel @this;
            /// <summary>
            /// The display text falls back to formatting the raw reference when resolution fails,
            /// so the header is never left without a target name.
            /// </summary>
            public override System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                // Inlines.Add(string) wraps the name in a plain Run, so the element identifier
                // itself carries no link or menu.
                textBlock.Inlines.Add(@this.identifier.Name);
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)IxdaRio.ViewModel.UIHelper.SemiColonSeparator(@this.context.fgo.CodeStyle));
                Vallavan.Syntax.ObjectReference oref = @this.oref;
                // Assigned in both branches below before it is read.
                IxdaRio.ViewModel.ProjectionContextViewModel context = default(IxdaRio.ViewModel.ProjectionContextViewModel);
                // The object reference is resolved directly against the symbol index, without a
                // node path, so the result does not depend on the cursor position.
                Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationReferenceAtCursor = Vallavan.Semantics.SemanticAnalysis.NodePath.ResolveObjectReference(oref, @this.context.fgd.SymbolIndex);
                IxdaRio.ViewModel.CodeViewModels.DeclarationReferenceViewModel declarationReferenceViewModel = new IxdaRio.ViewModel.CodeViewModels.DeclarationReferenceViewModel(@this.context.fgd, declarationReferenceAtCursor, null);
                string displayText;
                Vallavan.Workspace.QualifiableObjectReference implicitCaller;
                // A resolvable reference uses its own DisplayName. Otherwise the syntactic
                // reference is formatted, so an object missing from the index still shows the name
                // written in the source.
                if (declarationReferenceAtCursor.IsResolvable) {
                    Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationReference = declarationReferenceAtCursor;
                    context = @this.context;
                    displayText = declarationReference.DisplayName(context.fgd.SymbolIndex);
                }
                else {
                    context = @this.context;
                    // Wrapped with ValueNone for its Guid, so only the syntactic reference is
                    // available to FormatObjectReference.
                    implicitCaller = new Vallavan.Workspace.QualifiableObjectReference(Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone, @this.oref);
                    displayText = context.fgd.SymbolIndex.FormatObjectReference(implicitCaller, Vallavan.Syntax.ObjectReferenceFormat.__nca9f46739629fc5d4684c2de);
                }
                string text = displayText;
                System.Windows.Documents.Run elementRun = new System.Windows.Documents.Run(text);
                Microsoft.FSharp.Core.FSharpOption<Vallavan.Semantics.SemanticAnalysis.Link> link;
                // The link starts local, built from the element identifier, and TryGlobalize
                // returns an option. That option goes to Adorn unchanged, including the case where
                // globalizing yields None.
                Vallavan.Semantics.SemanticAnalysis.Link localLink = Vallavan.Semantics.SemanticAnalysis.Link.NewXmlPortTableElementLink(@this.identifier);
                link = @this.context.fgd.TryGlobalize(Microsoft.FSharp.Core.FSharpOption<Vallavan.Semantics.SemanticAnalysis.Link>.Some(localLink));
                // The reference view model is built even when resolution failed, so an unresolved
                // element Run is still adorned, with whatever link TryGlobalize produced.
                declarationReferenceViewModel.Adorn(elementRun, link, Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)elementRun);
                return textBlock;
            }
        }
        /// <summary>
        /// XmlPort field attribute header: only the identifier name in an undecorated Run, with no
        /// separator, lookup or link.
        /// </summary>
        [System.Serializable]
        internal sealed class XmlPortFieldAttributeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.XmlPortFieldAttributeViewModel @this;
            public override System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)new System.Windows.Documents.Run(@this.identifier.Name));
                return textBlock;
            }
        }
        /// <summary>
        /// Same single-Run header as the field attribute one, for XmlPort text attributes.
        /// </summary>
        [System.Serializable]
        internal sealed class XmlPortTextAttributeHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.XmlPortTextAttributeViewModel @this;
            public override System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)new System.Windows.Documents.Run(@this.identifier.Name));
                return textBlock;
            }
        }
        /// <summary>
        /// Same single-Run header, for XmlPort field elements.
        /// </summary>
        [System.Serializable]
        internal sealed class XmlPortFieldElementHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.XmlPortFieldElementViewModel @this;
            public override System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)new System.Windows.Documents.Run(@this.identifier.Name));
                return textBlock;
            }
        }
        /// <summary>
        /// Same single-Run header, for XmlPort text elements.
        /// </summary>
        [System.Serializable]
        internal sealed class XmlPortTextElementHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.XmlPortTextElementViewModel @this;
            public override System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)new System.Windows.Documents.Run(@this.identifier.Name));
                return textBlock;
            }
        }
        /// <summary>
        /// Header for a table relation: the table name as a link and, when a field is given, " . "
        /// followed by the field name as a second link. An invalid relation is drawn struck through
        /// in red.
        /// </summary>
        [System.Serializable]
        internal sealed class TableRelationHeaderFunc : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Windows.Controls.TextBlock> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.TableRelationViewModel @this;
            public override System.Windows.Controls.TextBlock Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
                System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                // Validity only styles the TextBlock. The Runs and links below are built the same
                // way for an invalid relation.
                if (@this.isValid) {
                    // Do nothing
                }
                else {
                    // Styling is set on the TextBlock, so it applies to every Run added below, the
                    // table and the field alike.
                    textBlock.TextDecorations = System.Windows.TextDecorations.Strikethrough;
                    textBlock.Foreground = (System.Windows.Media.Brush)System.Windows.Media.Brushes.Red;
                }
                // The display text comes from the SyntaxExtensions helper applied to the
                // identifier, while the lookup below uses the identifier's raw Name.
                System.Windows.Documents.Run run = new System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.tableIdentifier));
                // A name-based Table reference built from the identifier. The field lookup further
                // down reuses this same oref to choose the table.
                Vallavan.Syntax.ObjectReference oref = new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Table, Vallavan.Syntax.Reference.NewNameReference(@this.tableIdentifier.Name));
                IxdaRio.ViewModel.ProjectionContextViewModel context = default(IxdaRio.ViewModel.ProjectionContextViewModel);
                // Resolved without a node path, the same way as the XmlPort element target.
                Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationReferenceAtCursor = Vallavan.Semantics.SemanticAnalysis.NodePath.ResolveObjectReference(oref, @this.context.fgd.SymbolIndex);
                // Globalize here returns a Link, not an option. ValueNone in the field slot makes
                // this the table-only form of the relation link.
                Vallavan.Semantics.SemanticAnalysis.Link link = @this.context.Globalize(Vallavan.Semantics.SemanticAnalysis.Link.NewTableRelationLink(@this.tableIdentifier, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone));
                // Decorates the table Run with the resolved table reference and link. The last
                // argument is null here, whereas the field Run below passes LeftClickToNavigate.
                IxdaRio.DeclarationReferenceExtensions.iaj(declarationReferenceAtCursor, @this.context.fgd, run, Microsoft.FSharp.Core.FSharpOption<Vallavan.Semantics.SemanticAnalysis.Link>.Some(link), null, null);
                ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)run);
                // A null option is None: the header then ends at the table name.
                if ((object)@this.fieldIdentifierOpt != null) {
                    Vallavan.Syntax.Identifier value = @this.fieldIdentifierOpt.Value;
                    // Example with a field: Run(table text), Run(" . "), Run(field text), each
                    // added in that order.
                    System.Windows.Documents.Run run2 = new System.Windows.Documents.Run(" . ");
                    ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)run2);
                    System.Windows.Documents.Run run3 = new System.Windows.Documents.Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(value));
                    Vallavan.Semantics.SemanticAnalysis.NodePath fgi = @this.context.fgi;
                    Vallavan.Syntax.Identifier identifier = value;
                    context = @this.context;
                    // The field is looked up through the context's node path fgi, inside the table
                    // that oref names, rather than on its own.
                    Vallavan.Semantics.SemanticAnalysis.DeclarationReference declarationReferenceAtCursor2 = fgi.ResolveFieldInTable(identifier, oref, context.fgd.SymbolIndex);
                    // Same relation-link shape as the table link, but with the field in the
                    // ValueSome slot, so each Run gets its own target.
                    Vallavan.Semantics.SemanticAnalysis.Link link2 = @this.context.Globalize(Vallavan.Semantics.SemanticAnalysis.Link.NewTableRelationLink(@this.tableIdentifier, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(value)));
                    IxdaRio.DeclarationReferenceExtensions.iaj(declarationReferenceAtCursor2, @this.context.fgd, run3, Microsoft.FSharp.Core.FSharpOption<Vallavan.Semantics.SemanticAnalysis.Link>.Some(link2), null, Microsoft.FSharp.Core.FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
                    ((System.Windows.Documents.TextElementCollection<System.Windows.Documents.Inline>)textBlock.Inlines).Add((System.Windows.Documents.Inline)run3);
                }
                else {
                    // Do nothing
                }
                // Returned unparented, like every other header built here.
                return textBlock;
            }
        }
        /// <summary>
        /// Click action that opens the table holding a field and positions on that field.
        /// tableORefOpt and tableFieldOpt must both be Some: reading .Value on an F# None, which is
        /// null, throws before navigation starts.
        /// </summary>
        [System.Serializable]
        internal sealed class GoToTableFieldHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit> {
            /// <summary>
            /// Projection context that supplies Globalize and, through fgd, the symbol index and
            /// the navigator.
            /// </summary>
            public IxdaRio.ViewModel.ProjectionContextViewModel context;
            /// <summary>
            /// Syntactic reference to the table that owns the field; it is looked up in the symbol
            /// index at click time.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt;
            /// <summary>
            /// Identifier used to build the second, property-style link.
            /// </summary>
            public Vallavan.Syntax.Identifier fieldIdentifier;
            /// <summary>
            /// Index node of the field inside the table. Its Identifier, not fieldIdentifier, names
            /// the field link target.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GoToTableFieldHandler(IxdaRio.ViewModel.ProjectionContextViewModel context, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt, Vallavan.Syntax.Identifier fieldIdentifier, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt) {
                this.context = context;
                this.tableORefOpt = tableORefOpt;
                this.fieldIdentifier = fieldIdentifier;
                this.tableFieldOpt = tableFieldOpt;
            }
            /// <summary>
            /// The event arguments are not read; only the captured values drive navigation.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.RoutedEventArgs args) {
                // Local field link that is globalized against the table found below.
                Vallavan.Semantics.SemanticAnalysis.Link localizedLink = Vallavan.Semantics.SemanticAnalysis.Link.NewFieldLink(((Vallavan.Index.IDeclarationIndexNode<Vallavan.Index.SymbolContext>)this.tableFieldOpt.Value).Identifier);
                // A second link built from fieldIdentifier as a property link and globalized
                // through the context. It is passed as the navigator option's link argument.
                Vallavan.Semantics.SemanticAnalysis.Link globalizedLink = this.context.Globalize(Vallavan.Semantics.SemanticAnalysis.Link.NewPropertyLink(this.fieldIdentifier, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(this.fieldIdentifier)));
                // The table reference must match exactly one qualified object: ExactlyOne throws
                // on zero or several matches. The field link is globalized against that object
                // with an empty reference array, then opened with Load reload and dialog error
                // reporting.
                this.context.fgd.Navigator.GoTo(
                    new IxdaRio.NavigatorOptions(
                        localizedLink.Globalize(
                            Microsoft.FSharp.Collections.SeqModule.ExactlyOne<Vallavan.Workspace.QualifiedObjectReference>(this.context.fgd.SymbolIndex.FindQualified(this.tableORefOpt.Value)),
                            Microsoft.FSharp.Core.FSharpOption<System.Collections.Immutable.ImmutableArray<Vallavan.Semantics.SemanticAnalysis.DeclarationReference>>.Some(System.Collections.Immutable.ImmutableArray<Vallavan.Semantics.SemanticAnalysis.DeclarationReference>.Empty), null
                        ), Microsoft.FSharp.Core.FSharpOption<Vallavan.Semantics.SemanticAnalysis.Link>.Some(globalizedLink), IxdaRio.ReloadPolicy.Load, IxdaRio.NavigationErrorPolicy.Dialog
                    )
                );

                // Unit is represented as null.
                return null;
            }
        }
        /// <summary>
        /// Generic factory for sender-typed click handlers. Specialize&lt;c&gt; fixes the sender
        /// type and returns a two-argument handler that keeps this object as its owner.
        /// </summary>
        [System.Serializable]
        internal sealed class GoToTableFieldTypeFunc : Microsoft.FSharp.Core.FSharpTypeFunc {
            public IxdaRio.ViewModel.ProjectionContextViewModel context;
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt;
            public Vallavan.Syntax.Identifier fieldIdentifier;
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GoToTableFieldTypeFunc(IxdaRio.ViewModel.ProjectionContextViewModel context, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt, Vallavan.Syntax.Identifier fieldIdentifier, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt) {
                this.context = context;
                this.tableORefOpt = tableORefOpt;
                this.fieldIdentifier = fieldIdentifier;
                this.tableFieldOpt = tableFieldOpt;
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override object Specialize<c>() {
                return new GoToTableFieldSenderHandler<c>(this.context, this.tableORefOpt, this.fieldIdentifier, this.tableFieldOpt, this);
            }
        }
        /// <summary>
        /// Handler that takes a sender of type c and the routed arguments in a single call.
        /// </summary>
        [System.Serializable]
        internal sealed class GoToTableFieldSenderHandler<c> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit> {
            public IxdaRio.ViewModel.ProjectionContextViewModel context;
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt;
            public Vallavan.Syntax.Identifier fieldIdentifier;
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Container.GoToTableFieldTypeFunc owner;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GoToTableFieldSenderHandler(IxdaRio.ViewModel.ProjectionContextViewModel context, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt, Vallavan.Syntax.Identifier fieldIdentifier, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt, Container.GoToTableFieldTypeFunc owner) {
                this.context = context;
                this.tableORefOpt = tableORefOpt;
                this.fieldIdentifier = fieldIdentifier;
                this.tableFieldOpt = tableFieldOpt;
                this.owner = owner;
            }
            /// <summary>
            /// Reads the four values from owner, not from this object's copies. Specialize set both
            /// from the same values, so they match unless either object is changed afterwards.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(c sender, System.Windows.RoutedEventArgs args) {
                Container.GoToTableFieldTypeFunc group = this.owner;
                // gxi gives a function of RoutedEventArgs for this sender, and it is applied to
                // args at once.
                return Container.gxi<c>(group.context, group.tableORefOpt, group.fieldIdentifier, group.tableFieldOpt, sender).Invoke(args);
            }
        }
        /// <summary>
        /// Adds a given delegate to the captured Run's MouseLeftButtonUp event.
        /// </summary>
        [System.Serializable]
        internal sealed class AddRunMouseLeftButtonUpHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Microsoft.FSharp.Core.Unit> {
            public System.Windows.Documents.Run run;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AddRunMouseLeftButtonUpHandler(System.Windows.Documents.Run run) {
                this.run = run;
            }
            /// <summary>
            /// Returns unit as null after subscribing; adding the same delegate twice makes it run
            /// twice per click.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate) {
                ((System.Windows.ContentElement)this.run).MouseLeftButtonUp += eventDelegate;
                return null;
            }
        }
        /// <summary>
        /// Counterpart of the add handler. .NET removes a handler only when the delegate passed
        /// compares equal to one that was added, so the same instance should be kept and passed
        /// here.
        /// </summary>
        [System.Serializable]
        internal sealed class RemoveRunMouseLeftButtonUpHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Microsoft.FSharp.Core.Unit> {
            public System.Windows.Documents.Run run;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RemoveRunMouseLeftButtonUpHandler(System.Windows.Documents.Run run) {
                this.run = run;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate) {
                ((System.Windows.ContentElement)this.run).MouseLeftButtonUp -= eventDelegate;
                return null;
            }
        }
        /// <summary>
        /// Holds a curried callback (sender, then args) so that its Invoke method can be the target
        /// of a MouseButtonEventHandler.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class MouseButtonCallbackAdapter {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback;
            public MouseButtonCallbackAdapter(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, System.Windows.Input.MouseButtonEventArgs delegateArg1) {
                // InvokeFast applies both arguments in one call when the callback supports direct
                // two-argument invocation, avoiding the intermediate function value.
                Microsoft.FSharp.Core.FSharpFunc<object, System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, delegateArg0, delegateArg1);
            }
        }
        /// <summary>
        /// Stateless converter from a curried callback to a WPF MouseButtonEventHandler; the single
        /// shared Instance is enough.
        /// </summary>
        [System.Serializable]
        internal sealed class ToMouseButtonEventHandler : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>>, System.Windows.Input.MouseButtonEventHandler> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ToMouseButtonEventHandler() { }
            public override System.Windows.Input.MouseButtonEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
                // Each call creates a new adapter and delegate, so two conversions of one callback
                // do not compare equal. Keep the returned delegate if it must be removed later.
                return new System.Windows.Input.MouseButtonEventHandler(new Container.MouseButtonCallbackAdapter(callback).Invoke);
            }
            internal static readonly Container.ToMouseButtonEventHandler Instance = new Container.ToMouseButtonEventHandler();
        }
        /// <summary>
        /// Lets a RoutedEventArgs function serve as a MouseButtonEventArgs function.
        /// </summary>
        [System.Serializable]
        internal sealed class MouseButtonAsRoutedHandler : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit> {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit> clo1;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MouseButtonAsRoutedHandler(Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit> clo1) {
                this.clo1 = clo1;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(System.Windows.Input.MouseButtonEventArgs arg10) {
                // MouseButtonEventArgs derives from RoutedEventArgs, so this is an upcast and
                // cannot fail.
                return this.clo1.Invoke((System.Windows.RoutedEventArgs)arg10);
            }
        }
        /// <summary>
        /// Curried mouse callback. Given the sender, it builds gxi's routed handler for that sender
        /// and wraps it for MouseButtonEventArgs, which matches the input ToMouseButtonEventHandler
        /// expects.
        /// </summary>
        [System.Serializable]
        internal sealed class GoToTableFieldMouseHandler : Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> {
            public IxdaRio.ViewModel.ProjectionContextViewModel context;
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt;
            public Vallavan.Syntax.Identifier fieldIdentifier;
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GoToTableFieldMouseHandler(IxdaRio.ViewModel.ProjectionContextViewModel context, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt, Vallavan.Syntax.Identifier fieldIdentifier, Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt) {
                this.context = context;
                this.tableORefOpt = tableORefOpt;
                this.fieldIdentifier = fieldIdentifier;
                this.tableFieldOpt = tableFieldOpt;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Microsoft.FSharp.Core.Unit> Invoke(object arg00) {
                // The sender is typed as object here, unlike the generic sender handler.
                Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit> clo1 = Container.gxi<object>(this.context, this.tableORefOpt, this.fieldIdentifier, this.tableFieldOpt, arg00);
                return new Container.MouseButtonAsRoutedHandler(clo1);
            }
        }
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed partial class GoToTableFieldMouseDelegate {
            /// <summary>
            /// Same captured context as in the other go-to-field classes.
            /// </summary>
            public IxdaRio.ViewModel.ProjectionContextViewModel context;
            /// <summary>
            /// Same optional table reference as in the other go-to-field classes.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> tableORefOpt;
            /// <summary>
            /// Same field identifier as in the other go-to-field classes.
            /// </summary>
            public Vallavan.Syntax.Identifier fieldIdentifier;
            /// <summary>
            /// Same optional field index node as in the other go-to-field classes.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> tableFieldOpt;
            /// <summary>
            /// Typed as the general FSharpTypeFunc. A GoToTableFieldTypeFunc fits here, and calling
            /// Specialize&lt;c&gt; on it yields a GoToTableFieldSenderHandler&lt;c&gt;.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpTypeFunc handler;
        }
    }
}

/*
 * Defines the function objects that ViewModelProjection passes around as F# functions. Stateless
 * helpers such as the table-relation copier, the expression-tag test and the string trimmer each
 * keep one shared Instance. The project closures capture a ProjectionContextViewModel and an index
 * node and take Unit, so a view model is built only when Invoke runs. The change closures pick the
 * Add, Move or Modify projection from the node's union case, while the report label, report column
 * and property closures build their view model, register a link with context.Host, set result.Link
 * and add child rows. The cell classes take a context and return one UIElement for a table cell.
 */
using IxdaRio.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using static IxdaRio.ViewModel.CodeViewModels;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public static partial class ViewModelProjection
    {
        /// <summary>
        /// Function from a property node to its table relations, usable wherever an F# function
        /// value is expected.
        /// </summary>
        [Serializable]
        internal sealed class TableRelationsSelector : FSharpFunc<PropertyIndexNode<NodePath>, List<TableRelationIndexNode<NodePath>>>
        {

            [DebuggerNonUserCode]
            internal TableRelationsSelector()
            {
            }

            /// <summary>
            /// Builds a fresh List from x.TableRelations, so adding to or removing from the result
            /// leaves the node's own collection as it was; a null TableRelations makes the List
            /// constructor throw ArgumentNullException.
            /// </summary>
            public override List<TableRelationIndexNode<NodePath>> Invoke(PropertyIndexNode<NodePath> x) => new List<TableRelationIndexNode<NodePath>>(x.TableRelations);

            /// <summary>
            /// The selector holds no state, so this one object serves every caller.
            /// </summary>
            internal static readonly TableRelationsSelector Instance = new TableRelationsSelector();
        }

        [Serializable]
        internal sealed class IsExpressionProperty : FSharpFunc<PropertyIndexNode<NodePath>, bool>
        {

            [DebuggerNonUserCode]
            internal IsExpressionProperty()
            {
            }

            /// <summary>
            /// True only for tag 12, the same tag the property closure below sends to its
            /// message-row fallback.
            /// </summary>
            public override bool Invoke(PropertyIndexNode<NodePath> x) => x.Node.Tag == 12;

            /// <summary>
            /// Shared stateless instance, like the other selectors in this file.
            /// </summary>
            internal static readonly IsExpressionProperty Instance = new IsExpressionProperty();
        }

        /// <summary>
        /// Deferred projection of one page control change: the node is captured now and turned into
        /// a ControlChangeViewModel only when the unit argument is applied.
        /// </summary>
        [Serializable]
        internal sealed class ProjectPageControlChangeClosure : FSharpFunc<Unit, ControlChangeViewModel>
        {
            public ProjectionContextViewModel context;

            public PageControlChangeIndexNode<NodePath> node;

            [DebuggerNonUserCode]
            internal ProjectPageControlChangeClosure(ProjectionContextViewModel context, PageControlChangeIndexNode<NodePath> node)
            {
                this.context = context;
                this.node = node;
            }

            /// <summary>
            /// The unit argument carries no data; the result depends only on the captured context
            /// and node.
            /// </summary>
            public override ControlChangeViewModel Invoke(Unit unitVar0)
            {
                var pageControlChangeIndexNode1 = node;

                // Modify is tested first, then Move; any node that is neither is cast to Add, and
                // a node of some other case would make that cast throw InvalidCastException.
                if (!(pageControlChangeIndexNode1 is PageControlChangeIndexNode<NodePath>.Modify))
                {
                    if (!(pageControlChangeIndexNode1 is PageControlChangeIndexNode<NodePath>.Move))
                    {
                        var addControlChangeIndexNode = ((PageControlChangeIndexNode<NodePath>.Add)node).Item;

                        // The Add payload and the shared context go to the add projection; the
                        // same context is passed unchanged to all three branches.
                        var result11 = ViewModelProjection.ProjectControlChangeAdd(context, addControlChangeIndexNode);

                        return result11;
                    }

                    var moveControlChangeIndexNode = ((PageControlChangeIndexNode<NodePath>.Move)node).Item;
                    // A moved control gets its own projection, separate from add and modify.
                    var result3 = ViewModelProjection.ProjectControlChangeMove(context, moveControlChangeIndexNode);
                    return result3;
                }

                var modifyControlChangeIndexNode = ((PageControlChangeIndexNode<NodePath>.Modify)node).Item;
                // Modify is the first branch tested, so a Modify node never reaches the Move test
                // or the Add cast.
                var result2 = ViewModelProjection.ProjectControlChangeModify(context, modifyControlChangeIndexNode);
                return result2;
            }
        }

        /// <summary>
        /// Same deferred shape as the control change closure, but for page view changes and
        /// ViewChangeViewModel results.
        /// </summary>
        [Serializable]
        internal sealed class ProjectPageViewChangeClosure : FSharpFunc<Unit, ViewChangeViewModel>
        {
            public ProjectionContextViewModel context;

            public PageViewChangeIndexNode<NodePath> node;

            [DebuggerNonUserCode]
            internal ProjectPageViewChangeClosure(ProjectionContextViewModel context, PageViewChangeIndexNode<NodePath> node)
            {
                this.context = context;
                this.node = node;
            }

            public override ViewChangeViewModel Invoke(Unit unitVar0)
            {
                var pageViewChangeIndexNode1 = node;

                // Same dispatch order as for control changes: Modify, then Move, and everything
                // else is cast to Add.
                if (!(pageViewChangeIndexNode1 is PageViewChangeIndexNode<NodePath>.Modify))
                {
                    if (!(pageViewChangeIndexNode1 is PageViewChangeIndexNode<NodePath>.Move))
                    {
                        var addViewChangeIndexNode = ((PageViewChangeIndexNode<NodePath>.Add)node).Item;

                        var result11 = ViewModelProjection.ProjectViewChangeAdd(context, addViewChangeIndexNode);

                        return result11;
                    }

                    var moveViewChangeIndexNode = ((PageViewChangeIndexNode<NodePath>.Move)node).Item;

                    // Passes the Move payload, not the whole union node, to the move projection.
                    var result3 = ViewModelProjection.ProjectViewChangeMove(context, moveViewChangeIndexNode);

                    return result3;
                }

                var modifyViewChangeIndexNode = ((PageViewChangeIndexNode<NodePath>.Modify)node).Item;

                var result2 = ViewModelProjection.ProjectViewChangeModify(context, modifyViewChangeIndexNode);

                return result2;
            }
        }

        [Serializable]
        internal sealed partial class ProjectPageActionClosure : FSharpFunc<Unit, BasePageActionViewModel>
        {
            /// <summary>
            /// Projection context shared with whatever projection runs when this closure is
            /// invoked.
            /// </summary>
            public ProjectionContextViewModel context;
            public PageActionIndexNode<NodePath> node;

            [DebuggerNonUserCode]
            internal ProjectPageActionClosure(ProjectionContextViewModel context, PageActionIndexNode<NodePath> node)
            {
                this.context = context;
                this.node = node;
            }
        }

        [Serializable]
        internal sealed partial class ProjectPageViewClosure : FSharpFunc<Unit, PageViewViewModel>
        {
            /// <summary>
            /// Unlike the page action closure, this constructor takes the node first and the
            /// context second.
            /// </summary>
            public PageViewIndexNode<NodePath> node;
            public ProjectionContextViewModel context;

            [DebuggerNonUserCode]
            internal ProjectPageViewClosure(PageViewIndexNode<NodePath> node, ProjectionContextViewModel context)
            {
                this.node = node;
                this.context = context;
            }
        }

        [Serializable]
        internal sealed partial class ProjectReportDataItemClosure : FSharpFunc<Unit, ReportDataItemViewModel>
        {
            /// <summary>
            /// Report data item node captured for a deferred build.
            /// </summary>
            public ReportDataItemIndexNode<NodePath> node;
            public ProjectionContextViewModel context;

            [DebuggerNonUserCode]
            internal ProjectReportDataItemClosure(ReportDataItemIndexNode<NodePath> node, ProjectionContextViewModel context)
            {
                this.node = node;
                this.context = context;
            }
        }

        [Serializable]
        internal sealed partial class ProjectReportLayoutClosure : FSharpFunc<Unit, ReportLayoutViewModel>
        {
            /// <summary>
            /// Report layout node captured for a deferred build.
            /// </summary>
            public ReportLayoutIndexNode<NodePath> node;
            public ProjectionContextViewModel context;

            [DebuggerNonUserCode]
            internal ProjectReportLayoutClosure(ReportLayoutIndexNode<NodePath> node, ProjectionContextViewModel context)
            {
                this.node = node;
                this.context = context;
            }
        }

        /// <summary>
        /// Cell renderer showing a translation's identifier name; the context type is generic
        /// because Invoke never reads it.
        /// </summary>
        [Serializable]
        internal sealed class TranslationIdentifierCell<TContext> : FSharpFunc<TContext, UIElement>
        {
            public IdentifierEqualsString translation;

            [DebuggerNonUserCode]
            internal TranslationIdentifierCell(IdentifierEqualsString translation)
            {
                this.translation = translation;
            }

            /// <summary>
            /// A new TextBlock is built on every call, so two cells never share one element.
            /// </summary>
            public override UIElement Invoke(TContext context)
            {
                var textBlock = new TextBlock();

                string text;

                // Wraps the name in an option only when the translation carries an identifier; a
                // translation without one yields null here.
                var identifierName = (translation.Identifier == null)
                    ? null
                    : FSharpOption<string>.Some(translation.Identifier.Value.Name);

                if (identifierName != null)
                {
                    text = identifierName.Value;
                }
                else
                {
                    // A translation without an identifier shows as an empty cell rather than
                    // failing.
                    text = "";
                }

                textBlock.Inlines.Add(text);

                return textBlock;
            }

        }

        /// <summary>
        /// Cell renderer showing a translation's text, styled like a text literal in code.
        /// </summary>
        [Serializable]
        internal sealed class TranslationTextCell : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public IdentifierEqualsString translation;

            [DebuggerNonUserCode]
            internal TranslationTextCell(IdentifierEqualsString translation)
            {
                this.translation = translation;
            }

            public override UIElement Invoke(ProjectionContextViewModel context)
            {
                var translationBlock = new TextBlock();

                // The whole translation string goes into a single Run so one style covers all of
                // it.
                var run = new Run(translation.String);

                // Foreground and weight come from the context's current code style settings, read
                // at the moment the cell is rendered.
                run.Foreground = context.Settings.CodeStyle.textLiteralForeground;
                run.FontWeight = context.Settings.CodeStyle.textLiteralFontWeight;

                translationBlock.Inlines.Add(run);

                return translationBlock;
            }
        }

        /// <summary>
        /// Deferred projection of a report label, with its translations shown as a child table.
        /// </summary>
        [Serializable]
        internal sealed class ProjectReportLabelClosure : FSharpFunc<Unit, ReportLabelViewModel>
        {
            public ReportLabelIndexNode<NodePath> node;
            public ProjectionContextViewModel context;

            [DebuggerNonUserCode]
            internal ProjectReportLabelClosure(ReportLabelIndexNode<NodePath> node, ProjectionContextViewModel context)
            {
                this.node = node;
                this.context = context;
            }

            public override ReportLabelViewModel Invoke(Unit unitVar0)
            {
                var projectionContextViewModel7 = context;

                // The identifier is read through the base declaration node type; the link below
                // uses the same identifier.
                var ident = ((AbstractDeclarationIndexNode<NodePath>)node).Identifier;

                // A label whose Text is null becomes ValueNone, so the view model can tell a
                // missing text apart from an empty one.
                var result = new ReportLabelViewModel(projectionContextViewModel7, 
                    
                    ident, 
                    
                    (node.Text == null) ? FSharpValueOption<string>.ValueNone : 
                        FSharpValueOption<string>.NewValueSome(node.Text.Value),
                    node.TryAttributes, node.Translations);

                // The link is made global through the context before being registered, and the
                // host maps it to this view model.
                var link = context.Globalize(Link.NewReportLabelLink(((AbstractDeclarationIndexNode<NodePath>)node).Identifier));

                context.Host.RegisterLink(link, result);

                // result.Link is set from the same link object just registered with the host.
                result.Link = new DeclarationLinkViewModel(context, link);

                // Child rows are built with this derived context, while the label itself and its
                // link use the original one.
                var context2 = context.StopInheritVisualizeExtensionImport;

                // Snapshot runs after the link is set and before any translation rows are added.
                result.Snapshot();

                // An empty F# list has a null tail, so a label with no translations gets no
                // Translations group at all.
                if (node.Translations.TailOrNull != null)
                {
                    var translationsSu = new SuperViewModel(context2, "Translations");

                    foreach (var translation in node.Translations)
                    {
                        // Second cell of each row: the translation text styled as a literal.
                        FSharpFunc<ProjectionContextViewModel, UIElement> translationProjection = new TranslationTextCell(translation);

                        // Each row is placed at the translation identifier's position, falling
                        // back to the label identifier's position when the translation has none;
                        // the first cell comes from RenderTranslation and the last argument is
                        // null.
                        var child = new GenericTabularViewModel(context2, (translation.Identifier == null) ? ((AbstractDeclarationIndexNode<NodePath>)node).Identifier.Position : translation.Identifier.Value.Position, ViewModelProjection.RenderTranslation<ProjectionContextViewModel>(translation), translationProjection, null);

                        translationsSu.AddChild(child);
                    }

                    // The group is attached only after all its rows are added.
                    result.AddChild(translationsSu);
                }

                return result;
            }
        }

        /// <summary>
        /// Deferred projection of a report column: header values, link, meta properties and the
        /// source expression as code lines.
        /// </summary>
        [Serializable]
        internal sealed class ProjectReportColumnClosure : FSharpFunc<Unit, ReportColumnViewModel>
        {
            public ReportColumnIndexNode<NodePath> node;
            public ProjectionContextViewModel context;

            [DebuggerNonUserCode]
            internal ProjectReportColumnClosure(ReportColumnIndexNode<NodePath> node, ProjectionContextViewModel context)
            {
                this.node = node;
                this.context = context;
            }

            public override ReportColumnViewModel Invoke(Unit unitVar0)
            {
                // Called with the node as a meta container; its value is passed straight to the
                // view model constructor as the obsolete state.
                var obsoleteState = global::Vallavan.Index.IndexExtensions.__naa968d9bff2cba51bbf7f49c((IMetaContainerIndexNode<NodePath>)node);

                // Looks up the "Enabled" entry on the node; when the lookup returns null the
                // column counts as enabled (true), otherwise the stored value is used, and the
                // lookup runs twice along that path.
                var enabled = (global::Vallavan.Index.IndexExtensions.__nd38ed1b4286e31f4db85854a((IMetaContainerIndexNode<NodePath>)node, "Enabled") == null) ? true : global::Vallavan.Index.IndexExtensions.__nd38ed1b4286e31f4db85854a((IMetaContainerIndexNode<NodePath>)node, "Enabled").Value;

                // The declaration reference is keyed by the column identifier's name and then made
                // global with the module and object the context is defined in.
                var declarationReference = DeclarationReference.NewReportColumnDeclarationReference(FSharpOption<string>.Some(((AbstractDeclarationIndexNode<NodePath>)node).Identifier.Name)).Globalize(context.DefinedInObject.Module, context.DefinedInObject.Object);

                var result = new ReportColumnViewModel(context, declarationReference, ((AbstractDeclarationIndexNode<NodePath>)node).Identifier, node.ExpressionPosition, enabled, obsoleteState);

                // Unlike the report label, the link comes from NodeLink for the node itself.
                var link = context.Globalize(NodeLink(node));

                context.Host.RegisterLink(link, result);

                result.Link = new DeclarationLinkViewModel(context, link);

                var context2 = context.StopInheritVisualizeExtensionImport;

                // Every meta property is projected with the derived context and the Active syntax
                // view, so each one also registers its own property link.
                foreach (var property in ((AbstractMetaContainerIndexNode<NodePath>)node).Properties)
                {
                    result.AddProperty(ViewModelProjection.ProjectProperty(context2, property, SyntaxView.Active));
                }

                var expression = node.SourceExpression;

                // The source expression is turned into code lines at the column's expression
                // position, using the host and the node's semantic context; the sequence is fully
                // materialized before it is walked.
                var codeLines = SeqModule.ToList<CodeViewModels.CodeLine>(CodeViewModels.Container.Expression2CodeLines(context2.Host, node.ExpressionPosition, expression, ((AbstractDeclarationIndexNode<NodePath>)node).Context.Value, true));

                foreach (var codeLine in codeLines)
                {
                    // Each line goes into the view model's expression section with false as the
                    // last argument.
                    result.AddExpressionCodeLine(ViewModelProjection.ProjectCodeLine(context2, codeLine, false));
                }

                // Here Snapshot runs only after all properties and code lines are added, unlike
                // the report label closure.
                result.Snapshot();

                return result;
            }
        }

        /// <summary>
        /// Deferred projection of one property node; the syntax view decides both the projection
        /// and whether a link is registered.
        /// </summary>
        [Serializable]
        internal sealed class ProjectPropertyClosure : FSharpFunc<Unit, PropertyViewModel>
        {
            public PropertyIndexNode<NodePath> node;
            public SyntaxView syntaxView;
            public ProjectionContextViewModel context;

            [DebuggerNonUserCode]
            internal ProjectPropertyClosure(PropertyIndexNode<NodePath> node, SyntaxView syntaxView, ProjectionContextViewModel context)
            {
                this.node = node;
                this.syntaxView = syntaxView;
                this.context = context;
            }

            public override PropertyViewModel Invoke(Unit unitVar0)
            {
                PropertyViewModel result;

                // The property's union value; its Tag selects the branch and its payload feeds the
                // typed cases.
                var tagged = node.Node;

                // Tags 2 to 11 are matched by number and only pass context, node and syntax view
                // on; the named tags also pull parts of the union payload.
                switch (tagged.Tag)
                {
                    case 2:
                        {
                            var result3 = ViewModelProjection.ProjectNullProperty(context, node, syntaxView);

                            result = result3;

                            break;
                        }
                    case 3:
                        {
                            var result4 = ViewModelProjection.ProjectStringProperty(context, node, syntaxView);

                            result = result4;

                            break;
                        }
                    case 4:
                        {
                            var result5 = ViewModelProjection.ProjectEnumLiteralProperty(context, node, syntaxView);

                            result = result5;

                            break;
                        }
                    case 5:
                        {
                            var result6 = ViewModelProjection.ProjectLabelProperty(context, node, syntaxView);

                            result = result6;

                            break;
                        }
                    case 6:
                        {
                            var result7 = ViewModelProjection.ProjectOptionStringProperty(context, node, syntaxView);

                            result = result7;

                            break;
                        }
                    case 7:
                        {
                            var result8 = ViewModelProjection.ProjectMultiLanguageProperty(context, node, syntaxView);

                            result = result8;

                            break;
                        }
                    case 8:
                        {
                            var result9 = ViewModelProjection.ProjectIntProperty(context, node, syntaxView);

                            result = result9;

                            break;
                        }
                    case 9:
                        {
                            var result10 = ViewModelProjection.ProjectObjectReferenceProperty(context, node, syntaxView);

                            result = result10;

                            break;
                        }
                    case 10:
                        {
                            var result11 = ViewModelProjection.ProjectPermissionProperty(context, node, syntaxView);

                            result = result11;

                            break;
                        }
                    case 11:
                        {
                            var result12 = ViewModelProjection.ProjectBooleanProperty(context, node, syntaxView);

                            result = result12;

                            break;
                        }
                    case Property.Tags.ViewProperty:
                        {
                            // A view property passes both payload items to its projection.
                            var result13 = ViewModelProjection.ProjectViewProperty(context, node, ((Property.ViewProperty)tagged).Item.Item1, ((Property.ViewProperty)tagged).Item.Item2, syntaxView);

                            result = result13;

                            break;
                        }
                    case Property.Tags.OrderByProperty:
                        {
                            // An order-by property passes only the second payload item.
                            var result14 = ViewModelProjection.ProjectOrderByProperty(context, node, ((Property.OrderByProperty)tagged).Item.Item2, syntaxView);

                            result = result14;

                            break;
                        }
                    case Property.Tags.LinkProperty:
                        {
                            var result15 = ViewModelProjection.ProjectLinkProperty(context, node, ((Property.LinkProperty)tagged).Item.Item1, ((Property.LinkProperty)tagged).Item.Item2, syntaxView);

                            result = result15;

                            break;
                        }
                    case Property.Tags.CalcFormulaProperty:
                        {
                            // Only the second payload item is passed on as the calc formula.
                            var calcFormula = ((Property.CalcFormulaProperty)tagged).Item.Item2;

                            var result16 = ViewModelProjection.ProjectCalcFormulaProperty(context, node, calcFormula, syntaxView);

                            result = result16;

                            break;
                        }
                    case Property.Tags.FieldListProperty:
                        {
                            // Of the first payload item only the identifier's Name is passed,
                            // along with the second item.
                            var result17 = ViewModelProjection.ProjectFieldListProperty(context, node, ((Property.FieldListProperty)tagged).Item.Item1.Name, ((Property.FieldListProperty)tagged).Item.Item2, syntaxView);

                            result = result17;

                            break;
                        }
                    case Property.Tags.PageFieldReferenceProperty:
                        {
                            // Same shape as the field list case: the first item's Name and the
                            // second item.
                            var result18 = ViewModelProjection.ProjectPageFieldReferenceProperty(context, node, ((Property.PageFieldReferenceProperty)tagged).Item.Item1.Name, ((Property.PageFieldReferenceProperty)tagged).Item.Item2, syntaxView);

                            result = result18;

                            break;
                        }
                    case Property.Tags.EnumLiteralsProperty:
                        {
                            var result19 = ViewModelProjection.ProjectEnumLiteralsProperty(context, node, syntaxView);

                            result = result19;

                            break;
                        }
                    case Property.Tags.InterfaceImplementationsProperty:
                        {
                            var result20 = ViewModelProjection.ProjectInterfaceImplementationsProperty(context, node, syntaxView);

                            result = result20;

                            break;
                        }
                    case Property.Tags.CommaSeparatedObjectsProperty:
                        {
                            var result21 = ViewModelProjection.ProjectCommaSeparatedObjectsProperty(context, node, syntaxView);

                            result = result21;

                            break;
                        }
                    // Kinds the library added to the property union: a literal goes through the
                    // literal projection, a table relation shows its relation as written.
                    case Property.Tags.LiteralOrEnumLiteralProperty:
                        // Literal-or-enum-literal properties go through the plain literal
                        // projection with no payload unpacked.
                        result = ViewModelProjection.ProjectLiteralProperty(context, node, syntaxView);
                        break;
                    case Property.Tags.TableRelationProperty:
                        // The third payload item is turned into display text by SourceValue and
                        // then shown as an ordinary value row.
                        result = ViewModelProjection.ValueProperty(context, node, ViewModelProjection.SourceValue(context, node, ((Property.TableRelationProperty)tagged).Item.Item3), syntaxView);
                        break;
                    // Empty, sequence, expression and trigger properties and any unknown tag share this fallback, so an unhandled
                    // property kind shows as a message row instead of throwing.
                    case 0:
                    case 1:
                    case 12:
                    case Property.Tags.TriggerProperty:
                    default:
                        {
                            var identifier = ((AbstractDeclarationIndexNode<NodePath>)node).Identifier;

                            var text = "Unexpected property - please contact Vallavan with feedback!";

                            PropertyIndexNode<NodePath> fallBackNode;

                            var identifier2 = ((AbstractDeclarationIndexNode<NodePath>)node).Identifier;

                            // Builds a string property holding the message, with the node
                            // identifier's position as its single position.
                            var stringProperty = Property.NewStringProperty(new ValueTuple<Identifier, string, ImmutableArray<Vallavan.Syntax.Position>>(identifier, text, ImmutableArray.Create<Vallavan.Syntax.Position>(identifier2.Position)));

                            // The message row is shown like a string property of the original node;
                            // the link registered below uses the original node.
                            fallBackNode = node;

                            // The row's value is the message text read back from the string
                            // property just built.
                            result = ViewModelProjection.ValueProperty(context, fallBackNode, ((Property.StringProperty)stringProperty).Item.Item2, syntaxView);

                            break;
                        }
                }

                // Only the Active syntax view registers a link; for any other view the result is
                // returned with no Link set here.
                if (syntaxView.Equals(SyntaxView.Active, LanguagePrimitives.GenericEqualityComparer))
                {
                    // The property link uses the node identifier and ValueNone for the second
                    // identifier.
                    var link = context.Globalize(Link.NewPropertyLink(((AbstractDeclarationIndexNode<NodePath>)node).Identifier, FSharpValueOption<Identifier>.ValueNone));

                    context.Host.RegisterLink(link, result);

                    result.Link = new DeclarationLinkViewModel(context, link);
                }

                return result;
            }
        }

        /// <summary>
        /// Function that strips leading and trailing white space from a string; a null input throws
        /// NullReferenceException.
        /// </summary>
        [Serializable]
        internal sealed class TrimString : FSharpFunc<string, string>
        {
            [DebuggerNonUserCode]
            internal TrimString()
            {
            }

            public override string Invoke(string x) => x.Trim();

            /// <summary>
            /// Stateless, so a single shared instance is enough.
            /// </summary>
            internal static readonly TrimString Instance = new TrimString();
        }

        [Serializable]
        internal sealed partial class IntegerValueCell : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            /// <summary>
            /// Integer captured when the cell is created.
            /// </summary>
            public int value;

            [DebuggerNonUserCode]
            internal IntegerValueCell(int value)
            {
                this.value = value;
            }
        }

        [Serializable]
        internal sealed partial class BooleanValueCell : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            /// <summary>
            /// Boolean captured when the cell is created.
            /// </summary>
            public bool value;

            [DebuggerNonUserCode]
            internal BooleanValueCell(bool value)
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Cell renderer for one already built code line.
        /// </summary>
        [Serializable]
        internal sealed class CodeLineCell : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            public CodeViewModels.CodeLine line;

            [DebuggerNonUserCode]
            internal CodeLineCell(CodeViewModels.CodeLine line)
            {
                this.line = line;
            }

            /// <summary>
            /// Delegates to the line's own CreateUI; the context argument is not used.
            /// </summary>
            public override UIElement Invoke(ProjectionContextViewModel context) => line.CreateUI();
        }

        [Serializable]
        internal sealed partial class ObjectReferenceProjection : FSharpFunc<ProjectionContextViewModel, UIElement>
        {
            /// <summary>
            /// Source position captured for this object reference cell.
            /// </summary>
            public Vallavan.Syntax.Position position;

            public ObjectReference oref;

            public DeclarationReference declRef;

            public DeclarationReferenceViewModel model;

            /// <summary>
            /// F# option: null here means no source link was given.
            /// </summary>
            public FSharpOption<Link> sourceLink;
        }
    }
}

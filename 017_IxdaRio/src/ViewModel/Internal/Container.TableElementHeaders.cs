/*
 * Supplies the F# function objects that the field, field group, field group modification, key,
 * annotation and page control view models use to build WPF header text blocks, display strings and
 * command handlers. The linked header functions create a TextBlock and add one Run per identifier,
 * with separator runs between them. Each such run goes to DeclarationReferenceExtensions.iaj
 * together with the resolved identifier, a globalized Link and the LeftClickToNavigate option from
 * the view model's context. Commands come as pairs: a CanRun object reports the command status,
 * checking graph availability first for flow features, and a Run object opens either the flows
 * window or the usages window. Objects without state are shared through a static Instance field,
 * while those bound to a view model keep it in a public @this field that has to be assigned before
 * Invoke is called.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Graph;
using Vallavan.License;
using IxdaRio;
using IxdaRio.ViewModel;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxdaRio.ViewModel.Internal
{
    static partial class Container
    {
        /// <summary>
        /// Stateless function object; the single shared instance in Instance is reused instead of
        /// allocating one per call.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStringValue : FSharpFunc<Vallavan.Syntax.Expression, string>
        {
            internal ExpressionStringValue() {}
            public override string Invoke(Vallavan.Syntax.Expression arg)
            {
                return arg.EvaluatesToString();
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.ExpressionStringValue Instance = new IxdaRio.ViewModel.Internal.Container.ExpressionStringValue();
        }
        /// <summary>
        /// Has the same body as ExpressionStringValue, turning an expression into its evaluated
        /// string, and keeps its own shared Instance.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStringValue2 : FSharpFunc<Vallavan.Syntax.Expression, string>
        {
            internal ExpressionStringValue2() {}
            public override string Invoke(Vallavan.Syntax.Expression arg)
            {
                return arg.EvaluatesToString();
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.ExpressionStringValue2 Instance = new IxdaRio.ViewModel.Internal.Container.ExpressionStringValue2();
        }
        /// <summary>
        /// Builds the UI element for an annotation view model, choosing the builder by whether the
        /// annotation has an event subscriber.
        /// </summary>
        [Serializable]
        internal sealed class AnnotationElement : FSharpFunc<Unit, UIElement>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.AnnotationViewModel @this;
            public override UIElement Invoke(Unit unitVar0)
            {
                // A non-null result from TryGetEventSubscriber sends the view model to gws, and
                // any other result sends it to gwr; both receive null as their second argument.
                if (Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetEventSubscriber(this.@this.annotation) != null)
                {
                    return Container.gws(this.@this, null);
                }
                else
                {
                    return Container.gwr(this.@this, null);
                }
            }
        }
        /// <summary>
        /// Decides whether a field command may run, giving a condition failure message that names
        /// the first check to fail.
        /// </summary>
        [Serializable]
        internal sealed class CanRunFieldFeature : FSharpFunc<FSharpOption<object>, CommandArgumentStatus>
        {
            public FieldViewModel @this;
            public PrismFeature feature;
            public override CommandArgumentStatus Invoke(FSharpOption<object> _arg129)
            {
                // The graph service option is read once and reused by all three checks below.
                FSharpOption<ICodeGraphService> graphServiceOption = this.@this.context.fgd.GraphService;
                // This None test has to come first: the later branches read
                // graphServiceOption.Value, and F# represents None as null, so reading Value on it
                // would throw.
                if (this.feature.IsFindFlows && FSharpOption<ICodeGraphService>.get_IsNone(graphServiceOption))
                {
                    return CommandArgumentStatus.NewConditionFailure("graph unavailable");
                }
                else
                {
                    // With a graph present, a syntax translation error for the object the field is
                    // defined in disables the command; the name resolution check below runs only
                    // when this check finds no error.
                    if (this.feature.IsFindFlows && global::IxdaRio.ViewModel.Internal.Container.graphSyntaxTranslationError(graphServiceOption.Value, this.@this.context.fgd.SymbolIndex, this.@this.context.DefinedInObject) is not null)
                    {
                        return CommandArgumentStatus.NewConditionFailure("graph syntax translation error");
                    }
                    else
                    {
                        if (this.feature.IsFindFlows && global::IxdaRio.ViewModel.Internal.Container.graphNameResolutionTranslationError(graphServiceOption.Value, this.@this.context.fgd.SymbolIndex, this.@this.context.DefinedInObject) is not null)
                        {
                            return CommandArgumentStatus.NewConditionFailure("graph name resolution translation error");
                        }
                        else
                        {
                            // Features that are not flow searches reach this branch without any
                            // graph check, so they are enabled even when no graph service exists.
                            return CommandArgumentStatus.Enabled;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Predicate that accepts every qualified object reference; its argument is ignored.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAnyFieldObject : FSharpFunc<QualifiedObjectReference, bool>
        {
            internal AcceptAnyFieldObject() {}
            public override bool Invoke(QualifiedObjectReference _arg130)
            {
                return true;
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldObject Instance = new IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldObject();
        }
        /// <summary>
        /// Link predicate that accepts every link; RunFieldFeature passes it as the usages search
        /// filter, so no link is excluded from the results.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAnyFieldLink : FSharpFunc<Link, bool>
        {
            internal AcceptAnyFieldLink() {}
            public override bool Invoke(Link _arg131)
            {
                return true;
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldLink Instance = new IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldLink();
        }
        /// <summary>
        /// Runs a field command, opening either the flows window or the usages window for the
        /// field's declaration.
        /// </summary>
        [Serializable]
        internal sealed class RunFieldFeature : FSharpFunc<FSharpOption<object>, Unit>
        {
            public FieldViewModel @this;
            public PrismFeature feature;
            public override Unit Invoke(FSharpOption<object> _arg132)
            {
                if (this.feature.IsFindFlows)
                {
                    // The flow search is built from the field's declaration reference and the
                    // feature's flows direction, and both are read through .Value, so a flow
                    // feature is expected to carry a direction.
                    this.@this.context.fgd.FlowsWindow(new FlowSearchOptions(((ObjectElementViewModel)(this.@this)).DeclarationReference.Value, this.feature.TryFindFlowsDirection.Value));
                }
                else
                {
                    // Any other feature opens the usages window for this single declaration, with
                    // SearchObjectFilter.All, both value options left as ValueNone and a link
                    // filter that accepts everything.
                    this.@this.context.fgd.UsagesWindow(new DeclarationReferenceSearchOptions(Vallavan.Semantics.DeclarationSearch.NewSingle(((ObjectElementViewModel)(this.@this)).DeclarationReference.Value), FSharpValueOption<int>.ValueNone, Vallavan.Semantics.SearchObjectFilter.All, FSharpValueOption<bool>.ValueNone, IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldLink.Instance));
                }
                // A C# class yields F# unit by returning null.
                return null;
            }
        }
        /// <summary>
        /// Builds the header for a field modification: one run holding the field's name, prepared
        /// through iaj.
        /// </summary>
        [Serializable]
        internal sealed class FieldModificationHeaderFunc : FSharpFunc<Unit, TextBlock>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.FieldModificationViewModel @this;
            public override TextBlock Invoke(Unit unitVar0)
            {
                TextBlock resultTextBlock;
                Run propNameRun;
                resultTextBlock = new TextBlock();
                // The run shows the identifier's raw Name, while the group headers format
                // identifiers through a SyntaxExtensions call.
                propNameRun = new Run(this.@this.fieldIdentifier.Name);
                // iaj receives the identifier resolved against the symbol index, the run, a
                // globalized field modification link for this field, null, and the
                // LeftClickToNavigate setting from the context options.
                IxdaRio.DeclarationReferenceExtensions.iaj(this.@this.context.fgi.Resolve(this.@this.fieldIdentifier, this.@this.context.fgd.SymbolIndex), this.@this.context.fgd, propNameRun, FSharpOption<Link>.Some(this.@this.context.Globalize(Link.NewFieldModificationLink(this.@this.fieldIdentifier))), null, FSharpOption<bool>.Some(this.@this.context.fgo.LeftClickToNavigate));
                resultTextBlock.Inlines.Add((Inline)propNameRun);
                return resultTextBlock;
            }
        }
        [Serializable]
        internal sealed class FieldGroupFieldName : FSharpFunc<Identifier, string>
        {
            internal FieldGroupFieldName() {}
            public override string Invoke(Identifier fld)
            {
                return fld.Name;
            }
            /// <summary>
            /// Shared by FieldGroupDisplayText, so each display text call reuses one mapper object.
            /// </summary>
            internal static readonly IxdaRio.ViewModel.Internal.Container.FieldGroupFieldName Instance = new IxdaRio.ViewModel.Internal.Container.FieldGroupFieldName();
        }
        /// <summary>
        /// Builds the plain text form of a field group: its field names joined by commas, then the
        /// group name in parentheses.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupDisplayText : FSharpFunc<Unit, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FieldGroupViewModel @this;
            public override string Invoke(Unit unitVar)
            {
                IEnumerable<string> propNameEnumerable;
                FSharpList<Identifier> fields;
                fields = this.@this.node.Fields;
                // SeqModule.Map is lazy; String.Join below enumerates the mapped names once.
                propNameEnumerable = SeqModule.Map<Identifier, string>(IxdaRio.ViewModel.Internal.Container.FieldGroupFieldName.Instance, fields);
                // Example: fields Street and City in group Address give "Street, City (Address)";
                // an empty field list gives " (Address)".
                return String.Join(", ", propNameEnumerable) + " (" + this.@this.groupIdentifier.Name + ")";
            }
        }
        /// <summary>
        /// Header holding only the group's name, with no link attached, unlike
        /// FieldGroupHeaderFunc, which links each field.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupNameHeaderFunc : FSharpFunc<Unit, TextBlock>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.FieldGroupViewModel @this;
            public override TextBlock Invoke(Unit unitVar0)
            {
                TextBlock textBlock;
                Run propNameRun;
                textBlock = new TextBlock();
                // The text comes from the SyntaxExtensions helper applied to groupIdentifier, the
                // same helper the other group headers use for identifiers.
                propNameRun = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(this.@this.groupIdentifier));
                textBlock.Inlines.Add((Inline) propNameRun);
                return textBlock;
            }
        }
        /// <summary>
        /// Builds the field group header: every field as a linked run, each preceded by a separator
        /// run and a space.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupHeaderFunc : FSharpFunc<Unit, TextBlock>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.FieldGroupViewModel @this;
            /// <summary>
            /// Passed to the UIHelper separator calls, which build the separator runs for this
            /// style.
            /// </summary>
            public CodeStyle codeStyle;
            public override TextBlock Invoke(Unit unitVar0)
            {
                TextBlock resultTextBlock;
                bool firstTimeShowSemiColon;
                FSharpList<Identifier> fields;
                resultTextBlock = new TextBlock();
                // Flag that gives only the first field the semicolon separator; every later field
                // gets a comma separator.
                firstTimeShowSemiColon = true;
                fields = this.@this.node.Fields;
                {
                    FSharpList<Identifier> remaining;
                    remaining = fields;
                    // Walks the F# list by hand: the empty list is the node whose TailOrNull is
                    // null, so the loop stops there after visiting each element once.
                    for(;;)
                    {
                        FSharpList<Identifier> tail;
                        tail = remaining.TailOrNull;
                        if (tail == null)
                        {
                            break;
                        }
                        {
                            Identifier nextField;
                            nextField = remaining.HeadOrDefault;
                            {
                                Run separatorRun;
                                // Example: for fields A and B the inlines become semicolon run,
                                // space, A, comma run, space, B; an empty list leaves the text
                                // block empty.
                                if (firstTimeShowSemiColon)
                                {
                                    firstTimeShowSemiColon = false;
                                    separatorRun = IxdaRio.ViewModel.UIHelper.SemiColonSeparator(this.codeStyle);
                                    resultTextBlock.Inlines.Add((Inline) separatorRun);
                                }
                                else
                                {
                                    separatorRun = IxdaRio.ViewModel.UIHelper.CommaSeparator(this.codeStyle);
                                    resultTextBlock.Inlines.Add((Inline) separatorRun);
                                }
                                resultTextBlock.Inlines.Add(" ");
                                // The separatorRun variable is reused for the field's name run,
                                // because the separator itself has already been added.
                                separatorRun = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(nextField));
                                // Each field is resolved on its own, but all field runs are given
                                // the same globalized field group link for the whole group.
                                IxdaRio.DeclarationReferenceExtensions.iaj(this.@this.context.fgi.Resolve(nextField, this.@this.context.fgd.SymbolIndex), this.@this.context.fgd, separatorRun, FSharpOption<Link>.Some(this.@this.context.Globalize(Link.NewFieldGroupLink(this.@this.groupIdentifier))), null, FSharpOption<bool>.Some(this.@this.context.fgo.LeftClickToNavigate));
                                resultTextBlock.Inlines.Add((Inline) separatorRun);
                            }
                        }
                        remaining = tail;
                    }
                }
                return resultTextBlock;
            }
        }
        /// <summary>
        /// Unlike the field and key versions, this checks only that a graph service exists for flow
        /// features; no translation error checks run here.
        /// </summary>
        [Serializable]
        internal sealed class CanRunFieldGroupFeature : FSharpFunc<FSharpOption<object>, CommandArgumentStatus>
        {
            public FieldGroupViewModel @this;
            public PrismFeature feature;
            public override CommandArgumentStatus Invoke(FSharpOption<object> _arg133)
            {
                FSharpOption<ICodeGraphService> graphServiceOption = this.@this.context.fgd.GraphService;
                if (this.feature.IsFindFlows && FSharpOption<ICodeGraphService>.get_IsNone(graphServiceOption))
                {
                    return CommandArgumentStatus.NewConditionFailure("graph unavailable");
                }
                else
                {
                    // Features that are not flow searches, and flow searches with a graph present,
                    // are enabled.
                    return CommandArgumentStatus.Enabled;
                }
            }
        }
        /// <summary>
        /// Accepts every qualified object reference; its argument is ignored.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAnyFieldGroupObject : FSharpFunc<QualifiedObjectReference, bool>
        {
            internal AcceptAnyFieldGroupObject() {}
            public override bool Invoke(QualifiedObjectReference _arg134)
            {
                return true;
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldGroupObject Instance = new IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldGroupObject();
        }
        /// <summary>
        /// Accepts every link; RunFieldGroupFeature passes it as the usages search filter.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAnyFieldGroupLink : FSharpFunc<Link, bool>
        {
            internal AcceptAnyFieldGroupLink() {}
            public override bool Invoke(Link _arg135)
            {
                return true;
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldGroupLink Instance = new IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldGroupLink();
        }
        /// <summary>
        /// Same dispatch as RunFieldFeature, using the group's declaration reference and
        /// AcceptAnyFieldGroupLink as the link filter.
        /// </summary>
        [Serializable]
        internal sealed class RunFieldGroupFeature : FSharpFunc<FSharpOption<object>, Unit>
        {
            public FieldGroupViewModel @this;
            public PrismFeature feature;
            public override Unit Invoke(FSharpOption<object> _arg136)
            {
                if (this.feature.IsFindFlows)
                {
                    this.@this.context.fgd.FlowsWindow(new FlowSearchOptions(((ObjectElementViewModel)(this.@this)).DeclarationReference.Value, this.feature.TryFindFlowsDirection.Value));
                }
                else
                {
                    this.@this.context.fgd.UsagesWindow(new DeclarationReferenceSearchOptions(Vallavan.Semantics.DeclarationSearch.NewSingle(((ObjectElementViewModel)(this.@this)).DeclarationReference.Value), FSharpValueOption<int>.ValueNone, Vallavan.Semantics.SearchObjectFilter.All, FSharpValueOption<bool>.ValueNone, IxdaRio.ViewModel.Internal.Container.AcceptAnyFieldGroupLink.Instance));
                }
                return null;
            }
        }
        /// <summary>
        /// Builds the header for a field group modification: the linked group name, followed by the
        /// fields being added.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupModificationHeaderFunc : FSharpFunc<Unit, TextBlock>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IxdaRio.ViewModel.FieldGroupModificationViewModel @this;
            public CodeStyle codeStyle;
            public override TextBlock Invoke(Unit unitVar0)
            {
                TextBlock textBlock;
                Run propNameRun;
                bool firstTimeShowSemiColon;
                FSharpList<Identifier> fieldIds;
                textBlock = new TextBlock();
                // Field group linking
                propNameRun = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(this.@this.fieldGroupIdentifier));
                // The group name run links to the field group itself, while the field runs below
                // link to the group modification.
                IxdaRio.DeclarationReferenceExtensions.iaj(this.@this.context.fgi.Resolve(this.@this.fieldGroupIdentifier, this.@this.context.fgd.SymbolIndex), this.@this.context.fgd, propNameRun, FSharpOption<Link>.Some(this.@this.context.Globalize(Link.NewFieldGroupLink(this.@this.fieldGroupIdentifier))), null, FSharpOption<bool>.Some(this.@this.context.fgo.LeftClickToNavigate));
                textBlock.Inlines.Add((Inline) propNameRun);
                // Only the first added field gets the semicolon separator; the rest get comma
                // separators.
                firstTimeShowSemiColon = true;
                fieldIds = this.@this.fieldsToAddIds;
                {
                    FSharpList<Identifier> remaining;
                    remaining = fieldIds;
                    // Uses the same empty-list test as FieldGroupHeaderFunc; with no fields to
                    // add, the result holds only the group name run.
                    for(;;)
                    {
                        FSharpList<Identifier> tail;
                        tail = remaining.TailOrNull;
                        if (tail == null)
                        {
                            break;
                        }
                        {
                            Identifier nextFieldId;
                            nextFieldId = remaining.HeadOrDefault;
                            {
                                Run separatorRun;
                                if (firstTimeShowSemiColon)
                                {
                                    firstTimeShowSemiColon = false;
                                    separatorRun = IxdaRio.ViewModel.UIHelper.SemiColonSeparator(this.codeStyle);
                                    textBlock.Inlines.Add((Inline) separatorRun);
                                }
                                else
                                {
                                    separatorRun = IxdaRio.ViewModel.UIHelper.CommaSeparator(this.codeStyle);
                                    textBlock.Inlines.Add((Inline) separatorRun);
                                }
                                textBlock.Inlines.Add(" ");
                                Run nextField;
                                nextField = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(nextFieldId));
                                // Every added field run is resolved separately but shares the
                                // field group modification link built from the group identifier.
                                IxdaRio.DeclarationReferenceExtensions.iaj(this.@this.context.fgi.Resolve(nextFieldId, this.@this.context.fgd.SymbolIndex), this.@this.context.fgd, nextField, FSharpOption<Link>.Some(this.@this.context.Globalize(Link.NewFieldGroupModificationLink(this.@this.fieldGroupIdentifier))), null, FSharpOption<bool>.Some(this.@this.context.fgo.LeftClickToNavigate));
                                textBlock.Inlines.Add((Inline) nextField);
                            }
                        }
                        remaining = tail;
                    }
                }
                return textBlock;
            }
        }
        /// <summary>
        /// Pairs a key field identifier with a new Run of its name.
        /// </summary>
        [Serializable]
        internal sealed class KeyFieldRun : FSharpFunc<Identifier, Tuple<Identifier, Run>>
        {
            internal KeyFieldRun() {}
            public override Tuple<Identifier, Run> Invoke(Identifier fid)
            {
                // A fresh Run is created on every call, because a WPF inline can belong to only
                // one parent, so each KeyFieldsElement invocation needs its own runs.
                return new Tuple<Identifier, Run>(fid, new Run(fid.Name));
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.KeyFieldRun Instance = new IxdaRio.ViewModel.Internal.Container.KeyFieldRun();
        }
        /// <summary>
        /// Builds the key's field list as linked runs, with a comma separator between neighbouring
        /// fields.
        /// </summary>
        [Serializable]
        internal sealed class KeyFieldsElement : FSharpFunc<Unit, UIElement>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public KeyViewModel @this;
            public CodeStyle codeStyle;
            public override UIElement Invoke(Unit unitVar0)
            {
                TextBlock keyFieldsTextBlock;
                FSharpList<Tuple<Identifier, Run>> fieldRunPairs;
                int i;
                keyFieldsTextBlock = new TextBlock();
                // Mapping first pairs each field with its own run, so the loop can resolve the
                // identifier and prepare the run that belongs to it.
                fieldRunPairs = ListModule.Map<Identifier, Tuple<Identifier, Run>>(IxdaRio.ViewModel.Internal.Container.KeyFieldRun.Instance, this.@this.fields);
                // Position counter used to recognize the last field, which gets no trailing
                // separator.
                i = 0;
                {
                    FSharpList<Tuple<Identifier, Run>> remaining;
                    remaining = fieldRunPairs;
                    for(;;)
                    {
                        FSharpList<Tuple<Identifier, Run>> tail;
                        tail = remaining.TailOrNull;
                        if (tail == null)
                        {
                            break;
                        }
                        {
                            Tuple<Identifier, Run> nextFieldRunPair;
                            nextFieldRunPair = remaining.HeadOrDefault;
                            {
                                int index;
                                index = i;
                                {
                                    Run nextFieldRun;
                                    // Each field run is resolved from its own identifier but
                                    // linked to the key as a whole through a globalized key link.
                                    IxdaRio.DeclarationReferenceExtensions.iaj(this.@this.context.fgi.Resolve(nextFieldRunPair.Item1, this.@this.context.fgd.SymbolIndex), this.@this.context.fgd, nextFieldRunPair.Item2, FSharpOption<Link>.Some(this.@this.context.Globalize(Link.NewKeyLink(this.@this.keyIdentifier))), null, FSharpOption<bool>.Some(this.@this.context.fgo.LeftClickToNavigate));
                                    nextFieldRun = nextFieldRunPair.Item2;
                                    keyFieldsTextBlock.Inlines.Add((Inline) nextFieldRun);
                                    // Example: with three fields, indexes 0 and 1 satisfy index <
                                    // 2 and get a comma after them, and index 2 does not; a single
                                    // field gets none.
                                    if (index < this.@this.fields.Length - 1)
                                    {
                                        nextFieldRun = UIHelper.CommaSeparator(this.codeStyle);
                                        keyFieldsTextBlock.Inlines.Add((Inline) nextFieldRun);
                                    }
                                    i = i + 1;
                                }
                            }
                        }
                        remaining = tail;
                    }
                }
                return keyFieldsTextBlock;
            }
        }
        [Serializable]
        internal sealed class KeyFieldName : FSharpFunc<Identifier, string>
        {
            internal KeyFieldName() {}
            public override string Invoke(Identifier fld)
            {
                return fld.Name;
            }
            /// <summary>
            /// Shared by KeyDisplayText, so each display text call reuses one mapper object.
            /// </summary>
            internal static readonly IxdaRio.ViewModel.Internal.Container.KeyFieldName Instance = new IxdaRio.ViewModel.Internal.Container.KeyFieldName();
        }
        /// <summary>
        /// Builds the plain text form of a key: its field names joined by commas, then the key name
        /// in parentheses.
        /// </summary>
        [Serializable]
        internal sealed class KeyDisplayText : FSharpFunc<Unit, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public KeyViewModel @this;
            public override string Invoke(Unit unitVar)
            {
                IEnumerable<string> propNameEnumerable;
                FSharpList<Identifier> fields;
                fields = this.@this.fields;
                propNameEnumerable = SeqModule.Map<Identifier, string>(IxdaRio.ViewModel.Internal.Container.KeyFieldName.Instance, fields);
                // Example: fields Id and Code in key PK give "Id, Code (PK)"; a key with no fields
                // gives " (PK)".
                return String.Join(", ", propNameEnumerable) + " (" + this.@this.keyIdentifier.Name + ")";
            }
        }
        /// <summary>
        /// Tests a key field's name against the outline search evaluator given at construction, so
        /// one evaluator is reused for every field tested.
        /// </summary>
        [Serializable]
        internal sealed class KeyFieldMatchesSearch : FSharpFunc<Identifier, bool>
        {
            public OutlineSearchExpressionEvaluator searchExpression;
            internal KeyFieldMatchesSearch(IxdaRio.OutlineSearchExpressionEvaluator searchExpression) : base()
            {
                this.searchExpression = searchExpression;
            }
            public override bool Invoke(Identifier fieldId)
            {
                return this.searchExpression.Matches(fieldId.Name);
            }
        }
        /// <summary>
        /// Runs the same three checks, in the same order, as CanRunFieldFeature, but for a key view
        /// model.
        /// </summary>
        [Serializable]
        internal sealed class CanRunKeyFeature : FSharpFunc<FSharpOption<object>, CommandArgumentStatus>
        {
            public KeyViewModel @this;
            public PrismFeature feature;
            public override CommandArgumentStatus Invoke(FSharpOption<object> _arg137)
            {
                FSharpOption<ICodeGraphService> graphServiceOption = this.@this.context.fgd.GraphService;
                // Tested before the translation checks, because those read
                // graphServiceOption.Value.
                if (this.feature.IsFindFlows && FSharpOption<ICodeGraphService>.get_IsNone(graphServiceOption))
                {
                    return CommandArgumentStatus.NewConditionFailure("graph unavailable");
                }
                else
                {
                    if (this.feature.IsFindFlows && global::IxdaRio.ViewModel.Internal.Container.graphSyntaxTranslationError(graphServiceOption.Value, this.@this.context.fgd.SymbolIndex, this.@this.context.DefinedInObject) is not null)
                    {
                        return CommandArgumentStatus.NewConditionFailure("graph syntax translation error");
                    }
                    else
                    {
                        if (this.feature.IsFindFlows && global::IxdaRio.ViewModel.Internal.Container.graphNameResolutionTranslationError(graphServiceOption.Value, this.@this.context.fgd.SymbolIndex, this.@this.context.DefinedInObject) is not null)
                        {
                            return CommandArgumentStatus.NewConditionFailure("graph name resolution translation error");
                        }
                        else
                        {
                            return CommandArgumentStatus.Enabled;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Accepts every qualified object reference; its argument is ignored.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAnyKeyObject : FSharpFunc<QualifiedObjectReference, bool>
        {
            internal AcceptAnyKeyObject() {}
            public override bool Invoke(QualifiedObjectReference _arg138)
            {
                return true;
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.AcceptAnyKeyObject Instance = new IxdaRio.ViewModel.Internal.Container.AcceptAnyKeyObject();
        }
        /// <summary>
        /// Accepts every link; RunKeyFeature passes it as the usages search filter.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAnyKeyLink : FSharpFunc<Link, bool>
        {
            internal AcceptAnyKeyLink() {}
            public override bool Invoke(Link _arg139)
            {
                return true;
            }
            internal static readonly IxdaRio.ViewModel.Internal.Container.AcceptAnyKeyLink Instance = new IxdaRio.ViewModel.Internal.Container.AcceptAnyKeyLink();
        }
        /// <summary>
        /// Opens the flows window or the usages window for the key's declaration, as
        /// RunFieldFeature does for fields.
        /// </summary>
        [Serializable]
        internal sealed class RunKeyFeature : FSharpFunc<FSharpOption<object>, Unit>
        {
            public KeyViewModel @this;
            public PrismFeature feature;
            public override Unit Invoke(FSharpOption<object> _arg140)
            {
                DeclarationReference declRef;
                // The declaration reference is read before the branch, so it has to be present for
                // both the flow search and the usages search.
                declRef = ((ObjectElementViewModel)(this.@this)).DeclarationReference.Value;
                if (this.feature.IsFindFlows)
                {
                    this.@this.context.fgd.FlowsWindow(new FlowSearchOptions(declRef, this.feature.TryFindFlowsDirection.Value));
                }
                else
                {
                    this.@this.context.fgd.UsagesWindow(new DeclarationReferenceSearchOptions(Vallavan.Semantics.DeclarationSearch.NewSingle(declRef), FSharpValueOption<int>.ValueNone, Vallavan.Semantics.SearchObjectFilter.All, FSharpValueOption<bool>.ValueNone, IxdaRio.ViewModel.Internal.Container.AcceptAnyKeyLink.Instance));
                }
                return null;
            }
        }
        [Serializable]
        internal sealed partial class PageControlNameHeaderFunc : FSharpFunc<Unit, TextBlock>
        {
            /// <summary>
            /// Hidden from debugger variable views; Invoke reads the control's Name from this view
            /// model.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PageControlViewModel @this;
            public FSharpRef<IxdaRio.ViewModel.PageControlViewModel> this0;

            /// <summary>The control's header: its display name.</summary>
            public override TextBlock Invoke(Unit unitVar0)
            {
                TextBlock row = new TextBlock();
                row.Inlines.Add(new System.Windows.Documents.Run(@this.Name));
                return row;
            }
        }
    }
}

/*
 * Function objects and lazy sequences that back commands, enable checks, filters and display
 * pieces for object-reference, usage and procedure view models. Most classes hold the view model
 * they serve in a public @this field, set by whoever builds them, and read that model's context,
 * references or usage only when invoked. Commands come as a status function returning Enabled or a
 * ConditionFailure with a reason, plus an action that calls into the workspace or the symbol
 * index. Two sequence classes keep their position in pc: one wraps a string in quote marks when it
 * contains a space, the other yields labels for the usage types set on a usage. Filters that hold
 * no state expose a single shared Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    internal static partial class Container
    {
        /// <summary>
        /// Ignores its argument and asks the view model's context to select the module whose Id
        /// comes from the view model's moduleDefinition.
        /// </summary>
        [Serializable]
        internal sealed class SelectModuleAction : FSharpFunc<object, Unit>
        {
            /// <summary>
            /// Must be assigned before Invoke runs, because Invoke dereferences it with no null
            /// check.
            /// </summary>
            public ObjectReferenceViewModel @this;

            public override Unit Invoke(object argument)
            {
                this.@this.context.SelectModule(this.@this.moduleDefinition.Id);
                // Unit is represented as null, so returning null is how this action reports
                // completion.
                return null;
            }
        }

        /// <summary>
        /// Enable check for exploring table relations. The module is tested first, so a reference
        /// with no module reports "unknown module" even when it is not a table either.
        /// </summary>
        [Serializable]
        internal sealed class ExploreTableRelationsStatus<TArg> : FSharpFunc<TArg, CommandArgumentStatus>
        {
            public ObjectReferenceViewModel @this;

            public override CommandArgumentStatus Invoke(TArg argument)
            {
                QualifiableObjectReference qualifiableObjectRef = this.@this.qualifiableObjectRef;
                FSharpValueOption<Guid> module = qualifiableObjectRef.Module;
                // Tag 1 is the ValueSome case of FSharpValueOption, so any reference whose module
                // is ValueNone fails here.
                if (module.Tag != 1)
                {
                    return
                        CommandArgumentStatus.NewConditionFailure(
                            "unknown module");
                }

                // Only objects of type Table pass. Pages, codeunits and other types get "object is
                // not a table".
                if (this.@this.qualifiableObjectRef.Object.Type !=
                    ObjectType.Table)
                {
                    return
                        CommandArgumentStatus.NewConditionFailure(
                            "object is not a table");
                }

                return CommandArgumentStatus.Enabled;
            }
        }

        /// <summary>
        /// Builds a fully qualified reference from the partly qualified one and hands it to the
        /// workspace to explore table relations.
        /// </summary>
        [Serializable]
        internal sealed class ExploreTableRelationsAction<TArg> : FSharpFunc<TArg, Unit>
        {
            public ObjectReferenceViewModel @this;

            public override Unit Invoke(TArg argument)
            {
                IAppWorkspace context = this.@this.context;
                QualifiableObjectReference qualifiableObjectRef = this.@this.qualifiableObjectRef;
                // Reading module.Value needs the ValueSome case, the same condition
                // ExploreTableRelationsStatus tests before reporting Enabled.
                FSharpValueOption<Guid> module = qualifiableObjectRef.Module;
                context.ExploreTableRelations(
                    new QualifiedObjectReference(
                        module.Value,
                        qualifiableObjectRef.Object));
                return null;
            }
        }

        /// <summary>
        /// Chooses a navigation target from the command argument: a linkable's link, a link itself,
        /// or else the view model's own reference.
        /// </summary>
        [Serializable]
        internal sealed class NavigateAction : FSharpFunc<object, Unit>
        {
            public ObjectReferenceViewModel @this;

            public override Unit Invoke(object arg)
            {
                // A linkable whose Link is null does not match here and drops to the later tests.
                if (arg is DeclarationLinkableViewModel linkable && linkable.Link != null)
                {
                    Container.gwn(this.@this, linkable.Link.GetLink());
                }
                else if (arg is DeclarationLinkViewModel link)
                {
                    Container.gwn(this.@this, link.GetLink());
                }
                else
                {
                    // Any other argument, null included, dereferences the referenced object with
                    // ReloadPolicy.Load.
                    this.@this.Dereference(ReloadPolicy.Load, null);
                }

                return null;
            }
        }

        /// <summary>
        /// Ignores its argument and opens the save dialog for the object's syntax tree through the
        /// view model's Context.
        /// </summary>
        [Serializable]
        internal sealed class SaveObjectAstAction<TArg> : FSharpFunc<TArg, Unit>
        {
            public ObjectReferenceViewModel @this;

            public override Unit Invoke(TArg argument)
            {
                this.@this.Context.SaveObjectAstDialog();
                return null;
            }
        }

        [Serializable]
        internal sealed partial class QuotedTextSequence : GeneratedSequenceBase<TextContent>
        {
            /// <summary>
            /// The source of the quote marks and the caller of quote for both the opening and the
            /// closing mark.
            /// </summary>
            public ObjectReferenceViewModel @this;

            public string str;

            /// <summary>
            /// Step counter: 0 start, 1 text next, 2 closing mark next, 3 after closing mark, 4
            /// finished.
            /// </summary>
            public int pc;

            public TextContent current;

            /// <summary>
            /// Returns 1 after placing the next item in current, and 0 when done. For "Sales Line"
            /// it yields “, a Run of "Sales Line", then ”. For "Item" it yields only the Run. The
            /// next parameter is never assigned.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<TextContent> next)
            {
                if (pc == 0)
                {
                    // The same space test is repeated at step 2, so the opening and closing marks
                    // are always emitted together or not at all.
                    if (str.Contains(" "))
                    {
                        pc = 1;
                        current = this.@this.quote("“");
                        return 1;
                    }

                    // With no space the opening mark is skipped and the same call falls through to
                    // emit the text at once.
                    pc = 1;
                }

                if (pc == 1)
                {
                    pc = 2;
                    current = TextContent.NewInline(new Run(str));
                    return 1;
                }

                if (pc == 2)
                {
                    if (str.Contains(" "))
                    {
                        pc = 3;
                        current = this.@this.quote("”");
                        return 1;
                    }
                }

                // Reached after the closing mark, after text with no space, or when already
                // finished. Any further calls keep returning 0.
                pc = 4;
                current = null;
                return 0;
            }

            /// <summary>
            /// Moves straight to the finished state so a closed enumerator produces nothing more.
            /// </summary>
            public override void Close()
            {
                pc = 4;
            }

            public override bool CheckClose => false;

            public override TextContent LastGenerated => current;

            /// <summary>
            /// Each new enumeration gets its own instance starting at step 0 with no current item.
            /// Enumerating again therefore restarts instead of sharing this instance's progress.
            /// </summary>
            public override IEnumerator<TextContent> GetFreshEnumerator()
            {
                return new QuotedTextSequence(this.@this, str, 0, null);
            }
        }

        /// <summary>
        /// Runs when the text search changes. It reapplies the search filter to the usage list,
        /// refreshes it, recounts it and raises change notifications for the count properties.
        /// </summary>
        [Serializable]
        internal sealed class TextSearchChangedHandler : FSharpFunc<TextSearchViewModel, Unit>
        {
            public ObjectUsageListViewModel @this;

            public FSharpRef<ObjectUsageListViewModel> selfReference;

            public override Unit Invoke(TextSearchViewModel textSearch)
            {
                // The predicate comes from the view model's textSearch field, not from the
                // handler's argument. The filter must be set before Refresh so the refresh uses
                // the new predicate.
                this.@this.itemsView.Filter = this.@this.textSearch.FilterPredicate;
                this.@this.itemsView.Refresh();
                // recount the final view
                this.@this.viewCount = this.@this.getViewCount();
                // ViewCount, HiddenViewCount and ResultNamePlurality are raised together because
                // all three are read after viewCount changes. The notification goes through
                // selfReference.contents, not @this.
                LanguagePrimitives.IntrinsicFunctions.CheckThis<ObjectUsageListViewModel>(this.selfReference.contents)
                    .OnPropertiesChanged(new string[] { "ViewCount", "HiddenViewCount", "ResultNamePlurality" });
                return null;
            }
        }

        /// <summary>
        /// Maps dependency types for display: implicit, derived and transitive dependences all show
        /// as DirectDependence. For example, TransitiveDependence becomes DirectDependence, while
        /// Extension is returned unchanged.
        /// </summary>
        [Serializable]
        internal sealed class DependencyTypeDisplayFilter : FSharpFunc<ObjectDependencyType, ObjectDependencyType>
        {
            internal DependencyTypeDisplayFilter()
            {
            }

            public override ObjectDependencyType Invoke(ObjectDependencyType item)
            {
                switch (item)
                {
                    case ObjectDependencyType.ImplicitDependence:
                    case ObjectDependencyType.DerivedDependence:
                    case ObjectDependencyType.TransitiveDependence:
                        return ObjectDependencyType.DirectDependence;
                    default:
                        return item;
                }
            }

            /// <summary>
            /// Holds no state, so one shared instance serves all callers.
            /// </summary>
            internal static readonly DependencyTypeDisplayFilter Instance = new DependencyTypeDisplayFilter();
        }

        /// <summary>
        /// Adds one bulleted line per usage-type label to the shared StringBuilder, so calling it
        /// once per label builds a list in call order.
        /// </summary>
        [Serializable]
        internal sealed class AppendUsageTypeAction : FSharpFunc<string, Unit>
        {
            public ObjectUsageViewModel @this;

            public StringBuilder sb;

            public override Unit Invoke(string str)
            {
                sb.AppendLine("· " + str);
                return null;
            }
        }

        [Serializable]
        internal sealed partial class UsageTypeLabels : GeneratedSequenceBase<string>
        {
            /// <summary>
            /// Order of this table fixes the order of the yielded labels. Types missing from the
            /// table are never shown.
            /// </summary>
            private static readonly (ObjectDependencyType Type, string Label)[] labels =
            {
                (ObjectDependencyType.Extension, "Extension"),
                (ObjectDependencyType.Customization, "Customization"),
                (ObjectDependencyType.Implementation, "Implementation"),
                (ObjectDependencyType.DirectDependenceOfObjectProperty, "Object Property"),
                (ObjectDependencyType.DirectDependenceOfSourceTableProperty, "Source Table Property"),
                (ObjectDependencyType.DirectDependenceOfInterfaceImplementationProperty, "Interface Implementation Property"),
                (ObjectDependencyType.DirectDependenceOfPageCustomizationProperty, "Page Customization Property"),
                (ObjectDependencyType.DirectDependenceOfTableRelation, "Table Relation"),
                (ObjectDependencyType.DirectDependenceOfCalcFormula, "Calc Formula"),
                (ObjectDependencyType.DirectDependenceOfVariable, "Variable"),
                (ObjectDependencyType.DirectDependenceOfParameter, "Parameter"),
                (ObjectDependencyType.DirectDependenceOfReturnType, "Return Type"),
                (ObjectDependencyType.DirectDependenceOfReportDataItem, "Report Data Item"),
                (ObjectDependencyType.DirectDependenceOfQueryDataItem, "Query Data Item"),
                (ObjectDependencyType.DirectDependenceOfXmlPortTableElement, "XmlPort Table Element"),
                (ObjectDependencyType.DirectDependenceOfPagePart, "Page Part"),
                (ObjectDependencyType.UsedControlAddIn, "Control AddIn"),
                (ObjectDependencyType.NameUsedInCode, "Object Name in Code"),
                (ObjectDependencyType.NumberUsedInCode, "Object Id in Code"),
                (ObjectDependencyType.NumberUsedInPermission, "Permission"),
                (ObjectDependencyType.EventSubscriber, "Event Subscription"),
                (ObjectDependencyType.OnBeforeInsert, "OnBeforeInsert"),
                (ObjectDependencyType.OnBeforeModify, "OnBeforeModify"),
                (ObjectDependencyType.OnBeforeDelete, "OnBeforeDelete"),
                (ObjectDependencyType.OnBeforeRename, "OnBeforeRename"),
                (ObjectDependencyType.OnBeforeValidate, "OnBeforeValidate"),
                (ObjectDependencyType.OnAfterInsert, "OnAfterInsert"),
                (ObjectDependencyType.OnAfterModify, "OnAfterModify"),
                (ObjectDependencyType.OnAfterDelete, "OnAfterDelete"),
                (ObjectDependencyType.OnAfterRename, "OnAfterRename"),
                (ObjectDependencyType.OnAfterValidate, "OnAfterValidate"),
            };

            public ObjectUsageViewModel @this;

            /// <summary>
            /// Index of the next table entry to test. labels.Length + 1 marks the enumeration as
            /// finished.
            /// </summary>
            public int pc;

            public string current;

            /// <summary>
            /// Skips entries whose type is not among the usage's UsageTypes and yields the first
            /// one that is. For a usage holding Variable and EventSubscriber this yields
            /// "Variable", then "Event Subscription", then ends. Returns 1 per label and 0 at the
            /// end.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<string> next)
            {
                while (pc < labels.Length)
                {
                    var entry = labels[pc];
                    // Advancing before the test means the next call resumes after the entry just
                    // yielded, not on it.
                    pc++;
                    // UsageTypes is read again on every step, so each test sees the usage's value
                    // at that moment.
                    var usageTypes = this.@this.usage.UsageTypes;
                    if (usageTypes.Item(entry.Type))
                    {
                        current = entry.Label;
                        return 1;
                    }
                }

                // Any pc past labels.Length keeps the loop from running, so later calls return 0.
                pc = labels.Length + 1;
                current = null;
                return 0;
            }

            public override void Close()
            {
                this.pc = labels.Length + 1;
            }

            public override bool CheckClose => false;

            public override string LastGenerated => this.current;

            /// <summary>
            /// Each enumeration starts again at the first table entry with no current label.
            /// </summary>
            public override IEnumerator<string> GetFreshEnumerator()
            {
                return new UsageTypeLabels(this.@this, 0, null);
            }
        }

        [Serializable]
        internal sealed partial class UnqualifiedEquivalenceFilter : FSharpFunc<QualifiedObjectReference, bool>
        {
            public ObjectUsedByViewModel @this;

            /// <summary>
            /// Keeps a qualified reference when the symbol index finds it unqualified-equivalent to
            /// the graph node object for the usage's reference. The argument's module is wrapped in
            /// ValueSome, so the comparison always sees a reference that carries a module.
            /// </summary>
            public override bool Invoke(QualifiedObjectReference qoref)
            {
                ProjectionContextViewModel context = this.@this.context;
                return WorkspaceSymbolIndexComparisonExtensions.AreUnqualifiedEquivalent(
                    context.fgd.SymbolIndex, Container.GraphNodeObject(context.fgd.SymbolIndex, this.@this.usage.Reference), new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qoref.Module), qoref.Object));
            }
        }

        /// <summary>
        /// Link filter that never rejects anything, so the used-by search keeps every link.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAllUsedByLinks : FSharpFunc<SemanticAnalysis.Link, bool>
        {
            internal AcceptAllUsedByLinks()
            {
            }

            public override bool Invoke(SemanticAnalysis.Link link)
            {
                return true;
            }

            internal static readonly AcceptAllUsedByLinks Instance = new AcceptAllUsedByLinks();
        }

        /// <summary>
        /// Opens a search window for the target reference. For a find-flows feature it opens the
        /// flows window. Otherwise it opens the usages window limited to objects matching the
        /// usage's reference.
        /// </summary>
        [Serializable]
        internal sealed class OpenUsedByWindowAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public ObjectUsedByViewModel @this;

            public PrismFeature feature;

            public override Unit Invoke(FSharpOption<object> argument)
            {
                var declaration =
                    SemanticAnalysis.DeclarationReference.NewObjectReference(this.@this.targetRef);
                if (feature.IsFindFlows)
                {
                    // TryFindFlowsDirection.Value is read only on this branch, where IsFindFlows
                    // holds.
                    this.@this.context.fgd.FlowsWindow(
                        new FlowSearchOptions(declaration, feature.TryFindFlowsDirection.Value));
                    return null;
                }

                // The ValueNone arguments leave those search options unset. The object filter
                // keeps only candidates that pass UnqualifiedEquivalenceFilter.
                this.@this.context.fgd.UsagesWindow(
                    new DeclarationReferenceSearchOptions(
                        global::Vallavan.Semantics.DeclarationSearch.NewSingle(declaration),
                        FSharpValueOption<int>.ValueNone,
                        Container.UsageObjectFilter(this.@this.context.fgd.SymbolIndex, this.@this.usage.Reference, new UnqualifiedEquivalenceFilter(this.@this)),
                        FSharpValueOption<bool>.ValueNone,
                        AcceptAllUsedByLinks.Instance));
                return null;
            }
        }

        /// <summary>
        /// Enables the using command only when the usage's reference resolves to exactly one object
        /// node. Zero or several matches both report "ambiguous object".
        /// </summary>
        [Serializable]
        internal sealed class UsingCommandStatus : FSharpFunc<FSharpOption<object>, CommandArgumentStatus>
        {
            public ObjectUsingViewModel @this;

            public override CommandArgumentStatus Invoke(FSharpOption<object> argument)
            {
                ProjectionContextViewModel context = this.@this.context;
                if (!context.fgd.SymbolIndex.ContainsExactlyOneObjectNode(Container.GraphNodeReference(context.fgd.SymbolIndex, this.@this.usage.Reference)))
                {
                    return CommandArgumentStatus.NewConditionFailure("ambiguous object");
                }

                return CommandArgumentStatus.Enabled;
            }
        }

        [Serializable]
        internal sealed partial class EquivalentTargetFilter : FSharpFunc<QualifiedObjectReference, bool>
        {
            public ObjectUsingViewModel @this;

            /// <summary>
            /// Keeps a candidate when the symbol index treats it as equivalent to the view model's
            /// targetRef.
            /// </summary>
            public override bool Invoke(QualifiedObjectReference x)
            {
                ProjectionContextViewModel context = this.@this.context;
                return context.fgd.SymbolIndex.AreEquivalent(x, this.@this.targetRef);
            }
        }

        /// <summary>
        /// Link filter that returns true for every link, so the using search drops nothing at the
        /// link level.
        /// </summary>
        [Serializable]
        internal sealed class AcceptAllUsingLinks : FSharpFunc<SemanticAnalysis.Link, bool>
        {
            internal AcceptAllUsingLinks()
            {
            }

            public override bool Invoke(SemanticAnalysis.Link link)
            {
                return true;
            }

            internal static readonly AcceptAllUsingLinks Instance = new AcceptAllUsingLinks();
        }

        /// <summary>
        /// Resolves the usage's reference to a single qualified declaration and opens the usages
        /// window for it. The search is limited to targets equivalent to targetRef.
        /// </summary>
        [Serializable]
        internal sealed class OpenUsingUsagesAction : FSharpFunc<FSharpOption<object>, Unit>
        {
            public ObjectUsingViewModel @this;

            public override Unit Invoke(FSharpOption<object> argument)
            {
                ProjectionContextViewModel context = this.@this.context;
                WorkspaceSymbolIndex symbolIndex = context.fgd.SymbolIndex;
                QualifiableObjectReference reference = Container.GraphNodeReference(symbolIndex, this.@this.usage.Reference);
                // Seq.exactlyOne throws unless FindQualified returns exactly one match, so this
                // needs an unambiguous reference.
                var declaration =
                    SemanticAnalysis.DeclarationReference.NewObjectReference(
                        SeqModule.ExactlyOne<QualifiedObjectReference>(symbolIndex.FindQualified(reference)));
                // Target candidates are every qualified form of the target's object, narrowed by
                // EquivalentTargetFilter to those equivalent to targetRef.
                this.@this.context.fgd.UsagesWindow(
                    new DeclarationReferenceSearchOptions(
                        global::Vallavan.Semantics.DeclarationSearch.NewSingle(declaration),
                        FSharpValueOption<int>.ValueNone,
                        Container.TargetObjectFilter(symbolIndex, symbolIndex.FindQualified(this.@this.targetRef.Object).Where(new EquivalentTargetFilter(this.@this).Invoke)),
                        FSharpValueOption<bool>.ValueNone,
                        AcceptAllUsingLinks.Instance));
                return null;
            }
        }

        /// <summary>
        /// Builds a small text marker for a procedure's scope: (L) for local, (I) for internal, (P)
        /// for protected, each with a matching tooltip.
        /// </summary>
        [Serializable]
        internal sealed class VisibilityIndicator : FSharpFunc<Unit, UIElement>
        {
            public ProcedureViewModel @this;

            public override UIElement Invoke(Unit unit)
            {
                var text = new System.Windows.Controls.TextBlock();
                // The minimum width keeps the marker column at least 30 units wide even when the
                // block is left empty.
                text.MinWidth = 30.0;
                // Scopes are tested in this order. A scope that is none of the three yields an
                // empty TextBlock with no tooltip.
                if (this.@this.scope.IsLocal)
                {
                    text.Inlines.Add("(L)");
                    text.ToolTip = "Local";
                }
                else if (this.@this.scope.IsInternal)
                {
                    text.Inlines.Add("(I)");
                    text.ToolTip = "Internal";
                }
                else if (this.@this.scope.IsProtected)
                {
                    text.Inlines.Add("(P)");
                    text.ToolTip = "Protected";
                }

                return text;
            }
        }

        /// <summary>
        /// Predicate that keeps only annotations marked as event publishers.
        /// </summary>
        internal static class EventPublisherFilter
        {
            internal static bool Invoke(AnnotationViewModel anno)
            {
                return anno.IsEventPublisher;
            }
        }
    }
}

/*
 * Extends a NodePath by one step for a page or property syntax node, or returns it unchanged. Each
 * nested class is a two-argument F# closure holding only the NodePathContextBuilderOptions passed
 * to its constructor. Its Invoke takes a syntax node and the current path, and returns either a
 * new NodePath case wrapping that node over the old path, or the old path itself. Flags on the
 * options decide some of these cases: eph for properties, epk for table relations and conditions,
 * and epj for control areas, action areas, views and some controls and actions. Control, action
 * and view changes add a step on every call. Each Invoke ends the same way: if the optional epm
 * callback is present, it receives the result whenever the result is a different object from the
 * path it is compared with.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using ObjectReference = Vallavan.Syntax.ObjectReference;
using PageActionArea = Vallavan.Syntax.PageActionArea;
using PageControlArea = Vallavan.Syntax.PageControlArea;
using Position = Vallavan.Syntax.Position;
using Property = Vallavan.Syntax.Property;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        internal sealed partial class PropertyNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.Property, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Builds the context for a property in two stages: an optional root step, then a step
            /// chosen by the property's tag on top of it. For example, a tag-12 property under path
            /// P gives ExpressionPropertyStep(p, P) with eph clear. With eph set and P not tagged
            /// 20, it gives ExpressionPropertyStep(p, RootPropertyStep(p, P)), so the property
            /// appears twice in the chain.
            /// </summary>
            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.Property p, SemanticAnalysis.NodePath nodePath)
            {
                NodePath value;
                // Stage one: with eph set, the property is wrapped in a root property step unless
                // the incoming path has tag 20 or the property has tag 0. In both of those cases
                // the path passes through untouched. With eph clear, this stage never adds
                // anything.
                if (options.eph)
                {
                    if (nodePath.Tag == 20)
                    {
                        value = (nodePath);
                    }
                    else if (p.Tag == 0)
                    {
                        value = (nodePath);
                    }
                    else
                    {
                        value = (NodePath.NewRootPropertyStep(new SemanticAnalysis.Step<Vallavan.Syntax.Property>(p, nodePath)));
                    }
                }
                else
                {
                    value = (nodePath);
                }
                // val is the base for every step built in the switch below. It is also what the
                // callback check compares against, so a root step added in stage one is not
                // reported by itself when stage two passes val straight through.
                NodePath val = value;
                NodePath newContext;
                switch (p.Tag)
                {
                    // Tags 0 and 1 add no second step, so the result is exactly what stage one
                    // produced (either nodePath or the root step).
                    case 0:
                    case 1:
                        newContext = val;
                        break;
                    // Tags 12, 17, 20, 16, 15 and 19 each wrap the whole property over val in
                    // their own NodePath case; only the case constructor differs between them.
                    case 12:
                        newContext = NodePath.NewExpressionPropertyStep(new SemanticAnalysis.Step<Vallavan.Syntax.Property>(p, val));
                        break;
                    case 17:
                        newContext = NodePath.NewLinkPropertyStep(new SemanticAnalysis.Step<Vallavan.Syntax.Property>(p, val));
                        break;
                    case 18:
                        {
                            // The cast relies on tag 18 being CalcFormulaProperty. The formula is
                            // taken from the second item of the property's tuple and stored
                            // alongside the property, so the resulting step carries both.
                            Property.CalcFormulaProperty castExpr = (Property.CalcFormulaProperty)p;
                            ValueTuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.CalcFormula, ImmutableArray<Position>> item = castExpr.Item;
                            Vallavan.Syntax.CalcFormula item2 = item.Item2;
                            CalcFormulaPropertyStep value2 = new SemanticAnalysis.CalcFormulaPropertyStep(p, item2);
                            newContext = NodePath.NewCalcFormulaPropertyStep(new SemanticAnalysis.Step<SemanticAnalysis.CalcFormulaPropertyStep>(value2, val));
                            break;
                        }
                    case 20:
                        newContext = NodePath.NewPageFieldReferencePropertyStep(new SemanticAnalysis.Step<Vallavan.Syntax.Property>(p, val));
                        break;
                    case 16:
                        newContext = NodePath.NewOrderByPropertyStep(new SemanticAnalysis.Step<Vallavan.Syntax.Property>(p, val));
                        break;
                    case 15:
                        newContext = NodePath.NewViewPropertyStep(new SemanticAnalysis.Step<Vallavan.Syntax.Property>(p, val));
                        break;
                    case 24:
                        {
                            // For tag 24 the step holds the Trigger carried by the property rather
                            // than the property itself, and the case built is TriggerStep instead
                            // of a property step.
                            Property.TriggerProperty castExpr2 = (Property.TriggerProperty)p;
                            Vallavan.Syntax.Trigger item3 = castExpr2.Item;
                            SemanticAnalysis.Step<Vallavan.Syntax.Trigger> value3 = new SemanticAnalysis.Step<Vallavan.Syntax.Trigger>(item3, val);
                            newContext = NodePath.NewTriggerStep(value3);
                            break;
                        }
                    case 19:
                        newContext = NodePath.NewFieldListPropertyStep(new SemanticAnalysis.Step<Vallavan.Syntax.Property>(p, val));
                        break;
                    case 13:
                        {
                            // The property's name is the first item of its tuple. Only a property
                            // named InitValue, compared ordinally and ignoring case, can become an
                            // enum literal step; "initvalue" matches as well.
                            Property.LiteralOrEnumLiteralProperty castExpr3 = (Property.LiteralOrEnumLiteralProperty)p;
                            ValueTuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Expression, Position, ImmutableArray<Position>> item4 = castExpr3.Item;
                            Vallavan.Syntax.Identifier item5 = item4.Item1;
                            if (string.Equals(item5.Name, "InitValue", StringComparison.OrdinalIgnoreCase))
                            {
                                // F# represents None as null, so a null option means no field was
                                // found for val. The fourth tuple item is the field's
                                // TypeDefinition, and tag 57 is the case cast to TypeEnum below.
                                FSharpOption<Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition>> tryFindField = val.TryFindField;
                                if (tryFindField != null && tryFindField.Value.Item4.Tag == 57)
                                {
                                    // The enum literal step pairs the property with the enum's
                                    // Reference, which is the first item of the TypeEnum case.
                                    Vallavan.Syntax.TypeDefinition.TypeEnum castExpr4 = (Vallavan.Syntax.TypeDefinition.TypeEnum)tryFindField.Value.Item4;
                                    Vallavan.Syntax.Reference item7 = castExpr4.Item1;
                                    EnumLiteralPropertyStep value5 = new SemanticAnalysis.EnumLiteralPropertyStep(p, item7);
                                    newContext = NodePath.NewEnumLiteralPropertyStep(new SemanticAnalysis.Step<SemanticAnalysis.EnumLiteralPropertyStep>(value5, val));
                                }
                                else
                                {
                                    // An InitValue whose field is missing, or whose field type is
                                    // not tagged 57, falls back to the same egd call used for
                                    // other properties, passing null as the last argument.
                                    newContext = NodePathContextBuilder.egd(options, p, val, null);
                                }
                            }
                            else
                            {
                                newContext = NodePathContextBuilder.egd(options, p, val, null);
                            }
                            break;
                        }
                    // Every tag not handled above goes to egd with the options, the property and
                    // val. Tag 13 has its own fallbacks inside its block.
                    default:
                        newContext = NodePathContextBuilder.egd(options, p, val, null);
                        break;
                }
                NodePath caseValue = newContext;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                // epm is an F# option holding a callback; null stands for None, and then nothing
                // is notified.
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    // Reporting only results that differ by reference from val means a tag-0 or
                    // tag-1 pass-through is never reported. A new case object from the switch, or
                    // any different object returned by egd, is passed to the callback.
                    if (!ReferenceEquals(val, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a TableRelationStep for a table relation when epk is set, and
        /// otherwise returns the incoming path as is.
        /// </summary>
        [System.Serializable]
        internal sealed class TableRelationNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.TableRelation, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; Invoke reads epk and epm from them on every call, and
            /// no other state is kept between calls.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            /// <summary>
            /// Stores the options only; building a step happens later, through Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TableRelationNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            /// <summary>
            /// With epk set, a table relation tr under path P yields TableRelationStep(tr, P). With
            /// epk clear it yields P itself, which the callback check below then skips.
            /// </summary>
            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.TableRelation tr, SemanticAnalysis.NodePath nodePath)
            {
                NodePath value;
                if (options.epk)
                {
                    value = (NodePath.NewTableRelationStep(new SemanticAnalysis.Step<Vallavan.Syntax.TableRelation>(tr, nodePath)));
                }
                else
                {
                    value = (nodePath);
                }
                NodePath context = value;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    // The comparison is against the incoming path because there is no intermediate
                    // stage here. A pass-through returns the same object and is not reported; a
                    // new step always is.
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a ConditionStep for a condition, gated by the same epk flag as table
        /// relations, so both kinds are switched on or off together.
        /// </summary>
        [System.Serializable]
        internal sealed class ConditionNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.Condition, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; Invoke reads epk and epm from them.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ConditionNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            /// <summary>
            /// With epk set, a condition c under path P becomes ConditionStep(c, P); with it clear,
            /// P is returned unchanged.
            /// </summary>
            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.Condition condition, SemanticAnalysis.NodePath nodePath)
            {
                NodePath value;
                if (options.epk)
                {
                    value = (NodePath.NewConditionStep(new SemanticAnalysis.Step<Vallavan.Syntax.Condition>(condition, nodePath)));
                }
                else
                {
                    value = (nodePath);
                }
                NodePath context = value;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    // Only a new step object differs from nodePath, so the callback runs exactly
                    // when a ConditionStep was created.
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a step for a page control area only when epj is set and the area is a
        /// NamedPageControlArea. Every other area shape passes through even when epj is set.
        /// </summary>
        [System.Serializable]
        internal sealed class ControlAreaNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.PageControlArea, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; Invoke reads epj and epm from them.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ControlAreaNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            /// <summary>
            /// A named area under path P with epj set becomes PageControlAreaStep(name, P). Any
            /// other combination returns P unchanged.
            /// </summary>
            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.PageControlArea pca, SemanticAnalysis.NodePath nodePath)
            {
                NodePath value;
                if (options.epj)
                {
                    if (pca is PageControlArea.NamedPageControlArea)
                    {
                        PageControlArea.NamedPageControlArea castExpr = (PageControlArea.NamedPageControlArea)pca;
                        // The named area carries a tuple of identifier, PageControl and Property.
                        // Only the identifier (Item1) goes into the step; the control and property
                        // are not kept in the path.
                        ValueTuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.PageControl, Vallavan.Syntax.Property> item = castExpr.Item;
                        Vallavan.Syntax.Identifier item2 = item.Item1;
                        value = (NodePath.NewPageControlAreaStep(new SemanticAnalysis.Step<Vallavan.Syntax.Identifier>(item2, nodePath)));
                    }
                    else
                    {
                        value = (nodePath);
                    }
                }
                else
                {
                    value = (nodePath);
                }
                NodePath context = value;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    // A step is reported only when one was created, since a pass-through returns
                    // the same object as nodePath.
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a PageControlStep for a concrete page control. Tags 1, 4 and 5 add a
        /// step whatever epj is set to; every other tag adds one only when epj is set.
        /// </summary>
        [System.Serializable]
        internal sealed class PageControlNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.ConcretePageControl, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; Invoke reads epj and epm from them.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageControlNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            /// <summary>
            /// The step holds the whole control plus an optional ObjectReference. Tags 4 and 5 put
            /// the referenced part or control into that option; every other tag leaves it as null,
            /// which is F#'s None.
            /// </summary>
            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.ConcretePageControl cpc, SemanticAnalysis.NodePath nodePath)
            {
                NodePath value;
                switch (cpc.Tag)
                {
                    case 1:
                        {
                            // Tag 1 always gets a step, but with no referenced object.
                            PageControlStep value2 = new SemanticAnalysis.PageControlStep(cpc, null);
                            value = (NodePath.NewPageControlStep(new SemanticAnalysis.Step<SemanticAnalysis.PageControlStep>(value2, nodePath)));
                            break;
                        }
                    case 4:
                        {
                            // Tag 4 is cast to PagePart, and its Part reference is wrapped in
                            // Some. The step still stores the full control (cpc), not just the
                            // cast value.
                            ConcretePageControl.PagePart castExpr = (ConcretePageControl.PagePart)cpc;
                            ObjectReference part = castExpr.Part;
                            FSharpOption<ObjectReference> partOption = FSharpOption<ObjectReference>.Some(part);
                            var page = cpc;
                            PageControlStep value3 = new SemanticAnalysis.PageControlStep(page, partOption);
                            value = (NodePath.NewPageControlStep(new SemanticAnalysis.Step<SemanticAnalysis.PageControlStep>(value3, nodePath)));
                            break;
                        }
                    case 5:
                        {
                            // Tag 5 is cast to UserControl, and its Control reference is wrapped
                            // in Some, in the same way as a page part.
                            ConcretePageControl.UserControl castExpr2 = (ConcretePageControl.UserControl)cpc;
                            ObjectReference control = castExpr2.Control;
                            FSharpOption<ObjectReference> controlOption = FSharpOption<ObjectReference>.Some(control);
                            var page2 = cpc;
                            PageControlStep value4 = new SemanticAnalysis.PageControlStep(page2, controlOption);
                            value = (NodePath.NewPageControlStep(new SemanticAnalysis.Step<SemanticAnalysis.PageControlStep>(value4, nodePath)));
                            break;
                        }
                    default:
                        // Any other tag adds a step with no referenced object only when epj is
                        // set; otherwise the path is returned unchanged and nothing is reported.
                        if (options.epj)
                        {
                            PageControlStep value5 = new SemanticAnalysis.PageControlStep(cpc, null);
                            value = (NodePath.NewPageControlStep(new SemanticAnalysis.Step<SemanticAnalysis.PageControlStep>(value5, nodePath)));
                        }
                        else
                        {
                            value = (nodePath);
                        }
                        break;
                }
                NodePath context = value;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    // Tags 1, 4 and 5 always create a new case object, so with epm present they
                    // are reported on every call; the default branch is reported only when epj is
                    // set.
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a PageControlChangeStep for every control change, with no option flag
        /// involved.
        /// </summary>
        [System.Serializable]
        internal sealed class ControlChangeNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.ConcreteControlChange, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; only epm is read by Invoke.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ControlChangeNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            /// <summary>
            /// The step pairs the change with a list of identifiers. That list comes from a Move
            /// change's tuple and is empty for every other change kind.
            /// </summary>
            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.ConcreteControlChange ccc, SemanticAnalysis.NodePath nodePath)
            {
                FSharpList<Vallavan.Syntax.Identifier> descendants;
                if (ccc is Vallavan.Syntax.ConcreteControlChange.Move)
                {
                    Vallavan.Syntax.ConcreteControlChange.Move castExpr = (Vallavan.Syntax.ConcreteControlChange.Move)ccc;
                    // A Move carries a tuple of positioning, identifier and identifier list. The
                    // list (Item3) becomes the step's list, so a Move with [a; b] yields a step
                    // holding [a; b].
                    ValueTuple<Vallavan.Syntax.Positioning, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.Identifier>> item = castExpr.Item;
                    descendants = item.Item3;
                }
                else
                {
                    // Non-Move changes get the empty F# list rather than null, so code reading the
                    // step can always walk the list.
                    descendants = FSharpList<Vallavan.Syntax.Identifier>.Empty;
                }
                FSharpList<Vallavan.Syntax.Identifier> list = descendants;
                PageControlChangeStep value = new SemanticAnalysis.PageControlChangeStep(ccc, list);
                // A new union case is built on every call, so the result never equals nodePath by
                // reference. The callback below therefore runs on every call whenever epm is
                // present.
                NodePath value2 = NodePath.NewPageControlChangeStep(new SemanticAnalysis.Step<SemanticAnalysis.PageControlChangeStep>(value, nodePath));
                NodePath context = value2;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a PageActionAreaStep only when epj is set and the area is a
        /// PageActionAreaTriple. Other area shapes pass through unchanged.
        /// </summary>
        [System.Serializable]
        internal sealed class ActionAreaNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.PageActionArea, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; Invoke reads epj and epm from them.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ActionAreaNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.PageActionArea pca, SemanticAnalysis.NodePath nodePath)
            {
                NodePath value;
                if (options.epj)
                {
                    if (pca is PageActionArea.PageActionAreaTriple)
                    {
                        PageActionArea.PageActionAreaTriple castExpr = (PageActionArea.PageActionAreaTriple)pca;
                        // The triple holds identifier, PageAction and Property, and only the
                        // identifier (Item1) is placed in the step.
                        ValueTuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.PageAction, Vallavan.Syntax.Property> item = castExpr.Item;
                        Vallavan.Syntax.Identifier item2 = item.Item1;
                        value = (NodePath.NewPageActionAreaStep(new SemanticAnalysis.Step<Vallavan.Syntax.Identifier>(item2, nodePath)));
                    }
                    else
                    {
                        value = (nodePath);
                    }
                }
                else
                {
                    value = (nodePath);
                }
                NodePath context = value;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    // The callback fires only when a new area step was created.
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a step for a concrete page action. Which step it adds, and whether epj
        /// matters, depends on the action's tag.
        /// </summary>
        [System.Serializable]
        internal sealed class PageActionNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.ConcretePageAction, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; Invoke reads epj and epm from them.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageActionNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            /// <summary>
            /// Tag 0 and tag 5 always add a PageActionStep, and tag 3 and unlisted tags always add
            /// a PageActionRefStep. Tags 1, 2, 4 and 6 add a PageActionStep only when epj is set.
            /// </summary>
            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.ConcretePageAction cpa, SemanticAnalysis.NodePath nodePath)
            {
                NodePath value;
                switch (cpa.Tag)
                {
                    case 0:
                        {
                            // Tag 0 is a RealPageAction, and its Properties are the source for the
                            // referenced object.
                            ConcretePageAction.RealPageAction castExpr = (ConcretePageAction.RealPageAction)cpa;
                            Property properties = castExpr.Properties;
                            // For a real action, the object it runs is looked up from its RunObject
                            // property. The result is None when no object is given.
                            FSharpOption<ObjectReference> controlOption = Vallavan.Syntax.Extensions.SyntaxExtensions.__ned784e8c055d1434de47a3ad(properties, "RunObject");
                            // The step keeps the whole action (cpa) plus the looked-up reference,
                            // in the same way as page controls.
                            var page = cpa;
                            PageActionStep value2 = new SemanticAnalysis.PageActionStep(page, controlOption);
                            value = NodePath.NewPageActionStep(new SemanticAnalysis.Step<SemanticAnalysis.PageActionStep>(value2, nodePath));
                            break;
                        }
                    case 5:
                        {
                            // Tag 5 always gets a PageActionStep, but with no referenced object
                            // (null is None).
                            PageActionStep value3 = new SemanticAnalysis.PageActionStep(cpa, null);
                            value = NodePath.NewPageActionStep(new SemanticAnalysis.Step<SemanticAnalysis.PageActionStep>(value3, nodePath));
                            break;
                        }
                    // Tag 3, and any tag outside the listed cases, is cast to ActionRef, so such
                    // an action must be an ActionRef for the cast to succeed. Its Action
                    // identifier goes into a PageActionRefStep, a different NodePath case from the
                    // PageActionStep used by the other tags.
                    case 3:
                    default:
                        {
                            ConcretePageAction.ActionRef castExpr2 = (ConcretePageAction.ActionRef)cpa;
                            Vallavan.Syntax.Identifier action = castExpr2.Action;
                            PageActionRefStep value4 = new SemanticAnalysis.PageActionRefStep(cpa, action);
                            value = NodePath.NewPageActionRefStep(new SemanticAnalysis.Step<SemanticAnalysis.PageActionRefStep>(value4, nodePath));
                            break;
                        }
                    // Tags 1, 2, 4 and 6 add a PageActionStep with no referenced object only when
                    // epj is set; otherwise the path is returned unchanged.
                    case 1:
                    case 2:
                    case 4:
                    case 6:
                        if (options.epj)
                        {
                            PageActionStep value5 = new SemanticAnalysis.PageActionStep(cpa, null);
                            value = NodePath.NewPageActionStep(new SemanticAnalysis.Step<SemanticAnalysis.PageActionStep>(value5, nodePath));
                        }
                        else
                        {
                            value = (nodePath);
                        }
                        break;
                }
                NodePath context = value;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    // Steps for tags 0, 3, 5 and the default are always new objects, so they are
                    // always reported when epm is present.
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a PageActionChangeStep for every action change, following the same
        /// shape as the control change closure.
        /// </summary>
        [System.Serializable]
        internal sealed class ActionChangeNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.ConcreteActionChange, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; only epm is read by Invoke.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ActionChangeNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.ConcreteActionChange cac, SemanticAnalysis.NodePath nodePath)
            {
                FSharpList<Vallavan.Syntax.Identifier> descendants;
                if (cac is Vallavan.Syntax.ConcreteActionChange.Move)
                {
                    // A Move change's tuple holds positioning, identifier and identifier list.
                    // Item3 becomes the step's list, so a Move over [x] yields [x].
                    Vallavan.Syntax.ConcreteActionChange.Move castExpr = (Vallavan.Syntax.ConcreteActionChange.Move)cac;
                    ValueTuple<Vallavan.Syntax.Positioning, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.Identifier>> item = castExpr.Item;
                    descendants = item.Item3;
                }
                else
                {
                    // Every other action change gets the empty list, never null.
                    descendants = FSharpList<Vallavan.Syntax.Identifier>.Empty;
                }
                FSharpList<Vallavan.Syntax.Identifier> list = descendants;
                PageActionChangeStep value = new SemanticAnalysis.PageActionChangeStep(cac, list);
                // A fresh case is built each time, so with epm present the callback sees every
                // action change step.
                NodePath value2 = NodePath.NewPageActionChangeStep(new SemanticAnalysis.Step<SemanticAnalysis.PageActionChangeStep>(value, nodePath));
                NodePath context = value2;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a PageViewStep for a view entry when epj is set. The entry is a tuple
        /// of identifier, property, optional layout and positions.
        /// </summary>
        [System.Serializable]
        internal sealed class ViewNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; Invoke reads epj and epm from them.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ViewNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            public override SemanticAnalysis.NodePath Invoke(Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>> pv, SemanticAnalysis.NodePath nodePath)
            {
                NodePath value;
                if (options.epj)
                {
                    // Only the view's identifier (Item1) goes into the step; the property, layout
                    // and positions are not carried in the path.
                    Vallavan.Syntax.Identifier item = pv.Item1;
                    value = (NodePath.NewPageViewStep(new SemanticAnalysis.Step<Vallavan.Syntax.Identifier>(item, nodePath)));
                }
                else
                {
                    value = (nodePath);
                }
                NodePath context = value;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    // With epj clear the same path comes back, so nothing is reported.
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        /// <summary>
        /// Closure that adds a PageViewChangeStep for every view change. The step carries the
        /// change, its subject list and the columns produced by viewChangeColumns.
        /// </summary>
        [System.Serializable]
        internal sealed class ViewChangeNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.ConcreteViewChange, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options given at construction; only epm is read by Invoke.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ViewChangeNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }

            public override SemanticAnalysis.NodePath Invoke(Vallavan.Syntax.ConcreteViewChange cvc, SemanticAnalysis.NodePath nodePath)
            {
                FSharpList<Vallavan.Syntax.Identifier> descendants;
                if (cvc is Vallavan.Syntax.ConcreteViewChange.Move)
                {
                    // Unlike control and action changes, a view Move exposes its identifiers
                    // through the subjects field instead of a tuple item.
                    Vallavan.Syntax.ConcreteViewChange.Move castExpr = (Vallavan.Syntax.ConcreteViewChange.Move)cvc;
                    descendants = castExpr.subjects;
                }
                else
                {
                    // Non-Move view changes get the empty list, never null.
                    descendants = FSharpList<Vallavan.Syntax.Identifier>.Empty;
                }
                FSharpList<Vallavan.Syntax.Identifier> list = descendants;
                // Columns are computed for every view change kind, not only Move, and stored
                // beside the subject list.
                var columns = NodePathContextBuilder.viewChangeColumns(cvc);
                PageViewChangeStep value = new SemanticAnalysis.PageViewChangeStep(cvc, list, columns);
                // A new case is created on every call, so with epm present the callback runs every
                // time.
                NodePath value2 = NodePath.NewPageViewChangeStep(new SemanticAnalysis.Step<SemanticAnalysis.PageViewChangeStep>(value, nodePath));
                NodePath context = value2;
                NodePath caseValue = context;
                FSharpOption<FSharpFunc<NodePath, Unit>> sv;
                sv = options.epm;
                if (sv != null)
                {
                    FSharpOption<FSharpFunc<NodePath, Unit>> optional = sv;
                    FSharpFunc<NodePath, Unit> f = optional.Value;
                    if (!ReferenceEquals(nodePath, caseValue))
                    {
                        f.Invoke(caseValue);
                    }
                }
                return (caseValue);
            }
        }
        [System.Serializable]
        internal sealed partial class KeyNodePathStep : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Syntax.Key, SemanticAnalysis.NodePath, SemanticAnalysis.NodePath>
        {
            /// <summary>
            /// Options captured by the key closure's constructor, held in the same way as in the
            /// other step closures.
            /// </summary>
            public NodePathContextBuilder.NodePathContextBuilderOptions options;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal KeyNodePathStep(NodePathContextBuilder.NodePathContextBuilderOptions options)
            {
                this.options = options;
            }
        }
    }
}

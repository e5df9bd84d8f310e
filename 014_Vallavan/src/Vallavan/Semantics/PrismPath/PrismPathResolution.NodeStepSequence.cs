/*
 * Turns one semantic node-path step (subpath) into the PrismPath steps that name it, as a lazily
 * enumerated sequence driven by GenerateNext. The first call matches subpath against the node-path
 * cases, stores the resulting step in current, records in pc which case produced it, and returns 1
 * so the caller reads current. The next call ends the sequence by returning 0. The one exception
 * is a procedure step with an overload index, which first yields a StableOverloadMarker carrying
 * that index. Object steps alone consult qnaming and symbols to choose between an unqualified and
 * a namespace-qualified name; every other case takes its name straight from the matched item.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;
using Vallavan.Syntax.AlPrismPath;

namespace Vallavan.Semantics.PrismPath
{
using PrismPath = Vallavan.Syntax.AlPrismPath.PrismPath;
using PrismPathStep = Vallavan.Syntax.AlPrismPath.PrismPathStep;
using PrismPathStepKind = Vallavan.Syntax.AlPrismPath.PrismPathStepKind;
using PrismPathStepValue = Vallavan.Syntax.AlPrismPath.PrismPathStepValue;
using SynExt = Vallavan.Syntax.Extensions.SyntaxExtensions;
    public static partial class PrismPathResolution
    {
        internal sealed partial class NodeStepPathSteps : GeneratedSequenceBase<PrismPathStep>
        {
            /// <summary>
            /// Follows the GeneratedSequenceBase contract: returning 1 means current holds the next
            /// element, and returning 0 means the sequence has ended. No case returns 2, so the ref
            /// parameter next is never assigned here. The pc values 1 to 49 record which case
            /// yielded last, and 50 marks the finished state.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<PrismPathStep> next)
            {
                // pc is 4 only right after a procedure step has been yielded, so this branch is
                // the second call for a procedure. When overloadIndex is null, control skips past
                // the switch to the end, and the procedure yields just its name step.
                if (pc == 4)
                {
                    // A procedure step is followed by its stable overload marker
                    if (overloadIndex != null)
                    {
                        // Moving to 5 sends the following call to the end, because 5 fails both
                        // tests above, so the marker appears at most once.
                        pc = 5;
                        // Example: for a procedure whose overload index is 2, the sequence yields
                        // the Procedure step with its name on the first call, then
                        // StableOverloadMarker with index 2 on the second, then ends on the third.
                        current = new PrismPathStep(PrismPathStepKind.StableOverloadMarker, PrismPathStepValue.NewIndex(overloadIndex.Value));
                        return 1;
                    }
                }
                else if (pc < 1 || pc > 50)
                {
                    // Reached on the first call, while pc is still below 1; every value this code
                    // assigns stays within 1 to 50. A subpath that matches none of the cases
                    // leaves the switch without yielding, so the sequence ends empty.
                    switch (subpath)
                    {
                        case SemanticAnalysis.NodePath.ObjectStep objectStep:
                        {
                            var objectItem = objectStep.item.value;
                            string name;
                            // Any qnaming case other than tag 0 forces the unqualified form, even
                            // when the object does have a namespace.
                            if (qnaming.Tag != 0)
                            {
                                name = PrismPathNameParser.DotQuoteUnqualifiedName(ObjectNameValue(objectItem));
                            }
                            else
                            {
                                // The namespace is looked up for the path's object symbol through
                                // symbols, not read from the object item itself.
                                FSharpOption<QualifiedName> ns = symbols.TryNamespace(nodePath.ObjectSymbol);
                                if (ns == null)
                                {
                                    // With no namespace found, the name falls back to the same
                                    // unqualified form used in the branch above.
                                    name = PrismPathNameParser.DotQuoteUnqualifiedName(ObjectNameValue(objectItem));
                                }
                                else
                                {
                                    // The identifier is built here rather than taken from source,
                                    // so it gets an all-zero position. It is appended after the
                                    // namespace identifiers. Example: namespace identifiers A and
                                    // B with object name Customer give a qualified name of three
                                    // identifiers, A, B and Customer, before DotQuoteQualifiedName
                                    // renders it.
                                    var identifier = new Identifier(ObjectNameValue(objectItem), new Position(0, 0, 0, 0));
                                    name = PrismPathNameParser.DotQuoteQualifiedName(new QualifiedName(ns.Value.Identifiers.Add(identifier)));
                                }
                            }
                            pc = 1;
                            // The step kind is the object type cast numerically to
                            // PrismPathStepKind, so this relies on both enums keeping matching
                            // values for every object type.
                            current = new PrismPathStep((PrismPathStepKind)SynExt.GetObjectType(objectItem), PrismPathStepValue.NewName(name));
                            return 1;
                        }
                        // Each remaining case sets its own pc value. Apart from 4, any such value
                        // sends the next call straight to the end, so these cases yield exactly
                        // one step, built by nameStep from a kind and a name.
                        case SemanticAnalysis.NodePath.VariableStep variableStep:
                            pc = 2;
                            current = nameStep(PrismPathStepKind.Variable, variableStep.item.value.Variable.Identifier.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.ParameterStep parameterStep:
                            pc = 3;
                            current = nameStep(PrismPathStepKind.Parameter, parameterStep.item.value.Parameter.Identifier.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.ProcedureStep procedureStep:
                            pc = 4;
                            // Procedure names are read through SynExt.get_Name instead of an
                            // Identifier member. Setting pc to 4 arms the overload marker check at
                            // the top of GenerateNext.
                            current = nameStep(PrismPathStepKind.Procedure, SynExt.get_Name(procedureStep.item.value).Name);
                            return 1;
                        case SemanticAnalysis.NodePath.EventStep eventStep:
                            pc = 6;
                            current = nameStep(PrismPathStepKind.Event, eventStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.TriggerStep triggerStep:
                            pc = 7;
                            current = nameStep(PrismPathStepKind.Trigger, triggerStep.item.value.Identifier.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.FieldStep fieldStep:
                            pc = 8;
                            // The field item is a tuple, and its third element supplies the name.
                            current = nameStep(PrismPathStepKind.Field, fieldStep.item.value.Item3.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.FieldModificationStep fieldModificationStep:
                            pc = 9;
                            current = nameStep(PrismPathStepKind.FieldModification, fieldModificationStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.KeyStep keyStep:
                            pc = 10;
                            current = nameStep(PrismPathStepKind.Key, keyStep.item.value.Identifier.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.FieldGroupStep fieldGroupStep:
                            pc = 11;
                            current = nameStep(PrismPathStepKind.FieldGroup, fieldGroupStep.item.value.Identifier.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.FieldGroupModificationStep fieldGroupModificationStep:
                            pc = 12;
                            // Field group modifications use the same FieldModification kind as
                            // field modifications, so the step kind alone does not tell them
                            // apart.
                            current = nameStep(PrismPathStepKind.FieldModification, fieldGroupModificationStep.item.value.Identifier.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.LinkPropertyStep linkPropertyStep:
                            // Seven property-like cases delegate to YieldProperty, so they produce
                            // the same kind of Property step and share pc 13.
                            return YieldProperty(linkPropertyStep.item.value);
                        case SemanticAnalysis.NodePath.ExpressionPropertyStep expressionPropertyStep:
                            return YieldProperty(expressionPropertyStep.item.value);
                        case SemanticAnalysis.NodePath.PageFieldReferencePropertyStep pageFieldReferencePropertyStep:
                            return YieldProperty(pageFieldReferencePropertyStep.item.value);
                        case SemanticAnalysis.NodePath.OrderByPropertyStep orderByPropertyStep:
                            return YieldProperty(orderByPropertyStep.item.value);
                        case SemanticAnalysis.NodePath.ViewPropertyStep viewPropertyStep:
                            return YieldProperty(viewPropertyStep.item.value);
                        case SemanticAnalysis.NodePath.FieldListPropertyStep fieldListPropertyStep:
                            return YieldProperty(fieldListPropertyStep.item.value);
                        case SemanticAnalysis.NodePath.PropertyStep propertyStep:
                            return YieldProperty(propertyStep.item.value);
                        // CalcFormula and enum-literal steps wrap a property, so the identifier is
                        // read from their Property member. They still yield Property kind steps,
                        // only under their own pc values.
                        case SemanticAnalysis.NodePath.CalcFormulaPropertyStep calcFormulaPropertyStep:
                            pc = 14;
                            current = nameStep(PrismPathStepKind.Property, SynExt.GetIdentifier(calcFormulaPropertyStep.item.value.Property).Name);
                            return 1;
                        case SemanticAnalysis.NodePath.EnumLiteralPropertyStep enumLiteralPropertyStep:
                            pc = 15;
                            current = nameStep(PrismPathStepKind.Property, SynExt.GetIdentifier(enumLiteralPropertyStep.item.value.Property).Name);
                            return 1;
                        case SemanticAnalysis.NodePath.RequestPageStep requestPageStep:
                            pc = 16;
                            // The request page step is named by its keyword, because it is read
                            // from Keyword rather than an identifier.
                            current = nameStep(PrismPathStepKind.RequestPage, requestPageStep.item.value.Keyword.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.ReportDataItemStep reportDataItemStep:
                            pc = 17;
                            // Report and query data items both map to the DataItem kind, and the
                            // two are reached through differently named members.
                            current = nameStep(PrismPathStepKind.DataItem, reportDataItemStep.item.value.DataItem.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.ReportColumnStep reportColumnStep:
                            pc = 18;
                            current = nameStep(PrismPathStepKind.Column, reportColumnStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.ReportLayoutStep reportLayoutStep:
                            pc = 19;
                            current = nameStep(PrismPathStepKind.Layout, reportLayoutStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.ReportLabelStep reportLabelStep:
                            pc = 20;
                            current = nameStep(PrismPathStepKind.Label, reportLabelStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.ReportAddColumnsStep reportAddColumnsStep:
                            pc = 21;
                            // Added report columns produce the same Column kind as declared report
                            // and query columns.
                            current = nameStep(PrismPathStepKind.Column, reportAddColumnsStep.item.value.Identifier.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.ReportAddDataItemsStep reportAddDataItemsStep:
                        {
                            var addDataItems = reportAddDataItemsStep.item.value;
                            pc = 22;
                            // The kind records where the data items are added: ToAddStepKind maps
                            // the positioning value to one of the add kinds, and the name comes
                            // from the data items themselves.
                            current = nameStep(PrismPathStepKindTypeExtensions.ToAddStepKind(addDataItems.positioning), addDataItems.dataItems.Name);
                            return 1;
                        }
                        case SemanticAnalysis.NodePath.ReportModifyElementStep reportModifyElementStep:
                            pc = 23;
                            // Modified report elements also use the FieldModification kind.
                            current = nameStep(PrismPathStepKind.FieldModification, reportModifyElementStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.QueryDataItemStep queryDataItemStep:
                            pc = 24;
                            current = nameStep(PrismPathStepKind.DataItem, queryDataItemStep.item.value.dataItem.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.QueryColumnStep queryColumnStep:
                            pc = 25;
                            current = nameStep(PrismPathStepKind.Column, queryColumnStep.item.value.column.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.QueryFilterStep queryFilterStep:
                            pc = 26;
                            current = nameStep(PrismPathStepKind.Filter, queryFilterStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.XmlPortTableElementStep xmlPortTableElementStep:
                            pc = 27;
                            // XmlPort table elements map to the Table kind and are named by their
                            // identifier.
                            current = nameStep(PrismPathStepKind.Table, xmlPortTableElementStep.item.value.Identifier.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.XmlPortTextElementStep xmlPortTextElementStep:
                            pc = 28;
                            current = nameStep(PrismPathStepKind.TextElement, xmlPortTextElementStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.XmlPortTextAttributeStep xmlPortTextAttributeStep:
                            pc = 29;
                            current = nameStep(PrismPathStepKind.TextAttribute, xmlPortTextAttributeStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.XmlPortFieldElementStep xmlPortFieldElementStep:
                            pc = 30;
                            current = nameStep(PrismPathStepKind.FieldElement, xmlPortFieldElementStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.XmlPortFieldAttributeStep xmlPortFieldAttributeStep:
                            pc = 31;
                            current = nameStep(PrismPathStepKind.FieldAttribute, xmlPortFieldAttributeStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.PageControlStep pageControlStep:
                            pc = 32;
                            // Control and action names come from SynExt helpers applied to the
                            // Control or Action member, not from a Name member on the item.
                            current = nameStep(PrismPathStepKind.Control, SynExt.GetControlIdentifier(pageControlStep.item.value.Control).Name);
                            return 1;
                        case SemanticAnalysis.NodePath.PageControlAreaStep pageControlAreaStep:
                            pc = 33;
                            current = nameStep(PrismPathStepKind.Area, pageControlAreaStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.PageActionStep pageActionStep:
                            pc = 34;
                            current = nameStep(PrismPathStepKind.Action, SynExt.GetActionIdentifier(pageActionStep.item.value.Action).Name);
                            return 1;
                        case SemanticAnalysis.NodePath.PageActionRefStep pageActionRefStep:
                            pc = 35;
                            // Action references yield the same Action kind as declared actions and
                            // differ only in their pc value.
                            current = nameStep(PrismPathStepKind.Action, SynExt.GetActionIdentifier(pageActionRefStep.item.value.Action).Name);
                            return 1;
                        case SemanticAnalysis.NodePath.PageActionAreaStep pageActionAreaStep:
                            pc = 36;
                            current = nameStep(PrismPathStepKind.Area, pageActionAreaStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.PageViewStep pageViewStep:
                            pc = 37;
                            current = nameStep(PrismPathStepKind.View, pageViewStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.PageControlChangeStep pageControlChangeStep:
                        {
                            // A control change is tested for Modify, then Move, and is otherwise
                            // cast to Add. The name is read once before the tests, so all three
                            // outcomes use the same identifier.
                            ConcreteControlChange change = pageControlChangeStep.item.value.Change;
                            string name = SynExt.GetControlChangeIdentifier(change).Name;
                            // A modify change yields a FieldModification step, matching other
                            // modifications.
                            if (change is ConcreteControlChange.Modify)
                            {
                                pc = 39;
                                current = nameStep(PrismPathStepKind.FieldModification, name);
                                return 1;
                            }
                            if (change is ConcreteControlChange.Move move)
                            {
                                pc = 40;
                                // For a move, the first element of the change's tuple holds the
                                // positioning, which ToMoveStepKind turns into the step kind.
                                current = nameStep(PrismPathStepKindTypeExtensions.ToMoveStepKind(move.Item.Item1), name);
                                return 1;
                            }
                            // Anything that is neither Modify nor Move is treated as Add; a value
                            // of any other case would make this cast throw InvalidCastException.
                            var add = (ConcreteControlChange.Add)change;
                            pc = 38;
                            // For an add, the first tuple element likewise gives the positioning,
                            // mapped through ToAddStepKind.
                            current = nameStep(PrismPathStepKindTypeExtensions.ToAddStepKind(add.Item.Item1), name);
                            return 1;
                        }
                        case SemanticAnalysis.NodePath.PageActionChangeStep pageActionChangeStep:
                        {
                            // Action changes follow the same Modify, Move, Add order as control
                            // changes, using pc values 41 to 43 instead of 38 to 40.
                            ConcreteActionChange change = pageActionChangeStep.item.value.Change;
                            string name = SynExt.GetActionChangeIdentifier(change).Name;
                            if (change is ConcreteActionChange.Modify)
                            {
                                pc = 42;
                                current = nameStep(PrismPathStepKind.FieldModification, name);
                                return 1;
                            }
                            if (change is ConcreteActionChange.Move move)
                            {
                                pc = 43;
                                current = nameStep(PrismPathStepKindTypeExtensions.ToMoveStepKind(move.Item.Item1), name);
                                return 1;
                            }
                            var add = (ConcreteActionChange.Add)change;
                            pc = 41;
                            current = nameStep(PrismPathStepKindTypeExtensions.ToAddStepKind(add.Item.Item1), name);
                            return 1;
                        }
                        case SemanticAnalysis.NodePath.PageViewChangeStep pageViewChangeStep:
                        {
                            // View changes read their positioning from named fields rather than
                            // tuple items. They take their name from the whole change record
                            // through ViewChangeName, which is called separately in each branch.
                            var viewChange = pageViewChangeStep.item.value;
                            ConcreteViewChange change = viewChange.Change;
                            if (change is ConcreteViewChange.Modify)
                            {
                                pc = 45;
                                current = nameStep(PrismPathStepKind.FieldModification, ViewChangeName(viewChange).Name);
                                return 1;
                            }
                            if (change is ConcreteViewChange.Move move)
                            {
                                pc = 46;
                                current = nameStep(PrismPathStepKindTypeExtensions.ToMoveStepKind(move.positioning), ViewChangeName(viewChange).Name);
                                return 1;
                            }
                            var add = (ConcreteViewChange.Add)change;
                            pc = 44;
                            // As with controls and actions, any change that is neither Modify nor
                            // Move is cast to Add.
                            current = nameStep(PrismPathStepKindTypeExtensions.ToAddStepKind(add.positioning), ViewChangeName(viewChange).Name);
                            return 1;
                        }
                        case SemanticAnalysis.NodePath.EnumValueStep enumValueStep:
                            pc = 47;
                            current = nameStep(PrismPathStepKind.EnumValue, enumValueStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.DotNetAssemblyStep dotNetAssemblyStep:
                            pc = 48;
                            // .NET assembly and .NET type steps carry their names in different
                            // members; the type step is read through dotnetType.
                            current = nameStep(PrismPathStepKind.DotNetAssembly, dotNetAssemblyStep.item.value.Name);
                            return 1;
                        case SemanticAnalysis.NodePath.DotNetTypeStep dotNetTypeStep:
                            pc = 49;
                            current = nameStep(PrismPathStepKind.DotNetType, dotNetTypeStep.item.value.dotnetType.Name);
                            return 1;
                    }
                }

                // Done
                pc = 50;
                // current is reset so a finished sequence holds no stale step. Because pc 50 fails
                // both earlier tests, any further call also lands here and keeps returning 0.
                current = default(PrismPathStep);
                return 0;
            }

            /// <summary>
            /// Shared by the seven property cases. It yields the Property step named by the
            /// property's identifier and moves pc to 13, which ends the sequence on the next call.
            /// </summary>
            private int YieldProperty(Property property)
            {
                pc = 13;
                current = nameStep(PrismPathStepKind.Property, SynExt.GetIdentifier(property).Name);
                return 1;
            }
        }
    }
}

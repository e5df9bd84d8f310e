/*
 * Turns syntax nodes into NodePath steps: each do* method takes a node and its parent path and
 * returns either a new NodePath that wraps the parent as one added step, or the parent path itself
 * when the node's case or the option flags call for no step. Every method ends the same way,
 * handing the parent and the result to updater, so the optional epm callback from the options runs
 * once with the new path and only when a step was actually added. Each new step holds a reference
 * to the parent path, so paths form a chain from the deepest node back to the root. The epj and
 * epk flags decide whether some report and request-page nodes add steps at all.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        /// <summary>
        /// Picks the callback to run after a step method, or returns null so nothing runs. An F#
        /// None option is null in C#, so a null epm means no callback. A result that is the same
        /// object as the parent means no step was added, and this is checked by reference, not by
        /// structural equality. Example: doReportColumn always builds a new object, so the callback
        /// runs; doKey on a case other than Key returns nodePath itself, so it does not.
        /// </summary>
        static FSharpFunc<SemanticAnalysis.NodePath, Unit> updater(
            FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>> epm,
            SemanticAnalysis.NodePath nodePath,
            SemanticAnalysis.NodePath nodePath_) =>
            epm is null ? null :
            ReferenceEquals(nodePath, nodePath_) ? null :
            epm.Value;

        static SemanticAnalysis.NodePath doKey(Key key, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // Only the Key case adds a step: the KeyStep takes Item2 and Item3 of the PropertyKey
            // tuple, and Item5 goes to the Step as its third argument, after the parent path.
            var nodePath_ = key.IsKey
                ? SemanticAnalysis.NodePath.NewKeyStep(
                    new SemanticAnalysis.Step<SemanticAnalysis.KeyStep>(
                        new SemanticAnalysis.KeyStep(
                            ((Key.PropertyKey)key).Item.Item2,
                            ((Key.PropertyKey)key).Item.Item3),
                        nodePath, ((Key.PropertyKey)key).Item.Item5))
                : nodePath;

            // The null-conditional call skips the callback whenever updater returns null, so the
            // callback runs at most once per call, always with the returned path, and before the
            // caller receives it.
            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doField(Field field, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // Two cases add a step: a plain field passes Item1 and Item3 of its tuple to a
            // FieldStep, and a field modification passes only Item1 to a FieldModificationStep.
            // Any other case returns the parent unchanged.
            var nodePath_ = field.IsField
                ? SemanticAnalysis.NodePath.NewFieldStep(
                    new SemanticAnalysis.Step<Tuple<int, bool, Identifier, TypeDefinition>>(
                        ((Field._Field)field).Item.Item1, nodePath, ((Field._Field)field).Item.Item3))
                : field.IsFieldModification
                    ? SemanticAnalysis.NodePath.NewFieldModificationStep(
                        new SemanticAnalysis.Step<Identifier>(
                            ((Field.FieldModification)field).Item.Item1, nodePath))
                    : nodePath;

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doFieldGroup(FieldGroup fieldGroup, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // A field group step carries the group's Name and Fields, while a modification step
            // carries its Anchor in place of a name; any other case adds nothing.
            var nodePath_ = fieldGroup.IsFieldGroup
                ? SemanticAnalysis.NodePath.NewFieldGroupStep(
                    new SemanticAnalysis.Step<SemanticAnalysis.FieldGroupStep>(
                        new SemanticAnalysis.FieldGroupStep(
                            ((FieldGroup._FieldGroup)fieldGroup).Name,
                            ((FieldGroup._FieldGroup)fieldGroup).Fields),
                        nodePath))
                : fieldGroup.IsFieldGroupModification
                    ? SemanticAnalysis.NodePath.NewFieldGroupModificationStep(
                        new SemanticAnalysis.Step<SemanticAnalysis.FieldGroupModificationStep>(
                            new SemanticAnalysis.FieldGroupModificationStep(
                                ((FieldGroup.FieldGroupModification)fieldGroup).Anchor,
                                ((FieldGroup.FieldGroupModification)fieldGroup).Fields),
                            nodePath))
                    : nodePath;

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doRequestPage(Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>> rp, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // Unlike the extension variant, a request page always adds a step, with no flag check.
            // It uses Item5 as the page name, the first element of the nested Item4 tuple as the
            // variable declarations, and Item1 as the property stored as the source table.
            var vars = rp.Item4.Item1;
            var sourceTable = rp.Item1;
            var pageName = rp.Item5;

            var nodePath_ = SemanticAnalysis.NodePath.NewRequestPageStep(
                    new SemanticAnalysis.Step<SemanticAnalysis.RequestPageStep>(
                        new SemanticAnalysis.RequestPageStep(
                            pageName,
                            vars,
                            sourceTable),
                        nodePath));

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doRequestPageExtensionSnippet(Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>> rpe, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // epj is tested first, so when both flags are set the step keeps the snippet's
            // variable declarations. With only epk set, the step is built with an empty variable
            // list, and with neither flag the parent is returned and no callback runs.
            var nodePath_ =
                options.epj
                    ? SemanticAnalysis.NodePath.NewRequestPageStep(
                        new SemanticAnalysis.Step<SemanticAnalysis.RequestPageStep>(
                            new SemanticAnalysis.RequestPageStep(
                                rpe.Item5,
                                rpe.Item4.Item1,
                                rpe.Item1),
                            nodePath))
                    : options.epk
                        ? SemanticAnalysis.NodePath.NewRequestPageStep(
                            new SemanticAnalysis.Step<SemanticAnalysis.RequestPageStep>(
                                new SemanticAnalysis.RequestPageStep(
                                    rpe.Item5,
                                    FSharpList<VariableDeclarations>.Empty,
                                    rpe.Item1),
                                nodePath))
                        : nodePath;

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doReportDataItem(ReportDataItem reportDataItem, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // A null result from booleanProperty becomes ValueNone and any other result becomes
            // ValueSome of its value, so the step can tell an absent setting from an explicit true
            // or false.
            var useTemporaryOption = booleanProperty(reportDataItem.Properties, "UseTemporary");
            var useTemporary = useTemporaryOption is null
                ? FSharpValueOption<bool>.ValueNone
                : FSharpValueOption<bool>.NewValueSome(useTemporaryOption.Value);

            // A data item always adds a step, keeping its name, its table and the UseTemporary
            // result.
            var nodePath_ = SemanticAnalysis.NodePath.NewReportDataItemStep(
                    new SemanticAnalysis.Step<SemanticAnalysis.ReportDataItemStep>(
                        new SemanticAnalysis.ReportDataItemStep(
                            reportDataItem.Name,
                            reportDataItem.Table,
                            useTemporary),
                        nodePath));

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doReportColumn(ReportColumn reportColumn, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // Every report column adds a step that keeps only its identifier.
            var nodePath_ = SemanticAnalysis.NodePath.NewReportColumnStep(
                    new SemanticAnalysis.Step<Identifier>(
                        reportColumn.Identifier,
                        nodePath));

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doReportLayout(ReportLayout reportLayout, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // Layout steps are built only when epj is set and the layout is neither empty nor a
            // sequence. In that case the layout is cast to ReportLayoutProperty and its Item1
            // names the step. With epj false, every layout returns the parent.
            var nodePath_ =
                options.epj
                    ? !reportLayout.IsReportLayoutEmpty && !reportLayout.IsReportLayoutSequence
                        ? SemanticAnalysis.NodePath.NewReportLayoutStep(
                            new SemanticAnalysis.Step<Identifier>(
                                ((ReportLayout.ReportLayoutProperty)reportLayout).Item.Item1,
                                nodePath))
                        : nodePath
                    : nodePath;

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doReportLabel(ReportLabel reportLabel, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // With epj set, both simple and multilanguage labels add a step named by Item1 of
            // their own tuple, and the IsReportLabel check picks which cast applies. Any other
            // case, or epj false, keeps the parent.
            var nodePath_ =
                options.epj
                    ? reportLabel.IsReportLabel || reportLabel.IsMultilanguageReportLabel
                        ? SemanticAnalysis.NodePath.NewReportLabelStep(
                            new SemanticAnalysis.Step<Identifier>(
                                reportLabel.IsReportLabel
                                    ? ((ReportLabel.SimpleReportLabel)reportLabel).Item.Item1
                                    : ((ReportLabel.MultilanguageReportLabel)reportLabel).Item.Item1,
                                nodePath))
                        : nodePath
                    : nodePath;

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doConcreteDataSetChange(ConcreteDataSetChange concreteDataSetChange, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // Three change kinds add steps. AddColumns always keeps Item1; only when epk is set
            // does it also store the ege result computed from the options, the parent path and
            // that Item1, and otherwise that slot is ValueNone. AddDataItems passes Item2 before
            // Item1, reversing the tuple's order. Modify keeps Item1. Any other change returns the
            // parent.
            var nodePath_ = concreteDataSetChange.IsAddColumns
                ? SemanticAnalysis.NodePath.NewReportAddColumnsStep(
                    new SemanticAnalysis.Step<SemanticAnalysis.ReportAddColumnsStep>(
                        new SemanticAnalysis.ReportAddColumnsStep(
                            ((ConcreteDataSetChange.AddColumns)concreteDataSetChange).Item.Item1,
                            options.epk
                                ? ege(options, nodePath, ((ConcreteDataSetChange.AddColumns)concreteDataSetChange).Item.Item1)
                                : FSharpValueOption<ObjectReference>.ValueNone),
                        nodePath))
                : concreteDataSetChange.IsAddDataItems
                    ? SemanticAnalysis.NodePath.NewReportAddDataItemsStep(
                        new SemanticAnalysis.Step<SemanticAnalysis.ReportAddDataItemsStep>(
                            new SemanticAnalysis.ReportAddDataItemsStep(
                                ((ConcreteDataSetChange.AddDataItems)concreteDataSetChange).Item.Item2,
                                ((ConcreteDataSetChange.AddDataItems)concreteDataSetChange).Item.Item1),
                            nodePath))
                    : concreteDataSetChange.IsModify
                        ? SemanticAnalysis.NodePath.NewReportModifyElementStep(
                            new SemanticAnalysis.Step<Identifier>(
                                ((ConcreteDataSetChange.Modify)concreteDataSetChange).Item.Item1,
                                nodePath))
                        : nodePath;

            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }

        static SemanticAnalysis.NodePath doQueryElement(QueryElement queryElement, SemanticAnalysis.NodePath nodePath, NodePathContextBuilderOptions options)
        {
            // Only the QueryElement case builds a step, through discoverQueryElement. Its third argument is
            // passed as null, and any other case keeps the parent path.
            var nodePath_ = queryElement.IsQueryElement
                ? discoverQueryElement(queryElement, nodePath, null)
                : nodePath;

            // When the element is not the QueryElement case, nodePath_ is the parent object
            // itself, so updater returns null and no callback runs.
            updater(options.epm, nodePath, nodePath_)?.Invoke(nodePath_);
            return nodePath_;
        }
    }
}

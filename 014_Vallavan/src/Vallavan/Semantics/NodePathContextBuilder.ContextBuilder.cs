/*
 * Builds a syntax folder whose context is a SemanticAnalysis.NodePath, so each visited node can
 * see the chain of enclosing nodes that leads to it. nodePathContextBuilder fills every slot of
 * the folder with one of two things. One is the matching member of an identity context builder.
 * The other is a node-path step object or a NodeStepContext wrapper built from the same options.
 * xmlPortNodeStep turns one XmlPort node into a path step. Each step keeps the parent path next to
 * its own data, so the path is a chain that runs from the innermost node back to the outer ones.
 */
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Folder.ContextBuilder;

namespace Vallavan.Semantics {
public static partial class NodePathContextBuilder
{
    /// <summary>
    /// Returns a new path one level deeper than nodePath, or nodePath itself. For example, a text
    /// element named Name under a table element named Customer gives XmlPortTextElementStep(Name,
    /// XmlPortTableElementStep(Customer, …, parent path)).
    /// </summary>
    internal static SemanticAnalysis.NodePath xmlPortNodeStep(XmlPortNode xpn, SemanticAnalysis.NodePath nodePath, Unit unitVar)
    {
        // Only a node with positions adds a step; sequences and the empty node pass the path through.
        // The abstract node is the first item of its tuple.
        if (!(xpn is XmlPortNode.XmlPortNodeWithPositions nn)) return nodePath;
        AbstractXmlPortNode n = nn.Item.Item1;
        // The kind of XML element or attribute decides which NodePath case wraps the step. Text
        // and field nodes share a step shape that holds just an Identifier.
        switch (n.Tag)
        {
            case AbstractXmlPortNode.Tags.TextElement:
            {
                AbstractXmlPortNode.TextElement te = (AbstractXmlPortNode.TextElement)n;
                // A text element's name comes from the first item of its tuple. A field element
                // instead exposes a Name member, so the two kinds read their names differently.
                Identifier name = te.Item.Item1;
                return SemanticAnalysis.NodePath.NewXmlPortTextElementStep(
                    new SemanticAnalysis.Step<Identifier>(name, nodePath));
            }
            
            case AbstractXmlPortNode.Tags.FieldElement:
            {
                AbstractXmlPortNode.FieldElement fe = (AbstractXmlPortNode.FieldElement)n;
                // A field element's step holds only its name, not the field it is bound to.
                Identifier name = fe.Name;
                return SemanticAnalysis.NodePath.NewXmlPortFieldElementStep(
                    new SemanticAnalysis.Step<Identifier>(name, nodePath));
            }

            case AbstractXmlPortNode.Tags.TextAttribute:
            {
                AbstractXmlPortNode.TextAttribute te = (AbstractXmlPortNode.TextAttribute)n;
                // An attribute gets its own step case, separate from an element with the same
                // name. So an attribute and an element named the same stay distinct on the path.
                Identifier name = te.Item.Item1;
                return SemanticAnalysis.NodePath.NewXmlPortTextAttributeStep(
                    new SemanticAnalysis.Step<Identifier>(name, nodePath));
            }

            case AbstractXmlPortNode.Tags.FieldAttribute:
            {
                AbstractXmlPortNode.FieldAttribute fe = (AbstractXmlPortNode.FieldAttribute)n;
                Identifier name = fe.Name;
                return SemanticAnalysis.NodePath.NewXmlPortFieldAttributeStep(
                    new SemanticAnalysis.Step<Identifier>(name, nodePath));
            }

            // The table element case and every tag that has no case above share this branch. Each
            // of them is cast to TableElement.
            case AbstractXmlPortNode.Tags.TableElement:
            default:
            {
                AbstractXmlPortNode.TableElement te = (AbstractXmlPortNode.TableElement)n;
                // A table step records more than a name. Item1 gives the name, Item2 the table
                // reference and Item4 the table property clause, and all three are bundled into an
                // XmlPortTableElementStep.
                ObjectReference tableReference = te.Item.Item2;
                Property tablePropertyClause = te.Item.Item4;
                Identifier name = te.Item.Item1;
                return SemanticAnalysis.NodePath.NewXmlPortTableElementStep(
                    new SemanticAnalysis.Step<SemanticAnalysis.XmlPortTableElementStep>(new SemanticAnalysis.XmlPortTableElementStep(name, tableReference, tablePropertyClause), nodePath));
            }
        }
    }

    /// <summary>
    /// Each step object and NodeStepContext receives the same options, so one options value
    /// configures the whole folder.
    /// </summary>
    public static SyntaxFolder<SemanticAnalysis.NodePath> nodePathContextBuilder(NodePathContextBuilderOptions options)
    {
        // One identity folder is created up front. Its members fill every slot that should hand
        // the incoming path on without adding a step.
        SyntaxFolder<SemanticAnalysis.NodePath> identity = IdentityContextBuilder<SemanticAnalysis.NodePath>();
        // The constructor arguments are positional. Each argument must stay in the place the
        // SyntaxFolder constructor expects, because a folder function moved to another slot would
        // run for the wrong node kind. The request page and request page extension slots give the
        // full tuple type of their node as the type argument of NodeStepContext.
        return new SyntaxFolder<SemanticAnalysis.NodePath>(
            new ExpressionNodePathStep(options),
            new StatementNodePathStep(options),
            identity.fCase,
            identity.fCaseElse,
            new TypeDefinitionNodePathStep(options),
            identity.fOptionValue,
            new VariableDeclarationNodePathStep(options),
            new VariableDeclarationsNodePathStep(options),
            new ParameterDeclarationNodePathStep(options),
            identity.fProcedureBody,
            identity.fReturnType,
            identity.fProcedureHeader,
            new ProcedureDeclarationNodePathStep(options),
            identity.fEventHeader,
            new EventDeclarationNodePathStep(options),
            identity.fCode,
            identity.fPermission,
            new PropertyNodePathStep(options),
            new TableRelationNodePathStep(options),
            new ConditionNodePathStep(options),
            identity.fConditionExpression,
            identity.fOrderByExpression,
            identity.fViewExpression,
            identity.fCodeunitBody,
            identity.fInterfaceBody,
            identity.fPageControl,
            new ControlAreaNodePathStep(options),
            identity.fPageLayout,
            new PageControlNodePathStep(options),
            new ControlChangeNodePathStep(options),
            identity.fPageActions,
            identity.fPageAction,
            new ActionAreaNodePathStep(options),
            new PageActionNodePathStep(options),
            new ActionChangeNodePathStep(options),
            new ViewNodePathStep(options),
            identity.fAnalysisView,
            new ViewChangeNodePathStep(options),
            identity.fControlChange,
            identity.fActionChange,
            identity.fViewChange,
            identity.fAnalysisViewChange,
            identity.fPageBody,
            identity.fPageExtensionBody,
            new KeyNodePathStep(options),
            identity.fKeys,
            new NodeStepContext<Field>(options, doField),
            identity.fSystemField,
            identity.fFields,
            new NodeStepContext<FieldGroup>(options, doFieldGroup),
            identity.fFieldGroups,
            identity.fTableBody,
            new NodeStepContext<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>(options, doRequestPage),
            new NodeStepContext<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>(options, doRequestPageExtensionSnippet),
            identity.fDataSet,
            new NodeStepContext<ReportDataItem>(options, doReportDataItem),
            identity.fReportDataItems,
            identity.fReportDataItemElement,
            new NodeStepContext<ReportColumn>(options, doReportColumn),
            identity.fReportElement,
            identity.fRendering,
            new NodeStepContext<ReportLayout>(options, doReportLayout),
            identity.fLabels,
            new NodeStepContext<ReportLabel>(options, doReportLabel),
            identity.fReportBody,
            identity.fReportExtensionBody,
            identity.fDataSetChange,
            new NodeStepContext<ConcreteDataSetChange>(options, doConcreteDataSetChange),
            identity.fQueryElements,
            new NodeStepContext<QueryElement>(options, doQueryElement),
            identity.fXmlPortSchema,
            new NodeStepContext<XmlPortNode>(options, doXmlPortNode),
            identity.fQueryBody,
            identity.fXmlPortBody,
            identity.fEnumValue,
            identity.fEnumBody,
            identity.fControlAddInBody,
            identity.fDotNetBody,
            identity.fDotNetAssembly,
            identity.fDotNetTypeDeclaration,
            identity.fAnnotation,
            new NodeStepContext<AlObject>(options, doAlObject)
        );
    }
}
}

using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics;

[AutoOpen]
public static partial class NodePathContextBuilder
{
#if OTHER_FOLD_API // NodePathSeqCombiners is written for another version of the combiners (stmt/exp/type/... with control settings); nothing calls it
    /// <summary>
    /// Provides combiners for creating a NodePath processing over an AST where
    /// the monad is an IEnumerable.
    /// </summary>
    /// <param name="moduleId">Module ID of object model full</param>
    /// <param name="objectSymbol">Object Symbol of object model full</param>
    /// <returns>Combiners</returns>
    public static Combiners<SemanticAnalysis.NodePath,
        IEnumerable<r>> 
    NodePathSeqCombiners<r>(Guid moduleId, int objectSymbol)
    {
        // A single shared empty sequence is returned by every handler below. Each node therefore
        // contributes no results of its own, and any output has to come from overriding specific
        // handlers.
        var mnil = SeqModule.Empty<r>();

        // Every handler is a placeholder that ignores its arguments and yields the empty sequence.
        // The control settings below never skip children, and each combine step starts from a new
        // value, so the walk visits the whole tree while the node path is built up as it goes. The
        // module ID and object symbol parameters are not used in the handlers shown.
        return new(
            stmt: new (
                @using: (n, s) => mnil,
                useCase: n => mnil,
                withDataItem: n => mnil,        
                mapping: (n, s) => mnil,
                mappingDefine: (n, s) => mnil,
                mappingItem: n => mnil,
                mappingItemColumn: (n, s) => mnil,
                mappingItemUseCase: (n, s) => mnil,
                comment: (n, s) => mnil,
                sqlW: (n, s, c) => mnil,
                reportHeaderW: (n,t) => mnil,
                reportFooterW: (n,t) => mnil,
                reportHeaderPartW: (n,t) => mnil,
                reportFooterPartW: (n,t) => mnil
            ), 
            exp: new (
                constant: n => mnil,
                identifier: n => mnil,
                moduleLit: (n, m) => mnil,
                nestedModuleLit: (n, m) => mnil,
                instanceOf: (n, s) => mnil,
                exprCase: (n, s) => mnil,
                typeLit: (n, t) => mnil,
                variantPattern: (n, s, p) => mnil,
                objectLit: n => mnil,
                objectLitFilters: n => mnil,
                conMethod: (n, s) => mnil,
                objectMethod: (n, s) => mnil,
                keyWordMethod: (n, k) => mnil,
                charMethod: (n, c) => mnil,
                dataSetLit: n => mnil,
                queryLit: n => mnil,
                sqlQueryLit: (n, d) => mnil,
                staticSql: (n, s) => mnil,
                queryDataItem: n => mnil,
                dateTimeFormatLit: (n, d) => mnil,
                jsonPointerLit: (n, d) => mnil,
                xmlPortLit: n => mnil,
                xmlPortPartialFormLit: (n,d) => mnil,
                mappingLit: n => mnil,
                mappingDataItem: n => mnil
            ),
            type: new (
                listType: n => mnil,
                dynamicObject: n => mnil,
                nativeType: (n, t, d) => mnil,
                userType: (n, u) => mnil,
                moduleModel: (n, m) => mnil,
                enumerateItemModel: n => mnil
            ),
            code: new (
                csOps: (n, cs) => mnil,
                ifCs: (n, c, e) => mnil,
                caseCs: (n, c, e) => mnil,
                elseCs: (n, e) => mnil,
                loopCs: (n, c) => mnil,
                loopWhileCs: (n, c, e) => mnil,
                foreachCs: (n, c) => mnil,
                continueCs: n => mnil,
                breakCs: n => mnil,
                forIterateCs: (n, c) => mnil,
                forEnumCs: (n, c) => mnil,
                forEnumFilterCs: (n, c) => mnil,
                executeCs: (n, c) => mnil,
                updateBackCs: (n, c) => mnil,
                withForkCs: (n, c) => mnil,
                dcl: (n, i, typ) => mnil,
                assignVar: (n, c) => mnil,
                endWithValueCs: (n, c) => mnil,
                endWithErrorCs: (n, c) => mnil,
                endWithExitCs: (n, c) => mnil,
                outputCs: (n, c, e) => mnil,
                openCs: (n, c, e) => mnil,
                writeCs: (n, c, e) => mnil,
                writeLineCs: (n, c, e) => mnil,
                writePartCs: (n, c, e) => mnil,
                writeClipSeqCs: (n, c, e) => mnil,
                formatPartCs: (n, c, e) => mnil,
                appendLineCs: (n, c, e) => mnil,
                appendPartCs: (n, c, e) => mnil,
                appendClipSeqCs: (n, c, e) => mnil,
                closeCs: (n, c) => mnil,
                importInputCs: (n, c, t) => mnil,
                importOutputCs: (n, c, t) => mnil,
                deferCs: (n, c) => mnil,
                rtrnCs: (n, c) => mnil,
                throwCs: (n, c) => mnil,
                exceptionRouteCodeBlock: (n, c, e) => mnil,
                jsonNavigationCodeBlock: (n, c, p) => mnil,
                jsonNewArrayCodeBlock: (n, c) => mnil,
                jsonNewObjCodeBlock: (n, c) => mnil,
                xmlWriteStartElementCodeBlock: (n, c) => mnil,
                xmlWriteNamespaceCodeBlock: (n, c, s) => mnil,
                xmlWriteCommentCodeBlock: (n, c, s) => mnil,
                xmlWriteStartAttributeCodeBlock: (n, c) => mnil,
                xmlWriteValueCodeBlock: (n, c, m) => mnil,
                xmlWriteEndElementCodeBlock: n => mnil,
                xmlWriteFullEndElementCodeBlock: n => mnil
            ),
            property: new (
                tableProcess: (n, a) => mnil,
                variantPattern: (n, i, d) => mnil,
                startPoint: (n, e) => mnil,
                fields: (n, f) => mnil,
                fieldsSpecifyModuleModel: (n, m, f) => mnil,
                data: n => mnil,
                lazy_: (n, k) => mnil,
                child: (n, i) => mnil,
                conMethod: (n, m, a) => mnil,
                conMethod2: (n, m, s, a) => mnil,
                objectMethod: (n, i, a) => mnil,
                objectMethod2: (n, i, s, a) => mnil,
                addMethod: (n, a) => mnil,
                addMethod2: (n, s, a) => mnil,
                conCharMethod: (n, m, a) => mnil,
                conCharMethod2: (n, m, s, a) => mnil,
                objectCharMethod: (n, i, a) => mnil,
                objectCharMethod2: (n, i, s, a) => mnil,
                addCharMethod: (n, a) => mnil,
                addCharMethod2: (n, s, a) => mnil,
                klass: (n, a) => mnil,
                id: (n, a) => mnil,
                name: (n, a) => mnil,
                normalizer: (n, a) => mnil,
                enumeratedNormalizer: (n, a, e) => mnil,
                attribute: (n, a) => mnil,
                attributeDefault: (n, a, e) => mnil,
                text: (n, a) => mnil,
                localizedText: (n, a) => mnil,
                required: (n, a) => mnil,
                bare: (n, a) => mnil,
                editor: (n, a) => mnil,
                input: (n, a) => mnil,
                output: (n, a) => mnil,
                inputOutput: (n, a) => mnil,
                recursive: (n, a) => mnil,
                arrow: (n, a) => mnil,
                filtered: (n, a) => mnil,
                dependsOn: (n, a) => mnil,
                refTo: (n, a) => mnil,
                rules: n => mnil,
                pageDetail: (n, a) => mnil,
                pageMaster: (n, a) => mnil,
                pageList: (n, a) => mnil,
                optional: (n, a) => mnil,
                multipleOptinal: (n, a) => mnil,
                noSeq: (n, a) => mnil,
                param: (n, a) => mnil,
                limit: (n, a) => mnil,
                header: n => mnil,
                format: (n, a) => mnil,
                after: (n, a) => mnil,
                padding: (n, a) => mnil,
                pdfFormat: (n, a) => mnil,
                columnBreakPage: n => mnil,
                divergentReport: n => mnil,
                inlineReport: n => mnil,
                footer: n => mnil,
                default_: (n, a) => mnil,
                defaultEval: (n, a) => mnil,
                auth: (n, a) => mnil,
                readTestRule: n => mnil,
                createTestRule: n => mnil,
                deleteTestRule: n => mnil,
                updateTestRule: n => mnil,
                nativeToken: (n, a) => mnil,
                token: (n, a) => mnil,
                tableBranch: (n, a) => mnil,
                methodForEnumItemOf: (n, a) => mnil,
                userRule: (n, a) => mnil,
                enumItem: (n, a) => mnil,
                csOps: (n, a) => mnil,
                ifCs: (n, a) => mnil,
                caseCs: (n, a) => mnil,
                elseCs: (n, a) => mnil,
                loopCs: (n, a) => mnil,
                loopWhileCs: (n, a) => mnil,
                foreachCs: (n, a) => mnil,
                continueCs: (n, a) => mnil,
                breakCs: (n, a) => mnil,
                forIterateCs: (n, a) => mnil,
                forEnumCs: (n, a) => mnil,
                forEnumFilterCs: (n, a) => mnil,
                executeCs: (n, a) => mnil,
                updateBackCs: (n, a) => mnil,
                withForkCs: (n, a) => mnil,
                dcl: (n, a) => mnil,
                assignVar: (n, a) => mnil,
                endWithValueCs: (n, a) => mnil,
                endWithErrorCs: (n, a) => mnil,
                endWithExitCs: (n, a) => mnil,
                outputCs: (n, a) => mnil,
                openCs: (n, a) => mnil,
                writeCs: (n, a) => mnil,
                writeLineCs: (n, a) => mnil,
                writePartCs: (n, a) => mnil,
                writeClipSeqCs: (n, a) => mnil,
                formatPartCs: (n, a) => mnil,
                appendLineCs: (n, a) => mnil,
                appendPartCs: (n, a) => mnil,
                appendClipSeqCs: (n, a) => mnil,
                closeCs: (n, a) => mnil,
                importInputCs: (n, a) => mnil,
                importOutputCs: (n, a) => mnil,
                deferCs: (n, a) => mnil,
                rtrnCs: (n, a) => mnil,
                throwCs: (n, a) => mnil,
                exceptionRouteCodeBlock: (n, a) => mnil,
                ordinal: (n, a) => mnil,
                objectCom: (n, m, o) => mnil,
                addMethodCom: (n, a, o) => mnil,
                moduleModel: (n, m) => mnil,
                annotation: (n, a) => mnil,
                tag: (n, a) => mnil,
                reportPart: (n, a) => mnil,
                condition: (n, a) => mnil,
                jsonNavigationCodeBlock: (n, a) => mnil,
                jsonNewArrayCodeBlock: (n, a) => mnil,
                jsonNewObjCodeBlock: (n, a) => mnil,
                jsonPointerPath: (n, a) => mnil,
                pageLayout: (n, a) => mnil,
                xmlWriteStartElementCodeBlock: (n, a) => mnil,
                xmlWriteNamespaceCodeBlock: (n, a) => mnil,
                xmlWriteCommentCodeBlock: (n, a) => mnil,
                xmlWriteStartAttributeCodeBlock: (n, a) => mnil,
                xmlWriteValueCodeBlock: (n, a) => mnil,
                xmlWriteEndElementCodeBlock: (n, a) => mnil,
                xmlWriteFullEndElementCodeBlock: (n, a) => mnil,
                xmlPortEncoding: (n, a) => mnil,
                xmlPortXmlDeclaration: (n, a) => mnil,
                xmlPortValidateOnLoad: (n, a) => mnil,
                xmlPortValidateOnSave: (n, a) => mnil,
                xmlPortTag: (n, a) => mnil,
                xmlPortAttribute: (n, a) => mnil,
                xmlPortAttributeDefault: (n, a) => mnil,
                xmlPortAttributeIsTag: (n, a) => mnil,
                xmlPortBare: (n, a) => mnil,
                xmlPortCData: (n, a) => mnil,
                xmlPortNullForEmpty: (n, a) => mnil,
                xmlPortContent: (n, a) => mnil,
                xmlPortChoice: (n, a) => mnil,
                xmlPortZeroOrMore: (n, a) => mnil,
                xmlPortRepeat: (n, a) => mnil,
                xmlPortOptional: (n, a) => mnil,
                xmlPortDataItem: (n, a) => mnil,
                xmlPortAnnotation: (n, a) => mnil,
                xmlPortTagAnnotation: (n, a) => mnil,
                xmlPortNamespaces: (n, a) => mnil,
                xmlPortPrefix: (n, a) => mnil,
                xmlPortUri: (n, a) => mnil,
                xmlPortDefault: (n, a) => mnil,
                xmlPortNamespaceEmptyPrefixedAttributes: (n, a) => mnil,
                mappingNativeType: (n, a) => mnil,
                mappingUserType: (n, a) => mnil,
                mappingModuleModel: (n, a) => mnil,
                mappingListType: (n, a) => mnil,
                mappingDynamicObject: (n, a) => mnil,
                mappingModuleObject: (n, a) => mnil,
                mappingReplace: (n, a) => mnil,
                mappingSplit: (n, a) => mnil,
                mappingQuoteCSV: (n, a) => mnil,
                mappingNumberDecimal: (n, a) => mnil,
                mappingParseDateTime: (n, a) => mnil,
                mappingFormatDateTime: (n, a) => mnil,
                mappingExt: (n, a) => mnil,
                mappingDynamic: (n, a) => mnil,
                mappingEnumToString: (n, a) => mnil,
                mappingStringToEnum: (n, a) => mnil
            ),
            stmtCtrl:
                new(
                    skipChildren: v => false,
                    combine: () => new()
                ),
            expCtrl: 
                new(
                    skipChildren: v => false,
                    combine: () => new()
                ),
            typeCtrl: 
                new(
                    skipChildren: v => false,
                    combine: () => new()
                ),
            codeCtrl: 
                new(
                    skipChildren: v => false,
                    combine: () => new()
                ),
            propCtrl: 
                new(
                    skipChildren: v => false,
                    combine: () => new()
                )
            );
    }
#endif

    /// <summary>
    /// Resolves the data item against the current path and keeps the result only when the
    /// referenced object is a page. A missing type definition, a missing reference, or a reference
    /// of any other kind all give ValueNone, so callers cannot tell these cases apart. The
    /// extensions option must be set before this is called; the null-forgiving access reads .Value
    /// directly and fails if it is missing.
    /// </summary>
    internal static FSharpValueOption<ObjectReference> unsafeResolvePageRef(NodePathContextBuilderOptions options,SemanticAnalysis.NodePath nodePath, Identifier dataItem)
    {
        // Resolution depends on the node path, so the same identifier can resolve differently
        // depending on where in the tree it is looked up.
        var declRef = nodePath.Resolve(dataItem, options.SymbolIndex!.Value);

        // Only a variable or parameter has a type that can name a page.
        var typeDefinition = declRef.Localize switch
        {
            SemanticAnalysis.DeclarationReference.VariableDeclarationReference v => FSharpValueOption<TypeDefinition>.NewValueSome(v.Item1.Type),
            SemanticAnalysis.DeclarationReference.ParameterDeclarationReference p => FSharpValueOption<TypeDefinition>.NewValueSome(p.Item1.Type),
            _ => FSharpValueOption<TypeDefinition>.ValueNone,
        };
        var objectReference = typeDefinition.IsValueSome ? Vallavan.Syntax.Extensions.SyntaxExtensions.TryObjectReference(typeDefinition.Item) : FSharpValueOption<ObjectReference>.ValueNone;
        return objectReference.IsValueSome && objectReference.Item.Type == ObjectType.Page ? objectReference : FSharpValueOption<ObjectReference>.ValueNone;
    }

    /// <summary>
    /// Turns one query element into a new path step whose parent is the given path, so each step
    /// records where it sits under the enclosing node. The unit argument is unused; only
    /// QueryColumn, QueryDataItem and QueryFilter nodes are handled, and any other node shape
    /// throws rather than yielding a path.
    /// </summary>
    internal static SemanticAnalysis.NodePath discoverQueryElement(
        QueryElement e,
        SemanticAnalysis.NodePath nodePath,
        Microsoft.FSharp.Core.Unit unitVar)
    {
        switch (e)
        {
            case QueryElement.PositionedQueryElement { Item: var (node, _) }:
                switch (node)
                {
                    // The column step looks up the table of the nearest enclosing query data item
                    // through the parent path, so a column is only resolvable when it is
                    // discovered beneath a data item step. The method part comes from p.TryMethod
                    // and may be absent.
                    case AbstractQueryElement.QueryColumn { Item: var (i, t, p) }:
                        return SemanticAnalysis.NodePath
                            .NewQueryColumnStep(
                                new SemanticAnalysis.Step<SemanticAnalysis.QueryColumnStep>(
                                new SemanticAnalysis.QueryColumnStep(
                                    i, 
                                    nodePath.TryFindQueryDataItemTable, 
                                    t, 
                                    queryColumnMethod(p)),
                                nodePath));
                    // Only the identifier and the second field are kept in the step; the last two
                    // fields of the data item node are dropped here, so later lookups through this
                    // step cannot see them.
                    case AbstractQueryElement.QueryDataItem { Item: var (i, o, _, _) }:
                        return SemanticAnalysis.NodePath.
                            NewQueryDataItemStep(
                                new SemanticAnalysis.Step<SemanticAnalysis.QueryDataItemStep>(
                                new SemanticAnalysis.QueryDataItemStep(i,o),
                                nodePath));
                    // A filter step carries just its identifier; the remaining filter fields play
                    // no part in the path.
                    case AbstractQueryElement.QueryFilter { Item: var (i, _, _) }:
                        return SemanticAnalysis.NodePath
                            .NewQueryFilterStep(
                                new SemanticAnalysis.Step<Identifier>(
                                i,
                                nodePath));
                    // Reached when a new query element kind is added to the syntax without a
                    // matching case here, so every new kind needs its own branch above.
                    default: throw new Exception("Invalid step for QueryElement discovery.");
                }
            default:
                // Thrown when the wrapper itself is of an unexpected shape; the single
                // QueryElement case above is the only one expected.
                throw new Exception("invalid QueryElement");
        }
    }
}

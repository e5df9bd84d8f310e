/*
 * Finds places in a source object's syntax tree that refer to one target object, given as a
 * workspace symbol number, and appends a Link to a shared results list for each one found.
 * FindAllUsages and FindPropertyUsages copy a caller-supplied set of combiners, swap a few slots
 * for objects built from the options, results list, target and source reference, and then fold the
 * object tree with them. The identifier checks form a chain. CheckSystemFunctionUsage filters by
 * name, CheckFunctionUsage routes "RUN" through CheckRunCall to CheckBuiltInRunTarget, and that
 * can go on to CheckRunArgument and CheckCodeunitReference. None of these return a value; the only
 * effect is the Add calls on the results list passed down the whole chain.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Semantics
{
    public static partial class FindUsages
    {
        /// <summary>
        /// Handles a run target written as a qualified name ending in codeunitId, when the resolved
        /// scope describes a codeunit data type. The name is built from the scope's optional prefix
        /// plus codeunitId, turned into an object reference by the data type, resolved to a symbol
        /// and compared with targetSymbol. At most one link is added.
        /// </summary>
        internal static void CheckCodeunitReference(
            FindUsageOptions options,
            int targetSymbol,
            QualifiedObjectReference sourceObjectRef,
            System.Collections.Generic.List<SemanticAnalysis.Link> results,
            Identifier potentialUsage,
            SemanticAnalysis.NodePath nodePath,
            Identifier codeunitId,
            FSharpOption<SemanticAnalysis.ScopeModule.Scope> scopeOpt,
            Unit unitVar
        )
        {
            // The caller must pass a Some: None is represented as null, so reading .Value here
            // would throw.
            var scope = scopeOpt.Value;
            // Only a non-null result from eyz is examined; any other scope adds nothing.
            var matchValue = SemanticAnalysis.ScopeModule.eyz(scope);
            if (matchValue != null)
            {
                var dataType = matchValue.Value.Item1;
                // The comparison ignores case, so "Codeunit" and "codeunit" both pass; other type
                // names add nothing.
                if (string.Equals(dataType.Name, "CODEUNIT", StringComparison.OrdinalIgnoreCase))
                {
                    dataType = matchValue.Value.Item1;
                    FSharpValueOption<QualifiedName> deeperObjNameIdentifiers = matchValue.Value.Item2;
                    QualifiedName fqn;
                    if (deeperObjNameIdentifiers.IsNone)
                    {
                        // With no prefix, the name is just the single identifier, for example C
                        // alone.
                        fqn = new QualifiedName(
                            System.Collections.Immutable.ImmutableArray.Create<Identifier>(codeunitId)
                        );
                    }
                    else
                    {
                        var k = deeperObjNameIdentifiers.Item;
                        var ids = k.Identifiers;
                        // ImmutableArray.Add returns a new array and leaves k.Identifiers
                        // unchanged. For a prefix [A, B] and codeunitId C the name becomes A.B.C.
                        fqn = new QualifiedName(ids.Add(codeunitId));
                    }

                    // When the data type gives no reference for the name, the method ends without
                    // a link.
                    var v = dataType.TryGetObjectNameReference(fqn);
                    if (v.IsNone)
                    {
                        return;
                    }
                    else
                    {
                        var usageObjRef = v.Item;
                        // The reference is resolved relative to the object that owns the current
                        // node. A match needs both a resolved symbol and equality with
                        // targetSymbol.
                        var usageSymbol = options.workspaceSymbols.TryObjectSymbol(nodePath.ObjectSymbol, usageObjRef);
                        if (usageSymbol.IsSome && usageSymbol.Item == targetSymbol)
                        {
                            // The link records the source object and the RUN identifier, and
                            // carries neither usage flags nor a string.
                            results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(potentialUsage), (FSharpOption<SemanticAnalysis.CodeUsageFlags>?)null, (FSharpOption<string>?)null));
                            return;
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Looks at the first argument of a codeunit run call and handles two shapes. An integer
        /// literal is looked up as an object id through sfns. A Dot or Scope binary operation with
        /// an identifier on the right has its left side resolved to a scope, and the right
        /// identifier is handed to CheckCodeunitReference. Any other first argument, or no
        /// argument, adds nothing.
        /// </summary>
        internal static void CheckRunArgument(
            FindUsageOptions options,
            int targetSymbol,
            QualifiedObjectReference sourceObjectRef,
            System.Collections.Generic.List<SemanticAnalysis.Link> results,
            Identifier potentialUsage,
            SemanticAnalysis.NodePath nodePath,
            FSharpOption<Expression> argsOpt,
            DataType sfns,
            Unit unitVar
        )
        {
            System.Collections.Generic.IEnumerable<Expression> expressions;
            var matchValue = argsOpt;
            // A missing argument option is null, which yields an empty sequence, so TryHead below
            // gives None and nothing is checked.
            if (matchValue is not null)
            {
                var strippedParenthesesExp = matchValue;
                // The argument expression becomes a sequence of expressions, and only its first
                // element matters below.
                expressions = Vallavan.Syntax.Extensions.SyntaxExtensions.__n27c33b4dd251be75ca02a0c0(strippedParenthesesExp.Value);
            }
            else
            {
                expressions = SeqModule.Empty<Expression>();
            }

            // Later arguments are never inspected.
            var firstArg = SeqModule.TryHead(expressions);
            if (firstArg is not null)
            {
                var matchValue_1 = firstArg;
                // Example: for a first argument of 50100, Item1 is 50100 and that number is passed
                // to TryGetObjectIdReference on the codeunit data type.
                if (matchValue_1.Value.IsInteger)
                {
                    var integerExp = (Expression.Integer)matchValue_1.Value;
                    var i = integerExp.Item;
                    var objectId = i.Item1;
                    // An id that the data type cannot map to a reference ends the check without a
                    // link.
                    var matchValue_2 = sfns.TryGetObjectIdReference(objectId);
                    if (matchValue_2.IsNone)
                    {
                        return;
                    }
                    else
                    {
                        var objRef = matchValue_2.Item;
                        // The resolution again uses the current node's object symbol as context,
                        // as CheckCodeunitReference does.
                        var usageSymbol = options.workspaceSymbols.TryObjectSymbol(nodePath.ObjectSymbol, objRef);
                        if (usageSymbol.IsSome && usageSymbol.Item == targetSymbol)
                        {
                            results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(potentialUsage), (FSharpOption<SemanticAnalysis.CodeUsageFlags>?)null, (FSharpOption<string>?)null));
                            return;
                        }

                        return;
                    }
                }
                else if (matchValue_1.Value.IsBinaryOp)
                {
                    var binaryOpExp = (Expression.BinaryOp)matchValue_1.Value;
                    var t = binaryOpExp.Item;
                    // Both the Dot and the Scope operator qualify, but only when the right operand
                    // is a plain identifier; other right operands fall through and add nothing.
                    if ((t.Item2 == BinaryOperator.Dot || t.Item2 == BinaryOperator.Scope) && t.Item3.IsIdentifier)
                    {
                        var identifierExp = (Expression.Identifier)t.Item3;
                        var fieldId = identifierExp.Item;
                        var cu = t.Item1;
                        // Only the left operand is resolved; a None scope (null) stops here.
                        FSharpOption<SemanticAnalysis.ScopeModule.Scope> objectScope = nodePath.ResolveScope(cu, options.workspaceSymbols);
                        if (objectScope is not null)
                        {
                            // The right-hand identifier becomes the last part of the qualified
                            // name that CheckCodeunitReference builds.
                            CheckCodeunitReference(options, targetSymbol, sourceObjectRef, results, potentialUsage, nodePath, fieldId, objectScope, null);
                            return;
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the RUN identifier against the workspace and proceeds only for a built-in
        /// function reference that carries a scope. Three scope shapes are tried in a fixed order:
        /// eyy, then ezb, then eyz. The first non-null result decides the outcome and the method
        /// returns, even when that shape yields no match, so later shapes are never consulted.
        /// </summary>
        internal static void CheckBuiltInRunTarget(
            FindUsageOptions options,
            int targetSymbol,
            QualifiedObjectReference sourceObjectRef,
            System.Collections.Generic.List<SemanticAnalysis.Link> results,
            Identifier potentialUsage,
            SemanticAnalysis.NodePath nodePath,
            FSharpOption<Expression> argsOpt,
            Unit unitVar
        )
        {
            var declarationReference = nodePath.Resolve(potentialUsage, options.workspaceSymbols);
            if (declarationReference.IsBuiltInFunctionDeclarationReference)
            {
                var builtInReference = (SemanticAnalysis.DeclarationReference.BuiltInFunctionDeclarationReference)declarationReference;
                // item2 is an F# option, and null means no scope, which adds nothing.
                if (builtInReference.item2 is not null)
                {
                    var scope = builtInReference.item2;
                    var matchValue = SemanticAnalysis.ScopeModule.eyy(scope.Value);
                    if (matchValue != null)
                    {
                        var namedTypeDef = matchValue.Value.Item1;
                        // The named type definition is turned into an object reference; when none
                        // can be made, the method returns without trying the ezb or eyz shapes.
                        var matchValue_1 = Vallavan.Syntax.Extensions.SyntaxExtensions.__n4513c889cf724ffe3b16df8f(namedTypeDef);
                        if (matchValue_1.IsNone)
                        {
                            return;
                        }

                        var objRef = matchValue_1.Item;
                        var usageSymbol = options.workspaceSymbols.TryObjectSymbol(nodePath.ObjectSymbol, objRef);
                        if (usageSymbol.IsSome && usageSymbol.Item == targetSymbol)
                        {
                            results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(potentialUsage), (FSharpOption<SemanticAnalysis.CodeUsageFlags>?)null, (FSharpOption<string>?)null));
                            return;
                        }

                        // Reached on a symbol mismatch; the remaining shapes are skipped
                        // deliberately by this return.
                        return;
                    }

                    var matchValue_3 = SemanticAnalysis.ScopeModule.ezb(scope.Value);
                    if (matchValue_3 != null)
                    {
                        var qfor = matchValue_3.Value;
                        // ContextFreeObjectSymbol gives a plain symbol number, compared directly
                        // and resolved without the current node as context.
                        var usageSymbol = options.workspaceSymbols.ContextFreeObjectSymbol(qfor);
                        if (usageSymbol == targetSymbol)
                        {
                            results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(potentialUsage), (FSharpOption<SemanticAnalysis.CodeUsageFlags>?)null, (FSharpOption<string>?)null));
                            return;
                        }

                        return;
                    }

                    // Only the eyz shape reads the call's arguments, and only for a codeunit data
                    // type.
                    var matchValue_5 = SemanticAnalysis.ScopeModule.eyz(scope.Value);
                    if (matchValue_5 != null)
                    {
                        var dataType = matchValue_5.Value.Item1;

                        // A non-codeunit data type falls through to the end of the method and adds
                        // nothing.
                        if (string.Equals(dataType.Name, "CODEUNIT", StringComparison.OrdinalIgnoreCase))
                        {
                            dataType = matchValue_5.Value.Item1;
                            // The data type is passed on as sfns so that an integer first argument
                            // can be mapped to an object reference.
                            CheckRunArgument(
                                options,
                                targetSymbol,
                                sourceObjectRef,
                                results,
                                potentialUsage,
                                nodePath,
                                argsOpt,
                                dataType,
                                null
                            );
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gate for run calls. Any identifier other than a case-insensitive "RUN" returns at once.
        /// Its parameter order differs from the other checks, with nodePath before potentialUsage
        /// and results last, so arguments must be matched by position with care.
        /// </summary>
        internal static void CheckRunCall(
            FindUsageOptions options,
            int targetSymbol,
            QualifiedObjectReference sourceObjectRef,
            SemanticAnalysis.NodePath nodePath,
            Identifier potentialUsage,
            FSharpOption<Expression> argsOpt,
            System.Collections.Generic.List<SemanticAnalysis.Link> results
        )
        {
            if (string.Equals(potentialUsage.Name, "RUN", StringComparison.OrdinalIgnoreCase))
            {
            }
            else
            {
                return;
            }

            CheckBuiltInRunTarget(options, targetSymbol, sourceObjectRef, results, potentialUsage, nodePath, argsOpt, null);
        }

        /// <summary>
        /// Checks one identifier. "RUN" is sent down the run-call path; other names are resolved
        /// and, for built-in functions with a scope, only the eyy and ezb shapes are tried. In the
        /// eyy case the link also records usage flags.
        /// </summary>
        internal static void CheckFunctionUsage(
            FindUsageOptions options,
            System.Collections.Generic.List<SemanticAnalysis.Link> results,
            int targetObject,
            QualifiedObjectReference sourceObjectRef,
            Identifier potentialUsage,
            SemanticAnalysis.NodePath nodePath,
            FSharpOption<Expression> argsOpt,
            Unit unitVar
        )
        {
            // Run calls take the separate path and never reach the flag-building branch below.
            if (string.Equals(potentialUsage.Name, "RUN", StringComparison.OrdinalIgnoreCase))
            {
                CheckRunCall(options, targetObject, sourceObjectRef, nodePath, potentialUsage, argsOpt, results);
                return;
            }

            var declarationReference = nodePath.Resolve(potentialUsage, options.workspaceSymbols);
            if (declarationReference.IsBuiltInFunctionDeclarationReference)
            {
                var builtInReference = (SemanticAnalysis.DeclarationReference.BuiltInFunctionDeclarationReference)declarationReference;
                if (builtInReference.item2 is not null)
                {
                    var scope = builtInReference.item2;
                    var matchValue = SemanticAnalysis.ScopeModule.eyy(scope.Value);
                    if (matchValue != null)
                    {
                        // Unlike in the run path, the object reference below is resolved relative
                        // to this default parent object id rather than nodePath.ObjectSymbol.
                        var defaultParentObjectId = matchValue.Value.Item2;
                        var namedTypeDef = matchValue.Value.Item1;
                        // The scope is read as a TypeScope to get its third item, an optional
                        // metadata value used for the Target flag.
                        var metadata = ((SemanticAnalysis.ScopeModule.Scope.TypeScope)scope.Value).Item3;
                        var matchValue_1 = Vallavan.Syntax.Extensions.SyntaxExtensions.__n4513c889cf724ffe3b16df8f(namedTypeDef);
                        if (matchValue_1.IsNone)
                        {
                            // With no object reference from the type definition, the ezb shape is
                            // not tried either.
                            return;
                        }

                        var objRef = matchValue_1.Item;
                        var usageSymbolOption = options.workspaceSymbols.TryObjectSymbol(defaultParentObjectId, objRef);
                        if (usageSymbolOption.IsSome && usageSymbolOption.Item == targetObject)
                        {
                            // A missing SingleInstance property counts as false; only a present
                            // property with the value true sets this.
                            var isSingleInstance = options.workspaceSymbols.Object(usageSymbolOption.Item).TryGetBooleanProperty("SingleInstance") is { } singleInstance && singleInstance.Value;
                            bool isTarget;
                            if (metadata is not null)
                            {
                                var mt = metadata;
                                // Without metadata the Target flag is never set.
                                isTarget = mt.Value.eze;
                            }
                            else
                            {
                                isTarget = false;
                            }

                            SemanticAnalysis.CodeUsageFlags flags1;
                            // Flags combine bitwise. Example: single instance and eze both true
                            // give Target | SingleInstance; both false give None.
                            if (isSingleInstance)
                            {
                                flags1 = SemanticAnalysis.CodeUsageFlags.SingleInstance;
                            }
                            else
                            {
                                flags1 = SemanticAnalysis.CodeUsageFlags.None;
                            }

                            SemanticAnalysis.CodeUsageFlags flags2;
                            if (isTarget)
                            {
                                flags2 = SemanticAnalysis.CodeUsageFlags.Target | flags1;
                            }
                            else
                            {
                                flags2 = flags1;
                            }

                            // This is the only link in the document that is built with flags.
                            results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(potentialUsage), FSharpOption<SemanticAnalysis.CodeUsageFlags>.Some(flags2), null));
                            return;
                        }

                        return;
                    }

                    // Reached only when eyy gave null; a match here adds a link without flags.
                    var matchValue_3 = SemanticAnalysis.ScopeModule.ezb(scope.Value);
                    if (matchValue_3 != null)
                    {
                        var qfor = matchValue_3.Value;
                        var usageSymbol = options.workspaceSymbols.ContextFreeObjectSymbol(qfor);
                        if (usageSymbol == targetObject)
                        {
                            results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(potentialUsage), (FSharpOption<SemanticAnalysis.CodeUsageFlags>?)null, (FSharpOption<string>?)null));
                            return;
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for one identifier during the fold. It continues to CheckFunctionUsage only
        /// when some entry of systemFunctionNames satisfies MatchesUsageName for the identifier. An
        /// empty list never matches, so nothing is added.
        /// </summary>
        internal static void CheckSystemFunctionUsage(
            FindUsageOptions options,
            FSharpList<string> systemFunctionNames,
            System.Collections.Generic.List<SemanticAnalysis.Link> results,
            int targetObject,
            QualifiedObjectReference sourceObjectRef,
            SemanticAnalysis.NodePath nodePath,
            Identifier potentialUsage,
            FSharpOption<Expression> argsOpt
        )
        {
            if (ListModule.Exists<string>(new MatchesUsageName(potentialUsage), systemFunctionNames))
            {
            }
            else
            {
                return;
            }

            CheckFunctionUsage(
                options,
                results,
                targetObject,
                sourceObjectRef,
                potentialUsage,
                nodePath,
                argsOpt,
                null
            );
        }

        /// <summary>
        /// Walks the whole source object once and collects usages of the target object made through
        /// the listed system function names. All combiner slots are copied from
        /// NodePathUnitCombiners except two expression slots, which are replaced. The fold then
        /// runs with a node-path context builder bound to the workspace symbols.
        /// </summary>
        internal static void FindAllUsages(
            FindUsageOptions options,
            SemanticAnalysis.NodePath top,
            Combiners<SemanticAnalysis.NodePath, Unit> NodePathUnitCombiners,
            FSharpList<string> systemFunctionNames,
            System.Collections.Generic.List<SemanticAnalysis.Link> results
        )
        {
            // targetObjectId must hold a value, because .Value is read without a check.
            var targetObject = options.targetObjectId.Value;
            var objectTree = options.sourceAlObject;
            // Every link added during this walk records this reference, made of the source
            // module's guid and the object's name reference.
            var sourceObjectRef = new QualifiedObjectReference(options.sourceModuleGuid, objectTree.NameReference);
            var stmtCombiners = NodePathUnitCombiners.StmtCombiners;
            var expCombiners = NodePathUnitCombiners.ExpCombiners;
            // The constructors are positional, so slot order must match ExpCombiners exactly. The
            // replacements sit between fExpressionSequence and fQualifiedName and between
            // fBracketedExp and fDate.
            var combiners = new Combiners<SemanticAnalysis.NodePath, Unit>(
                stmtCombiners,
                new ExpCombiners<SemanticAnalysis.NodePath, Unit>(
                    expCombiners.fExpressionEmpty,
                    expCombiners.fIdentifierSequence,
                    expCombiners.fExpressionSequence,
                    new SystemFunctionCallUsage(options, systemFunctionNames, results, targetObject, sourceObjectRef),
                    expCombiners.fQualifiedName,
                    expCombiners.fBigInt,
                    expCombiners.fBracketedExp,
                    new SystemFunctionExpressionUsage(options, systemFunctionNames, results, targetObject, sourceObjectRef),
                    expCombiners.fDate,
                    expCombiners.fDateTime,
                    expCombiners.fFalse,
                    expCombiners.fInt,
                    expCombiners.fUnaryOp,
                    expCombiners.fBinaryOp,
                    expCombiners.fConditional,
                    expCombiners.fArrayRef,
                    expCombiners.fIn,
                    expCombiners.fReal,
                    expCombiners.fString,
                    expCombiners.fTime,
                    expCombiners.fTrue
                ),
                NodePathUnitCombiners.CodeCombiners,
                NodePathUnitCombiners.PropertyCombiners,
                NodePathUnitCombiners.PageCombiners,
                NodePathUnitCombiners.ReportCombiners,
                NodePathUnitCombiners.TableCombiners,
                NodePathUnitCombiners.QueryCombiners,
                NodePathUnitCombiners.XmlPortCombiners,
                NodePathUnitCombiners.EnumCombiners,
                NodePathUnitCombiners.DotNetCombiners,
                NodePathUnitCombiners.ObjectCombiners
            );
            var postSource = objectTree;
            var preSource = top;
            // Uses the same builder options as FindPropertyUsages, so node paths carry workspace
            // symbol information that Resolve and ResolveScope use.
            var builderOptions = new NodePathContextBuilder.NodePathContextBuilderOptions(true, false, false, true, FSharpOption<WorkspaceSymbolIndex>.Some(options.workspaceSymbols), null);
            var contextBuilder = NodePathContextBuilder.egh(builderOptions);
            // A fully recursive step visits nested nodes, so calls inside any statement or
            // expression are reached.
            var visitStep = RecursionControl.FullyRecursive<SemanticAnalysis.NodePath>();
            var context = (Unit)null;
            // The object tree is folded starting from the path top, with a null Unit as context.
            // Results are gathered only through the Add calls on the shared list.
            Vallavan.Folder.Folder.__n6a8a7cdb876f765266b2f9f5<SemanticAnalysis.NodePath, Unit>(postSource, preSource, contextBuilder, visitStep, context, combiners);
        }

        /// <summary>
        /// Like FindAllUsages, but with no name filter. The same two expression slots get
        /// ObjectCallUsage and ObjectExpressionUsage, and one property slot gets
        /// RunObjectPropertyUsage, so matches are found both in code and in property values.
        /// </summary>
        internal static void FindPropertyUsages(
            FindUsageOptions options,
            SemanticAnalysis.NodePath top,
            Combiners<SemanticAnalysis.NodePath, Unit> NodePathUnitCombiners,
            System.Collections.Generic.List<SemanticAnalysis.Link> results
        )
        {
            var targetObject = options.targetObjectId.Value;
            var objectTree = options.sourceAlObject;
            var sourceObjectRef = new QualifiedObjectReference(options.sourceModuleGuid, objectTree.NameReference);
            var stmtCombiners = NodePathUnitCombiners.StmtCombiners;
            var expCombiners = NodePathUnitCombiners.ExpCombiners;
            // The order here matches the ExpCombiners constructor slot for slot; moving an entry
            // would put a combiner in the wrong slot.
            var newExpCombiners = new ExpCombiners<SemanticAnalysis.NodePath, Unit>(
                expCombiners.fExpressionEmpty,
                expCombiners.fIdentifierSequence,
                expCombiners.fExpressionSequence,
                new ObjectCallUsage(options, results, targetObject, sourceObjectRef),
                expCombiners.fQualifiedName,
                expCombiners.fBigInt,
                expCombiners.fBracketedExp,
                new ObjectExpressionUsage(options, results, targetObject, sourceObjectRef),
                expCombiners.fDate,
                expCombiners.fDateTime,
                expCombiners.fFalse,
                expCombiners.fInt,
                expCombiners.fUnaryOp,
                expCombiners.fBinaryOp,
                expCombiners.fConditional,
                expCombiners.fArrayRef,
                expCombiners.fIn,
                expCombiners.fReal,
                expCombiners.fString,
                expCombiners.fTime,
                expCombiners.fTrue
            );
            var codeCombiners = NodePathUnitCombiners.CodeCombiners;
            var propertyCombiners = NodePathUnitCombiners.PropertyCombiners;
            // The only replaced property slot lies between fBooleanProperty and
            // fObjectReferencesProperty; every other property combiner is passed through
            // unchanged.
            var newPropertyCombiners = new PropertyCombiners<SemanticAnalysis.NodePath, Unit>(
                propertyCombiners.fPermissionEmpty,
                propertyCombiners.fPermissionSequence,
                propertyCombiners.fPermission,
                propertyCombiners.fPropertyEmpty,
                propertyCombiners.fPropertySequence,
                propertyCombiners.fPropertyNull,
                propertyCombiners.fStringProperty,
                propertyCombiners.fEnumLiteralProperty,
                propertyCombiners.fEnumLiteralsProperty,
                propertyCombiners.fLabelProperty,
                propertyCombiners.fOptionStringProperty,
                propertyCombiners.fMultiLanguageProperty,
                propertyCombiners.fInterfaceImplementationsProperty,
                propertyCombiners.fIntProperty,
                propertyCombiners.fBooleanProperty,
                new RunObjectPropertyUsage(options, results, targetObject, sourceObjectRef),
                propertyCombiners.fObjectReferencesProperty,
                propertyCombiners.fPermissionProperty,
                propertyCombiners.fExpressionProperty,
                propertyCombiners.fLiteralOrEnumLiteralProperty,
                propertyCombiners.fTableRelationProperty,
                propertyCombiners.fViewProperty,
                propertyCombiners.fOrderByProperty,
                propertyCombiners.fLinkProperty,
                propertyCombiners.fCalcFormulaProperty,
                propertyCombiners.fFieldListProperty,
                propertyCombiners.fPageFieldReferenceProperty,
                propertyCombiners.fTrigger,
                propertyCombiners.fProperties,
                propertyCombiners.fTableRelationList,
                propertyCombiners.fTableRelation,
                propertyCombiners.fConditionList,
                propertyCombiners.fCondition,
                propertyCombiners.fConditionExpressionConst,
                propertyCombiners.fConditionExpressionFilter,
                propertyCombiners.fAtomicFilterExpression,
                propertyCombiners.fUnaryFilterExpression,
                propertyCombiners.fRangeFromFilterExpression,
                propertyCombiners.fSimpleBinaryFilterExpression,
                propertyCombiners.fCompositeBinaryFilterExpression,
                propertyCombiners.fConditionExpressionField,
                propertyCombiners.fConditionExpressionDataItemField,
                propertyCombiners.fCalcFormula,
                propertyCombiners.fOrderByExpressionList,
                propertyCombiners.fOrderByExpression,
                propertyCombiners.fViewExpression
            );
            // Statement, code, page, report, table, query, xmlport, enum, .NET and object
            // combiners come straight from the caller; only the expression and property sets are
            // the rebuilt ones.
            var combiners = new Combiners<SemanticAnalysis.NodePath, Unit>(
                stmtCombiners,
                newExpCombiners,
                codeCombiners,
                newPropertyCombiners,
                NodePathUnitCombiners.PageCombiners,
                NodePathUnitCombiners.ReportCombiners,
                NodePathUnitCombiners.TableCombiners,
                NodePathUnitCombiners.QueryCombiners,
                NodePathUnitCombiners.XmlPortCombiners,
                NodePathUnitCombiners.EnumCombiners,
                NodePathUnitCombiners.DotNetCombiners,
                NodePathUnitCombiners.ObjectCombiners
            );
            var postSource = objectTree;
            var preSource = top;
            // The context builder matches the one in FindAllUsages, so both walks see the same
            // node-path resolution.
            var builderOptions = new NodePathContextBuilder.NodePathContextBuilderOptions(true, false, false, true, FSharpOption<WorkspaceSymbolIndex>.Some(options.workspaceSymbols), null);
            var contextBuilder = NodePathContextBuilder.egh(builderOptions);
            var visitStep = RecursionControl.FullyRecursive<SemanticAnalysis.NodePath>();
            var context = (Unit)null;
            // Same fold as in FindAllUsages: the object tree is walked from top, and results grow
            // through the replaced combiners.
            Vallavan.Folder.Folder.__n6a8a7cdb876f765266b2f9f5<SemanticAnalysis.NodePath, Unit>(postSource, preSource, contextBuilder, visitStep, context, combiners);
        }
    }
}

/*
 * Turns resolved tokens of a code line into Container values and uses them to style the displayed
 * code and to navigate from it. Identifiers and integer arguments are resolved through the
 * workspace symbol index and a NodePath. The result picks a container case: a keyword, a table
 * trigger, a clear-record, set-current-key or transfer-fields call, an object reference or a plain
 * identifier. TokenPosition and TryDeclarationReference read the position and the reference back
 * out of a container, and ApplyDeclarationStyle colours a WPF Run by that reference. The remaining
 * functions build click handlers and navigation, and NavigateToKey passes along a link back to the
 * code line the navigation started from.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Documents;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Index = Vallavan.Index;
using Expression = Vallavan.Syntax.Expression;
using Scope = Vallavan.Semantics.SemanticAnalysis.ScopeModule.Scope;

namespace IxdaRio.ViewModel
{
    [global::Microsoft.FSharp.Core.AutoOpen]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class CodeViewModels
    {
        /// <summary>
        /// Wraps a dereference click for a declaration reference view model as an F# function from
        /// RoutedEventArgs to Unit; the returned DereferenceHandler captures the view model and the
        /// optional source link.
        /// </summary>
        internal static FSharpFunc<RoutedEventArgs, Unit> MakeDereferenceHandler<TSender>(
          CodeViewModels.DeclarationReferenceViewModel @this,
          FSharpOption<Link> sourceLinkOpt,
          TSender sender)
        {
            return new CodeViewModels.DereferenceHandler(@this, sourceLinkOpt);
        }

        /// <summary>
        /// Container cases that carry a declaration reference keep their position in item1, and the
        /// token-only cases keep it in item. Any other case yields null, which F# reads as None.
        /// </summary>
        public static FSharpOption<Position> TokenPosition(CodeViewModels.Container container)
        {
            switch (container)
            {
                case CodeViewModels.Container.IdentifierContainer identifier:
                    return FSharpOption<Position>.Some(identifier.item1);
                case CodeViewModels.Container.SetCurrentKeyContainer setCurrentKey:
                    return FSharpOption<Position>.Some(setCurrentKey.item1);
                case CodeViewModels.Container.TransferFieldsContainer transferFields:
                    return FSharpOption<Position>.Some(transferFields.item1);
                case CodeViewModels.Container.ClearRecordContainer clearRecord:
                    return FSharpOption<Position>.Some(clearRecord.item1);
                case CodeViewModels.Container.TableTriggerContainer tableTrigger:
                    return FSharpOption<Position>.Some(tableTrigger.item1);
                case CodeViewModels.Container.ObjectReferenceContainer objectReference:
                    return FSharpOption<Position>.Some(objectReference.item1);
                case CodeViewModels.Container.AssignOperatorContainer assignOperator:
                    return FSharpOption<Position>.Some(assignOperator.item);
                case CodeViewModels.Container.DotOperatorContainer dotOperator:
                    return FSharpOption<Position>.Some(dotOperator.item);
                case CodeViewModels.Container.SymbolOperatorContainer symbolOperator:
                    return FSharpOption<Position>.Some(symbolOperator.item);
                case CodeViewModels.Container.TextOperatorContainer textOperator:
                    return FSharpOption<Position>.Some(textOperator.item);
                case CodeViewModels.Container.SemicolonContainer semicolon:
                    return FSharpOption<Position>.Some(semicolon.item);
                case CodeViewModels.Container.ColonContainer colon:
                    return FSharpOption<Position>.Some(colon.item);
                case CodeViewModels.Container.CommaContainer comma:
                    return FSharpOption<Position>.Some(comma.item);
                case CodeViewModels.Container.BracketContainer bracket:
                    return FSharpOption<Position>.Some(bracket.item);
                case CodeViewModels.Container.NumericLiteralContainer numericLiteral:
                    return FSharpOption<Position>.Some(numericLiteral.item);
                case CodeViewModels.Container.DateTimeLiteralContainer dateTimeLiteral:
                    return FSharpOption<Position>.Some(dateTimeLiteral.item);
                case CodeViewModels.Container.BooleanLiteralContainer booleanLiteral:
                    return FSharpOption<Position>.Some(booleanLiteral.item);
                case CodeViewModels.Container.TextLiteralContainer textLiteral:
                    return FSharpOption<Position>.Some(textLiteral.item);
                case CodeViewModels.Container.KeywordContainer keyword:
                    return FSharpOption<Position>.Some(keyword.item);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the five container cases built from resolved identifiers hold a reference, in
        /// item3. Every other case, including keywords and literals, yields None (null), so callers
        /// must treat those tokens as having no declaration.
        /// </summary>
        public static FSharpOption<DeclarationReference> TryDeclarationReference(
          CodeViewModels.Container container)
        {
            switch (container)
            {
                case CodeViewModels.Container.IdentifierContainer identifier:
                    return FSharpOption<DeclarationReference>.Some(identifier.item3);
                case CodeViewModels.Container.SetCurrentKeyContainer setCurrentKey:
                    return FSharpOption<DeclarationReference>.Some(setCurrentKey.item3);
                case CodeViewModels.Container.TransferFieldsContainer transferFields:
                    return FSharpOption<DeclarationReference>.Some(transferFields.item3);
                case CodeViewModels.Container.ClearRecordContainer clearRecord:
                    return FSharpOption<DeclarationReference>.Some(clearRecord.item3);
                case CodeViewModels.Container.TableTriggerContainer tableTrigger:
                    return FSharpOption<DeclarationReference>.Some(tableTrigger.item3);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only system function references are styled, and any other reference leaves the run as it
        /// was. Within a branch a later assignment overrides an earlier one, so the order of the
        /// checks decides the final colour and weight.
        /// </summary>
        internal static void ApplyDeclarationStyle(
          Run run,
          CodeStyle codeStyle,
          DeclarationReference declRef,
          Unit unitVar)
        {
            if (declRef is DeclarationReference.SystemFunctionDeclarationReference functionDeclRef)
            {
                SystemFunctionDefinition functionDef = functionDeclRef.Item1;
                // A missing scope (None, stored as null) marks a call without a receiver; with a
                // scope the function is called as a member of some value.
                if (functionDeclRef.Item2 == null)
                {
                    // A span comparison with OrdinalIgnoreCase matches "Commit", "COMMIT" or
                    // "commit" alike, without building an upper-cased copy.
                    if (MemoryExtensions.Equals(MemoryExtensions.AsSpan(functionDef.Name), MemoryExtensions.AsSpan("Commit"), StringComparison.OrdinalIgnoreCase))
                    {
                        run.Foreground = codeStyle.commitForeground;
                        run.FontWeight = codeStyle.commitFontWeight;
                    }
                    else
                    {
                        run.Foreground = codeStyle.systemFunctionStaticMethodForeground;
                        run.FontWeight = codeStyle.systemFunctionStaticMethodFontWeight;
                    }
                    return;
                }
                Scope scope = functionDeclRef.Item2.Value;
                // Member method style is set first as the fallback. It stays only when the scope
                // has no raw table object reference; otherwise one of the record styles below
                // replaces it.
                run.Foreground = codeStyle.systemFunctionMemberMethodForeground;
                run.FontWeight = codeStyle.systemFunctionMemberMethodFontWeight;
                if (scope.TryGetTableObjectReferenceRaw == null)
                    return;
                // A record function without a Crud value gets the generic record style, and one
                // with a Crud value is coloured by its kind.
                FSharpOption<Crud> fsharpOption1 = functionDef.Crud;
                if (fsharpOption1 != null)
                {
                    switch (fsharpOption1.Value.Tag)
                    {
                        case Crud.Tags.Read:
                            run.Foreground = codeStyle.readRecordForeground;
                            run.FontWeight = codeStyle.readRecordFontWeight;
                            return;
                        case Crud.Tags.Update:
                            run.Foreground = codeStyle.updateRecordForeground;
                            run.FontWeight = codeStyle.updateRecordFontWeight;
                            return;
                        case Crud.Tags.Delete:
                            run.Foreground = codeStyle.deleteRecordForeground;
                            run.FontWeight = codeStyle.deleteRecordFontWeight;
                            return;
                        // Any tag other than Read, Update and Delete lands here and gets the
                        // create style.
                        default:
                            run.Foreground = codeStyle.createRecordForeground;
                            run.FontWeight = codeStyle.createRecordFontWeight;
                            return;
                    }
                }
                else
                {
                    run.Foreground = codeStyle.recordSystemFunctionForeground;
                    run.FontWeight = codeStyle.recordSystemFunctionFontWeight;
                    return;
                }
            }
        }

        /// <summary>
        /// Wraps navigation to a declaration as an F# click handler; the returned
        /// DereferenceLinkHandler holds the workspace and the reference.
        /// </summary>
        internal static FSharpFunc<RoutedEventArgs, Unit> MakeDereferenceLinkHandler<TSender>(
          IAppWorkspace context,
          DeclarationReference functionDeclRef,
          TSender sender)
        {
            return new CodeViewModels.DereferenceLinkHandler(context, functionDeclRef);
        }

        /// <summary>
        /// Opens the declaration of a key, or of a trigger through NavigateToTrigger, and passes a
        /// way back. The target comes from globalizing the reference with the module id and the
        /// origin object, then turning it into a link through the workspace symbol index. The
        /// navigator is told to load the target and to report errors in a dialog.
        /// </summary>
        internal static void NavigateToKey<TSender>(
          string source,
          Guid moduleId,
          IAppWorkspace context,
          QualifiedObjectReference origin,
          Position p,
          DeclarationReference keyDeclRef,
          TSender sender,
          RoutedEventArgs args)
        {
            // The back link points at the code line of the usage in the origin object (LinkInfo
            // has no field for the line's text).
            Link standardLink = Link.NewCodeLineLink(p.StartIndex);
            LinkInfo linkInfo = LinkInfo.Create(origin, standardLink, null, null);
            // The back link is passed as the optional second link of the navigation options,
            // wrapped with the origin object as an external reference link.
            FSharpOption<Link> codeLocalPath = FSharpOption<Link>.Some(Link.NewExternalReferenceLink(linkInfo));
            context.Navigator.GoTo(new NavigatorOptions(keyDeclRef.Globalize(moduleId, origin.Object).Link(context.SymbolIndex), codeLocalPath, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
        }

        /// <summary>
        /// A trigger reached from a code line: navigates like NavigateToKey, with the trigger as the target.
        /// </summary>
        internal static void NavigateToTrigger<TSender>(
          string source,
          Guid moduleId,
          IAppWorkspace context,
          QualifiedObjectReference origin,
          DeclarationReference triggerDeclRef,
          Position p,
          TSender sender,
          RoutedEventArgs args)
        {
            // NavigateToTrigger takes the declaration reference before the position, while
            // NavigateToKey takes them the other way round. This call reorders them, so a change
            // to either parameter list must keep the call matching.
            NavigateToKey(source, moduleId, context, origin, p, triggerDeclRef, sender, args);
        }

        /// <summary>
        /// Same shape as MakeDereferenceLinkHandler, except that the returned handler is a
        /// NavigateToFunction built from the workspace and the function's declaration reference.
        /// </summary>
        internal static FSharpFunc<RoutedEventArgs, Unit> MakeNavigateToFunction<TSender>(
          IAppWorkspace context,
          DeclarationReference functionDeclRef,
          TSender sender)
        {
            return new CodeViewModels.NavigateToFunction(context, functionDeclRef);
        }

        /// <summary>
        /// Yields the WPF inlines for one code line from its containers. showComments is passed on
        /// unchanged, and InlineSequence does the work, receiving null, 0 and null for its
        /// remaining arguments.
        /// </summary>
        internal static IEnumerable<Inline> CodeLineInlines(
          CodeViewModels.CodeLine @this,
          IEnumerable<CodeViewModels.Container> containers,
          bool showComments)
        {
            return new CodeViewModels.InlineSequence(@this, containers, showComments, null, 0, null);
        }

        /// <summary>
        /// A trigger container needs all of these: a system function reference whose name
        /// TableTrigger maps to a trigger, a scope on that reference, a table object reference from
        /// the scope, and exactly one basis object for that table. Any other miss falls back to an
        /// identifier container.
        /// </summary>
        internal static CodeViewModels.Container IdentifierOrTableTriggerContainer(
          Index.WorkspaceSymbolIndex index,
          NodePath nodePath,
          Identifier usage,
          Position p_T_ID,
          DeclarationReference search,
          Unit unitVar)
        {
            if (search is DeclarationReference.SystemFunctionDeclarationReference tuple)
            {
                SystemFunctionDefinition functionDef = tuple.Item1;
                if (TableTrigger.TryOfFunctionName(functionDef.Name) != null)
                {
                    functionDef = tuple.Item1;
                    FSharpOption<Scope> tableObjectReferenceRaw = tuple.Item2;
                    // Here a trigger function name without a scope throws instead of falling back
                    // to an identifier container.
                    if (tableObjectReferenceRaw == null)
                        throw new Exception("Expected scope to be Some");
                    FSharpOption<QualifiedObjectReference> tableObjectReference1 = tableObjectReferenceRaw.Value.TryGetTableObjectReference(index);
                    if (tableObjectReference1 != null)
                    {
                        FSharpOption<QualifiedObjectReference> tableObjectReference2 = tableObjectReference1;
                        QualifiedObjectReference tableObjectRef = tableObjectReference2.Value;
                        TableTrigger tableTriggerType = TableTrigger.TryOfFunctionName(functionDef.Name).Value;
                        // The table object is looked up with no module id (ValueNone). When the
                        // lookup gives None, the usage falls through to a plain identifier
                        // container.
                        FSharpOption<QualifiedObjectReference> tableDeclarationRef1 = TryExactlyOneBasisObjectReference(index, new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, tableObjectRef.Object));
                        if (tableDeclarationRef1 != null)
                        {
                            FSharpOption<QualifiedObjectReference> tableDeclarationRef2 = tableDeclarationRef1;
                            QualifiedObjectReference referenced = tableDeclarationRef2.Value;
                            // The result of ResolveTableTrigger, for the current module, the
                            // single basis table object and the trigger kind, becomes the
                            // container's last value.
                            return CodeViewModels.Container.NewTableTriggerContainer(p_T_ID, usage, search, NodePath.ResolveTableTrigger(nodePath.ModuleId, referenced.Object, tableTriggerType, index));
                        }
                    }
                }
            }
            return CodeViewModels.Container.NewIdentifierContainer(p_T_ID, usage, search);
        }

        /// <summary>
        /// A usage is treated as the BREAK keyword only when three things hold: the name is exactly
        /// "BREAK" by a case-sensitive comparison, StopIndex minus StartIndex is 5, and resolution
        /// finds nothing. For example, "BREAK" at StartIndex 40 and StopIndex 45 that resolves to
        /// nothing becomes a keyword container. A resolvable BREAK stays an identifier, and "break"
        /// in lower case is never matched here.
        /// </summary>
        internal static CodeViewModels.Container IdentifierOrBreakContainer(
          Index.WorkspaceSymbolIndex index,
          NodePath nodePath,
          Identifier usage)
        {
            string name = usage.Name;
            Position position = usage.Position;
            DeclarationReference search = nodePath.Resolve(usage, index);
            if (string.Equals(name, "BREAK") && position.StopIndex - position.StartIndex == "BREAK".Length && search.IsUnresolvable)
                return CodeViewModels.Container.NewKeywordContainer(position);
            // Every other usage goes on to the table trigger check, with the position taken from
            // the usage itself.
            return CodeViewModels.IdentifierOrTableTriggerContainer(index, nodePath, usage, position, search, null);
        }

        /// <summary>
        /// Uses the call's arguments to give special containers to CLEAR, SETCURRENTKEY,
        /// TRANSFERFIELDS and the table trigger functions. Names are compared case-insensitively.
        /// Every path that does not return early ends as a plain identifier container at the
        /// bottom.
        /// </summary>
        internal static CodeViewModels.Container CallIdentifierContainer(
          Index.WorkspaceSymbolIndex index,
          NodePath nodePath,
          Identifier usage,
          Expression args)
        {
            Position position = usage.Position;
            DeclarationReference search = nodePath.Resolve(usage, index);
            if (search is DeclarationReference.SystemFunctionDeclarationReference functionDeclRef)
            {
                // Without a scope only CLEAR is checked; SETCURRENTKEY, TRANSFERFIELDS and the
                // triggers are only recognised with a scope, in the else branch.
                if (functionDeclRef.Item2 == null)
                {
                    string name = functionDeclRef.Item1.Name;
                    if (MemoryExtensions.Equals(MemoryExtensions.AsSpan(name), MemoryExtensions.AsSpan("CLEAR"), StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first element of the sequence from __n27c33b4dd251be75ca02a0c0
                        // is used, and its scope decides the container.
                        FSharpOption<Expression> head2 = SeqModule.TryHead<Expression>(Vallavan.Syntax.Extensions.SyntaxExtensions.__n27c33b4dd251be75ca02a0c0(args));
                        // PrintFormatToStringThenFail throws after formatting search with %A, so
                        // the Value read below is reached only when an argument exists.
                        if (head2 == null)
                            PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<DeclarationReference, Unit>, Unit, string, Unit, DeclarationReference>("Syntax error: Expected an argument to CLEAR function: %A")).Invoke(search);
                        Expression expression = head2.Value;
                        FSharpOption<Scope> scopeRaw = nodePath.ResolveScope(expression, index);
                        if (scopeRaw == null)
                            return CodeViewModels.Container.NewIdentifierContainer(position, usage, search);
                        // CLEAR gets the clear-record container only when the argument's scope has
                        // a raw table object reference. A scope without one falls through to the
                        // identifier container at the end.
                        if (scopeRaw.Value.TryGetTableObjectReferenceRaw != null)
                            return CodeViewModels.Container.NewClearRecordContainer(position, usage, search);
                    }
                }
                else
                {
                    FSharpOption<Scope> scopeRaw = functionDeclRef.Item2;
                    string name = functionDeclRef.Item1.Name;
                    // In this branch scopeRaw is Some, so reading Value below cannot fail. Without
                    // a table object reference, SETCURRENTKEY falls through to a plain identifier
                    // container.
                    if (MemoryExtensions.Equals(MemoryExtensions.AsSpan(name), MemoryExtensions.AsSpan("SETCURRENTKEY"), StringComparison.OrdinalIgnoreCase))
                    {
                        Scope scope = scopeRaw.Value;
                        FSharpOption<QualifiedObjectReference> tableObjectReference1 = scope.TryGetTableObjectReference(index);
                        if (tableObjectReference1 != null)
                        {
                            FSharpOption<QualifiedObjectReference> tableObjectReference2 = tableObjectReference1;
                            QualifiedObjectReference tableObjectRef = tableObjectReference2.Value;
                            // Truncate(1) keeps at most the first identifier of the sequence from
                            // __nd67096347ce7947f8083ed45, so ResolveKeyOfTable gets a list of
                            // zero or one names together with the table object and the module id.
                            FSharpList<Identifier> keyName = SeqModule.ToList(SeqModule.Truncate(1, Vallavan.Syntax.Extensions.SyntaxExtensions.__nd67096347ce7947f8083ed45(args)));
                            return CodeViewModels.Container.NewSetCurrentKeyContainer(position, usage, search, ResolveKeyOfTable(nodePath.ModuleId, tableObjectRef.Object, keyName, index));
                        }
                    }
                    else if (MemoryExtensions.Equals(MemoryExtensions.AsSpan(functionDeclRef.Item1.Name), MemoryExtensions.AsSpan("TRANSFERFIELDS"), StringComparison.OrdinalIgnoreCase))
                    {
                        FSharpOption<Expression> head1 = SeqModule.TryHead<Expression>(Vallavan.Syntax.Extensions.SyntaxExtensions.__n27c33b4dd251be75ca02a0c0(args));
                        if (head1 == null)
                            PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<DeclarationReference, Unit>, Unit, string, Unit, DeclarationReference>("Syntax error: Expected an argument to TRANSFERFIELDS function: %A")).Invoke(search);
                        Expression firstArg = head1.Value;
                        // Once it has an argument, TRANSFERFIELDS always gets its own container.
                        // Its table part is None when the argument has no scope; otherwise it is
                        // whatever TryGetTableObjectReference gives, which may itself be None.
                        FSharpOption<Scope> scopeRaw1 = nodePath.ResolveScope(firstArg, index);
                        if (scopeRaw1 == null)
                            return CodeViewModels.Container.NewTransferFieldsContainer(position, usage, search, null);
                        return CodeViewModels.Container.NewTransferFieldsContainer(position, usage, search, scopeRaw1.Value.TryGetTableObjectReference(index));
                    }
                    else
                    {
                        SystemFunctionDefinition functionDef1 = functionDeclRef.Item1;
                        // Any other member function is checked against the trigger names, with the
                        // same steps as IdentifierOrTableTriggerContainer except that the scope is
                        // already known to be Some.
                        if (TableTrigger.TryOfFunctionName(functionDef1.Name) != null)
                        {
                            Scope scope1 = scopeRaw.Value;
                            FSharpOption<QualifiedObjectReference> tableObjectReference3 = scope1.TryGetTableObjectReference(index);
                            if (tableObjectReference3 != null)
                            {
                                FSharpOption<QualifiedObjectReference> tableObjectReference4 = tableObjectReference3;
                                QualifiedObjectReference tableObjectRef = tableObjectReference4.Value;
                                TableTrigger tableTriggerType = TableTrigger.TryOfFunctionName(functionDef1.Name).Value;
                                // Same rule as in IdentifierOrTableTriggerContainer: the table must resolve to exactly one basis
                                // object before a trigger container is made.
                                FSharpOption<QualifiedObjectReference> tableDeclarationRef1 = TryExactlyOneBasisObjectReference(index, new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, tableObjectRef.Object));
                                if (tableDeclarationRef1 != null)
                                {
                                    FSharpOption<QualifiedObjectReference> tableDeclarationRef2 = tableDeclarationRef1;
                                    QualifiedObjectReference referenced = tableDeclarationRef2.Value;
                                    return CodeViewModels.Container.NewTableTriggerContainer(position, usage, search, NodePath.ResolveTableTrigger(nodePath.ModuleId, referenced.Object, tableTriggerType, index));
                                }
                            }
                        }
                    }
                }
            }
            return CodeViewModels.Container.NewIdentifierContainer(position, usage, search);
        }

        /// <summary>
        /// Picks the container for an integer token that may be the first argument of a call. ctx
        /// must be a call step, because the cast throws otherwise. The token becomes an object
        /// reference container only when the called member function has a data type scope that maps
        /// n to an object id; other cases give a numeric literal container.
        /// </summary>
        internal static IEnumerable<CodeViewModels.Container> IntegerArgumentContainers(
          Index.WorkspaceSymbolIndex index,
          NodePath ctx,
          int n,
          ImmutableArray<Position> p,
          Position p_T_INT,
          Unit unitVar)
        {
            NodePath.CallStep tuple1 = (NodePath.CallStep)ctx;
            CallExpression callExpr = tuple1.Item.Node;
            Position p_T_ID = p[0];
            FSharpOption<Expression> head = SeqModule.TryHead<Expression>(callExpr.Arguments);
            FSharpOption<Position> fsharpOption1 = null;
            if (head != null)
            {
                FSharpOption<Expression> args1 = head;
                // The first argument counts only if it is an integer literal whose value equals n;
                // its first position is kept for the check below.
                if (args1.Value is Expression.Integer tuple2 && tuple2.Item.Item1 == n)
                {
                    ImmutableArray<Position> source = tuple2.Item.Item2;
                    fsharpOption1 = SeqModule.TryHead<Position>(source);
                }
            }
            FSharpOption<Position> fsharpOption2 = fsharpOption1;
            // The matching StartIndex ties the call's integer to p[0]. For example, with n = 7 and
            // a first argument that is the literal 7 starting at index 30, p[0] must also start at
            // 30; a literal 8, or a start of 31, gives a numeric literal container.
            if (fsharpOption2 != null && fsharpOption2.Value.StartIndex == p_T_ID.StartIndex)
            {
                // The function identifier is resolved through ctx.Up, one step above the call. A
                // function that is not a plain identifier gives null and leads to a numeric
                // literal.
                DeclarationReference functionDeclRef = callExpr.Function is Expression.Identifier functionId ? ctx.Up.Resolve(functionId.Item, index) : null;
                if (functionDeclRef is DeclarationReference.SystemFunctionDeclarationReference tuple3)
                {
                    if (tuple3.Item2 != null)
                    {
                        FSharpOption<Scope> fsharpOption3 = tuple3.Item2;
                        // The n > 0 test keeps zero and negative values from being looked up as
                        // object ids.
                        if (fsharpOption3.Value is Scope.DataTypeScope tuple4 && n > 0)
                        {
                            DataType functionNamespace = tuple4.Item1;
                            FSharpValueOption<ObjectReference> idReference = functionNamespace.TryGetObjectIdReference(n);
                            FSharpOption<ObjectReference> fsharpOption4 = idReference.IsSome ? FSharpOption<ObjectReference>.Some(idReference.Item) : null;
                            // When the data type has no object for n the result is an empty
                            // sequence, so the token gets no container at all, not even a numeric
                            // literal.
                            if (fsharpOption4 == null)
                                return SeqModule.Empty<CodeViewModels.Container>();
                            FSharpOption<ObjectReference> fsharpOption5 = fsharpOption4;
                            ObjectReference objectRef = fsharpOption5.Value;
                            return SeqModule.Singleton<CodeViewModels.Container>(CodeViewModels.Container.NewObjectReferenceContainer(p_T_INT, objectRef));
                        }
                    }
                }
                // Reached when the function is not a member system function with a data type
                // scope, or when n is not positive.
                return SeqModule.Singleton<CodeViewModels.Container>(CodeViewModels.Container.NewNumericLiteralContainer(p_T_INT));
            }
            return SeqModule.Singleton<CodeViewModels.Container>(CodeViewModels.Container.NewNumericLiteralContainer(p_T_INT));
        }
    }
}

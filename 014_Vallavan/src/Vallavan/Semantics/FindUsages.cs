/*
 * Finds the places in one source object that refer to a target declaration, and appends a Link for
 * each to a list the caller supplies. FindInCode folds the whole object, statements included, with
 * swapped-in handlers for identifiers, the call slot, table relations and calc formula fields.
 * FindInObjectDeclarations folds the object again without descending into statements and swaps in
 * the call slot and relation conditions. The other static methods each test one node against the
 * target and, on a match, append a Link to that same results list. Matching always goes through
 * the options' workspace symbol index, so each search runs against one snapshot of symbols.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Semantics
{

  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  [global::Microsoft.FSharp.Core.AutoOpen]
  public static partial class FindUsages
  {
    /// <summary>
    /// Reports one identifier in a code body when it resolves to the target. A cheap name test runs
    /// first, so only candidate names go through full resolution. A match adds a Link at the
    /// identifier's position, flagged when the identifier is the left side of an assignment.
    /// </summary>
    internal static void CollectIdentifierUsage(FindUsages.FindUsageOptions options, bool isQueryObject, DeclarationReference targetDeclRef, List<Link> results, QualifiedObjectReference sourceObjectRef, bool isDotNetUsages, string targetLinkName, NodePath nodePath, Identifier usage, FSharpOption<Expression> tupledArg2)
    {
      // Query objects skip the name filter, and every identifier in them goes on to resolution.
      if (!isQueryObject)
      {
        bool c;
        // For .NET targets, a short name can stand for a qualified one. With targetLinkName
        // "System.String" and usage "String", both the suffix test and the "System." prefix test
        // pass, so c is true. The comparison ignores case.
        if (isDotNetUsages && MemoryExtensions.EndsWith(targetLinkName, usage.Name, StringComparison.OrdinalIgnoreCase))
        {
          c = MemoryExtensions.StartsWith(targetLinkName, "System.", StringComparison.OrdinalIgnoreCase);
        }
        else
        {
          // For non-.NET targets, only the exact name test below can let the identifier through.
          c = false;
        }

        // This handles a plain name match, such as usage "Amount" against target "AMOUNT" (case is
        // ignored). It also handles the .NET suffix case. If neither holds, the identifier cannot
        // be the target and nothing is recorded.
        if (!c && !string.Equals(usage.Name, targetLinkName, StringComparison.OrdinalIgnoreCase))
        {
          // Nothing is added for this identifier.
          return;
        }
      }

      // The identifier is resolved in its node path context and globalized to the source object's
      // module and object. That lets it be compared with targetDeclRef, which is given in
      // workspace-wide terms. Equivalence rather than plain equality decides the match.
      if (nodePath.Resolve(usage, options.workspaceSymbols).Globalize(sourceObjectRef.Module, sourceObjectRef.Object).IsEquivalentTo(targetDeclRef, options.workspaceSymbols))
      {
        // The usage is an assignment's target when the left side is it (X := ...) or ends in it (Rec.X := ..., met under the member access's step).
        Expression assigned = (nodePath is NodePath.DotStep dot ? dot.Parent : nodePath) is NodePath.AssignStep assign ? (assign.Item.Node is Expression.BinaryOp { Item.Item2: BinaryOperator.Dot } member ? member.Item.Item3 : assign.Item.Node) : null;
        // The start index ties the flag to this exact identifier. In "X := X + 1", both X
        // occurrences may sit under the same assignment step, but only the left one shares the
        // assigned expression's start index. So only the left X is flagged as an assignment
        // target.
        bool isTarget = assigned is Expression.Identifier target && target.Item.Position.StartIndex == usage.Position.StartIndex;
        // When the identifier is not an assignment target, the flags argument is null, so the Link
        // carries no usage flags at all.
        results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(usage), isTarget ? FSharpOption<CodeUsageFlags>.Some(CodeUsageFlagsModule.getAssignmentTarget(CodeUsageFlags.None, true)) : null, null));
      }
    }

    /// <summary>
    /// Answers whether a field named fieldName on fieldObjectRef counts as a usage when searching
    /// searchSymbol. A usage also counts when it is reached through otherSymbol. The field's object
    /// must map to searchSymbol through its basis symbol, and the field must exist there. When
    /// otherSymbol differs, one of its index nodes must also yield a field for the same index.
    /// </summary>
    internal static bool IsFieldUsage(FindUsages.FindUsageOptions options, QualifiedObjectReference fieldObjectRef, string fieldName, int searchSymbol, int otherSymbol)
    {
      // The context-free symbol of the field's object is mapped to its basis object symbol before
      // comparing. An object that has no basis symbol yields ValueNone.
      FSharpValueOption<int> basisSymbol = options.workspaceSymbols.TryBasisObjectSymbol(options.workspaceSymbols.ContextFreeObjectSymbol(fieldObjectRef));
      // No basis symbol, or a basis symbol other than searchSymbol, means the field belongs to
      // some other object.
      if (!(basisSymbol.IsSome && basisSymbol.Item == searchSymbol))
      {
        return false;
      }

      // The field is looked up by name under searchSymbol, within the source module. If the name
      // is not found, there is no usage.
      FSharpOption<FieldIndexNode<SymbolContext>> a = options.workspaceSymbols.SearchField(options.sourceModuleGuid, searchSymbol, fieldName);
      if (a == null)
      {
        return false;
      }

      // When both symbols are the same, the lookup above already proves the match.
      if (searchSymbol == otherSymbol)
      {
        return true;
      }

      // The position of the found field is handed to the selector that picks fields from
      // otherSymbol's index nodes.
      int index = a.Value.index;

      WorkspaceSymbolIndex symbols = options.workspaceSymbols;
      // Every node that the index holds for otherSymbol in the source module is mapped to an index
      // node before selection.
      IEnumerable<ObjectSymbolIndexNode> nodes = SeqModule.Map<int, ObjectSymbolIndexNode>(new SymbolToIndexNodeMapper(symbols), symbols.SearchNodes(options.sourceModuleGuid, otherSymbol));
      FSharpOption<FieldIndexNode<SymbolContext>> found = SeqModule.TryHead(SeqModule.Choose<ObjectSymbolIndexNode, FieldIndexNode<SymbolContext>>(new FieldIndexNodeSelector(index), nodes));

      // TryHead stops at the first node that yields a field. One match anywhere is enough, and no
      // such node means false.
      return found != null;
    }

    /// <summary>
    /// Records a table-access call when two table symbols are both found. The first comes from the
    /// call's scope. The second comes from the scope of the first argument expression. The pair is
    /// checked against the target's object and identifier name. The call identifier proc becomes
    /// the link position.
    /// </summary>
    internal static void CollectTableAccess(FindUsages.FindUsageOptions options, DeclarationReference targetDeclRef, List<Link> results, QualifiedObjectReference sourceObjectRef, NodePath nodePath, Identifier proc, Folded<Expression, Unit> eacc, ScopeModule.Scope scope, Unit unitVar)
    {
      FSharpValueOption<int> item1 = scope.TryTableSymbol(options.workspaceSymbols);
      FSharpValueOption<int> item2;
      // The first expression of the folded source is taken. An empty argument list leaves item2 as
      // ValueNone, so no link is added.
      FSharpOption<Expression> head = SeqModule.TryHead(Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(eacc.Source));
      if (head == null)
      {
        item2 = FSharpValueOption<int>.ValueNone;
      }
      else
      {
        Expression value = head.Value;
        // If the first argument does not resolve to a scope, or that scope has no table symbol,
        // item2 stays ValueNone.
        FSharpOption<ScopeModule.Scope> baseScope = nodePath.ResolveScope(value, options.workspaceSymbols);
        if (baseScope != null)
        {
          item2 = baseScope.Value.TryTableSymbol(options.workspaceSymbols);
        }
        else
        {
          item2 = FSharpValueOption<int>.ValueNone;
        }
      }

      // Both table symbols are required. A call with either side unresolved contributes nothing.
      if (item1.IsSome && item2.IsSome)
      {
        // Item1 decides whether a link is added. Item2 decides whether its flags go through
        // getAssignmentTarget with false.
        Tuple<bool, bool> tuple = FindUsages.isSameTargetTableAndFieldOrDotNetVariable(options, targetDeclRef.ObjectRef, targetDeclRef.Identifier.Name, item1.Value, item2.Value);

        if (tuple.Item1)
        {
          CodeUsageFlags assignmentTarget;
          if (tuple.Item2)
          {
            assignmentTarget = CodeUsageFlagsModule.getAssignmentTarget(CodeUsageFlags.None, false);
          }
          else
          {
            // Unlike CollectIdentifierUsage, the flag option here is Some even without the
            // assignment flag. It carries CodeUsageFlags.None.
            assignmentTarget = CodeUsageFlags.None;
          }

          results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(proc), FSharpOption<CodeUsageFlags>.Some(assignmentTarget), null));
        }
      }
    }

    /// <summary>
    /// Records an assignment through a record expression. The first expression's scope must resolve
    /// to a table symbol equal to the basis object symbol of the target's external object. Every
    /// link added here carries the assignment-target flag set with true.
    /// </summary>
    internal static void CollectRecordAssignment(FindUsages.FindUsageOptions options, DeclarationReference targetDeclRef, List<Link> results, QualifiedObjectReference sourceObjectRef, NodePath nodePath, Identifier proc, Folded<Expression, Unit> eacc, Unit unitVar)
    {
      // With no expressions in the folded source there is no base to resolve, and nothing is
      // added.
      FSharpOption<Expression> head = SeqModule.TryHead(Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(eacc.Source));

      if (head != null)
      {
        Expression base_ = head.Value;
        FSharpOption<ScopeModule.Scope> resolvedScope = nodePath.ResolveScope(base_, options.workspaceSymbols);

        if (resolvedScope != null)
        {
          ScopeModule.Scope scope = resolvedScope.Value;
          FSharpValueOption<int> targetDotNetOfDotNetVarSymbol;

          switch (targetDeclRef.Tag)
          {
            case DeclarationReference.Tags.ExternalReference:
              {
                var declRef = ((DeclarationReference.ExternalReference) targetDeclRef);
                // Only an external reference target yields a symbol to compare against. It is the
                // basis object symbol of its object part, item1.
                targetDotNetOfDotNetVarSymbol = options.workspaceSymbols.TryBasisObjectSymbol(declRef.item1);
                break;
              }

            default:
              {
                // For any other target this stays ValueNone. Since the check below requires IsSome
                // on the other side, non-external targets never produce a link here.
                targetDotNetOfDotNetVarSymbol = FSharpValueOption<int>.ValueNone;
                break;
              }
          }

          FSharpValueOption<int> foundDotNetDeclRefObjectSymbol = scope.TryTableSymbol(options.workspaceSymbols);

          // The comparison is made between the two value options with F# generic equality. IsSome
          // rules out the case where both sides are ValueNone and would compare equal.
          if (foundDotNetDeclRefObjectSymbol.IsSome && foundDotNetDeclRefObjectSymbol.Equals(targetDotNetOfDotNetVarSymbol, LanguagePrimitives.GenericEqualityComparer))
          {
            CodeUsageFlags assignmentTarget = CodeUsageFlagsModule.getAssignmentTarget(CodeUsageFlags.None, true);
            results.Add(nodePath.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(proc), FSharpOption<CodeUsageFlags>.Some(assignmentTarget), null));
          }
        }
      }
    }

    /// <summary>
    /// Walks the table relations folded at one property and records those whose related table is
    /// the target object and whose table name matches the target field's identifier. Each match
    /// becomes an external-reference link at the relation's last name part.
    /// </summary>
    internal static void CollectTableRelationLinks(FindUsages.FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetObjectSymbol, Link targetLink, NodePath ctx, Folded<FSharpList<TableRelation>, Unit> trsacc, Unit unitVar)
    {
      FSharpList<TableRelation> source;
      FSharpList<TableRelation> ts;
      TableRelation relation;

      // The loop steps cell by cell through the F# list. The empty list ends it, because its
      // TailOrNull is null, so relation is always taken from a non-empty cell.
      for (source = trsacc.Source, ts = source.TailOrNull; ts != null; source = ts, ts = source.TailOrNull)
      {
        relation = source.HeadOrDefault;

        // The related table and field are resolved relative to the object the node path sits in.
        DeclarationReference relatedDeclRef = ctx.ResolveTableRelationTableAndField(ctx.ObjectSymbol, relation.RelatedTableField, options.workspaceSymbols);
        FSharpValueOption<TableRelationAnalysis> analysis = relatedDeclRef.AnalyzeRelatedTableField(relation.RelatedTableField, options.workspaceSymbols);

        // Relations with no analysis, or whose analysis is anything but No, are skipped.
        if (!analysis.IsSome || !analysis.Item.Analysis.IsNo)
        {
          continue;
        }

        QualifiedName name = relation.RelatedTableField;
        // The whole qualified name is used as a name reference to a table. It is resolved from
        // ctx's object below.
        ObjectReference objectReference = new ObjectReference(ObjectType.Table, Reference.NewNameReference(name));

        FSharpValueOption<int> b = options.workspaceSymbols.TryObjectSymbol(ctx.ObjectSymbol, objectReference);

        // The relation must point at the target object. A targetObjectSymbol of -1, given when no
        // symbol exists, never matches here.
        if (!(b.IsSome && b.Item == targetObjectSymbol))
        {
          continue;
        }

        // Only a target that localizes to a field link can be matched by name. Any other kind of
        // target skips every relation.
        Link q = targetLink.Localize;
        if (!q.IsFieldLink)
        {
          continue;
        }

        Link.FieldLink field = (Link.FieldLink) q;
        Identifier fieldIdentifier = field.item;

        WorkspaceSymbolIndex symbols = options.workspaceSymbols;
        int tableSymbol = b.Value;
        IEnumerable<ObjectSymbolIndexNode> nodes = SeqModule.Map<int, ObjectSymbolIndexNode>(new SymbolToTableNodeMapper(symbols), symbols.SearchNodes(options.sourceModuleGuid, tableSymbol));
        // The first name selected from the nodes of the resolved table is compared with the target
        // field's identifier, ignoring case. If no node yields a name, nothing is added.
        FSharpOption<string> tableName = SeqModule.TryHead(SeqModule.Choose<ObjectSymbolIndexNode, string>(ObjectNameSelector.Instance, nodes));

        if (tableName != null && string.Equals(tableName.Value, fieldIdentifier.Name, StringComparison.OrdinalIgnoreCase))
        {
          ImmutableArray<Identifier> identifiers = name.Identifiers;
          // The link is placed on the last identifier of the relation's name. For a two-part name
          // A.B, the link points at B.
          LinkInfo info = LinkInfo.Create(sourceObjectRef, Link.NewTableRelationLink(identifiers[identifiers.Length - 1], FSharpValueOption<Identifier>.ValueNone), null, null);
          // The LinkInfo is rebuilt field by field only to swap in ctx's declaration references.
          // All other fields keep the values that LinkInfo.Create gave them.
          results.Add(Link.NewExternalReferenceLink(new LinkInfo(info.Source, info.Target, ctx.DeclarationReferences(options.workspaceSymbols), info.codeModifier, info.codeProcedure, info.codeTrigger, info.typeIdentifier, info.codeUsageFlags)));
        }
      }
    }

    /// <summary>
    /// Searches the code and properties of the source object for the target. It derives the flags
    /// the collectors need from targetDeclRef. It builds a combiner record that equals
    /// NodePathUnitCombiners except in four slots, then folds the whole object once. Results
    /// accumulate in the shared results list.
    /// </summary>
    internal static void FindInCode(FindUsages.FindUsageOptions options, NodePath top, Combiners<NodePath, Unit> NodePathUnitCombiners, bool isQueryObject, DeclarationReference targetDeclRef, List<Link> results)
    {
      ObjectReference top2 = options.sourceAlObject.NameReference;
      QualifiedObjectReference sourceObjectRef = new QualifiedObjectReference(options.sourceModuleGuid, top2);

      // A C/AL index holds no object symbols: then no table relation can name the target (-1).
      FSharpValueOption<int> targetSymbol = options.workspaceSymbols.TryContextFreeObjectSymbol(targetDeclRef.ObjectRef);
      int targetObjectSymbol = targetSymbol.IsSome ? targetSymbol.Value : -1;

      bool isNominalDotNetVariable;
      DeclarationReference declRef;

      // An external reference wraps another declaration reference. The kind tests below look at
      // the wrapped item2, while targetDeclRef itself is still passed on unchanged.
      switch (targetDeclRef.Tag)
      {
        case DeclarationReference.Tags.ExternalReference:
          {
            var q = ((DeclarationReference.ExternalReference) targetDeclRef);
            declRef = q.item2;
            break;
          }

        default:
          {
            declRef = targetDeclRef;
            break;
          }
      }

      switch (declRef.Tag)
      {
        case DeclarationReference.Tags.GlobalDotnetTypeDeclarationReference:
          // A global .NET type target turns on the "System." suffix matching, through the .NET
          // flag handed to the collectors.
          isNominalDotNetVariable = true;
          break;

        default:
          isNominalDotNetVariable = false;
          break;
      }

      // The link and its name come from the unwrapped-or-not targetDeclRef as given. The name is
      // what the identifier collectors compare against.
      Link targetLink = targetDeclRef.Link(options.workspaceSymbols);

      string targetLinkName = targetLink.Name;

      bool isProcedure;

      switch (declRef.Tag)
      {
        case DeclarationReference.Tags.ProcedureDeclarationReference:
          // Procedure targets are told apart so that the call and table relation handlers receive
          // isProcedure.
          isProcedure = true;
          break;

        default:
          isProcedure = false;
          break;
      }

      StmtCombiners<NodePath, Unit> stmtCombinersIsOpenForExtensionYM = NodePathUnitCombiners.StmtCombiners;
      ExpCombiners<NodePath, Unit> expCombinersIsOpenForExtensionYE = NodePathUnitCombiners.ExpCombiners;

      // Every expression slot is copied from the base combiners except two. The identifier slot
      // and the slot after fBracketedExp are replaced with collectors holding the target, its
      // name, the flags and the results list.
      ExpCombiners<NodePath, Unit> expCombiners = new ExpCombiners<NodePath, Unit>(
             expCombinersIsOpenForExtensionYE.fExpressionEmpty,
             expCombinersIsOpenForExtensionYE.fIdentifierSequence,
             expCombinersIsOpenForExtensionYE.fExpressionSequence,
              new ScopeIdentifierUsageCollector(options,
                      isQueryObject,
                      targetDeclRef,
                      results,
                      sourceObjectRef,
                      isNominalDotNetVariable,
                      targetLinkName),
             expCombinersIsOpenForExtensionYE.fQualifiedName,
             expCombinersIsOpenForExtensionYE.fBigInt,
             expCombinersIsOpenForExtensionYE.fBracketedExp,
              new CallUsageCollector(options,
                      isQueryObject,
                      targetDeclRef,
                      results,
                      sourceObjectRef,
                      isNominalDotNetVariable,
                      targetLinkName,
                      isProcedure),
             expCombinersIsOpenForExtensionYE.fDate,
             expCombinersIsOpenForExtensionYE.fDateTime,
             expCombinersIsOpenForExtensionYE.fFalse,
             expCombinersIsOpenForExtensionYE.fInt,
             expCombinersIsOpenForExtensionYE.fUnaryOp,
             expCombinersIsOpenForExtensionYE.fBinaryOp,
             expCombinersIsOpenForExtensionYE.fConditional,
             expCombinersIsOpenForExtensionYE.fArrayRef,
             expCombinersIsOpenForExtensionYE.fIn,
             expCombinersIsOpenForExtensionYE.fReal,
             expCombinersIsOpenForExtensionYE.fString,
             expCombinersIsOpenForExtensionYE.fTime,
             expCombinersIsOpenForExtensionYE.fTrue);
      // Among the property combiners, the table relation slot is replaced, so that table relations
      // pointing at the target field are collected along with code usages, and the calc formula
      // slot, for the field a C/AL formula names apart from its table.
      Combiners<NodePath, Unit> combiners = new Combiners<NodePath, Unit>(
          stmtCombinersIsOpenForExtensionYM,
          expCombiners,
          NodePathUnitCombiners.CodeCombiners,
          new PropertyCombiners<NodePath, Unit>(NodePathUnitCombiners.PropertyCombiners.fPermissionEmpty, NodePathUnitCombiners.PropertyCombiners.fPermissionSequence, NodePathUnitCombiners.PropertyCombiners.fPermission, NodePathUnitCombiners.PropertyCombiners.fPropertyEmpty, NodePathUnitCombiners.PropertyCombiners.fPropertySequence, NodePathUnitCombiners.PropertyCombiners.fPropertyNull, NodePathUnitCombiners.PropertyCombiners.fStringProperty, NodePathUnitCombiners.PropertyCombiners.fEnumLiteralProperty, NodePathUnitCombiners.PropertyCombiners.fEnumLiteralsProperty, NodePathUnitCombiners.PropertyCombiners.fLabelProperty, NodePathUnitCombiners.PropertyCombiners.fOptionStringProperty, NodePathUnitCombiners.PropertyCombiners.fMultiLanguageProperty, NodePathUnitCombiners.PropertyCombiners.fInterfaceImplementationsProperty, NodePathUnitCombiners.PropertyCombiners.fIntProperty, NodePathUnitCombiners.PropertyCombiners.fBooleanProperty, NodePathUnitCombiners.PropertyCombiners.fObjectReferenceProperty, NodePathUnitCombiners.PropertyCombiners.fObjectReferencesProperty, NodePathUnitCombiners.PropertyCombiners.fPermissionProperty, NodePathUnitCombiners.PropertyCombiners.fExpressionProperty, NodePathUnitCombiners.PropertyCombiners.fLiteralOrEnumLiteralProperty,
              new TableRelationPropertyCollector(options, results, sourceObjectRef, targetObjectSymbol, targetLink, isProcedure),
              NodePathUnitCombiners.PropertyCombiners.fViewProperty, NodePathUnitCombiners.PropertyCombiners.fOrderByProperty, NodePathUnitCombiners.PropertyCombiners.fLinkProperty, NodePathUnitCombiners.PropertyCombiners.fCalcFormulaProperty, NodePathUnitCombiners.PropertyCombiners.fFieldListProperty, NodePathUnitCombiners.PropertyCombiners.fPageFieldReferenceProperty, NodePathUnitCombiners.PropertyCombiners.fTrigger, NodePathUnitCombiners.PropertyCombiners.fProperties, NodePathUnitCombiners.PropertyCombiners.fTableRelationList, NodePathUnitCombiners.PropertyCombiners.fTableRelation, NodePathUnitCombiners.PropertyCombiners.fConditionList, NodePathUnitCombiners.PropertyCombiners.fCondition, NodePathUnitCombiners.PropertyCombiners.fConditionExpressionConst, NodePathUnitCombiners.PropertyCombiners.fConditionExpressionFilter, NodePathUnitCombiners.PropertyCombiners.fAtomicFilterExpression, NodePathUnitCombiners.PropertyCombiners.fUnaryFilterExpression, NodePathUnitCombiners.PropertyCombiners.fRangeFromFilterExpression, NodePathUnitCombiners.PropertyCombiners.fSimpleBinaryFilterExpression, NodePathUnitCombiners.PropertyCombiners.fCompositeBinaryFilterExpression, NodePathUnitCombiners.PropertyCombiners.fConditionExpressionField, NodePathUnitCombiners.PropertyCombiners.fConditionExpressionDataItemField,
              new CalcFormulaFieldUsageCollector(options, isQueryObject, targetDeclRef, results, sourceObjectRef, isNominalDotNetVariable, targetLinkName),
              NodePathUnitCombiners.PropertyCombiners.fOrderByExpressionList, NodePathUnitCombiners.PropertyCombiners.fOrderByExpression, NodePathUnitCombiners.PropertyCombiners.fViewExpression),
          NodePathUnitCombiners.PageCombiners,
          NodePathUnitCombiners.ReportCombiners,
          NodePathUnitCombiners.TableCombiners,
          NodePathUnitCombiners.QueryCombiners,
          NodePathUnitCombiners.XmlPortCombiners,
          NodePathUnitCombiners.EnumCombiners,
          NodePathUnitCombiners.DotNetCombiners,
          NodePathUnitCombiners.ObjectCombiners
      );

      // The context builder gets the workspace symbol index, so the node paths built during the
      // fold can resolve identifiers and scopes.
      var builderOptions = new NodePathContextBuilder.NodePathContextBuilderOptions(true, false, false, true, FSharpOption<WorkspaceSymbolIndex>.Some(options.workspaceSymbols), null);
      // RecursionControl.FullyRecursive lets the fold enter every node, statements included. This
      // pass is where code usages are found.
      Folder.Folder.Fold<NodePath, Unit>(options.sourceAlObject, top, NodePathContextBuilder.Build(builderOptions), RecursionControl.FullyRecursive<NodePath>(), null, combiners);
    }

    /// <summary>
    /// Searches the declarations of the source object, not its statements, for references to the
    /// target. The call slot and the condition slot are replaced with collectors bound to the
    /// target, the results list and the source object reference. Everything else comes unchanged
    /// from NodePathUnitCombiners.
    /// </summary>
    internal static void FindInObjectDeclarations(FindUsages.FindUsageOptions options, NodePath top, Combiners<NodePath, Unit> NodePathUnitCombiners, DeclarationReference targetDeclRef, List<Link> results)
    {
      AlObject sourceObject = options.sourceAlObject;
      ObjectReference top2 = sourceObject.NameReference;
      QualifiedObjectReference sourceObjectRef = new QualifiedObjectReference(options.sourceModuleGuid, top2);

      Combiners<NodePath, Unit> combiners;
      StmtCombiners<NodePath, Unit> stmtCombinersIsOpenForExtensionYM = NodePathUnitCombiners.StmtCombiners;
      ExpCombiners<NodePath, Unit> expCombinersIsOpenForExtensionYE = NodePathUnitCombiners.ExpCombiners;

      // The identifier slot keeps its default handler here. Only the slot after fBracketedExp gets
      // a collector, so plain identifiers are reported by FindInCode alone.
      ExpCombiners<NodePath, Unit> expCombiners = new ExpCombiners<NodePath, Unit>(
             expCombinersIsOpenForExtensionYE.fExpressionEmpty,
             expCombinersIsOpenForExtensionYE.fIdentifierSequence,
             expCombinersIsOpenForExtensionYE.fExpressionSequence,
             expCombinersIsOpenForExtensionYE.fIdentifier,
             expCombinersIsOpenForExtensionYE.fQualifiedName,
             expCombinersIsOpenForExtensionYE.fBigInt,
             expCombinersIsOpenForExtensionYE.fBracketedExp,
              new IdentifierReferenceCollector(options,
                      targetDeclRef,
                      results,
                      sourceObjectRef),
             expCombinersIsOpenForExtensionYE.fDate,
             expCombinersIsOpenForExtensionYE.fDateTime,
             expCombinersIsOpenForExtensionYE.fFalse,
             expCombinersIsOpenForExtensionYE.fInt,
             expCombinersIsOpenForExtensionYE.fUnaryOp,
             expCombinersIsOpenForExtensionYE.fBinaryOp,
             expCombinersIsOpenForExtensionYE.fConditional,
             expCombinersIsOpenForExtensionYE.fArrayRef,
             expCombinersIsOpenForExtensionYE.fIn,
             expCombinersIsOpenForExtensionYE.fReal,
             expCombinersIsOpenForExtensionYE.fString,
             expCombinersIsOpenForExtensionYE.fTime,
             expCombinersIsOpenForExtensionYE.fTrue);

      // Here the condition slot is replaced instead of the table relation slot: the left fields
      // of a table relation's or calc formula's WHERE, named in the related table, are searched
      // in this pass. A view's fields are identifiers that FindInCode has found already.
      combiners = new Combiners<NodePath, Unit>(
          stmtCombinersIsOpenForExtensionYM,
          expCombiners,
          NodePathUnitCombiners.CodeCombiners,
          new PropertyCombiners<NodePath, Unit>(NodePathUnitCombiners.PropertyCombiners.fPermissionEmpty, NodePathUnitCombiners.PropertyCombiners.fPermissionSequence, NodePathUnitCombiners.PropertyCombiners.fPermission, NodePathUnitCombiners.PropertyCombiners.fPropertyEmpty, NodePathUnitCombiners.PropertyCombiners.fPropertySequence, NodePathUnitCombiners.PropertyCombiners.fPropertyNull, NodePathUnitCombiners.PropertyCombiners.fStringProperty, NodePathUnitCombiners.PropertyCombiners.fEnumLiteralProperty, NodePathUnitCombiners.PropertyCombiners.fEnumLiteralsProperty, NodePathUnitCombiners.PropertyCombiners.fLabelProperty, NodePathUnitCombiners.PropertyCombiners.fOptionStringProperty, NodePathUnitCombiners.PropertyCombiners.fMultiLanguageProperty, NodePathUnitCombiners.PropertyCombiners.fInterfaceImplementationsProperty, NodePathUnitCombiners.PropertyCombiners.fIntProperty, NodePathUnitCombiners.PropertyCombiners.fBooleanProperty, NodePathUnitCombiners.PropertyCombiners.fObjectReferenceProperty, NodePathUnitCombiners.PropertyCombiners.fObjectReferencesProperty, NodePathUnitCombiners.PropertyCombiners.fPermissionProperty, NodePathUnitCombiners.PropertyCombiners.fExpressionProperty, NodePathUnitCombiners.PropertyCombiners.fLiteralOrEnumLiteralProperty, NodePathUnitCombiners.PropertyCombiners.fTableRelationProperty,
              NodePathUnitCombiners.PropertyCombiners.fViewProperty, NodePathUnitCombiners.PropertyCombiners.fOrderByProperty, NodePathUnitCombiners.PropertyCombiners.fLinkProperty, NodePathUnitCombiners.PropertyCombiners.fCalcFormulaProperty, NodePathUnitCombiners.PropertyCombiners.fFieldListProperty, NodePathUnitCombiners.PropertyCombiners.fPageFieldReferenceProperty, NodePathUnitCombiners.PropertyCombiners.fTrigger, NodePathUnitCombiners.PropertyCombiners.fProperties, NodePathUnitCombiners.PropertyCombiners.fTableRelationList, NodePathUnitCombiners.PropertyCombiners.fTableRelation, NodePathUnitCombiners.PropertyCombiners.fConditionList, new RelatedTableConditionCollector(options, targetDeclRef, results, sourceObjectRef), NodePathUnitCombiners.PropertyCombiners.fConditionExpressionConst, NodePathUnitCombiners.PropertyCombiners.fConditionExpressionFilter, NodePathUnitCombiners.PropertyCombiners.fAtomicFilterExpression, NodePathUnitCombiners.PropertyCombiners.fUnaryFilterExpression, NodePathUnitCombiners.PropertyCombiners.fRangeFromFilterExpression, NodePathUnitCombiners.PropertyCombiners.fSimpleBinaryFilterExpression, NodePathUnitCombiners.PropertyCombiners.fCompositeBinaryFilterExpression, NodePathUnitCombiners.PropertyCombiners.fConditionExpressionField, NodePathUnitCombiners.PropertyCombiners.fConditionExpressionDataItemField, NodePathUnitCombiners.PropertyCombiners.fCalcFormula, NodePathUnitCombiners.PropertyCombiners.fOrderByExpressionList, NodePathUnitCombiners.PropertyCombiners.fOrderByExpression, NodePathUnitCombiners.PropertyCombiners.fViewExpression),
          NodePathUnitCombiners.PageCombiners,
          NodePathUnitCombiners.ReportCombiners,
          NodePathUnitCombiners.TableCombiners,
          NodePathUnitCombiners.QueryCombiners,
          NodePathUnitCombiners.XmlPortCombiners,
          NodePathUnitCombiners.EnumCombiners,
          NodePathUnitCombiners.DotNetCombiners,
          NodePathUnitCombiners.ObjectCombiners
      );

      // These are the same builder options as in FindInCode, so node paths here resolve against
      // the same symbol index.
      var builderOptions = new NodePathContextBuilder.NodePathContextBuilderOptions(true, false, false, true, FSharpOption<WorkspaceSymbolIndex>.Some(options.workspaceSymbols), null);
      // Code was searched by FindInCode: here statements are skipped, so a call is not found twice.
      Folder.Folder.Fold<NodePath, Unit>(sourceObject, top, NodePathContextBuilder.Build(builderOptions), new RecursionControl<NodePath>(RecursionAnswer<NodePath>.Yes, RecursionAnswer<NodePath>.No), null, combiners);
    }

    /// <summary>
    /// Records a permission entry that grants access to the target object. The permission's table
    /// is resolved from ctx's object and compared with targetSymbol. A match adds an
    /// external-reference property link on node, with the optional secondary identifier.
    /// </summary>
    internal static void CollectPermissionUsage(FindUsages.FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, NodePath ctx, Identifier node, PermissionInfo permissionInfo, FSharpOption<Identifier> secondaryIdOpt)
    {
      // Permissions with no table reference cannot name the target and are ignored.
      FSharpOption<ObjectReference> tableRef = PermissionTable(permissionInfo);
      if (tableRef == null)
      {
        return;
      }

      ObjectReference objRef = tableRef.Value;

      // The table reference is resolved relative to the object holding the permission. An
      // unresolvable reference yields ValueNone and adds nothing.
      FSharpValueOption<int> objectSymbolV = options.workspaceSymbols.TryObjectSymbol(ctx.ObjectSymbol, objRef);
      if (objectSymbolV.IsSome && objectSymbolV.Item == targetSymbol)
      {
        FSharpValueOption<Identifier> secondaryId;
        // Link.NewPropertyLink takes a value option, so the reference-type option is converted. A
        // missing secondary identifier becomes ValueNone.
        if (secondaryIdOpt != null)
        {
          secondaryId = FSharpValueOption<Identifier>.NewValueSome(secondaryIdOpt.Value);
        }
        else
        {
          secondaryId = FSharpValueOption<Identifier>.ValueNone;
        }

        Link newPropertyLink = Link.NewPropertyLink(node, secondaryId);

        LinkInfo info =
          LinkInfo.Create(sourceObjectRef, newPropertyLink, null, null);
        // As in CollectTableRelationLinks, the LinkInfo is rebuilt only to attach ctx's
        // declaration references, and every other field is kept.
        results.Add(Link.NewExternalReferenceLink(new LinkInfo(info.Source, info.Target, ctx.DeclarationReferences(options.workspaceSymbols), info.codeModifier, info.codeProcedure, info.codeTrigger, info.typeIdentifier, info.codeUsageFlags)));
      }
    }
  }
}

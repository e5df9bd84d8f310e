using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics
{
  public static partial class FindUsages
  {
    /// <summary>
    /// For a record-to-record call (the record in scope and the record passed in): Item1 whether the
    /// target field is used through both tables, Item2 whether the two tables differ.
    /// </summary>
    internal static Tuple<bool, bool> isSameTargetTableAndFieldOrDotNetVariable(FindUsageOptions options, QualifiedObjectReference targetObjectRef, string fieldName, int scopeSymbol, int baseSymbol) =>
      Tuple.Create(IsFieldUsage(options, targetObjectRef, fieldName, scopeSymbol, baseSymbol), scopeSymbol != baseSymbol);

    /// <summary>Usages of any other declaration: identifiers and calls in code, then references inside declarations.</summary>
    internal static void FindGenericUsages(FindUsageOptions options, NodePath top, Combiners<NodePath, Unit> NodePathUnitCombiners, bool isQueryObject, DeclarationReference targetDeclRef, List<Link> results)
    {
      FindInCode(options, top, NodePathUnitCombiners, isQueryObject, targetDeclRef, results);
      FindInObjectDeclarations(options, top, NodePathUnitCombiners, targetDeclRef, results);
    }

    /// <summary>Usages of a page control: the control named in code (CurrPage.X) or in declarations.</summary>
    internal static void FindControlUsages(FindUsageOptions options, NodePath top, Combiners<NodePath, Unit> NodePathUnitCombiners, DeclarationReference targetDeclRef, List<Link> results) =>
      FindGenericUsages(options, top, NodePathUnitCombiners, false, targetDeclRef, results);

    /// <summary>Usages of a page action: the action named in code or in declarations.</summary>
    internal static void FindActionUsages(FindUsageOptions options, NodePath top, Combiners<NodePath, Unit> NodePathUnitCombiners, DeclarationReference targetDeclRef, List<Link> results) =>
      FindGenericUsages(options, top, NodePathUnitCombiners, false, targetDeclRef, results);

    /// <summary>Usages of a report data item: the data item named in code or in declarations.</summary>
    internal static void FindDataSourceUsages(FindUsageOptions options, NodePath top, Combiners<NodePath, Unit> NodePathUnitCombiners, DeclarationReference targetDeclRef, List<Link> results) =>
      FindGenericUsages(options, top, NodePathUnitCombiners, false, targetDeclRef, results);

    /// <summary>
    /// Usages of an object trigger: triggers of extension objects that redeclare the searched trigger
    /// of the target object (the target is the single trigger declaration of the search).
    /// </summary>
    internal static void FindObjectTriggerUsages(FindUsageOptions options, NodePath top, Combiners<NodePath, Unit> NodePathUnitCombiners, List<Link> results)
    {
      if (!(options.target is DeclarationSearch.Single single)) return;
      DeclarationReference declaration = single.item is DeclarationReference.ExternalReference external ? external.item2 : single.item;
      if (!(declaration is DeclarationReference.TriggerDeclarationReference trigger)) return;
      var sourceObjectRef = new QualifiedObjectReference(options.sourceModuleGuid, options.sourceAlObject.NameReference);
      var search = new PageTriggerSearch(options, results, sourceObjectRef, trigger.Item2.Name, null, options.targetBasisObjectSymbol);
      CodeCombiners<NodePath, Unit> cc = NodePathUnitCombiners.CodeCombiners;
      var codeCombiners = new CodeCombiners<NodePath, Unit>(cc.fVariableDeclarationEmpty, cc.fVariableDeclarationSequence, cc.fVariableDeclaration, cc.fVariableDeclarations, cc.fVariableDeclarationsList,
        cc.fParameterDeclarationEmpty, cc.fParameterDeclarationSequence, cc.fParameterDeclaration, cc.fProcedureBody, cc.fReturnType, cc.fProcedureHeader, cc.fProcedureDeclarationEmpty,
        cc.fProcedureDeclarationSequence, search, cc.fEventHeader, cc.fEventDeclarationEmpty, cc.fEventDeclarationSequence, cc.fEventDeclaration, cc.fCode, cc.fTypeDotNet, cc.fTypeOption,
        cc.fOptionValue, cc.fOptionValues, cc.fTypeArray, cc.fTypeDictionary, cc.fTypeList, cc.fTypeDefault, cc.fAnnotation, cc.fAnnotations);
      var combiners = new Combiners<NodePath, Unit>(NodePathUnitCombiners.StmtCombiners, NodePathUnitCombiners.ExpCombiners, codeCombiners, NodePathUnitCombiners.PropertyCombiners,
        NodePathUnitCombiners.PageCombiners, NodePathUnitCombiners.ReportCombiners, NodePathUnitCombiners.TableCombiners, NodePathUnitCombiners.QueryCombiners,
        NodePathUnitCombiners.XmlPortCombiners, NodePathUnitCombiners.EnumCombiners, NodePathUnitCombiners.DotNetCombiners, NodePathUnitCombiners.ObjectCombiners);
      var builderOptions = new NodePathContextBuilder.NodePathContextBuilderOptions(true, false, false, true, FSharpOption<Vallavan.Index.WorkspaceSymbolIndex>.Some(options.workspaceSymbols), null);
      Folder.Folder.Fold<NodePath, Unit>(options.sourceAlObject, top, NodePathContextBuilder.Build(builderOptions), RecursionControl.FullyRecursive<NodePath>(), null, combiners);
    }

    /// <summary>
    /// The symbol of the object a scope stands for: the object a typed value names (a record's
    /// table, a .NET type), or the object of an object scope; ValueNone for other scopes.
    /// </summary>
    internal static FSharpValueOption<int> TryTableSymbol(this ScopeModule.Scope scope, Vallavan.Index.WorkspaceSymbolIndex index) => scope switch
    {
      ScopeModule.Scope.TypeScope t when t.Item2 != 0 => FSharpValueOption<int>.NewValueSome(t.Item2),
      ScopeModule.Scope.ObjectScope o => FSharpValueOption<int>.NewValueSome(index.ContextFreeObjectSymbol(o.Item)),
      _ => FSharpValueOption<int>.ValueNone
    };

    /// <summary>Whether a record function of this name runs the table trigger (INSERT runs OnInsert, ...).</summary>
    internal static bool CorrespondsToFunctionName(this TableTrigger trigger, string functionName) =>
      string.Equals(functionName, trigger.Name.Substring(2), StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// The argument of a record function call that tells whether the trigger runs: the first
    /// argument of INSERT/MODIFY/DELETE (None when absent: the trigger does not run); RENAME always runs it.
    /// None as well when the function does not belong to the trigger.
    /// </summary>
    internal static FSharpOption<Expression> RunTriggerArg(this TableTrigger trigger, string functionName, Expression arguments)
    {
      if (!trigger.CorrespondsToFunctionName(functionName)) return null;
      if (trigger.IsOnRename) return FSharpOption<Expression>.Some(Expression.NewTrue(ImmutableArray<Position>.Empty));
      foreach (Expression argument in Vallavan.Syntax.Extensions.SyntaxExtensions.Expressions(arguments))
        return FSharpOption<Expression>.Some(argument);
      return null;
    }

    /// <summary>The table a permission entry names (<c>table X</c> or <c>tabledata X</c>); None for other object kinds.</summary>
    internal static FSharpOption<ObjectReference> PermissionTable(PermissionInfo permissionInfo)
    {
      if (permissionInfo.Reference == null) return null;
      string kind = permissionInfo.Identifier.Name;
      if (!string.Equals(kind, "table", StringComparison.OrdinalIgnoreCase) && !string.Equals(kind, "tabledata", StringComparison.OrdinalIgnoreCase)) return null;
      return FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Table, permissionInfo.Reference.Value));
    }

    /// <summary>Identifier slot of FindInCode: every plain identifier is checked as a usage of the target.</summary>
    [Serializable]
    internal sealed class ScopeIdentifierUsageCollector : OptimizedClosures.FSharpFunc<NodePath, Identifier, Unit>
    {
      public FindUsageOptions options; public bool isQueryObject; public DeclarationReference targetDeclRef;
      public List<Link> results; public QualifiedObjectReference sourceObjectRef; public bool isDotNetUsages; public string targetLinkName;

      internal ScopeIdentifierUsageCollector(FindUsageOptions options, bool isQueryObject, DeclarationReference targetDeclRef, List<Link> results, QualifiedObjectReference sourceObjectRef, bool isDotNetUsages, string targetLinkName)
      {
        this.options = options; this.isQueryObject = isQueryObject; this.targetDeclRef = targetDeclRef;
        this.results = results; this.sourceObjectRef = sourceObjectRef; this.isDotNetUsages = isDotNetUsages; this.targetLinkName = targetLinkName;
      }

      public override Unit Invoke(NodePath ctx, Identifier id)
      {
        CollectIdentifierUsage(options, isQueryObject, targetDeclRef, results, sourceObjectRef, isDotNetUsages, targetLinkName, ctx, id, null);
        return null;
      }
    }

    /// <summary>Call slot of FindInCode: the called name is checked as a usage, with the arguments as context.</summary>
    [Serializable]
    internal sealed class CallUsageCollector : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
    {
      public FindUsageOptions options; public bool isQueryObject; public DeclarationReference targetDeclRef;
      public List<Link> results; public QualifiedObjectReference sourceObjectRef; public bool isDotNetUsages; public string targetLinkName; public bool isProcedure;

      internal CallUsageCollector(FindUsageOptions options, bool isQueryObject, DeclarationReference targetDeclRef, List<Link> results, QualifiedObjectReference sourceObjectRef, bool isDotNetUsages, string targetLinkName, bool isProcedure)
      {
        this.options = options; this.isQueryObject = isQueryObject; this.targetDeclRef = targetDeclRef;
        this.results = results; this.sourceObjectRef = sourceObjectRef; this.isDotNetUsages = isDotNetUsages; this.targetLinkName = targetLinkName; this.isProcedure = isProcedure;
      }

      public override Unit Invoke(NodePath ctx, Identifier proc, Folded<Expression, Unit> argsacc, ImmutableArray<Position> positions)
      {
        // Only a procedure target can be named by a call; the arguments are walked by the fold itself.
        if (isProcedure)
          CollectIdentifierUsage(options, isQueryObject, targetDeclRef, results, sourceObjectRef, isDotNetUsages, targetLinkName, ctx, proc, FSharpOption<Expression>.Some(argsacc.Source));
        return null;
      }
    }

    /// <summary>
    /// Calc formula slot of FindInCode: the field a C/AL formula names apart from its table, which the fold
    /// does not visit (it folds the table's name only), is checked as a usage like an identifier.
    /// </summary>
    [Serializable]
    internal sealed class CalcFormulaFieldUsageCollector : OptimizedClosures.FSharpFunc<NodePath, CalcMethod, bool, Folded<QualifiedName, Unit>, Folded<FSharpList<Condition>, Unit>, Unit>
    {
      public FindUsageOptions options; public bool isQueryObject; public DeclarationReference targetDeclRef;
      public List<Link> results; public QualifiedObjectReference sourceObjectRef; public bool isDotNetUsages; public string targetLinkName;

      internal CalcFormulaFieldUsageCollector(FindUsageOptions options, bool isQueryObject, DeclarationReference targetDeclRef, List<Link> results, QualifiedObjectReference sourceObjectRef, bool isDotNetUsages, string targetLinkName)
      {
        this.options = options; this.isQueryObject = isQueryObject; this.targetDeclRef = targetDeclRef;
        this.results = results; this.sourceObjectRef = sourceObjectRef; this.isDotNetUsages = isDotNetUsages; this.targetLinkName = targetLinkName;
      }

      public override Unit Invoke(NodePath ctx, CalcMethod function, bool negated, Folded<QualifiedName, Unit> tableacc, Folded<FSharpList<Condition>, Unit> conditionsacc)
      {
        if (!tableacc.Source.HasQualifiers && ctx is NodePath.CalcFormulaPropertyStep formula && formula.Item.Node.CalcFormula.Field is { } field)
          CollectIdentifierUsage(options, isQueryObject, targetDeclRef, results, sourceObjectRef, isDotNetUsages, targetLinkName, ctx, field.Value, null);
        return null;
      }
    }

    /// <summary>Table relation slot of FindInCode: relations naming the target field become links.</summary>
    [Serializable]
    internal sealed class TableRelationPropertyCollector : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<TableRelation>, Unit>, ImmutableArray<Position>, Unit>
    {
      public FindUsageOptions options; public List<Link> results; public QualifiedObjectReference sourceObjectRef;
      public int targetObjectSymbol; public Link targetLink; public bool isProcedure;

      internal TableRelationPropertyCollector(FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetObjectSymbol, Link targetLink, bool isProcedure)
      {
        this.options = options; this.results = results; this.sourceObjectRef = sourceObjectRef;
        this.targetObjectSymbol = targetObjectSymbol; this.targetLink = targetLink; this.isProcedure = isProcedure;
      }

      public override Unit Invoke(NodePath ctx, Property property, Identifier name, Folded<FSharpList<TableRelation>, Unit> trsacc, ImmutableArray<Position> positions)
      {
        // A table relation names tables and fields only, never a procedure.
        if (!isProcedure)
          CollectTableRelationLinks(options, results, sourceObjectRef, targetObjectSymbol, targetLink, ctx, trsacc, null);
        return null;
      }
    }

    /// <summary>Call slot of FindInObjectDeclarations: calls inside declarations are resolved against the target.</summary>
    [Serializable]
    internal sealed class IdentifierReferenceCollector : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
    {
      public FindUsageOptions options; public DeclarationReference targetDeclRef; public List<Link> results; public QualifiedObjectReference sourceObjectRef;

      internal IdentifierReferenceCollector(FindUsageOptions options, DeclarationReference targetDeclRef, List<Link> results, QualifiedObjectReference sourceObjectRef)
      {
        this.options = options; this.targetDeclRef = targetDeclRef; this.results = results; this.sourceObjectRef = sourceObjectRef;
      }

      public override Unit Invoke(NodePath ctx, Identifier proc, Folded<Expression, Unit> argsacc, ImmutableArray<Position> positions)
      {
        CollectIdentifierUsage(options, false, targetDeclRef, results, sourceObjectRef, false, targetDeclRef.Link(options.workspaceSymbols).Name, ctx, proc, FSharpOption<Expression>.Some(argsacc.Source));
        return null;
      }
    }

    /// <summary>Condition slot of FindInObjectDeclarations: a field named in the WHERE of a table relation or a calc formula is a field of its table.</summary>
    [Serializable]
    internal sealed class RelatedTableConditionCollector : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, Unit>, Folded<ConditionExpression, Unit>, Unit>
    {
      public FindUsageOptions options; public DeclarationReference targetDeclRef; public List<Link> results; public QualifiedObjectReference sourceObjectRef;

      internal RelatedTableConditionCollector(FindUsageOptions options, DeclarationReference targetDeclRef, List<Link> results, QualifiedObjectReference sourceObjectRef)
      {
        this.options = options; this.targetDeclRef = targetDeclRef; this.results = results; this.sourceObjectRef = sourceObjectRef;
      }

      public override Unit Invoke(NodePath ctx, Folded<Identifier, Unit> fieldacc, Folded<ConditionExpression, Unit> valueacc)
      {
        if (!(ctx is NodePath.ConditionStep step)) return null;
        FSharpOption<QualifiedObjectReference> table = step.Parent switch
        {
          NodePath.TableRelationStep t when t.Item.Node.Filters.Any(f => ReferenceEquals(f, step.Item.Node)) =>
            ctx.ResolveTableRelationTableAndField(ctx.ObjectSymbol, t.Item.Node.RelatedTableField, options.workspaceSymbols).TryObjectRef,
          NodePath.CalcFormulaPropertyStep c => FSharpOption<QualifiedObjectReference>.Some(new QualifiedObjectReference(ctx.ModuleId,
            new ObjectReference(ObjectType.Table, Reference.NewNameReference(c.Item.Node.CalcFormula.TableName)))),
          _ => null,
        };
        if (table != null && ctx.ResolveFieldInTable(fieldacc.Source, table.Value.Object, options.workspaceSymbols).IsEquivalentTo(targetDeclRef, options.workspaceSymbols))
          results.Add(ctx.Link(sourceObjectRef, options.workspaceSymbols, FSharpOption<Identifier>.Some(fieldacc.Source), null, null));
        return null;
      }
    }

    /// <summary>Page extension body (partial application of PageExtensionBaseUsage): a page extension of the target page adds an Extends link.</summary>
    [Serializable]
    internal sealed class PageExtensionBaseUsageAtPositions : FSharpFunc<ImmutableArray<Position>, Unit>
    {
      public FindUsageOptions options; public List<Link> results; public QualifiedObjectReference sourceObjectRef; public int targetSymbol;
      public PageExtensionBaseUsage outer; public NodePath ctx; public int id; public string name; public ObjectReference basePageOref;
      public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc;

      internal PageExtensionBaseUsageAtPositions(FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol, PageExtensionBaseUsage outer, NodePath ctx, int id, string name, ObjectReference basePageOref,
        Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc)
      {
        this.options = options; this.results = results; this.sourceObjectRef = sourceObjectRef; this.targetSymbol = targetSymbol;
        this.outer = outer; this.ctx = ctx; this.id = id; this.name = name; this.basePageOref = basePageOref; this.pebacc = pebacc;
      }

      public override Unit Invoke(ImmutableArray<Position> p)
      {
        FSharpValueOption<int> baseSymbol = options.dkb.TryObjectSymbol(ctx.ObjectSymbol, basePageOref);
        if (baseSymbol.IsValueSome && baseSymbol.Value == targetSymbol)
          results.Add(Link.NewExternalObjectLink(sourceObjectRef, FSharpValueOption<ObjectUsageMetadata>.NewValueSome(ObjectUsageMetadata.Extends)));
        return null;
      }
    }

    /// <summary>Symbol to its index node in the workspace symbol index.</summary>
    [Serializable]
    internal sealed class SymbolToIndexNodeMapper : FSharpFunc<int, Vallavan.Index.ObjectSymbolIndexNode>
    {
      public Vallavan.Index.WorkspaceSymbolIndex symbols;
      internal SymbolToIndexNodeMapper(Vallavan.Index.WorkspaceSymbolIndex symbols) { this.symbols = symbols; }
      public override Vallavan.Index.ObjectSymbolIndexNode Invoke(int symbol) => symbols.Object(symbol);
    }

    /// <summary>Symbol to its (table) index node in the workspace symbol index.</summary>
    [Serializable]
    internal sealed class SymbolToTableNodeMapper : FSharpFunc<int, Vallavan.Index.ObjectSymbolIndexNode>
    {
      public Vallavan.Index.WorkspaceSymbolIndex symbols;
      internal SymbolToTableNodeMapper(Vallavan.Index.WorkspaceSymbolIndex symbols) { this.symbols = symbols; }
      public override Vallavan.Index.ObjectSymbolIndexNode Invoke(int symbol) => symbols.Object(symbol);
    }

    /// <summary>The field with the given number in an object node, if it has one.</summary>
    [Serializable]
    internal sealed class FieldIndexNodeSelector : FSharpFunc<Vallavan.Index.ObjectSymbolIndexNode, FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>>>
    {
      public int index;
      internal FieldIndexNodeSelector(int index) { this.index = index; }
      public override FSharpOption<Vallavan.Index.FieldIndexNode<Vallavan.Index.SymbolContext>> Invoke(Vallavan.Index.ObjectSymbolIndexNode node) => node.TryGetField(index);
    }

    /// <summary>The name (last identifier of the qualified name) of an object node; None for an unnamed node.</summary>
    [Serializable]
    internal sealed class ObjectNameSelector : FSharpFunc<Vallavan.Index.ObjectSymbolIndexNode, FSharpOption<string>>
    {
      internal static readonly ObjectNameSelector Instance = new ObjectNameSelector();
      public override FSharpOption<string> Invoke(Vallavan.Index.ObjectSymbolIndexNode node)
      {
        FSharpValueOption<QualifiedName> name = node.TryQualifiedName;
        if (name.IsValueNone || name.Value.Identifiers.Length == 0) return null;
        return FSharpOption<string>.Some(name.Value.Identifiers[name.Value.Identifiers.Length - 1].Name);
      }
    }

    /// <summary>
    /// Binary operator slot of CollectObjectUsages: an object named with the scope operator
    /// (<c>Codeunit::X</c>, <c>Database::X</c>, or an enum left of it, <c>"Colour"::Red</c>, when no variable,
    /// parameter or field of that name is in scope, as NodePath.ResolveEnumValue reads it) that resolves to the
    /// target adds a code line link.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionUsageCollector : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, Unit>, BinaryOperator, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
    {
      public FindUsageOptions options; public List<Link> results; public QualifiedObjectReference sourceObjectRef; public int targetSymbol;

      internal ExpressionUsageCollector(FindUsageOptions options, List<Link> results, QualifiedObjectReference sourceObjectRef, int targetSymbol)
      {
        this.options = options; this.results = results; this.sourceObjectRef = sourceObjectRef; this.targetSymbol = targetSymbol;
      }

      public override Unit Invoke(NodePath ctx, Folded<Expression, Unit> lhsacc, BinaryOperator op, Folded<Expression, Unit> rhsacc, ImmutableArray<Position> p)
      {
        if (op != BinaryOperator.Scope || !(lhsacc.Source is Expression.Identifier typeName) || !(rhsacc.Source is Expression.Identifier objectName)) return null;
        ObjectType objectType;
        bool enumName = false;
        if (string.Equals(typeName.Item.Name, "Database", StringComparison.OrdinalIgnoreCase)) objectType = ObjectType.Table;
        else if (!System.Enum.TryParse(typeName.Item.Name, true, out objectType)) (objectType, objectName, enumName) = (ObjectType.Enum, typeName, true);
        var reference = new ObjectReference(objectType, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(objectName.Item))));
        FSharpValueOption<int> symbol = options.dkb.TryObjectSymbol(ctx.ObjectSymbol, reference);
        // An enum's name is looked up in scope only when it names the target, so other X::Y cost no resolution.
        if (symbol.IsValueSome && symbol.Value == targetSymbol && !(enumName && ctx.Resolve(typeName.Item, options.dkb) is var declared
          && (declared is DeclarationReference.ExternalReference external ? external.item2 : declared) is DeclarationReference.VariableDeclarationReference or DeclarationReference.ParameterDeclarationReference or DeclarationReference.FieldDeclarationReference))
        {
          LinkInfo info = LinkInfo.Create(sourceObjectRef, Link.NewCodeLineLink(objectName.Item.Position.StartIndex), null, null);
          results.Add(Link.NewExternalReferenceLink(new LinkInfo(info.Source, info.Target, ctx.DeclarationReferences(options.dkb), info.codeModifier, info.codeProcedure, info.codeTrigger, info.typeIdentifier, info.codeUsageFlags)));
        }
        return null;
      }
    }
  }
}

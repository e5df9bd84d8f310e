/*
 * Collects usage links for a search whose single target declaration is a built-in function, a
 * trigger, a page control or action, an object, a report data item or some other declaration.
 * FindDeclarationTargetUsages strips an external-reference wrapper from the target and dispatches
 * on its tag to a collector. For table triggers, FindTableTriggerUsages copies the caller's
 * combiners, swaps in two trigger-specific expression handlers, and folds the whole source object.
 * The helpers here only append to the shared results list; they never remove or deduplicate links.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Semantics;

public static partial class FindUsages
{
  /// <summary>
  /// Resolves the identifier at nodePath. Only a built-in function that carries a scope is checked
  /// further. If the scope names a table source, that table's basis symbol is compared with the
  /// target. Otherwise the scope's defined-for object is compared by its context-free symbol. On a
  /// match, one link is added from sourceObjectRef, tagged with the function identifier.
  /// </summary>
  internal static void AddBuiltInFunctionUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, FSharpValueOption<int> targetBasisObjectSymbolOpt, QualifiedObjectReference sourceObjectRef, Identifier potentialUsageFunction, SemanticAnalysis.NodePath nodePath, Unit unitVar)
  {
    SemanticAnalysis.DeclarationReference assignedDecl = nodePath.Resolve(potentialUsageFunction, options.symbolIndex);
    if ((assignedDecl).Tag == SemanticAnalysis.DeclarationReference.Tags.BuiltInFunctionDeclarationReference)
    {
      SemanticAnalysis.DeclarationReference.BuiltInFunctionDeclarationReference assignedOptions = (SemanticAnalysis.DeclarationReference.BuiltInFunctionDeclarationReference)(object)assignedDecl;
      FSharpOption<SemanticAnalysis.ScopeModule.Scope> scp;
      // The F# option is null when it is None, so a built-in function with no scope adds nothing.
      if (((scp = assignedOptions.item2) != null))
      {
        FSharpValueOption<Tuple<TypeDefinition, int, FSharpOption<SemanticAnalysis.ScopeModule.ScopeMetadata>>> tableScopeOption;
        if ((tableScopeOption = SemanticAnalysis.ScopeModule.TableSource(scp.Value)).IsValueSome)
        {
          TypeDefinition dataSrcTyp = tableScopeOption.Item.Item1;
          // A table id of 0 counts as no table, so no lookup is made and nothing is added. The
          // defined-for branch is not tried in that case, because TableSource still returned a
          // value.
          FSharpValueOption<int> targetSymbolOpt = tableScopeOption.Item.Item2 != 0 ? options.symbolIndex.TryBasisObjectSymbol(tableScopeOption.Item.Item2) : FSharpValueOption<int>.ValueNone;
          if ((targetSymbolOpt).IsValueSome)
          {
            // F# structural equality compares tag and payload. For example, ValueSome 7 matches
            // ValueSome 7, but never matches a ValueNone target.
            if (Microsoft.FSharp.Core.Operators.Equals(targetSymbolOpt, targetBasisObjectSymbolOpt))
            {
              results.Add(nodePath.Link(sourceObjectRef, options.symbolIndex, FSharpOption<Identifier>.Some(potentialUsageFunction), (FSharpOption<SemanticAnalysis.CodeUsageFlags>)null, null));
            }
          }
        }
        else
        {
          FSharpValueOption<QualifiedObjectReference> srcObj;
          // Fallback for scopes without a table source: the object the scope is defined for stands
          // in as the source.
          if ((srcObj = SemanticAnalysis.ScopeModule.DefForSource(scp.Value)).IsValueSome)
          {
            QualifiedObjectReference sourceObj = srcObj.Item;
            int sourceSymbol = options.symbolIndex.ContextFreeObjectSymbol(sourceObj);
            // The target may be ValueNone, so its presence is checked explicitly before the
            // integer comparison.
            if (targetBasisObjectSymbolOpt.IsValueSome && (targetBasisObjectSymbolOpt.Item == sourceSymbol))
            {
              results.Add(nodePath.Link(sourceObjectRef, options.symbolIndex, FSharpOption<Identifier>.Some(potentialUsageFunction), (FSharpOption<SemanticAnalysis.CodeUsageFlags>)null, null));
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Filters on the trigger's function name before the costlier resolution in
  /// AddBuiltInFunctionUsage. The arguments parameter is not consulted.
  /// </summary>
  internal static void AddTableTriggerFunctionUsage(FindUsages.FindUsageOptions options, SemanticAnalysis.TableTrigger trigger, List<SemanticAnalysis.Link> results, FSharpValueOption<int> targetBasisObjectSymbolOpt, QualifiedObjectReference sourceObjectRef, SemanticAnalysis.NodePath nodePath, Identifier potentialUsageFunction, FSharpOption<Expression> arguments)
  {
    // Only identifiers whose name corresponds to this trigger go on to be resolved.
    if (trigger.CorrespondsToFunctionName(potentialUsageFunction.Name))
    {
      AddBuiltInFunctionUsage(options, results, targetBasisObjectSymbolOpt, sourceObjectRef, potentialUsageFunction, nodePath, null);
    }
  }

  /// <summary>
  /// Walks every node of the source object with a combiner set in which only the call and
  /// expression handlers are trigger-aware. Matches accumulate in results as a side effect of the
  /// fold.
  /// </summary>
  internal static void FindTableTriggerUsages(FindUsages.FindUsageOptions options, SemanticAnalysis.NodePath top, Combiners<SemanticAnalysis.NodePath, Unit> NodePathUnitCombiners, SemanticAnalysis.TableTrigger trigger, bool includeMaybes, bool includeNos, List<SemanticAnalysis.Link> results)
  {
    FSharpValueOption<int> basisSymbolOption;
    FSharpValueOption<int> targetSymbol = options.targetBasisObjectSymbol;
    FSharpFunc<int, FSharpValueOption<int>> basisSymbolResolver = new FindUsages.BasisObjectSymbolLookup(options.symbolIndex);
    FSharpValueOption<int> resolvedBasisSymbol;
    // With no target symbol, the basis symbol stays ValueNone. AddBuiltInFunctionUsage never adds
    // a link against a ValueNone target.
    if ((targetSymbol).IsValueNone)
    {
      resolvedBasisSymbol = FSharpValueOption<int>.ValueNone;
    }
    else
    {
      int objSymbol = targetSymbol.Item;
      resolvedBasisSymbol = basisSymbolResolver.Invoke(objSymbol);
    }

    basisSymbolOption = resolvedBasisSymbol;
    AlObject topObj = options.sourceObject;
    ObjectReference topName = topObj.NameReference;
    // Every link produced during this fold uses the searched object, qualified by its package, as
    // the link source.
    QualifiedObjectReference sourceRef = new QualifiedObjectReference(options.sourcePackage, topName);
    StmtCombiners<SemanticAnalysis.NodePath, Unit> fStmt = NodePathUnitCombiners.StmtCombiners;
    Combiners<SemanticAnalysis.NodePath, Unit> nodePathCombiners;
    ExpCombiners<SemanticAnalysis.NodePath, Unit> fExp = NodePathUnitCombiners.ExpCombiners;
    // All statement, code, property, page, report, table, query, xmlport, enum, .NET and object
    // combiners are reused unchanged. Among the expression combiners, only the fourth and eighth
    // slots are replaced, so traversal otherwise matches the caller's combiners. The slot order
    // must match the ExpCombiners constructor.
    nodePathCombiners = new Combiners<SemanticAnalysis.NodePath, Unit>(fStmt, new ExpCombiners<SemanticAnalysis.NodePath, Unit>(fExp.fExpressionEmpty, fExp.fIdentifierSequence, fExp.fExpressionSequence, new FindUsages.TriggerCallUsage(options, trigger, includeNos, results, basisSymbolOption, sourceRef), fExp.fQualifiedName, fExp.fBigInt, fExp.fBracketedExp, new FindUsages.TriggerExpressionUsage(options, trigger, includeMaybes, includeNos, results, basisSymbolOption, sourceRef), fExp.fDate, fExp.fDateTime, fExp.fFalse, fExp.fInt, fExp.fUnaryOp, fExp.fBinaryOp, fExp.fConditional, fExp.fArrayRef, fExp.fIn, fExp.fReal, fExp.fString, fExp.fTime, fExp.fTrue), NodePathUnitCombiners.CodeCombiners, NodePathUnitCombiners.PropertyCombiners, NodePathUnitCombiners.PageCombiners, NodePathUnitCombiners.ReportCombiners, NodePathUnitCombiners.TableCombiners, NodePathUnitCombiners.QueryCombiners, NodePathUnitCombiners.XmlPortCombiners, NodePathUnitCombiners.EnumCombiners, NodePathUnitCombiners.DotNetCombiners, NodePathUnitCombiners.ObjectCombiners);
    AlObject o = topObj;
    SemanticAnalysis.NodePath startPath = top;
    Vallavan.Index.WorkspaceSymbolIndex symbolIndex = options.symbolIndex;
    // Folds fully recursively from the given start path, with a node-path context that carries the
    // symbol index. The Unit result is discarded; the output is what the handlers add to results.
    Vallavan.Folder.Folder.FoldObject<SemanticAnalysis.NodePath, Unit>(o, startPath, NodePathContextBuilder.Build(new NodePathContextBuilder.NodePathContextBuilderOptions(true, false, false, true, FSharpOption<Vallavan.Index.WorkspaceSymbolIndex>.Some(symbolIndex), null)), RecursionControl.FullyRecursive<SemanticAnalysis.NodePath>(), (Unit)null, nodePathCombiners);
  }

  /// <summary>
  /// Builds default link info whose target is the annotation, then rebuilds it with ctx's
  /// declaration references in place of the default. The rebuilt info is appended as an external
  /// reference link.
  /// </summary>
  internal static void AddControlAnnotationLink(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, SemanticAnalysis.NodePath ctx, Annotation annotation, Unit unitVar0)
  {
    List<SemanticAnalysis.Link> links = results;
    SemanticAnalysis.LinkInfo linkInfo = SemanticAnalysis.LinkInfo.Create(sourceObjectRef, SemanticAnalysis.Link.NewAnnotationLink(annotation.Identifier), null, null);
    // Every other LinkInfo field is copied from the created info, so only the declaration
    // references differ.
    links.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(linkInfo.Source, linkInfo.Target, ctx.DeclarationReferences(options.symbolIndex), linkInfo.codeModifier, linkInfo.codeProcedure, linkInfo.codeTrigger, linkInfo.typeIdentifier, linkInfo.codeUsageFlags)));
  }

  /// <summary>
  /// Same construction as AddControlAnnotationLink, applied to page action annotations.
  /// </summary>
  internal static void AddActionAnnotationLink(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, QualifiedObjectReference sourceObjectRef, SemanticAnalysis.NodePath ctx, Annotation annotation, Unit unitVar0)
  {
    List<SemanticAnalysis.Link> links = results;
    SemanticAnalysis.LinkInfo linkInfo = SemanticAnalysis.LinkInfo.Create(sourceObjectRef, SemanticAnalysis.Link.NewAnnotationLink(annotation.Identifier), null, null);
    links.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(linkInfo.Source, linkInfo.Target, ctx.DeclarationReferences(options.symbolIndex), linkInfo.codeModifier, linkInfo.codeProcedure, linkInfo.codeTrigger, linkInfo.typeIdentifier, linkInfo.codeUsageFlags)));
  }

  /// <summary>
  /// Entry point for a single-declaration search. It picks the collector by declaration kind and
  /// passes along the shared results list.
  /// </summary>
  internal static void FindDeclarationTargetUsages(FindUsages.FindUsageOptions options, SemanticAnalysis.NodePath top, Combiners<SemanticAnalysis.NodePath, Unit> NodePathUnitCombiners, bool isQueryObject, List<SemanticAnalysis.Link> results, DeclarationSearch matchValue, Unit unitVar)
  {
    DeclarationSearch.Single single;
    // Precondition: matchValue must be the Single case, because the cast fails for any other
    // DeclarationSearch case.
    SemanticAnalysis.DeclarationReference declaration = ((single = (DeclarationSearch.Single)(object)matchValue)).item;
    SemanticAnalysis.DeclarationReference decl;
    // The dispatch uses the inner declaration of an external reference. The data-item, control,
    // action and generic collectors still receive the original, possibly wrapped, declaration.
    if ((declaration).Tag == SemanticAnalysis.DeclarationReference.Tags.ExternalReference)
    {
      decl = ((SemanticAnalysis.DeclarationReference.ExternalReference)(object)declaration).item2;
    }
    else
    {
      decl = declaration;
    }

    switch ((decl).Tag)
    {
      case SemanticAnalysis.DeclarationReference.Tags.ObjectReference:
      {
        SemanticAnalysis.DeclarationReference.ObjectReference objectReference = (SemanticAnalysis.DeclarationReference.ObjectReference)(object)decl;
        QualifiedObjectReference objectDeclarationRef = objectReference.item;
        CollectObjectUsages(options, top, NodePathUnitCombiners, objectDeclarationRef, results);
        return;
      }
      case SemanticAnalysis.DeclarationReference.Tags.ReportDataItemDeclarationReference:
      {
        FindDataSourceUsages(options, top, NodePathUnitCombiners, declaration, results);
        return;
      }
      case SemanticAnalysis.DeclarationReference.Tags.BuiltInFunctionDeclarationReference:
      {
        // Built-in functions cannot be searched directly. The format call builds a message
        // containing options.target and then raises it as a failure.
        PrintfModule.PrintFormatToStringThenFail<Unit, Unit>(new PrintfFormat<Unit, Unit, string, Unit, DeclarationSearch>("Invalid declaration reference type for specified search scenario %A%P()", new object[]{
                      options.target
          }, new Type[]{
                      typeof(DeclarationSearch)
          }))
        ;
        return;
      }
      case SemanticAnalysis.DeclarationReference.Tags.TriggerDeclarationReference:
      {
        SemanticAnalysis.DeclarationReference.TriggerDeclarationReference triggerReference = (SemanticAnalysis.DeclarationReference.TriggerDeclarationReference)(object)decl;
        SemanticAnalysis.TriggerType triggerType = triggerReference.item1;
        // Trigger searches need a target object symbol to compare against, so a missing one throws
        // before any traversal.
        if (options.targetBasisObjectSymbol.IsValueNone)
        {
          throw new Exception("FindUsages called without target object reference");
        }
        SemanticAnalysis.TriggerType matchedType;
        if ((object)(matchedType = triggerType) is SemanticAnalysis.TriggerType.TableTrigger)
        {
          SemanticAnalysis.TriggerType.TableTrigger matchedTrigger = (SemanticAnalysis.TriggerType.TableTrigger)(object)triggerType;
          // Table triggers are searched with maybe-matches included and definite non-matches
          // excluded.
          FindTableTriggerUsages(options, top, NodePathUnitCombiners, matchedTrigger.item, true, false, results);
          return;
        }
        else
        {
          // An _OtherTrigger drops through to the exception below. Every remaining trigger kind is
          // searched as an object trigger.
          if ((object)matchedType is SemanticAnalysis.TriggerType._OtherTrigger)
          {
          }
          else
          {
            FindObjectTriggerUsages(options, top, NodePathUnitCombiners, results);
            return;
          }
        }

        throw new Exception("FindUsages called with illegal trigger type");
      }
      case SemanticAnalysis.DeclarationReference.Tags.PageControlDeclarationReference:
      {
        FindControlUsages(options, top, NodePathUnitCombiners, declaration, results);
        return;
      }
      case SemanticAnalysis.DeclarationReference.Tags.PageActionDeclarationReference:
      {
        FindActionUsages(options, top, NodePathUnitCombiners, declaration, results);
        return;
      }
      default:
      {
        // Any declaration kind without its own branch goes to the generic collector. isQueryObject
        // is forwarded only on this path.
        FindGenericUsages(options, top, NodePathUnitCombiners, isQueryObject, declaration, results);
        return;
      }
    }
  }
}

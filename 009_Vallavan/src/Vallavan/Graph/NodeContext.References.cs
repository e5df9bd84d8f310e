/*
 * Resolves a graph node context's semantic reference asynchronously in one of three ways, chosen
 * by the node's link. A link with a local key is resolved by loading the first module item version
 * of the linked object from the workspace and searching a node path inside it. A link without a
 * local key becomes a declaration of the linked object. With no link, a label node that has a name
 * text becomes a local-key name declaration. The declaration lookup is built on the semantic one
 * and narrows its result.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using AsyncSeq = FSharp.Control.AsyncSeq;
using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;

namespace Vallavan.Graph;

/// The context of a graph node.
public partial class NodeContext {
  public FSharpAsync<FSharpOption<SemanticReference>> TrySemanticReferenceAsync(WorkspaceSymbolIndex symbols) {
    var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

    return builder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpOption<SemanticReference>>>.FromConverter(unitVar => {
      // Each branch writes into this cell. It stays None when nothing resolves, and the final
      // Return hands that None back.
      var result = new FSharpRef<FSharpOption<SemanticReference>>(null);
      var logger = symbols.Workspace.Logger;

      FSharpAsync<Unit> computation1;
      var linkOption = this.Link;

      if (linkOption != null && linkOption.Value.LocalKey.IsSome) {
        var link = linkOption.Value;
        var objectReference = link.ObjectReference;
        var sourceModuleId = objectReference.Module;
        var sourceObjectSymbol = symbols.ContextFreeObjectSymbol(objectReference);
        var lookupAction = ObjectLookupActionExtensions.ResolveObjectLookupAction(symbols, objectReference);
        // tryFirst takes only the first version the lookup yields, or None if the sequence is
        // empty.
        var sourceObject =
          AsyncSeq.tryFirst(
            IWorkspaceAgentExtensions.GetModuleItemVersion(symbols.Workspace, objectReference, lookupAction));

        computation1 =
          builder.Bind(
            sourceObject,
            FSharpFunc<FSharpOption<ModuleItem<AlObject>>, FSharpAsync<Unit>>.FromConverter(item => {
              if (item != null) {
                var nodePath =
                  LinkContextSearch.NodePath(link, sourceModuleId, item.Value.Item, sourceObjectSymbol, symbols, logger);

                // A missing node path leaves the result None rather than falling back to the
                // object declaration.
                if (nodePath != null) {
                  result.Value = FSharpOption<SemanticReference>.Some(SemanticReference.NewPath(nodePath.Value));
                }
              }

              return builder.Zero();
            }));
      } else if (linkOption != null) {
        result.Value =
          FSharpOption<SemanticReference>.Some(
            SemanticReference.NewDeclaration(
              DeclarationReference.NewObjectReference(linkOption.Value.ObjectReference)));
        computation1 = builder.Zero();
      } else {
        // labelValue and nameText are fields of this partial class. Only nodes labelled
        // NodeLabel.Label that have a name qualify.
        if (labelValue.IsSome && labelValue.Item == NodeLabel.Label && nameText.IsSome) {
          var declaration =
            SemanticAnalysis.TryLocalKeyNameReference(new Identifier(nameText.Item, new Position(0, 0, 0, 0)));

          if (declaration != null) {
            result.Value = FSharpOption<SemanticReference>.Some(SemanticReference.NewDeclaration(declaration.Value));
          }
        }

        computation1 = builder.Zero();
      }

      // Return runs after computation1, so the asynchronous branch has filled the cell before it
      // is read.
      return builder.Bind(
        computation1,
        FSharpFunc<Unit, FSharpAsync<FSharpOption<SemanticReference>>>.FromConverter(done =>
          builder.Return(result.Value)));
    }));
  }

  /// <summary>
  /// Yields None when no semantic reference resolves, and otherwise whatever
  /// TryDeclarationReference gives for that reference.
  /// </summary>
  public FSharpAsync<FSharpOption<DeclarationReference>> TryDeclarationReferenceAsync(WorkspaceSymbolIndex symbols) {
    var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

    return builder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpOption<DeclarationReference>>>.FromConverter(unitVar =>
      builder.Bind(
        this.TrySemanticReferenceAsync(symbols),
        FSharpFunc<FSharpOption<SemanticReference>, FSharpAsync<FSharpOption<DeclarationReference>>>.FromConverter(
          semanticReference =>
            builder.Return(
              semanticReference != null
                ? semanticReference.Value.TryDeclarationReference(symbols)
                : null)))));
  }
}

/*
 * A curried variable-declaration handler for a fold. Its first call binds the path, annotations,
 * identifier, folded type and scope. It returns a VariableDeclarationUsageAtPositions closure, so
 * the check runs only once the positions are applied.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics
{
  public static partial class FindUsages
  {
    /// <summary>
    /// Variable-declaration handler of a search: binds the declaration's parts and returns the
    /// closure (VariableDeclarationUsageAtPositions) that checks it once the positions are known.
    /// </summary>
    [System.Serializable]
    internal sealed class VariableDeclarationUsage : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Annotation>, Unit>, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, Unit>, Vallavan.Syntax.VariableScope, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit>>
    {
      public FindUsages.FindUsageOptions options;

      /// <summary>
      /// This list is handed on by reference, so links the inner closure adds end up in the
      /// caller's list.
      /// </summary>
      public List<SemanticAnalysis.Link> results;

      public Vallavan.Workspace.QualifiedObjectReference sourceObjectRef;

      /// <summary>
      /// This value is not used here; it is only passed on to the inner closure.
      /// </summary>
      public int targetSymbol;

      internal VariableDeclarationUsage(FindUsages.FindUsageOptions options, List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, int targetSymbol)
      {
        this.options = options;
        this.results = results;
        this.sourceObjectRef = sourceObjectRef;
        this.targetSymbol = targetSymbol;
      }

      /// <summary>
      /// The handler passes itself as the outer argument, together with every bound part and its
      /// own fields.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Unit> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Annotation>, Unit> annos, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, Unit> tdacc, Vallavan.Syntax.VariableScope globl) =>
        new FindUsages.VariableDeclarationUsageAtPositions(this.options, this.results, this.sourceObjectRef, this.targetSymbol, this, ctx, annos, id, tdacc, globl);
    }
  }
}

/*
 * Turns the node path and the four folded table-body parts into a TableBodyCodeStep that still
 * waits for the folded code section. The class holds no state, so the one shared Instance can
 * serve every call.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Semantics.PrismPath
{
  public static partial class PrismPathResolution
  {
    /// <summary>
    /// The table-body combiner: binds the folded properties, fields, keys and field groups and
    /// returns the closure (TableBodyCodeStep) that takes the folded code section.
    /// </summary>
    [System.Serializable]
    internal sealed class TableBodyCombiner : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Property, Unit>, Vallavan.Folder.Folded<Fields, Unit>, Vallavan.Folder.Folded<Keys, Unit>, FSharpOption<Vallavan.Folder.Folded<FieldGroups, Unit>>, FSharpFunc<Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Unit>, Unit>>
    {
      internal TableBodyCombiner()
      {
      }

      /// <summary>
      /// OptimizedClosures lets all five arguments arrive in one call. Invoke only captures them,
      /// together with this, in a new step, and no folding happens until that step gets the code
      /// section.
      /// </summary>
      public override FSharpFunc<Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Unit>, Unit> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Property, Unit> pacc, Vallavan.Folder.Folded<Fields, Unit> facc, Vallavan.Folder.Folded<Keys, Unit> kacc, FSharpOption<Vallavan.Folder.Folded<FieldGroups, Unit>> gacc) =>
        new TableBodyCodeStep(this, ctx, pacc, facc, kacc, gacc);

      internal static readonly TableBodyCombiner Instance = new TableBodyCombiner();
    }
  }
}

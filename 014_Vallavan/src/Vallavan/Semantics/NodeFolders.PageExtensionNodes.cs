/*
 * Builds the positional nodes of a page extension. The returned curried function takes the keyword
 * identifier and the positions, but uses neither. It joins the folded results in a fixed order:
 * properties, layout, actions, then code.
 */
namespace Vallavan.Semantics
{
  using System.Collections.Generic;
  using System.Collections.Immutable;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using Vallavan.Syntax;
  using static Vallavan.Semantics.SemanticAnalysis;

  internal static partial class NodeFolders
  {
    internal sealed partial class PageExtensionNodes
    {
      /// <summary>A page extension: properties, then layout and actions when present, then code (as PageNodesTail).</summary>
      public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>> Invoke(NodePath ctx, Vallavan.Folder.Folded<Property, IEnumerable<PositionalNode>> pacc, FSharpOption<Vallavan.Folder.Folded<PageExtensionLayout, IEnumerable<PositionalNode>>> placc, FSharpOption<Vallavan.Folder.Folded<PageExtensionActions, IEnumerable<PositionalNode>>> paacc, Vallavan.Folder.Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>> cacc) =>
        FuncConvert.FromFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>(keywordId =>
          FuncConvert.FromFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>(p =>
          {
            // An absent F# option is null, so a missing layout is skipped. With no layout but with
            // actions, the order is properties, actions, code.
            var withLayout = placc is null ? pacc.Result : SeqModule.Append(pacc.Result, placc.Value.Result);
            var withActions = paacc is null ? withLayout : SeqModule.Append(withLayout, paacc.Value.Result);
            // Code always comes last. Seq.append is lazy, so the parts are only read when the
            // sequence is enumerated.
            return SeqModule.Append(withActions, cacc.Result);
          }));
    }
  }
}

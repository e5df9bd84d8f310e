/*
 * Walks a SemanticAnalysis.NodePath and its ancestors, reached through TryUp, and calls an action
 * on each node. iterBottomUp starts at the given node and climbs in a loop until TryUp yields no
 * parent. iterTopDown reaches the top first and calls the action on the way back down. For a path
 * root, a, b with ctx b, iterBottomUp calls b, a, root, and iterTopDown calls root, a, b.
 */
using System;
using static Microsoft.FSharp.Core.Operators;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Quotations;
namespace Vallavan.Semantics.Xliff
{
  [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class NodePath
  {
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[]{1, 1})]
    public static void iterBottomUp([global::Microsoft.FSharp.Core.InlineIfLambdaAttribute()] FSharpFunc<SemanticAnalysis.NodePath, Unit> action, SemanticAnalysis.NodePath ctx)
    {
      SemanticAnalysis.NodePath ctx2 = ctx;
      bool exit = false;
      while(!exit)
      {
        action.Invoke(ctx2);
        // ValueOption tag 1 is ValueSome. Any other tag means there is no parent, which ends the
        // loop after the topmost node has been handled.
        FSharpValueOption<SemanticAnalysis.NodePath> matchValue = ctx2.TryUp;
        if(matchValue.Tag!=1)
        exit=true;
        else
        {
          SemanticAnalysis.NodePath cursor = matchValue.Item;
          SemanticAnalysis.NodePath ctx2_caller = cursor;
          ctx2= ctx2_caller;
        }
      }
    }
    [Serializable]
    internal sealed class TopDownIterator : FSharpFunc<SemanticAnalysis.NodePath, Unit>
    {
      public FSharpFunc<SemanticAnalysis.NodePath, Unit> action;
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal TopDownIterator(FSharpFunc<SemanticAnalysis.NodePath, Unit> action){ this.action = action; }
      /// <summary>
      /// Recurses into the parent before acting, so the stack depth equals the number of ancestors,
      /// and a deep path costs that many frames.
      /// </summary>
      public override Unit Invoke(SemanticAnalysis.NodePath cursor)
      {
        SemanticAnalysis.NodePath cursor_1;
        FSharpValueOption<SemanticAnalysis.NodePath> matchValue = cursor.TryUp;
        if(matchValue.Tag==1)
        {
          cursor_1 = matchValue.Item;
          this.Invoke(cursor_1);
        }
        return action.Invoke(cursor);

      }
    }

    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[]{1, 1})]
    public static void iterTopDown(
      [global::Microsoft.FSharp.Core.InlineIfLambdaAttribute()]
      FSharpFunc<SemanticAnalysis.NodePath, Unit> action,
      SemanticAnalysis.NodePath ctx) {

      FSharpFunc<SemanticAnalysis.NodePath, Unit> iter_next =
      new NodePath.TopDownIterator(action);
      iter_next.Invoke(ctx);
    }
  }
}

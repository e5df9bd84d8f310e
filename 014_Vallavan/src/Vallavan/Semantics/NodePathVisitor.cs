using Microsoft.FSharp.Core;

namespace Vallavan.Semantics
{
    /// Walks a node path together with its ancestors.
    public static class NodePathVisitor
    {
        // Top-down walk: `action` sees the root first, then each
        // descendant down to `ctx` itself.
        public static void iterTopDown(
            FSharpFunc<SemanticAnalysis.NodePath, Unit> action,
            SemanticAnalysis.NodePath ctx)
        {
            // FSharpOption uses null for None, so a null parent marks the root.
            FSharpOption<SemanticAnalysis.NodePath> parent = ctx.TryUp;
            if (parent != null)
            {
                // Recursion reaches the root before any action runs, so stack depth grows with the
                // ancestor count.
                iterTopDown(action, parent.Value);
            }
            action.Invoke(ctx);
        }

        // Bottom-up walk: `action` sees `ctx` first, then its parent,
        // the parent's parent, and so on up to the root.
        public static void iterBottomUp(
            FSharpFunc<SemanticAnalysis.NodePath, Unit> action,
            SemanticAnalysis.NodePath ctx)
        {
            // The node is wrapped in Some so it gets visited first; the loop ends once TryUp
            // yields None at the root.
            for (FSharpOption<SemanticAnalysis.NodePath> cursor = FSharpOption<SemanticAnalysis.NodePath>.Some(ctx);
                 OptionModule.IsSome(cursor);
                 cursor = cursor.Value.TryUp)
            {
                action.Invoke(cursor.Value);
            }
        }
    }
}

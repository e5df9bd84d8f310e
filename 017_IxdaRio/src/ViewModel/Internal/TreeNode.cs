/*
 * Walks a tree of TreeNodeViewModel nodes depth-first and wraps two node operations as FSharpFunc
 * objects. Flatten yields nodes in pre-order, parents before descendants. Each function object
 * reads its node from a public field that must be assigned before Invoke.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using LibGit2Sharp;
using Microsoft.FSharp.Core;
using IxdaRio.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.ViewModel.Internal
{
    internal static class TreeNode
    {
        /// <summary>
        /// The shared defaults (zero Thickness, indentation factor 20) are held by the library's
        /// TreeNodeViewModel itself, so nothing is set here.
        /// </summary>
        static TreeNode()
        {
        }

        internal static IEnumerable<TreeNodeViewModel> Flatten(
          TreeNodeViewModel node)
        {
            // Level-0 nodes are left out, but their children are still walked; a level-0 root with
            // child A and grandchild B yields A, then B.
            if (node.Level > 0)
                yield return node;

            foreach (TreeNodeViewModel child in (IEnumerable<TreeNodeViewModel>) node.Children)
            {
                foreach (TreeNodeViewModel descendant in TreeNode.Flatten(child))
                    yield return descendant;
            }
        }

        [Serializable]
        internal sealed class SelectionEnabledPredicate : FSharpFunc<object, bool>
        {
            public TreeNodeViewModel @this;

            /// <summary>
            /// The argument is ignored, and the node's current flag is read on each call.
            /// </summary>
            public override bool Invoke(object _arg1) =>
                this.@this.IsSelectionEnabled;
        }

        [Serializable]
        internal sealed class SelectAction : FSharpFunc<object, Unit>
        {
            public TreeNodeViewModel @this;

            public override Unit Invoke(object _arg2)
            {
                this.@this.OnSelect();
                // F# represents unit as null at runtime, so this cast is the unit value.
                return (Unit) null;
            }
        }
    }
}

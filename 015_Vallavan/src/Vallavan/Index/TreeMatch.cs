/*
 * Pairs a tree node with the list that currently holds it and with the forest whose map indexes
 * nodes by key. ForestNode.TryFindTree builds one from a map lookup, passing the parent's items
 * when the node has a parent and the forest's own items otherwise. Attach inserts a node relative
 * to this one, sets its parent and records its key in the map, while Detach unlinks this node.
 * Equality and hashing compare all three fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Object = System.Object;

namespace Vallavan.Index 
{
  
  /// <summary>Represents a node with it's siblings in lists but without back reference to the parent.</summary>
  /// <typeparam name="TKey">The node lookup key.</typeparam>
  /// <typeparam name="TNode">The node type.</typeparam>
  [Serializable()]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class TreeMatch<TKey, TNode> : IEquatable<TreeMatch<TKey, TNode>>, IStructuralEquatable
  {
    /// <summary>The tree node of the match.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TreeNode<TKey, TNode> tree;
    /// <summary>The node siblings.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IList<TreeNode<TKey, TNode>> siblings;
    /// <summary>The forest.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ForestNode<TKey, TNode> forest;
  
    /// <summary>The tree node of the match.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TreeNode<TKey, TNode> Tree
    {
      [DebuggerNonUserCode]
      get { return this.tree; }
    }
    
    /// <summary>The node siblings.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public IList<TreeNode<TKey, TNode>> Siblings
    {
      [DebuggerNonUserCode]
      get { return this.siblings; }
    }
    
    /// <summary>The forest.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public ForestNode<TKey, TNode> Forest
    {
      [DebuggerNonUserCode]
      get { return this.forest; }
    }
  
    /// <summary>Initializes a new match value.</summary>
    /// <param name="tree">The tree.</param>
    /// <param name="siblings">The siblings.</param>
    /// <param name="forest">The forest.</param>
    public TreeMatch(TreeNode<TKey, TNode> tree, IList<TreeNode<TKey, TNode>> siblings, ForestNode<TKey, TNode> forest)
    {
      // Attach and Detach edit the stored siblings list in place, so it has to be the list that
      // actually contains tree for those edits to reach the forest.
      this.tree = tree;
      this.siblings = siblings;
      this.forest = forest;
    }
  
    public override String ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TreeMatch<TKey, TNode>, String>>(new PrintfFormat<FSharpFunc<TreeMatch<TKey, TNode>, String>, Unit, String, String, TreeMatch<TKey, TNode>>("%+A")).Invoke(this);
    }
  
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // Starting from 0, each field folds in as -1640531527 + (fieldHash + (num << 6) + (num >>
        // 2)), in the order forest, siblings, tree. With num at 0, the first step is just
        // -1640531527 + forestHash.
        num = -1640531527 + (this.forest.GetHashCode(comp) + (num << 6) + (num >> 2));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IList<TreeNode<TKey, TNode>>>(comp, this.siblings) + (num << 6) + (num >> 2));
        num = -1640531527 + (this.tree.GetHashCode(comp) + (num << 6) + (num >> 2));
        return num;
      }
      return 0;
    }
  
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
  
    public bool Equals(Object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        TreeMatch<TKey, TNode> treeMatch = obj as TreeMatch<TKey, TNode>;
        if (treeMatch != null)
        {
          TreeNode<TKey, TNode> tree = this.tree;
          TreeNode<TKey, TNode> tree2 = treeMatch.tree;
          // Comparison stops at the first differing field, checking tree, then siblings, then
          // forest, each with the supplied comparer.
          if (tree.Equals((Object)tree2, comp))
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IList<TreeNode<TKey, TNode>>>(comp, this.siblings, treeMatch.siblings))
            {
              ForestNode<TKey, TNode> forest = this.forest;
              ForestNode<TKey, TNode> forest2 = treeMatch.forest;
              return forest.Equals((Object)forest2, comp);
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
  
    /// <summary>
    /// Attach the given node at the given position relative to this node.
    /// </summary>
    /// <param name="node">The node to attach to this node.</param>
    /// <param name="positioning">The node positioning.</param>
    public void Attach(TreeNode<TKey, TNode> node, Positioning positioning)
    {
      // Only tags 1, 2 and 3 have their own case; every other tag inserts node after this tree in
      // its sibling list.
      switch (positioning.Tag)
      {
        case 1: // Before
          ListPositioningExtensions.InsertBefore(this.siblings, node, this.tree);
          break;
        case 2: // First (child)
          // Child positions edit this tree's own items rather than siblings; index 0 puts node
          // ahead of any existing children.
          this.tree.items.Insert(0, node);
          break;
        case 3: // Last (child)
          this.tree.items.Add(node);
          break;
        default:
          ListPositioningExtensions.InsertAfter(this.siblings, node, this.tree);
          break;
      }
      // Parent is set after insertion. Child positions point node at this tree, while sibling
      // positions copy this tree's parent, which is ValueNone for a top-level node whose siblings
      // are the forest's items.
      switch (positioning.Tag)
      {
        case 2: // First (child)
        case 3: // Last (child)
          node.Parent = FSharpValueOption<TreeNode<TKey, TNode>>.NewValueSome(this.tree);
          break;
        default:
          node.Parent = this.tree.ParentOption;
          break;
      }
      // Only node's own key is written, through the indexer, so an existing entry with that key is
      // replaced. Keys of children that node already carries are not added here.
      this.forest.map[node.key] = node;
    }
    
    /// <summary>Detaches this node from it's forest.</summary>
    public void Detach()
    {
      // Only this node is unlinked: its parent is cleared and it leaves the sibling list and the
      // map. Its descendants stay under it with their map entries, so a following Attach, as in
      // ForestNode.Move, brings the whole subtree back. Both Remove results are ignored.
      this.tree.Parent = FSharpValueOption<TreeNode<TKey, TNode>>.ValueNone;
      bool flag = this.siblings.Remove(this.tree);
      flag = this.forest.map.Remove(this.tree.key);
    }
  
    public bool Equals(TreeMatch<TKey, TNode> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Same field order as the comparer overload, but using F# equivalence-relation equality.
          if (this.tree.Equals(obj.tree))
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IList<TreeNode<TKey, TNode>>>(this.siblings, obj.siblings))
            {
              return this.forest.Equals(obj.forest);
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
  
    public sealed override bool Equals(Object obj)
    {
      TreeMatch<TKey, TNode> treeMatch = obj as TreeMatch<TKey, TNode>;
      if (treeMatch != null)
      {
        TreeMatch<TKey, TNode> treeMatch2 = treeMatch;
        TreeMatch<TKey, TNode> obj2 = treeMatch2;
        return this.Equals(obj2);
      }
      return false;
    }
  }

}

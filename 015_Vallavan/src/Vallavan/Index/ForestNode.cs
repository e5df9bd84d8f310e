using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using Object = System.Object;

namespace Vallavan.Index 
{
  
  /// <summary>Represents a tree-like index</summary>
  /// <typeparam name="TKey">The node lookup key.</typeparam>
  /// <typeparam name="TNode">The node type.</typeparam>
  [Serializable()]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class ForestNode<TKey, TNode> : IEquatable<ForestNode<TKey, TNode>>, IStructuralEquatable
  {
    /// <summary>A set of nodes in this forest.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IList<TreeNode<TKey, TNode>> items;
    /// <summary>A reverse lookup map for all nodes in the forest.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IDictionary<TKey, TreeNode<TKey, TNode>> map;
  
    /// <summary>A set of nodes in this forest.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IList<TreeNode<TKey, TNode>> Items
    {
      [DebuggerNonUserCode]
      get { return this.items; }
    }
    
    /// <summary>A reverse lookup map for all nodes in the forest.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public IDictionary<TKey, TreeNode<TKey, TNode>> Map
    {
      [DebuggerNonUserCode]
      get { return this.map; }
    }
  
    public ForestNode(IList<TreeNode<TKey, TNode>> items, IDictionary<TKey, TreeNode<TKey, TNode>> map)
    {
      this.items = items;
      this.map = map;
    }
  
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // The map goes into the hash before the items, mirroring the reverse-field order. Both
        // contain every node, so the cost grows with the whole forest.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IDictionary<TKey, TreeNode<TKey, TNode>>>(comp, this.map) + (num << 6) + (num >> 2));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IList<TreeNode<TKey, TNode>>>(comp, this.items) + (num << 6) + (num >> 2));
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
        ForestNode<TKey, TNode> forestNode = obj as ForestNode<TKey, TNode>;
        if (forestNode != null)
        {
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IList<TreeNode<TKey, TNode>>>(comp, this.items, forestNode.items))
          {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IDictionary<TKey, TreeNode<TKey, TNode>>>(comp, this.map, forestNode.map);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
  
    /// <summary>
    /// Attach the given node to the forest.
    /// </summary>
    /// <param name="node">The tree node to attach.</param>
    public void Attach(TreeNode<TKey, TNode> node)
    {
      // Both collections are updated with no duplicate check. Attaching the same node twice lists
      // it twice in items, and the map keeps only one entry per key.
      this.items.Add(node);
      // The node's parent is left as it is. Callers must pass a root node, or TryFindTree will
      // later use the old parent's child list as its siblings.
      this.map[node.key] = node;
    }
    
    /// <summary>
    /// Attaches the given node, at the given position to a node matching the relative key.
    /// </summary>
    /// <param name="node">The node to attach.</param>
    /// <param name="positioning">The positioning.</param>
    /// <param name="relativeTo">The anchor node.</param>
    public bool AttachAt(TreeNode<TKey, TNode> node, Positioning positioning, TKey relativeTo)
    {
      ForestNode<TKey, TNode> forestNode = this;
      // When relativeTo is not in the map, nothing changes and false is returned. The node stays
      // unattached and unindexed.
      FSharpOption<TreeMatch<TKey, TNode>> fsharpOption = forestNode.TryFindTree(relativeTo);
      if (fsharpOption != null)
      {
        FSharpOption<TreeMatch<TKey, TNode>> fsharpOption2 = fsharpOption;
        TreeMatch<TKey, TNode> value = fsharpOption2.Value;
        value.Attach(node, positioning);
        return true;
      }
      return false;
    }
    
    /// <summary>
    /// Attempt to lookup the tree `match` for the given key.
    /// </summary>
    /// <param name="key">The tree node lookup key.</param>
    /// <returns>A match if found, else None.</returns>
    public FSharpOption<TreeMatch<TKey, TNode>> TryFindTree(TKey key)
    {
      // The lookup goes only through the map. A node that was added to some items list but never
      // mapped cannot be found, even if it sits in the tree.
      FSharpOption<TreeNode<TKey, TNode>> fsharpOption = IDictionaryExtensions.TryFindOption(this.map, key);
      if (fsharpOption != null)
      {
        FSharpOption<TreeNode<TKey, TNode>> fsharpOption2 = fsharpOption;
        TreeNode<TKey, TNode> value = fsharpOption2.Value;
        FSharpValueOption<TreeNode<TKey, TNode>> parent = value.ParentOption;
        TreeMatch<TKey, TNode> value2;
        // A parentless node is taken to be a root, so its siblings are the forest's top-level
        // items. A detached node still in the map would also land here.
        if (parent.IsValueNone)
        {
          value2 = new TreeMatch<TKey, TNode>(value, this.items, this);
        }
        else
        {
          TreeNode<TKey, TNode> value3 = parent.Value;
          value2 = new TreeMatch<TKey, TNode>(value, value3.items, this);
        }
        return FSharpOption<TreeMatch<TKey, TNode>>.Some(value2);
      }
      return null;
    }
    
    /// <summary>
    /// Attempt to move one node in the tree at the given position.
    /// </summary>
    /// <param name="moveKey">The node to move.</param>
    /// <param name="positioning">The attaching position.</param>
    /// <param name="relativeKey">The anchor node.</param>
    /// <returns>True if the node was moved, else False.</returns>
    public bool Move(TKey moveKey, Positioning positioning, TKey relativeKey)
    {
      ForestNode<TKey, TNode> forestNode = this;
      FSharpOption<TreeMatch<TKey, TNode>> maybeMove = forestNode.TryFindTree(moveKey);
      // Both lookups run before any change, so a missing key on either side leaves the forest
      // untouched. Each match captures its sibling list at this moment.
      FSharpOption<TreeMatch<TKey, TNode>> maybeRelative = forestNode.TryFindTree(relativeKey);
      if (maybeMove != null && maybeRelative != null)
      {
        TreeMatch<TKey, TNode> relative = maybeRelative.Value;
        TreeMatch<TKey, TNode> move = maybeMove.Value;
        // The node is detached first, which removes it from the map and its siblings, and Attach
        // then adds it back under the anchor. When moveKey equals relativeKey, the anchor is no
        // longer in its sibling list when Before or After inserts relative to it.
        move.Detach();
        relative.Attach(move.tree, positioning);
        return true;
      }
      return false;
    }
    
    public override string ToString()
    {
      // One line per mapped node: its key.
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
      foreach (var key in this.map.Keys)
        stringBuilder.AppendLine(key?.ToString());
      return stringBuilder.ToString();
    }
  
    /// <summary>
    /// Create a new, empty forest.
    /// </summary>
    /// <param name="comparer">The key value comparer.</param>
    /// <returns>The new forest.</returns>
    public static ForestNode<TKey, TNode> New(IEqualityComparer<TKey> comparer)
    {
      // The comparer decides key identity for every later lookup, replacement and removal. With a
      // null comparer the dictionary uses the default comparer.
      ForestNode<TKey, TNode> forestNode = new ForestNode<TKey, TNode>(new List<TreeNode<TKey, TNode>>(), new Dictionary<TKey, TreeNode<TKey, TNode>>(comparer));
      return forestNode;
    }
  
    public bool Equals(ForestNode<TKey, TNode> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Items are compared before the map, so a difference in top-level order already makes
          // two forests unequal.
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IList<TreeNode<TKey, TNode>>>(this.items, obj.items))
          {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IDictionary<TKey, TreeNode<TKey, TNode>>>(this.map, obj.map);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
  
    public sealed override bool Equals(Object obj)
    {
      ForestNode<TKey, TNode> forestNode = obj as ForestNode<TKey, TNode>;
      if (forestNode != null)
      {
        ForestNode<TKey, TNode> forestNode2 = forestNode;
        ForestNode<TKey, TNode> obj2 = forestNode2;
        return this.Equals(obj2);
      }
      return false;
    }
  }

}

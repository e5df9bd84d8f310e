/*
 * A mutable tree node holding a key, a value, an optional parent link and a list of child nodes,
 * whose fields ForestNode and TreeMatch also edit directly. New makes a parentless node with an
 * empty child list. Attach moves a node under this one and records it in a forest's key map.
 * Equality and hashing are structural over parent, key, value and items, so two distinct node
 * objects with matching fields compare equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Object = System.Object;

namespace Vallavan.Index 
{
  
  /// <summary>A mutable and weakly-typed tree node object.</summary>
  /// <typeparam name="TKey">The node lookup key type.</typeparam>
  /// <typeparam name="TNode">The node value.</typeparam>
  [Serializable()]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class TreeNode<TKey, TNode> : IEquatable<TreeNode<TKey, TNode>>, IStructuralEquatable
  {
    /// <summary>An optional reference to the parent node.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpValueOption<TreeNode<TKey, TNode>> ParentOption;
    /// <summary>The node lookup key.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TKey key;
    /// <summary>The value of the node.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TNode value;
    /// <summary>The node items.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IList<TreeNode<TKey, TNode>> items;
  
    /// <summary>An optional reference to the parent node.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<TreeNode<TKey, TNode>> Parent
    {
      // Setting Parent changes only this link and updates no items list, so callers such as
      // TreeMatch.Attach and Detach change the lists themselves.
      [DebuggerNonUserCode]
      get { return this.ParentOption; }
      
      [DebuggerNonUserCode]
      set { this.ParentOption = value; }
    }
    
    /// <summary>The node lookup key.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TKey Key
    {
      [DebuggerNonUserCode]
      get { return this.key; }
    }
    
    /// <summary>The value of the node.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public TNode Value
    {
      [DebuggerNonUserCode]
      get { return this.value; }
    }
    
    /// <summary>The node items.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public IList<TreeNode<TKey, TNode>> Items
    {
      [DebuggerNonUserCode]
      get { return this.items; }
    }
  
    /// <summary>
    /// items is kept as given; New supplies a fresh List, and both Attach methods add children to
    /// this same list.
    /// </summary>
    public TreeNode(FSharpValueOption<TreeNode<TKey, TNode>> parent, TKey key,
                      TNode value, IList<TreeNode<TKey, TNode>> items)
    {
      this.ParentOption = parent;
      this.key = key;
      this.value = value;
      this.items = items;
    }
  
    public override string ToString()
    {
      // Formats the record with F# %+A structured printing.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TreeNode<TKey, TNode>, string>>(new PrintfFormat<FSharpFunc<TreeNode<TKey, TNode>, string>, Unit, string, string, TreeNode<TKey, TNode>>("%+A")).Invoke(this);
    }
  
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // Fields fold in the order items, value, key, parent, each step computing -1640531527 +
        // (fieldHash + (num << 6) + (num >> 2)) from a running num that starts at 0. The parent's
        // contribution comes from the value option's own comparer hash.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IList<TreeNode<TKey, TNode>>>(comp, this.items) + (num << 6) + (num >> 2));
        int num2 = -1640531527;
        TNode value = this.value;
        num = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TNode>(comp, value) + (num << 6) + (num >> 2));
        int num3 = -1640531527;
        TKey key = this.key;
        num = num3 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TKey>(comp, key) + (num << 6) + (num >> 2));
        int num4 = -1640531527;
        FSharpValueOption<TreeNode<TKey, TNode>> parent = this.ParentOption;
        return num4 + (parent.GetHashCode(comp) + (num << 6) + (num >> 2));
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
        TreeNode<TKey, TNode> treeNode = obj as TreeNode<TKey, TNode>;
        if (treeNode != null)
        {
          FSharpValueOption<TreeNode<TKey, TNode>> parent = this.ParentOption;
          FSharpValueOption<TreeNode<TKey, TNode>> fsharpValueOption = treeNode.ParentOption;
          // Checks parent first, then key, value and items, returning false at the first mismatch.
          if (parent.Equals((Object)fsharpValueOption, comp))
          {
            TKey key = this.key;
            TKey key2 = treeNode.key;
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TKey>(comp, key, key2))
            {
              TNode value = this.value;
              TNode value2 = treeNode.value;
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TNode>(comp, value, value2))
              {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IList<TreeNode<TKey, TNode>>>(comp, this.items, treeNode.items);
              }
              return false;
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
    /// Attach the given node as a child to this node.
    /// </summary>
    /// <param name="node">The child node.</param>
    /// <param name="forest">The forest containing both nodes.</param>
    public void Attach(TreeNode<TKey, TNode> node, ForestNode<TKey, TNode> forest)
    {
      // A node that has a parent is first removed from that parent's items, so it ends up in only
      // one parent's list. A parentless node is appended without being removed from any list, such
      // as the forest's top-level items.
      FSharpValueOption<TreeNode<TKey, TNode>> parent = node.ParentOption;
      if (parent.IsValueSome)
      {
        TreeNode<TKey, TNode> value = parent.Value;
        bool flag = value.items.Remove(node);
        node.Parent = FSharpValueOption<TreeNode<TKey, TNode>>.ValueNone;
      }
      // The node goes after any existing children.
      this.items.Add(node);
      node.Parent = FSharpValueOption<TreeNode<TKey, TNode>>.NewValueSome(this);
      // The forest map indexer replaces any existing entry for the key, and only this node's key
      // is written, not those of its descendants.
      forest.map[node.key] = node;
    }
    
    /// <summary>
    /// Create a new, parentless tree node.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <param name="value">The node type.</param>
    /// <returns>The new tree node.</returns>
    public static TreeNode<TKey, TNode> New(TKey key, TNode value)
    {
      // The node starts with ValueNone as parent, an empty List and no map entry. It becomes
      // findable by key only after ForestNode.Attach, TreeMatch.Attach or Attach records it.
      TreeNode<TKey, TNode> treeNode = new TreeNode<TKey, TNode>(FSharpValueOption<TreeNode<TKey, TNode>>.ValueNone, key, value, new List<TreeNode<TKey, TNode>>());
      return treeNode;
    }
  
    public bool Equals(TreeNode<TKey, TNode> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          FSharpValueOption<TreeNode<TKey, TNode>> parent = this.ParentOption;
          FSharpValueOption<TreeNode<TKey, TNode>> parent2 = obj.ParentOption;
          // Same field order as the comparer overload, using F# equivalence-relation equality
          // instead of a supplied comparer.
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<TreeNode<TKey, TNode>>>(parent, parent2))
          {
            TKey key = this.key;
            TKey key2 = obj.key;
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TKey>(key, key2))
            {
              TNode value = this.value;
              TNode value2 = obj.value;
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TNode>(value, value2))
              {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IList<TreeNode<TKey, TNode>>>(this.items, obj.items);
              }
              return false;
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
      // Any object that is not a TreeNode, including null, yields false here without reaching the
      // typed Equals.
      TreeNode<TKey, TNode> treeNode = obj as TreeNode<TKey, TNode>;
      if (treeNode != null)
      {
        TreeNode<TKey, TNode> treeNode2 = treeNode;
        TreeNode<TKey, TNode> obj2 = treeNode2;
        return this.Equals(obj2);
      }
      return false;
    }
  }

}

/*
 * Walks a forest whose shape is held in key maps: parentByChild gives each non-root key its
 * parent, childrenByParent gives the ordered children of a key, and treeRoots gives the keys where
 * walks start. The ForestTopology functions work on keys alone. The Forest functions use that same
 * topology together with nodeMap and keyFunction to convert between nodes and keys. Each walk is a
 * small FSharpFunc subclass that captures the action and the source, so each recursive step can
 * call Invoke on itself. Downward walks pass parent-child links depth first, and upward walks
 * follow parentByChild until they reach a key with no parent, so that map must contain no cycles.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace Vallavan.Basis{
public static partial class Forest{
  /// <summary>
  /// Starts a depth-first walk at every key in treeRoots, in the order that collection enumerates.
  /// A root is never passed on its own, only as the parent half of its links, so a root with no
  /// children produces no calls.
  /// </summary>
  public static void iter<TNode,TKey>(FSharpFunc<ParentChild<TNode>, Unit> action, Forest<TKey,TNode> source){
    var topology=source.topologyStore;
    var enumerator=topology.treeRoots.GetEnumerator();
    while(enumerator.MoveNext()){
      {
      var key_=enumerator.Current;
      iterFromRoot<TNode,TKey>(action, source, topology, key_);}}}
  /// <summary>
  /// Passes every parent-child link of the tree under rootKey, depth first, as nodes.
  /// </summary>
  internal static void iterFromRoot<TNode,TKey>(FSharpFunc<ParentChild<TNode>, Unit> action, Forest<TKey,TNode> source, ForestTopology<TKey> topology, TKey rootKey){
    ImmutableArray<TKey> children;
    if(topology.childrenByParent.TryGetValue(rootKey,out children)){
      // The indexer throws if a key in the topology has no node in nodeMap, so every key reachable
      // from a root must be mapped.
      var parentNode=source.nodeMap[rootKey];
      foreach(var child in children){
        // The link is passed before recursing, which gives preorder. For root a with children b
        // and c, where b has child d, the order is (a,b), (b,d), (a,c).
        action.Invoke(new ParentChild<TNode>(parentNode,source.nodeMap[child]));
        iterFromRoot(action, source, topology, child);}}}
  /// <summary>
  /// Gets the node's key through keyFunction, looks up the parent key, then maps that key back to a
  /// node. A miss at any of these three steps gives ValueNone: no key, no parent link, or a parent
  /// key missing from nodeMap. The iteration functions throw on an unmapped key instead.
  /// </summary>
  public static FSharpValueOption<TNode> tryFindParent<TNode,TKey>(TNode node, Forest<TKey,TNode> source){
    {
    var matchValue=source.keyFunction.Invoke(node);
    if(matchValue.IsSome){
      var key=matchValue.Item;
      {
      FSharpValueOption<TKey> x;
      {
        var key_1=key;
        TKey value;
        x=source.topologyStore.parentByChild.TryGetValue(key_1,out
          value)
        ?FSharpValueOption<TKey>.NewValueSome(value)
        :FSharpValueOption<TKey>.ValueNone;}
      FSharpFunc<TKey,FSharpValueOption<TNode>> mapping=new FrozenLookup<TNode,TKey>(source.nodeMap);
      if(x.IsSome){
        var item=x.Item;
        return mapping.Invoke(item);} else{
        return FSharpValueOption<TNode>.ValueNone;}}} else{
      return FSharpValueOption<TNode>.ValueNone;}}}
  /// <summary>
  /// Tests the node itself first, then each ancestor nearest first, and returns the first ValueSome
  /// the picker gives. If the root is reached without a match, the result is ValueNone. Example:
  /// for a chain a→b→c started at c, where only a matches, the picker runs on c, b, a.
  /// </summary>
  public static FSharpValueOption<TResult> tryPickAncestorOrSelf<TNode,TResult,TKey>(TNode node, FSharpFunc<TNode, FSharpValueOption<TResult>> picker, Forest<TKey,TNode> source){
    TNode node_=node;
    while(true){
    {
    var matchValue=picker.Invoke(node_);
    if(matchValue.IsSome){
      return FSharpValueOption<TResult>.NewValueSome(matchValue.Item);} else{
      {
      var matchValue_1=tryFindParent(node_, source);
      if(matchValue_1.IsSome){
        {
        node_=matchValue_1.Item;}} else{
        return FSharpValueOption<TResult>.ValueNone;}}}}}}
  /// <summary>
  /// Calls the action on the node, then its parent, and so on up to the root, so the starting node
  /// comes first.
  /// </summary>
  public static void iterUp<TNode,TKey>(TNode node, FSharpFunc<TNode, Unit> action, Forest<TKey,TNode> source){
    FSharpFunc<TNode, Unit> action_1=new UpwardWalk<TNode,TKey>(action,source);
    (action_1).Invoke(node);}
  /// <summary>
  /// Calls the action from the root downward and ends with the node itself. The walk recurses once
  /// per ancestor before any action runs.
  /// </summary>
  public static void iterTopDownTo<TNode,TKey>(TNode node, FSharpFunc<TNode, Unit> action, Forest<TKey,TNode> source){
    FSharpFunc<TNode, Unit> action_1=new TopDownWalk<TNode,TKey>(action,source);
    (action_1).Invoke(node);}
  [Serializable]
  internal sealed partial class SortByProjection<TNode,TSortKey,TKey>:FSharpFunc<TKey,TSortKey>{
    public FSharpFunc<TNode,TSortKey> projection;
    public Forest<TKey,TNode> source;
    [DebuggerNonUserCode]
    internal SortByProjection(FSharpFunc<TNode,TSortKey> projection, Forest<TKey,TNode> source){
      this.projection=projection;
      this.source=source;}
    public override TSortKey Invoke(TKey key){
      return projection.Invoke(source.nodeMap[key]);}}
  [Serializable]
  internal sealed partial class SortByProjectionCopy<TNode,TSortKey,TKey>:FSharpFunc<TKey,TSortKey>{
    public FSharpFunc<TNode,TSortKey> projection;
    public Forest<TKey,TNode> source;
    [DebuggerNonUserCode]
    internal SortByProjectionCopy(FSharpFunc<TNode,TSortKey> projection, Forest<TKey,TNode> source){
      this.projection=projection;
      this.source=source;}
    public override TSortKey Invoke(TKey key){
      return projection.Invoke(source.nodeMap[key]);}}
  [Serializable]
  internal sealed class FrozenLookup<TNode,TKey>:FSharpFunc<TKey,FSharpValueOption<TNode>>{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FrozenDictionary<TKey,TNode> objectArg;
    [DebuggerNonUserCode]
    internal FrozenLookup(FrozenDictionary<TKey,TNode> objectArg){
      this.objectArg=objectArg;}
    public override FSharpValueOption<TNode> Invoke(TKey key){
      TNode value;
      return objectArg.TryGetValue(key,out
        value)
      ?FSharpValueOption<TNode>.NewValueSome(value)
      :FSharpValueOption<TNode>.ValueNone;}}
  [Serializable]
  internal sealed class UpwardWalk<TNode,TKey>:FSharpFunc<TNode,Unit>{
    public FSharpFunc<TNode,Unit> action;
    public Forest<TKey,TNode> source;
    [DebuggerNonUserCode]
    internal UpwardWalk(FSharpFunc<TNode,Unit> action, Forest<TKey,TNode> source){
      this.action=action;
      this.source=source;}
    /// <summary>
    /// The action runs before the parent lookup, so the starting node is visited even when
    /// keyFunction gives it no key.
    /// </summary>
    public override Unit Invoke(TNode node){
      TNode node_=node;
      while(true){
        action.Invoke(node_);
      {
      var matchValue=tryFindParent(node_, source);if(matchValue.IsSome){
        {
        node_=matchValue.Item;}} else{
        return null;}}}}}
  [Serializable]
  internal sealed class UpwardWalkSimple<TKey,TNode>:FSharpFunc<TNode,Unit>{
    public FSharpFunc<TNode,Unit> action;
    public Forest<TKey,TNode> source;
    [DebuggerNonUserCode]
    internal UpwardWalkSimple(FSharpFunc<TNode,Unit> action, Forest<TKey,TNode> source){
      this.action=action;
      this.source=source;}
    public override Unit Invoke(TNode node){
      TNode node_=node;
      while(true){
        action.Invoke(node_);
      {
      var matchValue=tryFindParent(node_, source);if(matchValue.IsSome){
        {
        node_=matchValue.Item;}} else{
        return null;}}}}}
  [Serializable]
  internal sealed class TopDownWalk<TNode,TKey>:FSharpFunc<TNode,Unit>{
    public FSharpFunc<TNode,Unit> action;
    public Forest<TKey,TNode> source;
    [DebuggerNonUserCode]
    internal TopDownWalk(FSharpFunc<TNode,Unit> action, Forest<TKey,TNode> source){
      this.action=action;
      this.source=source;}
    /// <summary>
    /// Recursion to the parent comes first and the action on this node last. For a chain a→b→c
    /// started at c, the actions run on a, b, c, and stack depth grows with the node's depth.
    /// </summary>
    public override Unit Invoke(TNode node){
      {
      var matchValue=tryFindParent(node, source);
      if(matchValue.IsSome){
        Invoke(matchValue.Item);}}
      return action.Invoke(node);}}
  [Serializable]
  internal sealed class TopDownWalkSimple<TKey,TNode>:FSharpFunc<TNode,Unit>{
    public FSharpFunc<TNode,Unit> action;
    public Forest<TKey,TNode> source;
    [DebuggerNonUserCode]
    internal TopDownWalkSimple(FSharpFunc<TNode,Unit> action, Forest<TKey,TNode> source){
      this.action=action;
      this.source=source;}
    public override Unit Invoke(TNode node){
      {
      var matchValue=tryFindParent(node, source);
      if(matchValue.IsSome){
        Invoke(matchValue.Item);}}
      return action.Invoke(node);}}}
public static partial class ForestTopology{
  /// <summary>
  /// Roots are not passed themselves. Each root only supplies its links to its children, which are
  /// passed depth first.
  /// </summary>
  public static void iter<TKey>(FSharpFunc<ParentChild<TKey>, Unit> action, ForestTopology<TKey> source){
    FSharpFunc<TKey, Unit> f=new ForEachAdapter<TKey>(action,source);
    var enumerator=source.treeRoots.GetEnumerator();
    while(enumerator.MoveNext()){
      {
      var item=enumerator.Current;
      (f).Invoke(item);}}}
  /// <summary>
  /// Gives ValueNone both for a root and for a key the topology does not contain.
  /// </summary>
  public static FSharpValueOption<TKey> tryFindParent<TKey>(TKey key, ForestTopology<TKey> source){
    {
    var key_1=key;
    TKey value;
    return source.parentByChild.TryGetValue(key_1,out
      value)
    ?FSharpValueOption<TKey>.NewValueSome(value)
    :FSharpValueOption<TKey>.ValueNone;}}
  /// <summary>
  /// Follows parent links until it reaches a key with none and returns that key. A key with no
  /// entry in parentByChild, including one absent from the forest, is its own root. Example: for a
  /// chain c→b→a, root(c) gives a.
  /// </summary>
  public static TKey root<TKey>(TKey key, ForestTopology<TKey> source){
    TKey key_=key;
    while(true){
    FSharpValueOption<TKey> matchValue;
    var key_1=key_;
    TKey value;
    matchValue = (source.parentByChild.TryGetValue(key_1,out
      value))
      ?FSharpValueOption<TKey>.NewValueSome(value)
      :FSharpValueOption<TKey>.ValueNone;
    if(matchValue.IsSome){
      var parent=matchValue.Item;
      {
      key_=parent;}} else{
      return key_;}}}
  /// <summary>
  /// Ancestors are visited first, outermost first, and the key itself last.
  /// </summary>
  public static void iterTopDown<TKey>(TKey key, FSharpFunc<TKey, Unit> action, ForestTopology<TKey> source){
    FSharpFunc<TKey, Unit> action_1=new TopDownWalker<TKey>(action,source);
    (action_1).Invoke(key);}
  /// <summary>
  /// The key is visited first, then its ancestors nearest first, ending at the root.
  /// </summary>
  public static void iterBottomUp<TKey>(TKey key, FSharpFunc<TKey, Unit> action, ForestTopology<TKey> source){
    FSharpFunc<TKey, Unit> action_1=new BottomUpWalker<TKey>(action,source);
    (action_1).Invoke(key);}
  /// <summary>
  /// Lazy: nothing is looked up until the sequence is enumerated. It yields only the ancestors,
  /// nearest first, and never the key itself, so a root gives an empty sequence. Each level adds
  /// one nested iterator that re-yields everything above it.
  /// </summary>
  public static IEnumerable<TKey> bottomUp<TKey>(TKey key, ForestTopology<TKey> source){
    TKey parent;
    if(source.parentByChild.TryGetValue(key,out
      parent)){
      yield return parent;
      foreach(var ancestor in bottomUp(parent, source)){
        yield return ancestor;}}}
  /// <summary>
  /// Returns 0 both for a leaf and for a key the topology does not contain.
  /// </summary>
  public static int childCount<TKey>(TKey key, ForestTopology<TKey> source){
    ImmutableArray<TKey> values;
    if(source.childrenByParent.TryGetValue(key,out
      values)){
      return values.Length;} else{
      return 0;}}
  [Serializable]
  internal sealed partial class ForEachAdapter<TKey>:FSharpFunc<TKey,Unit>{
    public FSharpFunc<ParentChild<TKey>,Unit> action;
    public ForestTopology<TKey> source;
    [DebuggerNonUserCode]
    internal ForEachAdapter(FSharpFunc<ParentChild<TKey>,Unit> action, ForestTopology<TKey> source){
      this.action=action;
      this.source=source;}
    /// <summary>
    /// Depth first: each parent-child link is passed before the links below the child.
    /// </summary>
    public override Unit Invoke(TKey parent){
      ImmutableArray<TKey> children;
      if(source.childrenByParent.TryGetValue(parent,out children)){
        foreach(var child in children){
          action.Invoke(new ParentChild<TKey>(parent,child));
          Invoke(child);}}
      return null;}}
  [Serializable]
  internal sealed partial class SortedIterator<TKey,TSortKey>:FSharpFunc<TKey,Unit>{
    public FSharpFunc<TKey,TSortKey> projection;
    public FSharpFunc<ParentChild<TKey>,Unit> action;
    public ForestTopology<TKey> source;
    [DebuggerNonUserCode]
    internal SortedIterator(FSharpFunc<TKey,TSortKey> projection, FSharpFunc<ParentChild<TKey>,Unit> action, ForestTopology<TKey> source){
      this.projection=projection;
      this.action=action;
      this.source=source;}
    /// <summary>
    /// Depth first, with the children of each parent taken in the order of their projection.
    /// </summary>
    public override Unit Invoke(TKey parent){
      ImmutableArray<TKey> children;
      if(source.childrenByParent.TryGetValue(parent,out children)){
        // OrderBy is stable, so children with equal projections keep their stored order. The
        // projection receives keys, and sorting is redone for each parent as it is visited.
        foreach(var child in System.Linq.Enumerable.OrderBy(children, projection.Invoke)){
          action.Invoke(new ParentChild<TKey>(parent,child));
          Invoke(child);}}
      return null;}}
  [Serializable]
  internal sealed class TopDownWalker<TKey>:FSharpFunc<TKey,Unit>{
    public FSharpFunc<TKey,Unit> action;
    public ForestTopology<TKey> source;
    [DebuggerNonUserCode]
    internal TopDownWalker(FSharpFunc<TKey,Unit> action, ForestTopology<TKey> source){
      this.action=action;
      this.source=source;}
    public override Unit Invoke(TKey key){
    {
    // Recursing into the parent before acting makes the outermost ancestor act first.
    TKey key_1;
    if(source.parentByChild.TryGetValue(key,out
      key_1)){
      Invoke(key_1);}}
    return action.Invoke(key);}}
  [Serializable]
  internal sealed class BottomUpWalker<TKey>:FSharpFunc<TKey,Unit>{
    public FSharpFunc<TKey,Unit> action;
    public ForestTopology<TKey> source;
    [DebuggerNonUserCode]
    internal BottomUpWalker(FSharpFunc<TKey,Unit> action, ForestTopology<TKey> source){
      this.action=action;
      this.source=source;}
    public override Unit Invoke(TKey key){
      TKey key_1=key;
      while(true){
        // The action runs before the lookup, so the starting key is included even when it is a
        // root or is absent from the topology.
        action.Invoke(key_1);
      {
      TKey key_2;
      if(source.parentByChild.TryGetValue(key_1,out
        key_2)){
        {
        key_1=key_2;}} else{
        return null;}}}}}}
}
namespace Helpers{
internal static class TrueKeys{
  /// <summary>
  /// Yields the key only when its paired flag is true, so it can reduce a key-to-flag map to the
  /// keys whose flag is true.
  /// </summary>
  internal static FSharpValueOption<TKey> ToKeyIfTrue<TKey>(KeyValuePair<TKey, bool> kv){
    if(kv.Value){
      return FSharpValueOption<TKey>.NewValueSome(kv.Key);} else{
      return FSharpValueOption<TKey>.ValueNone;}}
  [Serializable]
  internal sealed class KeySelector<TKey,TNode>:FSharpFunc<TNode,FSharpValueOption<TKey>>{
    public FSharpFunc<TNode,TKey> getKey;
    [DebuggerNonUserCode]
    internal KeySelector(FSharpFunc<TNode,TKey> getKey){
      this.getKey=getKey;}
    public override FSharpValueOption<TKey> Invoke(TNode x){
      return FSharpValueOption<TKey>.NewValueSome(getKey.Invoke(x));}}}
}

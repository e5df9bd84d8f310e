/*
 * Lazily lists the outgoing edges of one source node in a frozen adjacency map (source id →
 * dependency type → set of target nodes), alongside small helpers for node sets, symbolic
 * transitions, dependency-type tests and text output. ChooseSequence keeps the edges for which a
 * chooser returns a value, and EdgeFilterMapSequence maps the edges that pass a filter; their
 * state machines share the same layout. Each is an F# GeneratedSequenceBase whose GenerateNext
 * resumes from StateIndex, holding open at most one enumerator path at a time. Close disposes
 * whatever that state says is open, and GetFreshEnumerator restarts from state 0 with the same
 * inputs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Collections.Frozen;

namespace GraphTraversal {
  internal static partial class GraphSequences {
    /// <summary>
    /// Shared static counter, hidden from the debugger's variable views.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int DebugCount;

    /// <summary>
    /// Adds the node and discards the bool result, so adding a node that is already present is
    /// silently a no-op.
    /// </summary>
    internal static void AddToSet(HashSet<Vallavan.Index.ObjectGraphNode> set, Vallavan.Index.ObjectGraphNode node) {
      var a = set.Add(node);
    }

    /// <summary>
    /// Removes the node if present and ignores whether it was there, so removing an absent node
    /// does nothing.
    /// </summary>
    internal static void RemoveFromSet(HashSet<Vallavan.Index.ObjectGraphNode> set, Vallavan.Index.ObjectGraphNode node) {
      var a = set.Remove(node);
    }

    /// <summary>
    /// Only Symbolic nodes have transitions: their int item is passed to the transitions function.
    /// Every other node kind yields an empty sequence without calling it.
    /// </summary>
    internal static IEnumerable<Vallavan.Index.ObjectGraphNode> TransitionsOfSymbolic(FSharpFunc<int, IEnumerable<Vallavan.Index.ObjectGraphNode>> transitions, Vallavan.Index.ObjectGraphNode node) {
      if (node is Vallavan.Index.ObjectGraphNode.Symbolic) { return transitions.Invoke(((Vallavan.Index.ObjectGraphNode.Symbolic)node).item); }
      return SeqModule.Empty<Vallavan.Index.ObjectGraphNode>();
    }

    /// <summary>
    /// True only for the enum values whose underlying ints are 10, 11 or 12. Any other value,
    /// including ones not defined in the enum, gives false.
    /// </summary>
    internal static bool IsReferenceDependency(Vallavan.Index.ObjectDependencyType typ) {
      switch ((int)typ) {
        case 10:
        case 11:
        case 12:
          return true;
      }
      return false;
    }

    /// <summary>
    /// Two-stage formatting: the graph's options turn the node into a formattable reference, then
    /// fmt renders that reference. The graph a contributes only its options here.
    /// </summary>
    internal static string FormatNode(Vallavan.Index.ObjectDependencyGraph a, FSharpFunc<Vallavan.Syntax.IFormattableObjectReference, string> fmt, Vallavan.Index.ObjectGraphNode n) {
      // Always passes Some(true) as the second part of the tuple given to FormatNode; its result is what
      // fmt turns into text.
      return fmt.Invoke(a.options.FormatNode.Invoke(Tuple.Create(n, FSharpOption<bool>.Some(true))));
    }

    /// <summary>
    /// Serializes subject and object with the same node serializer and the property with its own
    /// serializer. It then passes the three ids in that order to the curried format function and
    /// appends the result plus a newline to sb.
    /// </summary>
    internal static void AppendTripleLine(FSharpFunc<Vallavan.Index.ObjectGraphNode, string> nodeSerializer, FSharpFunc<Vallavan.Index.ObjectDependencyType, string> propSerializer, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> format, StringBuilder sb, Vallavan.Basis.Graph.Triple<Vallavan.Index.ObjectGraphNode, Vallavan.Index.ObjectDependencyType> triple) {
      var subjectId = nodeSerializer.Invoke(triple.Subject);
      var propId = propSerializer.Invoke(triple.Property);
      var objectId = nodeSerializer.Invoke(triple.Object);
      var e = sb.AppendLine(FSharpFunc<string, string>.InvokeFast(format, subjectId, propId, objectId));
    }

    /// <summary>
    /// Runs before GraphSequences' static members are first used. It installs the singleton
    /// instances of both equality comparers and sets each one's InitState, so code reaching them
    /// through this class finds them already set.
    /// </summary>
    static GraphSequences() {
      Vallavan.Index.ObjectGraphUsingEqualityComparer.instance = new Vallavan.Index.ObjectGraphUsingEqualityComparer(null);
      Vallavan.Index.ObjectGraphUsingEqualityComparer.InitState = 2;
      Vallavan.Index.ObjectGraphUsageEqualityComparer.instance = new Vallavan.Index.ObjectGraphUsageEqualityComparer();
      Vallavan.Index.ObjectGraphUsageEqualityComparer.InitState = 1;
    }

    /// <summary>
    /// Sequence of chooser results over the edges leaving source. For graph {5: {A: {x, y}, B:
    /// {z}}}, source 5 and no dependency type, the chooser sees (5,A,x), (5,A,y) and (5,B,z) in the
    /// frozen collections' enumeration order, and only ValueSome results are yielded. With
    /// dependency type B, only (5,B,z) is tried.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ChooseSequence<TResult> : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<TResult> {
      /// <summary>
      /// Adjacency map; a source missing from it produces an empty sequence.
      /// </summary>
      public FrozenDictionary<int, FrozenDictionary<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>> graph;
      public int source;
      /// <summary>
      /// Called once per candidate edge; a ValueNone result skips the edge.
      /// </summary>
      public FSharpFunc<Tuple<int, Vallavan.Index.ObjectDependencyType, Vallavan.Index.ObjectGraphNode>, FSharpValueOption<TResult>> chooser;
      /// <summary>
      /// F# option where null means None: None walks every dependency type, while Some limits the
      /// walk to that one type's target set.
      /// </summary>
      public FSharpOption<Vallavan.Index.ObjectDependencyType> dependencyType;
      /// <summary>
      /// Dependency type whose target set NodeEnumerator is walking; reset to default when that
      /// enumerator closes.
      /// </summary>
      public Vallavan.Index.ObjectDependencyType CurrentProperty;
      /// <summary>
      /// Dependency type taken from dependencyType for the filtered path; reset to default when the
      /// filtered enumerator closes or the type is not found.
      /// </summary>
      public Vallavan.Index.ObjectDependencyType FilterProperty;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<KeyValuePair<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>> PropertyEnumerator;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<Vallavan.Index.ObjectGraphNode> NodeEnumerator;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<Vallavan.Index.ObjectGraphNode> FilteredNodeEnumerator;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public int StateIndex;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public TResult current;

      /// <summary>
      /// Captures every piece of state, so GetFreshEnumerator can build a new, not-yet-started copy
      /// by passing defaults and state 0.
      /// </summary>
      public ChooseSequence(FrozenDictionary<int, FrozenDictionary<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>> graph, int source, FSharpFunc<Tuple<int, Vallavan.Index.ObjectDependencyType, Vallavan.Index.ObjectGraphNode>, FSharpValueOption<TResult>> chooser, FSharpOption<Vallavan.Index.ObjectDependencyType> dependencyType, Vallavan.Index.ObjectDependencyType currentProperty, Vallavan.Index.ObjectDependencyType filterProperty, IEnumerator<KeyValuePair<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>> propertyEnumerator, IEnumerator<Vallavan.Index.ObjectGraphNode> nodeEnumerator, IEnumerator<Vallavan.Index.ObjectGraphNode> filteredNodeEnumerator, int stateIndex, TResult current) {
        this.graph = graph;
        this.source = source;
        this.chooser = chooser;
        this.dependencyType = dependencyType;
        this.CurrentProperty = currentProperty;
        this.FilterProperty = filterProperty;
        this.PropertyEnumerator = propertyEnumerator;
        this.NodeEnumerator = nodeEnumerator;
        this.FilteredNodeEnumerator = filteredNodeEnumerator;
        this.StateIndex = stateIndex;
        this.current = current;
      }

      /// <summary>
      /// Returns 1 after storing the next chosen value in current, and 0 once finished, when it
      /// also sets state 6 and clears current. The ref argument is left untouched.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<TResult> next) {
        switch (this.StateIndex) {
          // Resuming with only the property enumerator open ends the walk and disposes it.
          case 1:
            CloseProperties();
            break;
          // Disposes the node enumerator that was just opened, then moves on to the next
          // dependency type.
          case 2:
            CloseNodes();
            if (AdvanceProperties(false))
              return 1;
            break;
          // Continues the same node set after the element it last yielded.
          case 3:
            if (AdvanceProperties(true))
              return 1;
            break;
          // Resuming with the filtered enumerator open but nothing yielded ends the walk and
          // disposes it.
          case 4:
            CloseFilteredNodes();
            break;
          // Continues the single filtered node set after the last yielded element.
          case 5:
            if (AdvanceFilteredNodes())
              return 1;
            break;
          case 6:
            break;
          default:
            // First call: the source's per-type map is looked up once; if it is absent, control
            // falls through to the finished state with nothing yielded.
            FrozenDictionary<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>> propertySet;
            if (this.graph.TryGetValue(this.source, out propertySet)) {
              // None: walk every dependency type, with state 1 marking the property enumerator as
              // open before the first advance.
              if (this.dependencyType == null) {
                this.PropertyEnumerator = ((IEnumerable<KeyValuePair<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>>)propertySet).GetEnumerator();
                this.StateIndex = 1;
                if (AdvanceProperties(false))
                  return 1;
              } else {
                // Some: only the requested type's target set is enumerated; if the source has no
                // entry for that type, the sequence is empty.
                this.FilterProperty = this.dependencyType.Value;
                FrozenSet<Vallavan.Index.ObjectGraphNode> targets;
                if (propertySet.TryGetValue(this.FilterProperty, out targets)) {
                  this.FilteredNodeEnumerator = ((IEnumerable<Vallavan.Index.ObjectGraphNode>)targets).GetEnumerator();
                  this.StateIndex = 4;
                  if (AdvanceFilteredNodes())
                    return 1;
                } else {
                  // Clears the filter type so that no stale value remains after a missed lookup.
                  this.FilterProperty = default(Vallavan.Index.ObjectDependencyType);
                }
              }
            }
            break;
        }
        // Every path that yields nothing ends here, which makes repeated calls after completion
        // keep returning 0.
        this.StateIndex = 6;
        this.current = default(TResult);
        return 0;
      }

      /// <summary>
      /// Nested walk over dependency types and their node sets. With nodesOpen it first drains the
      /// current node set, yielding at the first ValueSome (state 3). When a set is exhausted it is
      /// disposed and the next type's set is opened (state 2). It returns false only after every
      /// type is used up and the property enumerator is disposed.
      /// </summary>
      private bool AdvanceProperties(bool nodesOpen) {
        while (true) {
          if (nodesOpen) {
            while (this.NodeEnumerator.MoveNext()) {
              var node = this.NodeEnumerator.Current;
              var chosen = this.chooser.Invoke(Tuple.Create(this.source, this.CurrentProperty, node));
              if (chosen.Tag == 1) {
                this.StateIndex = 3;
                this.current = chosen.Item;
                return true;
              }
            }
            // Disposal must happen before the next MoveNext replaces NodeEnumerator, or the old
            // enumerator would never be disposed.
            CloseNodes();
          }
          if (!this.PropertyEnumerator.MoveNext()) {
            CloseProperties();
            return false;
          }
          var entry = this.PropertyEnumerator.Current;
          this.CurrentProperty = entry.Key;
          this.NodeEnumerator = ((IEnumerable<Vallavan.Index.ObjectGraphNode>)entry.Value).GetEnumerator();
          // State 2 is recorded before the inner loop runs, so a Close during a chooser call
          // disposes both enumerators.
          this.StateIndex = 2;
          nodesOpen = true;
        }
      }

      /// <summary>
      /// Same as the inner loop of AdvanceProperties, but over the single filtered set. It yields
      /// at the first ValueSome (state 5); otherwise it disposes the enumerator and returns false.
      /// </summary>
      private bool AdvanceFilteredNodes() {
        while (this.FilteredNodeEnumerator.MoveNext()) {
          var node = this.FilteredNodeEnumerator.Current;
          var chosen = this.chooser.Invoke(Tuple.Create(this.source, this.FilterProperty, node));
          if (chosen.Tag == 1) {
            this.StateIndex = 5;
            this.current = chosen.Item;
            return true;
          }
        }
        CloseFilteredNodes();
        return false;
      }

      /// <summary>
      /// Drops back to state 1, where only the property enumerator remains open, and forgets the
      /// current type.
      /// </summary>
      private void CloseNodes() {
        this.StateIndex = 1;
        LanguagePrimitives.IntrinsicFunctions.Dispose(this.NodeEnumerator);
        this.NodeEnumerator = null;
        this.CurrentProperty = default(Vallavan.Index.ObjectDependencyType);
      }

      /// <summary>
      /// Marks the sequence finished before disposing, so a failing Dispose cannot be retried.
      /// </summary>
      private void CloseProperties() {
        this.StateIndex = 6;
        LanguagePrimitives.IntrinsicFunctions.Dispose(this.PropertyEnumerator);
        this.PropertyEnumerator = null;
      }

      /// <summary>
      /// Marks the sequence finished, then disposes the filtered enumerator and clears its type.
      /// </summary>
      private void CloseFilteredNodes() {
        this.StateIndex = 6;
        LanguagePrimitives.IntrinsicFunctions.Dispose(this.FilteredNodeEnumerator);
        this.FilteredNodeEnumerator = null;
        this.FilterProperty = default(Vallavan.Index.ObjectDependencyType);
      }

      /// <summary>
      /// Disposes what the current state says is open and retries until state 6 is reached. Each
      /// step sets the next state before disposing, so an exception still moves the loop forward.
      /// The last exception caught is rethrown after cleanup.
      /// </summary>
      public override void Close() {
        Exception ex = null;
        while (this.StateIndex != 6) {
          try {
            switch (this.StateIndex) {
              case 1:
                this.StateIndex = 6;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.PropertyEnumerator);
                break;
              // The inner enumerator is disposed first, then the property enumerator, which
              // mirrors the order they were opened in.
              case 2:
              case 3:
                this.StateIndex = 1;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.NodeEnumerator);
                this.StateIndex = 6;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.PropertyEnumerator);
                break;
              case 4:
              case 5:
                this.StateIndex = 6;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.FilteredNodeEnumerator);
                break;
            }
            this.StateIndex = 6;
            this.current = default(TResult);
          } catch (Exception ex1) {
            ex = ex1;
          }
        }
        if (ex != null)
          throw ex;
      }

      /// <summary>
      /// Tells the F# sequence base whether Close has anything to release: true for states 1 to 5.
      /// </summary>
      public override bool CheckClose {
        get {
          switch (this.StateIndex) {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
              return true;
          }
          return false;
        }
      }

      public override TResult LastGenerated {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return this.current; }
      }

      /// <summary>
      /// New instance sharing graph, source, chooser and dependencyType, with every enumerator null
      /// and state 0, so each enumeration starts from the source lookup.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      public override IEnumerator<TResult> GetFreshEnumerator() {
        var graph = this.graph;
        var source = this.source;
        var chooser = this.chooser;
        var dependencyType = this.dependencyType;
        var dependencyType0 = default(Vallavan.Index.ObjectDependencyType);
        var dependencyType1 = default(Vallavan.Index.ObjectDependencyType);
        var _pc = 0;
        TResult _current = default(TResult);
        return new GraphSequences.ChooseSequence<TResult>(graph, source, chooser, dependencyType, dependencyType0, dependencyType1, null, null, null, _pc, _current);
      }
    }

    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class EdgeFilterMapSequence<TResult> : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<TResult> {
      /// <summary>
      /// Same state machine and state numbers as ChooseSequence, but each edge tuple first goes to
      /// filter, and map is invoked only for edges that pass. For (5,A,x) passing and (5,A,y)
      /// failing, only map(5,A,x) is yielded.
      /// </summary>
      public FrozenDictionary<int, FrozenDictionary<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>> graph;
      public int source;
      /// <summary>
      /// Predicate run on every candidate edge; false skips the edge, and map is not called for it.
      /// </summary>
      public FSharpFunc<Tuple<int, Vallavan.Index.ObjectDependencyType, Vallavan.Index.ObjectGraphNode>, bool> filter;
      /// <summary>
      /// Produces the yielded value and receives a fresh tuple equal to the one filter saw.
      /// </summary>
      public FSharpFunc<Tuple<int, Vallavan.Index.ObjectDependencyType, Vallavan.Index.ObjectGraphNode>, TResult> map;
      public FSharpOption<Vallavan.Index.ObjectDependencyType> dependencyType;
      public Vallavan.Index.ObjectDependencyType CurrentProperty;
      public Vallavan.Index.ObjectDependencyType FilterProperty;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<KeyValuePair<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>> PropertyEnumerator;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<Vallavan.Index.ObjectGraphNode> NodeEnumerator;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<Vallavan.Index.ObjectGraphNode> FilteredNodeEnumerator;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public int StateIndex;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public TResult current;

      public EdgeFilterMapSequence(FrozenDictionary<int, FrozenDictionary<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>> graph, int source, FSharpFunc<Tuple<int, Vallavan.Index.ObjectDependencyType, Vallavan.Index.ObjectGraphNode>, bool> filter, FSharpFunc<Tuple<int, Vallavan.Index.ObjectDependencyType, Vallavan.Index.ObjectGraphNode>, TResult> map, FSharpOption<Vallavan.Index.ObjectDependencyType> dependencyType, Vallavan.Index.ObjectDependencyType currentProperty, Vallavan.Index.ObjectDependencyType filterProperty, IEnumerator<KeyValuePair<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>> propertyEnumerator, IEnumerator<Vallavan.Index.ObjectGraphNode> nodeEnumerator, IEnumerator<Vallavan.Index.ObjectGraphNode> filteredNodeEnumerator, int stateIndex, TResult current) {
        this.graph = graph;
        this.source = source;
        this.filter = filter;
        this.map = map;
        this.dependencyType = dependencyType;
        this.CurrentProperty = currentProperty;
        this.FilterProperty = filterProperty;
        this.PropertyEnumerator = propertyEnumerator;
        this.NodeEnumerator = nodeEnumerator;
        this.FilteredNodeEnumerator = filteredNodeEnumerator;
        this.StateIndex = stateIndex;
        this.current = current;
      }

      /// <summary>
      /// Same resume logic as ChooseSequence: 1 means a mapped value is in current, and 0 means
      /// finished with state 6.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<TResult> next) {
        switch (this.StateIndex) {
          case 1:
            CloseProperties();
            break;
          case 2:
            CloseNodes();
            if (AdvanceProperties(false))
              return 1;
            break;
          case 3:
            if (AdvanceProperties(true))
              return 1;
            break;
          case 4:
            CloseFilteredNodes();
            break;
          case 5:
            if (AdvanceFilteredNodes())
              return 1;
            break;
          case 6:
            break;
          default:
            FrozenDictionary<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>> propertySet;
            if (this.graph.TryGetValue(this.source, out propertySet)) {
              if (this.dependencyType == null) {
                this.PropertyEnumerator = ((IEnumerable<KeyValuePair<Vallavan.Index.ObjectDependencyType, FrozenSet<Vallavan.Index.ObjectGraphNode>>>)propertySet).GetEnumerator();
                this.StateIndex = 1;
                if (AdvanceProperties(false))
                  return 1;
              } else {
                this.FilterProperty = this.dependencyType.Value;
                FrozenSet<Vallavan.Index.ObjectGraphNode> targets;
                if (propertySet.TryGetValue(this.FilterProperty, out targets)) {
                  this.FilteredNodeEnumerator = ((IEnumerable<Vallavan.Index.ObjectGraphNode>)targets).GetEnumerator();
                  this.StateIndex = 4;
                  if (AdvanceFilteredNodes())
                    return 1;
                } else {
                  this.FilterProperty = default(Vallavan.Index.ObjectDependencyType);
                }
              }
            }
            break;
        }
        this.StateIndex = 6;
        this.current = default(TResult);
        return 0;
      }

      private bool AdvanceProperties(bool nodesOpen) {
        while (true) {
          if (nodesOpen) {
            while (this.NodeEnumerator.MoveNext()) {
              var node = this.NodeEnumerator.Current;
              // A throwing filter or map leaves StateIndex at 2, so Close still disposes both open
              // enumerators.
              if (this.filter.Invoke(Tuple.Create(this.source, this.CurrentProperty, node))) {
                var mapped = this.map.Invoke(Tuple.Create(this.source, this.CurrentProperty, node));
                this.StateIndex = 3;
                this.current = mapped;
                return true;
              }
            }
            CloseNodes();
          }
          if (!this.PropertyEnumerator.MoveNext()) {
            CloseProperties();
            return false;
          }
          var entry = this.PropertyEnumerator.Current;
          this.CurrentProperty = entry.Key;
          this.NodeEnumerator = ((IEnumerable<Vallavan.Index.ObjectGraphNode>)entry.Value).GetEnumerator();
          this.StateIndex = 2;
          nodesOpen = true;
        }
      }

      private bool AdvanceFilteredNodes() {
        while (this.FilteredNodeEnumerator.MoveNext()) {
          var node = this.FilteredNodeEnumerator.Current;
          // Filtered path: FilterProperty is the type in every tuple, because only that type's set
          // is walked.
          if (this.filter.Invoke(Tuple.Create(this.source, this.FilterProperty, node))) {
            var mapped = this.map.Invoke(Tuple.Create(this.source, this.FilterProperty, node));
            this.StateIndex = 5;
            this.current = mapped;
            return true;
          }
        }
        CloseFilteredNodes();
        return false;
      }

      private void CloseNodes() {
        this.StateIndex = 1;
        LanguagePrimitives.IntrinsicFunctions.Dispose(this.NodeEnumerator);
        this.NodeEnumerator = null;
        this.CurrentProperty = default(Vallavan.Index.ObjectDependencyType);
      }

      private void CloseProperties() {
        this.StateIndex = 6;
        LanguagePrimitives.IntrinsicFunctions.Dispose(this.PropertyEnumerator);
        this.PropertyEnumerator = null;
      }

      private void CloseFilteredNodes() {
        this.StateIndex = 6;
        LanguagePrimitives.IntrinsicFunctions.Dispose(this.FilteredNodeEnumerator);
        this.FilteredNodeEnumerator = null;
        this.FilterProperty = default(Vallavan.Index.ObjectDependencyType);
      }

      /// <summary>
      /// Same cleanup as ChooseSequence.Close: states step down to 6 as enumerators are disposed,
      /// and the last failure is rethrown at the end.
      /// </summary>
      public override void Close() {
        Exception ex = null;
        while (this.StateIndex != 6) {
          try {
            switch (this.StateIndex) {
              case 1:
                this.StateIndex = 6;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.PropertyEnumerator);
                break;
              case 2:
              case 3:
                this.StateIndex = 1;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.NodeEnumerator);
                this.StateIndex = 6;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.PropertyEnumerator);
                break;
              case 4:
              case 5:
                this.StateIndex = 6;
                LanguagePrimitives.IntrinsicFunctions.Dispose(this.FilteredNodeEnumerator);
                break;
            }
            this.StateIndex = 6;
            this.current = default(TResult);
          } catch (Exception ex1) {
            ex = ex1;
          }
        }
        if (ex != null)
          throw ex;
      }

      /// <summary>
      /// True while any enumerator is open (states 1 to 5).
      /// </summary>
      public override bool CheckClose => this.StateIndex >= 1 && this.StateIndex <= 5;

      public override TResult LastGenerated {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return this.current; }
      }

      [System.Diagnostics.DebuggerNonUserCode]
      public override IEnumerator<TResult> GetFreshEnumerator() {
        // Restarts from state 0 with the captured graph, source, filter, map and dependencyType,
        // and no open enumerators.
        return new GraphSequences.EdgeFilterMapSequence<TResult>(this.graph, this.source, this.filter, this.map, this.dependencyType,
          default(Vallavan.Index.ObjectDependencyType), default(Vallavan.Index.ObjectDependencyType), null, null, null, 0, default(TResult));
      }
    }
  }
}

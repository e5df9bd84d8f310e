/*
 * Builds a compressed-row graph over a symbol array from an edge list and ranks its nodes
 * topologically. build counts out- and in-degrees, prefix-sums them into head arrays and scatters
 * edge endpoints into target arrays, so node v's out-neighbours are outTargets[outHeads[v]] up to
 * outHeads[v+1]. rank runs Kahn's algorithm over those arrays; if every node is reached it returns
 * each node's position in that order, otherwise it runs tarjanScc on the same arrays and returns
 * per-component ranks with the component indices. Scratch arrays are rented from the shared pool
 * and returned in finally blocks.
 */
using System;
using System.Buffers;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using RankResult = Microsoft.FSharp.Core.FSharpResult<
  System.Collections.Immutable.ImmutableArray<int>,
  System.Tuple<System.Collections.Immutable.ImmutableArray<int>, System.Collections.Immutable.ImmutableArray<int>>>;

namespace Vallavan.Basis.Graph;

[RequireQualifiedAccess]
public static class DenseGraph {

  /// <summary>
  /// Converts a boolean to 1 (true) or 0 (false).
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  internal static int boolToInt(bool b) =>
    Unsafe.BitCast<bool,byte>(b);


  /// <summary>
  /// Constructs an immutable dense-graph from a list of nodes, sorted by their labels.
  /// Edge endpoints are position indices into this list.
  /// </summary>
  public static DenseGraph<Symbol> build<Symbol>
    ( Symbol[] sortedNodes
    , (int,int)[] edges
    ) {
    var n = sortedNodes.Length;
    var m = edges.Length;
    var vertVertTemp =
      ArrayPool<int>.Shared.Rent(n);

    var vertEdgTemp =
      ArrayPool<int>.Shared.Rent(n);

    var auxTemp1 =
      ArrayPool<int>.Shared.Rent(n);

    var auxTemp2 =
      ArrayPool<int>.Shared.Rent(n);

    // Rented arrays may be longer than n and keep old contents, so only the first n slots are
    // cleared and used.
    try {
      // Since we are renting (not allocating), arrays need to be cleared first.
      System.Array.Clear(vertVertTemp,0,n);
      System.Array.Clear(vertEdgTemp,0,n);
      System.Array.Clear(auxTemp1,0,n);
      System.Array.Clear(auxTemp2,0,n);

      // First pass: vertVertTemp counts each node's out-degree and vertEdgTemp its in-degree.
      for (var i = 0; i < m; i++) {
        var (vs,vt) = edges[i];
        vertVertTemp[vs] = vertVertTemp[vs] + 1;
        vertEdgTemp[vt] = vertEdgTemp[vt] + 1;
      }

      var vertVert = new int[n+1];
      var vertEdg = new int[n+1];

      // Prefix sums turn counts into row starts, and the extra final slot holds m. Example: n=3
      // with edges (0,1),(0,2),(1,2) has out-degrees 2,1,0, giving vertVert = [0,2,3,3], and
      // in-degrees 0,1,2, giving vertEdg = [0,0,1,3].
      for (var v = 0; v < n; v++) {
        vertVert[v+1] = vertVert[v] + vertVertTemp[v];
        vertEdg[v+1] = vertEdg[v] + vertEdgTemp[v];
      }

      var outAdj = new int[m];
      var inAdj = new int[m];

      // auxTemp1 and auxTemp2 are per-node fill cursors, so within a row the entries keep
      // edge-list order; the example gives outAdj = [1,2,2] and inAdj = [0,0,1].
      for (var e = 0; e < m; e++) {
        var (vs,vt) = edges[e];
        var ind = vertVert[vs] + auxTemp1[vs];
        var indIn = vertEdg[vt] + auxTemp2[vt];

        outAdj[ind] = vt;
        auxTemp1[vs] = auxTemp1[vs] + 1;

        inAdj[indIn] = vs;
        auxTemp2[vt] = auxTemp2[vt] + 1;
      }

      // AsImmutableArray wraps the arrays without copying, so the caller must not modify
      // sortedNodes afterwards.
      return new DenseGraph<Symbol>(
        ImmutableCollectionsMarshal.AsImmutableArray(sortedNodes),
        ImmutableCollectionsMarshal.AsImmutableArray(vertVert),
        ImmutableCollectionsMarshal.AsImmutableArray(outAdj),
        ImmutableCollectionsMarshal.AsImmutableArray(vertEdg),
        ImmutableCollectionsMarshal.AsImmutableArray(inAdj));
    } finally {
      ArrayPool<int>.Shared.Return(vertVertTemp);
      ArrayPool<int>.Shared.Return(vertEdgTemp);
      ArrayPool<int>.Shared.Return(auxTemp1);
      ArrayPool<int>.Shared.Return(auxTemp2);
    }
  }


  /// <summary>
  /// Tarjan's SCC algorithm adapted to the dense-graph representation.
  /// Returns each node's component index and the total count.
  /// </summary>
  internal static Tuple<int[],int> tarjanScc(int n,
      ImmutableArray<int> outHeads, ImmutableArray<int> outTargets) {
    var dfn = ArrayPool<int>.Shared.Rent(n);
    var low = ArrayPool<int>.Shared.Rent(n);
    var onStk = ArrayPool<bool>.Shared.Rent(n);
    // stkS is Tarjan's node stack; stkT is an explicit DFS stack replacing recursion, and
    // runIterator[k] holds the next out-edge index for the frame at stkT[k]. Each node is pushed
    // onto each stack at most once, so n slots suffice.
    var stkS = ArrayPool<int>.Shared.Rent(n);
    var stkT = ArrayPool<int>.Shared.Rent(n);
    var runIterator = ArrayPool<int>.Shared.Rent(n);
    var comp = ArrayModule.Create(n, -1);

    try {
      // A dfn of -1 marks an unvisited node.
      System.Array.Fill(dfn,-1,0,n);
      System.Array.Clear(onStk,0,n);

      var ptrS = -1; // S stands for stack.
      var ptrT = -1;
      var ctr = 0;
      var compCtr = 0;

      for (var v = 0; v < n; v++) {
        if (dfn[v] == -1) {

          ptrT = ptrT + 1;
          stkT[ptrT] = v;
          runIterator[ptrT] = outHeads[v];
          dfn[v] = ctr;
          low[v] = ctr;
          ctr = ctr + 1;

          ptrS = ptrS + 1;
          stkS[ptrS] = v;
          onStk[v] = true;
          while (ptrT >= 0) {
            var u = stkT[ptrT];
            var hout = runIterator[ptrT];
            // Advancing runIterator before descending lets this frame resume after the current
            // edge once the child is finished.
            if (hout < outHeads[u+1]) {
              runIterator[ptrT] = hout + 1;
              var w = outTargets[hout];
              if (dfn[w] == -1) {
                ptrT = ptrT + 1;
                stkT[ptrT] = w;
                runIterator[ptrT] = outHeads[w];
                dfn[w] = ctr;
                low[w] = ctr;
                ctr = ctr + 1;
                ptrS = ptrS + 1;
                stkS[ptrS] = w;
                onStk[w] = true;
              } else if (onStk[w]) {
                // An edge to a node still on stkS stays inside the current component, so it can
                // lower u's low-link.
                if (dfn[w] < low[u])
                  low[u] = dfn[w];
              }
            } else {
              // All of u's edges are done: pop its frame and pass its low-link up to the DFS
              // parent.
              ptrT = ptrT - 1;
              if (ptrT >= 0) {
                var parent = stkT[ptrT];
                if (low[u] < low[parent])
                  low[parent] = low[u];
              }

              if (low[u] == dfn[u]) { // u is a component root
                // Pop stkS down to and including u; those nodes form one component. Components are
                // numbered in completion order, so a component reachable from another gets a
                // smaller index.
                var loop = false;
                while (!loop) {
                  var w = stkS[ptrS];
                  ptrS = ptrS - 1;
                  onStk[w] = false;
                  comp[w] = compCtr;
                  if (w == u)
                    loop = true;
                }
                compCtr = compCtr + 1;
              }
            }
          }
        }
      }

      return new Tuple<int[],int>(comp, compCtr);
    } finally {
      ArrayPool<int>.Shared.Return(dfn);
      ArrayPool<int>.Shared.Return(low);
      ArrayPool<bool>.Shared.Return(onStk);
      ArrayPool<int>.Shared.Return(stkS);
      ArrayPool<int>.Shared.Return(stkT);
      ArrayPool<int>.Shared.Return(runIterator);
    }
  }


  /// <summary>
  /// Constructs an order of the symbols in an dense graph. Returns an error
  /// of the unsortable core that contains all the cyclic nodes.
  /// </summary>
  public static RankResult rank<Symbol>(DenseGraph<Symbol> g) {
    var n = g.sortedSymbolArray.Length;
    // An empty graph is ranked trivially.
    if (n == 0)
      return RankResult.NewOk(ImmutableArray<int>.Empty);
    return ComputeRanking(g, n);
  }

  internal static RankResult ComputeRanking<Symbol>(DenseGraph<Symbol> g, int n) {
    var distanceStack = ArrayPool<int>.Shared.Rent(n);
    var distanceDegs = ArrayPool<uint>.Shared.Rent(n);

    try {
      var distanceCounter = 0;
      var scanPtr = 0;
      var inHeads = g.inHeadArray;
      // Every node is written at the frontier end, but the counter advances only when its
      // in-degree is zero, so a non-source entry is overwritten by the next write; boolToInt keeps
      // this append branch-free.
      for (var i = 0; i < n; i++) {
        distanceDegs[i] = (uint)(inHeads[i+1] - inHeads[i]);
        distanceStack[distanceCounter] = i;
        distanceCounter = distanceCounter + boolToInt(distanceDegs[i] == 0u);
      }

      var vertVert = g.outHeadArray;
      var outTargets = g.outTargetArray;

      // Walk the relegation frontier: visit each relegation node's out-neighbours
      // and decrement their remaining-in-degree. A neighbour whose degree hits zero
      // has become the next effect node, so push it onto the frontier.
      while (scanPtr < distanceCounter) {
        // Each edge is visited once from its source, so a node reaches zero only after all its
        // in-edges are processed.
        var u = distanceStack[scanPtr];
        var start = vertVert[u];
        var finish = vertVert[u + 1];
        for (var idx = start; idx < finish; idx++) {
          var v = outTargets[idx];
          distanceDegs[v] = distanceDegs[v] - 1u;
          distanceStack[distanceCounter] = v;
          distanceCounter = distanceCounter + boolToInt(distanceDegs[v] == 0u);
        }
        scanPtr = scanPtr + 1;
      }

      // All n nodes enter the frontier only if no cycle blocks them. Example: edges 0→1 and 2→1
      // start the frontier as [0,2]; 1 is appended while processing 2, so ranks are 0→0, 2→1, 1→2.
      if (distanceCounter == n) {
        var resultArray = new int[n];
        for (var i = 0; i < n; i++)
          resultArray[distanceStack[i]] = i;

        return RankResult.NewOk(ImmutableCollectionsMarshal.AsImmutableArray(resultArray));
      }

      // Incomplete means there are some cyclic nodes
      var (comp, count) = tarjanScc(n, g.outHeadArray, g.outTargetArray);
      // Tarjan finishes sink components first, so count-1-comp puts source components first; nodes
      // of one component share a rank, and an edge between components always points to a higher
      // rank.
      var ranks = new int[n];
      for (var i = 0; i < n; i++)
        ranks[i] = count - 1 - comp[i];

      // The error carries ranks for every node, not only the cyclic ones, together with the raw
      // component indices.
      return RankResult.NewError(
        new Tuple<ImmutableArray<int>, ImmutableArray<int>>(
          ImmutableCollectionsMarshal.AsImmutableArray(ranks),
          ImmutableCollectionsMarshal.AsImmutableArray(comp)));
    } finally {
      ArrayPool<int>.Shared.Return(distanceStack);
      ArrayPool<uint>.Shared.Return(distanceDegs);
    }
  }
}

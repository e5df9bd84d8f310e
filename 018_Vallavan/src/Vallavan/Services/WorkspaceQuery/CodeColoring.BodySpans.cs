/*
 * Supplies the function values that pick statement bodies and turn them into colouring spans. Each
 * body arrives as a node path paired with a triple whose last item is a position list. BodyFilter
 * and BodyRangeFilter test that list, BodySpanCollector tokenises the statement and maps the
 * tokens onto the body's text, and SpanStartKey reads a span's start index.
 */
namespace Vallavan.Services.WorkspaceQuery {
  using System.Collections.Generic;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Vallavan.Syntax;

  public static partial class CodeColoring {
    /// <summary>
    /// Accepts a body only when its position list has exactly two entries, the pair that
    /// BodyRangeFilter reads; a list of one or three entries gives false.
    /// </summary>
    [System.Serializable]
    internal sealed class BodyFilter : FSharpFunc<System.Tuple<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>, bool> {
      [DebuggerNonUserCode]
      internal BodyFilter() {
      }
      
      public override bool Invoke(System.Tuple<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>> tupledArg) {
        System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>> body = tupledArg.Item2; FSharpList<Position> positions = body.Item3;
        return positions.Length == 2;
      }
      
      internal static readonly CodeColoring.BodyFilter SharedInstance = new CodeColoring.BodyFilter();
    }
    /// <summary>
    /// Stateless key function, so one shared instance serves every caller.
    /// </summary>
    [System.Serializable]
    internal sealed class SpanStartKey : FSharpFunc<CodeSpan, int> {
      [DebuggerNonUserCode]
      internal SpanStartKey() {
      }
      
      public override int Invoke(CodeSpan span) {
        return span.startIndex;
      }
      
      internal static readonly CodeColoring.SpanStartKey SharedInstance = new CodeColoring.SpanStartKey();
    }
    /// <summary>
    /// Gets tokens from statementTokens for the body's statement under its node path, then
    /// fragmentSpans places them using the captured object's line start offsets and the source
    /// fragment bounded by the body's positions.
    /// </summary>
    [System.Serializable]
    internal sealed class BodySpanCollector : FSharpFunc<System.Tuple<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>, IEnumerable<CodeSpan>> {
      public Vallavan.Index.WorkspaceSymbolIndex symbols;
      
      public CodeColoring.LoadedObject loaded;
      
      [DebuggerNonUserCode]
      internal BodySpanCollector(Vallavan.Index.WorkspaceSymbolIndex symbols, CodeColoring.LoadedObject loaded) {
        this.symbols = symbols;
        this.loaded = loaded;
      }
      
      public override IEnumerable<CodeSpan> Invoke(System.Tuple<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>> tupledArg) {
        Vallavan.Semantics.SemanticAnalysis.NodePath path = tupledArg.Item1; System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>> body = tupledArg.Item2; Statement statement = body.Item2; FSharpList<Position> positions = body.Item3;
        IEnumerable<CodeColoring.CodeToken> tokens = CodeColoring.statementTokens(path, symbols, statement);
        return CodeColoring.fragmentSpans(loaded.lineStartOffsets, CodeColoring.Fragment.OfBody(loaded.sourceText, positions), tokens);
      }
    }
    /// <summary>
    /// Overlap test against the half-open range from start to stop. With start 10 and stop 20, a
    /// body from 15 to 30 passes, while one beginning at 20 or ending at 10 fails. The position
    /// list needs at least two entries, or the indexer throws.
    /// </summary>
    [System.Serializable]
    internal sealed class BodyRangeFilter : FSharpFunc<System.Tuple<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>>, bool> {
      public int start;
      
      public int stop;
      
      [DebuggerNonUserCode]
      internal BodyRangeFilter(int start, int stop) {
        this.start = start;
        this.stop = stop;
      }
      
      public override bool Invoke(System.Tuple<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>> tupledArg) {
        System.Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>> body = tupledArg.Item2; FSharpList<Position> positions = body.Item3;
        if (positions[0].StartIndex < stop) {
          return start < positions[1].StopIndex;
        } else {
          return false;
        }
      }
    }
  }
}

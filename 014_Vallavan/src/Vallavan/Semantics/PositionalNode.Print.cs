using System.Collections.Generic;
using System.Text;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics
{
  public readonly partial struct PositionalNode
  {
    /// <summary>The start, the code start when there is one, and the stop of a node.</summary>
    public static IEnumerable<Vallavan.Syntax.Position> NodePositions(PositionalNode node)
    {
      yield return node.startPosition;
      if (node.codeStartPosition != null)
        yield return node.codeStartPosition.Value;
      yield return node.stopPosition;
    }

    internal static string FormatPosition(string label, Vallavan.Syntax.Position position) =>
      $"{label} {position.Line}:{position.Column} [{position.StartIndex}..{position.StopIndex}]";

    /// <summary>Writes this node on one line and its children below it, each level indented two more spaces.</summary>
    public void WriteTo(StringBuilder builder, int indent)
    {
      builder.Append(' ', indent).Append(ToString()).AppendLine();
      foreach (var child in children)
        child.WriteTo(builder, indent + 2);
    }
  }

  public static partial class SemanticAnalysis
  {
    public abstract partial class NodePath
    {
      /// <summary>
      /// A readable label of the path: the step kinds (and, when asked, the names) from the top
      /// down, separated by a separator (" / " by default); with onlyLast just this step.
      /// </summary>
      public string PathLabel(bool onlyLast, bool withNames, string separator)
      {
        var parts = new List<string>();
        foreach (var step in onlyLast ? Microsoft.FSharp.Collections.FSharpList<NodePath>.Cons(this, Microsoft.FSharp.Collections.FSharpList<NodePath>.Empty) : Steps)
        {
          var kind = step.GetType().Name;
          if (withNames)
          {
            var declaration = step.TryStepDeclarationReference(null);
            var key = declaration == null ? FSharpValueOption<(string, int)>.ValueNone : PrismPathResolution.tryDeclarationPositionKey(declaration);
            if (key.IsValueSome)
              kind += " " + key.Item.Item1;
          }
          parts.Add(kind);
        }
        return string.Join(separator ?? " / ", parts);
      }
    }
  }
}

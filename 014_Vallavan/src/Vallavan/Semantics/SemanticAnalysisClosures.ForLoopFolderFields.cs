/*
 * Holds three values of type Folded<Expression, IEnumerable<PositionalNode>> in the fields e1acc,
 * e2acc and e3acc, which the internal constructor fills in the order its arguments are given.
 */
using System.Collections.Generic;
using Vallavan.Syntax;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics;

internal static partial class SemanticAnalysisClosures
{
  internal sealed partial class ForLoopFolder
  {
    /// <summary>
    /// These fields are public and not readonly, so any code holding the instance can replace them
    /// after construction.
    /// </summary>
    public Folded<Expression, IEnumerable<PositionalNode>> e1acc;
    public Folded<Expression, IEnumerable<PositionalNode>> e2acc;
    public Folded<Expression, IEnumerable<PositionalNode>> e3acc;

    internal ForLoopFolder(Folded<Expression, IEnumerable<PositionalNode>> e1acc, Folded<Expression, IEnumerable<PositionalNode>> e2acc, Folded<Expression, IEnumerable<PositionalNode>> e3acc)
    {
      this.e1acc = e1acc;
      this.e2acc = e2acc;
      this.e3acc = e3acc;
    }
  }
}

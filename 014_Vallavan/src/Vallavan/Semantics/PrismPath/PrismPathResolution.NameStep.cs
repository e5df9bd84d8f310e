/*
 * Builds path steps that carry a name and supplies the enumerator plumbing of NodeStepPathSteps, a
 * generated sequence of path steps.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core.CompilerServices;

namespace Vallavan.Semantics.PrismPath
{
  public static partial class PrismPathResolution
  {
    /// <summary>A path step that names a node.</summary>
    internal static Vallavan.Syntax.AlPrismPath.PrismPathStep nameStep(Vallavan.Syntax.AlPrismPath.PrismPathStepKind kind, string name) =>
      new Vallavan.Syntax.AlPrismPath.PrismPathStep(kind, Vallavan.Syntax.AlPrismPath.PrismPathStepValue.NewName(name));

    internal sealed partial class NodeStepPathSteps : GeneratedSequenceBase<Vallavan.Syntax.AlPrismPath.PrismPathStep>
    {
      /// <summary>
      /// Close only sets the state field. There is nothing to release, since CheckClose reports
      /// false.
      /// </summary>
      public override void Close() => this.pc = 5;

      public override bool CheckClose => false;

      /// <summary>
      /// The step most recently produced, held in current.
      /// </summary>
      public override Vallavan.Syntax.AlPrismPath.PrismPathStep LastGenerated => this.current;

      /// <summary>
      /// A fresh enumerator gets the same captured arguments with state 0 and a default current, so
      /// each enumeration starts over.
      /// </summary>
      public override IEnumerator<Vallavan.Syntax.AlPrismPath.PrismPathStep> GetFreshEnumerator() =>
        new NodeStepPathSteps(this.nodePath, this.qnaming, this.overloadIndex, this.symbols, this.subpath, 0, default);
    }
  }
}

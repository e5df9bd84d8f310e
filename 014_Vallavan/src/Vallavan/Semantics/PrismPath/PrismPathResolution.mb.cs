using System.Collections.Generic;
using Microsoft.FSharp.Core.CompilerServices;

namespace Vallavan.Semantics.PrismPath
{
  public static partial class PrismPathResolution
  {
    internal sealed partial class mb : GeneratedSequenceBase<Vallavan.Syntax.AlPrismPath.PrismPathStep>
    {
      public override void Close() => this.pc = 5;

      public override bool CheckClose => false;

      public override Vallavan.Syntax.AlPrismPath.PrismPathStep LastGenerated => this.current;

      public override IEnumerator<Vallavan.Syntax.AlPrismPath.PrismPathStep> GetFreshEnumerator() =>
        new mb(this.nodePath, this.qnaming, this.overloadIndex, this.symbols, this.subpath, 0, default);
    }
  }
}

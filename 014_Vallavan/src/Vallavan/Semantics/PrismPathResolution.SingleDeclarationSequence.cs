/*
 * Yields the single value rm returns for the stored node path, declaration reference and
 * positions, then stops. pc 0 means not yet produced, 1 means produced, and 2 means finished or
 * closed.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core.CompilerServices;

namespace Vallavan.Semantics
{
  public static partial class PrismPathResolution
  {
    /// <summary>The one-element sequence of a declaration met at a node: the declaration in its context.</summary>
    internal sealed partial class SingleDeclarationSequence : GeneratedSequenceBase<PrismPathResolution.DeclarationInObject>
    {
      public SemanticAnalysis.NodePath ctx;
      public FSharpList<Vallavan.Syntax.Position> p;
      public SemanticAnalysis.DeclarationReference declRef;
      public int pc;
      public DeclarationInObject current;

      public SingleDeclarationSequence(SemanticAnalysis.NodePath ctx, FSharpList<Vallavan.Syntax.Position> p, SemanticAnalysis.DeclarationReference declRef, int pc, DeclarationInObject current)
      {
        this.ctx = ctx;
        this.p = p;
        this.declRef = declRef;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// The value is computed on the first call, not in the constructor. Any later call, from pc 1
      /// or 2, moves to 2, clears current and returns 0 to end the sequence.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<DeclarationInObject> next)
      {
        if (this.pc == 0)
        {
          this.pc = 1;
          this.current = rm(this.ctx, this.declRef, this.p);
          return 1;
        }
        this.pc = 2;
        this.current = null;
        return 0;
      }

      public override void Close() => this.pc = 2;

      public override bool CheckClose => false;
    }
  }
}

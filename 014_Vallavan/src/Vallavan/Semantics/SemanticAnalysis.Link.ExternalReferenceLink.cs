using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public abstract partial class Link
    {
      /// <summary>The source position of a code line link (also inside an external link), if any.</summary>
      public FSharpOption<int> Key
      {
        get
        {
          var key = LocalKey;
          return key.IsSome ? FSharpOption<int>.Some(key.Item) : null;
        }
      }

      /// <summary>
      /// What the usage does, for a link found in an object's code: only whether it is an
      /// assignment target is recorded with the link; the other facts read as false.
      /// </summary>
      public FSharpOption<CodeUsageMetadata> TryGetCodeUsageMetadata =>
        this is ExternalReferenceLink external && external.item.euy is CodeLineLink
          ? FSharpOption<CodeUsageMetadata>.Some(new CodeUsageMetadata(false,
              (external.item.eve & CodeUsageFlags.Target) != 0, false, false, false, false))
          : null;

      public sealed partial class ExternalReferenceLink
      {
        /// <summary>The object the link is in.</summary>
        public Vallavan.Syntax.ObjectReference Item1 => item.eux.Object;

        /// <summary>The declarations that hold the link; the last is the innermost.</summary>
        public FSharpList<DeclarationReference> Item2 => item.DeclarationReferences;
      }
    }
  }
}

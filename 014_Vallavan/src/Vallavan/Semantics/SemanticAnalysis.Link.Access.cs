using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public abstract partial class Link
    {
      /// <summary>True for a link that carries the object it is in (an external link).</summary>
      public bool IsAbsolute => this is ExternalReferenceLink || this is ExternalObjectLink;

      /// <summary>True when the link points at a property.</summary>
      public bool IsProperty => Localize is PropertyLink;

      /// <summary>True when the link points at a table key.</summary>
      public bool IsKey => Localize is KeyLink;

      /// <summary>The identifier the link is keyed by (the declaration it points at), if it has one.</summary>
      public FSharpOption<Identifier> TryKeyIdentifier =>
        Localize is CodeLineLink || Localize is ExternalObjectLink ? null
        : TryIdentifierOf(Localize) is { IsValueSome: true } id ? FSharpOption<Identifier>.Some(id.Item) : null;

      /// <summary>The identifier of the declaration the link points at, if it has one.</summary>
      public FSharpOption<Identifier> TryDeclarationIdentifier => TryKeyIdentifier;
    }
  }
}

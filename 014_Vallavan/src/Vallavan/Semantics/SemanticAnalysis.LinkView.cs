using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    /// <summary>
    /// Which view of its object a link opens: the object's own source, the object as such, or the
    /// object merged with its extensions. Each case is one shared instance.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class LinkView : IEquatable<LinkView>, IComparable<LinkView>, IComparable
    {
      public static class Tags
      {
        public const int Source = 0;
        public const int Object = 1;
        public const int ExtendedObject = 2;
      }

      internal readonly int _tag;
      internal LinkView(int tag) => _tag = tag;

      public static LinkView Source { get; } = new LinkView(Tags.Source);
      public static LinkView Object { get; } = new LinkView(Tags.Object);
      public static LinkView ExtendedObject { get; } = new LinkView(Tags.ExtendedObject);

      public int Tag => _tag;
      public bool IsSource => _tag == Tags.Source;
      public bool IsObject => _tag == Tags.Object;
      public bool IsExtendedObject => _tag == Tags.ExtendedObject;

      public override string ToString() => _tag switch { Tags.Source => "Source", Tags.Object => "Object", _ => "ExtendedObject" };
      public bool Equals(LinkView other) => other is not null && other._tag == _tag;
      public override bool Equals(object obj) => obj is LinkView other && Equals(other);
      public override int GetHashCode() => _tag;
      public int CompareTo(LinkView other) => other is null ? 1 : _tag.CompareTo(other._tag);
      public int CompareTo(object obj) => CompareTo(obj as LinkView);
    }

    public sealed partial class LinkInfo
    {
      /// <summary>The view the link asks for; null (None) leaves the choice to the opener.</summary>
      internal LinkView evf;

      public FSharpOption<LinkView> View => evf == null ? null : FSharpOption<LinkView>.Some(evf);

      /// <summary>The line of the usage in its object, when the producer knew it; None otherwise.</summary>
      internal FSharpOption<int> evg;

      /// <summary>Whether the usage sits in code the analysis skipped; None when the producer did not say.</summary>
      internal FSharpOption<bool> evh;

      public FSharpOption<int> LineNo => evg;

      public FSharpOption<bool> IsSkipped => evh;

      internal LinkInfo WithView(LinkView view) =>
        new LinkInfo(eux, euy, DeclarationReferences, eva, evb, evc, evd, eve) { evf = view, evg = evg, evh = evh };
    }

    public abstract partial class Link
    {
      /// <summary>This link asking for the given view of its object; a link without an object is returned as is.</summary>
      public Link WithView(LinkView view) =>
        this is ExternalReferenceLink external ? NewExternalReferenceLink(external.item.WithView(view)) : this;

      /// <summary>This link as found in the given object, with the declarations around it and the view to open.</summary>
      public Link Globalize(QualifiedObjectReference source, FSharpOption<ImmutableArray<DeclarationReference>> declarations, FSharpOption<LinkView> view)
      {
        Link link = Globalize(source, declarations, (FSharpOption<Identifier>)null, (FSharpOption<CodeUsageFlags>)null);
        return view == null ? link : link.WithView(view.Value);
      }
    }
  }
}

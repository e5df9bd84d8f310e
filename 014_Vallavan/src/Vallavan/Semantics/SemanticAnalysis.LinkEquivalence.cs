using System;
using Vallavan.Index;
using Vallavan.Syntax;
using QualifiedObjectReference = Vallavan.Workspace.QualifiedObjectReference;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    /// <summary>
    /// True when both links point at the same place: the same object (the same symbol in the
    /// index, or the same module and object when the index does not know it) and the same kind of
    /// local target with the same name (identifiers compared without case, as the language does).
    /// Two missing links are equivalent; a missing and a present one are not.
    /// </summary>
    public static bool IsEquivalentTo(this Link link, Link other, WorkspaceSymbolIndex index)
    {
      if (ReferenceEquals(link, other)) return true;
      if (link is null || other is null) return false;
      var o1 = link.Object;
      var o2 = other.Object;
      if ((o1 == null) != (o2 == null)) return false;
      if (o1 != null && !SameObject(o1.Value, o2.Value, index)) return false;
      var l1 = link.Localize;
      var l2 = other.Localize;
      if (l1.Tag != l2.Tag) return false;
      if (l1 is Link.CodeLineLink c1 && l2 is Link.CodeLineLink c2) return c1.Item == c2.Item;
      if (l1 is Link.ExternalObjectLink || l2 is Link.ExternalObjectLink) return true;
      return string.Equals(l1.Name, l2.Name, StringComparison.OrdinalIgnoreCase);
    }

    static bool SameObject(QualifiedObjectReference a, QualifiedObjectReference b, WorkspaceSymbolIndex index)
    {
      if (index != null)
      {
        var s1 = index.TryContextFreeObjectSymbol(a);
        var s2 = index.TryContextFreeObjectSymbol(b);
        if (s1.IsValueSome && s2.IsValueSome) return s1.Value == s2.Value;
      }
      return a.Module.Equals(b.Module) && Equals(a.Object, b.Object);
    }

    /// <summary>
    /// The link as shown in logs and lists: the object as the index writes it (with its module
    /// when <paramref name="withModule"/>), then the kind and name of the target in it.
    /// </summary>
    public static string Format(this Link link, WorkspaceSymbolIndex index, bool withModule)
    {
      if (link is null) return "";
      var local = link.Localize;
      string target = local is Link.ExternalObjectLink ? "" : $"{local.Group} {local.Name}";
      var obj = link.Object;
      if (obj == null) return target;
      var format = withModule ? ObjectReferenceFormat.Full : ObjectReferenceFormat.Composite;
      string objectText = index != null ? index.FormatObjectReference(obj.Value, format) : obj.Value.Object.ToString();
      return target.Length == 0 ? objectText : $"{objectText}: {target}";
    }
  }
}

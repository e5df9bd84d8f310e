using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using QualifiedObjectReference = Vallavan.Workspace.QualifiedObjectReference;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public abstract partial class DeclarationReference
    {
      /// <summary>The declaration itself, without the object it was found in.</summary>
      public DeclarationReference Localize => this is ExternalReference external ? external.item2 : this;

      /// <summary>This declaration as one of the given object (objects and external references stay as they are).</summary>
      public DeclarationReference Globalize(Guid module, Vallavan.Syntax.ObjectReference obj) =>
        this is ExternalReference || this is ObjectReference ? this : NewExternalReference(new QualifiedObjectReference(module, obj), this);

      /// <summary>The object this declaration belongs to, when it names one.</summary>
      public FSharpOption<QualifiedObjectReference> TryObjectRef => this switch
      {
        ExternalReference external => FSharpOption<QualifiedObjectReference>.Some(external.item1),
        ObjectReference o => FSharpOption<QualifiedObjectReference>.Some(o.item),
        _ => null,
      };

      /// <summary>The object this declaration belongs to; throws for a declaration without one.</summary>
      public QualifiedObjectReference ObjectRef =>
        TryObjectRef?.Value ?? throw new InvalidOperationException($"The declaration {GetType().Name} names no object.");

      /// <summary>The identifier that declares this, when it has one.</summary>
      public FSharpValueOption<Identifier> TryIdentifier => Localize switch
      {
        ProcedureDeclarationReference p => FSharpValueOption<Identifier>.NewValueSome(p.item),
        TriggerDeclarationReference t => FSharpValueOption<Identifier>.NewValueSome(t.item2),
        EventDeclarationReference e => FSharpValueOption<Identifier>.NewValueSome(e.item2),
        VariableDeclarationReference v => FSharpValueOption<Identifier>.NewValueSome(v.item1.Identifier),
        ParameterDeclarationReference p => FSharpValueOption<Identifier>.NewValueSome(p.item1.Identifier),
        ReturnDeclarationReference r => FSharpValueOption<Identifier>.NewValueSome(r.item.Identifier),
        FieldDeclarationReference f => FSharpValueOption<Identifier>.NewValueSome(f.item.Identifier),
        PropertyDeclarationReference p => FSharpValueOption<Identifier>.NewValueSome(p.item.Identifier),
        KeyDeclarationReference k => FSharpValueOption<Identifier>.NewValueSome(k.item),
        FieldGroupDeclarationReference g => FSharpValueOption<Identifier>.NewValueSome(g.item),
        FieldGroupModificationDeclarationReference g => FSharpValueOption<Identifier>.NewValueSome(g.item),
        EnumValueDeclarationReference e => FSharpValueOption<Identifier>.NewValueSome(e.item),
        UnresolvableReference u => FSharpValueOption<Identifier>.NewValueSome(u.item1),
        PositionDeclarationReference p => FSharpValueOption<Identifier>.NewValueSome(p.item),
        _ => FSharpValueOption<Identifier>.ValueNone,
      };

      /// <summary>The identifier that declares this; an empty identifier for declarations without one.</summary>
      public Identifier Identifier => TryIdentifier.IsValueSome ? TryIdentifier.Item : new Identifier("");

      public string name => Identifier.Name;

      /// <summary>
      /// Two declarations are the same when they are equal after the object they belong to is
      /// brought to one symbol of the index (for a field or an enum value, the base object's), and
      /// their identifiers match (names compared without case, positions only when both have one).
      /// </summary>
      public bool IsEquivalentTo(DeclarationReference other, Vallavan.Index.WorkspaceSymbolIndex index)
      {
        if (other is null) return false;
        var a = TryObjectRef;
        var b = other.TryObjectRef;
        if ((a == null) != (b == null)) return false;
        if (a != null && !a.Value.Equals(b.Value))
        {
          var sa = index?.TryContextFreeObjectSymbol(a.Value) ?? FSharpValueOption<int>.ValueNone;
          var sb = index?.TryContextFreeObjectSymbol(b.Value) ?? FSharpValueOption<int>.ValueNone;
          // A C/AL index has no object symbols: there the two must name the same object id.
          Vallavan.Syntax.ObjectReference IdOf(Vallavan.Syntax.ObjectReference r) => index?.IdReference(r) is { } id ? id.Value : r;
          // A field or an enum value that an extension adds is the one of that name reached through its base object.
          bool SameBasis() => Localize is FieldDeclarationReference or EnumValueDeclarationReference
            && index.TryBasisObjectSymbol(sa.Item) is { IsValueSome: true } ba && index.TryBasisObjectSymbol(sb.Item) is { IsValueSome: true } bb && ba.Item == bb.Item;
          if (!(sa.IsValueSome && sb.IsValueSome && (sa.Item == sb.Item || SameBasis()))
              && !(a.Value.Module == b.Value.Module && IdOf(a.Value.Object).Equals(IdOf(b.Value.Object)))) return false;
        }
        var x = Localize;
        var y = other.Localize;
        if (x.Tag != y.Tag) return false;
        var ix = x.TryIdentifier;
        var iy = y.TryIdentifier;
        if (ix.IsValueSome != iy.IsValueSome) return false;
        if (!ix.IsValueSome) return x.Equals(y);
        return string.Equals(ix.Item.Name, iy.Item.Name, StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>The link that points at this declaration.</summary>
      public Link Link(Vallavan.Index.WorkspaceSymbolIndex index)
      {
        switch (this)
        {
          case ExternalReference external:
            return SemanticAnalysis.Link.NewExternalReferenceLink(LinkInfo.Create(external.item1, external.item2.Link(index), FSharpList<DeclarationReference>.Empty, null));
          case ObjectReference o:
            return SemanticAnalysis.Link.NewExternalObjectLink(o.item, FSharpValueOption<ObjectUsageMetadata>.ValueNone);
          case ProcedureDeclarationReference p:
            return SemanticAnalysis.Link.NewProcedureLink(p.item, FSharpValueOption<Identifier>.ValueNone);
          case TriggerDeclarationReference t:
            return SemanticAnalysis.Link.NewTriggerLink(t.item2, FSharpValueOption<Identifier>.ValueNone);
          case EventDeclarationReference e:
            return SemanticAnalysis.Link.NewEventLink(e.item1, e.item2);
          case VariableDeclarationReference v:
            return SemanticAnalysis.Link.NewVariableLink(v.item1.Identifier);
          case ParameterDeclarationReference p:
            return SemanticAnalysis.Link.NewParameterLink(p.item1.Identifier);
          case FieldDeclarationReference f:
            return SemanticAnalysis.Link.NewFieldLink(f.item.Identifier);
          case PropertyDeclarationReference p:
            return SemanticAnalysis.Link.NewPropertyLink(p.item.Identifier, FSharpValueOption<Identifier>.ValueNone);
          case KeyDeclarationReference k:
            return SemanticAnalysis.Link.NewKeyLink(k.item);
          case FieldGroupDeclarationReference g:
            return SemanticAnalysis.Link.NewFieldGroupLink(g.item);
          case FieldGroupModificationDeclarationReference g:
            return SemanticAnalysis.Link.NewFieldGroupModificationLink(g.item);
          case EnumValueDeclarationReference e:
            return SemanticAnalysis.Link.NewEnumValueLink(e.item);
          case SystemFunctionDeclarationReference s:
            return SemanticAnalysis.Link.NewBuiltInFunctionLink(new Identifier("System." + s.item1.Name));
          case BuiltInFunctionDeclarationReference s:
            return SemanticAnalysis.Link.NewBuiltInFunctionLink(new Identifier(s.item1.Name));
          default:
            return SemanticAnalysis.Link.NewCodeLineLink(Identifier.Position.Line);
        }
      }
    }

    public abstract partial class Link
    {
      /// <summary>The link itself, without the object it was found in.</summary>
      public Link Localize => this is ExternalReferenceLink external ? external.item.euy : this;

      /// <summary>The name the link points at: its identifier, the object for an object link, the line for a code line.</summary>
      public string Name => this switch
      {
        ExternalReferenceLink external => external.item.euy.Name,
        ExternalObjectLink o => o.item1.Object.ToString(),
        CodeLineLink line => line.item.ToString(System.Globalization.CultureInfo.InvariantCulture),
        _ => TryIdentifierOf(this) is { IsValueSome: true } id ? id.Item.Name : GetType().Name,
      };

      /// <summary>The object the link is in, when it carries one.</summary>
      public FSharpOption<QualifiedObjectReference> Object => this switch
      {
        ExternalReferenceLink external => FSharpOption<QualifiedObjectReference>.Some(external.item.eux),
        ExternalObjectLink o => FSharpOption<QualifiedObjectReference>.Some(o.item1),
        _ => null,
      };

      /// <summary>This link as found in the given object, with the declarations around it.</summary>
      public Link Globalize(QualifiedObjectReference source, FSharpOption<ImmutableArray<DeclarationReference>> declarations, FSharpOption<Identifier> typeIdentifier, FSharpOption<CodeUsageFlags> flags) =>
        this is ExternalReferenceLink || this is ExternalObjectLink
          ? this
          : NewExternalReferenceLink(new LinkInfo(source, this,
              declarations == null ? FSharpList<DeclarationReference>.Empty : ListModule.OfSeq(declarations.Value),
              null, null, null, typeIdentifier, flags == null ? CodeUsageFlags.None : flags.Value));

      public Link Globalize(QualifiedObjectReference source, FSharpOption<FSharpList<DeclarationReference>> declarations, FSharpOption<Identifier> typeIdentifier, FSharpOption<CodeUsageFlags> flags) =>
        Globalize(source, declarations == null ? null : FSharpOption<ImmutableArray<DeclarationReference>>.Some(ImmutableArray.CreateRange(declarations.Value)), typeIdentifier, flags);

      static FSharpValueOption<Identifier> TryIdentifierOf(Link link)
      {
        foreach (var name in new[] { "item", "item1" })
        {
          var field = link.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
          if (field?.GetValue(link) is Identifier id)
            return FSharpValueOption<Identifier>.NewValueSome(id);
        }
        return FSharpValueOption<Identifier>.ValueNone;
      }
    }

    public abstract partial class NodePath
    {
      /// <summary>
      /// The link of a usage met at this path in the given object: the innermost declaration
      /// around it, with every declaration from the top down and the procedure or trigger it is in.
      /// </summary>
      public Link Link(QualifiedObjectReference source, Vallavan.Index.WorkspaceSymbolIndex index, FSharpOption<Identifier> typeIdentifier, FSharpOption<CodeUsageFlags> flags, FSharpOption<string> modifier)
      {
        var declarations = DeclarationReferences(index);
        FSharpOption<string> procedure = null, trigger = null;
        DeclarationReference innermost = null;
        foreach (var declaration in declarations)
        {
          if (declaration is DeclarationReference.ObjectReference) continue;
          innermost = declaration;
          if (declaration is DeclarationReference.ProcedureDeclarationReference p) procedure = FSharpOption<string>.Some(p.item.Name);
          if (declaration is DeclarationReference.TriggerDeclarationReference t) trigger = FSharpOption<string>.Some(t.item2.Name);
        }
        // A usage met in code points at its own position, the declarations around it ride along.
        var target = typeIdentifier != null ? SemanticAnalysis.Link.NewCodeLineLink(typeIdentifier.Value.Position.StartIndex)
          : innermost == null
          ? SemanticAnalysis.Link.NewExternalObjectLink(source, FSharpValueOption<ObjectUsageMetadata>.ValueNone)
          : innermost.Link(index);
        return SemanticAnalysis.Link.NewExternalReferenceLink(new LinkInfo(source, target, declarations, modifier, procedure, trigger, typeIdentifier,
          flags == null ? CodeUsageFlags.None : flags.Value));
      }
    }
  }
}

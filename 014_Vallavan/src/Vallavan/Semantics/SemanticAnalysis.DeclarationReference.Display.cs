using System.Text;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public abstract partial class DeclarationReference
    {
      /// <summary>
      /// The kind of declaration as a word shown before its name: the object type for an object,
      /// "procedure", "trigger", "var", ... otherwise; empty for an unresolvable reference.
      /// </summary>
      public string SyntaxType
      {
        get
        {
          DeclarationReference local = Localize;
          switch (local)
          {
            case ObjectReference o: return o.item.Object.Type.ToString();
            case UnresolvableReference: return "";
          }
          switch (local.Tag)
          {
            case Tags.ProcedureDeclarationReference: return "procedure";
            case Tags.TriggerDeclarationReference: return "trigger";
            case Tags.EventDeclarationReference: return "event";
            case Tags.VariableDeclarationReference: return "var";
            case Tags.ParameterDeclarationReference: return "parameter";
            case Tags.ReturnDeclarationReference: return "return value";
            case Tags.FieldDeclarationReference: return "field";
            case Tags.PropertyDeclarationReference:
            case Tags.PropertyStepDeclarationReference: return "property";
            case Tags.KeyDeclarationReference: return "key";
            case Tags.FieldGroupDeclarationReference:
            case Tags.FieldGroupModificationDeclarationReference: return "fieldgroup";
            case Tags.EnumValueDeclarationReference: return "value";
            case Tags.OptionDeclarationReference: return "option";
            case Tags.SystemFunctionDeclarationReference:
            case Tags.BuiltInFunctionDeclarationReference: return "method";
          }
          // Any other kind is named after its case: "ReportDataItemDeclarationReference" gives "report data item".
          string name = local.GetType().Name;
          foreach (string suffix in new[] { "DeclarationReference", "Reference", "Ref" })
          {
            if (name.EndsWith(suffix, System.StringComparison.Ordinal) && name.Length > suffix.Length)
            {
              name = name.Substring(0, name.Length - suffix.Length);
              break;
            }
          }
          var words = new StringBuilder();
          foreach (char c in name)
          {
            if (char.IsUpper(c) && words.Length > 0) words.Append(' ');
            words.Append(char.ToLowerInvariant(c));
          }
          return words.ToString();
        }
      }

      /// <summary>True when the reference names an object as such.</summary>
      public bool IsObjectRef => Localize is ObjectReference;

      /// <summary>True when the reference did not resolve to any declaration.</summary>
      public bool IsUnresolvable => Localize is UnresolvableReference;

      /// <summary>The module of the object the reference is in or names, when it carries one.</summary>
      public Microsoft.FSharp.Core.FSharpOption<System.Guid> TryGetModuleId =>
        TryObjectRef is { } oref ? Microsoft.FSharp.Core.FSharpOption<System.Guid>.Some(oref.Value.Module) : null;

      /// <summary>The declared type of a variable, parameter, return value, field or property; the return type of a method.</summary>
      public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.TypeDefinition> TryGetTypeDefinition => Localize switch
      {
        VariableDeclarationReference v => Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.TypeDefinition>.Some(v.item1.Type),
        ParameterDeclarationReference p => Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.TypeDefinition>.Some(p.item1.Type),
        ReturnDeclarationReference r => Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.TypeDefinition>.Some(r.item.Type),
        FieldDeclarationReference f => Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.TypeDefinition>.Some(f.item.Type),
        PropertyDeclarationReference p => Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.TypeDefinition>.Some(p.item.Type),
        SystemFunctionDeclarationReference s => s.item1.ReturnType,
        BuiltInFunctionDeclarationReference s => s.item1.ReturnType,
        _ => null,
      };

      /// <summary>
      /// The online documentation of a built-in or system method (the catalogue files its address
      /// as the definition's parameters text); null for any other declaration or when none is known.
      /// </summary>
      public string DocumentationLink => Localize switch
      {
        SystemFunctionDeclarationReference s => string.IsNullOrWhiteSpace(s.item1.Parameters) ? null : s.item1.Parameters,
        BuiltInFunctionDeclarationReference s => string.IsNullOrWhiteSpace(s.item1.Parameters) ? null : s.item1.Parameters,
        _ => null,
      };

      /// <summary>True when the reference names a declaration (it resolved, and not just to a source position).</summary>
      public bool ReferencesDeclaration() => IsResolvable && !(Localize is PositionDeclarationReference);

      /// <summary>The name of the declaration as shown to users; an object is written as the index knows it.</summary>
      public string DisplayName(Vallavan.Index.WorkspaceSymbolIndex index) => Localize switch
      {
        ObjectReference o => index != null
          ? index.FormatObjectReference(o.item, Vallavan.Syntax.ObjectReferenceFormat.Composite)
          : o.item.Object.ToString(),
        SystemFunctionDeclarationReference s => s.item1.Name,
        BuiltInFunctionDeclarationReference s => s.item1.Name,
        DeclarationReference local => local.Identifier.Name,
      };
    }
  }
}

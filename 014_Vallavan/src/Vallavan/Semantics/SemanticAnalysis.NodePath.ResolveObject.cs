using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public abstract partial class NodePath
    {
      /// <summary>
      /// The object a reference written in code stands for: the one object of the index it names,
      /// or an unresolvable reference (named like the reference) when it names none or several.
      /// </summary>
      public static DeclarationReference ResolveObjectReference(ObjectReference oref, Vallavan.Index.WorkspaceSymbolIndex index)
      {
        var symbol = index.TryContextFreeObjectSymbol(oref);
        if (symbol.IsOne)
          return DeclarationReference.NewObjectReference(index.QualifiedObjectReference(symbol.Item));
        Identifier name = oref.Reference is Reference.NameReference byName
          ? byName.Item.UnqualifiedId
          : new Identifier(((Reference.IdReference)oref.Reference).Item.ToString(System.Globalization.CultureInfo.InvariantCulture), new Position(0, 0, 0, 0));
        return DeclarationReference.NewUnresolvableReference(name, null);
      }

      /// <summary>
      /// The trigger of a table that a record method (Insert, Modify, Delete, Rename) runs: the
      /// table as the index knows it (else in the given module) with its trigger of that name.
      /// </summary>
      public static DeclarationReference ResolveTableTrigger(System.Guid moduleId, ObjectReference table, TableTrigger trigger, Vallavan.Index.WorkspaceSymbolIndex index)
      {
        var symbol = index.TryContextFreeObjectSymbol(new Vallavan.Workspace.QualifiableObjectReference(Microsoft.FSharp.Core.FSharpValueOption<System.Guid>.ValueNone, table));
        var qualified = symbol.IsSome ? index.QualifiedObjectReference(symbol.Item) : new Vallavan.Workspace.QualifiedObjectReference(moduleId, table);
        var local = DeclarationReference.NewTriggerDeclarationReference(TriggerType.OfName(trigger.Name), new Identifier(trigger.Name));
        return DeclarationReference.NewExternalReference(qualified, local);
      }
    }
  }
}

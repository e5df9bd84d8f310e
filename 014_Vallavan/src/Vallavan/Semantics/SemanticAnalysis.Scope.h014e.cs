using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public static partial class ScopeModule
    {
      public sealed partial record ScopeMetadata
      {
        /// <summary>True when the scope expression is the target of an assignment.</summary>
        public bool eze { get; init; }
      }
    }

    /// <summary>How a table relation's qualified name splits into the related table and field.</summary>
    [Serializable]
    public abstract class RelatedFieldAnalysis
    {
      internal RelatedFieldAnalysis() { }
      public abstract int Tag { get; }
      /// <summary>The whole name is the table: the relation names no field.</summary>
      public static RelatedFieldAnalysis No { get; } = new _No();
      public static RelatedFieldAnalysis NewField(Identifier item) => new Field(item);
      public bool IsNo => Tag == 0;
      public bool IsField => Tag == 1;
      [Serializable] public sealed class _No : RelatedFieldAnalysis { public override int Tag => 0; }
      [Serializable] public sealed class Field : RelatedFieldAnalysis
      {
        public Field(Identifier item) { Item = item; }
        public Identifier Item { get; }
        public override int Tag => 1;
      }
    }

    /// <summary>A resolved table relation: the identifier a link points at (eut) and what the name's last part is.</summary>
    [Serializable]
    public sealed record TableRelationAnalysis(Identifier eut, RelatedFieldAnalysis Analysis);

    public abstract partial class NodePath
    {
      /// <summary>
      /// The scope an expression stands for at this point: a variable, parameter, return value or
      /// field named by an identifier gives a type scope whose metadata names this object.
      /// </summary>
      public FSharpOption<ScopeModule.Scope> ResolveScope(Expression expression, WorkspaceSymbolIndex index)
      {
        if (expression is not Expression.Identifier identifier)
          return null;
        TypedIdentifier? typed = Resolve(identifier.Item, index) switch
        {
          DeclarationReference.VariableDeclarationReference v => v.Item1,
          DeclarationReference.ParameterDeclarationReference p => p.Item1,
          DeclarationReference.ReturnDeclarationReference r => r.Item,
          DeclarationReference.FieldDeclarationReference f => f.Item,
          _ => null,
        };
        if (typed == null)
          return null;
        var type = typed.Value.Type;
        var symbol = type.TryObjectSymbol(ObjectSymbol, index);
        var metadata = new ScopeModule.ScopeMetadata(index.QualifiedObjectReference(ObjectSymbol))
        {
          eze = this is AssignStep assign && Equals(assign.Item.Node, expression),
        };
        return FSharpOption<ScopeModule.Scope>.Some(new ScopeModule.Scope.TypeScope(type, symbol.IsSome ? symbol.Item : 0, FSharpOption<ScopeModule.ScopeMetadata>.Some(metadata)));
      }

      /// <summary>
      /// The table (and field) a table relation names, seen from objectSymbol: the whole name as a
      /// table, else all but the last identifier as the table and the last as its field.
      /// </summary>
      public DeclarationReference ResolveTableRelationTableAndField(int objectSymbol, QualifiedName name, WorkspaceSymbolIndex index)
      {
        var ids = name.Identifiers;
        var whole = TryTable(objectSymbol, name, index, ModuleId);
        if (whole != null)
          return DeclarationReference.NewObjectReference(whole);
        if (ids.Length > 1)
        {
          var table = TryTable(objectSymbol, new QualifiedName(ids.RemoveAt(ids.Length - 1)), index, ModuleId);
          if (table != null)
            return DeclarationReference.NewExternalReference(table,
              DeclarationReference.NewUnresolvableReference(ids[ids.Length - 1], FSharpOption<ScopeModule.Scope>.Some(new ScopeModule.Scope.ObjectScope(table))));
        }
        return DeclarationReference.NewUnresolvableReference(ids[0], null);
      }

      /// <summary>
      /// A field named inside the given table (as a query filter names it), seen from this path's
      /// object: the field of the table or its extensions visible from this module, else an
      /// unresolvable name in the table's scope; unresolvable when the table is unknown.
      /// </summary>
      public DeclarationReference ResolveFieldInTable(Identifier field, ObjectReference table, WorkspaceSymbolIndex index)
      {
        if (index.objectNodes == null)
        {
          // A C/AL index holds no object symbols: the table and its field as the index holds them.
          var node = index.Lookup(table);
          var calField = node?.Value.Fields.FirstOrDefault(f => string.Equals(f.identifier.Name, field.Name, StringComparison.OrdinalIgnoreCase));
          return calField != null
            ? DeclarationReference.NewExternalReference(new QualifiedObjectReference(ModuleId, node.Value.Reference), DeclarationReference.NewFieldDeclarationReference(new TypedIdentifier(calField.identifier, calField.typ)))
            : DeclarationReference.NewUnresolvableReference(field, null);
        }
        var tableSymbol = index.TryObjectSymbol(ObjectSymbol, table);
        if (!tableSymbol.IsSome)
          return DeclarationReference.NewUnresolvableReference(field, null);
        var qualified = index.QualifiedObjectReference(tableSymbol.Item);
        var found = index.SearchField(ModuleId, tableSymbol.Item, field.Name);
        return DeclarationReference.NewExternalReference(qualified, found != null
          ? DeclarationReference.NewFieldDeclarationReference(Vallavan.Index.IndexExtensions.FieldToTypedIdentifier(found.Value))
          : DeclarationReference.NewUnresolvableReference(field, FSharpOption<ScopeModule.Scope>.Some(new ScopeModule.Scope.ObjectScope(qualified))));
      }

      static QualifiedObjectReference TryTable(int objectSymbol, QualifiedName name, WorkspaceSymbolIndex index, Guid moduleId)
      {
        // A C/AL index holds no object symbols: the table is named by the reference the index files it under.
        if (index.objectNodes == null)
          return index.Lookup(new ObjectReference(ObjectType.Table, Reference.NewNameReference(name))) is { } node ? new QualifiedObjectReference(moduleId, node.Value.Reference) : null;
        var symbol = index.TryObjectSymbol(objectSymbol, new ObjectReference(ObjectType.Table, Reference.NewNameReference(name)));
        return symbol.IsSome ? index.QualifiedObjectReference(symbol.Item) : null;
      }

      /// <summary>The identifiers of the qualified name right of the nearest enclosing scope (<c>::</c>) expression.</summary>
      public IEnumerable<Identifier> CollectQualifiers
      {
        get
        {
          for (var cursor = this; cursor != null; cursor = cursor.Parent)
          {
            if (cursor is ScopeStep scope)
              return Flatten(scope.Item.Node.Rhs).ToList();
          }
          return Enumerable.Empty<Identifier>();
        }
      }

      static IEnumerable<Identifier> Flatten(Expression expression)
      {
        switch (expression)
        {
          case Expression.Identifier identifier:
            yield return identifier.Item;
            break;
          case Expression.BinaryOp binary when binary.Item.Item2 == BinaryOperator.Dot:
            foreach (var id in Flatten(binary.Item.Item1)) yield return id;
            foreach (var id in Flatten(binary.Item.Item3)) yield return id;
            break;
        }
      }
    }

    public abstract partial class DeclarationReference
    {
      /// <summary>The symbol of the object this declaration belongs to, when it names a known one.</summary>
      public FSharpValueOption<int> TryObjectSymbol(WorkspaceSymbolIndex symbols)
      {
        var objectRef = TryObjectRef;
        return objectRef != null ? symbols.TryContextFreeObjectSymbol(objectRef.Value) : FSharpValueOption<int>.ValueNone;
      }

      /// <summary>
      /// What a relation resolved by ResolveTableRelationTableAndField names: the table alone (No)
      /// or a field of it; nothing when the table did not resolve.
      /// </summary>
      public FSharpValueOption<TableRelationAnalysis> AnalyzeRelatedTableField(QualifiedName name, WorkspaceSymbolIndex index)
      {
        var last = name.Identifiers[name.Identifiers.Length - 1];
        return this switch
        {
          ObjectReference => FSharpValueOption<TableRelationAnalysis>.NewValueSome(new TableRelationAnalysis(last, RelatedFieldAnalysis.No)),
          ExternalReference => FSharpValueOption<TableRelationAnalysis>.NewValueSome(new TableRelationAnalysis(last, RelatedFieldAnalysis.NewField(last))),
          _ => FSharpValueOption<TableRelationAnalysis>.ValueNone,
        };
      }
    }
  }

  internal static class SearchErrors
  {
    /// <summary>Fails a search whose target declaration names no object.</summary>
    public static int NoTargetObject(SemanticAnalysis.DeclarationReference declaration, Unit unitVar) =>
      throw new InvalidOperationException("The search target names no object: " + declaration.Tag);
  }
}

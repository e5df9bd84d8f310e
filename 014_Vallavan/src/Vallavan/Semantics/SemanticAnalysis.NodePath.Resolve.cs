using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Code = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public abstract partial class NodePath
    {
      /// <summary>
      /// The declaration a name stands for at this point of the object: the innermost procedure's
      /// or trigger's parameters and locals first, then the fields of the nearest report or query
      /// data item's table, then the object's globals, procedures and fields (a table's own, a
      /// table extension's table's, a page's SourceTable's, a page extension's page's); a name right of a dot through a variable of an object type is
      /// first looked up as a member of that object (see ResolveMember), a name right of <c>::</c> as a value of the
      /// enum there (see ResolveEnumValue). In a data item link,
      /// FIELD(x) is a field of the parent data item (report) and Item.x one of the named data
      /// item (query); in a page part's SubPageLink, the left field is one of the part page's
      /// SourceTable. The related field of a table relation and the field of a calc formula are
      /// fields of the related table; its table name is unresolvable here, and the left fields of
      /// its WHERE, named in the related table, are found by RelatedTableConditionCollector. A report
      /// data item's name and an XMLport table element's (in C/AL its table's too) is a record of its table. A name
      /// with nothing of that name in scope is unresolvable.
      /// </summary>
      public DeclarationReference Resolve(Identifier name, Vallavan.Index.WorkspaceSymbolIndex index)
      {
        if (index != null && this is TableRelationStep related && related.Item.Node.RelatedTableField.Identifiers[^1].Position.Equals(name.Position)
          && ResolveTableRelationTableAndField(ObjectSymbol, related.Item.Node.RelatedTableField, index) is DeclarationReference.ExternalReference relatedTable)
          return TryFieldInTable(name, relatedTable.item1.Object, index) ?? DeclarationReference.NewUnresolvableReference(name, null);
        if (this is CalcFormulaPropertyStep formula && formula.Item.Node.CalcFormula.Field is { } formulaField && formulaField.Value.Position.Equals(name.Position))
          return TryFieldInTable(name, new ObjectReference(ObjectType.Table, Reference.NewNameReference(formula.Item.Node.CalcFormula.TableName)), index) ?? DeclarationReference.NewUnresolvableReference(name, null);
        if (this is TableRelationStep or CalcFormulaPropertyStep || this is ConditionStep { Parent: TableRelationStep or CalcFormulaPropertyStep } where
          && where.Item.Node.Field.Position.Equals(name.Position) && !(where.Parent is TableRelationStep relation && relation.Item.Node.Conditions.Any(c => ReferenceEquals(c, where.Item.Node))))
          return DeclarationReference.NewUnresolvableReference(name, null);
        if (this is ConditionStep { Parent: LinkPropertyStep } subPageLink && subPageLink.Item.Node.Field.Position.Equals(name.Position))
        {
          for (var cursor = subPageLink.Parent; cursor != null; cursor = cursor.Parent)
          {
            if (cursor is PageControlStep { Item.Node: { Control: ConcretePageControl.PagePart, Target: { } part } })
              return TryFieldInTable(name, PageSourceTable(part.Value, index), index) ?? DeclarationReference.NewUnresolvableReference(name, null);
            if (cursor is PageControlStep)
              break;
          }
        }
        if (this is ConditionStep { Parent: LinkPropertyStep } link && !link.Item.Node.Field.Position.Equals(name.Position))
        {
          for (var cursor = link.Parent; cursor != null; cursor = cursor.Parent)
          {
            if (cursor is ReportDataItemStep r)
              return r.Parent.Resolve(name, index);
            if (cursor is QueryDataItemStep q && link.Item.Node.Value is ConditionExpression.DataItemField named && SameName(q.Item.Node.Identifier, named.DataItem))
              return TryFieldInTable(name, q.Item.Node.TableReference, index) ?? DeclarationReference.NewUnresolvableReference(name, null);
          }
        }
        for (var cursor = this; cursor != null; cursor = cursor.Parent)
        {
          DeclarationReference found = null;
          switch (cursor)
          {
            case ProcedureStep p when p.Item.Node is ProcedureDeclaration.ProcedureDefinition definition:
              foreach (var (evaluation, id, type) in Parameters(definition.Item.Item1.Item4))
              {
                if (found == null && SameName(id, name))
                  found = DeclarationReference.NewParameterDeclarationReference(new TypedIdentifier(id, type), evaluation);
              }
              if (found == null && definition.Item.Item2 != null && definition.Item.Item2.Value.Item1 != null)
                found = FindVariable(VariableList(definition.Item.Item2.Value.Item1.Value), name, VariableScope.Local);
              break;
            case TriggerStep t:
              foreach (var (evaluation, id, type) in Parameters(t.Item.Node.Parameters))
              {
                if (found == null && SameName(id, name))
                  found = DeclarationReference.NewParameterDeclarationReference(new TypedIdentifier(id, type), evaluation);
              }
              if (found == null && t.Item.Node.Body != null && t.Item.Node.Body.Item1 != null)
                found = FindVariable(VariableList(t.Item.Node.Body.Item1.Value), name, VariableScope.Local);
              break;
            case XmlPortTableElementStep x when SameName(x.Item.Node.Identifier, name) || index?.objectNodes == null && index?.Lookup(x.Item.Node.TableReference) is { } table
              && string.Equals(table.Value.Name, name.Name, StringComparison.OrdinalIgnoreCase):
              // An XMLport table element's record, named after the element or (C/AL) its table (the default VariableName).
              found = DataItemRecord(name, x.Item.Node.TableReference);
              break;
            case ReportDataItemStep r:
              found = TryFieldInTable(name, r.Item.Node.TableReference, index) ?? (SameName(r.Item.Node.Identifier, name) ? DataItemRecord(name, r.Item.Node.TableReference) : null);
              break;
            case QueryDataItemStep q:
              found = TryFieldInTable(name, q.Item.Node.TableReference, index);
              break;
            case ObjectStep o:
              found = ResolveInObject(o.Item.Node, name) ?? TryFieldInTable(name, o.Item.Node switch
              {
                AlObject.Table => o.Item.Node.NameReference,
                AlObject.TableExtension t => t.Item3,
                AlObject.PageExtension e => PageSourceTable(e.Item3, index),
                AlObject.Page p => Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetObjectReferenceProperty(p.Item3.Item1, "SourceTable")?.Value,
                _ => null,
              }, index);
              break;
            case DotStep d when IsMember(d.Item.Node.Rhs, name):
              found = ResolveMember(d.Item.Node.Lhs, name, index);
              break;
            case ScopeStep s when IsMember(s.Item.Node.Rhs, name):
              found = ResolveEnumValue(s.Item.Node.Lhs, name, index);
              break;
          }
          if (found != null)
            return found;
        }
        // A name declared nowhere in scope may be a global built-in called without brackets (C/AL `COMMIT;`).
        var builtIn = global::Vallavan.Syntax.BuiltInFunction.FindUnqualifiedStaticMethod(name);
        return builtIn != null
          ? DeclarationReference.NewBuiltInFunctionDeclarationReference(builtIn.Value, null)
          : DeclarationReference.NewUnresolvableReference(name, null);
      }

      /// <summary>The record a report data item or an XMLport table element stands for in code, named as it is used.</summary>
      static DeclarationReference DataItemRecord(Identifier name, ObjectReference table) => DeclarationReference.NewVariableDeclarationReference(new TypedIdentifier(name,
        TypeDefinition.NewTypeRecord(table.Reference, System.Collections.Immutable.ImmutableArray<Position>.Empty)), VariableScope.Local);

      /// <summary>The field of that name in the table as the index holds it; null when there is no table or no such field.</summary>
      DeclarationReference TryFieldInTable(Identifier name, ObjectReference table, Vallavan.Index.WorkspaceSymbolIndex index) =>
        index != null && table != null && ResolveFieldInTable(name, table, index) is DeclarationReference.ExternalReference { item2: DeclarationReference.FieldDeclarationReference } field ? field : null;

      /// <summary>The SourceTable of a page (a page part's, an extended one) as the index holds it; null when unknown.</summary>
      ObjectReference PageSourceTable(ObjectReference page, Vallavan.Index.WorkspaceSymbolIndex index) => index == null ? null
        : index.objectNodes == null ? (index.Lookup(page)?.Value.Object?.Value is AlObject.Page node ? Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetObjectReferenceProperty(node.Item3.Item1, "SourceTable")?.Value : null)
        : index.TryObjectSymbol(ObjectSymbol, page) is { IsSome: true } symbol ? index.Object(symbol.Item).TryGetObjectReferenceProperty("SourceTable")?.Value : null;

      /// <summary>Whether the name is the member right of a dot: the identifier or the called name there.</summary>
      static bool IsMember(Expression rhs, Identifier name) => rhs switch
      {
        Expression.Identifier member => SameName(member.Item, name) && member.Item.Position.Equals(name.Position),
        Expression.Call call => SameName(call.Item.Item1, name) && call.Item.Item1.Position.Equals(name.Position),
        _ => false,
      };

      /// <summary>
      /// The member a call of this name stands for when it is named right of a dot; null when it is not, or when the
      /// left side is no variable or parameter of an object type.
      /// </summary>
      internal DeclarationReference TryResolveMember(Identifier name, Vallavan.Index.WorkspaceSymbolIndex index)
      {
        for (var cursor = this; cursor != null; cursor = cursor.Parent)
        {
          if (cursor is DotStep d && IsMember(d.Item.Node.Rhs, name))
            return ResolveMember(d.Item.Node.Lhs, name, index);
        }
        return null;
      }

      /// <summary>
      /// A member named through a variable or parameter of an object type (<c>Cust.Balance</c>, <c>Cust.Post(..)</c>,
      /// <c>Mgt.Check</c>): a field of the record's table, else a procedure of the object the type names, in the object
      /// as the index holds it (the C/AL index by reference, the AL index by symbol); else the built-in method of that
      /// name with the receiver's type as its scope; else an unresolvable name in that scope. A data type's own method
      /// when the left side names a data type (<c>CODEUNIT.RUN</c>). Null when the left side is no variable or parameter
      /// of an object type, nor a data type with a method of that name.
      /// </summary>
      DeclarationReference ResolveMember(Expression receiver, Identifier name, Vallavan.Index.WorkspaceSymbolIndex index)
      {
        if (index == null || receiver is not Expression.Identifier receiverName)
          return null;
        TypedIdentifier? typed = Resolve(receiverName.Item, index) switch
        {
          DeclarationReference.VariableDeclarationReference v => v.Item1,
          DeclarationReference.ParameterDeclarationReference p => p.Item1,
          _ => null,
        };
        // A method of a data type named as the receiver (CODEUNIT.RUN, Page.RunModal, Database.Commit).
        if (typed == null)
        {
          var dataType = global::Vallavan.Syntax.BuiltInFunctionIndex.Instance.TryFindDataType(receiverName.Item);
          var staticMethod = dataType != null ? global::Vallavan.Syntax.BuiltInFunction.FindDataTypeStaticMethod(dataType.Value, name) : null;
          return staticMethod != null ? DeclarationReference.NewBuiltInFunctionDeclarationReference(staticMethod.Value, null) : null;
        }
        var target = typed == null ? FSharpValueOption<ObjectReference>.ValueNone : Vallavan.Syntax.Extensions.SyntaxExtensions.TryObjectReference(typed.Value.Type);
        if (!target.IsValueSome)
          return null;
        FSharpOption<ScopeModule.Scope> scope;
        if (index.objectNodes == null)
        {
          var node = index.Lookup(target.Value);
          if (node != null)
          {
            var qualified = new Vallavan.Workspace.QualifiedObjectReference(ModuleId, node.Value.Reference);
            if (target.Value.Type == ObjectType.Table)
            {
              foreach (var field in node.Value.Fields)
              {
                if (SameName(field.identifier, name))
                  return DeclarationReference.NewExternalReference(qualified, DeclarationReference.NewFieldDeclarationReference(new TypedIdentifier(field.identifier, field.typ)));
              }
            }
            foreach (var procedure in node.Value.Procedures)
            {
              if (SameName(procedure.identifier, name))
                return DeclarationReference.NewExternalReference(qualified, DeclarationReference.NewProcedureDeclarationReference(procedure.identifier));
            }
          }
          scope = FSharpOption<ScopeModule.Scope>.Some(new ScopeModule.Scope.TypeScope(typed.Value.Type, 0, null));
        }
        else
        {
          var symbol = index.TryObjectSymbol(ObjectSymbol, target.Value);
          if (symbol.IsSome)
          {
            var qualified = index.QualifiedObjectReference(symbol.Item);
            var field = target.Value.Type == ObjectType.Table ? index.SearchField(ModuleId, symbol.Item, name.Name) : null;
            if (field != null)
              return DeclarationReference.NewExternalReference(qualified, DeclarationReference.NewFieldDeclarationReference(Vallavan.Index.IndexExtensions.FieldToTypedIdentifier(field.Value)));
            foreach (var procedure in index.SearchProcedures(ModuleId, symbol.Item, name.Name))
              return DeclarationReference.NewExternalReference(qualified, DeclarationReference.NewProcedureDeclarationReference(procedure.Identifier));
          }
          scope = ResolveScope(receiver, index);
        }
        var typeId = Vallavan.Syntax.Extensions.SyntaxExtensions.ResolvedTypeId(target.Value.Type);
        var builtIn = typeId.IsValueSome ? global::Vallavan.Syntax.BuiltInFunction.FindInstanceMethod(typeId.Value, name) : null;
        return builtIn != null
          ? DeclarationReference.NewBuiltInFunctionDeclarationReference(builtIn.Value, scope)
          : DeclarationReference.NewUnresolvableReference(name, scope);
      }

      /// <summary>
      /// The value right of <c>::</c> of the enum named left of it (<c>"Colour"::Red</c>) or of the enum type of the
      /// variable, parameter or field there (<c>Item.Colour::Red</c>), as the AL index holds it; null otherwise.
      /// </summary>
      DeclarationReference ResolveEnumValue(Expression lhs, Identifier name, Vallavan.Index.WorkspaceSymbolIndex index)
      {
        if (index?.objectNodes == null)
          return null;
        var declared = lhs switch
        {
          Expression.Identifier id => Resolve(id.Item, index),
          Expression.BinaryOp { Item.Item2: BinaryOperator.Dot, Item.Item3: Expression.Identifier member } dot => ResolveMember(dot.Item.Item1, member.Item, index),
          _ => null,
        };
        TypedIdentifier? typed = (declared is DeclarationReference.ExternalReference external ? external.item2 : declared) switch
        {
          DeclarationReference.VariableDeclarationReference v => v.Item1,
          DeclarationReference.ParameterDeclarationReference p => p.Item1,
          DeclarationReference.FieldDeclarationReference f => f.Item,
          _ => null,
        };
        var target = typed != null ? Vallavan.Syntax.Extensions.SyntaxExtensions.TryObjectReference(typed.Value.Type)
          : lhs is Expression.Identifier named ? FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(ObjectType.Enum, Reference.NewNameReference(new QualifiedName(System.Collections.Immutable.ImmutableArray.Create(named.Item)))))
          : FSharpValueOption<ObjectReference>.ValueNone;
        var symbol = target.IsValueSome && target.Value.Type == ObjectType.Enum ? index.TryObjectSymbol(ObjectSymbol, target.Value) : FSharpValueOption<int>.ValueNone;
        var value = symbol.IsSome ? index.SearchEnumValue(ModuleId, symbol.Item, name.Name) : null;
        return value != null ? DeclarationReference.NewExternalReference(index.QualifiedObjectReference(symbol.Item), DeclarationReference.NewEnumValueDeclarationReference(value.Value.Identifier)) : null;
      }

      /// <summary>The table field at or above this step.</summary>
      public FSharpOption<Tuple<int, bool, Identifier, TypeDefinition>> TryFindField
      {
        get
        {
          for (var cursor = this; cursor != null; cursor = cursor.Parent)
          {
            if (cursor is FieldStep f) return FSharpOption<Tuple<int, bool, Identifier, TypeDefinition>>.Some(f.Item.Node);
          }
          return null;
        }
      }

      static bool SameName(Identifier a, Identifier b) => string.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);

      /// <summary>The (evaluation, name, type) of every parameter, in order.</summary>
      internal static IEnumerable<(ParameterEvaluation, Identifier, TypeDefinition)> Parameters(ParameterDeclaration parameters)
      {
        switch (parameters)
        {
          case ParameterDeclaration.ParameterDeclarationSequence sequence:
            foreach (var p in Parameters(sequence.Item.Item1)) yield return p;
            foreach (var p in Parameters(sequence.Item.Item2)) yield return p;
            break;
          case ParameterDeclaration.TypedParameterDeclaration typed:
            yield return (typed.Item.Item1, typed.Item.Item2, typed.Item.Item3);
            break;
        }
      }

      /// <summary>The (name, type) of every variable of one declarations block, in order.</summary>
      internal static IEnumerable<(Identifier, TypeDefinition)> VariableList(VariableDeclarations declarations)
      {
        var pending = new Stack<VariableDeclaration>();
        pending.Push(declarations.Item.Item2);
        while (pending.Count > 0)
        {
          switch (pending.Pop())
          {
            case VariableDeclaration.VariableDeclarationSequence sequence:
              pending.Push(sequence.Item.Item2);
              pending.Push(sequence.Item.Item1);
              break;
            case VariableDeclaration._VariableDeclaration variable:
              yield return (variable.Item.Item2, variable.Item.Item3);
              break;
          }
        }
      }

      static DeclarationReference FindVariable(IEnumerable<(Identifier, TypeDefinition)> variables, Identifier name, VariableScope scope)
      {
        foreach (var (id, type) in variables)
        {
          if (SameName(id, name))
            return DeclarationReference.NewVariableDeclarationReference(new TypedIdentifier(id, type), scope);
        }
        return null;
      }

      /// <summary>The names of the procedures of a procedures block, in order.</summary>
      internal static IEnumerable<Identifier> ProcedureNames(ProcedureDeclaration procedures)
      {
        switch (procedures)
        {
          case ProcedureDeclaration.ProcedureDeclarationSequence sequence:
            foreach (var id in ProcedureNames(sequence.Item.Item1)) yield return id;
            foreach (var id in ProcedureNames(sequence.Item.Item2)) yield return id;
            break;
          case ProcedureDeclaration.ProcedureDefinition definition:
            yield return definition.Item.Item1.Item3;
            break;
        }
      }

      /// <summary>The members block of an object; null for objects without code.</summary>
      internal static Code ObjectCode(AlObject alObject) => alObject switch
      {
        AlObject.Table t => t.Item3.Item5,
        AlObject.TableExtension t => t.Item4.Item5,
        AlObject.Codeunit c => c.Item4.Item2,
        AlObject.Page p => p.Item3.Item5,
        AlObject.PageExtension p => p.Item4.Item5,
        AlObject.Query q => q.Item3.Item3,
        AlObject.Report r => r.Item3.Item6,
        AlObject.XmlPort x => x.Item3.Item4,
        _ => null,
      };

      static DeclarationReference ResolveInObject(AlObject alObject, Identifier name)
      {
        var code = ObjectCode(alObject);
        if (code != null)
        {
          foreach (var declarations in code.Item1)
          {
            var found = FindVariable(VariableList(declarations), name, VariableScope.NewGlobal(declarations.Item.Item1));
            if (found != null)
              return found;
          }
          foreach (var id in ProcedureNames(code.Item2))
          {
            if (SameName(id, name))
              return DeclarationReference.NewProcedureDeclarationReference(id);
          }
        }
        return null;
      }
    }
  }
}

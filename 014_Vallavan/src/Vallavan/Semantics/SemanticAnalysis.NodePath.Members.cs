using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    /// <summary>The name of a procedure declaration; the default identifier (null name) for an empty or sequence node.</summary>
    public static Identifier GetProcedureIdentifier(ProcedureDeclaration pd) =>
      pd is ProcedureDeclaration.ProcedureDefinition definition ? definition.Item.Item1.Item3 : default;

    public abstract partial class NodePath
    {
      /// <summary>The steps from the top down to this one.</summary>
      public FSharpList<NodePath> Steps
      {
        get
        {
          var steps = FSharpList<NodePath>.Empty;
          for (var cursor = this; cursor != null; cursor = cursor.Parent)
          {
            steps = FSharpList<NodePath>.Cons(cursor, steps);
          }
          return steps;
        }
      }

      /// <summary>The declarations that the steps from the top down to this one stand for, outermost first.</summary>
      public FSharpList<DeclarationReference> DeclarationReferences() => DeclarationReferences(null);

      /// <summary>
      /// The declarations that the steps from the top down to this one stand for, outermost first.
      /// With an index, the object step names its object by the index's qualified reference.
      /// </summary>
      public FSharpList<DeclarationReference> DeclarationReferences(Vallavan.Index.WorkspaceSymbolIndex index)
      {
        var result = new List<DeclarationReference>();
        foreach (var step in Steps)
        {
          var declaration = step.TryStepDeclarationReference(index);
          if (declaration != null) result.Add(declaration);
        }
        return ListModule.OfSeq(result);
      }

      /// <summary>The declaration that this one step stands for, or null for a step that declares nothing.</summary>
      internal DeclarationReference TryStepDeclarationReference(Vallavan.Index.WorkspaceSymbolIndex index)
      {
        switch (this)
        {
          case ObjectStep o:
            // A C/AL index holds no object symbols: the object is then named by its own reference.
            return DeclarationReference.NewObjectReference(index != null && index.TryContextFreeObjectSymbol(new Vallavan.Workspace.QualifiedObjectReference(ModuleId, o.Item.Node.NameReference)).IsSome
              ? index.QualifiedObjectReference(ObjectSymbol)
              : new Vallavan.Workspace.QualifiedObjectReference(ModuleId, o.Item.Node.NameReference));
          case ProcedureStep p:
            var procedure = GetProcedureIdentifier(p.Item.Node);
            return procedure.Name != null ? DeclarationReference.NewProcedureDeclarationReference(procedure) : null;
          case TriggerStep t:
            return DeclarationReference.NewTriggerDeclarationReference(TriggerType.OfName(t.Item.Node.Identifier.Name), t.Item.Node.Identifier);
          case VariableStep v:
            return DeclarationReference.NewVariableDeclarationReference(v.Item.Node.TypedIdentifier, v.Item.Node.Scope);
          case ParameterStep p:
            return DeclarationReference.NewParameterDeclarationReference(p.Item.Node.TypedIdentifier, p.Item.Node.Evaluation);
          case FieldStep f:
            return DeclarationReference.NewFieldDeclarationReference(new TypedIdentifier(f.Item.Node.Item3, f.Item.Node.Item4));
          case KeyStep k:
            return DeclarationReference.NewKeyDeclarationReference(k.Item.Node.Identifier);
          case FieldGroupStep g:
            return DeclarationReference.NewFieldGroupDeclarationReference(g.Item.Node.Identifier);
          case FieldGroupModificationStep g:
            return DeclarationReference.NewFieldGroupModificationDeclarationReference(g.Item.Node.Anchor);
          case PropertyStep p:
            return DeclarationReference.NewPropertyStepDeclarationReference(p.Item.Node);
          case EnumValueStep e:
            return DeclarationReference.NewEnumValueDeclarationReference(e.Item.Node);
          case PageViewStep v:
            return DeclarationReference.NewPageViewDeclarationReference(v.Item.Node);
          case RequestPageStep r:
            return DeclarationReference.NewRequestPageDeclarationReference(r.Item.Node.Keyword);
          case ReportColumnStep c:
            return DeclarationReference.NewReportColumnDeclarationReference(FSharpOption<string>.Some(c.Item.Node.Name));
          case ReportDataItemStep d:
            return DeclarationReference.NewReportDataItemDeclarationReference(FSharpOption<string>.Some(d.Item.Node.Identifier.Name), FSharpOption<ObjectReference>.Some(d.Item.Node.TableReference));
          case ReportLayoutStep l:
            return DeclarationReference.NewReportLayoutDeclarationReference(l.Item.Node);
          case ReportLabelStep l:
            return DeclarationReference.NewReportLabelDeclarationReference(l.Item.Node);
          case QueryDataItemStep q:
            return DeclarationReference.NewQueryDataItemDeclarationReference(FSharpOption<string>.Some(q.Item.Node.Identifier.Name), FSharpOption<ObjectReference>.Some(q.Item.Node.TableReference));
          case QueryColumnStep q:
            return DeclarationReference.NewQueryColumnDeclarationReference(FSharpOption<string>.Some(q.Item.Node.Identifier.Name), q.Item.Node.DataItemTable.IsSome ? FSharpOption<ObjectReference>.Some(q.Item.Node.DataItemTable.Value) : null);
          case QueryFilterStep q:
            return DeclarationReference.NewQueryFilterDeclarationReference(q.Item.Node);
          case XmlPortTableElementStep x:
            return DeclarationReference.NewXmlPortTableElementDeclarationReference(x.Item.Node);
          case XmlPortTextElementStep x:
            return DeclarationReference.NewXmlPortTextElementDeclarationReference(x.Item.Node);
          case XmlPortTextAttributeStep x:
            return DeclarationReference.NewXmlPortTextAttributeDeclarationReference(x.Item.Node);
          case XmlPortFieldElementStep x:
            return DeclarationReference.NewXmlPortFieldElementDeclarationReference(x.Item.Node);
          case XmlPortFieldAttributeStep x:
            return DeclarationReference.NewXmlPortFieldAttributeDeclarationReference(x.Item.Node);
          default:
            return null;
        }
      }

      /// <summary>The table of the nearest query data item at or above this step.</summary>
      public FSharpValueOption<ObjectReference> TryFindQueryDataItemTable
      {
        get
        {
          for (var cursor = this; cursor != null; cursor = cursor.Parent)
          {
            if (cursor is QueryDataItemStep q) return FSharpValueOption<ObjectReference>.NewValueSome(q.Item.Node.TableReference);
          }
          return FSharpValueOption<ObjectReference>.ValueNone;
        }
      }

      /// <summary>This path with a step for a type definition below it.</summary>
      public NodePath AddTypeDefinitionStep(TypeDefinition td) => NewTypeDefinitionStep(new Step<TypeDefinition>(td, this));

      /// <summary>
      /// This path with a step for an expression that opens a context of its own: a member access
      /// (<c>a.b</c>), a scope access (<c>a::b</c>) or a call. Any other expression keeps this path.
      /// </summary>
      public NodePath AddExpressionContext(Expression e)
      {
        switch (e)
        {
          case Expression.BinaryOp { Item.Item2: BinaryOperator.Dot } dot:
            return NewDotStep(new Step<DotExpression>(new DotExpression(dot.Item.Item1, dot.Item.Item3), this));
          case Expression.BinaryOp { Item.Item2: BinaryOperator.Scope } scope:
            return NewScopeStep(new Step<ScopeExpression>(new ScopeExpression(scope.Item.Item1, scope.Item.Item3), this));
          case Expression.Call call:
            return NewCallStep(new Step<CallExpression>(new CallExpression(Expression.NewIdentifier(call.Item.Item1), ListModule.OfSeq(Arguments(call.Item.Item2))), this));
          default:
            return this;
        }
      }

      /// <summary>The arguments of a call in order: the expression sequence flattened.</summary>
      static IEnumerable<Expression> Arguments(Expression e)
      {
        if (e == null) yield break;
        if (e is Expression.ExpressionSequence sequence)
        {
          foreach (var a in Arguments(sequence.Item.Item1)) yield return a;
          foreach (var a in Arguments(sequence.Item.Item2)) yield return a;
        }
        else
        {
          yield return e;
        }
      }
    }
  }
}

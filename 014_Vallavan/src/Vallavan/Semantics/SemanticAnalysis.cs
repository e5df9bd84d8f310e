using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
      /// <summary>
      /// Returns the initial nodes followed by those of all variable, procedure and event declarations.
      /// </summary>
      static IEnumerable<PositionalNode> GetVariables(IEnumerable<PositionalNode> initial, NodePath ctx, Folded<FSharpList<VariableDeclarations>, IEnumerable<PositionalNode>> vdsacc, Folded<ProcedureDeclaration, IEnumerable<PositionalNode>> pdacc, Folded<EventDeclaration, IEnumerable<PositionalNode>> edacc, ImmutableArray<Position> p)
      {
          // The order is fixed as initial, variable declarations, procedures, then events. Later
          // checks that scan this sequence meet nodes in that order. SeqModule.Append is lazy, so
          // no part is enumerated until the result is.
          return SeqModule.Append(SeqModule.Append(SeqModule.Append(initial, vdsacc.Result), pdacc.Result), edacc.Result);
      }

      /// <summary>
      /// Returns the initial nodes for a property.
      /// </summary>
      static IEnumerable<PositionalNode> GetProperty(IEnumerable<PositionalNode> initial, NodePath ctx, Property node, PermissionInfo pi, ImmutableArray<Position> p)
      {
          // A property adds no nodes of its own. The permission info and position are ignored, and
          // the accumulated nodes pass through unchanged.
          return initial;
      }

      /// <summary>
      /// Returns the initial nodes for a property set.
      /// </summary>
      static IEnumerable<PositionalNode> GetPropertySet(IEnumerable<PositionalNode> initial, NodePath ctx, Property node, Identifier k, ImmutableArray<Position> p)
      {
          // The key identifier of a property set adds no nodes; only the incoming accumulation is
          // kept.
          return initial;
      }

      /// <summary>
      /// Returns the nodes of two properties.
      /// </summary>
      static IEnumerable<PositionalNode> GetProperties(NodePath ctx, Folded<Property, IEnumerable<PositionalNode>> p1acc, Folded<Property, IEnumerable<PositionalNode>> p2acc, ImmutableArray<Position> p)
      {
          // The first property's nodes come before the second's, so source order is kept when
          // properties are chained.
          return SeqModule.Append(p1acc.Result, p2acc.Result);
      }

      /// <summary>
      /// Returns the nodes of two procedure declarations.
      /// </summary>
      static IEnumerable<PositionalNode> GetProcedureDeclarations(NodePath ctx, Folded<ProcedureDeclaration, IEnumerable<PositionalNode>> pd1acc, Folded<ProcedureDeclaration, IEnumerable<PositionalNode>> pd2acc)
      {
          return SeqModule.Append(pd1acc.Result, pd2acc.Result);
      }

      /// <summary>
      /// Returns the nodes of two event declarations.
      /// </summary>
      static IEnumerable<PositionalNode> GetEventDeclarations(NodePath ctx, Folded<EventDeclaration, IEnumerable<PositionalNode>> ed1acc, Folded<EventDeclaration, IEnumerable<PositionalNode>> ed2acc)
      {
          return SeqModule.Append(ed1acc.Result, ed2acc.Result);
      }

      /// <summary>
      /// Returns the nodes of a procedure header followed by those of its body, if any.
      /// </summary>
      static IEnumerable<PositionalNode> GetProcedureDefinition(NodePath ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<PositionalNode>> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<PositionalNode>>> pbacc, ImmutableArray<Position> p)
      {
          var headerNodes = phacc.Result;
          // An absent body comes through as a null option, since FSharpOption uses null for None;
          // checking for null here is how None is detected, and reading Value without it would
          // throw.
          if (pbacc == null)
          {
              return headerNodes;
          }
          // Header nodes come before body nodes, so positions from annotations and parameters are
          // seen ahead of those from local declarations and statements.
          return SeqModule.Append(headerNodes, pbacc.Value.Result);
      }

      /// <summary>
      /// Returns the nodes of an event handler header.
      /// </summary>
      static IEnumerable<PositionalNode> GetEventHandler(NodePath ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<PositionalNode>> ehacc)
      {
          return ehacc.Result;
      }

      /// <summary>
      /// Returns the nodes of the annotations followed by those of the parameters.
      /// </summary>
      static IEnumerable<PositionalNode> GetProcedure(NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> annosacc, Identifier id, Folded<ParameterDeclaration, IEnumerable<PositionalNode>> pdacc, ImmutableArray<Position> p)
      {
          // The procedure's identifier adds no node. Only annotation and parameter nodes are
          // gathered, with annotations first.
          return SeqModule.Append(annosacc.Result, pdacc.Result);
      }

      /// <summary>
      /// Returns the initial nodes.
      /// </summary>
      static IEnumerable<PositionalNode> GetDeclarations(IEnumerable<PositionalNode> initial, NodePath ctx)
      {
          // A declarations node adds nothing at this level. Its children's nodes reach it through
          // the initial accumulation.
          return initial;
      }

      /// <summary>
      /// Returns the nodes of both permissions.
      /// </summary>
      static IEnumerable<PositionalNode> GetPermissions(NodePath ctx, Folded<Permission, IEnumerable<PositionalNode>> p1acc, Folded<Permission, IEnumerable<PositionalNode>> p2acc, ImmutableArray<Position> p)
      {
          // The first permission's nodes precede the second's.
          return SeqModule.Append(p1acc.Result, p2acc.Result);
      }

      /// <summary>
      /// Returns the initial nodes for a type definition.
      /// </summary>
      static IEnumerable<PositionalNode> GetTypeDefinition(IEnumerable<PositionalNode> initial, NodePath ctx, TypeDefinition td)
      {
          // A plain type definition adds nothing, so the nodes collected so far are returned as
          // they are.
          return initial;
      }

      /// <summary>
      /// Returns the nodes of the aliased name.
      /// </summary>
      static IEnumerable<PositionalNode> GetAliasType(NodePath ctx, TypeDefinition td, Folded<QualifiedName, IEnumerable<PositionalNode>> qnacc, ImmutableArray<Position> p)
      {
          return qnacc.Result;
      }

      /// <summary>
      /// Returns the nodes of the applied type.
      /// </summary>
      static IEnumerable<PositionalNode> GetTypeApplication(NodePath ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, IEnumerable<PositionalNode>> tdacc, ImmutableArray<Position> p)
      {
          // The dimensions list does not affect the result. Only nodes from the applied type
          // definition are kept.
          return tdacc.Result;
      }

      /// <summary>
      /// Returns the nodes of a field's key type followed by those of its value type.
      /// </summary>
      static IEnumerable<PositionalNode> GetField(NodePath ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<PositionalNode>> keyacc, Folded<TypeDefinition, IEnumerable<PositionalNode>> valueacc, ImmutableArray<Position> p)
      {
          // The key type's nodes always come before the value type's nodes.
          return SeqModule.Append(keyacc.Result, valueacc.Result);
      }

      /// <summary>
      /// Returns the nodes of the tuple's element types.
      /// </summary>
      static IEnumerable<PositionalNode> GetTuple(NodePath ctx, TypeDefinition td, Folded<TypeDefinition, IEnumerable<PositionalNode>> eacc, ImmutableArray<Position> p)
      {
          return eacc.Result;
      }

      /// <summary>
      /// Returns the nodes of the inner expression.
      /// </summary>
      static IEnumerable<PositionalNode> GetExpr(NodePath ctx, Identifier id, Folded<Expression, IEnumerable<PositionalNode>> eacc, ImmutableArray<Position> p)
      {
          // The identifier paired with the expression contributes nothing; only the expression's
          // nodes are kept.
          return eacc.Result;
      }

      /// <summary>
      /// Returns the nodes of an annotation followed by those of the remaining annotations.
      /// </summary>
      static IEnumerable<PositionalNode> GetAnnotations(NodePath ctx, Folded<Annotation, IEnumerable<PositionalNode>> aacc, Folded<FSharpList<Annotation>, IEnumerable<PositionalNode>> asacc)
      {
          // This folds the annotation list from head to tail. The current annotation's nodes come
          // first, so the sequence keeps the annotations in source order. For example, with
          // annotations a, b and c, the result is nodes(a), nodes(b), nodes(c).
          return SeqModule.Append(aacc.Result, asacc.Result);
      }
  }
}

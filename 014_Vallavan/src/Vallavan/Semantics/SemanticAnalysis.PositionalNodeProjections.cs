/*
 * Gathers PositionalNode sequences from a syntax tree: each method receives accumulators whose
 * Result already holds the nodes collected from a subtree and joins them with LINQ Concat. The
 * context path, names, ids, expressions and position arrays passed in are ignored. Because Concat
 * is deferred, nothing is copied here, and the joined sequences are enumerated only when the final
 * result is. The order of the Concat calls fixes the order of nodes in the output.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
namespace Vallavan.Semantics
{
  public partial class SemanticAnalysis
  {
    /// <summary>
    /// Output order is expression nodes, then child port nodes, then property nodes; epos adds no
    /// node of its own.
    /// </summary>
    static IEnumerable<PositionalNode> XmlPortNodeProjection(NodePath ctx, Identifier name, Folded<Expression, IEnumerable<PositionalNode>> eacc, Folded<XmlPortNode, IEnumerable<PositionalNode>> nacc, Folded<Property, IEnumerable<PositionalNode>> pacc, Position epos) => eacc.Result.Concat(nacc.Result).Concat(pacc.Result);

    static IEnumerable<PositionalNode> NamedProjection(NodePath ctx, Identifier name, Folded<Property, IEnumerable<PositionalNode>> pacc) => pacc.Result;

    static IEnumerable<PositionalNode> NamedExpressionProjection(NodePath ctx, Identifier name, Folded<Expression, IEnumerable<PositionalNode>> eacc, Folded<Property, IEnumerable<PositionalNode>> pacc, Position epos) => eacc.Result.Concat(pacc.Result);

    /// <summary>
    /// Returns a function that ignores the path and hands back the same given sequence instance for
    /// every call.
    /// </summary>
    static Func<NodePath, IEnumerable<PositionalNode>> Initial(IEnumerable<PositionalNode> initial) => ctx => initial;

    static IEnumerable<PositionalNode> EnumValueBinop(NodePath ctx, Folded<EnumValue, IEnumerable<PositionalNode>> ev1acc, Folded<EnumValue, IEnumerable<PositionalNode>> ev2acc) => ev1acc.Result.Concat(ev2acc.Result);

    /// <summary>
    /// Only property results pass through, while the id, name and position array p contribute
    /// nothing, so this declaration adds no node itself.
    /// </summary>
    static IEnumerable<PositionalNode> DotNetProjection(NodePath ctx, int id, Identifier name, Folded<Property, IEnumerable<PositionalNode>> pacc, ImmutableArray<Position> p) => pacc.Result;

    static IEnumerable<PositionalNode> DotNetAssemblyBinop(NodePath ctx, Folded<DotNetAssembly, IEnumerable<PositionalNode>> a1acc, Folded<DotNetAssembly, IEnumerable<PositionalNode>> a2acc) => a1acc.Result.Concat(a2acc.Result);

    static IEnumerable<PositionalNode> DotNetTypeProjection(NodePath ctx, Identifier name, Folded<Property, IEnumerable<PositionalNode>> pacc, Folded<DotNetTypeDeclaration, IEnumerable<PositionalNode>> tacc, ImmutableArray<Position> p) => pacc.Result.Concat(tacc.Result);

    static IEnumerable<PositionalNode> DotNetTypeBinop(NodePath ctx, Folded<DotNetTypeDeclaration, IEnumerable<PositionalNode>> t1acc, Folded<DotNetTypeDeclaration, IEnumerable<PositionalNode>> t2acc) => t1acc.Result.Concat(t2acc.Result);

    static IEnumerable<PositionalNode> PropertyProjection(NodePath ctx, Identifier name, Expression exp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<PositionalNode>> pacc, ImmutableArray<Position> p) => pacc.Result;

    /// <summary>
    /// Property nodes come before those from the code block tuple of variable declarations,
    /// procedure, event and positions.
    /// </summary>
    static IEnumerable<PositionalNode> AppStatementBlockProjection(NodePath ctx, Folded<Property, IEnumerable<PositionalNode>> pacc, Folded<Tuple<FSharpList<VariableDeclarations>, 
      ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, 
      IEnumerable<PositionalNode>> cbacc) => pacc.Result.Concat(cbacc.Result);

    /// <summary>
    /// Only the combined property-and-code-block accumulator is returned; the interface list and
    /// name add nothing.
    /// </summary>
    static IEnumerable<PositionalNode> ApplicationDeclarationProjection
      (NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces,
      Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration,
      EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> cbacc, ImmutableArray<Position> p) => cbacc.Result;

    static IEnumerable<PositionalNode> AppStatementBlockBinop(NodePath ctx, Folded<Property, IEnumerable<PositionalNode>> pacc, Folded<ProcedureDeclaration, IEnumerable<PositionalNode>> pdacc) => pacc.Result.Concat(pdacc.Result);

    /// <summary>
    /// The extends text and referenced names are dropped, and only the body accumulator's nodes
    /// remain.
    /// </summary>
    static IEnumerable<PositionalNode> InterfaceDecProjection(NodePath ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<PositionalNode>> ibacc, ImmutableArray<Position> p) => ibacc.Result;
  }
}

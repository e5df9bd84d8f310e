/*
 * Builds a default VisitFilter for folding a syntax tree into a sequence of context nodes.
 * Visitors for leaf values ignore all their arguments and return the caller's initial sequence.
 * Visitors that receive a Folded argument return that argument's Result unchanged, so whatever the
 * fold produced below a node is forwarded upward without being filtered or extended. Only the
 * FSharpFunc wrappers from FuncConvert make these C# lambdas usable as the curried F# functions
 * VisitFilter expects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics {
  /// <summary>
  /// A static class for constructing visit filters that pull context nodes from a syntax tree.
  /// </summary>
  public static partial class NodePathContextBuilder {

    /// <summary>
    /// Constructs a basic filter to pull context nodes from a tree.
    /// </summary>
    /// <param name="initial">The value returned by visitors that do not fold child nodes.</param>
    /// <typeparam name="r">The type of the collected context nodes.</typeparam>
    /// <returns>A visit filter that returns an enumeration of context nodes.</returns>
    public static VisitFilter<IEnumerable<r>> visitFilter<r>(IEnumerable<r> initial) {
      // This shared four-argument function (node path, property, identifier, positions) backs only
      // visitCondition, because that visitor gets no payload value; the other leaf visitors take a
      // fifth argument and so need their own lambdas. It returns the same initial reference on
      // every call, so every leaf hands back one shared sequence instance.
      var folder = FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, ImmutableArray<Position>, IEnumerable<r>>(
        (_, _, _, _) => initial
      );

      // Leaf visitors return initial, while pass-through visitors such as visitSubqueryPart,
      // visitOrderByExpression or visitTablePermission return y.Result. For example, if the folded
      // child of an order-by node produced a sequence S, the node's result is S itself.
      // visitObjectMember and visitViewExpressionPath are curried: the first call takes the node
      // data plus a single Position and ignores it. It returns a function that also ignores its
      // positions array and yields y.Result. visitLabel follows the same curried shape but yields
      // initial, because it receives no folded value.
      return new VisitFilter<IEnumerable<r>>(
        visitBoolean: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, bool, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        
        visitNumber: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, int, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        
        visitString: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, string, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        
        visitIdentifier: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Microsoft.FSharp.Collections.FSharpList<string>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        
        visitMatch: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        
        visitMember: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, ObjectReference, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _,  _) => initial
        ),
        visitField: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        visitCondition: folder,
        
        visitInvoke: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        
        visitSubqueryPart: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Folded<ViewExpression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, y, _) => y.Result
        ),
        
        visitObjectMember: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Folded<Expression, IEnumerable<r>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>(
          (_, _, _, y, _) => FuncConvert.FromFunc<ImmutableArray<Position>, IEnumerable<r>>(
            (_) => y.Result
          )
        ),
        visitObjectMemberEquals: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Folded<FSharpList<TableRelation>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, y, _) => y.Result
        ),
        
        visitLabel: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, string, FSharpOption<LabelAttributes>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>(
          (_, _, _, _, _) => FuncConvert.FromFunc<ImmutableArray<Position>, IEnumerable<r>>(
            (_) => initial
          )
        ),
        visitEmbeddedConstant: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, string, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        
        visitList: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, FSharpList<FSharpOption<Identifier>>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, _, _) => initial
        ),
        
        visitViewExpressionPath: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Folded<Expression, IEnumerable<r>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>(
          (_, _, _, y, _) => FuncConvert.FromFunc<ImmutableArray<Position>, IEnumerable<r>>(
            (_) => y.Result
          )
        ),
        visitOrderByExpression: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Folded<FSharpList<OrderByExpression>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, y, _) => y.Result
        ),
        visitConditionExpression: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Folded<FSharpList<Condition>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, y, _) => y.Result
        ),
        visitLabelExpression: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Folded<CalcFormula, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, y, _) => y.Result
        ),
        
        visitTablePermission: FuncConvert.FromFunc<SemanticAnalysis.NodePath, Property, Identifier, Folded<Permission, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>(
          (_, _, _, permacc, _) => permacc.Result
        )
      );
    }
  }
}

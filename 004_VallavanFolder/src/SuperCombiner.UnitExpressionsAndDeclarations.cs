/*
 * Stateless F# function objects that together supply the unit-returning cases of a fold over
 * Vallavan syntax trees. Each case takes the unit context first, then the node's own data, any
 * child results already folded into Folded values, and usually the node's source positions. Most
 * cases return null, which is how F# represents unit at runtime. The unary, variable-declaration,
 * parameter-evaluation and type-definition cases instead pass up the ResultValue of their one
 * folded child. The type and procedure declaration builders take their arguments in stages: a
 * first call captures them in a closure object, and a later call on that closure finishes the
 * case.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    /// <summary>
    /// Three-argument case over a string and its positions. Deriving from OptimizedClosures lets a
    /// caller pass the context, string and positions in one Invoke, with no partial closures built
    /// between arguments.
    /// </summary>
    [System.Serializable]
    internal sealed class StringPositionsAction : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, string, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal StringPositionsAction()
      {
      }

      /// <summary>
      /// Neither the string nor the positions are read, and the result is unit whatever they hold,
      /// including an empty string or an empty position array.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, string d, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      /// <summary>
      /// The class has no fields, so this single instance is shared by every caller and a fold that
      /// uses it allocates nothing for this case.
      /// </summary>
      internal static readonly StringPositionsAction Instance = new StringPositionsAction();
    }

    /// <summary>
    /// Two-argument case that receives only the context and a position array.
    /// </summary>
    [System.Serializable]
    internal sealed class PositionsAction : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PositionsAction()
      {
      }

      /// <summary>
      /// Returns unit for any position array, empty or not.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly PositionsAction Instance = new PositionsAction();
    }

    /// <summary>
    /// Case for an integer paired with positions. The integer is taken as it comes, with no range
    /// check, since nothing here reads it.
    /// </summary>
    [System.Serializable]
    internal sealed class CountPositionsAction : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, int, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal CountPositionsAction()
      {
      }

      /// <summary>
      /// Any integer value, negative or zero included, yields the same unit result.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, int n, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly CountPositionsAction Instance = new CountPositionsAction();
    }

    /// <summary>
    /// Unary-expression case: the operand reaches this call already folded, so the fold over the
    /// operand's subtree has finished before this method runs.
    /// </summary>
    [System.Serializable]
    internal sealed class UnaryExpressionFolder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.UnaryOperator, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal UnaryExpressionFolder()
      {
      }

      /// <summary>
      /// Result depends only on the operand. For a negation over a literal, the literal's folded
      /// unit becomes this node's result unchanged, and the operator and positions are never read.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.UnaryOperator op, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> eacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return eacc.ResultValue;
      }

      /// <summary>
      /// Shared singleton, as with the other field-free cases.
      /// </summary>
      internal static readonly UnaryExpressionFolder Instance = new UnaryExpressionFolder();
    }

    /// <summary>
    /// Binary-expression case. Both operands arrive already folded, left before operator before
    /// right in argument order, matching how the expression reads in the source.
    /// </summary>
    [System.Serializable]
    internal sealed class BinaryExpressionFolder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, Vallavan.Syntax.BinaryOperator, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal BinaryExpressionFolder()
      {
      }

      /// <summary>
      /// Both folded operands are dropped and unit is returned directly. Unlike the unary case, no
      /// child ResultValue is read.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> e1acc, Vallavan.Syntax.BinaryOperator op, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> e2acc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly BinaryExpressionFolder Instance = new BinaryExpressionFolder();
    }

    /// <summary>
    /// Conditional-expression case taking the folded condition, true branch and false branch, in
    /// that order, plus positions.
    /// </summary>
    [System.Serializable]
    internal sealed class ConditionalExpressionFolder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ConditionalExpressionFolder()
      {
      }

      /// <summary>
      /// All three folded branches are ignored, so the result is unit regardless of which branch a
      /// later evaluation would pick.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> condition, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> ifTrue, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> ifFalse, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly ConditionalExpressionFolder Instance = new ConditionalExpressionFolder();
    }

    /// <summary>
    /// Case for two folded expressions plus positions. Its signature and body match
    /// ExpressionPairAction, so either instance fits a slot of this shape.
    /// </summary>
    [System.Serializable]
    internal sealed class ExpressionPairFolder2 : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionPairFolder2()
      {
      }

      /// <summary>
      /// Both folded expressions are ignored, and unit is returned.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> e1acc, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> e2acc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly ExpressionPairFolder2 Instance = new ExpressionPairFolder2();
    }

    /// <summary>
    /// Same shape as ExpressionPairFolder2: two folded expressions and positions, returning unit.
    /// </summary>
    [System.Serializable]
    internal sealed class ExpressionPairAction : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionPairAction()
      {
      }

      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> e1acc, Folded<Vallavan.Syntax.Expression, Microsoft.FSharp.Core.Unit> e2acc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly ExpressionPairAction Instance = new ExpressionPairAction();
    }

    /// <summary>
    /// String-plus-positions case with the same signature as StringPositionsAction and
    /// IdentifierAction.
    /// </summary>
    [System.Serializable]
    internal sealed class NameAction : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, string, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal NameAction()
      {
      }

      /// <summary>
      /// The name string is not inspected, so null or empty names give the same unit result.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, string s, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly NameAction Instance = new NameAction();
    }

    /// <summary>
    /// Identifier case, taking the identifier's text as a string together with its positions.
    /// </summary>
    [System.Serializable]
    internal sealed class IdentifierAction : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, string, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal IdentifierAction()
      {
      }

      /// <summary>
      /// Returns unit without looking at the identifier text.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, string s, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly IdentifierAction Instance = new IdentifierAction();
    }

    /// <summary>
    /// Label case with the same string-and-positions shape as the name and identifier cases.
    /// </summary>
    [System.Serializable]
    internal sealed class LabelAction : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, string, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal LabelAction()
      {
      }

      /// <summary>
      /// The label text is ignored, and the result is unit.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, string s, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly LabelAction Instance = new LabelAction();
    }

    /// <summary>
    /// Positions-only case, identical in shape to PositionsAction.
    /// </summary>
    [System.Serializable]
    internal sealed class PositionsOnlyAction : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PositionsOnlyAction()
      {
      }

      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly PositionsOnlyAction Instance = new PositionsOnlyAction();
    }

    /// <summary>
    /// One-argument case taking only the context. A plain FSharpFunc is enough here, since a single
    /// argument needs no multi-argument optimized closure.
    /// </summary>
    [System.Serializable]
    internal sealed class EmptyAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyAction()
      {
      }

      /// <summary>
      /// Produces unit from the unit context. No node data is involved.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx)
      {
        return null;
      }

      internal static readonly EmptyAction Instance = new EmptyAction();
    }

    /// <summary>
    /// Folds two results, each over a tuple of a variable declaration and its scope. This case
    /// takes no positions argument.
    /// </summary>
    [System.Serializable]
    internal sealed class VariableDeclarationPairFolder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<System.Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, Microsoft.FSharp.Core.Unit>, Folded<System.Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal VariableDeclarationPairFolder()
      {
      }

      /// <summary>
      /// Both folded tuples are ignored, and unit is returned.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<System.Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, Microsoft.FSharp.Core.Unit> d1acc, Folded<System.Tuple<Vallavan.Syntax.VariableDeclaration, Vallavan.Syntax.VariableScope>, Microsoft.FSharp.Core.Unit> d2acc)
      {
        return null;
      }

      internal static readonly VariableDeclarationPairFolder Instance = new VariableDeclarationPairFolder();
    }

    /// <summary>
    /// Type-declaration case split into two stages. The first call takes annotations, identifier,
    /// folded type definition and scope, and yields a function still waiting for the positions.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeDeclarationBuilder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<FSharpList<Vallavan.Syntax.Annotation>, Microsoft.FSharp.Core.Unit>, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit>, Vallavan.Syntax.VariableScope, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeDeclarationBuilder()
      {
      }

      [System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<FSharpList<Vallavan.Syntax.Annotation>, Microsoft.FSharp.Core.Unit> annosacc, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit> tacc, Vallavan.Syntax.VariableScope scope)
      {
        // Captures this instance and all five arguments in a new closure. Nothing is computed
        // until the returned closure is invoked with the positions, so a caller must make that
        // second call to get the result.
        return new TypeDeclarationBuilderClosure(this, ctx, annosacc, id, tacc, scope);
      }

      /// <summary>
      /// Shared builder instance. Each call to Invoke still allocates a fresh closure holding that
      /// call's arguments.
      /// </summary>
      internal static readonly TypeDeclarationBuilder Instance = new TypeDeclarationBuilder();
    }

    /// <summary>
    /// Holds the arguments from the builder's first-stage call until the positions arrive.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeDeclarationBuilderClosure : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      /// <summary>
      /// Hidden from debugger views. It refers back to the builder that made this closure.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public SuperCombiner.TypeDeclarationBuilder Owner;
      /// <summary>
      /// Captured arguments, each written once by the constructor below. Invoke does not change
      /// them.
      /// </summary>
      public Microsoft.FSharp.Core.Unit ctx;
      public Folded<FSharpList<Vallavan.Syntax.Annotation>, Microsoft.FSharp.Core.Unit> annosacc;
      public Vallavan.Syntax.Identifier id;
      public Folded<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit> tacc;
      public Vallavan.Syntax.VariableScope scope;

      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeDeclarationBuilderClosure(SuperCombiner.TypeDeclarationBuilder a, Microsoft.FSharp.Core.Unit ctx, Folded<FSharpList<Vallavan.Syntax.Annotation>, Microsoft.FSharp.Core.Unit> annosacc, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit> tacc, Vallavan.Syntax.VariableScope scope)
      {
        // Copies every argument into its field, so the closure keeps them alive for as long as it
        // is reachable.
        this.Owner = a;
        this.ctx = ctx;
        this.annosacc = annosacc;
        this.id = id;
        this.tacc = tacc;
        this.scope = scope;
      }

      /// <summary>
      /// Second stage of the type-declaration case. The captured annotations, identifier, type
      /// definition and scope are not read, and unit is returned for any positions.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }
    }

    /// <summary>
    /// Variable-declaration case with an optional access modifier. That option may be None, which
    /// F# represents as null, and the declaration arrives already folded.
    /// </summary>
    [System.Serializable]
    internal sealed class VariableDeclarationFolder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<Vallavan.Syntax.VariableAccessModifier>, Folded<Vallavan.Syntax.VariableDeclaration, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal VariableDeclarationFolder()
      {
      }

      /// <summary>
      /// The access modifier and positions never affect the result. With or without a modifier,
      /// this node yields the folded declaration's ResultValue.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, FSharpOption<Vallavan.Syntax.VariableAccessModifier> vam, Folded<Vallavan.Syntax.VariableDeclaration, Microsoft.FSharp.Core.Unit> vacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return vacc.ResultValue;
      }

      internal static readonly VariableDeclarationFolder Instance = new VariableDeclarationFolder();
    }

    /// <summary>
    /// List step for variable declarations, combining a folded head entry with the folded rest of
    /// the list.
    /// </summary>
    [System.Serializable]
    internal sealed class VariableDeclarationsListFolder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.VariableDeclarations, Microsoft.FSharp.Core.Unit>, Folded<FSharpList<Vallavan.Syntax.VariableDeclarations>, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal VariableDeclarationsListFolder()
      {
      }

      /// <summary>
      /// Both the head and tail results are ignored, so a list of any length folds to unit.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.VariableDeclarations, Microsoft.FSharp.Core.Unit> vdsacc, Folded<FSharpList<Vallavan.Syntax.VariableDeclarations>, Microsoft.FSharp.Core.Unit> vdssacc)
      {
        return null;
      }

      internal static readonly VariableDeclarationsListFolder Instance = new VariableDeclarationsListFolder();
    }

    /// <summary>
    /// Context-only case, identical in shape and body to EmptyAction and FinishAction.
    /// </summary>
    [System.Serializable]
    internal sealed class ResetAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ResetAction()
      {
      }

      /// <summary>
      /// Returns unit without any work.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx)
      {
        return null;
      }

      internal static readonly ResetAction Instance = new ResetAction();
    }

    /// <summary>
    /// Combines two folded parameter declarations plus positions.
    /// </summary>
    [System.Serializable]
    internal sealed class ParameterPairFolder2 : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.Unit>, Folded<Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ParameterPairFolder2()
      {
      }

      /// <summary>
      /// Both folded parameters are ignored, and unit is returned.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.Unit> d1acc, Folded<Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.Unit> d2acc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly ParameterPairFolder2 Instance = new ParameterPairFolder2();
    }

    /// <summary>
    /// Parameter case carrying its evaluation kind, identifier, folded type and positions.
    /// </summary>
    [System.Serializable]
    internal sealed class ParameterEvaluationFolder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Vallavan.Syntax.ParameterEvaluation, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ParameterEvaluationFolder()
      {
      }

      /// <summary>
      /// Only the folded type counts here. The parameter's result is that type's ResultValue,
      /// whatever its evaluation kind or name.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.ParameterEvaluation pe, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit> tacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return tacc.ResultValue;
      }

      internal static readonly ParameterEvaluationFolder Instance = new ParameterEvaluationFolder();
    }

    /// <summary>
    /// Statement case with an optional block of folded variable declarations before a folded
    /// statement.
    /// </summary>
    [System.Serializable]
    internal sealed class StatementFolder2 : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<Folded<Vallavan.Syntax.VariableDeclarations, Microsoft.FSharp.Core.Unit>>, Folded<Vallavan.Syntax.Statement, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal StatementFolder2()
      {
      }

      /// <summary>
      /// Unit is returned whether or not the declaration option is present, and the folded
      /// statement is not read.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, FSharpOption<Folded<Vallavan.Syntax.VariableDeclarations, Microsoft.FSharp.Core.Unit>> vacc, Folded<Vallavan.Syntax.Statement, Microsoft.FSharp.Core.Unit> sacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }

      internal static readonly StatementFolder2 Instance = new StatementFolder2();
    }

    /// <summary>
    /// Type-definition case with an optional identifier, taking no positions argument.
    /// </summary>
    [System.Serializable]
    internal sealed class TypeDefinitionFolder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpOption<Vallavan.Syntax.Identifier>, Folded<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal TypeDefinitionFolder()
      {
      }

      /// <summary>
      /// Passes the folded definition's ResultValue straight up, with or without the identifier.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, FSharpOption<Vallavan.Syntax.Identifier> idOpt, Folded<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit> tdacc)
      {
        return tdacc.ResultValue;
      }

      internal static readonly TypeDefinitionFolder Instance = new TypeDefinitionFolder();
    }

    /// <summary>
    /// Procedure-declaration case split into two stages. The first call takes annotations,
    /// procedure scope, identifier and folded parameters, and returns a function of the folded
    /// optional return type and positions.
    /// </summary>
    [System.Serializable]
    internal sealed class ProcedureDeclarationBuilder : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<FSharpList<Vallavan.Syntax.Annotation>, Microsoft.FSharp.Core.Unit>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.Unit>, FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, Microsoft.FSharp.Core.Unit>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>>>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ProcedureDeclarationBuilder()
      {
      }

      [System.Diagnostics.DebuggerNonUserCode]
      public override FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, Microsoft.FSharp.Core.Unit>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<FSharpList<Vallavan.Syntax.Annotation>, Microsoft.FSharp.Core.Unit> annoacc, Vallavan.Syntax.ProcedureScope ps, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.Unit> pdacc)
      {
        // Captures this builder and the five first-stage arguments. The result comes only when the
        // returned closure is invoked with the return type and positions.
        return new ProcedureDeclarationBuilderClosure(this, ctx, annoacc, ps, id, pdacc);
      }

      internal static readonly ProcedureDeclarationBuilder Instance = new ProcedureDeclarationBuilder();
    }

    /// <summary>
    /// Holds the first-stage procedure arguments. Deriving from OptimizedClosures lets the two
    /// remaining arguments be passed in one call.
    /// </summary>
    [System.Serializable]
    internal sealed class ProcedureDeclarationBuilderClosure : OptimizedClosures.FSharpFunc<Folded<FSharpOption<Vallavan.Syntax.ReturnType>, Microsoft.FSharp.Core.Unit>, ImmutableArray<Vallavan.Syntax.Position>, Microsoft.FSharp.Core.Unit>
    {
      /// <summary>
      /// Hidden from debugger views. It refers back to the builder that created this closure.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public SuperCombiner.ProcedureDeclarationBuilder Owner;
      /// <summary>
      /// Captured arguments, each set only by the constructor below.
      /// </summary>
      public Microsoft.FSharp.Core.Unit ctx;
      public Folded<FSharpList<Vallavan.Syntax.Annotation>, Microsoft.FSharp.Core.Unit> annoacc;
      public Vallavan.Syntax.ProcedureScope ps;
      public Vallavan.Syntax.Identifier id;
      public Folded<Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.Unit> pdacc;

      [System.Diagnostics.DebuggerNonUserCode]
      internal ProcedureDeclarationBuilderClosure(SuperCombiner.ProcedureDeclarationBuilder a, Microsoft.FSharp.Core.Unit ctx, Folded<FSharpList<Vallavan.Syntax.Annotation>, Microsoft.FSharp.Core.Unit> annoacc, Vallavan.Syntax.ProcedureScope ps, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.Unit> pdacc)
      {
        // Stores each argument as received, so the closure keeps references to them until it is
        // discarded.
        this.Owner = a;
        this.ctx = ctx;
        this.annoacc = annoacc;
        this.ps = ps;
        this.id = id;
        this.pdacc = pdacc;
      }

      /// <summary>
      /// Second stage of the procedure case. The return type, positions and all captured fields are
      /// ignored, and unit is returned.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Folded<FSharpOption<Vallavan.Syntax.ReturnType>, Microsoft.FSharp.Core.Unit> rtoacc, ImmutableArray<Vallavan.Syntax.Position> p)
      {
        return null;
      }
    }

    /// <summary>
    /// Another context-only case returning unit, with the same body as EmptyAction and ResetAction.
    /// </summary>
    [System.Serializable]
    internal sealed class FinishAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal FinishAction()
      {
      }

      /// <summary>
      /// Returns unit directly.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx)
      {
        return null;
      }

      internal static readonly FinishAction Instance = new FinishAction();
    }

    /// <summary>
    /// Combines two folded procedure declarations. This case takes no positions argument.
    /// </summary>
    [System.Serializable]
    internal sealed class ProcedureDeclarationPairFolder2 : OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.ProcedureDeclaration, Microsoft.FSharp.Core.Unit>, Folded<Vallavan.Syntax.ProcedureDeclaration, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ProcedureDeclarationPairFolder2()
      {
      }

      /// <summary>
      /// Both folded procedures are ignored, so a sequence of procedure declarations folds to unit.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.ProcedureDeclaration, Microsoft.FSharp.Core.Unit> pd1acc, Folded<Vallavan.Syntax.ProcedureDeclaration, Microsoft.FSharp.Core.Unit> pd2acc)
      {
        return null;
      }

      internal static readonly ProcedureDeclarationPairFolder2 Instance = new ProcedureDeclarationPairFolder2();
    }
  }
}

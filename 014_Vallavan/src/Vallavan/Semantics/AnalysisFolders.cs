/*
 * Supplies the callback closures for a fold over the syntax tree that gathers positional nodes as
 * lazy sequences. Branch callbacks join the sequences already folded from their children with
 * SeqModule.Append, keeping the children in argument order. Leaf callbacks return a sequence
 * captured at construction. No callback uses the node path or position arguments in its result;
 * they are there only to match the callback signatures. Stateless callbacks are shared through
 * static Instance fields, while the variable and procedure folders return partially applied
 * closures that hold the earlier arguments until the rest arrive.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using Nodes = System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>;
using Positions = System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>;

namespace Vallavan.Semantics;

internal static partial class AnalysisFolders
{
  /// <summary>
  /// Combines two folded subexpressions by putting the left result before the right one. For
  /// example, a left result [a] and a right result [b, c] give [a, b, c]. Append is lazy, so the
  /// children's sequences are enumerated only when the combined sequence is.
  /// </summary>
  internal sealed class AppendExpressions
    : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, Nodes>, Folded<Expression, Nodes>, Positions, Nodes>
  {
    /// <summary>
    /// A single shared instance is enough because the class holds no fields.
    /// </summary>
    internal static readonly AppendExpressions Instance = new AppendExpressions();

    internal AppendExpressions()
    {
    }

    public override Nodes Invoke(NodePath ctx, Folded<Expression, Nodes> e1acc, Folded<Expression, Nodes> e2acc, Positions p)
    {
      return SeqModule.Append(e1acc.Result, e2acc.Result);
    }
  }

  /// <summary>
  /// Leaf callback for a node that carries a string. It ignores the string and position and returns
  /// the seed unchanged. SecondStringCase and ThirdStringCase have the same body.
  /// </summary>
  internal sealed class FirstStringCase : OptimizedClosures.FSharpFunc<NodePath, string, Positions, Nodes>
  {
    /// <summary>
    /// The seed returned by every call. All leaves folded through this instance share the same
    /// sequence object.
    /// </summary>
    public Nodes initial;

    internal FirstStringCase(Nodes initial)
    {
      this.initial = initial;
    }

    public override Nodes Invoke(NodePath ctx, string s, Positions p)
    {
      return initial;
    }
  }

  internal sealed class SecondStringCase : OptimizedClosures.FSharpFunc<NodePath, string, Positions, Nodes>
  {
    public Nodes initial;

    internal SecondStringCase(Nodes initial)
    {
      this.initial = initial;
    }

    public override Nodes Invoke(NodePath ctx, string s, Positions p)
    {
      return initial;
    }
  }

  internal sealed class ThirdStringCase : OptimizedClosures.FSharpFunc<NodePath, string, Positions, Nodes>
  {
    public Nodes initial;

    internal ThirdStringCase(Nodes initial)
    {
      this.initial = initial;
    }

    public override Nodes Invoke(NodePath ctx, string s, Positions p)
    {
      return initial;
    }
  }

  /// <summary>
  /// Leaf callback for a case that carries only a position. It returns the seed.
  /// </summary>
  internal sealed class PositionCase : OptimizedClosures.FSharpFunc<NodePath, Positions, Nodes>
  {
    public Nodes initial;

    internal PositionCase(Nodes initial)
    {
      this.initial = initial;
    }

    public override Nodes Invoke(NodePath ctx, Positions p)
    {
      return initial;
    }
  }

  /// <summary>
  /// Leaf callback that takes only the node path and returns the seed. DeclarationContextCase and
  /// ProcedureContextCase have the same body.
  /// </summary>
  internal sealed class ContextCase : FSharpFunc<NodePath, Nodes>
  {
    public Nodes initial;

    internal ContextCase(Nodes initial)
    {
      this.initial = initial;
    }

    public override Nodes Invoke(NodePath ctx)
    {
      return initial;
    }
  }

  /// <summary>
  /// Concatenates the results folded from two (declaration, scope) pairs, first pair first. Unlike
  /// AppendExpressions, it takes no position argument.
  /// </summary>
  internal sealed class AppendVariableScopes
    : OptimizedClosures.FSharpFunc<NodePath, Folded<System.Tuple<VariableDeclaration, VariableScope>, Nodes>, Folded<System.Tuple<VariableDeclaration, VariableScope>, Nodes>, Nodes>
  {
    internal static readonly AppendVariableScopes Instance = new AppendVariableScopes();

    internal AppendVariableScopes()
    {
    }

    public override Nodes Invoke(NodePath ctx, Folded<System.Tuple<VariableDeclaration, VariableScope>, Nodes> d1acc, Folded<System.Tuple<VariableDeclaration, VariableScope>, Nodes> d2acc)
    {
      return SeqModule.Append(d1acc.Result, d2acc.Result);
    }
  }

  /// <summary>
  /// Curried callback for a variable declaration. It captures its five arguments in a
  /// VariableAtPosition, which produces the result once the position is supplied.
  /// </summary>
  internal sealed class VariableFolder
    : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, Nodes>, Identifier, Folded<TypeDefinition, Nodes>, VariableScope, FSharpFunc<Positions, Nodes>>
  {
    internal static readonly VariableFolder Instance = new VariableFolder();

    internal VariableFolder()
    {
    }

    public override FSharpFunc<Positions, Nodes> Invoke(NodePath ctx, Folded<FSharpList<Annotation>, Nodes> annosacc, Identifier id, Folded<TypeDefinition, Nodes> tacc, VariableScope scope)
    {
      return new VariableAtPosition(this, ctx, annosacc, id, tacc, scope);
    }
  }

  internal sealed class VariableAtPosition : FSharpFunc<Positions, Nodes>
  {
    /// <summary>
    /// The identifier and scope below are stored with the other arguments, but only the annotation
    /// and type results feed Invoke.
    /// </summary>
    public VariableFolder owner;
    public NodePath ctx;
    public Folded<FSharpList<Annotation>, Nodes> annosacc;
    public Identifier id;
    public Folded<TypeDefinition, Nodes> tacc;
    public VariableScope scope;

    internal VariableAtPosition(VariableFolder owner, NodePath ctx, Folded<FSharpList<Annotation>, Nodes> annosacc, Identifier id, Folded<TypeDefinition, Nodes> tacc, VariableScope scope)
    {
      this.owner = owner;
      this.ctx = ctx;
      this.annosacc = annosacc;
      this.id = id;
      this.tacc = tacc;
      this.scope = scope;
    }

    /// <summary>
    /// Annotation nodes come before the type's nodes. For example, annotations [a1] and type [t]
    /// give [a1, t].
    /// </summary>
    public override Nodes Invoke(Positions p)
    {
      return SeqModule.Append(annosacc.Result, tacc.Result);
    }
  }

  internal sealed class ModifiedVariable
    : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, Nodes>, Positions, Nodes>
  {
    internal static readonly ModifiedVariable Instance = new ModifiedVariable();

    internal ModifiedVariable()
    {
    }

    /// <summary>
    /// The result is the inner declaration's nodes whether or not an access modifier is present.
    /// </summary>
    public override Nodes Invoke(NodePath ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, Nodes> vacc, Positions p)
    {
      return vacc.Result;
    }
  }

  /// <summary>
  /// Places the folded nodes of one declarations group ahead of the folded nodes of the remaining
  /// list. Applied down the list, this keeps the groups in list order.
  /// </summary>
  internal sealed class AppendVariableDeclarations
    : OptimizedClosures.FSharpFunc<NodePath, Folded<VariableDeclarations, Nodes>, Folded<FSharpList<VariableDeclarations>, Nodes>, Nodes>
  {
    internal static readonly AppendVariableDeclarations Instance = new AppendVariableDeclarations();

    internal AppendVariableDeclarations()
    {
    }

    public override Nodes Invoke(NodePath ctx, Folded<VariableDeclarations, Nodes> vdsacc, Folded<FSharpList<VariableDeclarations>, Nodes> vdssacc)
    {
      return SeqModule.Append(vdsacc.Result, vdssacc.Result);
    }
  }

  internal sealed class DeclarationContextCase : FSharpFunc<NodePath, Nodes>
  {
    public Nodes initial;

    internal DeclarationContextCase(Nodes initial)
    {
      this.initial = initial;
    }

    public override Nodes Invoke(NodePath ctx)
    {
      return initial;
    }
  }

  internal sealed class AppendParameters
    : OptimizedClosures.FSharpFunc<NodePath, Folded<ParameterDeclaration, Nodes>, Folded<ParameterDeclaration, Nodes>, Positions, Nodes>
  {
    internal static readonly AppendParameters Instance = new AppendParameters();

    internal AppendParameters()
    {
    }

    public override Nodes Invoke(NodePath ctx, Folded<ParameterDeclaration, Nodes> d1acc, Folded<ParameterDeclaration, Nodes> d2acc, Positions p)
    {
      return SeqModule.Append(d1acc.Result, d2acc.Result);
    }
  }

  /// <summary>
  /// Only the parameter's type contributes to the result. The evaluation mode and name are ignored.
  /// </summary>
  internal sealed class ParameterType
    : OptimizedClosures.FSharpFunc<NodePath, ParameterEvaluation, Identifier, Folded<TypeDefinition, Nodes>, Positions, Nodes>
  {
    internal static readonly ParameterType Instance = new ParameterType();

    internal ParameterType()
    {
    }

    public override Nodes Invoke(NodePath ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, Nodes> tacc, Positions p)
    {
      return tacc.Result;
    }
  }

  internal sealed class BlockWithDeclarations
    : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Folded<VariableDeclarations, Nodes>>, Folded<Statement, Nodes>, Positions, Nodes>
  {
    /// <summary>
    /// The seed is placed first in every result, ahead of any declaration and body nodes.
    /// </summary>
    public Nodes initial;

    internal BlockWithDeclarations(Nodes initial)
    {
      this.initial = initial;
    }

    public override Nodes Invoke(NodePath ctx, FSharpOption<Folded<VariableDeclarations, Nodes>> vacc, Folded<Statement, Nodes> sacc, Positions p)
    {
      // F# represents None as null for option types, so a null vacc means the block has no
      // declarations and only the seed is kept. For example, with an empty seed, no declarations
      // and a body yielding [s], the result is [s].
      var declarations = vacc is null ? initial : SeqModule.Append(initial, vacc.Value.Result);
      // Body nodes always follow the seed and any declaration nodes.
      return SeqModule.Append(declarations, sacc.Result);
    }
  }

  internal sealed class OptionalIdentifierType
    : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Identifier>, Folded<TypeDefinition, Nodes>, Nodes>
  {
    internal static readonly OptionalIdentifierType Instance = new OptionalIdentifierType();

    internal OptionalIdentifierType()
    {
    }

    /// <summary>
    /// The optional identifier has no effect on the result. Only the type's folded nodes are
    /// returned.
    /// </summary>
    public override Nodes Invoke(NodePath ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, Nodes> tdacc)
    {
      return tdacc.Result;
    }
  }

  /// <summary>
  /// First stage of the procedure callback. It captures the annotations, scope, name and
  /// parameters, then returns a ProcedureWithReturnType that takes the folded return type and the
  /// position together.
  /// </summary>
  internal sealed class ProcedureFolder
    : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, Nodes>, ProcedureScope, Identifier, Folded<ParameterDeclaration, Nodes>, FSharpFunc<Folded<FSharpOption<ReturnType>, Nodes>, FSharpFunc<Positions, Nodes>>>
  {
    internal static readonly ProcedureFolder Instance = new ProcedureFolder();

    internal ProcedureFolder()
    {
    }

    public override FSharpFunc<Folded<FSharpOption<ReturnType>, Nodes>, FSharpFunc<Positions, Nodes>> Invoke(NodePath ctx, Folded<FSharpList<Annotation>, Nodes> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Nodes> pdacc)
    {
      return new ProcedureWithReturnType(this, ctx, annoacc, ps, id, pdacc);
    }
  }

  internal sealed class ProcedureWithReturnType
    : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, Nodes>, Positions, Nodes>
  {
    public ProcedureFolder owner;
    public NodePath ctx;
    public Folded<FSharpList<Annotation>, Nodes> annoacc;
    public ProcedureScope ps;
    public Identifier id;
    public Folded<ParameterDeclaration, Nodes> pdacc;

    internal ProcedureWithReturnType(ProcedureFolder owner, NodePath ctx, Folded<FSharpList<Annotation>, Nodes> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Nodes> pdacc)
    {
      this.owner = owner;
      this.ctx = ctx;
      this.annoacc = annoacc;
      this.ps = ps;
      this.id = id;
      this.pdacc = pdacc;
    }

    public override Nodes Invoke(Folded<FSharpOption<ReturnType>, Nodes> rtoacc, Positions p)
    {
      // Nodes come in the order annotations, then parameters, then return type. For example, [a],
      // [p1, p2] and a return type folding to [r] give [a, p1, p2, r].
      return SeqModule.Append(SeqModule.Append(annoacc.Result, pdacc.Result), rtoacc.Result);
    }
  }

  internal sealed class ProcedureContextCase : FSharpFunc<NodePath, Nodes>
  {
    public Nodes initial;

    internal ProcedureContextCase(Nodes initial)
    {
      this.initial = initial;
    }

    public override Nodes Invoke(NodePath ctx)
    {
      return initial;
    }
  }
}

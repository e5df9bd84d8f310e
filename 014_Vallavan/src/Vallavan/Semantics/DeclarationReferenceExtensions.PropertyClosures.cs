/*
 * Combines already-folded child results into one FSharpValueOption<NodePath> for each syntax node,
 * so a search over the tree ends with the first node path any child produced. Each closure
 * receives a node, its context path and the Folded accumulators of its children. It returns the
 * Result of the first child, in a fixed order, whose Tag is 1 (ValueSome), and otherwise falls
 * back to the last child's Result, which may itself be ValueNone. Closures with a single child
 * simply forward that child's Result. Three of them work in two steps: the first call captures its
 * arguments in a result closure, and a later call with the remaining arguments produces the
 * answer. Each closure type is reached through its static Instance.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions
{
  internal sealed partial class FirstExpressionPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Syntax.Position, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>>
  {
    /// <summary>
    /// Tells the debugger to treat this method as non-user code, so Just My Code stepping passes
    /// over it; it has no effect at run time.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc, global::Vallavan.Syntax.Position epos)
    {
      // Defers the work: the returned closure stores these five arguments, and only its later
      // Invoke with the positions array yields the path. Calling this method does not read
      // eacc.Result.
      return new global::Vallavan.Semantics.DeclarationReferenceExtensions.FirstExpressionResultClosure(this, ctx, node, k, eacc, epos);
    }

    /// <summary>
    /// One shared object serves every fold step, because the closure keeps no per-call state of its
    /// own.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.FirstExpressionPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.FirstExpressionPropertyClosure();
  }

  /// <summary>
  /// Second step of FirstExpressionPropertyClosure: it holds the arguments of the first call until
  /// the positions array arrives.
  /// </summary>
  [Serializable]
  internal sealed class FirstExpressionResultClosure : FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    /// <summary>
    /// Hidden from debugger variable windows. Holds the instance whose Invoke created this closure.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Semantics.DeclarationReferenceExtensions.FirstExpressionPropertyClosure Parent;

    /// <summary>
    /// Context path of the property being folded, captured from the first call.
    /// </summary>
    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

    public global::Vallavan.Syntax.Property node;

    public global::Vallavan.Syntax.Identifier k;

    /// <summary>
    /// Folded child expression; its Result is the only captured value that the second step returns.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc;

    /// <summary>
    /// Position captured from the first call; not used to pick the result.
    /// </summary>
    public global::Vallavan.Syntax.Position epos;

    /// <summary>
    /// Copies each argument into the matching field. No argument is checked for null, so a null
    /// eacc only fails later, when Invoke reads it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal FirstExpressionResultClosure(global::Vallavan.Semantics.DeclarationReferenceExtensions.FirstExpressionPropertyClosure parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc, global::Vallavan.Syntax.Position epos)
    {
      this.Parent = parent;
      this.ctx = ctx;
      this.node = node;
      this.k = k;
      this.eacc = eacc;
      this.epos = epos;
    }

    /// <summary>
    /// The positions p and the other captured fields play no part: the property's answer is
    /// whatever the expression's fold produced. For example, ValueSome(path) when the expression
    /// held the target, and ValueNone otherwise.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return this.eacc.Result;
    }
  }

  /// <summary>
  /// Behaves like FirstExpressionPropertyClosure: the first call captures the arguments, and the
  /// second call returns the expression's folded Result.
  /// </summary>
  [Serializable]
  internal sealed class SecondExpressionPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Syntax.Position, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>>
  {
    /// <summary>
    /// Takes no arguments; the shown code creates only the Instance below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SecondExpressionPropertyClosure()
    {
    }

    /// <summary>
    /// Returns a SecondExpressionResultClosure that holds these arguments; eacc.Result is not read
    /// until that closure is invoked with positions.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc, global::Vallavan.Syntax.Position epos)
    {
      return new global::Vallavan.Semantics.DeclarationReferenceExtensions.SecondExpressionResultClosure(this, ctx, node, k, eacc, epos);
    }

    /// <summary>
    /// Shared instance, reused at every fold step because the closure holds no state.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.SecondExpressionPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.SecondExpressionPropertyClosure();
  }

  /// <summary>
  /// Captured-argument holder for SecondExpressionPropertyClosure, matching
  /// FirstExpressionResultClosure field for field.
  /// </summary>
  [Serializable]
  internal sealed class SecondExpressionResultClosure : FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    /// <summary>
    /// Hidden from debugger variable windows; refers back to the closure that built this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Semantics.DeclarationReferenceExtensions.SecondExpressionPropertyClosure Parent;

    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

    public global::Vallavan.Syntax.Property node;

    public global::Vallavan.Syntax.Identifier k;

    /// <summary>
    /// Folded expression whose Result becomes the answer of the second step.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc;

    public global::Vallavan.Syntax.Position epos;

    /// <summary>
    /// Stores each argument as given, with no null checks.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SecondExpressionResultClosure(global::Vallavan.Semantics.DeclarationReferenceExtensions.SecondExpressionPropertyClosure parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> eacc, global::Vallavan.Syntax.Position epos)
    {
      this.Parent = parent;
      this.ctx = ctx;
      this.node = node;
      this.k = k;
      this.eacc = eacc;
      this.epos = epos;
    }

    /// <summary>
    /// Returns eacc.Result unchanged; the positions argument and the other captured fields do not
    /// affect it.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return this.eacc.Result;
    }
  }

  /// <summary>
  /// Single-step closure for a property holding a list of table relations. All five arguments
  /// arrive in one Invoke, and the answer is the folded list's Result.
  /// </summary>
  [Serializable]
  internal sealed class TableRelationsPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.TableRelation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    /// <summary>
    /// Parameterless; reached through Instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal TableRelationsPropertyClosure()
    {
    }

    /// <summary>
    /// ctx, node, k and p are not consulted. If no relation in the list yielded a path, the result
    /// is ValueNone.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.TableRelation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> trsacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return trsacc.Result;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.TableRelationsPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.TableRelationsPropertyClosure();
  }

  /// <summary>
  /// Single-step closure for a property whose value is a view expression; it forwards the view
  /// expression's folded Result.
  /// </summary>
  [Serializable]
  internal sealed class ViewExpressionPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewExpression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ViewExpressionPropertyClosure()
    {
    }

    /// <summary>
    /// Only veacc affects the result; the context, node, identifier s and positions p are passed
    /// through untouched.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier s, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ViewExpression, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> veacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return veacc.Result;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.ViewExpressionPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.ViewExpressionPropertyClosure();
  }

  /// <summary>
  /// Single-step closure for a property holding a list of order-by expressions; the list's folded
  /// Result is the answer.
  /// </summary>
  [Serializable]
  internal sealed class OrderByPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.OrderByExpression>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal OrderByPropertyClosure()
    {
    }

    /// <summary>
    /// Returns obesacc.Result as is. An empty or unmatched list gives whatever the fold produced
    /// for it, with no extra handling here.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier s, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.OrderByExpression>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> obesacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return obesacc.Result;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.OrderByPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.OrderByPropertyClosure();
  }

  /// <summary>
  /// Single-step closure for a property holding a list of conditions; it forwards the conditions'
  /// folded Result.
  /// </summary>
  [Serializable]
  internal sealed class ConditionsPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Condition>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ConditionsPropertyClosure()
    {
    }

    /// <summary>
    /// leacc alone decides the result; ctx, node, s and p are ignored.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier s, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Condition>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> leacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return leacc.Result;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.ConditionsPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.ConditionsPropertyClosure();
  }

  /// <summary>
  /// Single-step closure for a property whose value is a CalcFormula; its folded Result is returned
  /// unchanged.
  /// </summary>
  [Serializable]
  internal sealed class CalcFormulaPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.CalcFormula, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal CalcFormulaPropertyClosure()
    {
    }

    /// <summary>
    /// Only cfacc matters. For example, a formula fold that found ValueSome(path) passes that path
    /// straight up.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.CalcFormula, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> cfacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return cfacc.Result;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.CalcFormulaPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.CalcFormulaPropertyClosure();
  }

  /// <summary>
  /// Single-step closure for a property listing identifiers; the folded list's Result is the
  /// answer.
  /// </summary>
  [Serializable]
  internal sealed class FieldListPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Identifier>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal FieldListPropertyClosure()
    {
    }

    /// <summary>
    /// Returns fieldsacc.Result; the property's own identifier s and positions p do not affect it.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier s, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Identifier>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> fieldsacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return fieldsacc.Result;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.FieldListPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.FieldListPropertyClosure();
  }

  /// <summary>
  /// Single-step closure for a property whose value is one identifier; the folded identifier's
  /// Result is returned.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierPropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal IdentifierPropertyClosure()
    {
    }

    /// <summary>
    /// idacc alone decides the result; the other four arguments are not read.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier s, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> idacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return idacc.Result;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.IdentifierPropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.IdentifierPropertyClosure();
  }

  /// <summary>
  /// First step for a procedure. The first call takes five arguments: context, node, folded
  /// annotations, name and folded parameter. The return type, the body and the positions come later
  /// in one three-argument call on the returned closure.
  /// </summary>
  [Serializable]
  internal sealed class ProcedureClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Annotation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpFunc<global::Vallavan.Folder.Folded<FSharpOption<global::Vallavan.Syntax.ReturnType>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, ImmutableArray<global::Vallavan.Syntax.Position>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>>>>
  {
    /// <summary>
    /// Parameterless; reached through Instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProcedureClosure()
    {
    }

    /// <summary>
    /// Returns a ProcedureResultClosure holding these arguments. None of the folded Results is read
    /// until that closure is invoked.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override FSharpFunc<global::Vallavan.Folder.Folded<FSharpOption<global::Vallavan.Syntax.ReturnType>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, ImmutableArray<global::Vallavan.Syntax.Position>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpFunc<ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Annotation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> annosacc, global::Vallavan.Syntax.Identifier n, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> paramacc)
    {
      return new global::Vallavan.Semantics.DeclarationReferenceExtensions.ProcedureResultClosure(this, ctx, node, annosacc, n, paramacc);
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.ProcedureClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.ProcedureClosure();
  }

  /// <summary>
  /// Second step that decides a procedure's answer by precedence: annotations first, then the
  /// parameter, then the body tuple of optional variable declarations, statement and positions.
  /// </summary>
  [Serializable]
  internal sealed class ProcedureResultClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Folder.Folded<FSharpOption<global::Vallavan.Syntax.ReturnType>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::System.Tuple<FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, ImmutableArray<global::Vallavan.Syntax.Position>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    /// <summary>
    /// Hidden from debugger variable windows; refers to the ProcedureClosure that built this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Vallavan.Semantics.DeclarationReferenceExtensions.ProcedureClosure Parent;

    public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

    public global::Vallavan.Syntax.Property node;

    /// <summary>
    /// Folded annotation list; its Result wins over every other child whenever it holds a path.
    /// </summary>
    public global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Annotation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> annosacc;

    /// <summary>
    /// Procedure name captured from the first call; not consulted for the result.
    /// </summary>
    public global::Vallavan.Syntax.Identifier n;

    /// <summary>
    /// Folded parameter; consulted only when the annotations give ValueNone.
    /// </summary>
    public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> paramacc;

    /// <summary>
    /// Stores each argument as given; nothing is validated here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProcedureResultClosure(global::Vallavan.Semantics.DeclarationReferenceExtensions.ProcedureClosure parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Annotation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> annosacc, global::Vallavan.Syntax.Identifier n, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> paramacc)
    {
      this.Parent = parent;
      this.ctx = ctx;
      this.node = node;
      this.annosacc = annosacc;
      this.n = n;
      this.paramacc = paramacc;
    }

    /// <summary>
    /// The outcome depends only on annosacc, paramacc and pbacc. For example, annotations
    /// ValueNone, parameter ValueSome(P) and body ValueSome(Q) give ValueSome(P). If all three are
    /// ValueNone, the result is ValueNone.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Folder.Folded<FSharpOption<global::Vallavan.Syntax.ReturnType>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> retOpt, global::Vallavan.Folder.Folded<global::System.Tuple<FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, ImmutableArray<global::Vallavan.Syntax.Position>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pbacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // Both Results are read before any test, so the parameter's Result is evaluated even when
      // the annotations already found a path.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> a = this.annosacc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> b = this.paramacc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> directAnnoRet;
      // In FSharpValueOption, Tag 1 is ValueSome and 0 is ValueNone; a path found in the
      // annotations is kept.
      if (a.Tag == 1)
      {
        directAnnoRet = a;
      }
      else
      {
        // The annotations found nothing, so the parameter's result stands, whether it holds a path
        // or not.
        directAnnoRet = b;
      }
      // The body's Result is read unconditionally, before the test below.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> andArg = pbacc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> andLhs2;
      // A path from the annotations or the parameter beats anything the body found.
      if (directAnnoRet.Tag == 1)
      {
        andLhs2 = directAnnoRet;
      }
      else
      {
        // Reached only when both earlier children gave ValueNone. The body decides, and ValueNone
        // here means no path anywhere in the procedure.
        andLhs2 = andArg;
      }
      return andLhs2;
    }
  }

  /// <summary>
  /// Folds a single property into its parent; the result is the property's own folded Result.
  /// </summary>
  [Serializable]
  internal sealed class PropertyClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, ImmutableArray<global::Vallavan.Syntax.Position>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal PropertyClosure()
    {
    }

    /// <summary>
    /// ctx and p are not consulted; pacc.Result is returned as is.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> pacc, ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      return pacc.Result;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.PropertyClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.PropertyClosure();
  }

  /// <summary>
  /// Combines one folded table relation with a folded list of relations; the single relation is
  /// checked first.
  /// </summary>
  [Serializable]
  internal sealed class TableRelationClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TableRelation, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.TableRelation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal TableRelationClosure()
    {
    }

    /// <summary>
    /// For example, tracc ValueNone and trsacc ValueSome(P) give ValueSome(P). tracc ValueSome(A)
    /// gives ValueSome(A) whatever trsacc holds.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TableRelation, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> tracc, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.TableRelation>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> trsacc)
    {
      // Both Results are read before the test, so the list's Result is evaluated even when the
      // single relation wins.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> andLhs = tracc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> andArg = trsacc.Result;
      // Tag 1 marks ValueSome: the single relation found a path, so it takes precedence.
      if (andLhs.Tag == 1)
      {
        return andLhs;
      }
      // Fallback to the list's result, which may itself be ValueNone.
      return andArg;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.TableRelationClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.TableRelationClosure();
  }

  /// <summary>
  /// Three-child conditional relation. The precedence runs from the first condition list, to the
  /// qualified name, to the second condition list.
  /// </summary>
  [Serializable]
  internal sealed class ConditionalTableRelationClosure : OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Condition>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QualifiedName, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Condition>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ConditionalTableRelationClosure()
    {
    }

    /// <summary>
    /// For example, cacc ValueNone, tablefieldacc ValueNone and facc ValueSome(F) give
    /// ValueSome(F). cacc ValueSome(C) gives ValueSome(C) whatever the other two hold.
    /// </summary>
    public override FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Condition>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> cacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.QualifiedName, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> tablefieldacc, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Condition>, FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath>> facc)
    {
      // The first two Results are read before either test; the qualified name's Result is
      // evaluated even if the first conditions already found a path.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> directAnnoRet = cacc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> tableFieldResult = tablefieldacc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> andLhs;
      // Tag 1 is ValueSome: a path from the first condition list is kept.
      if (directAnnoRet.Tag == 1)
      {
        andLhs = directAnnoRet;
      }
      else
      {
        // The first conditions gave ValueNone, so the qualified name's result is carried forward,
        // found or not.
        andLhs = tableFieldResult;
      }
      // The second condition list's Result is read unconditionally, before the final test.
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> andArg = facc.Result;
      FSharpValueOption<global::Vallavan.Semantics.SemanticAnalysis.NodePath> andLhs2;
      // A path from either earlier child beats the second condition list.
      if (andLhs.Tag == 1)
      {
        andLhs2 = andLhs;
      }
      else
      {
        // Reached only when the first conditions and the qualified name both gave ValueNone; the
        // second list decides.
        andLhs2 = andArg;
      }
      // ValueNone here means none of the three children held a path.
      return andLhs2;
    }

    /// <summary>
    /// Shared instance, reused on every call.
    /// </summary>
    internal static readonly global::Vallavan.Semantics.DeclarationReferenceExtensions.ConditionalTableRelationClosure Instance = new global::Vallavan.Semantics.DeclarationReferenceExtensions.ConditionalTableRelationClosure();
  }
}

/*
 * Supplies the combining functions for a fold over the Vallavan syntax tree in which each node's
 * result is a sequence of r, made by joining the sequences its children already produced. Each
 * class is an F# function object: its Invoke receives a unit context, some of the node's own
 * fields and the Folded results of its children, reads each child's ResultValue and joins them
 * with Seq.append in source order. Identifiers, scopes, modifiers, raw nodes and position arrays
 * are accepted to fit the required signatures, but no Invoke here adds them to the output. Some
 * combiners put a stored initial sequence first, and the procedure header combiner takes its
 * arguments in two calls, keeping the first five in a closure.
 */
global using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{

  internal sealed partial class AnnotatedTypeFolder<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>>, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<r>>, Vallavan.Syntax.VariableScope, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>>
  {
    /// <summary>
    /// Shared instance. Because a static readonly field exists once per closed generic type, each
    /// type argument r gets its own instance, created the first time that closed type is used.
    /// </summary>
    internal static readonly SuperCombiner.AnnotatedTypeFolder<r> Instance = new SuperCombiner.AnnotatedTypeFolder<r>();
  }

  /// <summary>
  /// Function from a position array to a sequence that holds an annotated type's annotation and
  /// type results. Its result is the annotation sequence followed by the type sequence. The base
  /// type of AnnotatedTypeFolder ends in a function of exactly this shape, so these six captured
  /// values are the earlier arguments of that curried signature.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AnnotatedTypeFolderClosure<r> : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    /// <summary>
    /// DebuggerBrowsable Never hides this field from debugger variable windows; it has no effect on
    /// what the code does at run time.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public SuperCombiner.AnnotatedTypeFolder<r> Parent;

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.Unit ctx;

    /// <summary>
    /// Folded result for the annotation list; its ResultValue becomes the front of the sequence
    /// that Invoke returns.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc;

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Vallavan.Syntax.Identifier id;

    /// <summary>
    /// Folded result for the type definition; its ResultValue is appended after the annotations.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Folded<Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<r>> tacc;

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Vallavan.Syntax.VariableScope scope;

    /// <summary>
    /// Stores each argument exactly as given and checks none of them, so a bad value only shows up
    /// when Invoke reads ResultValue or when the result is enumerated.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AnnotatedTypeFolderClosure(SuperCombiner.AnnotatedTypeFolder<r> parent, global::Microsoft.FSharp.Core.Unit ctx, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<r>> tacc, Vallavan.Syntax.VariableScope scope)
    {
      Parent = parent;
      this.ctx = ctx;
      this.annosacc = annosacc;
      this.id = id;
      this.tacc = tacc;
      this.scope = scope;
    }

    /// <summary>
    /// Builds the output by appending the type sequence after the annotation sequence; the position
    /// array p is not read. For example, annotations yielding [a1, a2] and a type yielding [t1]
    /// give [a1, a2, t1]. Seq.append does not enumerate either input when it is called, so any work
    /// in the child sequences runs only when the result is iterated, and again on every later
    /// iteration.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
    {
      // Copies the captured fields into locals before reading them; the result is the same as
      // reading the fields directly.
      Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>> c = annosacc;
      Folded<Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<r>> d = tacc;
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(c.ResultValue, d.ResultValue);
    }
  }

  /// <summary>
  /// Combiner for a variable declaration that carries an optional access modifier. It returns the
  /// folded declaration's result as it is, so None and Some modifiers give the same sequence, and
  /// the positions are ignored.
  /// </summary>
  [global::System.Serializable]
  internal sealed class VariableDeclarationSelector<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier>, Folded<Vallavan.Syntax.VariableDeclaration, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal VariableDeclarationSelector()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier> vam, Folded<Vallavan.Syntax.VariableDeclaration, global::System.Collections.Generic.IEnumerable<r>> vacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      // Passes the child sequence through unchanged: nothing is wrapped, copied or enumerated.
      return vacc.ResultValue;
    }

    /// <summary>
    /// Stateless, so this one shared instance serves every call for a given r.
    /// </summary>
    internal static readonly SuperCombiner.VariableDeclarationSelector<r> Instance = new SuperCombiner.VariableDeclarationSelector<r>();
  }

  /// <summary>
  /// Combiner for a list of variable declaration groups, seen as a head group and the folded rest
  /// of the list. The head's sequence comes first, so a list fold yields groups in source order.
  /// </summary>
  [global::System.Serializable]
  internal sealed class VariableDeclarationsConcatenator<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.VariableDeclarations, global::System.Collections.Generic.IEnumerable<r>>, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal VariableDeclarationsConcatenator()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.VariableDeclarations, global::System.Collections.Generic.IEnumerable<r>> vdsacc, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, global::System.Collections.Generic.IEnumerable<r>> vdssacc)
    {
      // Head then tail. For example, a head yielding [v1] and a rest of the list yielding [v2, v3]
      // give [v1, v2, v3]; if either side is empty, the other side comes back unchanged in
      // content.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(vdsacc.ResultValue, vdssacc.ResultValue);
    }

    /// <summary>
    /// Stateless, so one instance per r is shared.
    /// </summary>
    internal static readonly SuperCombiner.VariableDeclarationsConcatenator<r> Instance = new SuperCombiner.VariableDeclarationsConcatenator<r>();
  }

  /// <summary>
  /// Function from unit that returns the sequence given to its constructor. Every call returns that
  /// same stored reference, so two callers enumerating it walk the same underlying sequence and
  /// repeat any work it does.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ConstantSequenceClosure<r> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<r> initial;

    /// <summary>
    /// Keeps the given sequence without copying or enumerating it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ConstantSequenceClosure(global::System.Collections.Generic.IEnumerable<r> initial)
    {
      this.initial = initial;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx)
    {
      return initial;
    }
  }

  /// <summary>
  /// Combiner for a node made of two parameter declarations. The first declaration's sequence comes
  /// before the second's and the positions are ignored. For example, d1 yielding [x] and d2
  /// yielding [y, z] gives [x, y, z]; nesting these nodes keeps every parameter's results in
  /// left-to-right order.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ParameterDeclarationConcatenator<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>>, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ParameterDeclarationConcatenator()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> d1acc, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> d2acc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(d1acc.ResultValue, d2acc.ResultValue);
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.ParameterDeclarationConcatenator<r> Instance = new SuperCombiner.ParameterDeclarationConcatenator<r>();
  }

  /// <summary>
  /// Combiner for a parameter that has an evaluation kind, an identifier and a type. Only the
  /// folded type contributes, so a parameter's results are exactly its type's results, whatever pe
  /// or id holds.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ParameterEvaluationTypeSelector<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Vallavan.Syntax.ParameterEvaluation, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ParameterEvaluationTypeSelector()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.ParameterEvaluation pe, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<r>> tacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      // Returns the type sequence as it is; pe, id and p are not read.
      return tacc.ResultValue;
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.ParameterEvaluationTypeSelector<r> Instance = new SuperCombiner.ParameterEvaluationTypeSelector<r>();
  }

  /// <summary>
  /// Combiner for a block made of optional variable declarations followed by a statement, with a
  /// stored initial sequence put in front. Its result is initial, then the declarations' sequence
  /// when present, then the statement's sequence.
  /// </summary>
  [global::System.Serializable]
  internal sealed class StatementFolder3<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpOption<Folded<Vallavan.Syntax.VariableDeclarations, global::System.Collections.Generic.IEnumerable<r>>>, Folded<Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    /// <summary>
    /// Sequence placed at the front of every result this instance produces; it is set once in the
    /// constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<r> initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal StatementFolder3(global::System.Collections.Generic.IEnumerable<r> initial)
    {
      this.initial = initial;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Microsoft.FSharp.Core.FSharpOption<Folded<Vallavan.Syntax.VariableDeclarations, global::System.Collections.Generic.IEnumerable<r>>> vacc, Folded<Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<r>> sacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      // An FSharpOption None is a null reference, so the null test picks between the two cases.
      // With initial [i], declarations yielding [d] and a statement yielding [s], the result is
      // [i, d, s]; with no declarations it is [i, s]. The appends nest from the left, so the order
      // holds in both cases.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(vacc != null ? global::Microsoft.FSharp.Collections.SeqModule.Append<r>(initial, vacc.Value.ResultValue) : initial, sacc.ResultValue);
    }
  }

  /// <summary>
  /// Combiner for a type definition with an optional identifier. It returns only the folded type
  /// definition's sequence, so a named and an unnamed definition give the same results.
  /// </summary>
  [global::System.Serializable]
  internal sealed class OptionalIdentifierTypeSelector2<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>, Folded<Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal OptionalIdentifierTypeSelector2()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> idOpt, Folded<Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<r>> tdacc)
    {
      return tdacc.ResultValue;
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.OptionalIdentifierTypeSelector2<r> Instance = new SuperCombiner.OptionalIdentifierTypeSelector2<r>();
  }

  /// <summary>
  /// First stage of the procedure header combiner. It takes the context, annotations, scope,
  /// identifier and folded parameters, combines nothing yet, and returns a closure that still waits
  /// for the folded return type and the positions.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProcedureHeaderFolder2<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>>, global::Microsoft.FSharp.Core.FSharpFunc<Folded<global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ProcedureHeaderFolder2()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::Microsoft.FSharp.Core.FSharpFunc<Folded<global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>> annoacc, global::Vallavan.Syntax.ProcedureScope ps, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> pdacc)
    {
      // Captures all five arguments in a new closure on every call. The combined sequence exists
      // only once that closure is invoked with the remaining two arguments.
      return new SuperCombiner.ProcedureHeaderFolderClosure<r>(this, ctx, annoacc, ps, id, pdacc);
    }

    /// <summary>
    /// Holds no state of its own, so one shared instance per r is enough; the per-call values live
    /// in the closures it returns.
    /// </summary>
    internal static readonly SuperCombiner.ProcedureHeaderFolder2<r> Instance = new SuperCombiner.ProcedureHeaderFolder2<r>();
  }

  /// <summary>
  /// Second stage of the procedure header combiner: it holds the values from ProcedureHeaderFolder2
  /// and, given the folded optional return type and the positions, builds the header's sequence.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProcedureHeaderFolderClosure<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Folded<global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public SuperCombiner.ProcedureHeaderFolder2<r> Parent;

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::Microsoft.FSharp.Core.Unit ctx;

    /// <summary>
    /// Folded annotations for the procedure; their results come first in the header's output.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>> annoacc;

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Vallavan.Syntax.ProcedureScope ps;

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Vallavan.Syntax.Identifier id;

    /// <summary>
    /// Folded parameter declaration; its results follow the annotations.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> pdacc;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ProcedureHeaderFolderClosure(SuperCombiner.ProcedureHeaderFolder2<r> parent, global::Microsoft.FSharp.Core.Unit ctx, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>> annoacc, Vallavan.Syntax.ProcedureScope ps, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> pdacc)
    {
      Parent = parent;
      this.ctx = ctx;
      this.annoacc = annoacc;
      this.ps = ps;
      this.id = id;
      this.pdacc = pdacc;
    }

    /// <summary>
    /// The output is annotations, then parameters, then return type. For example, annotations [a],
    /// parameters [p1, p2] and a return type yielding [] give [a, p1, p2]. The return type may be
    /// absent in the syntax, but it arrives already folded, so no null check is needed here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(Folded<global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, global::System.Collections.Generic.IEnumerable<r>> rtoacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>> c = annoacc;
      Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> e = pdacc;
      // Joins annotations and parameters first and then appends the return type, so the order
      // stays left to right.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(global::Microsoft.FSharp.Collections.SeqModule.Append<r>(c.ResultValue, e.ResultValue), rtoacc.ResultValue);
    }
  }

  /// <summary>
  /// Function from unit that returns its stored sequence on every call, with the same behaviour as
  /// ConstantSequenceClosure: no copy and no enumeration until the caller iterates.
  /// </summary>
  [global::System.Serializable]
  internal sealed class InitialSequenceClosure<r> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<r> initial;

    /// <summary>
    /// Keeps the given sequence as it is.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal InitialSequenceClosure(global::System.Collections.Generic.IEnumerable<r> initial)
    {
      this.initial = initial;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx)
    {
      return initial;
    }
  }

  /// <summary>
  /// Combiner for a pair of procedure declarations: the first's sequence, then the second's. Chains
  /// of pairs therefore keep procedure results in declaration order.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProcedureDeclarationConcatenator<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.ProcedureDeclaration, global::System.Collections.Generic.IEnumerable<r>>, Folded<Vallavan.Syntax.ProcedureDeclaration, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ProcedureDeclarationConcatenator()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.ProcedureDeclaration, global::System.Collections.Generic.IEnumerable<r>> pd1acc, Folded<Vallavan.Syntax.ProcedureDeclaration, global::System.Collections.Generic.IEnumerable<r>> pd2acc)
    {
      // For example, pd1 yielding [h1, b1] and pd2 yielding [h2] give [h1, b1, h2].
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(pd1acc.ResultValue, pd2acc.ResultValue);
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.ProcedureDeclarationConcatenator<r> Instance = new SuperCombiner.ProcedureDeclarationConcatenator<r>();
  }

  /// <summary>
  /// Combiner for a procedure declaration made of a header and an optional body. The header's
  /// Folded is keyed by a tuple of its annotations, scope, identifier, parameters, optional return
  /// type and positions, and the body's by a tuple of optional declarations, statement and
  /// positions. The raw node and the positions are not read.
  /// </summary>
  [global::System.Serializable]
  internal sealed class ProcedureBodyFolder2<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Vallavan.Syntax.ProcedureDeclaration, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>>, global::Microsoft.FSharp.Core.FSharpOption<Folded<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ProcedureBodyFolder2()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.ProcedureDeclaration node, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>> phacc, global::Microsoft.FSharp.Core.FSharpOption<Folded<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>>> pbacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      // Reads the header result once so that both branches below can use it.
      global::System.Collections.Generic.IEnumerable<r> c = phacc.ResultValue;
      // A null pbacc is None, meaning a procedure with no body, and then the header's sequence
      // alone is returned. Otherwise the body follows the header: header [h] and body [b1, b2]
      // give [h, b1, b2].
      return pbacc != null ? global::Microsoft.FSharp.Collections.SeqModule.Append<r>(c, pbacc.Value.ResultValue) : c;
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.ProcedureBodyFolder2<r> Instance = new SuperCombiner.ProcedureBodyFolder2<r>();
  }

  /// <summary>
  /// Combiner for a node with annotations, an identifier and a parameter declaration. It returns
  /// the annotation sequence followed by the parameter sequence, and the identifier and positions
  /// do not affect the result.
  /// </summary>
  [global::System.Serializable]
  internal sealed class AnnotationParameterConcatenator<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>>, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AnnotationParameterConcatenator()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> pdacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      // For example, annotations [a1] and parameters [p] give [a1, p]; empty annotations leave
      // just the parameter results.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(annosacc.ResultValue, pdacc.ResultValue);
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.AnnotationParameterConcatenator<r> Instance = new SuperCombiner.AnnotationParameterConcatenator<r>();
  }

  /// <summary>
  /// Function from unit that always returns the sequence it was built with. It has the same shape
  /// and behaviour as the other two unit-to-sequence closures here.
  /// </summary>
  [global::System.Serializable]
  internal sealed class InitialSequenceThunk<r> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<r> initial;

    /// <summary>
    /// Stores the given sequence without copying or enumerating it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal InitialSequenceThunk(global::System.Collections.Generic.IEnumerable<r> initial)
    {
      this.initial = initial;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx)
    {
      return initial;
    }
  }

  /// <summary>
  /// Combiner for a pair of event declarations: the first's results, then the second's, so nested
  /// pairs keep event order.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EventDeclarationConcatenator<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<r>>, Folded<Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal EventDeclarationConcatenator()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<r>> ed1acc, Folded<Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<r>> ed2acc)
    {
      // For example, ed1 yielding [e1] and ed2 yielding [e2, e3] give [e1, e2, e3].
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(ed1acc.ResultValue, ed2acc.ResultValue);
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.EventDeclarationConcatenator<r> Instance = new SuperCombiner.EventDeclarationConcatenator<r>();
  }

  /// <summary>
  /// Combiner for an event declaration that wraps a single header. The header's Folded is keyed by
  /// a tuple of annotations, identifier, parameter declaration and positions, and its sequence is
  /// returned unchanged as the event's result.
  /// </summary>
  [global::System.Serializable]
  internal sealed class EventHeaderSelector2<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal EventHeaderSelector2()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>> ehacc)
    {
      return ehacc.ResultValue;
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.EventHeaderSelector2<r> Instance = new SuperCombiner.EventHeaderSelector2<r>();
  }

  /// <summary>
  /// Combiner for a member section with variable declaration groups, procedures and events, with a
  /// stored initial sequence put in front. The result order is initial, variables, procedures,
  /// events, whatever order the members appeared in within the source.
  /// </summary>
  [global::System.Serializable]
  internal sealed class MemberDeclarationCombiner<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, global::System.Collections.Generic.IEnumerable<r>>, Folded<Vallavan.Syntax.ProcedureDeclaration, global::System.Collections.Generic.IEnumerable<r>>, Folded<Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    /// <summary>
    /// Sequence placed before the member results in every call; it is set once at construction.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerable<r> initial;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal MemberDeclarationCombiner(global::System.Collections.Generic.IEnumerable<r> initial)
    {
      this.initial = initial;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<global::Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, global::System.Collections.Generic.IEnumerable<r>> vdsacc, Folded<Vallavan.Syntax.ProcedureDeclaration, global::System.Collections.Generic.IEnumerable<r>> pdacc, Folded<Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<r>> edacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      // Three nested appends, innermost first, produce initial, then variables, then procedures,
      // then events. With initial [i], variables [v], procedures [p1, p2] and events [] the result
      // is [i, v, p1, p2]; an empty part only adds an append layer that yields nothing.
      return global::Microsoft.FSharp.Collections.SeqModule.Append<r>(global::Microsoft.FSharp.Collections.SeqModule.Append<r>(global::Microsoft.FSharp.Collections.SeqModule.Append<r>(initial, vdsacc.ResultValue), pdacc.ResultValue), edacc.ResultValue);
    }
  }

  /// <summary>
  /// Combiner for a type definition that refers to a qualified name. It returns the folded name's
  /// sequence; the raw type definition td and the positions are ignored.
  /// </summary>
  [global::System.Serializable]
  internal sealed class QualifiedNameSelector4<r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit, Vallavan.Syntax.TypeDefinition, Folded<Vallavan.Syntax.QualifiedName, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal QualifiedNameSelector4()
    {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::Microsoft.FSharp.Core.Unit ctx, Vallavan.Syntax.TypeDefinition td, Folded<Vallavan.Syntax.QualifiedName, global::System.Collections.Generic.IEnumerable<r>> qnacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
    {
      // The result equals the qualified name's results, so this node adds nothing of its own to
      // the fold.
      return qnacc.ResultValue;
    }

    /// <summary>
    /// Stateless shared instance per r.
    /// </summary>
    internal static readonly SuperCombiner.QualifiedNameSelector4<r> Instance = new SuperCombiner.QualifiedNameSelector4<r>();
  }
}

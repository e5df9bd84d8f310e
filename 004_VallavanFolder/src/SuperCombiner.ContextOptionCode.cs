/*
 * Supplies the per-node combining functions for a fold whose result at each node is an
 * FSharpOption<r>, picking the first child result that is Some. Each combiner reads the
 * ResultValue of the folded children it receives and returns the leftmost one that is not None. F#
 * represents None as null, hence the null checks. When no child is Some, the combiner returns the
 * last child's value, which may itself be None. Stateless combiners are exposed as one cached
 * Instance built in a static constructor, while providers wrap an initial option and two factories
 * return closures that finish the choice once the remaining arguments arrive.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Vallavan.Folder;

namespace Vallavan.Folder {
    public static partial class SuperCombiner {
        internal sealed partial class VariableDeclarationPreference<c,r> : FSharpFunc<c, Folded<Tuple<Syntax.VariableDeclaration,Syntax.VariableScope>, FSharpOption<r>>, Folded<Tuple<Syntax.VariableDeclaration,Syntax.VariableScope>, FSharpOption<r>>, FSharpOption<r>>
        {
          /// <summary>
          /// Returns the first declaration's result when it is Some, else the second's. For
          /// example, d1acc None and d2acc Some 5 give Some 5, d1acc Some 3 gives Some 3 whatever
          /// d2acc holds, and both None give None. Both values are read before the choice is made.
          /// </summary>
          public override FSharpOption<r> Invoke(c ctx, Folded<Tuple<Syntax.VariableDeclaration,Syntax.VariableScope>, FSharpOption<r>> d1acc, Folded<Tuple<Syntax.VariableDeclaration,Syntax.VariableScope>, FSharpOption<r>> d2acc) {
            FSharpOption<r> first = d1acc.ResultValue;
            FSharpOption<r> second = d2acc.ResultValue;
            if (first!=null) {return first;}
            return second;
          }
          /// <summary>
          /// Shared instance for this pair of type arguments; the class holds no fields, so one
          /// object serves every call.
          /// </summary>
          internal static readonly VariableDeclarationPreference<c,r> Instance;
          /// <summary>
          /// Runs once per closed generic type before Instance is first used, so callers find
          /// Instance already set.
          /// </summary>
          static VariableDeclarationPreference()
          {
            Instance = new VariableDeclarationPreference<c,r>();
          }
        }
        /// <summary>
        /// Curried in two stages: the five-argument Invoke captures its arguments into a
        /// TypeDefinitionBinding, and that closure is later applied to the positions. The return
        /// type of Invoke is itself a function of positions, which is why this stage computes
        /// nothing yet.
        /// </summary>
        [Serializable]
        internal sealed class TypeDefinitionBinder<c,r> : FSharpFunc<c, Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>>, Syntax.Identifier, Folded<Syntax.TypeDefinition, FSharpOption<r>>, Syntax.VariableScope, FSharpFunc<ImmutableArray<Syntax.Position>, FSharpOption<r>>>
        {
          /// <summary>
          /// Marks the constructor as non-user code, so the debugger steps over it.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal TypeDefinitionBinder() {
          }
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override FSharpFunc<ImmutableArray<Syntax.Position>, FSharpOption<r>> Invoke(c ctx, Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>> annosacc, Syntax.Identifier id, Folded<Syntax.TypeDefinition, FSharpOption<r>> tacc, Syntax.VariableScope scope) {
            // A new binding is allocated on each call because it carries that call's arguments;
            // Outer keeps a link back to this binder.
            return new TypeDefinitionBinding<c,r>(this, ctx, annosacc, id, tacc, scope);
          }
          internal static readonly TypeDefinitionBinder<c,r> Instance;
          static TypeDefinitionBinder()
          {
            Instance = new TypeDefinitionBinder<c,r>();
          }
        }
        /// <summary>
        /// Closure produced by TypeDefinitionBinder. Of its captured fields only annosacc and tacc
        /// feed the result; the others are stored as passed.
        /// </summary>
        [Serializable]
        internal sealed class TypeDefinitionBinding<c,r> : FSharpFunc<ImmutableArray<Syntax.Position>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public TypeDefinitionBinder<c, r> Outer;
          public c ctx;
          public Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>> annosacc;
          public Syntax.Identifier id;
          public Folded<Syntax.TypeDefinition, FSharpOption<r>> tacc;
          public Syntax.VariableScope scope;
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal TypeDefinitionBinding(TypeDefinitionBinder<c, r> outer, c ctx, Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>> annosacc, Syntax.Identifier id, Folded<Syntax.TypeDefinition, FSharpOption<r>> tacc, Syntax.VariableScope scope) {
            this.Outer = outer;
            this.ctx = ctx;
            this.annosacc = annosacc;
            this.id = id;
            this.tacc = tacc;
            this.scope = scope;
          }
          /// <summary>
          /// Annotations win over the type definition: annosacc Some a gives Some a whatever tacc
          /// holds, while annosacc None falls back to tacc, possibly None. The positions p do not
          /// affect the result.
          /// </summary>
          public override FSharpOption<r> Invoke(ImmutableArray<Syntax.Position> p) {
            FSharpOption<r> first = this.annosacc.ResultValue;
            FSharpOption<r> second = this.tacc.ResultValue;
            if (first!=null) {return first;}
            return second;
          }
        }
        /// <summary>
        /// Passes the variable declaration's result straight through. The access modifier and
        /// positions are ignored, so a None from vacc stays None.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationSelector2<c,r> : FSharpFunc<c, FSharpOption<Syntax.VariableAccessModifier>, Folded<Syntax.VariableDeclaration, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal VariableDeclarationSelector2() {
          }
          public override FSharpOption<r> Invoke(c ctx, FSharpOption<Syntax.VariableAccessModifier> vam, Folded<Syntax.VariableDeclaration, FSharpOption<r>> vacc, ImmutableArray<Syntax.Position> p) {
            return vacc.ResultValue;
          }
          internal static readonly VariableDeclarationSelector2<c,r> Instance;
          static VariableDeclarationSelector2()
          {
            Instance = new VariableDeclarationSelector2<c,r>();
          }
        }
        /// <summary>
        /// Merges the result of one declaration group with the result folded from a list of groups,
        /// preferring the single group.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationsCombiner2<c,r> : FSharpFunc<c, Folded<Syntax.VariableDeclarations, FSharpOption<r>>, Folded<FSharpList<Syntax.VariableDeclarations>, FSharpOption<r>>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal VariableDeclarationsCombiner2() {
          }
          /// <summary>
          /// vdsacc Some x returns Some x without regard to the list result. vdsacc None yields
          /// whatever vdssacc holds, including None for an empty or result-free list.
          /// </summary>
          public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.VariableDeclarations, FSharpOption<r>> vdsacc, Folded<FSharpList<Syntax.VariableDeclarations>, FSharpOption<r>> vdssacc) {
            FSharpOption<r> first = vdsacc.ResultValue;
            FSharpOption<r> second = vdssacc.ResultValue;
            if (first!=null) {return first;}
            return second;
          }
          internal static readonly VariableDeclarationsCombiner2<c,r> Instance;
          static VariableDeclarationsCombiner2()
          {
            Instance = new VariableDeclarationsCombiner2<c,r>();
          }
        }
        /// <summary>
        /// Provider that returns the option given at construction for every context. The node
        /// therefore contributes that fixed value, which may be None, to the combiners above it.
        /// </summary>
        [Serializable]
        internal sealed class DefaultValueProvider<c,r> : FSharpFunc<c, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public FSharpOption<r> initial;
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal DefaultValueProvider(FSharpOption<r> initial) {
            this.initial = initial;
          }
          public override FSharpOption<r> Invoke(c ctx) {
            return initial;
          }
        }
        /// <summary>
        /// Prefers the first parameter declaration's result over the second; the positions are
        /// ignored.
        /// </summary>
        [Serializable]
        internal sealed class ParameterDeclarationCombiner2<c,r> : FSharpFunc<c, Folded<Syntax.ParameterDeclaration, FSharpOption<r>>, Folded<Syntax.ParameterDeclaration, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal ParameterDeclarationCombiner2() {
          }
          /// <summary>
          /// Example: d1acc None and d2acc Some y give Some y, and d1acc Some x gives Some x even
          /// when d2acc is also Some.
          /// </summary>
          public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ParameterDeclaration, FSharpOption<r>> d1acc, Folded<Syntax.ParameterDeclaration, FSharpOption<r>> d2acc, ImmutableArray<Syntax.Position> p) {
            FSharpOption<r> first = d1acc.ResultValue;
            FSharpOption<r> second = d2acc.ResultValue;
            if (first!=null) {return first;}
            return second;
          }
          internal static readonly ParameterDeclarationCombiner2<c,r> Instance;
          static ParameterDeclarationCombiner2()
          {
            Instance = new ParameterDeclarationCombiner2<c,r>();
          }
        }
        /// <summary>
        /// The result comes only from the parameter's type definition. The evaluation kind,
        /// identifier and positions are discarded.
        /// </summary>
        [Serializable]
        internal sealed class ParameterTypeSelector<c,r> : FSharpFunc<c, Syntax.ParameterEvaluation, Syntax.Identifier, Folded<Syntax.TypeDefinition, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal ParameterTypeSelector() {
          }
          public override FSharpOption<r> Invoke(c ctx, Syntax.ParameterEvaluation pe, Syntax.Identifier id, Folded<Syntax.TypeDefinition, FSharpOption<r>> tacc, ImmutableArray<Syntax.Position> p) {
            return tacc.ResultValue;
          }
          internal static readonly ParameterTypeSelector<c,r> Instance;
          static ParameterTypeSelector()
          {
            Instance = new ParameterTypeSelector<c,r>();
          }
        }
        /// <summary>
        /// Combines an optional variable-declarations part with a statement, preferring the
        /// declarations side.
        /// </summary>
        [Serializable]
        internal sealed class StatementBlockFolder2<c,r> : FSharpFunc<c, FSharpOption<Folded<Syntax.VariableDeclarations, FSharpOption<r>>>, Folded<Syntax.Statement, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>>
        {
          /// <summary>
          /// Value used in place of the declarations result when the block has no declarations
          /// part.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public FSharpOption<r> initial;
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal StatementBlockFolder2(FSharpOption<r> initial) {
            this.initial = initial;
          }
          public override FSharpOption<r> Invoke(c ctx, FSharpOption<Folded<Syntax.VariableDeclarations, FSharpOption<r>>> vacc, Folded<Syntax.Statement, FSharpOption<r>> sacc, ImmutableArray<Syntax.Position> p) {
            FSharpOption<r> variables;
            // vacc null means the declarations part is absent (None), and initial takes its place.
            // So a Some initial is returned ahead of the statement result even when there are no
            // declarations, while a None initial lets the statement's result through.
            if (vacc==null) {
              variables = this.initial;
            } else {
              // vacc.Value unwraps the Some. Its ResultValue is the declarations' own result,
              // which can itself be None.
              variables = vacc.Value.ResultValue;
            }
            FSharpOption<r> statement = sacc.ResultValue;
            if (variables!=null) {return variables;}
            return statement;
          }
        }
        /// <summary>
        /// Returns the type definition's result; the optional identifier takes no part in it.
        /// </summary>
        [Serializable]
        internal sealed class TypeIdentifierSelector<c,r> : FSharpFunc<c, FSharpOption<Syntax.Identifier>, Folded<Syntax.TypeDefinition, FSharpOption<r>>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal TypeIdentifierSelector() {
          }
          public override FSharpOption<r> Invoke(c ctx, FSharpOption<Syntax.Identifier> idOpt, Folded<Syntax.TypeDefinition, FSharpOption<r>> tdacc) {
            return tdacc.ResultValue;
          }
          internal static readonly TypeIdentifierSelector<c,r> Instance;
          static TypeIdentifierSelector()
          {
            Instance = new TypeIdentifierSelector<c,r>();
          }
        }
        /// <summary>
        /// First stage of a curried header combiner. It takes context, annotations, scope,
        /// identifier and parameters and returns a ProcedureHeaderBinding that waits for the return
        /// type and the positions.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureHeaderFactory<c,r> : FSharpFunc<c, Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>>, Syntax.ProcedureScope, Syntax.Identifier, Folded<Syntax.ParameterDeclaration, FSharpOption<r>>, FSharpFunc<Folded<FSharpOption<Syntax.ReturnType>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Syntax.Position>, FSharpOption<r>>>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal ProcedureHeaderFactory() {
          }
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override FSharpFunc<Folded<FSharpOption<Syntax.ReturnType>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Syntax.Position>, FSharpOption<r>>> Invoke(c ctx, Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>> annoacc, Syntax.ProcedureScope ps, Syntax.Identifier id, Folded<Syntax.ParameterDeclaration, FSharpOption<r>> pdacc) {
            return new ProcedureHeaderBinding<c,r>(this, ctx, annoacc, ps, id, pdacc);
          }
          internal static readonly ProcedureHeaderFactory<c,r> Instance;
          static ProcedureHeaderFactory()
          {
            Instance = new ProcedureHeaderFactory<c,r>();
          }
        }
        /// <summary>
        /// Holds the first-stage arguments until the return type and positions are supplied, then
        /// makes the header's choice.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureHeaderBinding<c,r> : FSharpFunc<Folded<FSharpOption<Syntax.ReturnType>, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public ProcedureHeaderFactory<c, r> Outer;
          public c ctx;
          public Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>> annoacc;
          public Syntax.ProcedureScope ps;
          public Syntax.Identifier id;
          public Folded<Syntax.ParameterDeclaration, FSharpOption<r>> pdacc;
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal ProcedureHeaderBinding(ProcedureHeaderFactory<c, r> outer, c ctx, Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>> annoacc, Syntax.ProcedureScope ps, Syntax.Identifier id, Folded<Syntax.ParameterDeclaration, FSharpOption<r>> pdacc) {
            this.Outer = outer;
            this.ctx = ctx;
            this.annoacc = annoacc;
            this.ps = ps;
            this.id = id;
            this.pdacc = pdacc;
          }
          /// <summary>
          /// Priority is annotations, then parameters, then return type. For example, annotations
          /// None, parameters Some p1 and return type Some t give Some p1, annotations None and
          /// parameters None with return type Some t give Some t, and all None give None.
          /// </summary>
          public override FSharpOption<r> Invoke(Folded<FSharpOption<Syntax.ReturnType>, FSharpOption<r>> rtoacc, ImmutableArray<Syntax.Position> p) {
            FSharpOption<r> annotations = this.annoacc.ResultValue;
            FSharpOption<r> parameters = this.pdacc.ResultValue;
            FSharpOption<r> first;
            if (annotations!=null) {
              first = annotations;
            } else {
              first = parameters;
            }
            // The return type's value is read only after annotations and parameters have been
            // reduced to a single candidate.
            FSharpOption<r> returnType = rtoacc.ResultValue;
            if (first!=null) {return first;}
            return returnType;
          }
        }
        /// <summary>
        /// Same contract as DefaultValueProvider: the captured initial option is returned unchanged
        /// for any context.
        /// </summary>
        [Serializable]
        internal sealed class DefaultOptionProvider<c,r> : FSharpFunc<c, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public FSharpOption<r> initial;
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal DefaultOptionProvider(FSharpOption<r> initial) {
            this.initial = initial;
          }
          public override FSharpOption<r> Invoke(c ctx) {
            return initial;
          }
        }
        /// <summary>
        /// Prefers the first procedure declaration's result; pd2acc is returned only when pd1acc is
        /// None.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureDeclarationCombiner2<c,r> : FSharpFunc<c, Folded<Syntax.ProcedureDeclaration, FSharpOption<r>>, Folded<Syntax.ProcedureDeclaration, FSharpOption<r>>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal ProcedureDeclarationCombiner2() {
          }
          public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.ProcedureDeclaration, FSharpOption<r>> pd1acc, Folded<Syntax.ProcedureDeclaration, FSharpOption<r>> pd2acc) {
            FSharpOption<r> first = pd1acc.ResultValue;
            FSharpOption<r> second = pd2acc.ResultValue;
            if (first!=null) {return first;}
            return second;
          }
          internal static readonly ProcedureDeclarationCombiner2<c,r> Instance;
          static ProcedureDeclarationCombiner2()
          {
            Instance = new ProcedureDeclarationCombiner2<c,r>();
          }
        }
        /// <summary>
        /// Combines a procedure's header with its optional body. The declaration node and the
        /// positions are not consulted.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureBodyFolder3<c,r> : FSharpFunc<c, Syntax.ProcedureDeclaration, Folded<Tuple<FSharpList<Syntax.Annotation>, Syntax.ProcedureScope, Syntax.Identifier, Syntax.ParameterDeclaration, FSharpOption<Syntax.ReturnType>, ImmutableArray<Syntax.Position>>, FSharpOption<r>>, FSharpOption<Folded<Tuple<FSharpOption<Syntax.VariableDeclarations>, Syntax.Statement, ImmutableArray<Syntax.Position>>, FSharpOption<r>>>, ImmutableArray<Syntax.Position>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal ProcedureBodyFolder3() {
          }
          public override FSharpOption<r> Invoke(c ctx, Syntax.ProcedureDeclaration node, Folded<Tuple<FSharpList<Syntax.Annotation>, Syntax.ProcedureScope, Syntax.Identifier, Syntax.ParameterDeclaration, FSharpOption<Syntax.ReturnType>, ImmutableArray<Syntax.Position>>, FSharpOption<r>> phacc, FSharpOption<Folded<Tuple<FSharpOption<Syntax.VariableDeclarations>, Syntax.Statement, ImmutableArray<Syntax.Position>>, FSharpOption<r>>> pbacc, ImmutableArray<Syntax.Position> p) {
            FSharpOption<r> header = phacc.ResultValue;
            // With no body (pbacc None), the header's result is returned as is, even when it is
            // None, and no body value is read.
            if (pbacc==null) {return header;}
            FSharpOption<r> body = pbacc.Value.ResultValue;
            // When a body is present the header still wins: header Some h gives Some h, and header
            // None with body Some b gives Some b.
            if (header!=null) {return header;}
            return body;
          }
          internal static readonly ProcedureBodyFolder3<c,r> Instance;
          static ProcedureBodyFolder3()
          {
            Instance = new ProcedureBodyFolder3<c,r>();
          }
        }
        /// <summary>
        /// Prefers a parameter's annotations over its nested parameter declaration result; the
        /// identifier and positions are ignored.
        /// </summary>
        [Serializable]
        internal sealed class ParameterAnnotationCombiner<c,r> : FSharpFunc<c, Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>>, Syntax.Identifier, Folded<Syntax.ParameterDeclaration, FSharpOption<r>>, ImmutableArray<Syntax.Position>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal ParameterAnnotationCombiner() {
          }
          public override FSharpOption<r> Invoke(c ctx, Folded<FSharpList<Syntax.Annotation>, FSharpOption<r>> annosacc, Syntax.Identifier id, Folded<Syntax.ParameterDeclaration, FSharpOption<r>> pdacc, ImmutableArray<Syntax.Position> p) {
            FSharpOption<r> first = annosacc.ResultValue;
            FSharpOption<r> second = pdacc.ResultValue;
            if (first!=null) {return first;}
            return second;
          }
          internal static readonly ParameterAnnotationCombiner<c,r> Instance;
          static ParameterAnnotationCombiner()
          {
            Instance = new ParameterAnnotationCombiner<c,r>();
          }
        }
        /// <summary>
        /// Another constant provider with the same contract: initial is returned for every context,
        /// and a null initial makes this node contribute None.
        /// </summary>
        [Serializable]
        internal sealed class DefaultOptionHolder<c,r> : FSharpFunc<c, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
          public FSharpOption<r> initial;
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal DefaultOptionHolder(FSharpOption<r> initial) {
            this.initial = initial;
          }
          public override FSharpOption<r> Invoke(c ctx) {
            return initial;
          }
        }
        /// <summary>
        /// Prefers the first event declaration's result and falls back to the second's. Both None
        /// give None.
        /// </summary>
        [Serializable]
        internal sealed class EventDeclarationCombiner2<c,r> : FSharpFunc<c, Folded<Syntax.EventDeclaration, FSharpOption<r>>, Folded<Syntax.EventDeclaration, FSharpOption<r>>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal EventDeclarationCombiner2() {
          }
          public override FSharpOption<r> Invoke(c ctx, Folded<Syntax.EventDeclaration, FSharpOption<r>> ed1acc, Folded<Syntax.EventDeclaration, FSharpOption<r>> ed2acc) {
            FSharpOption<r> first = ed1acc.ResultValue;
            FSharpOption<r> second = ed2acc.ResultValue;
            if (first!=null) {return first;}
            return second;
          }
          internal static readonly EventDeclarationCombiner2<c,r> Instance;
          static EventDeclarationCombiner2()
          {
            Instance = new EventDeclarationCombiner2<c,r>();
          }
        }
        /// <summary>
        /// Passes the exception handler's folded result through unchanged; the handler's folded
        /// tuple is the only input it reads.
        /// </summary>
        [Serializable]
        internal sealed class ExceptionHandlerSelector<c,r> : FSharpFunc<c, Folded<Tuple<FSharpList<Syntax.Annotation>, Syntax.Identifier, Syntax.ParameterDeclaration, ImmutableArray<Syntax.Position>>, FSharpOption<r>>, FSharpOption<r>>
        {
          [System.Diagnostics.DebuggerNonUserCodeAttribute()]
          internal ExceptionHandlerSelector() {
          }
          public override FSharpOption<r> Invoke(c ctx, Folded<Tuple<FSharpList<Syntax.Annotation>, Syntax.Identifier, Syntax.ParameterDeclaration, ImmutableArray<Syntax.Position>>, FSharpOption<r>> ehacc) {
            return ehacc.ResultValue;
          }
          internal static readonly ExceptionHandlerSelector<c,r> Instance;
          static ExceptionHandlerSelector()
          {
            Instance = new ExceptionHandlerSelector<c,r>();
          }
        }
      }
}

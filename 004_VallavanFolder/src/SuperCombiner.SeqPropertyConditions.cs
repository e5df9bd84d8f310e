/*
 * Supplies the per-node combine functions for a fold that turns syntax properties, conditions,
 * relations and declarations into a sequence of results of type r. Each function object receives a
 * context, a node and its children's folded values (Folded values whose ResultValue is a sequence
 * of r). It then does one of three things: returns a fixed sequence given at construction, hands
 * back one child's ResultValue unchanged, or lazily chains several children's results with
 * SeqModule.Append in argument order. The stateless functions share one static Instance per
 * element type, while the constant ones each carry their own sequence. The entry, property and
 * parameter functions take their arguments in two stages: the first call builds a closure object
 * that keeps those arguments, and that closure's Invoke takes the rest and produces the result.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Returns the sequence given at construction for a property whose value is a single object
    /// reference, so none of the five arguments affects the result. It derives from the
    /// five-argument OptimizedClosures base, which lets a caller pass every argument in one Invoke
    /// call instead of applying them one at a time.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSequenceFunc<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// The fixed result handed back by every call, the same object each time rather than a
        /// copy; hidden from the debugger's variable view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerable<r> initial;

        /// <summary>
        /// Takes the sequence exactly as given, with no check, so whatever is passed here, null
        /// included, is what every later Invoke returns.
        /// </summary>
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal ConstantSequenceFunc(global::System.Collections.Generic.IEnumerable<r> initial)
          : base()
        {
            this.initial = initial;
        }

        /// <summary>
        /// Example: built with the sequence [x], a call for any property, name, reference and
        /// position list yields [x].
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Syntax.ObjectReference v, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return this.initial;
        }
    }
    /// <summary>
    /// Works like ConstantSequenceFunc, except that the property's value is an F# list of object
    /// references; that list, whether empty or long, has no bearing on the result.
    /// </summary>
    [Serializable]
    internal sealed class ConstantListSequenceFunc<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, FSharpList<Vallavan.Syntax.ObjectReference>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Fixed result returned by every Invoke, hidden from the debugger's variable view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerable<r> initial;

        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal ConstantListSequenceFunc(global::System.Collections.Generic.IEnumerable<r> initial)
          : base()
        {
            this.initial = initial;
        }

        /// <summary>
        /// An empty list v and a list of ten references give the same answer: the stored sequence.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, FSharpList<Vallavan.Syntax.ObjectReference> v, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return this.initial;
        }
    }
    /// <summary>
    /// For a property whose value is a permission, the result is exactly the folded permission's
    /// result; the node, its name and the position list add nothing. Since it holds no fields, one
    /// shared instance per element type covers every call.
    /// </summary>
    [Serializable]
    internal sealed class PermissionSequenceSelector<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Permission, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal PermissionSequenceSelector()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Permission, global::System.Collections.Generic.IEnumerable<r>> permacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // Example: a permission folded to [q1,q2] makes this property yield [q1,q2], the same
            // sequence object that the accumulator holds.
            return permacc.ResultValue;
        }

        /// <summary>
        /// Created once for each element type r and reused by callers, so no allocation happens per
        /// call.
        /// </summary>
        internal static readonly PermissionSequenceSelector<r> Instance = new PermissionSequenceSelector<r>();
    }
    /// <summary>
    /// Handles a property holding an expression in two stages. The first Invoke takes the context,
    /// node, name, folded expression and the expression's position, and returns an
    /// EntryAccumulatorClosure that then waits for the position list.
    /// </summary>
    [Serializable]
    internal sealed class EntryAccumulatorFunc<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>>, Vallavan.Syntax.Position, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal EntryAccumulatorFunc()
          : base()
        {
        }

        /// <summary>
        /// Captures all five arguments, plus the factory itself, in a new closure on each call;
        /// nothing is computed until that closure receives the position list.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilerGenerated]
        public override FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc, Vallavan.Syntax.Position epos)
        {
            return new EntryAccumulatorClosure<r>(this, ctx, node, k, eacc, epos);
        }

        /// <summary>
        /// Shared per element type, since this first stage keeps no state of its own.
        /// </summary>
        internal static readonly EntryAccumulatorFunc<r> Instance = new EntryAccumulatorFunc<r>();
    }
    /// <summary>
    /// Second stage of EntryAccumulatorFunc; each first-stage call makes one of these, holding that
    /// call's arguments in public fields.
    /// </summary>
    [Serializable]
    internal sealed class EntryAccumulatorClosure<r> : FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        /// <summary>
        /// Back-reference to the function object that built this closure, hidden from the debugger
        /// view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EntryAccumulatorFunc<r> Factory;

        public Unit ctx;

        public Vallavan.Syntax.Property node;

        public Vallavan.Syntax.Identifier Key;

        /// <summary>
        /// The folded expression whose ResultValue becomes this closure's answer.
        /// </summary>
        public Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc;

        public Vallavan.Syntax.Position epos;

        /// <summary>
        /// Copies each argument into its field without checks; the name argument k is stored as
        /// Key.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal EntryAccumulatorClosure(EntryAccumulatorFunc<r> a, Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc, Vallavan.Syntax.Position epos)
          : base()
        {
            this.Factory = a;
            this.ctx = ctx;
            this.node = node;
            this.Key = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// The answer comes from the captured expression accumulator alone: with eacc holding
        /// [e1,e2], any position list p gives [e1,e2].
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc = this.eacc;

            return eacc.ResultValue;
        }
    }
    /// <summary>
    /// Matches EntryAccumulatorFunc in shape and behaviour: the same five first-stage arguments,
    /// the same deferred position list and the result taken from the folded expression. It is a
    /// separate type with its own shared Instance, and it builds PropertyAccumulatorClosure
    /// instead.
    /// </summary>
    [Serializable]
    internal sealed class PropertyAccumulatorFunc<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>>, Vallavan.Syntax.Position, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal PropertyAccumulatorFunc()
          : base()
        {
        }

        [CompilerGenerated]
        [DebuggerNonUserCode]
        public override FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc, Vallavan.Syntax.Position epos)
        {
            // Each call allocates a fresh closure, so two calls with the same arguments give two
            // distinct objects that answer alike.
            return new PropertyAccumulatorClosure<r>(this, ctx, node, k, eacc, epos);
        }

        internal static readonly PropertyAccumulatorFunc<r> Instance = new PropertyAccumulatorFunc<r>();
    }
    /// <summary>
    /// Holds the first-stage arguments of PropertyAccumulatorFunc until the position list arrives.
    /// </summary>
    [Serializable]
    internal sealed class PropertyAccumulatorClosure<r> : FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PropertyAccumulatorFunc<r> Factory;

        public Unit ctx;

        public Vallavan.Syntax.Property node;

        public Vallavan.Syntax.Identifier Key;

        /// <summary>
        /// Source of the sequence returned by Invoke.
        /// </summary>
        public Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc;

        public Vallavan.Syntax.Position epos;

        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal PropertyAccumulatorClosure(PropertyAccumulatorFunc<r> a, Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc, Vallavan.Syntax.Position epos)
          : base()
        {
            this.Factory = a;
            this.ctx = ctx;
            this.node = node;
            this.Key = k;
            this.eacc = eacc;
            this.epos = epos;
        }

        /// <summary>
        /// Returns eacc's result as it stands; a folded expression whose result is empty gives an
        /// empty sequence, whatever positions are passed.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            Folded<Expression, global::System.Collections.Generic.IEnumerable<r>> eacc = this.eacc;

            return eacc.ResultValue;
        }
    }
    /// <summary>
    /// For a property whose value is a list of table relations, returns the folded list's result
    /// unchanged. TableRelationAppender, further down, has the matching shape of one relation
    /// followed by the remaining list.
    /// </summary>
    [Serializable]
    internal sealed class TableRelationListSelector<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<TableRelation>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal TableRelationListSelector()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<FSharpList<TableRelation>, global::System.Collections.Generic.IEnumerable<r>> trsacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // Example: a relation list folded to [t1,t2] gives [t1,t2].
            return trsacc.ResultValue;
        }

        /// <summary>
        /// One shared instance per element type.
        /// </summary>
        internal static readonly TableRelationListSelector<r> Instance = new TableRelationListSelector<r>();
    }
    /// <summary>
    /// For a view-expression property, returns the folded view expression's result unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ViewExpressionSelector<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<ViewExpression, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal ViewExpressionSelector()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<ViewExpression, global::System.Collections.Generic.IEnumerable<r>> veacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // Example: a view expression folded to [v] gives [v], whatever the positions.
            return veacc.ResultValue;
        }

        internal static readonly ViewExpressionSelector<r> Instance = new ViewExpressionSelector<r>();
    }
    /// <summary>
    /// For an order-by list property, returns the folded list's result unchanged, in the order the
    /// accumulator already holds.
    /// </summary>
    [Serializable]
    internal sealed class OrderByListSelector<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<OrderByExpression>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal OrderByListSelector()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<FSharpList<OrderByExpression>, global::System.Collections.Generic.IEnumerable<r>> obesacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return obesacc.ResultValue;
        }

        internal static readonly OrderByListSelector<r> Instance = new OrderByListSelector<r>();
    }
    /// <summary>
    /// For a condition-list property, returns the folded list's result unchanged;
    /// ConditionListAppender has the matching shape of one condition followed by the rest.
    /// </summary>
    [Serializable]
    internal sealed class ConditionListSelector<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal ConditionListSelector()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>> leacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // Example: conditions folded to [c1,c2] give [c1,c2].
            return leacc.ResultValue;
        }

        internal static readonly ConditionListSelector<r> Instance = new ConditionListSelector<r>();
    }
    /// <summary>
    /// For a calculation-formula property, returns the folded formula's result unchanged.
    /// </summary>
    [Serializable]
    internal sealed class CalcFormulaSelector<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<CalcFormula, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal CalcFormulaSelector()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Folded<CalcFormula, global::System.Collections.Generic.IEnumerable<r>> cfacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return cfacc.ResultValue;
        }

        internal static readonly CalcFormulaSelector<r> Instance = new CalcFormulaSelector<r>();
    }
    /// <summary>
    /// For a property holding a list of identifiers, returns the folded list's result unchanged.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListSelector2<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<FSharpList<Identifier>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal IdentifierListSelector2()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<FSharpList<Identifier>, global::System.Collections.Generic.IEnumerable<r>> fieldsacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return fieldsacc.ResultValue;
        }

        internal static readonly IdentifierListSelector2<r> Instance = new IdentifierListSelector2<r>();
    }
    /// <summary>
    /// For a property holding one identifier, returns the folded identifier's result unchanged.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierSelector<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Folded<Identifier, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal IdentifierSelector()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier s, Folded<Identifier, global::System.Collections.Generic.IEnumerable<r>> idacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return idacc.ResultValue;
        }

        /// <summary>
        /// Shared per element type, like the other single-child pass-through selectors above.
        /// </summary>
        internal static readonly IdentifierSelector<r> Instance = new IdentifierSelector<r>();
    }
    /// <summary>
    /// Curried step for a parameter or trigger declaration. The first five arguments are captured
    /// here, and the return-type accumulator, the body accumulator and the position list are
    /// supplied later through ReturnTypeClosure. Only the annotation, parameter, return-type and
    /// body results appear in the final output. The context, the property node and the name are carried along
    /// but never read.
    /// </summary>
    [Serializable]
    internal sealed class ParameterListFunc<r> : OptimizedClosures.FSharpFunc<Unit, Vallavan.Syntax.Property, Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>>, Vallavan.Syntax.Identifier, Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<Folded<FSharpOption<ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>>>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal ParameterListFunc()
          : base()
        {
        }

        /// <summary>
        /// Builds no sequence yet, so no annotation or parameter result is read at this point;
        /// their results are first read only when the returned closure is invoked.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilerGenerated]
        public override FSharpFunc<Folded<FSharpOption<ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>>, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>>> Invoke(Unit ctx, Vallavan.Syntax.Property node, Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc, Vallavan.Syntax.Identifier n, Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> paramacc)
        {
            return new ReturnTypeClosure<r>(this, ctx, node, annosacc, n, paramacc);
        }

        /// <summary>
        /// Shared per element type, since this first stage keeps no state of its own.
        /// </summary>
        internal static readonly ParameterListFunc<r> Instance = new ParameterListFunc<r>();
    }
    /// <summary>
    /// Second stage built by ParameterListFunc. Its three-argument base lets the fold pass the
    /// return type, body and position list together in one Invoke call.
    /// </summary>
    [Serializable]
    internal sealed class ReturnTypeClosure<r> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, global::System.Collections.Generic.IEnumerable<r>>, Folded<Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ParameterListFunc<r> Factory;

        public Unit ctx;

        public Vallavan.Syntax.Property node;

        /// <summary>
        /// Annotation results, which come first in the joined output.
        /// </summary>
        public Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc;

        public Vallavan.Syntax.Identifier Name;

        /// <summary>
        /// Parameter results, which come second in the joined output.
        /// </summary>
        public Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> paramacc;

        /// <summary>
        /// Stores each first-stage argument without checks; the name argument n is kept as Name.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal ReturnTypeClosure(ParameterListFunc<r> a, Unit ctx, Vallavan.Syntax.Property node, Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc, Vallavan.Syntax.Identifier n, Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> paramacc)
          : base()
        {
            this.Factory = a;
            this.ctx = ctx;
            this.node = node;
            this.annosacc = annosacc;
            this.Name = n;
            this.paramacc = paramacc;
        }

        /// <summary>
        /// retOpt is the folded optional return type. Even with no return type it arrives as a
        /// Folded value, and its ResultValue takes third place. pbacc is the folded body (optional
        /// variable declarations, statement and positions), whose result comes last. Example:
        /// annotations [a], parameters [p1,p2], return type [] and body [b] give [a,p1,p2,b].
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Folded<FSharpOption<ReturnType>, global::System.Collections.Generic.IEnumerable<r>> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<r>> pbacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            // Of the four joined parts, only the annotations and parameters come from fields; the
            // return type and body come straight from this call's arguments.
            Folded<FSharpList<Annotation>, global::System.Collections.Generic.IEnumerable<r>> annosacc = this.annosacc;

            Folded<ParameterDeclaration, global::System.Collections.Generic.IEnumerable<r>> paramacc = this.paramacc;

            // Order of the joined result: annotation results first, then parameter results, then
            // return-type results, then body results. SeqModule.Append is lazy, so nothing from the
            // four inputs is enumerated until the caller walks the result.
            return SeqModule.Append<r>(SeqModule.Append<r>(SeqModule.Append<r>(annosacc.ResultValue, paramacc.ResultValue), retOpt.ResultValue), pbacc.ResultValue);
        }
    }
    /// <summary>
    /// For a folded property, returns its result unchanged; this function takes only the context,
    /// the folded property and the position list.
    /// </summary>
    [Serializable]
    internal sealed class PropertySelector5<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal PropertySelector5()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Folded<Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<r>> pacc, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {
            return pacc.ResultValue;
        }

        /// <summary>
        /// One shared instance per element type.
        /// </summary>
        internal static readonly PropertySelector5<r> Instance = new PropertySelector5<r>();
    }
    /// <summary>
    /// Puts one table relation's result ahead of the result for the relations after it. Example:
    /// tracc [t1] and trsacc [t2,t3] give [t1,t2,t3]; with an empty trsacc the result is just [t1].
    /// </summary>
    [Serializable]
    internal sealed class TableRelationAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<TableRelation, global::System.Collections.Generic.IEnumerable<r>>, Folded<FSharpList<TableRelation>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal TableRelationAppender()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Folded<TableRelation, global::System.Collections.Generic.IEnumerable<r>> tracc, Folded<FSharpList<TableRelation>, global::System.Collections.Generic.IEnumerable<r>> trsacc)
        {
            // Lazy, so neither input is enumerated here; each enumeration of the result walks both
            // inputs again.
            return SeqModule.Append<r>(tracc.ResultValue, trsacc.ResultValue);
        }

        internal static readonly TableRelationAppender<r> Instance = new TableRelationAppender<r>();
    }
    /// <summary>
    /// Joins three folded parts in argument order: the leading condition list, the qualified
    /// table-field name, then the trailing condition list. Example: cacc [c1], tablefieldacc [f]
    /// and facc [c2,c3] give [c1,f,c2,c3].
    /// </summary>
    [Serializable]
    internal sealed class QualifiedConditionAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>>, Folded<QualifiedName, global::System.Collections.Generic.IEnumerable<r>>, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal QualifiedConditionAppender()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>> cacc, Folded<QualifiedName, global::System.Collections.Generic.IEnumerable<r>> tablefieldacc, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>> facc)
        {
            // The inner append runs first, so the name's results sit between the two lists rather
            // than after them.
            return SeqModule.Append<r>(SeqModule.Append<r>(cacc.ResultValue, tablefieldacc.ResultValue), facc.ResultValue);
        }

        internal static readonly QualifiedConditionAppender<r> Instance = new QualifiedConditionAppender<r>();
    }
    /// <summary>
    /// Puts a single condition's result ahead of the result for the remaining list. Example: cacc
    /// [c] and csacc [] give [c], and cacc [c] with csacc [d,e] gives [c,d,e].
    /// </summary>
    [Serializable]
    internal sealed class ConditionListAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Condition, global::System.Collections.Generic.IEnumerable<r>>, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal ConditionListAppender()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Folded<Condition, global::System.Collections.Generic.IEnumerable<r>> cacc, Folded<FSharpList<Condition>, global::System.Collections.Generic.IEnumerable<r>> csacc)
        {
            // Lazy concatenation: nothing from either condition result is enumerated until the
            // caller walks the output.
            return SeqModule.Append<r>(cacc.ResultValue, csacc.ResultValue);
        }

        internal static readonly ConditionListAppender<r> Instance = new ConditionListAppender<r>();
    }
    /// <summary>
    /// Joins a field identifier's result with its condition expression's result, identifier first.
    /// Example: facc [f] and vacc [v1,v2] give [f,v1,v2].
    /// </summary>
    [Serializable]
    internal sealed class IdentifierConditionAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, global::System.Collections.Generic.IEnumerable<r>>, Folded<ConditionExpression, global::System.Collections.Generic.IEnumerable<r>>, global::System.Collections.Generic.IEnumerable<r>>
    {
        [CompilerGenerated]
        [DebuggerNonUserCode]
        internal IdentifierConditionAppender()
          : base()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<r> Invoke(Unit ctx, Folded<Identifier, global::System.Collections.Generic.IEnumerable<r>> facc, Folded<ConditionExpression, global::System.Collections.Generic.IEnumerable<r>> vacc)
        {
            return SeqModule.Append<r>(facc.ResultValue, vacc.ResultValue);
        }

        /// <summary>
        /// One shared instance per element type, as for the other stateless combiners.
        /// </summary>
        internal static readonly IdentifierConditionAppender<r> Instance = new IdentifierConditionAppender<r>();
    }
}

/*
 * Supplies the per-node callbacks that a fold over the syntax tree uses to merge child results
 * with one curried combine function. The classes that hold a combine field take already-folded
 * children, each a Folded value exposing ResultValue, and merge their results left to right, so a
 * non-commutative combine sees them in parameter order. Selector classes and the position-awaiting
 * closures pass one child's result straight through and ignore context, numeric id, name and
 * source positions. Factories build those closures from every argument except the position array,
 * which arrives in a second call. Stateless classes expose a shared Instance, and the statement
 * and unit callbacks return F# unit, which is represented as null.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    internal sealed partial class ObjectFoldThunk<c, r> : FSharpFunc<ImmutableArray<Position>, r>
    {
        /// <summary>
        /// Yields the result already folded into tbacc; the position array is accepted to fit the
        /// FSharpFunc shape but does not affect the value.
        /// </summary>
        public override r Invoke(ImmutableArray<Position> p)
        {
            return tbacc.ResultValue;
        }
    }

    /// <summary>
    /// Merges a property result, a query-elements result and a code-declarations result for one
    /// node; ctx is passed along by the fold and is not consulted here.
    /// </summary>
    [Serializable]
    internal sealed class ThreeWayFoldCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, Folded<QueryElements, r>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>
    {
        /// <summary>
        /// Curried binary merge supplied by the caller and applied as combine(a)(b): the first
        /// argument is the running total and the second is the next child result.
        /// </summary>
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [DebuggerNonUserCode]
        internal ThreeWayFoldCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Property, r> pacc, Folded<QueryElements, r> eacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r> cacc)
        {
            // Nests to combine(combine(p, e), c), so with subtraction and results 10, 3 and 2 the
            // value is (10 - 3) - 2 = 5; reordering the calls changes results for any combine that
            // is not associative or commutative. InvokeFast takes the two-argument fast path when
            // combine is an optimized closure, which avoids an intermediate partial application.
            return FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, pacc.ResultValue, eacc.ResultValue), cacc.ResultValue);
        }
    }

    /// <summary>
    /// Pass-through for a node whose body was folded as one tuple of property, query elements and
    /// declarations: the tuple's folded result is already the node's result, so id, name and
    /// positions add nothing.
    /// </summary>
    [Serializable]
    internal sealed class TupleFoldSelector<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, ImmutableArray<Position>, r>
    {
        [DebuggerNonUserCode]
        internal TupleFoldSelector()
        {
        }

        public override r Invoke(c ctx, int id, string name, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> qbacc, ImmutableArray<Position> p)
        {
            return qbacc.ResultValue;
        }

        /// <summary>
        /// Holds no state, so one shared instance per closed generic type serves every call; static
        /// fields exist separately for each instantiation of c and r.
        /// </summary>
        internal static readonly TupleFoldSelector<c, r> Instance = new TupleFoldSelector<c, r>();
    }

    /// <summary>
    /// Merges a property result, optional schema and page-like parts, and a declarations result; an
    /// absent part is skipped rather than combined as some default value.
    /// </summary>
    [Serializable]
    internal sealed class OptionalFoldCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, FSharpOption<Folded<XmlPortSchema, r>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [DebuggerNonUserCode]
        internal OptionalFoldCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Property, r> pacc, FSharpOption<Folded<XmlPortSchema, r>> sacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, r>> rpacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r> cacc)
        {
            r propertyResult = pacc.ResultValue;
            r withSchema;
            // F# represents None as null, so a null option means the schema was absent and the
            // property result carries forward unchanged.
            if (sacc == null)
            {
                withSchema = propertyResult;
            }
            else
            {
                // Some case: the schema's result is folded onto the property result.
                withSchema = FSharpFunc<r, r>.InvokeFast(combine, propertyResult, sacc.Value.ResultValue);
            }
            r withPage;
            // Same rule for the optional nested part, which is combined after the schema so the
            // results keep parameter order.
            if (rpacc == null)
            {
                withPage = withSchema;
            }
            else
            {
                withPage = FSharpFunc<r, r>.InvokeFast(combine, withSchema, rpacc.Value.ResultValue);
            }
            // Declarations are merged last. With addition as combine and results of property 1,
            // schema absent, nested part 3 and declarations 4, withSchema is 1, withPage is 1 + 3
            // = 4, and the return is 4 + 4 = 8; with list append the output lists property,
            // schema, nested part, then declarations.
            return FSharpFunc<r, r>.InvokeFast(combine, withPage, cacc.ResultValue);
        }
    }

    /// <summary>
    /// Pass-through for a node whose body is one folded tuple, including the optional parts; the
    /// node's id, name and positions do not change the result.
    /// </summary>
    [Serializable]
    internal sealed class NamedFoldSelector<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r>, ImmutableArray<Position>, r>
    {
        [DebuggerNonUserCode]
        internal NamedFoldSelector()
        {
        }

        public override r Invoke(c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, r> xbacc, ImmutableArray<Position> p)
        {
            return xbacc.ResultValue;
        }

        internal static readonly NamedFoldSelector<c, r> Instance = new NamedFoldSelector<c, r>();
    }

    /// <summary>
    /// Merges property, procedure and event results in that order, as combine(combine(property,
    /// procedure), event).
    /// </summary>
    [Serializable]
    internal sealed class PropertyProcedureEventCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, Folded<ProcedureDeclaration, r>, Folded<EventDeclaration, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [DebuggerNonUserCode]
        internal PropertyProcedureEventCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Property, r> pacc, Folded<ProcedureDeclaration, r> pdacc, Folded<EventDeclaration, r> edacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, pacc.ResultValue, pdacc.ResultValue), edacc.ResultValue);
        }
    }

    /// <summary>
    /// Pass-through for a named node whose body folds to one property, procedure and event tuple.
    /// </summary>
    [Serializable]
    internal sealed class PropertyProcedureEventSelector<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, r>, ImmutableArray<Position>, r>
    {
        [DebuggerNonUserCode]
        internal PropertyProcedureEventSelector()
        {
        }

        public override r Invoke(c ctx, string name, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, r> bacc, ImmutableArray<Position> p)
        {
            return bacc.ResultValue;
        }

        internal static readonly PropertyProcedureEventSelector<c, r> Instance = new PropertyProcedureEventSelector<c, r>();
    }

    /// <summary>
    /// Two-child case: one combine call, with the property result first and the enum value result
    /// second.
    /// </summary>
    [Serializable]
    internal sealed class PropertyEnumCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, Folded<EnumValue, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [DebuggerNonUserCode]
        internal PropertyEnumCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Property, r> pacc, Folded<EnumValue, r> vacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, pacc.ResultValue, vacc.ResultValue);
        }
    }

    /// <summary>
    /// Takes the node's arguments in two stages. Invoke receives everything except the position
    /// array and returns a closure that waits for it. The interface references are captured, but
    /// the final value is the body's folded result.
    /// </summary>
    [Serializable]
    internal sealed class EnumValueFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, EnumValue>, r>, FSharpFunc<ImmutableArray<Position>, r>>
    {
        [DebuggerNonUserCode]
        internal EnumValueFoldFactory()
        {
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, r> bacc)
        {
            // Each call allocates a fresh closure holding these arguments, while the factory
            // itself stays stateless and is shared through Instance.
            return new EnumValueFoldClosure<c, r>(this, ctx, id, name, interfaces, bacc);
        }

        internal static readonly EnumValueFoldFactory<c, r> Instance = new EnumValueFoldFactory<c, r>();
    }

    /// <summary>
    /// Second stage of EnumValueFoldFactory: holds the arguments of the first call until the
    /// position array arrives.
    /// </summary>
    [Serializable]
    internal sealed class EnumValueFoldClosure<c, r> : FSharpFunc<ImmutableArray<Position>, r>
    {
        /// <summary>
        /// Back-reference to the factory that built this closure, hidden from the debugger's
        /// variable view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EnumValueFoldFactory<c, r> Factory;

        public c ctx;

        public int id;

        public string name;

        public FSharpList<ObjectReference> interfaces;

        public Folded<Tuple<Property, EnumValue>, r> bacc;

        [DebuggerNonUserCode]
        internal EnumValueFoldClosure(EnumValueFoldFactory<c, r> factory, c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, r> bacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.interfaces = interfaces;
            this.bacc = bacc;
        }

        /// <summary>
        /// Completes the two-stage call; the result equals the captured body result whatever
        /// positions are passed.
        /// </summary>
        public override r Invoke(ImmutableArray<Position> p)
        {
            return bacc.ResultValue;
        }
    }

    /// <summary>
    /// Same two-stage pattern as EnumValueFoldFactory, for a node that carries one object reference
    /// instead of a list of interfaces.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, EnumValue>, r>, FSharpFunc<ImmutableArray<Position>, r>>
    {
        [DebuggerNonUserCode]
        internal ObjectReferenceFoldFactory()
        {
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, r> bacc)
        {
            return new ObjectReferenceFoldClosure<c, r>(this, ctx, id, name, oref, bacc);
        }

        internal static readonly ObjectReferenceFoldFactory<c, r> Instance = new ObjectReferenceFoldFactory<c, r>();
    }

    [Serializable]
    internal sealed class ObjectReferenceFoldClosure<c, r> : FSharpFunc<ImmutableArray<Position>, r>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ObjectReferenceFoldFactory<c, r> Factory;

        public c ctx;

        public int id;

        public string name;

        public ObjectReference oref;

        public Folded<Tuple<Property, EnumValue>, r> bacc;

        [DebuggerNonUserCode]
        internal ObjectReferenceFoldClosure(ObjectReferenceFoldFactory<c, r> factory, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, r> bacc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.bacc = bacc;
        }

        /// <summary>
        /// Returns the captured body result; the object reference and the positions play no part in
        /// it.
        /// </summary>
        public override r Invoke(ImmutableArray<Position> p)
        {
            return bacc.ResultValue;
        }
    }

    /// <summary>
    /// Pass-through for a named node whose body folds to properties alone.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFoldSelector<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Property, r>, ImmutableArray<Position>, r>
    {
        [DebuggerNonUserCode]
        internal PropertyFoldSelector()
        {
        }

        public override r Invoke(c ctx, string name, Folded<Property, r> pracc, ImmutableArray<Position> p)
        {
            return pracc.ResultValue;
        }

        internal static readonly PropertyFoldSelector<c, r> Instance = new PropertyFoldSelector<c, r>();
    }

    /// <summary>
    /// Like PropertyFoldSelector, but the node also carries an object reference, which does not
    /// affect the result.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferencePropertySelector<c, r> : OptimizedClosures.FSharpFunc<c, string, ObjectReference, Folded<Property, r>, ImmutableArray<Position>, r>
    {
        [DebuggerNonUserCode]
        internal ObjectReferencePropertySelector()
        {
        }

        public override r Invoke(c ctx, string name, ObjectReference oref, Folded<Property, r> pracc, ImmutableArray<Position> p)
        {
            return pracc.ResultValue;
        }

        internal static readonly ObjectReferencePropertySelector<c, r> Instance = new ObjectReferencePropertySelector<c, r>();
    }

    /// <summary>
    /// Pass-through for a node with a numeric id, a name and a properties body.
    /// </summary>
    [Serializable]
    internal sealed class IdentifiedPropertySelector<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Property, r>, ImmutableArray<Position>, r>
    {
        [DebuggerNonUserCode]
        internal IdentifiedPropertySelector()
        {
        }

        public override r Invoke(c ctx, int id, string name, Folded<Property, r> pracc, ImmutableArray<Position> p)
        {
            return pracc.ResultValue;
        }

        internal static readonly IdentifiedPropertySelector<c, r> Instance = new IdentifiedPropertySelector<c, r>();
    }

    /// <summary>
    /// Two-stage variant whose body folds to properties alone; the closure returns that result once
    /// the positions arrive.
    /// </summary>
    [Serializable]
    internal sealed class IdentifiedObjectReferenceFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>
    {
        [DebuggerNonUserCode]
        internal IdentifiedObjectReferenceFoldFactory()
        {
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Property, r> pracc)
        {
            return new IdentifiedObjectReferenceFoldClosure<c, r>(this, ctx, id, name, oref, pracc);
        }

        internal static readonly IdentifiedObjectReferenceFoldFactory<c, r> Instance = new IdentifiedObjectReferenceFoldFactory<c, r>();
    }

    [Serializable]
    internal sealed class IdentifiedObjectReferenceFoldClosure<c, r> : FSharpFunc<ImmutableArray<Position>, r>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IdentifiedObjectReferenceFoldFactory<c, r> Factory;

        public c ctx;

        public int id;

        public string name;

        public ObjectReference oref;

        public Folded<Property, r> pracc;

        [DebuggerNonUserCode]
        internal IdentifiedObjectReferenceFoldClosure(IdentifiedObjectReferenceFoldFactory<c, r> factory, c ctx, int id, string name, ObjectReference oref, Folded<Property, r> pracc)
        {
            Factory = factory;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.pracc = pracc;
        }

        /// <summary>
        /// The result is the captured property result regardless of p.
        /// </summary>
        public override r Invoke(ImmutableArray<Position> p)
        {
            return pracc.ResultValue;
        }
    }

    /// <summary>
    /// Same signature and behaviour as PropertyFoldSelector: returns the property result unchanged.
    /// </summary>
    [Serializable]
    internal sealed class NamedPropertySelector<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Property, r>, ImmutableArray<Position>, r>
    {
        [DebuggerNonUserCode]
        internal NamedPropertySelector()
        {
        }

        public override r Invoke(c ctx, string name, Folded<Property, r> pracc, ImmutableArray<Position> p)
        {
            return pracc.ResultValue;
        }

        internal static readonly NamedPropertySelector<c, r> Instance = new NamedPropertySelector<c, r>();
    }

    /// <summary>
    /// Merges the property result with the assembly result, property first.
    /// </summary>
    [Serializable]
    internal sealed class AssemblyFoldCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, r>, Folded<DotNetAssembly, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;

        [DebuggerNonUserCode]
        internal AssemblyFoldCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine)
        {
            this.combine = combine;
        }

        public override r Invoke(c ctx, Folded<Property, r> pacc, Folded<DotNetAssembly, r> dnaacc)
        {
            return FSharpFunc<r, r>.InvokeFast(combine, pacc.ResultValue, dnaacc.ResultValue);
        }
    }

    /// <summary>
    /// Pass-through for a named node whose body folds to a property and assembly tuple.
    /// </summary>
    [Serializable]
    internal sealed class AssemblyTupleSelector<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Tuple<Property, DotNetAssembly>, r>, ImmutableArray<Position>, r>
    {
        [DebuggerNonUserCode]
        internal AssemblyTupleSelector()
        {
        }

        public override r Invoke(c ctx, string name, Folded<Tuple<Property, DotNetAssembly>, r> bacc, ImmutableArray<Position> p)
        {
            return bacc.ResultValue;
        }

        internal static readonly AssemblyTupleSelector<c, r> Instance = new AssemblyTupleSelector<c, r>();
    }

    /// <summary>
    /// Fixed to Unit for both context and result, so there is nothing to merge: the two statement
    /// results and the positions are ignored.
    /// </summary>
    [Serializable]
    internal sealed class StatementSequenceCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        [DebuggerNonUserCode]
        internal StatementSequenceCombiner()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<Statement, Unit> s1acc, Folded<Statement, Unit> s2acc, ImmutableArray<Position> p)
        {
            // F# represents the unit value as null, so this returns unit rather than a missing
            // result.
            return null;
        }

        internal static readonly StatementSequenceCombiner Instance = new StatementSequenceCombiner();
    }

    /// <summary>
    /// Unit-to-unit function that returns unit for any input; it fits wherever the fold expects a
    /// function over a Unit context.
    /// </summary>
    [Serializable]
    internal sealed class UnitFunction : FSharpFunc<Unit, Unit>
    {
        [DebuggerNonUserCode]
        internal UnitFunction()
        {
        }

        public override Unit Invoke(Unit ctx)
        {
            return null;
        }

        internal static readonly UnitFunction Instance = new UnitFunction();
    }
}

/*
 * Turns fold results over syntax nodes into F# function values that produce sequences of r. Some
 * classes join the result sequences of child folds with Seq.append in a fixed order. Others return
 * the result of one fold and ignore the header values passed with it. The factory classes capture
 * their arguments in closure objects whose Invoke takes a position array and returns the captured
 * fold's result. Stateless classes are shared through static Instance fields, and closure objects
 * keep their captured values in fields set once by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Closure over one object's fold, built with every value it will need. Invoke returns only
    /// tbacc.ResultValue, so the other captured fields do not affect what it yields.
    /// </summary>
    [Serializable]
    internal sealed class ObjectFoldClosure<r>
      : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
        /// <summary>
        /// The FoldContext passed in at construction; hidden from the debugger view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SuperCombiner.FoldContext<r> Owner;

        public Microsoft.FSharp.Core.Unit ctx;

        public int id;

        public string name;

        public ObjectReference ObjectRef;

        /// <summary>
        /// The fold whose ResultValue Invoke returns. Its input tuple pairs property, fields, keys
        /// and optional field groups with the shared tuple of variable lists, procedure, event and
        /// position array.
        /// </summary>
        public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> tbacc;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ObjectFoldClosure(SuperCombiner.FoldContext<r> owner, Microsoft.FSharp.Core.Unit ctx, int id, string name, ObjectReference objectRef, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> tbacc)
        {
            this.Owner = owner;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.ObjectRef = objectRef;
            this.tbacc = tbacc;
        }

        /// <summary>
        /// Reads the result each time it is called rather than caching it, so every call returns
        /// tbacc.ResultValue as it is at that moment.
        /// </summary>
        public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
        {
            return this.tbacc.ResultValue;
        }
    }

    /// <summary>
    /// Joins the three child results of a query-like node into one sequence with no separator or
    /// deduplication.
    /// </summary>
    [Serializable]
    internal sealed class ConcatAccumulators<r>
      : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, Folded<QueryElements, IEnumerable<r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConcatAccumulators()
        {

        }

        /// <summary>
        /// Order is property results, then element results, then the trailing tuple's results. For
        /// example, pacc [a], eacc [b, c] and cacc [] give [a, b, c]. Seq.append is lazy, so the
        /// child sequences are only enumerated when the joined sequence is consumed.
        /// </summary>
        public override IEnumerable<r> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, Folded<QueryElements, IEnumerable<r>> eacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
        {
            return SeqModule.Append<r>(SeqModule.Append<r>(pacc.ResultValue, eacc.ResultValue), cacc.ResultValue);
        }

        /// <summary>
        /// The class holds no state, so one shared instance per r serves every call.
        /// </summary>
        internal static readonly ConcatAccumulators<r> Instance = new ConcatAccumulators<r>();
    }

    /// <summary>
    /// Picks out the body fold's result for a query node and ignores the context, id, name and
    /// position arguments.
    /// </summary>
    [Serializable]
    internal sealed class QueryAccumulatorSelector<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal QueryAccumulatorSelector()
        {

        }

        public override IEnumerable<r> Invoke(Unit ctx, int id, string name, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> qbacc, ImmutableArray<Position> p)
        {
            return qbacc.ResultValue;
        }

        internal static readonly QueryAccumulatorSelector<r> Instance = new QueryAccumulatorSelector<r>();
    }

    /// <summary>
    /// Joins property results with the results of two optional children and a required trailing
    /// fold, skipping any child that is absent.
    /// </summary>
    [Serializable]
    internal sealed class OptionalSchemaAppender<r>
      : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<XmlPortSchema, IEnumerable<r>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal OptionalSchemaAppender()
        {

        }

        /// <summary>
        /// Order is properties, schema (if present), page part (if present), then the trailing
        /// tuple. For example, with sacc None and rpacc Some you get pacc, then rpacc, then cacc.
        /// </summary>
        public override IEnumerable<r> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<XmlPortSchema, IEnumerable<r>>> sacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<r>>> rpacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
        {
            // An F# None option is null in .NET, so the null test skips a missing schema and keeps
            // the property results unchanged.
            IEnumerable<r> withSchema = sacc == null ? pacc.ResultValue : SeqModule.Append<r>(pacc.ResultValue, sacc.Value.ResultValue);
            // Builds on withSchema, so the page results always come after any schema results.
            IEnumerable<r> withPage = rpacc == null ? withSchema : SeqModule.Append<r>(withSchema, rpacc.Value.ResultValue);
            // The trailing fold is required and is always appended last.
            return SeqModule.Append<r>(withPage, cacc.ResultValue);
        }

        internal static readonly OptionalSchemaAppender<r> Instance = new OptionalSchemaAppender<r>();
    }

    /// <summary>
    /// Returns the body fold's result for an XML-port-shaped node, whose input holds properties, an
    /// optional schema, an optional page part and the shared tuple. Only xbacc affects the result.
    /// </summary>
    [Serializable]
    internal sealed class XmlAccumulatorSelector<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal XmlAccumulatorSelector()
        {

        }

        public override IEnumerable<r> Invoke(Unit ctx, int id, string name, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<r>> xbacc, ImmutableArray<Position> p)
        {
            return xbacc.ResultValue;
        }

        internal static readonly XmlAccumulatorSelector<r> Instance = new XmlAccumulatorSelector<r>();
    }

    /// <summary>
    /// Joins member results in the order properties, procedures, events. For example, [p1], [],
    /// [e1] give [p1, e1].
    /// </summary>
    [Serializable]
    internal sealed class ConcatMemberFolds<r>
      : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, Folded<ProcedureDeclaration, IEnumerable<r>>, Folded<EventDeclaration, IEnumerable<r>>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConcatMemberFolds()
        {

        }

        public override IEnumerable<r> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, Folded<ProcedureDeclaration, IEnumerable<r>> pdacc, Folded<EventDeclaration, IEnumerable<r>> edacc)
        {
            return SeqModule.Append<r>(SeqModule.Append<r>(pacc.ResultValue, pdacc.ResultValue), edacc.ResultValue);
        }

        internal static readonly ConcatMemberFolds<r> Instance = new ConcatMemberFolds<r>();
    }

    /// <summary>
    /// Returns the body fold's result. The name and position arguments do not change it.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureEventSelector<r>
      : OptimizedClosures.FSharpFunc<Unit, string, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ProcedureEventSelector()
        {

        }

        public override IEnumerable<r> Invoke(Unit ctx, string name, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, IEnumerable<r>> bacc, ImmutableArray<Position> p)
        {
            return bacc.ResultValue;
        }

        internal static readonly ProcedureEventSelector<r> Instance = new ProcedureEventSelector<r>();
    }

    /// <summary>
    /// Joins enum results with the property results first and the value results after them.
    /// </summary>
    [Serializable]
    internal sealed class ConcatEnumFolds<r>
      : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, Folded<EnumValue, IEnumerable<r>>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConcatEnumFolds()
        {

        }

        public override IEnumerable<r> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, Folded<EnumValue, IEnumerable<r>> vacc)
        {
            return SeqModule.Append<r>(pacc.ResultValue, vacc.ResultValue);
        }

        internal static readonly ConcatEnumFolds<r> Instance = new ConcatEnumFolds<r>();
    }

    /// <summary>
    /// Curried factory: given the header values and the body fold, it returns a function that still
    /// needs a position array. The actual result is deferred until that function is invoked.
    /// </summary>
    [Serializable]
    internal sealed class EnumTypeFactory<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, EnumValue>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EnumTypeFactory()
        {

        }

        /// <summary>
        /// Passes itself as owner, together with every argument, so the returned closure carries
        /// the full header for later inspection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
        {
            // A new closure is made on every call, and no caching is done here.
            return new SuperCombiner.EnumTypeSequence<r>(this, ctx, id, name, interfaces, bacc);
        }

        internal static readonly EnumTypeFactory<r> Instance = new EnumTypeFactory<r>();
    }

    /// <summary>
    /// Function value produced by EnumTypeFactory. Invoking it with any position array returns
    /// bacc's result.
    /// </summary>
    [Serializable]
    internal sealed class EnumTypeSequence<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SuperCombiner.EnumTypeFactory<r> Owner;

        public Microsoft.FSharp.Core.Unit ctx;

        public int id;

        public string name;

        /// <summary>
        /// The interface references given for the enum type. They are kept but do not affect the
        /// result.
        /// </summary>
        public FSharpList<ObjectReference> interfaces;

        /// <summary>
        /// The fold whose ResultValue is returned from Invoke.
        /// </summary>
        public Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EnumTypeSequence(SuperCombiner.EnumTypeFactory<r> owner, Microsoft.FSharp.Core.Unit ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
        {
            this.Owner = owner;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.interfaces = interfaces;
            this.bacc = bacc;
        }

        /// <summary>
        /// Reads bacc.ResultValue each time it is called, without caching it.
        /// </summary>
        public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
        {
            return this.bacc.ResultValue;
        }
    }

    /// <summary>
    /// Like EnumTypeFactory, but it captures a single ObjectReference in place of an interface list
    /// and builds an EnumObjectSequence.
    /// </summary>
    [Serializable]
    internal sealed class EnumObjectFactory<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference, Folded<Tuple<Property, EnumValue>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EnumObjectFactory()
        {

        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
        {
            // Each call yields a separate closure that holds these exact arguments.
            return new SuperCombiner.EnumObjectSequence<r>(this, ctx, id, name, oref, bacc);
        }

        internal static readonly EnumObjectFactory<r> Instance = new EnumObjectFactory<r>();
    }

    /// <summary>
    /// Function value produced by EnumObjectFactory. Its result comes only from the captured bacc.
    /// </summary>
    [Serializable]
    internal sealed class EnumObjectSequence<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SuperCombiner.EnumObjectFactory<r> Owner;

        public Microsoft.FSharp.Core.Unit ctx;

        public int id;

        public string name;

        /// <summary>
        /// The single object reference given to the factory. It is kept but does not affect the
        /// result.
        /// </summary>
        public ObjectReference oref;

        public Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EnumObjectSequence(SuperCombiner.EnumObjectFactory<r> owner, Microsoft.FSharp.Core.Unit ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, IEnumerable<r>> bacc)
        {
            this.Owner = owner;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.bacc = bacc;
        }

        /// <summary>
        /// Returns the captured fold's result no matter which position array is passed.
        /// </summary>
        public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
        {
            return this.bacc.ResultValue;
        }
    }

    /// <summary>
    /// Returns the property fold's result for a node whose header is just a name. The context, name
    /// and position do not change it.
    /// </summary>
    [Serializable]
    internal sealed class PropertyAccumulatorSelector2<r>
      : OptimizedClosures.FSharpFunc<Unit, string, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyAccumulatorSelector2()
        {

        }

        public override IEnumerable<r> Invoke(Unit ctx, string name, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
        {
            return pracc.ResultValue;
        }

        internal static readonly PropertyAccumulatorSelector2<r> Instance = new PropertyAccumulatorSelector2<r>();
    }

    /// <summary>
    /// Same as PropertyAccumulatorSelector2, but it also takes an object reference, which it does
    /// not read.
    /// </summary>
    [Serializable]
    internal sealed class PropertyObjectAccumulatorSelector<r>
      : OptimizedClosures.FSharpFunc<Unit, string, ObjectReference, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyObjectAccumulatorSelector()
        {

        }

        public override IEnumerable<r> Invoke(Unit ctx, string name, ObjectReference oref, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
        {
            return pracc.ResultValue;
        }

        internal static readonly PropertyObjectAccumulatorSelector<r> Instance = new PropertyObjectAccumulatorSelector<r>();
    }

    /// <summary>
    /// Same selection for a node whose header is an id and a name. Only pracc determines the
    /// output.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdAccumulatorSelector<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyIdAccumulatorSelector()
        {

        }

        public override IEnumerable<r> Invoke(Unit ctx, int id, string name, Folded<Property, IEnumerable<r>> pracc, ImmutableArray<Position> p)
        {
            return pracc.ResultValue;
        }

        internal static readonly PropertyIdAccumulatorSelector<r> Instance = new PropertyIdAccumulatorSelector<r>();
    }

    /// <summary>
    /// Factory that captures an id, name, object reference and property fold into a
    /// PropertyAccessClosure. The closure is finished later by passing a position array.
    /// </summary>
    [Serializable]
    internal sealed class CombinerState<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference, Folded<Property, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CombinerState()
        {

        }

        /// <summary>
        /// Passes itself as the first constructor argument, followed by every value it was given,
        /// in the same order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, int id, string name, ObjectReference oref, Folded<Property, IEnumerable<r>> pracc)
        {
            return new SuperCombiner.PropertyAccessClosure<r>(this, ctx, id, name, oref, pracc);
        }

        /// <summary>
        /// The class holds no state, so one shared instance per r is enough.
        /// </summary>
        internal static readonly CombinerState<r> Instance = new CombinerState<r>();
    }
}

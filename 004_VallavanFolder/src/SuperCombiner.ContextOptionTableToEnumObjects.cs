/*
 * Merges the results of folding each part of a syntax node into one optional result for the whole
 * node, keeping the first part whose fold produced Some in a fixed order. Each class is an F#
 * function object with no state of its own, shared through its static Instance; the combiners read
 * the ResultValue of accumulators that were already folded. The table, binding and enum-interface
 * factories are curried: their Invoke stores its arguments in a continuation object, and that
 * object yields a result once it is handed the node's positions. Since F# represents None as null,
 * `a ?? b` keeps a when it is Some and otherwise falls through to b.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Takes the first group of arguments for a table node and returns a continuation that
        /// still needs the positions, so the caller applies the positions as a separate step.
        /// </summary>
        [Serializable]
        internal sealed class TableFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, Folded<FSharpList<SystemField>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
        {
            internal TableFoldFactory()
            {
            }

            /// <summary>
            /// Builds a new continuation on each call; the factory itself stays shared because the
            /// captured values live only in the continuation.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> tbacc, Folded<FSharpList<SystemField>, FSharpOption<r>> sfsacc) =>
                new TableFoldContinuation<c, r>(this, ctx, id, name, tbacc, sfsacc);

            /// <summary>
            /// Static readonly fields are per closed generic type, so each pair of c and r gets one
            /// shared factory.
            /// </summary>
            internal static readonly TableFoldFactory<c, r> Instance = new TableFoldFactory<c, r>();
        }

        /// <summary>
        /// Holds the arguments captured by TableFoldFactory until the table's positions arrive.
        /// </summary>
        [Serializable]
        internal sealed class TableFoldContinuation<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
        {
            /// <summary>
            /// Back-reference to the factory that created this continuation.
            /// </summary>
            public TableFoldFactory<c, r> parentFactory;
            public c ctx;
            public int id;
            public string name;
            /// <summary>
            /// The folded table body: properties, fields, keys, optional field groups and code
            /// sections.
            /// </summary>
            public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> tbacc;
            /// <summary>
            /// The folded list of system fields; it is consulted only when the table body yields
            /// None.
            /// </summary>
            public Folded<FSharpList<SystemField>, FSharpOption<r>> SystemFieldAccumulator;

            internal TableFoldContinuation(TableFoldFactory<c, r> factory, c ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> tbacc, Folded<FSharpList<SystemField>, FSharpOption<r>> sfsacc)
            {
                parentFactory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.tbacc = tbacc;
                SystemFieldAccumulator = sfsacc;
            }

            /// <summary>
            /// The table body takes precedence over the system fields. For example, if tbacc yields
            /// None and the system fields yield Some(x), the result is Some(x); if both yield Some,
            /// the table body's value wins. The positions p do not affect the outcome.
            /// </summary>
            public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
            {
                FSharpOption<r> tableResult = tbacc.ResultValue;
                FSharpOption<r> systemFieldResult = SystemFieldAccumulator.ResultValue;
                return tableResult ?? systemFieldResult;
            }
        }

        /// <summary>
        /// Curried factory for a node that carries an ObjectReference besides the usual id and
        /// name, such as an extension bound to another object.
        /// </summary>
        [Serializable]
        internal sealed class BindingFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
        {
            internal BindingFoldFactory()
            {
            }

            /// <summary>
            /// Returns a new continuation holding the ObjectReference and the folded body until the
            /// positions are supplied.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> tbacc) =>
                new BindingFoldContinuation<c, r>(this, ctx, id, name, bid, tbacc);

            internal static readonly BindingFoldFactory<c, r> Instance = new BindingFoldFactory<c, r>();
        }

        /// <summary>
        /// Holds the arguments captured by BindingFoldFactory.
        /// </summary>
        [Serializable]
        internal sealed class BindingFoldContinuation<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
        {
            public BindingFoldFactory<c, r> parentFactory;
            public c ctx;
            public int id;
            public string name;
            /// <summary>
            /// The object reference the node is bound to; the result is taken only from the folded
            /// body.
            /// </summary>
            public ObjectReference ObjectBinding;
            public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> tbacc;

            internal BindingFoldContinuation(BindingFoldFactory<c, r> factory, c ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> tbacc)
            {
                parentFactory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                ObjectBinding = bid;
                this.tbacc = tbacc;
            }

            /// <summary>
            /// Returns the folded body's result directly, so a None here means nothing in the body
            /// produced a value.
            /// </summary>
            public override FSharpOption<r> Invoke(ImmutableArray<Position> p) =>
                tbacc.ResultValue;
        }

        /// <summary>
        /// Combines a query's three folded parts: its properties, its elements and its code
        /// sections.
        /// </summary>
        [Serializable]
        internal sealed class PropertyQueryFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, Folded<QueryElements, FSharpOption<r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>
        {
            internal PropertyQueryFolder()
            {
            }

            /// <summary>
            /// Precedence is properties, then query elements, then code; the first Some is returned
            /// and later parts are not consulted.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, Folded<QueryElements, FSharpOption<r>> eacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>> cacc)
            {
                // If the properties yield Some, eacc is never read, because ?? evaluates its right
                // side only when the left side is null.
                FSharpOption<r> first = pacc.ResultValue ?? eacc.ResultValue;
                FSharpOption<r> codeResult = cacc.ResultValue;
                return first ?? codeResult;
            }

            internal static readonly PropertyQueryFolder<c, r> Instance = new PropertyQueryFolder<c, r>();
        }

        /// <summary>
        /// Folder for a query node as a whole, taking the folded body and the positions in one call
        /// rather than curried.
        /// </summary>
        [Serializable]
        internal sealed class QueryBodyFolder<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal QueryBodyFolder()
            {
            }

            /// <summary>
            /// The combined body already encodes the precedence among its parts, so its result is
            /// passed through as it is.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, int id, string name, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> qbacc, ImmutableArray<Position> p) =>
                qbacc.ResultValue;

            internal static readonly QueryBodyFolder<c, r> Instance = new QueryBodyFolder<c, r>();
        }

        /// <summary>
        /// Combines an XmlPort's folded parts. The schema and the request page are optional and
        /// come in as FSharpOption, where null means the part is absent.
        /// </summary>
        [Serializable]
        internal sealed class PageFoldCombiner<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, FSharpOption<Folded<XmlPortSchema, FSharpOption<r>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpOption<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>
        {
            internal PageFoldCombiner()
            {
            }

            /// <summary>
            /// Precedence is properties, then schema, then request page, then code. For example,
            /// with pacc None, sacc Some(Some y) and cacc Some z, the result is Some y.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, FSharpOption<Folded<XmlPortSchema, FSharpOption<r>>> sacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpOption<r>>> rpacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>> cacc)
            {
                FSharpOption<r> result = pacc.ResultValue;
                // A missing schema is skipped rather than dereferenced, leaving result unchanged.
                if (sacc != null)
                {
                    FSharpOption<r> schemaResult = sacc.Value.ResultValue;
                    result = result ?? schemaResult;
                }
                // Same check for the request page: only a present page can supply a value, and
                // only when nothing earlier produced Some.
                if (rpacc != null)
                {
                    FSharpOption<r> pageResult = rpacc.Value.ResultValue;
                    result = result ?? pageResult;
                }
                // Code sections are the last fallback; if every part yields None, the method
                // returns None.
                FSharpOption<r> codeResult = cacc.ResultValue;
                return result ?? codeResult;
            }

            internal static readonly PageFoldCombiner<c, r> Instance = new PageFoldCombiner<c, r>();
        }

        /// <summary>
        /// Folder for an XmlPort node as a whole, taking its id, name, folded body and positions in
        /// a single call.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortFolder<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal XmlPortFolder()
            {
            }

            /// <summary>
            /// Passes through the body result that PageFoldCombiner has already ordered.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> xbacc, ImmutableArray<Position> p) =>
                xbacc.ResultValue;

            internal static readonly XmlPortFolder<c, r> Instance = new XmlPortFolder<c, r>();
        }

        /// <summary>
        /// Combines properties, procedures and events for a node made of these three kinds of
        /// parts.
        /// </summary>
        [Serializable]
        internal sealed class PropertyProcedureEventFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, Folded<ProcedureDeclaration, FSharpOption<r>>, Folded<EventDeclaration, FSharpOption<r>>, FSharpOption<r>>
        {
            internal PropertyProcedureEventFolder()
            {
            }

            /// <summary>
            /// The order is properties, then procedures, then events; an event result is used only
            /// when both earlier parts yield None.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, Folded<ProcedureDeclaration, FSharpOption<r>> pdacc, Folded<EventDeclaration, FSharpOption<r>> edacc)
            {
                FSharpOption<r> first = pacc.ResultValue ?? pdacc.ResultValue;
                FSharpOption<r> eventResult = edacc.ResultValue;
                return first ?? eventResult;
            }

            internal static readonly PropertyProcedureEventFolder<c, r> Instance = new PropertyProcedureEventFolder<c, r>();
        }

        /// <summary>
        /// Folder for a node identified by name alone, with no numeric id, whose body holds
        /// properties, procedures and events.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureEventFolder2<c, r> : OptimizedClosures.FSharpFunc<c, string, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal ProcedureEventFolder2()
            {
            }

            /// <summary>
            /// The body result already reflects PropertyProcedureEventFolder's ordering, so it is
            /// returned without change.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, string name, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, FSharpOption<r>> bacc, ImmutableArray<Position> p) =>
                bacc.ResultValue;

            internal static readonly ProcedureEventFolder2<c, r> Instance = new ProcedureEventFolder2<c, r>();
        }

        /// <summary>
        /// Combines an enum's folded properties with its folded values.
        /// </summary>
        [Serializable]
        internal sealed class PropertyEnumFolder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, Folded<EnumValue, FSharpOption<r>>, FSharpOption<r>>
        {
            internal PropertyEnumFolder()
            {
            }

            /// <summary>
            /// Properties take precedence over enum values. For example, pacc None with vacc
            /// Some(v) gives Some(v).
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, Folded<EnumValue, FSharpOption<r>> vacc)
            {
                FSharpOption<r> propertyResult = pacc.ResultValue;
                FSharpOption<r> valueResult = vacc.ResultValue;
                return propertyResult ?? valueResult;
            }

            internal static readonly PropertyEnumFolder<c, r> Instance = new PropertyEnumFolder<c, r>();
        }

        /// <summary>
        /// Curried factory for an enum node that also lists the interfaces it implements.
        /// </summary>
        [Serializable]
        internal sealed class EnumInterfaceFoldFactory<c, r> : OptimizedClosures.FSharpFunc<c, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, EnumValue>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
        {
            internal EnumInterfaceFoldFactory()
            {
            }

            /// <summary>
            /// Stores the interface list and the folded body in a new continuation that waits for
            /// the positions.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, EnumValue>, FSharpOption<r>> bacc) =>
                new EnumInterfaceFoldContinuation<c, r>(this, ctx, id, name, interfaces, bacc);

            /// <summary>
            /// One shared factory per closed generic type, created when the type is first used.
            /// </summary>
            internal static readonly EnumInterfaceFoldFactory<c, r> Instance = new EnumInterfaceFoldFactory<c, r>();
        }

        [Serializable]
        internal sealed partial class EnumInterfaceFoldContinuation<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
        {
            /// <summary>
            /// The factory that produced this continuation.
            /// </summary>
            public EnumInterfaceFoldFactory<c, r> Factory;
            public c ctx;
            public int id;
            public string name;
            /// <summary>
            /// Interface references listed on the enum declaration, kept as an F# list.
            /// </summary>
            public FSharpList<ObjectReference> interfaces;
            /// <summary>
            /// Folded enum body of properties and values, combined in the order PropertyEnumFolder
            /// defines.
            /// </summary>
            public Folded<Tuple<Property, EnumValue>, FSharpOption<r>> bacc;
        }
    }
}

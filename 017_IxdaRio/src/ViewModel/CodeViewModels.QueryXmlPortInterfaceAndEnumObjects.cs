/*
 * Gathers the Container sequences built for queries, XMLports, interfaces, enums, enum extensions,
 * property-only objects and the table-extension result closure by stitching together the results
 * their child nodes already produced. Body folds join the child accumulators' Result sequences in
 * a fixed order: properties first, then the object-specific parts, then the code section. Object
 * folds hand the body result through unchanged and ignore context, id, name, references and
 * positions. Enum and enum-extension folds take their arguments in two steps: the first call
 * captures everything in a result object, and applying that object to positions yields the body
 * result. Each fold class except the result closures keeps one shared, stateless Instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Folder;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    internal sealed partial class TableExtensionResult : FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>
    {
        /// <summary>
        /// Captures the fold arguments so the positions can be supplied in a later call; only the
        /// accumulator matters to Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal TableExtensionResult(TableExtensionFinish parent, NodePath ctx, int id, string name, ObjectReference bid, Folded<System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> tbacc)
        {
            // Stores the parent fold in owner, while the other arguments go into fields named
            // after their parameters.
            owner = parent;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.bid = bid;
            this.tbacc = tbacc;
        }

        /// <summary>
        /// Ignores the positions and returns the table-extension body accumulator's sequence as it
        /// is.
        /// </summary>
        public override IEnumerable<Container> Invoke(ImmutableArray<Position> p)
        {
            return tbacc.Result;
        }
    }

    /// <summary>
    /// Builds a query body from its properties, query elements and code section, in that order.
    /// </summary>
    [Serializable]
    internal sealed class QueryBodyFold : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<Container>>, Folded<QueryElements, IEnumerable<Container>>, Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal QueryBodyFold()
        {
        }

        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Property, IEnumerable<Container>> pacc, Folded<QueryElements, IEnumerable<Container>> eacc, Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc)
        {
            // SeqModule.Append is lazy, so the three child sequences are only walked when the
            // caller enumerates the result. With properties [a], elements [b, c] and code [d],
            // enumeration yields a, b, c, d.
            return SeqModule.Append<Container>(SeqModule.Append<Container>(pacc.Result, eacc.Result), cacc.Result);
        }

        /// <summary>
        /// Holds no state, so one shared instance serves every query body.
        /// </summary>
        internal static readonly QueryBodyFold Instance = new QueryBodyFold();
    }

    [Serializable]
    internal sealed class QueryFold : OptimizedClosures.FSharpFunc<NodePath, int, string, Folded<System.Tuple<Property, QueryElements, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal QueryFold()
        {
        }

        /// <summary>
        /// The query's node path, id, name and positions add nothing here; only the folded body's
        /// Result is returned.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, int id, string name, Folded<System.Tuple<Property, QueryElements, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> qbacc, ImmutableArray<Position> p)
        {
            return qbacc.Result;
        }

        internal static readonly QueryFold Instance = new QueryFold();
    }

    /// <summary>
    /// Builds an XMLport body, where the schema and request-page parts are optional.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortBodyFold : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<Container>>, FSharpOption<Folded<XmlPortSchema, IEnumerable<Container>>>, FSharpOption<Folded<System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<Container>>>, Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal XmlPortBodyFold()
        {
        }

        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Property, IEnumerable<Container>> pacc, FSharpOption<Folded<XmlPortSchema, IEnumerable<Container>>> sacc, FSharpOption<Folded<System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<Container>>> rpacc, Folded<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc)
        {
            // Starts with the property containers so they come first whatever optional parts are
            // present.
            IEnumerable<Container> result = pacc.Result;
            // An F# option of None is represented as null, so this test means the schema is
            // present. A missing schema adds nothing to the result and raises no error.
            if (sacc != null)
            {
                result = SeqModule.Append<Container>(result, sacc.Value.Result);
            }

            // The request-page accumulator is appended after the schema when present, keeping the
            // order properties, schema, request page, code.
            if (rpacc != null)
            {
                result = SeqModule.Append<Container>(result, rpacc.Value.Result);
            }

            // The code-section containers are appended last. For example, properties [a], no
            // schema, request page [r] and code [c] give a, r, c.
            return
                SeqModule.Append
                    <Container>
                    (result,
                     cacc.Result);
        }

        internal static readonly XmlPortBodyFold Instance = new XmlPortBodyFold();
    }

    [Serializable]
    internal sealed class XmlPortFold : OptimizedClosures.FSharpFunc<NodePath, int, string, Folded<System.Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal XmlPortFold()
        {
        }

        /// <summary>
        /// Passes the body result through; id, name, context and positions are not used.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, int id, string name, Folded<System.Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<Container>> xbacc, ImmutableArray<Position> p)
        {
            return xbacc.Result;
        }

        internal static readonly XmlPortFold Instance = new XmlPortFold();
    }

    /// <summary>
    /// Builds an interface body from properties, procedure declarations and event declarations.
    /// </summary>
    [Serializable]
    internal sealed class InterfaceBodyFold : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<Container>>, Folded<ProcedureDeclaration, IEnumerable<Container>>, Folded<EventDeclaration, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal InterfaceBodyFold()
        {
        }

        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Property, IEnumerable<Container>> pacc, Folded<ProcedureDeclaration, IEnumerable<Container>> pdacc, Folded<EventDeclaration, IEnumerable<Container>> edacc)
        {
            // Appends lazily in the order properties, procedures, events.
            return SeqModule.Append<Container>(SeqModule.Append<Container>(pacc.Result, pdacc.Result), edacc.Result);
        }

        internal static readonly InterfaceBodyFold Instance = new InterfaceBodyFold();
    }

    [Serializable]
    internal sealed class InterfaceFold : OptimizedClosures.FSharpFunc<NodePath, string, Folded<System.Tuple<Property, ProcedureDeclaration, EventDeclaration>, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal InterfaceFold()
        {
        }

        /// <summary>
        /// Interfaces carry no id argument. As with the other object folds, only the body
        /// accumulator's Result is returned.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, string name, Folded<System.Tuple<Property, ProcedureDeclaration, EventDeclaration>, IEnumerable<Container>> bacc, ImmutableArray<Position> p)
        {
            return bacc.Result;
        }

        internal static readonly InterfaceFold Instance = new InterfaceFold();
    }

    /// <summary>
    /// Builds an enum or enum-extension body from its properties followed by its values.
    /// </summary>
    [Serializable]
    internal sealed class EnumBodyFold : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<Container>>, Folded<EnumValue, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal EnumBodyFold()
        {
        }

        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Property, IEnumerable<Container>> pacc, Folded<EnumValue, IEnumerable<Container>> vacc)
        {
            // With properties [p] and values [v1, v2], enumeration yields p, v1, v2.
            return SeqModule.Append<Container>(pacc.Result, vacc.Result);
        }

        internal static readonly EnumBodyFold Instance = new EnumBodyFold();
    }

    /// <summary>
    /// Unlike the query and XMLport folds, this fold's Invoke leaves out the positions and returns
    /// a function that still expects them.
    /// </summary>
    [Serializable]
    internal sealed class EnumFold : OptimizedClosures.FSharpFunc<NodePath, int, string, FSharpList<ObjectReference>, Folded<System.Tuple<Property, EnumValue>, IEnumerable<Container>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>>
    {
        [DebuggerNonUserCode]
        internal EnumFold()
        {
        }

        /// <summary>
        /// The caller applies the returned function to the positions to get the containers.
        /// </summary>
        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> Invoke(NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<System.Tuple<Property, EnumValue>, IEnumerable<Container>> bacc)
        {
            // A new EnumResult is created on each call, so arguments from different enums are
            // never shared.
            return (new EnumResult(this, ctx, id, name, interfaces, bacc));
        }

        internal static readonly EnumFold Instance = new EnumFold();
    }

    /// <summary>
    /// Returned by EnumFold; it holds that call's arguments until positions are supplied.
    /// </summary>
    [Serializable]
    internal sealed class EnumResult : FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>
    {
        /// <summary>
        /// Hidden from the debugger view so inspecting a result does not expand back into the fold
        /// singleton.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EnumFold parent;
        public NodePath ctx;
        public int id;
        public string name;
        /// <summary>
        /// The list of implemented interface references is kept with the other arguments but plays
        /// no part in Invoke.
        /// </summary>
        public FSharpList<ObjectReference> interfaces;
        public Folded<System.Tuple<Property, EnumValue>, IEnumerable<Container>> bacc;

        [DebuggerNonUserCode]
        internal EnumResult(EnumFold parent, NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<System.Tuple<Property, EnumValue>, IEnumerable<Container>> bacc)
        {
            this.parent = parent;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.interfaces = interfaces;
            this.bacc = bacc;
        }

        /// <summary>
        /// The positions and every stored field except bacc are ignored; the result is the enum
        /// body accumulator's sequence.
        /// </summary>
        public override IEnumerable<Container> Invoke(ImmutableArray<Position> p)
        {
            return bacc.Result;
        }
    }

    /// <summary>
    /// Works like EnumFold, but takes the single object reference of the extended enum in place of
    /// an interface list.
    /// </summary>
    [Serializable]
    internal sealed class EnumExtensionFold : OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference, Folded<System.Tuple<Property, EnumValue>, IEnumerable<Container>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>>
    {
        [DebuggerNonUserCode]
        internal EnumExtensionFold()
        {
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> Invoke(NodePath ctx, int id, string name, ObjectReference oref, Folded<System.Tuple<Property, EnumValue>, IEnumerable<Container>> bacc)
        {
            // Defers the positions argument by returning a new EnumExtensionResult that holds this
            // call's arguments.
            return (new EnumExtensionResult(this, ctx, id, name, oref, bacc));
        }

        internal static readonly EnumExtensionFold Instance = new EnumExtensionFold();
    }

    /// <summary>
    /// Returned by EnumExtensionFold; applying it to positions yields the enum-extension body's
    /// containers.
    /// </summary>
    [Serializable]
    internal sealed class EnumExtensionResult : FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public EnumExtensionFold parent;
        public NodePath ctx;
        public int id;
        public string name;
        /// <summary>
        /// The extended enum's reference is stored here but not read by Invoke.
        /// </summary>
        public ObjectReference oref;
        public Folded<System.Tuple<Property, EnumValue>, IEnumerable<Container>> bacc;

        [DebuggerNonUserCode]
        internal EnumExtensionResult(EnumExtensionFold parent, NodePath ctx, int id, string name, ObjectReference oref, Folded<System.Tuple<Property, EnumValue>, IEnumerable<Container>> bacc)
        {
            this.parent = parent;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.bacc = bacc;
        }

        /// <summary>
        /// Returns the body accumulator's sequence whatever positions are passed.
        /// </summary>
        public override IEnumerable<Container> Invoke(ImmutableArray<Position> p)
        {
            return bacc.Result;
        }
    }

    /// <summary>
    /// Handles objects identified only by name whose body is a property list, and returns that
    /// property accumulator as the whole result.
    /// </summary>
    [Serializable]
    internal sealed class NamedPropertiesFold : OptimizedClosures.FSharpFunc<NodePath, string, Folded<Property, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal NamedPropertiesFold()
        {
        }

        public override IEnumerable<Container> Invoke(NodePath ctx, string name, Folded<Property, IEnumerable<Container>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        internal static readonly NamedPropertiesFold Instance = new NamedPropertiesFold();
    }

    /// <summary>
    /// Same as NamedPropertiesFold, but for objects that also carry a numeric id.
    /// </summary>
    [Serializable]
    internal sealed class NumberedPropertiesFold : OptimizedClosures.FSharpFunc<NodePath, int, string, Folded<Property, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal NumberedPropertiesFold()
        {
        }

        /// <summary>
        /// The id, name, context and positions are ignored; the property containers become the
        /// object's containers.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, int id, string name, Folded<Property, IEnumerable<Container>> pracc, ImmutableArray<Position> p)
        {
            return pracc.Result;
        }

        internal static readonly NumberedPropertiesFold Instance = new NumberedPropertiesFold();
    }
}

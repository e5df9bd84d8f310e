/*
 * Supplies the function objects that combine positional nodes gathered by a fold over syntax
 * constructs. Each one either concatenates the node sequences already folded from a construct's
 * parts, or returns the folded sequence of a whole body. The append classes join part results with
 * SeqModule.Append in a fixed order: property nodes first, code-section nodes last. The selector
 * and binder classes return one accumulator's Result and never read the path, id, name, references
 * or positions they receive. Binders work in two stages: they first capture their arguments in a
 * closure object, which then answers when it is applied to positions. Stateless classes are shared
 * through a static Instance, and each selector's or binder's body tuple has the same parts that
 * one append class joins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Collections.ArrayModule;
using static Microsoft.FSharp.Collections.ListModule;
using FSharpDelegate = Microsoft.FSharp.Core.OptimizedClosures;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace PositionalNodes
{
    internal static partial class NodeFolders
    {
        internal sealed partial class PositionalResultFunc : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Captures the node path, id, name, object reference and folded body so the closure
            /// can later be applied to positions alone; of these, Invoke reads only tbacc.
            /// </summary>
            [DebuggerNonUserCode]
            internal PositionalResultFunc(object owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference reference, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<Vallavan.Semantics.PositionalNode>> tbacc)
            {
                // Owner is typed as object here, so any creator can be stored as the
                // back-reference.
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                Reference = reference;
                this.tbacc = tbacc;
            }

            /// <summary>
            /// Returns the sequence folded from the body tuple of Property, Fields, Keys, optional
            /// FieldGroups and code tuple; p has no effect, so every call gives whatever
            /// tbacc.Result returns.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return tbacc.Result;
            }
        }

        /// <summary>
        /// Joins three folded parts in order: property nodes, query element nodes, then
        /// code-section nodes. Deriving from OptimizedClosures.FSharpFunc lets F# callers pass all
        /// four arguments in one call instead of through a chain of partial applications.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AppendThreeSections : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.QueryElements, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal AppendThreeSections()
            {
            }

            /// <summary>
            /// ctx is not read. The nesting fixes the order: for pacc=[a], eacc=[b,c] and cacc=[d],
            /// the result enumerates a, b, c, d.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Folder.Folded<Vallavan.Syntax.QueryElements, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Folder.Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<Vallavan.Semantics.PositionalNode>> cacc)
            {
                // SeqModule.Append is lazy, so nothing is enumerated here; each part's Result is
                // walked only when the combined sequence is enumerated, and again on each later
                // enumeration.
                return SeqModule.Append(SeqModule.Append(pacc.Result, eacc.Result), cacc.Result);
            }

            /// <summary>
            /// The class holds no fields, so this one shared instance can serve every call.
            /// </summary>
            internal static readonly AppendThreeSections Instance = new AppendThreeSections();
        }

        /// <summary>
        /// Returns the node sequence folded for a body whose tuple (Property, QueryElements, code
        /// tuple) has the parts AppendThreeSections joins. The path, id, name and positions do not
        /// enter the result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryResultSelector : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.QueryElements, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal QueryResultSelector()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.QueryElements, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<Vallavan.Semantics.PositionalNode>> qbacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return qbacc.Result;
            }

            internal static readonly QueryResultSelector Instance = new QueryResultSelector();
        }

        /// <summary>
        /// Joins property nodes, an optional XmlPortSchema section, an optional section folded from
        /// Property, PageLayout, PageActions, code tuple, Identifier and positions, and finally the
        /// code-section nodes. A missing option adds nothing to the sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AppendOptionalSections : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.XmlPortSchema, IEnumerable<Vallavan.Semantics.PositionalNode>>>, FSharpOption<Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<Vallavan.Semantics.PositionalNode>>>, Vallavan.Folder.Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal AppendOptionalSections()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, FSharpOption<Vallavan.Folder.Folded<Vallavan.Syntax.XmlPortSchema, IEnumerable<Vallavan.Semantics.PositionalNode>>> sacc, FSharpOption<Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<Vallavan.Semantics.PositionalNode>>> rpacc, Vallavan.Folder.Folded<Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, IEnumerable<Vallavan.Semantics.PositionalNode>> cacc)
            {
                // Property results start the sequence, so they come first whichever options are
                // present.
                IEnumerable<Vallavan.Semantics.PositionalNode> sections = pacc.Result;
                // F# represents None as null for FSharpOption, so this null test is the presence
                // check, and Value is read only once it has passed.
                if (sacc != null)
                {
                    sections = SeqModule.Append(sections, sacc.Value.Result);
                }
                // Example: with sacc None and rpacc Some, the order is property nodes, rpacc
                // nodes, then code nodes; with both None it is just property then code nodes.
                if (rpacc != null)
                {
                    sections = SeqModule.Append(sections, rpacc.Value.Result);
                }
                // Code-section results are appended without condition and so always end the
                // sequence.
                return SeqModule.Append(sections, cacc.Result);
            }

            internal static readonly AppendOptionalSections Instance = new AppendOptionalSections();
        }

        /// <summary>
        /// Returns the node sequence folded for a body whose tuple (Property, optional
        /// XmlPortSchema, optional page-style section, code tuple) has the parts
        /// AppendOptionalSections joins.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlBindingSelector : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.XmlPortSchema>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal XmlBindingSelector()
            {
            }

            /// <summary>
            /// Only xbacc is read; ctx, id, name and p leave the result unchanged.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.XmlPortSchema>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<Vallavan.Semantics.PositionalNode>> xbacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return xbacc.Result;
            }

            internal static readonly XmlBindingSelector Instance = new XmlBindingSelector();
        }

        /// <summary>
        /// Joins property, procedure declaration and event declaration results in that fixed order,
        /// with ctx ignored.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AppendPropertyProcedureEvent : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.ProcedureDeclaration, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.EventDeclaration, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal AppendPropertyProcedureEvent()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Folder.Folded<Vallavan.Syntax.ProcedureDeclaration, IEnumerable<Vallavan.Semantics.PositionalNode>> pdacc, Vallavan.Folder.Folded<Vallavan.Syntax.EventDeclaration, IEnumerable<Vallavan.Semantics.PositionalNode>> edacc)
            {
                // Example: pacc=[a], pdacc=[] and edacc=[e] give a, e, because an empty part adds
                // nothing.
                return SeqModule.Append(SeqModule.Append(pacc.Result, pdacc.Result), edacc.Result);
            }

            internal static readonly AppendPropertyProcedureEvent Instance = new AppendPropertyProcedureEvent();
        }

        /// <summary>
        /// Returns the folded sequence for a body tuple of Property, ProcedureDeclaration and
        /// EventDeclaration, the parts AppendPropertyProcedureEvent joins. Unlike the query and XML
        /// selectors, it receives no id.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BodySelector : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, string, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration>, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal BodySelector()
            {
            }

            /// <summary>
            /// The result comes from bacc alone; the path, name and positions are not read.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration>, IEnumerable<Vallavan.Semantics.PositionalNode>> bacc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return bacc.Result;
            }

            internal static readonly BodySelector Instance = new BodySelector();
        }

        /// <summary>
        /// Joins two folded parts, property nodes and then enum value nodes, for the (Property,
        /// EnumValue) body used by both binders below.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AppendEnumValues : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.EnumValue, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal AppendEnumValues()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Folder.Folded<Vallavan.Syntax.EnumValue, IEnumerable<Vallavan.Semantics.PositionalNode>> vacc)
            {
                // Example: pacc=[p1] and vacc=[v1,v2] enumerate p1, v1, v2.
                return SeqModule.Append(pacc.Result, vacc.Result);
            }

            internal static readonly AppendEnumValues Instance = new AppendEnumValues();
        }

        /// <summary>
        /// First stage of a curried callback. Given the path, id, name, interface references and
        /// folded body, it returns a function still waiting for positions instead of a node
        /// sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EnumTypeBinder : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, FSharpList<Vallavan.Syntax.ObjectReference>, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, IEnumerable<Vallavan.Semantics.PositionalNode>>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>>
        {
            [DebuggerNonUserCode]
            internal EnumTypeBinder()
            {
            }

            /// <summary>
            /// Allocates a new EnumTypeBinding on every call with no caching, so each body gets its
            /// own closure that holds these arguments.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<Vallavan.Syntax.ObjectReference> interfaces, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, IEnumerable<Vallavan.Semantics.PositionalNode>> bacc)
            {
                // Passing this as owner lets the closure keep a reference to the shared binder
                // instance.
                return new EnumTypeBinding(this, ctx, id, name, interfaces, bacc);
            }

            internal static readonly EnumTypeBinder Instance = new EnumTypeBinder();
        }

        /// <summary>
        /// Second stage produced by EnumTypeBinder: a closure over the first-stage arguments that
        /// yields the body's nodes once it is applied to positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EnumTypeBinding : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            /// <summary>
            /// Hidden from debugger variable views so inspecting the closure does not also expand
            /// the shared binder.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public EnumTypeBinder Owner;

            /// <summary>
            /// The captured path, id, name and interfaces are stored as public fields, but Invoke
            /// reads only bacc.
            /// </summary>
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            public int id;

            public string name;

            public FSharpList<Vallavan.Syntax.ObjectReference> interfaces;

            public Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, IEnumerable<Vallavan.Semantics.PositionalNode>> bacc;

            [DebuggerNonUserCode]
            internal EnumTypeBinding(EnumTypeBinder owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<Vallavan.Syntax.ObjectReference> interfaces, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, IEnumerable<Vallavan.Semantics.PositionalNode>> bacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.bacc = bacc;
            }

            /// <summary>
            /// Ignores p and returns whatever bacc.Result gives, so applying the closure to
            /// different position arrays produces the same node sequence.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return bacc.Result;
            }
        }

        /// <summary>
        /// Same two-stage shape as EnumTypeBinder, except that it takes a single ObjectReference in
        /// place of a list of interface references; the folded body type (Property, EnumValue) is
        /// identical.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectRefBinder : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, Vallavan.Syntax.ObjectReference, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, IEnumerable<Vallavan.Semantics.PositionalNode>>, FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>>
        {
            [DebuggerNonUserCode]
            internal ObjectRefBinder()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference oref, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, IEnumerable<Vallavan.Semantics.PositionalNode>> bacc)
            {
                // Each call creates a new closure that captures oref along with the other
                // arguments.
                return new ObjectRefBinding(this, ctx, id, name, oref, bacc);
            }

            internal static readonly ObjectRefBinder Instance = new ObjectRefBinder();
        }

        /// <summary>
        /// Closure returned by ObjectRefBinder; applying it to positions yields the captured body's
        /// nodes.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectRefBinding : FSharpFunc<ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectRefBinder Owner;

            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            public int id;

            public string name;

            /// <summary>
            /// Kept on the closure for reference only; nothing here reads oref after construction.
            /// </summary>
            public Vallavan.Syntax.ObjectReference oref;

            public Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, IEnumerable<Vallavan.Semantics.PositionalNode>> bacc;

            [DebuggerNonUserCode]
            internal ObjectRefBinding(ObjectRefBinder owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Vallavan.Syntax.ObjectReference oref, Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.EnumValue>, IEnumerable<Vallavan.Semantics.PositionalNode>> bacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.bacc = bacc;
            }

            /// <summary>
            /// Like EnumTypeBinding.Invoke, the result depends only on bacc, never on p.
            /// </summary>
            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return bacc.Result;
            }
        }

        /// <summary>
        /// Returns the nodes folded from a bare Property body; the path, name and positions do not
        /// affect the result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyResultSelector : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, string, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal PropertyResultSelector()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pracc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return pracc.Result;
            }

            internal static readonly PropertyResultSelector Instance = new PropertyResultSelector();
        }

        /// <summary>
        /// Like PropertyResultSelector, but it also receives an ObjectReference; that reference,
        /// too, has no effect on the returned sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyRefSelector : FSharpDelegate.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, string, Vallavan.Syntax.ObjectReference, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
        {
            [DebuggerNonUserCode]
            internal PropertyRefSelector()
            {
            }

            public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, Vallavan.Syntax.ObjectReference oref, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pracc, ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // Only pracc is read, so two calls with different oref values but the same
                // accumulator return the same nodes.
                return pracc.Result;
            }

            internal static readonly PropertyRefSelector Instance = new PropertyRefSelector();
        }
    }
}

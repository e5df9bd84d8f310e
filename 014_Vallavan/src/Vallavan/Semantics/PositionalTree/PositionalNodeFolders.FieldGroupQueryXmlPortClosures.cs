/*
 * Supplies the function objects that a fold over field groups, query elements and XmlPort nodes
 * calls to combine positional nodes already gathered for child parts. Each combiner receives the
 * node path plus Folded values for the children. Append combiners join the children's Result
 * sequences with Seq.append, left part first. Result combiners pass one child's Result through
 * unchanged, and the Initial classes hand back a fixed starting sequence. Step combiners take five
 * arguments in one call and return an Applied object that keeps them, and the field group Applied
 * objects build their joined sequence only when called with a position array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Folder = Vallavan.Folder;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Semantics.PositionalTree
{
    internal static partial class PositionalNodeFolders
    {
        /// <summary>
        /// Holds the arguments of a field group step until positions arrive; calling it with a
        /// position array yields the nodes gathered for the field list followed by those gathered
        /// for properties.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FieldGroupStepApplied : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// Reference to the step object that created this closure; the attribute hides it from
            /// debugger variable views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PositionalNodeFolders.FieldGroupStep dcg;
            
            /// <summary>
            /// Node path of the field group being folded, captured when the closure is created.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            
            /// <summary>
            /// Optional integer captured with the step; in F# None is represented as null, so a
            /// null value here is a legal empty option rather than an error.
            /// </summary>
            public FSharpOption<int> no;
            
            /// <summary>
            /// Identifier captured with the step.
            /// </summary>
            public Identifier id;
            
            /// <summary>
            /// Folded result for the group's list of field identifiers; its Result forms the first
            /// part of the output.
            /// </summary>
            public Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> fieldsacc;
            
            /// <summary>
            /// Folded result for the group's properties; its Result forms the second part of the
            /// output.
            /// </summary>
            public Folder.Folded<Property, IEnumerable<PositionalNode>> pacc;
            
            /// <summary>
            /// Stores each argument as given, with no validation; a step object creates one of
            /// these per call.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FieldGroupStepApplied(PositionalNodeFolders.FieldGroupStep a, SemanticAnalysis.NodePath ctx, FSharpOption<int> no, Identifier id, Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> fieldsacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc)
            {
                this.dcg = a;
                this.ctx = ctx;
                this.no = no;
                this.id = id;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }
            
            /// <summary>
            /// Reads every captured field into a local, then returns Seq.append of the field-list
            /// Result and the property Result. Seq.append is lazy, so neither Result is enumerated
            /// until the caller enumerates the returned sequence. Example: field nodes [f1, f2] and
            /// property nodes [p1] give f1, f2, p1.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p)
            {
                PositionalNodeFolders.FieldGroupStep a = this.dcg;
                SemanticAnalysis.NodePath c = this.ctx;
                FSharpOption<int> d = this.no;
                Identifier e = this.id;
                Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> f = this.fieldsacc;
                Folder.Folded<Property, IEnumerable<PositionalNode>> i = this.pacc;
                // Argument order fixes output order: field-list nodes always come before property
                // nodes.
                return SeqModule.Append<PositionalNode>(f.Result, i.Result);
            }
        }
        
        /// <summary>
        /// Five-argument combiner for a field group modification; deriving from
        /// OptimizedClosures.FSharpFunc lets callers pass all five arguments in one Invoke rather
        /// than applying them one at a time.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FieldGroupModificationStep : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Identifier, IEnumerable<PositionalNode>>, FieldGroupModification, Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FieldGroupModificationStep()
            {
            }
            
            /// <summary>
            /// Wraps the five arguments in a new FieldGroupModificationStepApplied and returns it,
            /// so the joining is put off until that object receives a position array; each call
            /// creates a separate object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Identifier, IEnumerable<PositionalNode>> aidacc, FieldGroupModification fgm, Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> fieldsacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc)
            {
                return new PositionalNodeFolders.FieldGroupModificationStepApplied(this, ctx, aidacc, fgm, fieldsacc, pacc);
            }
            
            /// <summary>
            /// Single shared instance; the class has no fields, so one object serves every call.
            /// </summary>
            internal static readonly PositionalNodeFolders.FieldGroupModificationStep dch = new PositionalNodeFolders.FieldGroupModificationStep();
        }
        
        /// <summary>
        /// Deferred result of a field group modification step, holding the arguments captured when
        /// the step ran.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FieldGroupModificationStepApplied : FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// Reference back to the creating step; hidden from debugger variable views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PositionalNodeFolders.FieldGroupModificationStep dci;
            
            /// <summary>
            /// Node path captured at creation.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            
            /// <summary>
            /// Folded result for the modification's identifier; its Result comes first in the
            /// output.
            /// </summary>
            public Folder.Folded<Identifier, IEnumerable<PositionalNode>> aidacc;
            
            /// <summary>
            /// The field group modification node captured with the step.
            /// </summary>
            public FieldGroupModification fgm;
            
            /// <summary>
            /// Folded field-list result; its Result comes second in the output.
            /// </summary>
            public Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> fieldsacc;
            
            /// <summary>
            /// Folded property result; its Result comes last in the output.
            /// </summary>
            public Folder.Folded<Property, IEnumerable<PositionalNode>> pacc;
            
            /// <summary>
            /// Stores each argument as given, with no validation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FieldGroupModificationStepApplied(PositionalNodeFolders.FieldGroupModificationStep a, SemanticAnalysis.NodePath ctx, Folder.Folded<Identifier, IEnumerable<PositionalNode>> aidacc, FieldGroupModification fgm, Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> fieldsacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc)
            {
                this.dci = a;
                this.ctx = ctx;
                this.aidacc = aidacc;
                this.fgm = fgm;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }
            
            /// <summary>
            /// Joins three sequences with two nested Seq.append calls. The inner call puts
            /// identifier nodes before field-list nodes, and the outer call adds property nodes
            /// after both. Example: identifier [a], fields [b, c] and properties [d] yield a, b, c,
            /// d. Because Seq.append is lazy, each Result is enumerated only when the output is.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p)
            {
                PositionalNodeFolders.FieldGroupModificationStep a = this.dci;
                SemanticAnalysis.NodePath c = this.ctx;
                Folder.Folded<Identifier, IEnumerable<PositionalNode>> d = this.aidacc;
                FieldGroupModification e = this.fgm;
                Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> f = this.fieldsacc;
                Folder.Folded<Property, IEnumerable<PositionalNode>> i = this.pacc;
                return SeqModule.Append<PositionalNode>(SeqModule.Append<PositionalNode>(d.Result, f.Result), i.Result);
            }
        }
        
        /// <summary>
        /// Result combiner for a whole field group: takes path, folded group and positions in one
        /// call and hands back the folded group's nodes.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FieldGroupResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<FieldGroup, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FieldGroupResult()
            {
            }
            
            /// <summary>
            /// Returns the same sequence object as fgacc.Result, neither wrapped nor copied, so an
            /// empty folded result gives an empty output.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<FieldGroup, IEnumerable<PositionalNode>> fgacc, ImmutableArray<Position> p)
            {
                return fgacc.Result;
            }
            
            /// <summary>
            /// Shared instance; the class holds no state.
            /// </summary>
            internal static readonly PositionalNodeFolders.FieldGroupResult dcj = new PositionalNodeFolders.FieldGroupResult();
        }
        
        /// <summary>
        /// Result combiner for a single query element: passes the folded element's Result through
        /// unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryElementResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<QueryElement, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal QueryElementResult()
            {
            }
            
            /// <summary>
            /// Returns eacc.Result itself, so the caller sees exactly the sequence the element fold
            /// produced.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<QueryElement, IEnumerable<PositionalNode>> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.QueryElementResult dck = new PositionalNodeFolders.QueryElementResult();
        }
        
        /// <summary>
        /// Starting value for a fold over a run of query elements: returns the sequence supplied at
        /// construction for any node path.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryElementsInitial : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// Fixed starting sequence, hidden from debugger views; every call returns this same
            /// object.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public IEnumerable<PositionalNode> initial;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal QueryElementsInitial(IEnumerable<PositionalNode> initial)
            {
                this.initial = initial;
            }
            
            /// <summary>
            /// Returns the stored sequence for every path it is called with.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx)
            {
                return this.initial;
            }
        }
        
        /// <summary>
        /// Joins the results of two adjacent query elements into one sequence, nodes of the first
        /// element before nodes of the second.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryElementsAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<QueryElement, IEnumerable<PositionalNode>>, Folder.Folded<QueryElement, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal QueryElementsAppend()
            {
            }
            
            /// <summary>
            /// Seq.append keeps order and laziness: e1acc nodes [x] and e2acc nodes [y, z] give x,
            /// y, z, and neither input is enumerated until the result is.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<QueryElement, IEnumerable<PositionalNode>> e1acc, Folder.Folded<QueryElement, IEnumerable<PositionalNode>> e2acc)
            {
                return SeqModule.Append<PositionalNode>(e1acc.Result, e2acc.Result);
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.QueryElementsAppend dcl = new PositionalNodeFolders.QueryElementsAppend();
        }
        
        /// <summary>
        /// Result combiner for an abstract query element: passes its folded Result through
        /// unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AbstractQueryElementResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<AbstractQueryElement, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AbstractQueryElementResult()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<AbstractQueryElement, IEnumerable<PositionalNode>> aqeacc, ImmutableArray<Position> p)
            {
                // Returns aqeacc.Result itself rather than a new sequence.
                return aqeacc.Result;
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.AbstractQueryElementResult dcm = new PositionalNodeFolders.AbstractQueryElementResult();
        }
        
        /// <summary>
        /// Combiner for a query data item, given its identifier, table object reference, folded
        /// child elements and folded properties.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryDataItemAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, ObjectReference, Folder.Folded<QueryElement, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal QueryDataItemAppend()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Identifier id, ObjectReference tref, Folder.Folded<QueryElement, IEnumerable<PositionalNode>> qeacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pracc)
            {
                // Output is the child element nodes from qeacc followed by the property nodes from
                // pracc, joined lazily.
                return SeqModule.Append<PositionalNode>(qeacc.Result, pracc.Result);
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.QueryDataItemAppend dcn = new PositionalNodeFolders.QueryDataItemAppend();
        }
        
        /// <summary>
        /// Combiner for a query field element whose field is optional, represented by a Folded
        /// value over an optional identifier.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryOptionalFieldElementAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folder.Folded<FSharpOption<Identifier>, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal QueryOptionalFieldElementAppend()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Identifier id, Folder.Folded<FSharpOption<Identifier>, IEnumerable<PositionalNode>> fieldacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pracc)
            {
                // Field nodes come first and property nodes second, joined lazily by Seq.append.
                return SeqModule.Append<PositionalNode>(fieldacc.Result, pracc.Result);
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.QueryOptionalFieldElementAppend dco = new PositionalNodeFolders.QueryOptionalFieldElementAppend();
        }
        
        /// <summary>
        /// Combiner for a query field element whose field is a required identifier; it joins
        /// children the same way as the optional case.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryFieldElementAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folder.Folded<Identifier, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal QueryFieldElementAppend()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Identifier name, Folder.Folded<Identifier, IEnumerable<PositionalNode>> fieldacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pracc)
            {
                // Field nodes from fieldacc come before property nodes from pracc.
                return SeqModule.Append<PositionalNode>(fieldacc.Result, pracc.Result);
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.QueryFieldElementAppend dcp = new PositionalNodeFolders.QueryFieldElementAppend();
        }
        
        /// <summary>
        /// Result combiner for an XmlPort node: passes its folded Result through unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlPortNodeResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal XmlPortNodeResult()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>> nacc, ImmutableArray<Position> p)
            {
                // Returns nacc.Result itself, so an empty folded node gives an empty output.
                return nacc.Result;
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.XmlPortNodeResult dcq = new PositionalNodeFolders.XmlPortNodeResult();
        }
        
        /// <summary>
        /// Starting value for a fold over a run of XmlPort nodes: returns the sequence supplied at
        /// construction for any node path.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlPortNodesInitial : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// Fixed starting sequence, hidden from debugger views; every call returns this same
            /// object.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public IEnumerable<PositionalNode> initial;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal XmlPortNodesInitial(IEnumerable<PositionalNode> initial)
            {
                this.initial = initial;
            }
            
            /// <summary>
            /// Returns the stored sequence for every path it is called with.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx)
            {
                return this.initial;
            }
        }
        
        /// <summary>
        /// Joins the results of two adjacent XmlPort nodes, first node's entries before the
        /// second's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlPortNodesAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>>, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal XmlPortNodesAppend()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>> e1acc, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>> e2acc)
            {
                // Example: e1acc nodes [a, b] and e2acc nodes [c] give a, b, c; an empty side adds
                // nothing.
                return SeqModule.Append<PositionalNode>(e1acc.Result, e2acc.Result);
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.XmlPortNodesAppend dcr = new PositionalNodeFolders.XmlPortNodesAppend();
        }
        
        /// <summary>
        /// Result combiner for an abstract XmlPort node: passes its folded Result through
        /// unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AbstractXmlPortNodeResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<AbstractXmlPortNode, IEnumerable<PositionalNode>>, ImmutableArray<Position>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AbstractXmlPortNodeResult()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<AbstractXmlPortNode, IEnumerable<PositionalNode>> nacc, ImmutableArray<Position> p)
            {
                // Returns nacc.Result itself rather than a new sequence.
                return nacc.Result;
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.AbstractXmlPortNodeResult dcs = new PositionalNodeFolders.AbstractXmlPortNodeResult();
        }
        
        /// <summary>
        /// Combiner for an XmlPort table element, given its name, table object reference, folded
        /// child nodes and folded properties.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlPortTableElementAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, ObjectReference, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal XmlPortTableElementAppend()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Identifier name, ObjectReference table, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>> nacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc)
            {
                // Child node entries from nacc come before property entries from pacc.
                return SeqModule.Append<PositionalNode>(nacc.Result, pacc.Result);
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.XmlPortTableElementAppend dct = new PositionalNodeFolders.XmlPortTableElementAppend();
        }
        
        /// <summary>
        /// Combiner for a named XmlPort element, given its name, folded child nodes and folded
        /// properties.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlPortNamedElementAppend : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, IEnumerable<PositionalNode>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal XmlPortNamedElementAppend()
            {
            }
            
            public override IEnumerable<PositionalNode> Invoke(SemanticAnalysis.NodePath ctx, Identifier name, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>> nacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc)
            {
                // Child node entries come first and property entries second, joined lazily.
                return SeqModule.Append<PositionalNode>(nacc.Result, pacc.Result);
            }
            
            /// <summary>
            /// Shared instance of the stateless combiner.
            /// </summary>
            internal static readonly PositionalNodeFolders.XmlPortNamedElementAppend dcu = new PositionalNodeFolders.XmlPortNamedElementAppend();
        }
        
        /// <summary>
        /// Five-argument combiner for an XmlPort source element; unlike the field group steps, the
        /// function it returns takes one Position rather than a position array.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlPortSourceElementStep : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folder.Folded<Expression, IEnumerable<PositionalNode>>, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, FSharpFunc<Position, IEnumerable<PositionalNode>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal XmlPortSourceElementStep()
            {
            }
            
            /// <summary>
            /// Wraps the five arguments in a new XmlPortSourceElementStepApplied on each call and
            /// returns it for later application to a position.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<Position, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, Identifier name, Folder.Folded<Expression, IEnumerable<PositionalNode>> eacc, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>> nacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc)
            {
                return new PositionalNodeFolders.XmlPortSourceElementStepApplied(this, ctx, name, eacc, nacc, pacc);
            }
            
            /// <summary>
            /// Shared instance; the step class has no fields, so one object serves every call.
            /// </summary>
            internal static readonly PositionalNodeFolders.XmlPortSourceElementStep dcv = new PositionalNodeFolders.XmlPortSourceElementStep();
        }
        
        [global::System.Serializable]
        internal sealed partial class XmlPortSourceElementStepApplied : FSharpFunc<Position, IEnumerable<PositionalNode>>
        {
            /// <summary>
            /// Reference back to the creating step; hidden from debugger variable views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public PositionalNodeFolders.XmlPortSourceElementStep dcw;
            
            /// <summary>
            /// Node path of the source element, captured at creation.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            
            /// <summary>
            /// Name of the source element.
            /// </summary>
            public Identifier name;
            
            /// <summary>
            /// Folded result for the source element's expression.
            /// </summary>
            public Folder.Folded<Expression, IEnumerable<PositionalNode>> eacc;
            
            /// <summary>
            /// Folded result for the element's child XmlPort nodes.
            /// </summary>
            public Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>> nacc;
            
            /// <summary>
            /// Folded result for the element's properties.
            /// </summary>
            public Folder.Folded<Property, IEnumerable<PositionalNode>> pacc;
            
            /// <summary>
            /// Stores each argument as given, with no validation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal XmlPortSourceElementStepApplied(PositionalNodeFolders.XmlPortSourceElementStep a, SemanticAnalysis.NodePath ctx, Identifier name, Folder.Folded<Expression, IEnumerable<PositionalNode>> eacc, Folder.Folded<XmlPortNode, IEnumerable<PositionalNode>> nacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc)
            {
                this.dcw = a;
                this.ctx = ctx;
                this.name = name;
                this.eacc = eacc;
                this.nacc = nacc;
                this.pacc = pacc;
            }
        }
    }
}

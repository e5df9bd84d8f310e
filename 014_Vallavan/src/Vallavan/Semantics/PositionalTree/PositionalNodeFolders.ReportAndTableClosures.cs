using System;
using System.Runtime.CompilerServices;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.Operators;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Semantics.PositionalTree;

internal static partial class PositionalNodeFolders
{
    internal sealed partial class acd : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Second stage of the data-item closure. The fields captured at the first stage are copied
        /// to locals and combined only when the position array arrives.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            // The owner reference is held only so the closure keeps its creator alive. It takes no
            // part in the result.
            PositionalNodeFolders.ReportDataItemNodes owner = this.owner;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            Vallavan.Syntax.Identifier identifier = id;
            Vallavan.Syntax.ObjectReference objectReference = tref;
            Vallavan.Folder.Folded<Vallavan.Syntax.ReportDataItemElement, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> elementAcc = eltacc;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            // Element nodes come before property nodes in the appended sequence. Anything
            // downstream that relies on the order of nodes for one data item sees children first,
            // then properties.
            result = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(elementAcc.Result, propertyAcc.Result);
            // Every case in this file ends in cvy with the current path, this element's positions
            // and the gathered child nodes. The cases differ only in which accumulators feed the
            // third argument.
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// Two-stage closure over a parsed element. The first call takes the path, identifier, folded
    /// expression, folded properties and the element's own position, and returns a function still
    /// waiting for the position array. Nothing is gathered until that second call runs.
    /// </summary>
    [Serializable]
    internal sealed class ace : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Syntax.Position, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ace()
        {
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Syntax.Position epos)
        {
            // A new acf is made per element, capturing this element's values. Instances are never
            // reused across elements.
            return new PositionalNodeFolders.acf(this, ctx, id, eacc, pacc, epos);
        }
        
        /// <summary>
        /// Shared stateless instance. The class has no fields, so one instance serves every call,
        /// and each call allocates only the acf closure.
        /// </summary>
        internal static readonly PositionalNodeFolders.ace dgv = new PositionalNodeFolders.ace();
    }
    [Serializable]
    internal sealed class acf : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Back-reference to the creating function, hidden from the debugger view.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.ace dgw;

        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        public Vallavan.Syntax.Identifier id;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        public Vallavan.Syntax.Position epos;

        [System.Diagnostics.DebuggerNonUserCode]
        internal acf(PositionalNodeFolders.ace owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Syntax.Position epos)
        {
            dgw = owner;
            this.ctx = ctx;
            this.id = id;
            this.eacc = eacc;
            this.pacc = pacc;
            this.epos = epos;
        }

        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.ace owner = dgw;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            Vallavan.Syntax.Identifier identifier = id;
            Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> expressionAcc = eacc;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            // The identifier and epos are read into locals but play no part in the result. Only
            // the path, the passed position array and the two accumulators reach cvy.
            Vallavan.Syntax.Position position = epos;
            // Expression nodes come before property nodes. Seq.Append is lazy, so neither
            // accumulator's Result is enumerated here. It is only enumerated when the caller walks
            // the sequence returned by cvy.
            result = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(expressionAcc.Result, propertyAcc.Result);
            // ImmutableArray is a struct, so this cast through object boxes the array once per
            // call before cvy sees it as IEnumerable. An empty array still reaches cvy as an empty
            // sequence, not as null.
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    [Serializable]
    internal sealed class acg : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, string, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal acg()
        {
        }
        /// <summary>
        /// Label-like elements carry no nested nodes, so an empty sequence is passed. cvy is still
        /// called so that the label's own positions are recorded under the path.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier lid, string str, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes> attrs, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> pos)
        {
            // The string and the optional attributes are ignored. A label with or without
            // attributes produces the same result.
            System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = Microsoft.FSharp.Collections.SeqModule.Empty<Vallavan.Semantics.PositionalNode>();
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)pos, result);
        }
        
        /// <summary>
        /// Shared instance. The class holds no state, so one object serves all calls.
        /// </summary>
        internal static readonly PositionalNodeFolders.acg dgx = new PositionalNodeFolders.acg();
    }

    [Serializable]
    internal sealed class ach : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ach()
        {
        }
        /// <summary>
        /// Elements holding identifier=string pairs contribute no child nodes. This holds even when
        /// the list is non-empty, because the pairs are never folded into the result.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier lid, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString> idss, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> pos)
        {
            // Same as the label case, an empty child sequence with the positions still passed on.
            System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = Microsoft.FSharp.Collections.SeqModule.Empty<Vallavan.Semantics.PositionalNode>();
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)pos, result);
        }
        
        internal static readonly PositionalNodeFolders.ach dgy = new PositionalNodeFolders.ach();
    }

    [Serializable]
    internal sealed class aci : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteDataSetChange, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal aci()
        {
        }
        /// <summary>
        /// Single-accumulator case. The dataset-change result is passed through unchanged, so its
        /// own order and laziness carry over.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteDataSetChange, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> cdscacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> pos)
        {
            System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = cdscacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)pos, result);
        }
        
        internal static readonly PositionalNodeFolders.aci dgz = new PositionalNodeFolders.aci();
    }

    /// <summary>
    /// Two-stage closure whose result depends only on the property accumulator. The flag,
    /// identifier and folded identifier list are captured but never enumerated.
    /// </summary>
    [Serializable]
    internal sealed class acj : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, bool, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal acj()
        {
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, bool e, Vallavan.Syntax.Identifier n, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fs, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            return new PositionalNodeFolders.ack(this, ctx, e, n, fs, pacc);
        }
        
        /// <summary>
        /// Shared instance. Each call to Invoke still allocates a fresh ack.
        /// </summary>
        internal static readonly PositionalNodeFolders.acj dha = new PositionalNodeFolders.acj();
    }
    [Serializable]
    internal sealed class ack : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.acj dhb;

        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        public bool e;

        public Vallavan.Syntax.Identifier n;

        public Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fs;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        [System.Diagnostics.DebuggerNonUserCode]
        internal ack(PositionalNodeFolders.acj owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, bool e, Vallavan.Syntax.Identifier n, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fs, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            dhb = owner;
            this.ctx = ctx;
            this.e = e;
            this.n = n;
            this.fs = fs;
            this.pacc = pacc;
        }

        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.acj owner = dhb;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            // Discarding these fields keeps them out of the result. Any node folded into fs is
            // dropped here and does not appear under this path.
            _ = e;
            _ = n;
            _ = fs;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            // Only property nodes are kept. If the property fold produced nothing, cvy receives an
            // empty child sequence.
            result = propertyAcc.Result;
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// The field header tuple and the folded type definition are ignored. Only the property
    /// accumulator feeds cvy, so nodes found inside the type definition are not attached at this
    /// level.
    /// </summary>
    [Serializable]
    internal sealed class acl : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition>, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal acl()
        {
        }
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, System.Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition> fh, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> tdacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = pacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
        
        internal static readonly PositionalNodeFolders.acl dhc = new PositionalNodeFolders.acl();
    }

    [Serializable]
    internal sealed class acm : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal acm()
        {
        }
        /// <summary>
        /// The folded identifier is ignored in the same way. The result holds property nodes only.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> id, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = pacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
        
        internal static readonly PositionalNodeFolders.acm dhd = new PositionalNodeFolders.acm();
    }

    /// <summary>
    /// Two-stage closure for an element with an optional number, an identifier and a folded field
    /// list. Whether the number is present or absent, the result is the same.
    /// </summary>
    [Serializable]
    internal sealed class acn : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Microsoft.FSharp.Core.FSharpOption<int>, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal acn()
        {
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Microsoft.FSharp.Core.FSharpOption<int> no, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fieldsacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            return new PositionalNodeFolders.aco(this, ctx, no, id, fieldsacc, pacc);
        }
        
        /// <summary>
        /// Shared instance. Each call allocates a fresh aco capturing that element's values.
        /// </summary>
        internal static readonly PositionalNodeFolders.acn dhe = new PositionalNodeFolders.acn();
    }
    [Serializable]
    internal sealed class aco : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.acn dhf;

        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        public Microsoft.FSharp.Core.FSharpOption<int> no;

        public Vallavan.Syntax.Identifier id;

        public Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fieldsacc;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        [System.Diagnostics.DebuggerNonUserCode]
        internal aco(PositionalNodeFolders.acn owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Microsoft.FSharp.Core.FSharpOption<int> no, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fieldsacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            dhf = owner;
            this.ctx = ctx;
            this.no = no;
            this.id = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.acn owner = dhf;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            // The number, identifier and field-list accumulator are read and dropped. Only
            // properties reach the result, as in the other property-only cases.
            _ = no;
            _ = id;
            _ = fieldsacc;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            result = propertyAcc.Result;
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// Two-stage closure for a field-group change. The folded identifier, the modification value
    /// and the folded identifier list are captured, but only the properties are used.
    /// </summary>
    [Serializable]
    internal sealed class acp : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Syntax.FieldGroupModification, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal acp()
        {
        }
        [System.Diagnostics.DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> aid, Vallavan.Syntax.FieldGroupModification fgm, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> ids, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            return new PositionalNodeFolders.acq(this, ctx, aid, fgm, ids, pacc);
        }
        
        /// <summary>
        /// Shared instance. Each call allocates a fresh acq.
        /// </summary>
        internal static readonly PositionalNodeFolders.acp dhg = new PositionalNodeFolders.acp();
    }
    [Serializable]
    internal sealed class acq : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.acp dhh;

        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> aid;

        public Vallavan.Syntax.FieldGroupModification fgm;

        public Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> ids;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        [System.Diagnostics.DebuggerNonUserCode]
        internal acq(PositionalNodeFolders.acp owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> aid, Vallavan.Syntax.FieldGroupModification fgm, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> ids, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            dhh = owner;
            this.ctx = ctx;
            this.aid = aid;
            this.fgm = fgm;
            this.ids = ids;
            this.pacc = pacc;
        }

        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.acp owner = dhh;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            // These discards mean the group's member identifiers add no nodes here. Only property
            // nodes are passed to cvy.
            _ = aid;
            _ = fgm;
            _ = ids;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            result = propertyAcc.Result;
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// Query elements pass their folded nodes through unchanged, with the element's positions
    /// attached via cvy.
    /// </summary>
    [Serializable]
    internal sealed class acr : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.AbstractQueryElement, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal acr()
        {
        }
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.AbstractQueryElement, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> aqeacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = aqeacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
        
        internal static readonly PositionalNodeFolders.acr dhi = new PositionalNodeFolders.acr();
    }

    /// <summary>
    /// XML port nodes follow the same pass-through pattern as query elements, with the accumulated
    /// result used as is.
    /// </summary>
    [Serializable]
    internal sealed class acs : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.AbstractXmlPortNode, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal acs()
        {
        }
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.AbstractXmlPortNode, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> nacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = nacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
        
        internal static readonly PositionalNodeFolders.acs dhj = new PositionalNodeFolders.acs();
    }
}

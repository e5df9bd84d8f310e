/*
 * Builds the sequence of positional nodes for report, label, key, table-field, field-group and
 * query or XML port syntax elements, one callback class per element kind, for use during a fold in
 * which each child has already been reduced to a Folded accumulator. Each callback picks which
 * accumulated child sequences to keep, concatenating them in a fixed order where there are two,
 * then hands that sequence to cvy together with the element's NodePath and its position array.
 * Callbacks that take every argument at once return the nodes directly. The others take five
 * arguments and return an ...At closure that captures them and waits for the position array. The
 * stateless callback classes are shared through static readonly instances; the only per-call state
 * lives in the captured fields of the ...At closures.
 */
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
    internal sealed partial class ReportDataItemNodesAt : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Second stage of the report data item callback: the captured element and property
        /// accumulators are combined and passed on with the captured path and the position array p
        /// given here.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.ReportDataItemNodes owner = this.owner;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            Vallavan.Syntax.Identifier identifier = id;
            Vallavan.Syntax.ObjectReference objectReference = tref;
            Vallavan.Folder.Folded<Vallavan.Syntax.ReportDataItemElement, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> elementAcc = eltacc;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            // Element nodes come first and property nodes follow. For example, element results
            // [n1; n2] and property results [n3] give n1, n2, n3. Seq.append is lazy, so neither
            // accumulator's sequence is enumerated here. If both are empty, an empty sequence
            // still reaches cvy.
            result = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(elementAcc.Result, propertyAcc.Result);
            // ImmutableArray<Position> is a struct that implements IEnumerable<Position>. Casting
            // through object boxes it so it can be passed as the interface type that cvy takes.
            // The same cast appears in every callback below.
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// Report column callback, curried over six arguments. The OptimizedClosures base lets a caller
    /// pass the first five in one Invoke instead of building a closure per argument, and the sixth,
    /// the position array, is applied to the returned ReportColumnNodesAt. For example,
    /// dgv.Invoke(ctx, id, eacc, pacc, epos).Invoke(positions) yields the column's nodes.
    /// </summary>
    [Serializable]
    internal sealed class ReportColumnNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Syntax.Position, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ReportColumnNodes()
        {
        }
        /// <summary>
        /// Takes the column's path, identifier, expression and property accumulators, and its
        /// single position. No nodes are computed at this point, so the accumulators' Result values
        /// are read only when the returned closure is invoked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Syntax.Position epos)
        {
            // A new ReportColumnNodesAt is made per element, capturing this element's values. Instances are never
            // reused across elements.
            return new PositionalNodeFolders.ReportColumnNodesAt(this, ctx, id, eacc, pacc, epos);
        }
        
        /// <summary>
        /// Shared stateless instance. The class has no fields, so one instance serves every call,
        /// and each call allocates only the ReportColumnNodesAt closure.
        /// </summary>
        internal static readonly PositionalNodeFolders.ReportColumnNodes dgv = new PositionalNodeFolders.ReportColumnNodes();
    }
    /// <summary>
    /// Per-column closure holding the five arguments given to ReportColumnNodes.Invoke. Its own
    /// Invoke supplies the position array and produces the nodes. The fields are public and
    /// mutable, so anything that changes them before Invoke changes the result.
    /// </summary>
    [Serializable]
    internal sealed class ReportColumnNodesAt : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Reference back to the ReportColumnNodes instance that created this closure. It is hidden
        /// from debugger variable views.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.ReportColumnNodes dgw;

        /// <summary>
        /// Path of the column element, handed to cvy along with the nodes.
        /// </summary>
        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        public Vallavan.Syntax.Identifier id;

        /// <summary>
        /// Accumulator for the column's expression. Its Result supplies the first part of the node
        /// sequence.
        /// </summary>
        public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc;

        /// <summary>
        /// Accumulator for the column's properties. Its Result is appended after the expression
        /// nodes.
        /// </summary>
        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        /// <summary>
        /// Single position given with the column, separate from the position array that is passed
        /// later to Invoke.
        /// </summary>
        public Vallavan.Syntax.Position epos;

        /// <summary>
        /// Stores each argument exactly as received, with no checks. A null accumulator is only
        /// noticed when Invoke reads its Result.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal ReportColumnNodesAt(PositionalNodeFolders.ReportColumnNodes owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Syntax.Position epos)
        {
            dgw = owner;
            this.ctx = ctx;
            this.id = id;
            this.eacc = eacc;
            this.pacc = pacc;
            this.epos = epos;
        }

        /// <summary>
        /// Reads the captured fields into locals and combines the two accumulator results. It can
        /// be called more than once, and each call rebuilds the sequence from the same captured
        /// accumulators.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.ReportColumnNodes owner = dgw;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            Vallavan.Syntax.Identifier identifier = id;
            Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> expressionAcc = eacc;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            Vallavan.Syntax.Position position = epos;
            // Expression nodes come before property nodes. For example, expression results [e1]
            // and property results [] give just e1.
            result = Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(expressionAcc.Result, propertyAcc.Result);
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// Label callback taking all five arguments at once and returning nodes directly, with no
    /// second-stage closure.
    /// </summary>
    [Serializable]
    internal sealed class LabelNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, string, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal LabelNodes()
        {
        }
        /// <summary>
        /// The identifier, the string and the optional attributes do not reach the result. The
        /// sequence given to cvy is always empty, so cvy receives only ctx, pos and no child nodes.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier lid, string str, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes> attrs, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> pos)
        {
            System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = Microsoft.FSharp.Collections.SeqModule.Empty<Vallavan.Semantics.PositionalNode>();
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)pos, result);
        }
        
        /// <summary>
        /// Shared instance. LabelNodes has no fields, so one object can serve every label.
        /// </summary>
        internal static readonly PositionalNodeFolders.LabelNodes dgx = new PositionalNodeFolders.LabelNodes();
    }

    /// <summary>
    /// Callback for an identifier paired with a list of identifier-equals-string entries. It takes
    /// four arguments and returns nodes directly.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierEqualsStringListNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierEqualsStringListNodes()
        {
        }
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier lid, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString> idss, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> pos)
        {
            // No nodes are produced from lid or idss. Like LabelNodes, it passes an empty sequence
            // to cvy with the path and positions.
            System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = Microsoft.FSharp.Collections.SeqModule.Empty<Vallavan.Semantics.PositionalNode>();
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)pos, result);
        }
        
        /// <summary>
        /// Shared instance of the field-less IdentifierEqualsStringListNodes.
        /// </summary>
        internal static readonly PositionalNodeFolders.IdentifierEqualsStringListNodes dgy = new PositionalNodeFolders.IdentifierEqualsStringListNodes();
    }

    /// <summary>
    /// Data set change callback. Its only child is a folded ConcreteDataSetChange, whose nodes pass
    /// through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class DataSetChangeNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteDataSetChange, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal DataSetChangeNodes()
        {
        }
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.ConcreteDataSetChange, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> cdscacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> pos)
        {
            // The concrete change's accumulated nodes are forwarded as they are, with no
            // concatenation and no filtering.
            System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = cdscacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)pos, result);
        }
        
        /// <summary>
        /// Shared instance of the field-less DataSetChangeNodes.
        /// </summary>
        internal static readonly PositionalNodeFolders.DataSetChangeNodes dgz = new PositionalNodeFolders.DataSetChangeNodes();
    }

    /// <summary>
    /// Key callback, curried like ReportColumnNodes: five arguments (path, a bool, an identifier, a
    /// folded identifier list and a property accumulator), then a position array through
    /// KeyNodesAt.
    /// </summary>
    [Serializable]
    internal sealed class KeyNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, bool, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal KeyNodes()
        {
        }
        /// <summary>
        /// Packages the five arguments into a new KeyNodesAt. Nothing is read from the accumulators
        /// until that closure runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, bool e, Vallavan.Syntax.Identifier n, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fs, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            return new PositionalNodeFolders.KeyNodesAt(this, ctx, e, n, fs, pacc);
        }
        
        /// <summary>
        /// Shared instance. Each call to Invoke still allocates a fresh KeyNodesAt.
        /// </summary>
        internal static readonly PositionalNodeFolders.KeyNodes dha = new PositionalNodeFolders.KeyNodes();
    }
    /// <summary>
    /// Closure holding one key's arguments until its position array is supplied.
    /// </summary>
    [Serializable]
    internal sealed class KeyNodesAt : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Reference back to the KeyNodes instance that created this closure. It is hidden from the
        /// debugger.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.KeyNodes dhb;

        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        /// <summary>
        /// Boolean flag received as the second argument of KeyNodes.Invoke, stored as given.
        /// </summary>
        public bool e;

        public Vallavan.Syntax.Identifier n;

        /// <summary>
        /// Accumulator for the key's identifier list. Invoke does not read its Result.
        /// </summary>
        public Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fs;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        /// <summary>
        /// Copies every argument into the public fields without validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal KeyNodesAt(PositionalNodeFolders.KeyNodes owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, bool e, Vallavan.Syntax.Identifier n, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fs, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            dhb = owner;
            this.ctx = ctx;
            this.e = e;
            this.n = n;
            this.fs = fs;
            this.pacc = pacc;
        }

        /// <summary>
        /// Only the property accumulator supplies nodes. The captured e, n and fs are read and
        /// discarded, so nodes from the key's field list do not appear in what is passed to cvy.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.KeyNodes owner = dhb;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            _ = e;
            _ = n;
            _ = fs;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            // The property accumulator's sequence is passed on as-is. If it is empty, cvy receives
            // an empty sequence.
            result = propertyAcc.Result;
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// Table field callback taking five arguments at once. fh is a tuple of an int, a bool, an
    /// Identifier and a TypeDefinition, and tdacc is the folded form of a TypeDefinition.
    /// </summary>
    [Serializable]
    internal sealed class TableFieldNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition>, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal TableFieldNodes()
        {
        }
        /// <summary>
        /// The result comes from pacc alone. Neither the tuple fh nor the type definition
        /// accumulator tdacc adds nodes before the call to cvy.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, System.Tuple<int, bool, Vallavan.Syntax.Identifier, Vallavan.Syntax.TypeDefinition> fh, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> tdacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = pacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
        
        /// <summary>
        /// Shared instance of the field-less TableFieldNodes.
        /// </summary>
        internal static readonly PositionalNodeFolders.TableFieldNodes dhc = new PositionalNodeFolders.TableFieldNodes();
    }

    /// <summary>
    /// Field modification callback. It receives a folded identifier and a property accumulator.
    /// </summary>
    [Serializable]
    internal sealed class FieldModificationNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal FieldModificationNodes()
        {
        }
        /// <summary>
        /// Only the property accumulator's nodes are forwarded. The folded identifier passed as id
        /// does not add any.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> id, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = pacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
        
        /// <summary>
        /// Shared instance of the field-less FieldModificationNodes.
        /// </summary>
        internal static readonly PositionalNodeFolders.FieldModificationNodes dhd = new PositionalNodeFolders.FieldModificationNodes();
    }

    /// <summary>
    /// Field group callback, curried in two stages. The five arguments (path, optional number,
    /// identifier, folded field list and properties) go to Invoke, and the position array goes to
    /// FieldGroupNodesAt.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Microsoft.FSharp.Core.FSharpOption<int>, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal FieldGroupNodes()
        {
        }
        /// <summary>
        /// Captures the five arguments in a new FieldGroupNodesAt. The optional number is stored
        /// whether it is None or Some.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Microsoft.FSharp.Core.FSharpOption<int> no, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fieldsacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            return new PositionalNodeFolders.FieldGroupNodesAt(this, ctx, no, id, fieldsacc, pacc);
        }
        
        /// <summary>
        /// Shared instance. Each call allocates a fresh FieldGroupNodesAt capturing that element's values.
        /// </summary>
        internal static readonly PositionalNodeFolders.FieldGroupNodes dhe = new PositionalNodeFolders.FieldGroupNodes();
    }
    /// <summary>
    /// Closure holding one field group's arguments until its position array is supplied.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupNodesAt : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Reference back to the creating FieldGroupNodes instance. It is hidden from the debugger.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.FieldGroupNodes dhf;

        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        /// <summary>
        /// Optional number taken straight from the second argument of FieldGroupNodes.Invoke. A
        /// None value is kept as received.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpOption<int> no;

        public Vallavan.Syntax.Identifier id;

        /// <summary>
        /// Accumulator over the group's list of field identifiers. Invoke does not take nodes from
        /// it.
        /// </summary>
        public Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fieldsacc;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        /// <summary>
        /// Assigns each argument to its field without any checks.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal FieldGroupNodesAt(PositionalNodeFolders.FieldGroupNodes owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Microsoft.FSharp.Core.FSharpOption<int> no, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> fieldsacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            dhf = owner;
            this.ctx = ctx;
            this.no = no;
            this.id = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// Builds the group's nodes from the captured property accumulator only. The captured no,
        /// id and fieldsacc are read and discarded.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.FieldGroupNodes owner = dhf;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            _ = no;
            _ = id;
            _ = fieldsacc;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            // The property accumulator's nodes go to cvy unchanged, in their accumulated order.
            result = propertyAcc.Result;
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// Field group change callback, curried in two stages. The path, a folded identifier, a
    /// FieldGroupModification value, a folded identifier list and a property accumulator go to
    /// Invoke, and the position array goes to FieldGroupChangeNodesAt.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupChangeNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Syntax.FieldGroupModification, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal FieldGroupChangeNodes()
        {
        }
        /// <summary>
        /// Returns a new FieldGroupChangeNodesAt holding these five arguments. No accumulator is
        /// read yet.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> aid, Vallavan.Syntax.FieldGroupModification fgm, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> ids, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            return new PositionalNodeFolders.FieldGroupChangeNodesAt(this, ctx, aid, fgm, ids, pacc);
        }
        
        /// <summary>
        /// Shared instance. Each call allocates a fresh FieldGroupChangeNodesAt.
        /// </summary>
        internal static readonly PositionalNodeFolders.FieldGroupChangeNodes dhg = new PositionalNodeFolders.FieldGroupChangeNodes();
    }
    /// <summary>
    /// Closure holding one field group change's arguments until its position array is supplied.
    /// </summary>
    [Serializable]
    internal sealed class FieldGroupChangeNodesAt : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Reference back to the creating FieldGroupChangeNodes instance. It is hidden from the
        /// debugger.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.FieldGroupChangeNodes dhh;

        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> aid;

        /// <summary>
        /// The FieldGroupModification value given to Invoke, stored as is.
        /// </summary>
        public Vallavan.Syntax.FieldGroupModification fgm;

        public Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> ids;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        /// <summary>
        /// Stores every argument unchanged in the public fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal FieldGroupChangeNodesAt(PositionalNodeFolders.FieldGroupChangeNodes owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> aid, Vallavan.Syntax.FieldGroupModification fgm, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> ids, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> pacc)
        {
            dhh = owner;
            this.ctx = ctx;
            this.aid = aid;
            this.fgm = fgm;
            this.ids = ids;
            this.pacc = pacc;
        }

        /// <summary>
        /// As in FieldGroupNodesAt, only the property accumulator contributes. The captured aid,
        /// fgm and ids are read and discarded.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result;
            PositionalNodeFolders.FieldGroupChangeNodes owner = dhh;
            Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            _ = aid;
            _ = fgm;
            _ = ids;
            Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> propertyAcc = pacc;
            // The property nodes become the whole result given to cvy, along with the captured
            // path and the new positions.
            result = propertyAcc.Result;
            return cvy(path, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
    }

    /// <summary>
    /// Callback for an abstract query element. Its single folded child accumulator is forwarded
    /// directly.
    /// </summary>
    [Serializable]
    internal sealed class AbstractQueryElementNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.AbstractQueryElement, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AbstractQueryElementNodes()
        {
        }
        /// <summary>
        /// Passes aqeacc's accumulated nodes straight to cvy, with no other sequence appended.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.AbstractQueryElement, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> aqeacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = aqeacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
        
        /// <summary>
        /// Shared instance of the field-less AbstractQueryElementNodes.
        /// </summary>
        internal static readonly PositionalNodeFolders.AbstractQueryElementNodes dhi = new PositionalNodeFolders.AbstractQueryElementNodes();
    }

    /// <summary>
    /// Callback for an abstract XML port node. Its folded child accumulator is forwarded directly.
    /// </summary>
    [Serializable]
    internal sealed class AbstractXmlPortNodeNodes : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.AbstractXmlPortNode, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AbstractXmlPortNodeNodes()
        {
        }
        /// <summary>
        /// Forwards nacc's nodes unchanged to cvy, together with the path and the position array.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.AbstractXmlPortNode, System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode>> nacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
        {System.Collections.Generic.IEnumerable<Vallavan.Semantics.PositionalNode> result = nacc.Result;
            return cvy(ctx, (System.Collections.Generic.IEnumerable<Vallavan.Syntax.Position>)(object)p, result);
        }
        
        /// <summary>
        /// Shared instance of the field-less AbstractXmlPortNodeNodes.
        /// </summary>
        internal static readonly PositionalNodeFolders.AbstractXmlPortNodeNodes dhj = new PositionalNodeFolders.AbstractXmlPortNodeNodes();
    }
}

using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Folder = Vallavan.Folder;

namespace Vallavan.Semantics.PositionalTree
{
    internal static partial class PositionalNodeFolders
    {
        internal sealed partial class ForBodyNodes
        {
            /// <summary>The nodes of a for statement in source order: start, end and step expressions, then the body.</summary>
            public override IEnumerable<PositionalNode> Invoke(Folder.Folded<Statement, IEnumerable<PositionalNode>> sacc, ImmutableArray<Position> p) =>
                SeqModule.Append(SeqModule.Append(SeqModule.Append(e1acc.Result, e2acc.Result), e3acc.Result), sacc.Result);
        }

        internal sealed partial class XmlPortSourceElementStepApplied
        {
            /// <summary>The nodes of an XmlPort node in source order: its source expression, its properties, then its child nodes.</summary>
            public override IEnumerable<PositionalNode> Invoke(Position p) =>
                SeqModule.Append(SeqModule.Append(eacc.Result, pacc.Result), nacc.Result);
        }

        internal sealed partial class TableExtensionContinuation
        {
            internal TableExtensionContinuation(PositionalNodeFolders.TableExtensionBinder a, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference bid, Folder.Folded<System.Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<PositionalNode>> tbacc)
            {
                this.def = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.bid = bid;
                this.tbacc = tbacc;
            }

            /// <summary>The nodes of a table extension: those already collected in its folded body.</summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p) => tbacc.Result;
        }
    }
}

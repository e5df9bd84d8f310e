/*
 * Captured state of a closure step for a table object: the owning object, the node path, the
 * object's id, name and reference, and the folded table body, whose result is a sequence of
 * positional nodes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace PositionalNodes
{
    internal static partial class NodeFolders
    {
        /// <summary>The table-object step with the positions last: the bound object header and its folded body.</summary>
        internal sealed partial class PositionalResultFunc
        {
            public object Owner;
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public Vallavan.Syntax.ObjectReference Reference;
            /// <summary>
            /// The source tuple holds, in order, properties, fields, keys, optional field groups,
            /// then the code body of variable declarations, procedure, event and positions.
            /// </summary>
            public Vallavan.Folder.Folded<Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, FSharpOption<Vallavan.Syntax.FieldGroups>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>, IEnumerable<Vallavan.Semantics.PositionalNode>> tbacc;
        }
    }
}

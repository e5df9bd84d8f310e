/*
 * A serializable F# function that takes the positions as its last argument. It is built with the
 * node path, the object header and the folded enum body. Invoke passes the positions and the
 * body's collected nodes to WithPositions, which delegates to PositionalNodeFolders.cvy.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Folder;

namespace Semantics.Tree {
    internal static partial class SyntaxParts {
        /// <summary>
        /// Second stage of EnumExtensionFolder: places the extension's collected value nodes under
        /// the given positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EnumExtensionPositions : global::Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> {
            public EnumExtensionFolder folder;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            /// <summary>
            /// The folded enum body; its Result supplies the child nodes placed under the
            /// positions.
            /// </summary>
            public Folded<System.Tuple<Property, EnumValue>, IEnumerable<PositionalNode>> bacc;

            internal EnumExtensionPositions(EnumExtensionFolder folder, SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<System.Tuple<Property, EnumValue>, IEnumerable<PositionalNode>> bacc) {
                this.folder = folder;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.bacc = bacc;
            }

            /// <summary>
            /// The result depends on ctx, the positions and bacc.Result. The cast widens the
            /// immutable array to IEnumerable&lt;Position&gt;, the parameter type WithPositions
            /// takes.
            /// </summary>
            public override IEnumerable<PositionalNode> Invoke(ImmutableArray<Position> p) =>
                WithPositions(ctx, (IEnumerable<Position>)p, bacc.Result);
        }
    }
}

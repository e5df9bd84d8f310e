using System;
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
        /// <summary>
        /// The field-group step with the positions last: binds the context, the group number, its
        /// name and the folded fields and properties, and leaves the positions to the walker.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupStep : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, FSharpOption<int>, Identifier, Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>>, Folder.Folded<Property, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>
        {
            internal FieldGroupStep()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, FSharpOption<int> no, Identifier id, Folder.Folded<FSharpList<Identifier>, IEnumerable<PositionalNode>> fieldsacc, Folder.Folded<Property, IEnumerable<PositionalNode>> pacc) =>
                new PositionalNodeFolders.FieldGroupStepApplied(this, ctx, no, id, fieldsacc, pacc);

            internal static readonly PositionalNodeFolders.FieldGroupStep dcf = new PositionalNodeFolders.FieldGroupStep();
        }
    }
}

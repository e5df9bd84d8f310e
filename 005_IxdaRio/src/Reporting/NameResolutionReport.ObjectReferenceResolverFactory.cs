using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;
using Positions = System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>;

namespace IxdaRio.Reporting
{
    public static partial class NameResolutionReport
    {
        /// <summary>
        /// Folder of an object with an id, a name and an interface list: it returns the ResultClosure that
        /// yields the findings of the object's properties and code once the positions are applied.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceResolverFactory : OptimizedClosures.FSharpFunc<NodePath, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>>, FSharpFunc<Positions, IEnumerable<NameResolutionResult>>>
        {
            internal static readonly ObjectReferenceResolverFactory Instance = new ObjectReferenceResolverFactory();

            public override FSharpFunc<Positions, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>> cbacc) =>
                new ResultClosure(this, ctx, id, name, interfaces, cbacc);
        }
    }
}

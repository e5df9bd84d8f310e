using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics.PrismPath
{
    public static partial class PrismPathResolution
    {
        internal sealed partial class SuccessActivationFunc
        {
            /// <summary>Completes the async computation with the resolution result.</summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ctxt) => ctxt.OnSuccess(value);
        }

        internal sealed partial class ValueActivationFunc
        {
            /// <summary>Completes the async computation with the resolution result.</summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpResult<FSharpOption<NodePath>, PrismPathResolutionError>> ctxt) => ctxt.OnSuccess(value);
        }

        internal sealed partial class XmlPortNodeFoldFunction
        {
            /// <summary>The walk only visits the node paths; an XmlPort node has nothing to add beyond its children.</summary>
            public override Unit Invoke(NodePath ctx, Vallavan.Folder.Folded<XmlPortNode, Unit> nacc, ImmutableArray<Position> p) => null;
        }

        internal sealed partial class PageLayoutsDeclarationFolder
        {
            /// <summary>The walk only visits the node paths; a request page has nothing to add beyond its sections.</summary>
            public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>> Invoke(NodePath ctx, Vallavan.Folder.Folded<Property, Unit> pacc, FSharpOption<Vallavan.Folder.Folded<PageLayout, Unit>> placc, FSharpOption<Vallavan.Folder.Folded<PageActions, Unit>> paacc, Vallavan.Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc) =>
                FuncConvert.FromFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>>(id => FuncConvert.FromFunc<ImmutableArray<Position>, Unit>(p => null));
        }
    }
}

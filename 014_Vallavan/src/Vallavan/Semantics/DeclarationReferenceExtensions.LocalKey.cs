using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions
{
    // The names the declaration folds use for the local-key test: the node whose identifier
    // starts at the local key is the declaration searched for.
    internal static FSharpValueOption<NodePath> MatchLocalKey(int localKey, Identifier id, NodePath ctx) => TryMatchIdentifierStart(localKey, id, ctx);

    internal static FSharpValueOption<NodePath> declarationReference(int localKey, Identifier id, NodePath ctx) => TryMatchIdentifierStart(localKey, id, ctx);

    internal static FSharpValueOption<NodePath> Item_from_string_Identifier_NodePath_(int localKey, Identifier id, NodePath ctx) => TryMatchIdentifierStart(localKey, id, ctx);

    internal static FSharpValueOption<NodePath> dwj(int localKey, Identifier id, NodePath ctx) => TryMatchIdentifierStart(localKey, id, ctx);

    internal static FSharpValueOption<NodePath> dwk(int localKey, FSharpOption<Identifier> id, NodePath ctx) => TryMatchOptionalIdentifierStart(localKey, id, ctx);

    // The local key each of these folds compares against.
    internal sealed partial class TypeDefinitionStep
    {
        public int localKey;
        internal TypeDefinitionStep(int localKey) { this.localKey = localKey; }
    }

    internal sealed partial class PropertyIdReferenceFold
    {
        public int localKey;
        internal PropertyIdReferenceFold(int localKey) { this.localKey = localKey; }
    }

    internal sealed partial class PageReferenceStart
    {
        public int localKey;
        internal PageReferenceStart(int localKey) { this.localKey = localKey; }
    }
}

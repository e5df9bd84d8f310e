/*
 * Turns an optional code position and an optional object reference into an optional semantic link,
 * preferring a code-line link whenever a position is given.
 */
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Workspace;

namespace Vallavan.Graph.Server;

public static class GraphServerDataTranslation
{
    public static FSharpValueOption<SemanticAnalysis.Link> TryToLink(FSharpOption<QualifiedObjectReference> qoref, long _nodeId, NodeLabel _nodeLabel, FSharpValueOption<int> position)
    {
        // Position is checked first. A position with a reference yields a code-line link carrying
        // the object. A reference alone yields an external object link with no usage metadata, and
        // having neither gives ValueNone. The node id and label never affect the result.
        if (position.IsSome)
        {
            var linkFromPosition = SemanticAnalysis.Link.NewCodeLineLink(position.Value);

            if (qoref != null)
            {
                return FSharpValueOption<SemanticAnalysis.Link>.NewValueSome(linkFromPosition.WithObject(qoref.Value));
            }
            return FSharpValueOption<SemanticAnalysis.Link>.NewValueSome(linkFromPosition);
        }
        if (qoref != null)
        {
            return FSharpValueOption<SemanticAnalysis.Link>.NewValueSome(SemanticAnalysis.Link.NewExternalObjectLink(
                qoref.Value,
                FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.ValueNone
            ));
        }

        return FSharpValueOption<SemanticAnalysis.Link>.ValueNone;
    }
}

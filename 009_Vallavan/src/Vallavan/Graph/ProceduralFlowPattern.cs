/*
 * Sorts a node label into one of seven cases for procedural-flow matching. The result is an F#
 * Choice whose case index carries the whole answer; each payload is a null Unit.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;
using static NodeLabel;


[RequireQualifiedAccess]
public static class ProceduralFlowPattern
{
    public static FSharpChoice<Unit, Unit, Unit, Unit, Unit, Unit, Unit> 
        ClassifyLabel(NodeLabel label)
    {
        // Cases are tried in order, so the five named labels take their own cases before the
        // action-label test, and every other label falls to the seventh case.
        switch (label)
        {
            case withParams:
                return FSharpChoice<Unit, Unit, Unit, Unit, Unit, Unit, Unit>.NewChoice1Of7(null);

            case PropDef:
                return FSharpChoice<Unit, Unit, Unit, Unit, Unit, Unit, Unit>.NewChoice2Of7(null);

            case Select:
                return FSharpChoice<Unit, Unit, Unit, Unit, Unit, Unit, Unit>.NewChoice3Of7(null);
            
            case If:
                return FSharpChoice<Unit, Unit, Unit, Unit, Unit, Unit, Unit>.NewChoice4Of7(null);

            case Else:
                return FSharpChoice<Unit, Unit, Unit, Unit, Unit, Unit, Unit>.NewChoice5Of7(null);
                
            // Only labels other than the five named above reach this test.
            case var _ when NodeLabelClassification.IsActionLabel(label):
                return FSharpChoice<Unit, Unit, Unit, Unit, Unit, Unit, Unit>.NewChoice6Of7(null);

            default:
                return FSharpChoice<Unit, Unit, Unit, Unit, Unit, Unit, Unit>.NewChoice7Of7(null);
        }
    }
}

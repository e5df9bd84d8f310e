using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    public static class OutlineNodeTypesHelper
    {
        public static FSharpOption<Unit> HasAnyOfTheFlags(OutlineNodeTypes source, OutlineNodeTypes arg)
        {
            // Returns Some only when every flag in source is also set in arg, so a zero source
            // always matches. A null return is F# None.
            if (arg.HasFlag(source))
            {
                return FSharpOption<Unit>.Some(null);
            };

            return null;
        }

        public static FSharpOption<Unit> HasNoneOfTheFlags(OutlineNodeTypes source, OutlineNodeTypes arg)
        {
            // Abstract is cleared from arg before the test, so that flag never counts towards a
            // match.
            var bitwiseNot = ~OutlineNodeTypes.Abstract;
            OutlineNodeTypes bitwiseAnd = arg & bitwiseNot;
            if (bitwiseAnd.HasFlag(source))
            {
                return FSharpOption<Unit>.Some(null);
            };

            return null;
        }
    }
}

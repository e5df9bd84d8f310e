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

        /// <summary>
        /// Some when every bit of the flag is set in arg (the value may carry more bits, such as
        /// modifiers). An empty flag never matches.
        /// </summary>
        public static FSharpOption<Unit> HasFlagPattern(OutlineNodeTypes flag, OutlineNodeTypes arg)
        {
            if (!flag.Equals(OutlineNodeTypes.None) && arg.Contains(flag))
            {
                return FSharpOption<Unit>.Some(null);
            }

            return null;
        }

        /// <summary>
        /// Some when the (concrete) value carries all bits of the kind; used on values whose abstract
        /// group bits are removed, so a group pattern matches only a value of that whole group.
        /// </summary>
        public static FSharpOption<Unit> HasTypePattern(OutlineNodeTypes type, OutlineNodeTypes concrete)
        {
            if (!type.Equals(OutlineNodeTypes.None) && concrete.Contains(type))
            {
                return FSharpOption<Unit>.Some(null);
            }

            return null;
        }

        public static FSharpOption<Unit> HasNoneOfTheFlags(OutlineNodeTypes source, OutlineNodeTypes arg)
        {
            // Abstract is cleared from arg before the test, so that flag never counts towards a
            // match.
            var bitwiseNot = !OutlineNodeTypes.Abstract;
            OutlineNodeTypes bitwiseAnd = arg & bitwiseNot;
            if (bitwiseAnd.HasFlag(source))
            {
                return FSharpOption<Unit>.Some(null);
            };

            return null;
        }
    }
}

using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    public static class BooleanExtensions
    {
        /// Easier "??" operation.
        public static T Choose<T>(bool @this, T t, T f)
        {
            // Picks t for true and f for false.
            return @this ? t : f;
        }
    }
}

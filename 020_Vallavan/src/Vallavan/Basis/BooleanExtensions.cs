using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    public static class BooleanExtensions
    {
        /// Easier "??" operation.
        public static FSharpFunc<bool, T> Choose<T>(bool @this, T t, T f)
        {
            // The returned function picks t for true and f for false.
            return FuncConvert.FromFunc<bool, T>(condition => condition ? t : f);
        }
    }
}

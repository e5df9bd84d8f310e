using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Functions over text filters, under the module name the callers use.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class TextFilterModule
{
    public static class TextFilter
    {
        /// <summary>Same as Vallavan.Basis.TextFilter.Parse.</summary>
        public static global::Vallavan.Basis.TextFilter Parse(string expression) =>
            global::Vallavan.Basis.TextFilter.Parse(expression);
    }
}

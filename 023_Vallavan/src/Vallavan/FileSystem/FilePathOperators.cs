/*
 * Defines the path-joining operator: it calls path1.TryCombine(path2) and unwraps the option with
 * OptionModule.GetValue, which throws when the result is None.
 */
namespace Vallavan.FileSystem
{
    using Microsoft.FSharp.Core;
    using System.Runtime.CompilerServices;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FilePathOperators
    {
        /// <summary>Combine name with path.</summary>
        [
            CompilationArgumentCounts(new int[] { 1, 1 }),
            SpecialName]
        public static FilePath op_PlusDivide(FilePath path1, FilePath path2) => OptionModule.GetValue(path1.TryCombine(path2));
    }
}

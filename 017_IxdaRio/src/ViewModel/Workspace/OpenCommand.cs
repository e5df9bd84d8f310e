using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace IxdaRio.ViewModel
{
    /// <summary>Opens a file or folder with the program the system associates with it.</summary>
    internal static class OpenCommand
    {
        internal static FSharpAsync<Unit> Open(FilePath path) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(_ =>
            {
                using (Vallavan.Basis.Shell.OpenResourceProcess(path.Name)) { }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }));
    }
}

/*
 * Builds file stream options for a read-only, sequential open of an existing file, adding
 * asynchronous I/O when requested.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.IO;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class StreamOptions
    {
        public static FileStreamOptions
            SequentialReadOnlyFileStreamOptions(Synchronicity loading)
        {  
            FileStreamOptions fso = new FileStreamOptions();
            fso.Mode = FileMode.Open;
            fso.Access = FileAccess.Read;
            // Other readers may open the file meanwhile, but writers are refused while this stream
            // is open.
            fso.Share = FileShare.Read;
            fso.Options = 0;

            fso.Options |= FileOptions.SequentialScan;
            if (loading.IsAsynchronous)
                fso.Options |= FileOptions.Asynchronous;

            return fso;
        }
    }
}

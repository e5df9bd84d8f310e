using System.Linq;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.IO.FS;

namespace FileScanning
{
    /// <summary>
    /// Filters and path steps of the IO.FS resources.
    /// </summary>
    internal static class PathStepHelpers
    {
        internal sealed class AcceptAllFilter : FSharpFunc<FileSystemResource, bool>
        {
            internal static readonly AcceptAllFilter Instance = new AcceptAllFilter();

            public override bool Invoke(FileSystemResource resource) => true;
        }

        /// <summary>
        /// Both predicates must accept; the first one given runs first.
        /// </summary>
        internal sealed class ConjunctiveFilter(FSharpFunc<FileSystemResource, bool> first, FSharpFunc<FileSystemResource, bool> second) : FSharpFunc<FileSystemResource, bool>
        {
            public override bool Invoke(FileSystemResource resource) => first.Invoke(resource) && second.Invoke(resource);
        }

        /// <summary>
        /// File names must pass the include filter and not match the exclude filter; no directory
        /// on the path may match the directory exclude filter. An empty filter excludes nothing.
        /// </summary>
        internal sealed class PathTextFilter(TextFilter includeFileNames, TextFilter excludeFileNames, TextFilter excludeDirectoryNames) : FSharpFunc<FileSystemResource, bool>
        {
            public override bool Invoke(FileSystemResource resource)
            {
                string[] steps = resource.Path.Steps;
                int directoryCount = resource.IsFile ? steps.Length - 1 : steps.Length;
                if (!excludeDirectoryNames.IsEmpty && steps.Take(directoryCount).Any(excludeDirectoryNames.Accepts))
                    return false;
                if (!resource.IsFile || steps.Length == 0)
                    return true;
                string name = steps[^1];
                return includeFileNames.Accepts(name) && (excludeFileNames.IsEmpty || !excludeFileNames.Accepts(name));
            }
        }

        /// <summary>
        /// Lists a resource and, for every directory in it, that directory's deep scan.
        /// </summary>
        internal sealed class DeepScanClosure(FileSystemResource resource) : FSharpFunc<Unit, IAsyncEnumerable<FileSystemResource>>
        {
            public override IAsyncEnumerable<FileSystemResource> Invoke(Unit unitVar) =>
                AsyncSeq.collect(new DeepScanEntry(), resource.Scan());
        }

        internal sealed class DeepScanEntry : FSharpFunc<FileSystemResource, IAsyncEnumerable<FileSystemResource>>
        {
            public override IAsyncEnumerable<FileSystemResource> Invoke(FileSystemResource entry) =>
                entry.IsFile
                    ? AsyncSeq.singleton(entry)
                    : AsyncSeq.append(AsyncSeq.singleton(entry), entry.DeepScan());
        }

        /// <summary>
        /// Resolves the relative steps against the base steps: "." is skipped, ".." drops the last
        /// step (never above the start), anything else is appended.
        /// </summary>
        internal static FSharpList<string> Combine(FSharpList<string> from, FSharpList<string> to)
        {
            var steps = from.ToList();
            foreach (var step in to)
            {
                if (step == "." || step == "") continue;
                if (step == "..") { if (steps.Count > 0) steps.RemoveAt(steps.Count - 1); continue; }
                steps.Add(step);
            }
            return ListModule.OfSeq(steps);
        }
    }
}

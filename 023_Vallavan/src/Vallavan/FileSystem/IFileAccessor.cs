/*
 * Describes one file in a provider: its path, an optional FileInfo, its length, whether it exists,
 * and a way to open it for reading.
 */
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

[CompilationMapping(SourceConstructFlags.ObjectType)]
[Interface]
public interface IFileAccessor
{
    FilePath Path { get; }

    FSharpOption<FileInfo> Info { get; }


    long Length { get; }

    bool Exists { get; }

    Stream OpenRead();
}

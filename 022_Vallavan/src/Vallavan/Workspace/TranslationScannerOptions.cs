/*
 * Holds five scanner settings. Each is passed once to the constructor, stored in a readonly field
 * and read back through the property of the same name. Each type parameter supplies one setting's
 * type.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

/// <summary>
/// Settings of the translation scanner (an F# anonymous record: type parameters follow the field
/// names in alphabetical order).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
internal sealed class TranslationScannerOptions<TIndexFileMode, TLZ4StreamMode, TLoadTranslations, TRecyclableMemoryStreamManager, TSaveKind>
{
    /// <summary>
    /// These fields are set only in the constructor, so an options value never changes after it is
    /// built.
    /// </summary>
    internal readonly TIndexFileMode indexFileMode;
    internal readonly TLZ4StreamMode lz4StreamMode;
    internal readonly TLoadTranslations loadTranslations;
    internal readonly TRecyclableMemoryStreamManager recyclableMemoryStreamManager;
    internal readonly TSaveKind saveKind;

    /// <summary>
    /// The parameters follow the type parameter order, so each argument has the type at the same
    /// position.
    /// </summary>
    public TranslationScannerOptions(TIndexFileMode IndexFileMode, TLZ4StreamMode LZ4StreamMode, TLoadTranslations LoadTranslations, TRecyclableMemoryStreamManager RecyclableMemoryStreamManager, TSaveKind SaveKind)
    {
        indexFileMode = IndexFileMode;
        lz4StreamMode = LZ4StreamMode;
        loadTranslations = LoadTranslations;
        recyclableMemoryStreamManager = RecyclableMemoryStreamManager;
        saveKind = SaveKind;
    }

    public TIndexFileMode IndexFileMode => indexFileMode;
    public TLZ4StreamMode LZ4StreamMode => lz4StreamMode;
    public TLoadTranslations LoadTranslations => loadTranslations;
    public TRecyclableMemoryStreamManager RecyclableMemoryStreamManager => recyclableMemoryStreamManager;
    public TSaveKind SaveKind => saveKind;
}

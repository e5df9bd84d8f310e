/*
 * Holds process-wide defaults for translation scanning: a scan depth, an index-file mode, an LZ4
 * stream mode, a save kind and a bundled options value, all set once in the static constructor
 * before any member is read. The bundled WriteOptions takes its index, LZ4 and save values from
 * WorkspaceTranslationScanner's own defaults, not from the Default* fields assigned alongside it
 * here.
 */
using Microsoft.FSharp.Control;
using Microsoft.IO;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using System;
using System.Diagnostics;

namespace PackageCacheAsync
{
    internal static class TranslationDefaults
    {
        /// <summary>
        /// Hidden from debugger views; the field holds the depth bound set in the static
        /// constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly static PathRecursionDepth ScanDepth;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly static TranslationScannerOptions<WorkspaceTranslationScanner.IndexFileMode, WorkspaceTranslationScanner.LZ4StreamMode, bool, Lazy<RecyclableMemoryStreamManager>, WorkspaceTranslationScanner.SaveKind> WriteOptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly static WorkspaceTranslationScanner.IndexFileMode DefaultIndexFileMode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly static WorkspaceTranslationScanner.LZ4StreamMode DefaultLz4Mode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly static WorkspaceTranslationScanner.SaveKind DefaultSaveKind;

        static TranslationDefaults()
        {
            // A DownTo bound of 0u.
            TranslationDefaults.ScanDepth = PathRecursionDepth.NewDownTo(0u);
            TranslationDefaults.DefaultIndexFileMode = WorkspaceTranslationScanner.IndexFileMode.Use;
            // Memory-copy LZ4 mode with its flag set to true.
            TranslationDefaults.DefaultLz4Mode = WorkspaceTranslationScanner.LZ4StreamMode.NewMemoryCopy(true);
            TranslationDefaults.DefaultSaveKind = WorkspaceTranslationScanner.SaveKind.Unverified;
            // The stream manager is wrapped in a Lazy, so the factory builds the
            // RecyclableMemoryStreamManager only when the Lazy's value is first forced, not when
            // this class is initialized.
            TranslationDefaults.WriteOptions = new TranslationScannerOptions<WorkspaceTranslationScanner.IndexFileMode, WorkspaceTranslationScanner.LZ4StreamMode, bool, Lazy<RecyclableMemoryStreamManager>, WorkspaceTranslationScanner.SaveKind>(WorkspaceTranslationScanner.DefaultIndexFileMode, WorkspaceTranslationScanner.DefaultLZ4StreamMode, true, LazyExtensions.Create<RecyclableMemoryStreamManager>(WorkspaceTranslationScanner.MemoryStreamProvider.StreamManagerFactoryInstance), WorkspaceTranslationScanner.DefaultSaveKind);
        }
    }
}

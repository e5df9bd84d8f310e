/*
 * Represents a workspace file as one of two cases: one wraps a ModuleDefinitionFile and the other
 * wraps a Vallavan.Workspace.CompilationUnitFile. Callers build values through NewModuleFile or
 * NewCompilationUnitFile, because the constructors are internal. Callers then branch on Tag or on
 * the Is* properties. FileStamp and DebuggerDisplay pick the stamp of whichever case is present,
 * and the debugger views expose only the wrapped item.
 */
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using System;
using System.Diagnostics;
namespace Vallavan.Workspace;

[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{DebuggerDisplay}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract partial class WorkspaceFile
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerTypeProxy(typeof(WorkspaceFile.ModuleFileDebugView))]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class ModuleFile : WorkspaceFile
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ModuleDefinitionFile item;
        /// <summary>
        /// Internal, so code outside the assembly must go through NewModuleFile.
        /// </summary>
        [DebuggerNonUserCode]
        internal ModuleFile(ModuleDefinitionFile item)
        {
            this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public  ModuleDefinitionFile Item => item;
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsModuleFile => this is ModuleFile;
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static WorkspaceFile NewModuleFile(ModuleDefinitionFile item)
    {
        return (new WorkspaceFile.ModuleFile(item));
    }
    [Serializable]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerTypeProxy(typeof(WorkspaceFile.CompilationUnitFileDebugView))]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class CompilationUnitFile : WorkspaceFile
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Vallavan.Workspace.CompilationUnitFile item;
        [DebuggerNonUserCode]
        internal CompilationUnitFile(Vallavan.Workspace.CompilationUnitFile item)
        {
            this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Vallavan.Workspace.CompilationUnitFile Item => item;
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCompilationUnitFile => this is CompilationUnitFile;
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static WorkspaceFile NewCompilationUnitFile(Vallavan.Workspace.CompilationUnitFile item)
    {
        return (new WorkspaceFile.CompilationUnitFile(item));
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            // Anything that is not a CompilationUnitFile reports 0, so a ModuleFile gives 0 and a
            // CompilationUnitFile gives 1, matching the UnionCase indexes.
            return (this is CompilationUnitFile) ? 1 : 0;
        }
    }
    public override string ToString()
    {
        // Uses F# "%+A" structured formatting, so the printed text shows the case and its wrapped
        // item rather than just the type name.
        return ExtraTopLevelOperators.PrintFormatToString
            (new PrintfFormat
                <FSharpFunc<WorkspaceFile, string>, Unit, string, string, WorkspaceFile>("%+A"))
        .Invoke(this);
    }
    /// <summary>
    /// An internal constructor keeps derived cases inside this assembly.
    /// </summary>
    internal WorkspaceFile() { }
    /// <summary>
    /// Shows only the file name in the debugger. Any value that is not a CompilationUnitFile is
    /// cast to ModuleFile.
    /// </summary>
    public string DebuggerDisplay => this is CompilationUnitFile ? ((CompilationUnitFile)this).item.stamp.filePath.Name : ((ModuleFile)this).item.fileStamp.filePath.Name;
    /// <summary>
    /// The two wrapped types name their stamp differently: a compilation unit exposes `stamp` and a
    /// module exposes `fileStamp`.
    /// </summary>
    public FileStamp FileStamp => this is CompilationUnitFile ? ((CompilationUnitFile)this).item.stamp : ((ModuleFile)this).item.fileStamp;

    /// <summary>
    /// Wired up through DebuggerTypeProxy on ModuleFile, so expanding that case in a debugger shows
    /// just Item.
    /// </summary>
    internal class ModuleFileDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceFile.ModuleFile _obj;
        [DebuggerNonUserCode]
        public ModuleFileDebugView(WorkspaceFile.ModuleFile obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public ModuleDefinitionFile Item => _obj.item;
    }

    internal class CompilationUnitFileDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceFile.CompilationUnitFile _obj;
        [DebuggerNonUserCode]
        public CompilationUnitFileDebugView(WorkspaceFile.CompilationUnitFile obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public Vallavan.Workspace.CompilationUnitFile Item => _obj.item;
    }
}

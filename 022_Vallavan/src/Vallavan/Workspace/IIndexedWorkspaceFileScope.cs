/*
 * Extends a workspace file scope with immutable lookup tables from file path, module Guid and
 * qualified object reference to their files.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.Immutable;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

using Vallavan.FileSystem;
using Vallavan.Syntax;


namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface IIndexedWorkspaceFileScope : IWorkspaceFileScope
    {
        /// <summary>
        /// Gives callers the comparer to use when matching QualifiedObjectReference keys, instead
        /// of relying on default equality.
        /// </summary>
        IEqualityComparer<QualifiedObjectReference> 
            ObjectReferenceEqualityComparer { get; }

        IImmutableDictionary<FilePath, WorkspaceFile> 
            WorkspaceFileMap { get; }

        IImmutableDictionary<Guid, ModuleDefinitionFile> 
            ModuleDefinitionMap { get; }

        IImmutableDictionary<QualifiedObjectReference, CompilationUnitFile> 
            ObjectCompilationUnitMap { get; }
    }
}

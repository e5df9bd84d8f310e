/*
 * Declares a process agent for one workspace module that is also a file scope, with an identity,
 * status, optional package cache agent and translation metadata.
 */
#nullable disable
using System;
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
    public interface IWorkspaceModuleAgent 
        : IProcessAgent<Unit>, IWorkspaceFileScope
    {
        Guid Id { get; }

        RequiredModuleStatus Module { get; }

        FSharpOption<IPackageCacheModuleAgent> Cache { get; }

        ImmutableArray<TranslationFileMetadata> TranslationFileMetadata { get; }

        /// <summary>
        /// Takes a parsed compilation unit pushed in from outside; nothing is returned.
        /// </summary>
        void CompilationUnitParseResult(CompilationUnitFile parseResult);
    }
}

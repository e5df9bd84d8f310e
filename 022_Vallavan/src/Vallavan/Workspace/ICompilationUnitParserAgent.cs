/*
 * Describes a disposable agent that takes compilation-unit parse requests, exposes the parsing
 * function it uses, and reports queue and buffer statistics.
 */
using Vallavan.Syntax;

using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface ICompilationUnitParserAgent : IDisposable
    {
        FSharpFunc<Tuple<SourceFileInfo, FSharpSet<PreprocessorSymbol>, FSharpList<CompilerDirective>>, CompilationUnitFile>
            Parser { get; }

        QueueInfo Throughput { get; }

        int BufferCount { get; }

        QueueInfo LoadQueue { get; }

        QueueInfo ParseQueue { get; }

        int UpdateCount { get; }

        /// <summary>
        /// Returns nothing, so a parse result cannot reach the caller through this call.
        /// </summary>
        void Parse(CompilationUnitParseRequest request);
    }
}

using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.ALParser.Common;

/// <summary>
/// What a successful parse of an AL file yields: its objects, the namespace and using directives
/// it declares, the compiler directives met and the code left out by them.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ParsedCompilationUnit
{
    public ParsedCompilationUnit(FSharpList<AlObject> objects, FSharpOption<QualifiedName> @namespace, FSharpList<QualifiedName> usings,
        FSharpList<CompilerDirective> compilerDirectives, FSharpList<SkippedCode> skippedCode)
    {
        Objects = objects;
        Namespace = @namespace;
        Usings = usings;
        CompilerDirectives = compilerDirectives;
        SkippedCode = skippedCode;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<AlObject> Objects { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<QualifiedName> Namespace { get; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<QualifiedName> Usings { get; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpList<CompilerDirective> CompilerDirectives { get; }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpList<SkippedCode> SkippedCode { get; }
}

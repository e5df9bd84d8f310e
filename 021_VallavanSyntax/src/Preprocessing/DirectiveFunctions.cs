/*
 * Holds stateless F# function objects over compiler directives: one folds Define and Undef
 * directives into an immutable set of defined preprocessor symbols, one extracts a directive's
 * offset within its compilation unit, and one tests whether a directive carries a preprocessor
 * symbol. Each is reached through a shared static instance, so callers pass one object rather than
 * allocating a closure per use.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Preprocessing;

internal static class DirectiveFunctions
{
    [Serializable]
    internal sealed class DirectiveSymbolReducer : OptimizedClosures.FSharpFunc<FSharpSet<PreprocessorSymbol>, CompilerDirective, FSharpSet<PreprocessorSymbol>>
    {
        internal static readonly DirectiveSymbolReducer ReducerInstance = new DirectiveSymbolReducer();

        [DebuggerNonUserCode]
        internal DirectiveSymbolReducer()
        {
        }

        /// <summary>
        /// Each call returns a new set. Because the F# set ignores duplicate adds and removals of
        /// absent items, the sequence Define X, Define X, Undef X ends without X. Any other
        /// directive kind throws through the formatted failure.
        /// </summary>
        public override FSharpSet<PreprocessorSymbol> Invoke(FSharpSet<PreprocessorSymbol> acc, CompilerDirective directive) =>
            directive switch
            {
                CompilerDirective.Define define => acc.Add(define.Item1),
                CompilerDirective.Undef undef => acc.Remove(undef.Item1),
                _ => PrintfModule.PrintFormatToStringThenFail<FSharpFunc<CompilerDirective, FSharpSet<PreprocessorSymbol>>, FSharpSet<PreprocessorSymbol>>(
                    new PrintfFormat<FSharpFunc<CompilerDirective, FSharpSet<PreprocessorSymbol>>, Unit, string, FSharpSet<PreprocessorSymbol>, CompilerDirective>("Unexpected discriminator: %A")).Invoke(directive),
            };
    }

    [Serializable]
    internal sealed class DirectivePositionSelector : FSharpFunc<CompilerDirective, int>
    {
        internal static readonly DirectivePositionSelector PositionSelectorInstance = new DirectivePositionSelector();

        [DebuggerNonUserCode]
        internal DirectivePositionSelector()
        {
        }

        public override int Invoke(CompilerDirective directive) => directive.CompilationUnitPosition.Offset;
    }

    [Serializable]
    internal sealed class DirectiveSymbolPredicate : FSharpFunc<CompilerDirective, bool>
    {
        internal static readonly DirectiveSymbolPredicate PredicateInstance = new DirectiveSymbolPredicate();

        [DebuggerNonUserCode]
        internal DirectiveSymbolPredicate()
        {
        }

        public override bool Invoke(CompilerDirective directive) => directive.HasPreprocessorSymbol;
    }
}

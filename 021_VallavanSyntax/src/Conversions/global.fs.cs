/*
 * Supplies stateless F# function values and a name parser for code that works over translation
 * nodes and compiler directives. Each function class keeps one shared Instance, so callers reuse
 * that singleton wherever an F# function is expected. The folder turns a run of Define and Undef
 * directives into an immutable symbol set. The two selectors read a directive's compilation-unit
 * position or its symbol flag. The parser maps a calculation-method name to an optional
 * CalcMethod.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;

namespace Conversions
{
    static class NodeIdConversions
    {
        [Serializable]
        internal sealed class SourceToNodeIdFunc : FSharpFunc<TranslationNodeSourceId,TranslationNodeId>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SourceToNodeIdFunc()
            {
            }
            /// <summary>
            /// Only Kind and a hash of CanonicalName go into the id, so two sources that agree on
            /// those two values get equal ids even if other members differ.
            /// </summary>
            public override TranslationNodeId Invoke(TranslationNodeSourceId x)
            {
                return new TranslationNodeId(x.Kind, TranslationNodeHash.Of(x.CanonicalName));
            }
            internal static readonly SourceToNodeIdFunc Instance = new SourceToNodeIdFunc();
        }
    }
    static class DirectiveFolds
    {
        /// <summary>
        /// Deriving from the optimized two-argument closure type lets F# fold code pass the
        /// accumulator and the directive in one Invoke, instead of building an intermediate partial
        /// function.
        /// </summary>
        [Serializable]
        internal sealed class PreprocessorSymbolFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Vallavan.Syntax.CompilerDirective, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PreprocessorSymbolFolder()
            {
            }
            /// <summary>
            /// Each call returns a new set and leaves acc untouched. Add is a no-op for a symbol
            /// already present, and Remove is a no-op for an absent one. Order therefore matters:
            /// from an empty set, Define A then Undef A ends empty, while Undef A then Define A
            /// ends with {A}.
            /// </summary>
            public override global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol> Invoke(global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol> acc, global::Vallavan.Syntax.CompilerDirective directive)
            {
                switch (directive)
                {
                    case global::Vallavan.Syntax.CompilerDirective.Define define:
                        return acc.Add(define.item1);
                    case global::Vallavan.Syntax.CompilerDirective.Undef undef:
                        return acc.Remove(undef.item1);
                    // Any other directive kind raises an exception whose message shows the
                    // directive, so the input to the fold must hold only Define and Undef
                    // directives.
                    default:
                        return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::Microsoft.FSharp.Collections.FSharpSet<global::Vallavan.Syntax.PreprocessorSymbol>, global::Vallavan.Syntax.CompilerDirective>("Unexpected discriminator: %A%P()", new object[]
                        {
                            directive
                        }, new global::System.Type[]
                        {
                            typeof(global::Vallavan.Syntax.CompilerDirective)
                        }));
                }
            }
            internal static readonly PreprocessorSymbolFolder Instance = new PreprocessorSymbolFolder();
        }

        [Serializable]
        internal sealed class CompilationUnitPositionSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.CompilerDirective, global::System.Int32>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompilationUnitPositionSelector()
            {
            }
            public override global::System.Int32 Invoke(global::Vallavan.Syntax.CompilerDirective directive)
            {
                // Reads Value without checking for absence, so every directive passed in is
                // expected to carry a position.
                return directive.CompilationUnitPosition.Value;
            }
            internal static readonly CompilationUnitPositionSelector Instance = new CompilationUnitPositionSelector();
        }

        [Serializable]
        internal sealed class HasPreprocessorSymbolSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.CompilerDirective, global::System.Boolean>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HasPreprocessorSymbolSelector()
            {
            }
            public override global::System.Boolean Invoke(global::Vallavan.Syntax.CompilerDirective directive)
            {
                return directive.HasPreprocessorSymbol;
            }
            internal static readonly HasPreprocessorSymbolSelector Instance = new HasPreprocessorSymbolSelector();
        }
    }
}
namespace Vallavan.Syntax.StartupCode
{
    static class Property
    {
        /// <summary>
        /// Compares name with five fixed keywords using ordinal, case-insensitive rules, so "SUM"
        /// and "Max" both match. A null or unknown name returns null, which is F#'s None. The unit
        /// argument is never read.
        /// </summary>
        internal static FSharpOption<CalcMethod> ParseCalcMethod(System.String name, Unit unitVar)
        {
            if (System.String.Equals("sum", name, global::System.StringComparison.OrdinalIgnoreCase))
            {
                return FSharpOption<CalcMethod>.Some(CalcMethod.Sum);
            }
            if (System.String.Equals("average", name, global::System.StringComparison.OrdinalIgnoreCase))
            {
                return FSharpOption<CalcMethod>.Some(CalcMethod.Average);
            }
            if (System.String.Equals("min", name, global::System.StringComparison.OrdinalIgnoreCase))
            {
                return FSharpOption<CalcMethod>.Some(CalcMethod.Min);
            }
            if (System.String.Equals("max", name, global::System.StringComparison.OrdinalIgnoreCase))
            {
                return FSharpOption<CalcMethod>.Some(CalcMethod.Max);
            }
            if (System.String.Equals("lookup", name, global::System.StringComparison.OrdinalIgnoreCase))
            {
                return FSharpOption<CalcMethod>.Some(CalcMethod.Lookup);
            }
            return null;
        }
    }
}

/*
 * Holds small F# function objects used by the workspace. ModuleJsonLogger writes a JSON rendering
 * of a module definition to a log writer. The curried string classes wrap three-, two- and
 * one-argument string functions, so that applying each argument returns the next wrapper.
 * SourceSpanContainsOffset tests whether an object's source span covers an offset. None of them
 * keeps state beyond the values given to their constructors.
 */
using Microsoft.FSharp.Collections;
using Vallavan.Workspace;
using System;

namespace Vallavan.Workspace
{
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class ArtificialModuleAugmentation
    {
        /// <summary>
        /// Logs the module held in a shared reference. It reads contents at call time, so it logs
        /// whatever module the reference holds then, not the one present at construction.
        /// </summary>
        [Serializable]
        internal sealed class ModuleJsonLogger : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.ILogCommitter, Microsoft.FSharp.Core.Unit>
        {
            public Microsoft.FSharp.Core.FSharpRef<ModuleDefinition> artificialModule;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ModuleJsonLogger(Microsoft.FSharp.Core.FSharpRef<ModuleDefinition> artificialModule)
            {
                this.artificialModule = artificialModule;
            }

            public override Microsoft.FSharp.Core.Unit Invoke(Vallavan.Basis.ILogCommitter writer)
            {
                // Serializes the module first, then writes a header line, moves to a new line,
                // indents and writes the whole JSON text as one text instruction.
                var injection = ModuleDefinitionSerializer.Json.ToString(this.artificialModule.contents);
                ((Vallavan.Basis.ILogWriter)writer).Text("Injected Prism-artificial app.json file:");
                ((Vallavan.Basis.ILogWriter)writer).Newline();
                ((Vallavan.Basis.ILogWriter)writer).Indent();
                ((Vallavan.Basis.ILogWriter)writer).Write(new Vallavan.Basis.LogInstr[1]{
    Vallavan.Basis.LogInstr.NewText(injection)
  });
                // null is the F# unit value, which is the required result of a function returning
                // Unit.
                return null;
            }
        }
    }
}

namespace PackageCacheHelpers
{
    static class CurriedStringFunctions
    {
        /// <summary>
        /// Last stage of the curried chain: passes one string to the wrapped function and returns
        /// its result.
        /// </summary>
        [Serializable]
        internal sealed class StringMapper : Microsoft.FSharp.Core.FSharpFunc<string, string>
        {

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, string> Inner;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringMapper(Microsoft.FSharp.Core.FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }

            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }
        /// <summary>
        /// Middle stage: applies the next argument and wraps the partly applied function in a
        /// StringMapper.
        /// </summary>
        [Serializable]
        internal sealed class StringBinaryFunction : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>>
        {

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>> Inner;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringBinaryFunction(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }

            public override Microsoft.FSharp.Core.FSharpFunc<string, string> Invoke(string value)
            {
                Microsoft.FSharp.Core.FSharpFunc<string, string> inner = this.Inner.Invoke(value);

                return new CurriedStringFunctions.StringMapper(inner);
            }
        }
        /// <summary>
        /// Entry stage. For f a b c, Invoke(a) returns a StringBinaryFunction, its Invoke(b)
        /// returns a StringMapper, and that one's Invoke(c) returns the final string.
        /// </summary>
        [Serializable]
        internal sealed class StringTernaryFunction : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>>>
        {

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>>> Inner;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringTernaryFunction(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>>> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// The wrapped function is applied right away, so any work it does with this argument
            /// happens now rather than when the last argument arrives.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>> Invoke(string value)
            {
                Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<string, string>> inner = this.Inner.Invoke(value);

                return new CurriedStringFunctions.StringBinaryFunction(inner);
            }
        }

    }
}


namespace PackageCacheHelpers
{
    static class OffsetMatching
    {
        /// <summary>
        /// Predicate that tests whether an object's source span covers a given character offset.
        /// </summary>
        [Serializable]
        internal sealed class SourceSpanContainsOffset : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Workspace.AlObjectInfo, bool>
        {
            public int offset;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SourceSpanContainsOffset(int offset)
            {
                this.offset = offset;
            }

            public override bool Invoke(Vallavan.Workspace.AlObjectInfo o)
            {
                // Both bounds are inclusive. For StartIndex 10 and StopIndex 20, offsets 10 and 20
                // match, while 9 and 21 do not.
                if (o.StartPosition.StartIndex <= this.offset)
                    return o.StopPosition.StopIndex >= this.offset;

                return false;
            }
        }

    }
}

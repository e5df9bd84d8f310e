/*
 * Wraps curried F# string functions so that a multi-argument formatter can be fed one string at a
 * time, with each partial application returning the next smaller wrapper until a final string
 * comes out. Three separate chains of four, four and two levels are built the same way but use
 * their own wrapper types, so the result of one step always belongs to its own chain. The
 * field-change formatters build short chains of two and three strings in the same way. A
 * string-then-int chain uses the same pattern. Single-instance helpers supply an ordinal string
 * comparison and a JSON property name selector. A stateful predicate decides, from render options
 * and report contents, which stream reports are kept.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using IcedTasks;
namespace Vallavan.Services.Dump.Canonical.Diff
{
    public static partial class DiffReport
    {
        /// <summary>
        /// Last link of the first chain: forwards its one string to the wrapped function and
        /// returns that result unchanged, so it adds a type but no behaviour.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringTransform : global::Microsoft.FSharp.Core.FSharpFunc<string, string>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, string> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringTransform(global::Microsoft.FSharp.Core.FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string arg40) => this.Inner.Invoke(arg40);
        }
        /// <summary>
        /// Two-string step: applies the wrapped function to the first string and wraps the
        /// resulting one-string function in StringTransform. For a function f taking a and b,
        /// Invoke("x") yields StringTransform(f "x"), and calling that with "y" returns f "x" "y".
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringPairBinder : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringPairBinder(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, string> Invoke(string arg30) => new StringTransform(this.Inner.Invoke(arg30));
        }
        /// <summary>
        /// Three-string step: supplying one string peels one layer off the wrapped function and
        /// hands the rest to StringPairBinder, so two more strings are needed before a result
        /// appears.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringTripleBinder : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringTripleBinder(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> Invoke(string arg20) => new StringPairBinder(this.Inner.Invoke(arg20));
        }
        /// <summary>
        /// Entry of the four-string chain: Invoke(a).Invoke(b).Invoke(c).Invoke(d) passes through
        /// StringTripleBinder, StringPairBinder and StringTransform in turn and ends with inner a b
        /// c d. Partial results can be stored and reused, since each step keeps only the function
        /// left after its own argument.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringQuadBinder : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringQuadBinder(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>> Invoke(string arg10) => new StringTripleBinder(this.Inner.Invoke(arg10));
        }
        /// <summary>
        /// Last link of the second four-level chain; behaves exactly like StringTransform but is a
        /// distinct type so the two chains stay apart.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringTransformCopy : global::Microsoft.FSharp.Core.FSharpFunc<string, string>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, string> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringTransformCopy(global::Microsoft.FSharp.Core.FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string arg40) => this.Inner.Invoke(arg40);
        }
        /// <summary>
        /// Second-chain two-string step; wraps the partly applied function in StringTransformCopy
        /// rather than StringTransform.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringPairBinderCopy : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringPairBinderCopy(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, string> Invoke(string arg30) => new StringTransformCopy(this.Inner.Invoke(arg30));
        }
        /// <summary>
        /// Second-chain three-string step; hands off to StringPairBinderCopy after applying one
        /// string.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringTripleBinderCopy : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringTripleBinderCopy(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> Invoke(string arg20) => new StringPairBinderCopy(this.Inner.Invoke(arg20));
        }
        /// <summary>
        /// Entry of the second four-string chain, mirroring StringQuadBinder but producing only
        /// Copy wrappers at every level down to the final string.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringQuadBinderCopy : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringQuadBinderCopy(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>> Invoke(string arg10) => new StringTripleBinderCopy(this.Inner.Invoke(arg10));
        }
        /// <summary>
        /// Final step for FieldAddedFormatter: forwards the second string to the function already
        /// holding the first.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringTransformSecond : global::Microsoft.FSharp.Core.FSharpFunc<string, string>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, string> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringTransformSecond(global::Microsoft.FSharp.Core.FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string arg20) => this.Inner.Invoke(arg20);
        }
        /// <summary>
        /// Two-string formatter chain: the first string is applied at once and the remaining
        /// one-string function is wrapped in StringTransformSecond. The final string is whatever
        /// the wrapped function returns for both strings together.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FieldAddedFormatter : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FieldAddedFormatter(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, string> Invoke(string arg10) => new StringTransformSecond(this.Inner.Invoke(arg10));
        }
        /// <summary>
        /// Final step for FieldRemovedFormatter, forwarding the second string unchanged to the
        /// partly applied function.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringTransformThird : global::Microsoft.FSharp.Core.FSharpFunc<string, string>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, string> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringTransformThird(global::Microsoft.FSharp.Core.FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string arg20) => this.Inner.Invoke(arg20);
        }
        /// <summary>
        /// Two-string formatter chain built like FieldAddedFormatter but ending in
        /// StringTransformThird, so its partial results are a separate type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FieldRemovedFormatter : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FieldRemovedFormatter(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, string> Invoke(string arg10) => new StringTransformThird(this.Inner.Invoke(arg10));
        }
        /// <summary>
        /// Final step of the three-string chain started by FieldValueChangedFormatter; receives the
        /// third string.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringTransformFourth : global::Microsoft.FSharp.Core.FSharpFunc<string, string>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, string> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringTransformFourth(global::Microsoft.FSharp.Core.FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string arg30) => this.Inner.Invoke(arg30);
        }
        /// <summary>
        /// Middle step of that chain: applies the second string and wraps what remains in
        /// StringTransformFourth.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringPairBinderFourth : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringPairBinderFourth(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, string> Invoke(string arg20) => new StringTransformFourth(this.Inner.Invoke(arg20));
        }
        /// <summary>
        /// Three-string formatter chain: Invoke(a) gives StringPairBinderFourth, then Invoke(b)
        /// gives StringTransformFourth, then Invoke(c) returns inner a b c.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FieldValueChangedFormatter : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FieldValueChangedFormatter(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<string, string>> Invoke(string arg10) => new StringPairBinderFourth(this.Inner.Invoke(arg10));
        }
        /// <summary>
        /// Takes both strings in one call through the optimized two-argument form, so no
        /// intermediate function is built per comparison. Returns string.CompareOrdinal, which
        /// orders by UTF-16 code units and ignores culture: comparing "B" with "a" is negative
        /// because 'B' is 66 and 'a' is 97. A null sorts before any string, and two nulls compare
        /// as zero.
        /// </summary>
        [global::System.Serializable]
        internal sealed class OrdinalComparer : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<string, string, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal OrdinalComparer()
            {
            }
            public override int Invoke(string a, string b) => string.CompareOrdinal(a, b);
            /// <summary>
            /// One shared instance is enough because the comparer holds no state.
            /// </summary>
            internal static readonly OrdinalComparer Instance = new OrdinalComparer();
        }
        /// <summary>
        /// Maps a JSON property to its name, for callers that need property names as keys or for
        /// sorting. It holds no state, so one shared instance serves all callers.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyNameSelector : global::Microsoft.FSharp.Core.FSharpFunc<JsonProperty, string>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyNameSelector()
            {
            }
            public override string Invoke(JsonProperty p) => p.Name;
            internal static readonly PropertyNameSelector Instance = new PropertyNameSelector();
        }
        /// <summary>
        /// Final step of the string-then-int chain: forwards the int to the function that already
        /// holds the string.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IndexToStringBinder : global::Microsoft.FSharp.Core.FSharpFunc<int, string>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<int, string> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IndexToStringBinder(global::Microsoft.FSharp.Core.FSharpFunc<int, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(int arg20) => this.Inner.Invoke(arg20);
        }
        /// <summary>
        /// Applies the string first and wraps the remaining int-taking function in
        /// IndexToStringBinder, so a later Invoke(n) returns inner s n.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringIndexBinder : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>> Inner;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StringIndexBinder(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>> inner)
            {
                this.Inner = inner;
            }
            public override global::Microsoft.FSharp.Core.FSharpFunc<int, string> Invoke(string arg10) => new IndexToStringBinder(this.Inner.Invoke(arg10));
        }
        /// <summary>
        /// Predicate that decides whether a stream report should be kept for rendering. A report is
        /// kept only when its path passes the options filter and it has something to show: record
        /// changes or an inconsistent state.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StreamReportFilter : global::Microsoft.FSharp.Core.FSharpFunc<StreamReport, bool>
        {
            /// <summary>
            /// Options captured at construction; every Invoke reads the same object, so changes
            /// made to it afterwards affect later calls.
            /// </summary>
            public RenderOptions opts;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StreamReportFilter(RenderOptions opts)
            {
                this.opts = opts;
            }
            public override bool Invoke(StreamReport sr)
            {
                // The path check comes first: a report whose relativePath2 fails streamPasses is
                // dropped however many changes it carries.
                if (DiffReport.streamPasses(this.opts, sr.relativePath2))
                {
                    // Any record change is enough to keep the report, and the consistency state is
                    // then not read.
                    if (sr.recordChanges.Length > 0) return true;
                    // With no record changes, the report is kept only when it is not consistent. A
                    // report that passes the filter with zero changes and a consistent state
                    // returns false. The same report with an inconsistent state returns true.
                    return !sr.consistencyState.IsConsistent;
                }
                else {
                    // Reports filtered out by the options never reach the change or consistency
                    // checks.
                    return false;
                }
            }
        }
    }
}

/*
 * Gives the diff report's JSON form value equality and hashing over its two roots, counts, flag,
 * provenance and streams, and defines small single-purpose FSharpFunc function objects in the
 * DiffReport class. Two predicates keep non-empty strings. One chooser turns changed records into
 * a sort key paired with their field changes and drops every other change. One builder closes over
 * the before and after roots to build a stream report for each relative path, and one test checks
 * that a stream report holds no record changes. The rest are chains of wrappers over curried
 * functions of two or three int or string arguments: each Invoke applies the wrapped function to
 * one argument at once and wraps the result in the next, narrower stage, until the last stage
 * returns the string. Stateless objects are shared through a static Instance field, while the
 * builder and the wrappers keep what they capture in public fields set by their constructors.
 */
namespace Vallavan.Services.Dump.Canonical.Diff
{
    using Microsoft.FSharp.Core;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;
    using global::System.Collections.Immutable;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    public static partial class DiffReport
    {
        public sealed partial class JsonReport : global::System.IEquatable<DiffReport.JsonReport>, global::System.Collections.IStructuralEquatable, global::System.IComparable<DiffReport.JsonReport>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Folds the six fields into one int in the order streams, provenance, flag, counts,
            /// after root, before root, which is the reverse of the order Equals checks them. Each
            /// step sets num to the fixed constant plus the field's hash plus num shifted left by 6
            /// plus num shifted right by 2, so every earlier value feeds into each later step.
            /// Fields that Equals treats as equal must keep hashing alike here, or hashed
            /// collections will miss matches.
            /// </summary>
            public global::System.Int32 GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if((this != null))
                {
                    // Starting from 0 makes the first step depend only on the constant and the
                    // first field.
                    global::System.Int32 num = 0;
                    // num is still 0 here, so both shift terms vanish and this step reduces to the
                    // constant plus the streams hash. For a streams hash of 5, num becomes
                    // -1640531522. Streams are hashed through comp by content, matching how Equals
                    // compares them.
                    num = (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DiffReport.JsonStreamReport[]>(comp, Streams) + (num << 6) + (num >> 2));
                    // Provenance is hashed with the same comp that Equals hands to a.Equals(b,
                    // comp). As a worked step, with num at 4 beforehand the shift terms add 256
                    // and 1 on top of the constant and this hash.
                    num = (-1640531527 + Provenance2.GetHashCode(comp) + (num << 6) + (num >> 2));
                    // The flag contributes 1 or 0. Two reports that differ only in allEqual therefore
                    // get hashes that differ in this step and in every later step.
                    num = (-1640531527 + (allEqualValue ? 1 : 0) + (num << 6) + (num >> 2));
                    // Counts is hashed through comp by its contents rather than its reference, so
                    // two separate arrays holding the same numbers in the same order give the same
                    // value.
                    num = (-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Int32[]>(comp, Counts) + (num << 6) + (num >> 2));
                    // Roots are hashed with string's own GetHashCode, not with comp, and a null
                    // root adds 0. This agrees with Equals, which compares roots with the ordinal
                    // String.Equals whatever comparer is passed.
                    num = (-1640531527 + ((object)AfterRoot == null ? 0 : ((object)AfterRoot).GetHashCode()) + (num << 6) + (num >> 2));
                    // The before root is hashed last, so a change in it alters only this final
                    // step, while a change in the streams runs through all six steps.
                    num = (-1640531527 + ((object)BeforeRoot == null ? 0 : ((object)BeforeRoot).GetHashCode()) + (num << 6) + (num >> 2));
                    return num;
                }
                else
                {
                    return 0;
                }
            }
            
            /// <summary>
            /// Uses the F# library's generic equality comparer, so callers that use the
            /// parameterless form, such as Dictionary or HashSet, get the same value as
            /// GetHashCode(comp) called with that comparer.
            /// </summary>
            public override sealed global::System.Int32 GetHashCode()
            {
                // Any change to the field list belongs in the comparer overload; this one only
                // picks the comparer.
                return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Compares field by field in the order before root, after root, counts, flag,
            /// provenance, streams, and returns false at the first mismatch, so the stream arrays
            /// are walked only when every earlier field matched. A null obj gives false.
            /// </summary>
            public global::System.Boolean Equals(DiffReport.JsonReport obj, global::System.Collections.IEqualityComparer comp)
            {
                if((this != null))
                {
                    if((obj != null))
                    {
                        // The static String.Equals is ordinal and case-sensitive: two null roots
                        // count as equal, while null and an empty string do not, and neither do
                        // two paths that differ only in letter case.
                        if(global::System.String.Equals(BeforeRoot, obj.BeforeRoot))
                        {
                            if(global::System.String.Equals(AfterRoot, obj.AfterRoot))
                            {
                                // Counts is compared element by element through comp, so [1, 2]
                                // equals a separate array [1, 2] but not [2, 1] or [1, 2, 0].
                                if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Int32[]>(comp, Counts, obj.Counts))
                                {
                                    // The flag is a plain bool comparison; the comparer plays no
                                    // part in it.
                                    if((allEqualValue == obj.allEqualValue))
                                    {
                                        // Provenance is compared with the comp the caller passed,
                                        // so the caller's notion of equality reaches this nested
                                        // value as well.
                                        DiffReport.JsonProvenance a = Provenance2;
                                        DiffReport.JsonProvenance b = obj.Provenance2;
                                        if(a.Equals(b, comp))
                                        {
                                            // Streams come last; the result of this structural
                                            // comparison, made through comp, is the result of the
                                            // whole method once all earlier fields matched.
                                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DiffReport.JsonStreamReport[]>(comp, Streams, obj.Streams);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            
            /// <summary>
            /// Any obj that is not a JsonReport, null included, gives false; otherwise the typed
            /// overload runs with the same comparer.
            /// </summary>
            public global::System.Boolean Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
            {
                // as yields null instead of throwing when obj has another type, which lets one
                // null check cover both cases.
                DiffReport.JsonReport a = (obj as DiffReport.JsonReport);
                if(a != null)
                {
                    // The comparer is passed on unchanged, so nested counts, provenance and
                    // streams use it too.
                    return Equals(a, comp);
                }
                else
                {
                    // Reached for null and for every other type.
                    return false;
                }
            }
            
            /// <summary>
            /// Checks the same fields in the same order as the comparer overload, but uses the F#
            /// library's default structural equality for counts and streams and the one-argument
            /// Equals for provenance. A change to the fields or their order here should be matched
            /// in the comparer overload and in both GetHashCode methods, so that equal reports keep
            /// equal hashes.
            /// </summary>
            public global::System.Boolean Equals(DiffReport.JsonReport obj)
            {
                if((this != null))
                {
                    if((obj != null))
                    {
                        // Ordinal comparison, as in the comparer overload; null equals only null.
                        if(global::System.String.Equals(BeforeRoot, obj.BeforeRoot))
                        {
                            if(global::System.String.Equals(AfterRoot, obj.AfterRoot))
                            {
                                // Counts are compared by contents rather than by reference,
                                // without a passed comparer.
                                if(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Int32[]>(Counts, obj.Counts))
                                {
                                    if((allEqualValue == obj.allEqualValue))
                                    {
                                        // Provenance uses its own one-argument Equals here, unlike
                                        // the comparer overload, which hands comp along.
                                        if(Provenance2.Equals(obj.Provenance2))
                                        {
                                            // The stream arrays are compared element by element;
                                            // their result decides the outcome once every earlier
                                            // field matched.
                                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DiffReport.JsonStreamReport[]>(Streams, obj.Streams);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            
            /// <summary>
            /// Object-level override: null or any other type gives false, and a JsonReport goes on
            /// to the typed Equals.
            /// </summary>
            public override sealed global::System.Boolean Equals(global::System.Object obj)
            {
                // as gives null rather than throwing when obj has another type.
                DiffReport.JsonReport a = (obj as DiffReport.JsonReport);
                if(a != null)
                {
                    // Goes to the overload without a comparer, the same path a typed caller takes.
                    return Equals(a);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Predicate over strings for the before side. It carries no state, so one shared Instance
        /// serves every caller; Serializable lets the runtime serialize it together with whatever
        /// holds it.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BeforeRecordFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.Boolean>
        {
            /// <summary>
            /// DebuggerNonUserCode makes the debugger step over this empty constructor by default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BeforeRecordFilter()
            {
            }
            
            /// <summary>
            /// Keeps a string when it has at least one character: "a" and a single space give true,
            /// while null and "" give false.
            /// </summary>
            public override global::System.Boolean Invoke(global::System.String l)
            {
                // No trimming is done, so a line made only of spaces or tabs passes the filter.
                return !(global::System.String.IsNullOrEmpty(l));
            }
            
            /// <summary>
            /// Created once when the type is first used; readonly, so the field always points at
            /// this one object.
            /// </summary>
            internal static readonly DiffReport.BeforeRecordFilter Instance = new DiffReport.BeforeRecordFilter();
        }

        /// <summary>
        /// Applies the same test as the before-side filter but is a separate type. Editing one does
        /// not change the other, so both must be changed if both sides should still be filtered
        /// alike.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AfterRecordFilter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.Boolean>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AfterRecordFilter()
            {
            }
            
            /// <summary>
            /// null and "" give false; any other string, whitespace included, gives true.
            /// </summary>
            public override global::System.Boolean Invoke(global::System.String l)
            {
                return !(global::System.String.IsNullOrEmpty(l));
            }
            
            /// <summary>
            /// Shared stateless instance, as for the before-side filter.
            /// </summary>
            internal static readonly DiffReport.AfterRecordFilter Instance = new DiffReport.AfterRecordFilter();
        }

        /// <summary>
        /// Chooser over record changes: only the changed-record case yields a value, and that value
        /// carries the record's sort key together with its field-level changes.
        /// </summary>
        [global::System.Serializable]
        internal sealed class RecordChangeSortKeySelector : global::Microsoft.FSharp.Core.FSharpFunc<StreamDiff.RecordChange, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.String[], FieldDiff.FieldChange[]>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RecordChangeSortKeySelector()
            {
            }
            
            /// <summary>
            /// For a RecordChanged case, returns Some of a tuple holding that case's sort key and
            /// the field changes that FieldDiff.diffRecordChange computes from the whole change;
            /// any other case gives None.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.String[], FieldDiff.FieldChange[]>> Invoke(StreamDiff.RecordChange c)
            {
                // Type test on the union case; once it holds, the cast below cannot fail.
                if((c is StreamDiff.RecordChange.RecordChanged))
                {
                    StreamDiff.RecordChange.RecordChanged a = ((StreamDiff.RecordChange.RecordChanged)c);
                    // The key array is passed on as it is; no copy is made here.
                    global::System.String[] a_sortKey = a._sortKey;
                    // The field diff is given c itself, not the cast value, and is computed afresh
                    // on each call, since nothing is cached.
                    return global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::System.String[], FieldDiff.FieldChange[]>>.Some(new global::System.Tuple<global::System.String[], FieldDiff.FieldChange[]>(a_sortKey, FieldDiff.diffRecordChange(c)));
                }
                else
                {
                    // null is how the F# option type stands for None, so callers using option
                    // functions see None for every case other than RecordChanged.
                    return null;
                }
            }
            
            internal static readonly DiffReport.RecordChangeSortKeySelector Instance = new DiffReport.RecordChangeSortKeySelector();
        }

        /// <summary>
        /// Function from a relative path to an optional stream report, closing over the before and
        /// after roots it was created with.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StreamReportBuilder : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpOption<DiffReport.StreamReport>>
        {
            /// <summary>
            /// Passed as the first argument on every call. It is public and mutable, so a change
            /// after construction affects later calls.
            /// </summary>
            public global::System.String beforeRoot;
            
            /// <summary>
            /// Passed as the second argument on every call.
            /// </summary>
            public global::System.String afterRoot;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StreamReportBuilder(global::System.String beforeRoot, global::System.String afterRoot)
            {
                // Both roots are stored as given, with no null or empty check.
                this.beforeRoot = beforeRoot;
                this.afterRoot = afterRoot;
            }
            
            /// <summary>
            /// Only rel varies between calls. Each call passes the stored roots with the fourth
            /// argument fixed to true, and the option from buildStreamReport is returned unchanged.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpOption<DiffReport.StreamReport> Invoke(global::System.String rel)
            {
                return DiffReport.buildStreamReport(beforeRoot, afterRoot, rel, true);
            }
        }

        /// <summary>
        /// Predicate over stream reports, shared through Instance because it holds no state.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StreamReportIsClean : global::Microsoft.FSharp.Core.FSharpFunc<DiffReport.StreamReport, global::System.Boolean>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StreamReportIsClean()
            {
            }
            
            /// <summary>
            /// A report counts as clean when its recordChanges array is empty: 0 changes gives
            /// true, 2 changes gives false.
            /// </summary>
            public override global::System.Boolean Invoke(DiffReport.StreamReport r)
            {
                // Only the length is read, so what the changes contain plays no part.
                return (r.recordChanges.Length == 0);
            }
            
            /// <summary>
            /// Single shared instance.
            /// </summary>
            internal static readonly DiffReport.StreamReportIsClean Instance = new DiffReport.StreamReportIsClean();
        }

        /// <summary>
        /// Last stage of the two-argument int chain. It holds the function that remains after the
        /// first int was applied and applies it to the second.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IntToStringAdapter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>
        {
            /// <summary>
            /// Hidden from debugger variable views. It must be non-null: Invoke calls it without a
            /// check, so a null here throws NullReferenceException there.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IntToStringAdapter(global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Returns whatever the wrapped function gives for arg20 and adds no formatting of its
            /// own.
            /// </summary>
            public override global::System.String Invoke(global::System.Int32 arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> clo2 = this.Inner;
                return clo2.Invoke(arg20);
            }
        }

        /// <summary>
        /// First stage of the two-argument int chain, wrapping a curried function that takes two
        /// ints and returns a string.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IntCurriedToStringAdapter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IntCurriedToStringAdapter(global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies Inner to arg10 at once rather than waiting for the second int, then wraps
            /// the resulting function. For an inner f, Invoke(3).Invoke(4) returns
            /// f.Invoke(3).Invoke(4).
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> Invoke(global::System.Int32 arg10)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>> clo1 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> clo2 = clo1.Invoke(arg10);
                // A new wrapper is built on every call and nothing is cached, so calling Invoke(3)
                // twice runs Inner.Invoke(3) twice.
                return new DiffReport.IntToStringAdapter(clo2);
            }
        }

        /// <summary>
        /// Last stage of the unsuffixed three-argument string chain, reached through
        /// StringCurriedToStringAdapter.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringToStringAdapter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringToStringAdapter(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the remaining function to the third string and returns its result as it is.
            /// </summary>
            public override global::System.String Invoke(global::System.String arg30)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = this.Inner;
                return clo3.Invoke(arg30);
            }
        }

        /// <summary>
        /// Middle stage of the unsuffixed string chain: it receives the second string and hands
        /// back the last stage.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedToStringAdapter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedToStringAdapter(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Inner is applied to arg20 immediately; only the third string is left open in the
            /// returned wrapper.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Invoke(global::System.String arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = clo2.Invoke(arg20);
                return new DiffReport.StringToStringAdapter(clo3);
            }
        }

        /// <summary>
        /// Entry of the unsuffixed three-argument string chain. For an inner f,
        /// Invoke("a").Invoke("b").Invoke("c") yields f.Invoke("a").Invoke("b").Invoke("c"), with
        /// each application done as soon as its argument arrives.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedTwiceAdapter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedTwiceAdapter(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// The first string is applied now, and the result goes into the middle stage of the
            /// same chain.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Invoke(global::System.String arg10)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> clo1 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = clo1.Invoke(arg10);
                return new DiffReport.StringCurriedToStringAdapter(clo2);
            }
        }

        /// <summary>
        /// Last stage of the B string chain. Its code matches the unsuffixed last stage, but it is
        /// a distinct type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringToStringAdapterB : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringToStringAdapterB(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Passes the third string to the stored function and returns its result.
            /// </summary>
            public override global::System.String Invoke(global::System.String arg30)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = this.Inner;
                return clo3.Invoke(arg30);
            }
        }

        /// <summary>
        /// Middle stage of the B chain, which always returns StringToStringAdapterB.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedToStringAdapterB : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedToStringAdapterB(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the second string at once; a fresh last-stage wrapper is made per call.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Invoke(global::System.String arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = clo2.Invoke(arg20);
                return new DiffReport.StringToStringAdapterB(clo3);
            }
        }

        /// <summary>
        /// Entry of the B chain: three strings in, one string out, with each stage wrapping the
        /// next B stage.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedTwiceAdapterB : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedTwiceAdapterB(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the first string now and wraps the result in the B middle stage, so the B
            /// stages always follow one another.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Invoke(global::System.String arg10)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> clo1 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = clo1.Invoke(arg10);
                return new DiffReport.StringCurriedToStringAdapterB(clo2);
            }
        }

        /// <summary>
        /// Last stage of the C chain, reached from EnvironmentLineFormatter through
        /// StringCurriedToStringAdapterC.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringToStringAdapterC : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringToStringAdapterC(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the stored function to the third string.
            /// </summary>
            public override global::System.String Invoke(global::System.String arg30)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = this.Inner;
                return clo3.Invoke(arg30);
            }
        }

        /// <summary>
        /// Middle stage of the C chain.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedToStringAdapterC : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedToStringAdapterC(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the second string and wraps the rest in the C last stage.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Invoke(global::System.String arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = clo2.Invoke(arg20);
                return new DiffReport.StringToStringAdapterC(clo3);
            }
        }

        /// <summary>
        /// Entry of the C chain. Its code is the same three-string wrapper as the other entries; it
        /// differs only in handing off to the C middle stage.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EnvironmentLineFormatter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal EnvironmentLineFormatter(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Runs Inner on the first string right away, so any work the wrapped function does for
            /// that argument happens here and not when the last string arrives.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Invoke(global::System.String arg10)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> clo1 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = clo1.Invoke(arg10);
                return new DiffReport.StringCurriedToStringAdapterC(clo2);
            }
        }

        /// <summary>
        /// Last stage of the three-argument int chain, reached from IntCurriedTwiceToStringAdapter
        /// through IntCurriedToStringAdapterB.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IntToStringAdapterB : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IntToStringAdapterB(global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the stored function to the third int and returns the string unchanged.
            /// </summary>
            public override global::System.String Invoke(global::System.Int32 arg30)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> clo3 = this.Inner;
                return clo3.Invoke(arg30);
            }
        }

        /// <summary>
        /// Middle stage of the three-argument int chain.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IntCurriedToStringAdapterB : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IntCurriedToStringAdapterB(global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the second int and leaves only the third open.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> Invoke(global::System.Int32 arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>> clo2 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String> clo3 = clo2.Invoke(arg20);
                return new DiffReport.IntToStringAdapterB(clo3);
            }
        }

        /// <summary>
        /// Entry of the three-argument int chain. For an inner f, Invoke(1).Invoke(2).Invoke(3)
        /// gives f.Invoke(1).Invoke(2).Invoke(3).
        /// </summary>
        [global::System.Serializable]
        internal sealed class IntCurriedTwiceToStringAdapter : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IntCurriedTwiceToStringAdapter(global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Each call builds a fresh chain, so wrappers from one call are never shared with
            /// another.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>> Invoke(global::System.Int32 arg10)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>>> clo1 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Int32, global::System.String>> clo2 = clo1.Invoke(arg10);
                return new DiffReport.IntCurriedToStringAdapterB(clo2);
            }
        }

        /// <summary>
        /// Last stage of the D string chain.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringToStringAdapterD : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringToStringAdapterD(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the stored function to the third string.
            /// </summary>
            public override global::System.String Invoke(global::System.String arg30)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = this.Inner;
                return clo3.Invoke(arg30);
            }
        }

        /// <summary>
        /// Middle stage of the D chain, returning the D last stage.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedToStringAdapterD : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedToStringAdapterD(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// The second string is applied immediately and only the third stays open.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Invoke(global::System.String arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = clo2.Invoke(arg20);
                return new DiffReport.StringToStringAdapterD(clo3);
            }
        }

        /// <summary>
        /// Entry of the D chain, taking three strings one at a time.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedTwiceAdapterD : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedTwiceAdapterD(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the first string now and wraps the result in the D middle stage.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Invoke(global::System.String arg10)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> clo1 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = clo1.Invoke(arg10);
                return new DiffReport.StringCurriedToStringAdapterD(clo2);
            }
        }

        /// <summary>
        /// Last stage of the E string chain.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringToStringAdapterE : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringToStringAdapterE(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the stored function to the third string.
            /// </summary>
            public override global::System.String Invoke(global::System.String arg30)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = this.Inner;
                return clo3.Invoke(arg30);
            }
        }

        /// <summary>
        /// Middle stage of the E chain, returning the E last stage.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedToStringAdapterE : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedToStringAdapterE(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// The second string is applied immediately and only the third stays open.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Invoke(global::System.String arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = clo2.Invoke(arg20);
                return new DiffReport.StringToStringAdapterE(clo3);
            }
        }

        /// <summary>
        /// Entry of the E chain, taking three strings one at a time.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedTwiceAdapterE : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedTwiceAdapterE(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the first string now and wraps the result in the E middle stage.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Invoke(global::System.String arg10)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>> clo1 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = clo1.Invoke(arg10);
                return new DiffReport.StringCurriedToStringAdapterE(clo2);
            }
        }

        /// <summary>
        /// Last stage of the F chain, which takes only two strings.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringToStringAdapterF : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringToStringAdapterF(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Applies the stored function to the second and final string.
            /// </summary>
            public override global::System.String Invoke(global::System.String arg30)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = this.Inner;
                return clo3.Invoke(arg30);
            }
        }

        /// <summary>
        /// Entry of the F chain. Invoke("a") applies Inner to "a" at once, and the returned
        /// StringToStringAdapterF applies what remains to the second string.
        /// </summary>
        [global::System.Serializable]
        internal sealed class StringCurriedToStringAdapterF : global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StringCurriedToStringAdapterF(global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> Inner)
            {
                this.Inner = Inner;
            }
            
            /// <summary>
            /// Each call makes a new last-stage wrapper around Inner.Invoke(arg20); nothing is
            /// reused between calls.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> Invoke(global::System.String arg20)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String>> clo2 = this.Inner;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.String, global::System.String> clo3 = clo2.Invoke(arg20);
                return new DiffReport.StringToStringAdapterF(clo3);
            }
        }
    }
}

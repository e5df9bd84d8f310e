/*
 * Defines the data types for a diff report: the result for one JSON stream (a relative path, a
 * header-consistency flag, added, removed and changed counts, and an array of record changes), a
 * provenance input delta (path, kind, and before and after file SHA, logical SHA and kind
 * strings), and a scalar before/after pair. Each type can be built through its full constructor,
 * or through the empty constructor followed by property setters, which is the route JSON
 * deserialization takes. Equality, hashing, ordering and printing follow F# record rules, working
 * field by field in declared order. Later field comparisons are handed to shared DiffReport
 * helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical.Diff
{
    public static partial class DiffReport
    {
        public sealed partial class JsonRecordChange : IEquatable<JsonRecordChange>, IComparable<JsonRecordChange>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Comparer-aware equality. key is compared ordinally with string.Equals. The three
            /// arrays go through F# generic equality with comp, which compares them element by
            /// element, so two distinct arrays with equal contents count as equal. The &amp;&amp;
            /// chain stops at the first field that differs.
            /// </summary>
            public bool Equals(JsonRecordChange obj, IEqualityComparer comp) => (bool)(this is null ? obj is null : obj is not null && string.Equals(key,obj.key) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp,previousValues,obj.previousValues) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp,currentValues,obj.currentValues) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<JsonFieldChange[]>(comp,fieldChanges,obj.fieldChanges));
            /// <summary>
            /// Pattern matching yields false for null or for any other type, so an unrelated object
            /// is never cast.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => (bool)((obj is JsonRecordChange a) && this.Equals(a,comp));
            /// <summary>
            /// Same field order as the comparer overload, but the arrays use F#
            /// equivalence-relation equality instead of a supplied comparer. This is the overload
            /// the object Equals below relies on.
            /// </summary>
            public bool Equals(JsonRecordChange obj) => (bool)(this is null ? obj is null : obj is not null && string.Equals(key,obj.key) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(previousValues,obj.previousValues) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(currentValues,obj.currentValues) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<JsonFieldChange[]>(fieldChanges,obj.fieldChanges));
            /// <summary>
            /// Sealed so that subclasses cannot change equality. It defers to the typed Equals
            /// after a type test.
            /// </summary>
            public sealed override bool Equals(object obj) => (bool)((obj is JsonRecordChange a) && this.Equals(a));
        }

        /// <summary>
        /// CLIMutable makes the record settable: each property gains a setter and the type gets a
        /// parameterless constructor, so a serializer can create the object empty and then fill its
        /// fields.
        /// </summary>
        [Serializable]
        [CLIMutable] // Needed for JSON deserialization
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class JsonStreamReport : IEquatable<JsonStreamReport>, IComparable<JsonStreamReport>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields are internal rather than private so that the comparison and hash
            /// helpers elsewhere in DiffReport can read them directly. Each one is exposed through
            /// the same-named public property below.
            /// </summary>
            internal string pathValue;
            /// <summary>
            /// Holds the value exposed as headerConsistent. Comparison reads it as 0 for false and
            /// 1 for true.
            /// </summary>
            internal bool consistentHeader;
            /// <summary>
            /// These three counts are stored exactly as given. Nothing here checks them against the
            /// length of recordItems or against each other.
            /// </summary>
            internal int addedCount;
            internal int removedCount;
            internal int changedCount;
            /// <summary>
            /// May be null, for instance after the parameterless constructor runs without a later
            /// setter. Hashing and equality pass it to F# generic routines without checking for
            /// null first.
            /// </summary>
            internal JsonRecordChange[] recordItems;
            /// <summary>
            /// The index in CompilationMapping gives the field's position in the F# record layout.
            /// F# reflection and structured printing use this index to order fields, so it must
            /// match the constructor's parameter order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string relativePath
            {
                [DebuggerNonUserCode]
                get
                {
                    return pathValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    pathValue=value;
                }
            }
            /// <summary>
            /// Field 1 of the record. Keep the indices consecutive and in constructor order when
            /// adding fields.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public bool headerConsistent
            {
                [DebuggerNonUserCode]
                get
                {
                    return consistentHeader;
                }
                [DebuggerNonUserCode]
                set
                {
                    consistentHeader=value;
                }
            }
            /// <summary>
            /// The added, removed and changed properties are plain pass-throughs to their int
            /// fields, with no range checks. A negative value is stored as it is.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public int added
            {
                [DebuggerNonUserCode]
                get
                {
                    return addedCount;
                }
                [DebuggerNonUserCode]
                set
                {
                    addedCount=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public int removed
            {
                [DebuggerNonUserCode]
                get
                {
                    return removedCount;
                }
                [DebuggerNonUserCode]
                set
                {
                    removedCount=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public int changed
            {
                [DebuggerNonUserCode]
                get
                {
                    return changedCount;
                }
                [DebuggerNonUserCode]
                set
                {
                    changedCount=value;
                }
            }
            /// <summary>
            /// Returns the array reference itself. Changing its elements after storing the report
            /// changes the report's equality and hash.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public JsonRecordChange[] records
            {
                [DebuggerNonUserCode]
                get
                {
                    return recordItems;
                }
                [DebuggerNonUserCode]
                set
                {
                    recordItems=value;
                }
            }
            /// <summary>
            /// DynamicDependency tells the trimmer to keep every field and property of this type
            /// whenever this constructor is kept. Reflection-based serializers need those members
            /// even though no code names them statically.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonStreamReport))]
            public JsonStreamReport(string relativePath,bool headerConsistent,int added,int removed,int changed,JsonRecordChange[] records)
            {
                // Each assignment writes a backing field directly and skips the property setters.
                // The arguments map one to one onto fields 0 through 5.
                this.pathValue=relativePath;
                this.consistentHeader=headerConsistent;
                this.addedCount=added;
                this.removedCount=removed;
                this.changedCount=changed;
                this.recordItems=records;
            }
            /// <summary>Deserialization constructor — required by CLIMutable/JSON</summary>
            public JsonStreamReport()
            {
            }
            /// <summary>
            /// Builds an F# printf format of "%+A" and applies it to this instance. The result is
            /// F#'s structured, multi-line record rendering with named fields, not a JSON string.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonStreamReport, string>>((PrintfFormat<FSharpFunc<JsonStreamReport, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<JsonStreamReport, string>, Unit, string, string, JsonStreamReport>("%+A")).Invoke(this);
            /// <summary>
            /// Ordering: null sorts before any instance. Then relativePath is compared ordinally,
            /// and then the header flag. When the header difference is zero or positive, the
            /// decision goes to CompareStreamReports.
            /// </summary>
            public int CompareTo(JsonStreamReport obj)
            {
                // A null this can occur only when the method is reached through a static or
                // reflective call. Two nulls compare as 0.
                if (this is null)
                {
                    return obj is null ? 0 : -1;
                }
                                else if (obj is null)
                {
                    return 1;
                }
                else
                {
                    int num;
                    // CompareOrdinal compares UTF-16 code units, so "B" sorts before "a" and the
                    // result does not depend on the current culture. The returned value is passed
                    // through as it is, not reduced to -1 or 1.
                    num = string.CompareOrdinal(this.pathValue,obj.pathValue);
                    if (num < 0)
                    {
                        return num;
                    }
                    else
                    {
                        if (num > 0)
                        {
                            return num;
                        }
                        else
                        {
                            bool headerConsistent = this.consistentHeader;
                            bool otherHeaderConsistent = obj.consistentHeader;
                            // The flags become 0 or 1 and are subtracted. With this=false and
                            // obj=true, num2 = 0 - 1 = -1, so a report with a false header sorts
                            // first. With this=true and obj=false, num2 = 1.
                            int num2 = (headerConsistent ? 1 : 0) - (otherHeaderConsistent ? 1 : 0);
                            // Only a negative difference is returned here. A difference of 0 or 1
                            // goes to the helper below.
                            if (num2 < 0)
                            {
                                return num2;
                            }
                            else
                            {
                                // Passes both reports and the header difference (0 or 1) to
                                // CompareStreamReports, which produces the final result for this
                                // ordering.
                                return CompareStreamReports(this, obj, num2, null);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// The explicit cast throws InvalidCastException for any object that is not a
            /// JsonStreamReport. A null argument casts to null, which then compares as smaller than
            /// this.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((JsonStreamReport)obj);
            /// <summary>
            /// Structural comparison used by F# compare on collections. Path and header are
            /// compared exactly as in CompareTo(JsonStreamReport). comp reaches only
            /// CompareStreamReportsWithComparer.
            /// </summary>
            public int CompareTo(object obj,IComparer comp)
            {
                 // Cast once up front, so the wrong type fails here before any null check runs.
                 var other = (JsonStreamReport)obj;
                if (this is null)
                {
                    return (JsonStreamReport)obj is null ? 0 : -1;
                }
                                else if ((JsonStreamReport)obj is null)
                {
                    return 1;
                }
                else
                {
                    int num;
                    // Ordinal, like the typed overload, so both overloads order reports the same
                    // way by path.
                    num = string.CompareOrdinal(pathValue,other.pathValue);
                    if (num < 0)
                    {
                        return num;
                    }
                    else
                    {
                        if (num > 0)
                        {
                            return num;
                        }
                        else
                        {
                            bool headerConsistent = this.consistentHeader;
                            bool otherHeaderConsistent = other.consistentHeader;
                            int num2 = (headerConsistent ? 1 : 0) - (otherHeaderConsistent ? 1 : 0);
                            if (num2 < 0)
                            {
                                return num2;
                            }
                            else
                            {
                                // Hands over comp along with the header difference so the helper
                                // can compare the remaining fields.
                                return CompareStreamReportsWithComparer(comp, this, other, num2, null);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Hash mixes the fields in reverse declaration order: records first, relativePath
            /// last. Each step adds the constant, the field's hash, and the previous value shifted
            /// left by 6 and right by 2.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is null)
                {
                    return 0;
                }
                else
                {
                    int num;
                    num = 0;
                    // Worked step: num starts at 0, so if the comparer hashes recordItems to 5,
                    // num becomes -1640531527 + 5 + 0 + 0 = -1640531522. Later steps fold this
                    // negative value, and >> on a negative int keeps the sign. The additions can
                    // go beyond the int range, and in the default unchecked context they wrap
                    // instead of throwing.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<JsonRecordChange[]>(comp,recordItems) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (changedCount + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (removedCount + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (addedCount + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((consistentHeader ? 1 : 0) + ((num << 6) + (num >> 2)));
                    // A null path adds 0. A non-null path uses string.GetHashCode, which .NET Core
                    // randomizes per process, so the hash must not be stored or compared across
                    // runs.
                    num = -1640531527 + ((pathValue == null ? 0 : pathValue.GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num;
                }
            }
            /// <summary>
            /// The default hash uses F# generic equality semantics, which matches
            /// Equals(JsonStreamReport) for arrays of records.
            /// </summary>
            public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// Scalar fields are compared with == and string.Equals (ordinal). Only recordItems
            /// uses comp, element by element. Any field that takes part in the hash must also take
            /// part here, or equal objects could hash differently.
            /// </summary>
            public bool Equals(JsonStreamReport obj,IEqualityComparer comp) => (bool)(this is null ? obj is null : obj is not null && string.Equals(pathValue,obj.pathValue) && this.consistentHeader==obj.consistentHeader && this.addedCount==obj.addedCount && this.removedCount==obj.removedCount && this.changedCount==obj.changedCount && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<JsonRecordChange[]>(comp,recordItems,obj.recordItems));
            public bool Equals(object obj,IEqualityComparer comp) => (bool)((obj is JsonStreamReport a) && this.Equals(a,comp));
            /// <summary>
            /// Same field set as the comparer overload, with F# equivalence-relation equality for
            /// the record array.
            /// </summary>
            public bool Equals(JsonStreamReport obj) => (bool)(this is null ? obj is null : obj is not null && string.Equals(pathValue,obj.pathValue) && this.consistentHeader==obj.consistentHeader && this.addedCount==obj.addedCount && this.removedCount==obj.removedCount && this.changedCount==obj.changedCount && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<JsonRecordChange[]>(recordItems,obj.recordItems));
            public sealed override bool Equals(object obj) => (bool)((obj is JsonStreamReport a) && this.Equals(a));
        }

        /// <summary>
        /// Provenance change for one input. It holds a path, a change kind, and before and after
        /// values for the file SHA, logical SHA and kind, all as strings. Like the report type, it
        /// supports empty construction plus setters for deserialization.
        /// </summary>
        [Serializable]
        [CLIMutable] // Needed for JSON deserialization
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class JsonProvenanceInputDelta : IEquatable<JsonProvenanceInputDelta>, IComparable<JsonProvenanceInputDelta>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Every field is a string and may be null. Both comparison and equality treat null as
            /// a valid value rather than an error.
            /// </summary>
            internal string relPathValue;
            internal string kindValue;
            /// <summary>
            /// The file and logical SHA fields are stored as opaque text. This type does not check
            /// their format or length.
            /// </summary>
            internal string beforeFileShaValue;
            internal string afterFileShaValue;
            internal string beforeLogicalShaValue;
            internal string afterLogicalShaValue;
            /// <summary>
            /// The beforeKind and afterKind fields are separate from kindValue. Equality checks all
            /// three independently.
            /// </summary>
            internal string beforeKindValue;
            internal string afterKindValue;
            /// <summary>
            /// Indices 0 to 7 fix field order for F# reflection and printing, matching the
            /// constructor parameters.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string relPath
            {
                [DebuggerNonUserCode]
                get
                {
                    return relPathValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    relPathValue=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string kind
            {
                [DebuggerNonUserCode]
                get
                {
                    return kindValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    kindValue=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string beforeFileSha
            {
                [DebuggerNonUserCode]
                get
                {
                    return beforeFileShaValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    beforeFileShaValue=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string afterFileSha
            {
                [DebuggerNonUserCode]
                get
                {
                    return afterFileShaValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    afterFileShaValue=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public string beforeLogicalSha
            {
                [DebuggerNonUserCode]
                get
                {
                    return beforeLogicalShaValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    beforeLogicalShaValue=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public string afterLogicalSha
            {
                [DebuggerNonUserCode]
                get
                {
                    return afterLogicalShaValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    afterLogicalShaValue=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public string beforeKind
            {
                [DebuggerNonUserCode]
                get
                {
                    return beforeKindValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    beforeKindValue=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public string afterKind
            {
                [DebuggerNonUserCode]
                get
                {
                    return afterKindValue;
                }
                [DebuggerNonUserCode]
                set
                {
                    afterKindValue=value;
                }
            }
            /// <summary>
            /// Keeps all fields and properties from being trimmed while this constructor is in use,
            /// so serializers can still reach them by reflection.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonProvenanceInputDelta))]
            public JsonProvenanceInputDelta(string relPath,string kind,string beforeFileSha,string afterFileSha,string beforeLogicalSha,string afterLogicalSha,string beforeKind,string afterKind)
            {
                this.relPathValue=relPath;
                this.kindValue=kind;
                this.beforeFileShaValue=beforeFileSha;
                this.afterFileShaValue=afterFileSha;
                this.beforeLogicalShaValue=beforeLogicalSha;
                this.afterLogicalShaValue=afterLogicalSha;
                this.beforeKindValue=beforeKind;
                this.afterKindValue=afterKind;
            }
            /// <summary>Deserialization constructor — required by CLIMutable/JSON</summary>
            public JsonProvenanceInputDelta()
            {
            }
            /// <summary>
            /// Renders the record with F# "%+A" structured formatting, listing each named field.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<JsonProvenanceInputDelta, string>>((PrintfFormat<FSharpFunc<JsonProvenanceInputDelta, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<JsonProvenanceInputDelta, string>, Unit, string, string, JsonProvenanceInputDelta>("%+A")).Invoke(this);
            /// <summary>
            /// Ordering compares relPath, then kind, then beforeFileSha, all ordinally, stopping at
            /// the first non-zero result. Ties on all three go to CompareInputDeltas.
            /// </summary>
            public int CompareTo(JsonProvenanceInputDelta obj)
            {
                if (this is null)
                {
                    return obj is null ? 0 : -1;
                }
                                else if (obj is null)
                {
                    return 1;
                }
                else
                {
                    int num;
                    // Ordinal comparison. A null path sorts before any non-null path, and two
                    // nulls are equal.
                    num = string.CompareOrdinal(this.relPathValue,obj.relPathValue);
                    if (num < 0)
                    {
                        return num;
                    }
                    else
                    {
                        if (num > 0)
                        {
                            return num;
                        }
                        else
                        {
                            int num2;
                            // Reached only when the paths compare equal. kind decides next.
                            num2 = string.CompareOrdinal(this.kindValue,obj.kindValue);
                            if (num2 < 0)
                            {
                                return num2;
                            }
                            else
                            {
                                if (num2 > 0)
                                {
                                    return num2;
                                }
                                else
                                {
                                    int num3;
                                    // Third key. The after-side and logical SHA fields are never
                                    // compared in this method.
                                    num3 = string.CompareOrdinal(this.beforeFileShaValue,obj.beforeFileShaValue);
                                    if (num3 < 0)
                                    {
                                        return num3;
                                    }
                                    else
                                    {
                                        if (num3 > 0)
                                        {
                                            return num3;
                                        }
                                        else
                                        {
                                            // The three leading keys are equal here, and
                                            // CompareInputDeltas supplies the final result.
                                            return CompareInputDeltas(this, obj, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Throws InvalidCastException for a non-matching type. null becomes a typed null
            /// argument.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((JsonProvenanceInputDelta)obj);
            /// <summary>
            /// Follows the same three-key ordinal sequence as the typed CompareTo but ends with
            /// CompareInputDeltasOrdinal. comp is not consulted for the three leading keys.
            /// </summary>
            public int CompareTo(object obj,IComparer comp)
            {
                 // The cast happens before the null checks, so a wrong-type argument throws here.
                 var other = (JsonProvenanceInputDelta)obj;
                if (this is null)
                {
                    return (JsonProvenanceInputDelta)obj is null ? 0 : -1;
                }
                                else if ((JsonProvenanceInputDelta)obj is null)
                {
                    return 1;
                }
                else
                {
                    int num;
                    num = string.CompareOrdinal(relPathValue,other.relPathValue);
                    if (num < 0)
                    {
                        return num;
                    }
                    else
                    {
                        if (num > 0)
                        {
                            return num;
                        }
                        else
                        {
                            int num2;
                            num2 = string.CompareOrdinal(kindValue,other.kindValue);
                            if (num2 < 0)
                            {
                                return num2;
                            }
                            else
                            {
                                if (num2 > 0)
                                {
                                    return num2;
                                }
                                else
                                {
                                    int num3;
                                    num3 = string.CompareOrdinal(beforeFileShaValue,other.beforeFileShaValue);
                                    if (num3 < 0)
                                    {
                                        return num3;
                                    }
                                    else
                                    {
                                        if (num3 > 0)
                                        {
                                            return num3;
                                        }
                                        else
                                        {
                                            // Final tie-break once relPath, kind and beforeFileSha
                                            // all match.
                                            return CompareInputDeltasOrdinal(this, other, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Returns 0 for a null instance. Otherwise the hash comes entirely from
            /// HashInputDelta.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is null)
                {
                    return 0;
                }
                else
                {
                    // Passes null as the second argument. The supplied comparer is not used.
                    return HashInputDelta(this, null);
                }
            }
            /// <summary>
            /// Calls the comparer overload with F# generic equality. Because that overload
            /// delegates to HashInputDelta, both hashes come out the same.
            /// </summary>
            public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// All eight strings are compared with ordinal, case-sensitive string.Equals. A change
            /// to any before or after SHA or kind makes two deltas unequal.
            /// </summary>
            public bool Equals(JsonProvenanceInputDelta obj,IEqualityComparer comp) => (bool)(this is null ? obj is null : obj is not null && string.Equals(relPathValue,obj.relPathValue) && string.Equals(kindValue,obj.kindValue) && string.Equals(beforeFileShaValue,obj.beforeFileShaValue) && string.Equals(afterFileShaValue,obj.afterFileShaValue) && string.Equals(beforeLogicalShaValue,obj.beforeLogicalShaValue) && string.Equals(afterLogicalShaValue,obj.afterLogicalShaValue) && string.Equals(beforeKindValue,obj.beforeKindValue) && string.Equals(afterKindValue,obj.afterKindValue));
            /// <summary>
            /// Uses as instead of a cast, so null or another type returns false instead of
            /// throwing.
            /// </summary>
            public bool Equals(object obj,IEqualityComparer comp)
            {
                 var self = this;
                 // other is null when obj is null or not a JsonProvenanceInputDelta. The check on
                 // the next line depends on this.
                 var other = obj as JsonProvenanceInputDelta;
                return (bool)(other is not null && self.Equals(other,comp));
            }
            /// <summary>
            /// Gives the same result as the comparer overload, since neither one compares strings
            /// through a comparer.
            /// </summary>
            public bool Equals(JsonProvenanceInputDelta obj) => (bool)(this is null ? obj is null : obj is not null && string.Equals(relPathValue,obj.relPathValue) && string.Equals(kindValue,obj.kindValue) && string.Equals(beforeFileShaValue,obj.beforeFileShaValue) && string.Equals(afterFileShaValue,obj.afterFileShaValue) && string.Equals(beforeLogicalShaValue,obj.beforeLogicalShaValue) && string.Equals(afterLogicalShaValue,obj.afterLogicalShaValue) && string.Equals(beforeKindValue,obj.beforeKindValue) && string.Equals(afterKindValue,obj.afterKindValue));
            public sealed override bool Equals(object obj) => (bool)((obj is JsonProvenanceInputDelta a) && this.Equals(a));
        }

        [Serializable]
        [CLIMutable] // Needed for JSON deserialization
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class JsonProvenanceScalarDelta : IEquatable<JsonProvenanceScalarDelta>, IComparable<JsonProvenanceScalarDelta>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields for field, before and after. All three are nullable strings with no
            /// validation.
            /// </summary>
            internal string fieldText;
            internal string before2;
            internal string after2;
            /// <summary>
            /// @ escapes the identifier because field is a contextual keyword in recent C#. The
            /// public name stays field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string @field
            {
                [DebuggerNonUserCode]
                get
                {
                    return fieldText;
                }
                [DebuggerNonUserCode]
                set
                {
                    fieldText=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string before
            {
                [DebuggerNonUserCode]
                get
                {
                    return before2;
                }
                [DebuggerNonUserCode]
                set
                {
                    before2=value;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string after
            {
                [DebuggerNonUserCode]
                get
                {
                    return after2;
                }
                [DebuggerNonUserCode]
                set
                {
                    after2=value;
                }
            }
            /// <summary>
            /// Preserves this type's fields and properties for reflection-based serializers when
            /// trimming is enabled.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(JsonProvenanceScalarDelta))]
            public JsonProvenanceScalarDelta(string @field,string before,string after)
            {
                this.fieldText=@field;
                this.before2=before;
                this.after2=after;
            }
            /// <summary>
            /// Parameterless constructor for deserializers. It leaves all three fields null until
            /// the setters run.
            /// </summary>
            public JsonProvenanceScalarDelta()
            {
            }
        }
    }
}

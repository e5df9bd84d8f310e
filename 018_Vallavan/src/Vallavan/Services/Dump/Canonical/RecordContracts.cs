/*
 * Defines the header record that describes an NDJSON stream (name, schema version, sort key,
 * ordering kind, record count) and a two-valued ordering tag, both with value equality, hashing
 * and ordering, plus the shared System.Text.Json settings. StreamHeader orders by stream name
 * ordinally, then by schema, sort key, ordering name and count, and the helper methods at the top
 * do the work after the name. The serializer options are built once in JsonOptionsFactory's static
 * constructor and handed out as two shared instances under four names.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using ReloadWorkspaceTasks;

namespace Vallavan.Services.Dump.Canonical
{
    public static class RecordContracts
    {
        /// <summary>
        /// This is the same instance as CompactJsonOptions: single-line output, null properties
        /// omitted, relaxed escaping. Every access returns that one shared object, so a setting
        /// changed here changes it for all callers, and System.Text.Json refuses changes once the
        /// options have been used.
        /// </summary>
        public static JsonSerializerOptions recordJsonOptions => JsonOptionsFactory.RecordJsonOptions;

        internal static JsonSerializerOptions CompactJsonOptions => JsonOptionsFactory.CompactOptions;

        /// <summary>
        /// This is the same instance as IndentedJsonOptions, which differs from the record options
        /// only in WriteIndented.
        /// </summary>
        public static JsonSerializerOptions manifestJsonOptions => JsonOptionsFactory.ManifestJsonOptions;

        internal static JsonSerializerOptions IndentedJsonOptions => JsonOptionsFactory.IndentedOptions;

        /// <summary>
        /// Finishes StreamHeader.CompareTo after the stream names. n is that ordinal name result,
        /// already known not to be negative. A positive n is returned as is. At zero, the schema,
        /// sort key, ordering name and count decide in that order, and the first difference wins.
        /// The unit argument is not read.
        /// </summary>
        internal static int CompareRemainingFields(StreamHeader @this, StreamHeader obj, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }

            // The two flags give -1, 0 or 1 without subtracting the values, so nothing can
            // overflow. Schema 2 against 3 gives 0 - 1 = -1.
            int result = (@this.schemaVersion > obj.schemaVersion ? 1 : 0) - (@this.schemaVersion < obj.schemaVersion ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            // The arrays are compared structurally by F# generic comparison, not by reference.
            result = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, @this.sortKeyParts, obj.sortKeyParts);
            if (result != 0)
            {
                return result;
            }

            // This is plain ordinal text, so "sequence" sorts before "set", the reverse of the tag
            // order in OrderingSemantics.
            result = String.CompareOrdinal(@this.orderingSemanticsName, obj.orderingSemanticsName);
            if (result != 0)
            {
                return result;
            }

            return (@this.recordCount > obj.recordCount ? 1 : 0) - (@this.recordCount < obj.recordCount ? 1 : 0);
        }

        /// <summary>
        /// Uses the same field order as CompareTo, name first, but passes the caller's comparer
        /// into the sort-key step. The IStructuralComparable overload calls it.
        /// </summary>
        internal static int CompareHeadersWithComparer(System.Collections.IComparer comp, StreamHeader @this, StreamHeader objTemp, Unit unitVar)
        {
            int result = String.CompareOrdinal(@this.streamName, objTemp.streamName);
            if (result != 0)
            {
                return result;
            }

            result = (@this.schemaVersion > objTemp.schemaVersion ? 1 : 0) - (@this.schemaVersion < objTemp.schemaVersion ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            result = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, @this.sortKeyParts, objTemp.sortKeyParts);
            if (result != 0)
            {
                return result;
            }

            result = String.CompareOrdinal(@this.orderingSemanticsName, objTemp.orderingSemanticsName);
            if (result != 0)
            {
                return result;
            }

            return (@this.recordCount > objTemp.recordCount ? 1 : 0) - (@this.recordCount < objTemp.recordCount ? 1 : 0);
        }

        /// <summary>
        /// A two-case tag where Set is 0 and Sequence is 1. Equality, hashing and ordering look at
        /// the tag alone, so Set sorts first. default(OrderingSemantics) has tag 0 and is Set.
        /// </summary>
        [Serializable]
        public struct OrderingSemantics : IEquatable<OrderingSemantics>, System.Collections.IStructuralEquatable, IComparable<OrderingSemantics>, IComparable, System.Collections.IStructuralComparable
        {
            internal int _tag;

            /// <summary>
            /// Each read builds a new value. Values compare equal by tag, so identity does not
            /// matter.
            /// </summary>
            public static OrderingSemantics Set => new OrderingSemantics(0);

            public bool IsSet => Tag == 0;

            public static OrderingSemantics Sequence => new OrderingSemantics(1);

            public bool IsSequence => Tag == 1;

            internal OrderingSemantics(int _tag)
            {
                this._tag = _tag;
            }

            public int Tag => _tag;

            /// <summary>
            /// The lowercase text form. Any tag other than 1 reads as "set". ToString gives the
            /// capitalised name instead.
            /// </summary>
            public string AsString => Tag == 1 ? "sequence" : "set";

            public override string ToString() => Tag == 1 ? "Sequence" : "Set";

            public int CompareTo(OrderingSemantics obj)
            {
                if (_tag == obj._tag)
                {
                    return 0;
                }

                // Set against Sequence gives 0 - 1 = -1.
                return _tag - obj._tag;
            }

            /// <summary>
            /// Throws InvalidCastException for other types, and unboxing null throws
            /// NullReferenceException.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((OrderingSemantics)obj);

            /// <summary>
            /// The comparer is ignored, and only the tags matter.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                OrderingSemantics other = (OrderingSemantics)obj;
                if (_tag == other._tag)
                {
                    return 0;
                }

                return _tag - other._tag;
            }

            /// <summary>
            /// The tag itself is the hash, so Set hashes to 0 and Sequence to 1.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) => _tag;

            public override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

            public bool Equals(OrderingSemantics obj, System.Collections.IEqualityComparer comp)
            {
                return _tag == obj._tag;
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is OrderingSemantics other)
                {
                    return Equals(other, comp);
                }

                return false;
            }

            public bool Equals(OrderingSemantics obj)
            {
                return _tag == obj._tag;
            }

            public override bool Equals(object obj) => (obj is OrderingSemantics ? Equals((OrderingSemantics)obj) : false);
        }

        /// <summary>
        /// An immutable header describing one stream. Its fields are set only by the constructor,
        /// and JSON sees the five read-only properties under @-prefixed names.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class StreamHeader : IEquatable<StreamHeader>, System.Collections.IStructuralEquatable, IComparable<StreamHeader>, IComparable, System.Collections.IStructuralComparable
        {
            internal string streamName;
            internal int schemaVersion;
            internal string[] sortKeyParts;
            internal string orderingSemanticsName;
            internal int recordCount;

            [JsonPropertyOrder(0)]
            [JsonPropertyName("@stream")]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string Stream => streamName;
            [JsonPropertyOrder(1)]
            [JsonPropertyName("@schema")]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int Schema => schemaVersion;
            /// <summary>
            /// With the shared options, a null array is left out of the JSON rather than written as
            /// null.
            /// </summary>
            [JsonPropertyOrder(2)]
            [JsonPropertyName("@sortKey")]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string[] SortKey => sortKeyParts;
            /// <summary>
            /// Kept as plain text, so equality and ordering treat it as a string rather than by
            /// tag.
            /// </summary>
            [JsonPropertyOrder(3)]
            [JsonPropertyName("@orderingSemantics")]
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string OrderingSemantics => orderingSemanticsName;
            [JsonPropertyOrder(4)]
            [JsonPropertyName("@count")]
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public int Count => recordCount;

            /// <summary>
            /// Stores the arguments without validation and keeps the caller's array itself.
            /// Changing that array later therefore changes SortKey and this header's equality, hash
            /// and ordering. DynamicDependency keeps the type's fields and properties from being
            /// trimmed for reflection-based serialization.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamHeader))]
            public StreamHeader(string stream, int schema, string[] sortKey, string orderingSemantics, int count)
            {
                streamName = stream;
                schemaVersion = schema;
                sortKeyParts = sortKey;
                orderingSemanticsName = orderingSemantics;
                recordCount = count;
            }

            /// <summary>
            /// Uses F#'s %+A structured format to print the record with its field names.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<StreamHeader, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<StreamHeader, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<StreamHeader, string>, Microsoft.FSharp.Core.Unit, string, string, StreamHeader>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Null sorts before any header. Names are compared ordinally first. A negative result
            /// returns here, and anything else goes to CompareRemainingFields, which returns a
            /// positive result directly and breaks a tie on the remaining fields. For "a" against
            /// "b", the negative result returns at once.
            /// </summary>
            public int CompareTo(StreamHeader obj)
            {
                if ((this != null))
                {
                    if ((obj != null))
                    {
                        int streamComparison = String.CompareOrdinal(this.streamName, obj.streamName);
                        if ((streamComparison < 0))
                        {
                            return streamComparison;
                        }

                        return CompareRemainingFields(this, obj, streamComparison, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((obj != null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// The cast throws InvalidCastException for other types. A null argument stays null,
            /// and the result is 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((StreamHeader)obj);
            /// <summary>
            /// Delegates to CompareHeadersWithComparer so that the supplied comparer reaches the
            /// sort-key step.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                StreamHeader other = ((StreamHeader)obj);
                if ((this != null))
                {
                    if (((StreamHeader)obj != null))
                    {
                        return CompareHeadersWithComparer(comp, this, other, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (((StreamHeader)obj != null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Mixes the five fields from count back to stream name, each step adding a constant,
            /// the field and shifted copies of the running value. Null strings count as 0. String
            /// hashes are randomized per process in .NET, so this value must not be saved or
            /// compared across runs.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if ((this != null))
                {
                    int hash = default(int);
                    hash = 0;
                    hash = ((-1640531527) + ((this.recordCount) + ((hash << 6) + (hash >> 2))));
                    hash = ((-1640531527) + ((((this.orderingSemanticsName) != null) ? ((this.orderingSemanticsName).GetHashCode()) : 0)) + ((hash << 6) + (hash >> 2)));
                    // The comparer hashes the array by content, so two arrays with equal elements
                    // give the same value, which matches Equals.
                    hash = ((-1640531527) + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, this.sortKeyParts)) + ((hash << 6) + (hash >> 2))));
                    hash = ((-1640531527) + ((this.schemaVersion) + ((hash << 6) + (hash >> 2))));
                    hash = ((-1640531527) + ((((this.streamName) != null) ? ((this.streamName).GetHashCode()) : 0)) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                else
                {
                    return 0;
                }
            }
            public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// True only when all five fields match: strings by ordinal String.Equals, sort keys
            /// element by element through the comparer, and the two ints by value.
            /// </summary>
            public bool Equals(StreamHeader obj, System.Collections.IEqualityComparer comp)
            {
                if ((this != null))
                {
                    if ((obj != null))
                    {
                        if ((String.Equals(this.streamName, obj.streamName)))
                        {
                            if ((this.schemaVersion == obj.schemaVersion))
                            {
                                if ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, this.sortKeyParts, obj.sortKeyParts)))
                                {
                                    if ((String.Equals(this.orderingSemanticsName, obj.orderingSemanticsName)))
                                    {
                                        return this.recordCount == obj.recordCount;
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
                    return (obj != null) == false;
                }
            }
            /// <summary>
            /// Returns false for null or for any object that is not a StreamHeader.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                StreamHeader other = obj as StreamHeader;
                if (other != null)
                {
                    return this.Equals(other, comp);
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// Makes the same checks as the comparer overload, comparing the sort-key arrays
            /// element by element with F# generic equality.
            /// </summary>
            public bool Equals(StreamHeader obj)
            {
                if ((this != null))
                {
                    if ((obj != null))
                    {
                        if ((String.Equals(this.streamName, obj.streamName)))
                        {
                            if ((this.schemaVersion == obj.schemaVersion))
                            {
                                if ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(this.sortKeyParts, obj.sortKeyParts)))
                                {
                                    if ((String.Equals(this.orderingSemanticsName, obj.orderingSemanticsName)))
                                    {
                                        return this.recordCount == obj.recordCount;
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
                    return (obj != null) == false;
                }
            }
            /// <summary>
            /// A type test guards the cast, so other types and null give false.
            /// </summary>
            public sealed override bool Equals(object obj) => (obj is StreamHeader ? Equals((StreamHeader)obj) : false);
        }
    }
}

namespace ReloadWorkspaceTasks
{
    /// <summary>
    /// Holds the shared serializer options. The static constructor runs once before any member is
    /// first used, and it builds only two objects, each published under two names.
    /// </summary>
    internal static class JsonOptionsFactory
    {
        internal static readonly JsonSerializerOptions RecordJsonOptions;
        internal static readonly JsonSerializerOptions CompactOptions;
        internal static readonly JsonSerializerOptions ManifestJsonOptions;
        internal static readonly JsonSerializerOptions IndentedOptions;
        internal static int InitializationCount;

        static JsonOptionsFactory()
        {
            // This assignment must come first. The next lines reach this object back through
            // RecordContracts.CompactJsonOptions, which reads this field, and they would hit null
            // otherwise.
            CompactOptions = new JsonSerializerOptions();
            Vallavan.Services.Dump.Canonical.RecordContracts.CompactJsonOptions.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
            Vallavan.Services.Dump.Canonical.RecordContracts.CompactJsonOptions.WriteIndented = false;
            Vallavan.Services.Dump.Canonical.RecordContracts.CompactJsonOptions.Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            // This is an alias, not a copy, so the record and compact options are one object.
            RecordJsonOptions = Vallavan.Services.Dump.Canonical.RecordContracts.CompactJsonOptions;
            // The same ordering rule as above applies to the indented object.
            IndentedOptions = new JsonSerializerOptions();
            Vallavan.Services.Dump.Canonical.RecordContracts.IndentedJsonOptions.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
            Vallavan.Services.Dump.Canonical.RecordContracts.IndentedJsonOptions.WriteIndented = true;
            Vallavan.Services.Dump.Canonical.RecordContracts.IndentedJsonOptions.Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            // The manifest options alias the indented object, so manifest files get multi-line
            // output with the same null and escaping rules.
            ManifestJsonOptions = Vallavan.Services.Dump.Canonical.RecordContracts.IndentedJsonOptions;
        }
    }
}

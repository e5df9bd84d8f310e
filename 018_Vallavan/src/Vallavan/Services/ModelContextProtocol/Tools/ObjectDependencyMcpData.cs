/*
 * Defines the request and result records of the find_object_dependencies tool and the enumeration
 * of dependency kinds they share. A Request names a source object by Prism Path URI, with optional
 * direction, kind filter, depth and paging. A FindObjectDependenciesResult carries pagination
 * metadata, the direction, a list of Dependency entries and, for deeper searches, an
 * ObjectReachabilitySummary. The records are immutable: constructors store their arguments
 * unchecked and properties return them. Each record gives value equality, hashing and ordering
 * over its fields, and static helpers of the enclosing class hold the Dependency and Request
 * orderings that their CompareTo methods call once null is ruled out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Services.ModelContextProtocol.Data;
using Debug = System.Diagnostics.Debug;
using Code =  Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// <summary>
    /// Data types of the object dependency tool.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    [RequireQualifiedAccess]
    public static partial class ObjectDependencyMcpData
    {
        /// <summary>
        /// A dependency between the source object and one other C/AL object.
        /// </summary>
        [Serializable]
        [Description(@"A dependency between the source object and one other C/AL object.")]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Dependency : IEquatable<Dependency>, System.Collections.IStructuralEquatable, IComparable<Dependency>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing fields are hidden from the debugger, so only the public properties appear
            /// when a Dependency is inspected. The equality, hashing and comparison code reads the
            /// fields directly, including the static comparison helpers of the enclosing class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly McpData.McpObjectKind objectKind;

            /// <summary>
            /// Compared ordinally and case-sensitively in both Equals and the comparison helpers. A
            /// null value hashes as 0, two nulls are equal, and null sorts before any other name,
            /// so null does not throw on those paths.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string objectName;

            /// <summary>
            /// An F# option: None is null at runtime and sorts before any Some value in the generic
            /// comparison used for ordering. Among entries with the same kind and name, one with an
            /// unknown ID therefore comes first.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<int> objectId;

            /// <summary>
            /// Also an option, compared only after kind, name and ID tie. It affects ordering only
            /// between entries that agree on all three of those.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<string> prismPathUri;

            /// <summary>
            /// The order of kinds in this list counts, because equality and comparison walk it
            /// element by element: [Variable; Parameter] and [Parameter; Variable] are different
            /// values. Hashing and structural Equals call methods on the list directly, so it must
            /// not be null. An empty F# list is a valid value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<McpObjectDependencyKind> dependencyTypes;

            /// <summary>
            /// Keeps every field and property of the record from being removed by trimming.
            /// Reflection over the type, such as serialization driven by the JSON attributes on the
            /// properties, still finds them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Dependency))]
            public Dependency(McpData.McpObjectKind objectKind, string objectName, FSharpOption<int> objectId, FSharpOption<string> prismPathUri, FSharpList<McpObjectDependencyKind> dependencyTypes)
            {
                // The constructor stores its arguments without any validation, so any rule about
                // names, IDs or URIs has to be met by whoever builds the record.
                this.objectKind = objectKind;
                this.objectName = objectName;
                this.objectId = objectId;
                this.prismPathUri = prismPathUri;
                this.dependencyTypes = dependencyTypes;
            }

            /// <summary>
            /// The CompilationMapping index and the JsonPropertyOrder of each property match the
            /// field's position, 0 to 4. A new field needs both set in step with the constructor
            /// and with the equality, hash and comparison code.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            [Description(@"Kind of the C/AL object.")]
            [JsonPropertyName("objectKind")]
            [JsonPropertyOrder(0)]
            public McpData.McpObjectKind ObjectKind
            {
                [DebuggerNonUserCode]
                get
                {
                    return objectKind;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            [Description(@"Name of the object, when known. Empty when the dependency target is not in the workspace and only its ID is known.")]
            [JsonPropertyName("objectName")]
            [JsonPropertyOrder(1)]
            public string ObjectName
            {
                [DebuggerNonUserCode]
                get
                {
                    return objectName;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            [Description(@"Numeric ID of the object, if known.")]
            [JsonPropertyName("objectId")]
            [JsonPropertyOrder(2)]
            public FSharpOption<int> ObjectId
            {
                [DebuggerNonUserCode]
                get
                {
                    return objectId;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            [Description(@"Prism Path URI for the object, when a name is known.")]
            [JsonPropertyName("prismPathUri")]
            [JsonPropertyOrder(3)]
            public FSharpOption<string> PrismPathUri
            {
                [DebuggerNonUserCode]
                get
                {
                    return prismPathUri;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            [Description(@"Dependency kinds observed between the source object and this object (variables, parameters, properties, code references, event subscriptions). With maxDepth > 1, the union of kinds observed on all paths reaching this object.")]
            [JsonPropertyName("dependencyTypes")]
            [JsonPropertyOrder(4)]
            public FSharpList<McpObjectDependencyKind> DependencyTypes
            {
                [DebuggerNonUserCode]
                get
                {
                    return dependencyTypes;
                }
            }

            public override string ToString()
            {
                // Renders the record in F# structured format with field names. This text is
                // independent of the JSON property names and order set by the attributes.
                return Code.PrintFormatToString(new PrintfFormat<FSharpFunc<Dependency, string>, Unit, string, string, Dependency>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders a non-null record above null and otherwise defers to CompareDependencies,
            /// which compares field by field. Only the sign of the result carries meaning, because
            /// the name step can return any integer.
            /// </summary>
            public int CompareTo(Dependency obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return ObjectDependencyMcpData.CompareDependencies(this, obj, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException when obj is some other type. A null obj
                // casts to null and takes the null branch of the typed overload, which gives 1.
                return CompareTo((Dependency)obj);
            }

            /// <summary>
            /// Follows the same null rules as the typed CompareTo, but passes the caller's comparer
            /// on to CompareDependenciesWithComparer so the option and list fields are compared
            /// with it. A foreign type also throws on the cast.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                var objTemp = (Dependency)obj;
                if (this != null)
                {
                    if ((Dependency)obj != null)
                    {
                        return ObjectDependencyMcpData.CompareDependenciesWithComparer(comp, this, objTemp, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if ((Dependency)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Folds the five fields into one integer in reverse declaration order, dependencyTypes
            /// first and objectKind last. Each step adds the field's hash to the running value
            /// shifted left by 6 plus the running value shifted right by 2, then adds a fixed
            /// constant. Starting from 0, the first step yields just the constant plus the list's
            /// hash, since both shift terms are 0.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    // Calls GetHashCode on the list directly, so a null dependencyTypes would
                    // throw here. The comparer is passed so that element hashes follow it.
                    num = -1640531527 + (dependencyTypes.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, prismPathUri) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, objectId) + ((num << 6) + (num >> 2)));
                    // string.GetHashCode is randomized per process on current .NET, so these hash
                    // values must not be stored or compared across runs. A null name contributes
                    // 0.
                    num = -1640531527 + ((objectName == null ? 0 : objectName.GetHashCode()) + ((num << 6) + (num >> 2)));
                    // The kind contributes its underlying integer value.
                    num = -1640531527 + ((int)objectKind + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Uses the F# generic equality comparer, so the parameterless hash covers the same
            /// five fields that Equals tests. Equal records therefore always produce equal hashes.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Tests the fields in declaration order and stops at the first mismatch: kind, then
            /// name, then ID, then URI, then the dependency-kind list. The supplied comparer is
            /// used for the option and list fields.
            /// </summary>
            public bool Equals(Dependency obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (objectKind == obj.objectKind)
                        {
                            // string.Equals is ordinal and case-sensitive, so names that differ
                            // only in letter case are different dependencies. This matches the
                            // ordinal comparison used for sorting.
                            if (string.Equals(objectName, obj.objectName))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, objectId, obj.objectId))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, prismPathUri, obj.prismPathUri))
                                    {
                                        // List equality requires the same length and pairwise
                                        // equal elements in the same positions.
                                        return dependencyTypes.Equals(obj.dependencyTypes, comp);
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

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                // A null obj or an object of another type is simply unequal rather than an error.
                // CompareTo(object), by contrast, throws for a foreign type.
                if (obj is Dependency)
                {
                    var objTemp = (Dependency)obj;
                    return Equals(objTemp, comp);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// The IEquatable form uses F# equivalence-relation equality for the option and list
            /// fields instead of an external comparer. Since the fields hold only enums, ints and
            /// strings, it gives the same answers as the comparer form used with the generic
            /// comparer.
            /// </summary>
            public bool Equals(Dependency obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (objectKind == obj.objectKind)
                        {
                            if (string.Equals(objectName, obj.objectName))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(objectId, obj.objectId))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(prismPathUri, obj.prismPathUri))
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dependencyTypes, obj.dependencyTypes);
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
            /// Overrides object equality with the structural test, paired with the overridden
            /// GetHashCode. A Dependency can therefore serve by value as a dictionary key or in set
            /// and Distinct operations.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is Dependency)
                {
                    var objTemp = (Dependency)obj;
                    return Equals(objTemp);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Orders two Dependency records lexicographically and returns the first nonzero step:
        /// numeric kind, then ordinal name, then ID, then URI, then the dependency-kind list. Both
        /// arguments are dereferenced, so callers must rule out null first, as the CompareTo
        /// methods do. The unit argument is not read.
        /// </summary>
        internal static int CompareDependencies(Dependency _this, Dependency obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer gencomp = LanguagePrimitives.GenericComparer;
            var x = _this.objectKind;
            var y = obj.objectKind;
            // Turns the two kind values into -1, 0 or 1 without subtracting them, so no overflow
            // can occur. For example, Variable (4) against Parameter (5) gives 0 - 1 = -1.
            num = (((int)x > (int)y) ? 1 : 0) - (((int)x < (int)y) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            else if (num > 0)
            {
                return num;
            }
            else
            {
                gencomp = LanguagePrimitives.GenericComparer;
                // CompareOrdinal compares UTF-16 code units and may return any negative or
                // positive number, which is passed back unchanged. A null name sorts before any
                // non-null name. Between "Item" and "item", the upper-case name sorts first
                // because 'I' has the lower code unit.
                var num2 = string.CompareOrdinal(_this.objectName, obj.objectName);
                if (num2 < 0)
                {
                    return num2;
                }
                else if (num2 > 0)
                {
                    return num2;
                }
                else
                {
                    // Option comparison puts None before Some and compares two Some values by
                    // their integers. With equal kind and name, an entry with an unknown ID comes
                    // before one with ID 18.
                    var num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.objectId, obj.objectId);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    else if (num3 > 0)
                    {
                        return num3;
                    }
                    else
                    {
                        // The URI is the last scalar tiebreaker. None comes before any Some, and
                        // two Some values compare ordinally as strings under the generic comparer.
                        var num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, _this.prismPathUri, obj.prismPathUri);
                        if (num4 < 0)
                        {
                            return num4;
                        }
                        else if (num4 > 0)
                        {
                            return num4;
                        }
                        else
                        {
                            gencomp = LanguagePrimitives.GenericComparer;
                            var other = obj.dependencyTypes;
                            // The final step compares the kind lists lexicographically. The first
                            // differing element decides by enum value, and a list that is a prefix
                            // of the other sorts first. So [Variable] precedes [Variable;
                            // Parameter], and [Variable] (4) precedes [Parameter] (5).
                            return _this.dependencyTypes.CompareTo(other, gencomp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same field order and null precondition as CompareDependencies, but the option
        /// and list fields use the comparer supplied through IStructuralComparable. Kind and name
        /// are still compared directly and ordinally, whatever the comparer.
        /// </summary>
        internal static int CompareDependenciesWithComparer(System.Collections.IComparer comp, Dependency _this, Dependency objTemp, Unit unitVar)
        {
            int num;
            var x = _this.objectKind;
            var y = objTemp.objectKind;
            num = (((int)x > (int)y) ? 1 : 0) - (((int)x < (int)y) ? 1 : 0);
            if (num < 0)
            {
                return num;
            }
            else if (num > 0)
            {
                return num;
            }
            else
            {
                var num2 = string.CompareOrdinal(_this.objectName, objTemp.objectName);
                if (num2 < 0)
                {
                    return num2;
                }
                else if (num2 > 0)
                {
                    return num2;
                }
                else
                {
                    var num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.objectId, objTemp.objectId);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    else if (num3 > 0)
                    {
                        return num3;
                    }
                    else
                    {
                        var num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, _this.prismPathUri, objTemp.prismPathUri);
                        if (num4 < 0)
                        {
                            return num4;
                        }
                        else if (num4 > 0)
                        {
                            return num4;
                        }
                        else
                        {
                            var other = objTemp.dependencyTypes;
                            return _this.dependencyTypes.CompareTo(other, comp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Summary of the transitively reachable object set. Present only when maxDepth is greater than 1.
        /// </summary>
        [Serializable]
        [Description(@"Summary of the transitively reachable object set. Present only when maxDepth is greater than 1.")]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ObjectReachabilitySummary : IEquatable<ObjectReachabilitySummary>, System.Collections.IStructuralEquatable, IComparable<ObjectReachabilitySummary>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Hidden backing fields for the three counters. Equality, hashing and ordering read
            /// them directly, so every comparison in this record is integer-only.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int reachableCount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int maxDepthReached;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int cycleCount;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectReachabilitySummary))]
            public ObjectReachabilitySummary(int reachableCount, int maxDepthReached, int cycleCount)
            {
                // Stores the counts as given. Negative values, or a maxDepthReached above the
                // requested maxDepth, are not rejected here.
                this.reachableCount = reachableCount;
                this.maxDepthReached = maxDepthReached;
                this.cycleCount = cycleCount;
            }

            /// <summary>
            /// The field index and JSON order, 0 to 2, follow the constructor's parameter order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            [Description(@"Number of distinct objects reached, direct and indirect, after dependencyTypes filtering; equals pagination.totalCount. The source object counts only when it references itself directly; a longer cycle back to it is reported only in cycleCount.")]
            [JsonPropertyName("reachableCount")]
            [JsonPropertyOrder(0)]
            public int ReachableCount
            {
                [DebuggerNonUserCode]
                get
                {
                    return reachableCount;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            [Description(@"Deepest dependency level at which edges were found, bounded by maxDepth (1 = direct dependencies only).")]
            [JsonPropertyName("maxDepthReached")]
            [JsonPropertyOrder(1)]
            public int MaxDepthReached
            {
                [DebuggerNonUserCode]
                get
                {
                    return maxDepthReached;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            [Description(@"Number of recursion points encountered — dependency edges to an object already being expanded (including the source). 0 for acyclic dependency graphs.")]
            [JsonPropertyName("cycleCount")]
            [JsonPropertyOrder(2)]
            public int CycleCount
            {
                [DebuggerNonUserCode]
                get
                {
                    return cycleCount;
                }
            }

            public override string ToString()
            {
                return Code.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectReachabilitySummary, string>, Unit, string, string, ObjectReachabilitySummary>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by reachableCount, then maxDepthReached, then cycleCount, each step yielding
            /// -1, 0 or 1. For example, (5, 2, 0) against (5, 3, 0) ties on the first field and
            /// returns -1 from the second. A null argument sorts below this record.
            /// </summary>
            public int CompareTo(ObjectReachabilitySummary obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num;
                        System.Collections.IComparer gencomp = LanguagePrimitives.GenericComparer;
                        var x = reachableCount;
                        var y = obj.reachableCount;
                        // Uses the greater-minus-less form instead of x - y. This keeps the result
                        // in -1..1 and cannot overflow when the values are far apart, such as
                        // int.MinValue against 1.
                        num = ((x > y) ? 1 : 0) - ((x < y) ? 1 : 0);
                        if (num < 0)
                        {
                            return num;
                        }
                        else if (num > 0)
                        {
                            return num;
                        }
                        else
                        {
                            gencomp = LanguagePrimitives.GenericComparer;
                            x = maxDepthReached;
                            y = obj.maxDepthReached;
                            var num2 = ((x > y) ? 1 : 0) - ((x < y) ? 1 : 0);
                            if (num2 < 0)
                            {
                                return num2;
                            }
                            else if (num2 > 0)
                            {
                                return num2;
                            }
                            else
                            {
                                gencomp = LanguagePrimitives.GenericComparer;
                                x = cycleCount;
                                y = obj.cycleCount;
                                return ((x > y) ? 1 : 0) - ((x < y) ? 1 : 0);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Casts like the other records: a foreign type throws InvalidCastException, and null
            /// reaches the typed overload, which returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ObjectReachabilitySummary)obj);
            }

            /// <summary>
            /// The comparer is accepted for IStructuralComparable but never consulted, because all
            /// three fields are ints compared directly. The order is the same as in the typed
            /// CompareTo.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                var objTemp = (ObjectReachabilitySummary)obj;
                if (this != null)
                {
                    if ((ObjectReachabilitySummary)obj != null)
                    {
                        int num;
                        var x = reachableCount;
                        var y = objTemp.reachableCount;
                        num = ((x > y) ? 1 : 0) - ((x < y) ? 1 : 0);
                        if (num < 0)
                        {
                            return num;
                        }
                        else if (num > 0)
                        {
                            return num;
                        }
                        else
                        {
                            x = maxDepthReached;
                            y = objTemp.maxDepthReached;
                            var num2 = ((x > y) ? 1 : 0) - ((x < y) ? 1 : 0);
                            if (num2 < 0)
                            {
                                return num2;
                            }
                            else if (num2 > 0)
                            {
                                return num2;
                            }
                            else
                            {
                                x = cycleCount;
                                y = objTemp.cycleCount;
                                return ((x > y) ? 1 : 0) - ((x < y) ? 1 : 0);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if ((ObjectReachabilitySummary)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Combines cycleCount, maxDepthReached and reachableCount in that order with the same
            /// shift-and-add step as the other records, and ignores the comparer. With cycleCount
            /// 0, the first step gives just the constant, since the running value starts at 0.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (cycleCount + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (maxDepthReached + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (reachableCount + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The comparer is ignored: two summaries are equal exactly when all three counts
            /// match.
            /// </summary>
            public bool Equals(ObjectReachabilitySummary obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (reachableCount == obj.reachableCount)
                        {
                            if (maxDepthReached == obj.maxDepthReached)
                            {
                                return cycleCount == obj.cycleCount;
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

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is ObjectReachabilitySummary)
                {
                    var objTemp = (ObjectReachabilitySummary)obj;
                    return Equals(objTemp, comp);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Performs the same test as the comparer form: three integer comparisons in field
            /// order, returning false at the first mismatch.
            /// </summary>
            public bool Equals(ObjectReachabilitySummary obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (reachableCount == obj.reachableCount)
                        {
                            if (maxDepthReached == obj.maxDepthReached)
                            {
                                return cycleCount == obj.cycleCount;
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

            public sealed override bool Equals(object obj)
            {
                if (obj is ObjectReachabilitySummary)
                {
                    var objTemp = (ObjectReachabilitySummary)obj;
                    return Equals(objTemp);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Result of find_object_dependencies.
        /// </summary>
        [Serializable]
        [Description(@"Result of find_object_dependencies.")]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class FindObjectDependenciesResult : IEquatable<FindObjectDependenciesResult>, System.Collections.IStructuralEquatable, IComparable<FindObjectDependenciesResult>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The four backing fields are declared in a different order from the constructor
            /// parameters and the serialized properties, which both begin with pagination.
            /// Equality, hashing and comparison each follow their own order, not this declaration
            /// order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly McpData.McpDirection direction;

            /// <summary>
            /// The list is compared element by element using each Dependency's structural equality,
            /// so the order of entries affects equality of the whole result.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Dependency> dependencies;

            /// <summary>
            /// None is null at runtime, which is what lets the JsonIgnore condition on the property
            /// omit it from output.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<ObjectReachabilitySummary> reachability;

            /// <summary>
            /// Equals and GetHashCode call methods on the pagination value directly, so it must be
            /// non-null for those calls to succeed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly McpPagination.PageResult pagination;

            /// <summary>
            /// The parameter order, with pagination first, matches the CompilationMapping indexes
            /// and JSON order of the properties rather than the order in which the fields are
            /// declared.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FindObjectDependenciesResult))]
            public FindObjectDependenciesResult(McpPagination.PageResult pagination, McpData.McpDirection direction, FSharpList<Dependency> dependencies, FSharpOption<ObjectReachabilitySummary> reachability)
            {
                this.pagination = pagination;
                this.direction = direction;
                this.dependencies = dependencies;
                this.reachability = reachability;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            [Description(@"Pagination metadata.")]
            [JsonPropertyName("pagination")]
            [JsonPropertyOrder(0)]
            public McpPagination.PageResult Pagination
            {
                [DebuggerNonUserCode]
                get
                {
                    return pagination;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            [Description(@"Direction of the query.")]
            [JsonPropertyName("direction")]
            [JsonPropertyOrder(1)]
            public McpData.McpDirection Direction
            {
                [DebuggerNonUserCode]
                get
                {
                    return direction;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            [Description(@"Dependent objects, each with the dependency kinds observed. Listed in deterministic object order; paging operates on distinct objects, not edges.")]
            [JsonPropertyName("dependencies")]
            [JsonPropertyOrder(2)]
            public FSharpList<Dependency> Dependencies
            {
                [DebuggerNonUserCode]
                get
                {
                    return dependencies;
                }
            }

            /// <summary>
            /// WhenWritingNull drops the property entirely when reachability is None, because F#
            /// represents None as null. Output then has no reachability key rather than a null one.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            [Description(@"Transitive reachability summary. Present only when maxDepth is greater than 1.")]
            [JsonPropertyName("reachability")]
            [JsonPropertyOrder(3)]
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public FSharpOption<ObjectReachabilitySummary> Reachability
            {
                [DebuggerNonUserCode]
                get
                {
                    return reachability;
                }
            }

            public override string ToString()
            {
                return Code.PrintFormatToString(new PrintfFormat<FSharpFunc<FindObjectDependenciesResult, string>, Unit, string, string, FindObjectDependenciesResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Hands the non-null case to CompareResults, passing this and obj as they are.
            /// </summary>
            public int CompareTo(FindObjectDependenciesResult obj)
            {
                if (this != null)
                {
                    return ObjectDependencyMcpData.CompareResults(this, obj, null);
                }
                else if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((FindObjectDependenciesResult)obj);
            }

            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                var obj2 = (FindObjectDependenciesResult)obj;
                if (this != null)
                {
                    // Passes both the untyped and the cast argument, together with the caller's
                    // comparer, to CompareResultsWithComparer.
                    return ObjectDependencyMcpData.CompareResultsWithComparer(comp, this, obj, obj2, null);
                }
                else if ((FindObjectDependenciesResult)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Hashes reachability, dependencies, direction and pagination in that order, the
            /// reverse of the serialized order, with the same shift-and-add combination as the
            /// other records. The dependencies and pagination values are called directly and must
            /// be non-null.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ObjectReachabilitySummary>>(comp, reachability) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (dependencies.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((int)direction + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (pagination.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(FindObjectDependenciesResult obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Compares pagination first, then direction, then the dependency list,
                        // then reachability, and returns false at the first mismatch.
                        if (pagination.Equals(obj.pagination, comp))
                        {
                            if (direction == obj.direction)
                            {
                                if (dependencies.Equals(obj.dependencies, comp))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, reachability, obj.reachability);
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

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is FindObjectDependenciesResult)
                {
                    var obj2 = (FindObjectDependenciesResult)obj;
                    return Equals(obj2, comp);
                }
                else
                {
                    return false;
                }
            }

            public bool Equals(FindObjectDependenciesResult obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (pagination.Equals(obj.pagination))
                        {
                            if (direction == obj.direction)
                            {
                                // ER equality walks the dependency list element by element, using
                                // each Dependency's own structural equality.
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dependencies, obj.dependencies))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(reachability, obj.reachability);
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

            public sealed override bool Equals(object obj)
            {
                if (obj is FindObjectDependenciesResult)
                {
                    var obj2 = (FindObjectDependenciesResult)obj;
                    return Equals(obj2);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Request to find object-level dependencies of a C/AL object.
        /// </summary>
        [Serializable]
        [Description(@"Request to find object-level dependencies of a C/AL object.")]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Request : IEquatable<Request>, System.Collections.IStructuralEquatable, IComparable<Request>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Request fields keep the difference between an omitted optional value and an explicit
            /// one. None and Some of a default are therefore unequal and hash differently, even
            /// where they mean the same to the tool.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string prismPathUri;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<McpData.McpDirection> direction;

            /// <summary>
            /// An option around a list, so an omitted filter (None) and an empty filter (Some [])
            /// are distinct values here, even though the property description gives them the same
            /// meaning. Code that needs "all kinds" must treat both cases.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<FSharpList<McpObjectDependencyKind>> dependencyTypes;

            /// <summary>
            /// None means the depth was omitted. Some 1 is a different value for equality, hashing
            /// and ordering, even though the description names 1 as the default.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<int> maxDepth;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<McpPagination.PageOptions> paging;

            /// <summary>
            /// As on the other records, preserves fields and properties for reflection when the
            /// assembly is trimmed.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Request))]
            public Request(string prismPathUri, FSharpOption<McpData.McpDirection> direction, FSharpOption<FSharpList<McpObjectDependencyKind>> dependencyTypes, FSharpOption<int> maxDepth, FSharpOption<McpPagination.PageOptions> paging)
            {
                this.prismPathUri = prismPathUri;
                this.direction = direction;
                this.dependencyTypes = dependencyTypes;
                this.maxDepth = maxDepth;
                this.paging = paging;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            [Description(@"Prism Path URI for the source object. Obtain from find_symbols. Object-level only — no member step.")]
            [JsonPropertyName("prismPathUri")]
            [JsonPropertyOrder(0)]
            public string PrismPathUri
            {
                [DebuggerNonUserCode]
                get
                {
                    return prismPathUri;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            [Description(@"Optional: direction. 'out' (default) for the objects this object depends on, 'in' for the objects that depend on it.")]
            [JsonPropertyName("direction")]
            [JsonPropertyOrder(1)]
            public FSharpOption<McpData.McpDirection> Direction
            {
                [DebuggerNonUserCode]
                get
                {
                    return direction;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            [Description(@"Optional: filter by dependency kinds (e.g. ['Variable'] or ['TableRelationProperty']); omit or pass [] for all kinds.")]
            [JsonPropertyName("dependencyTypes")]
            [JsonPropertyOrder(2)]
            public FSharpOption<FSharpList<McpObjectDependencyKind>> DependencyTypes
            {
                [DebuggerNonUserCode]
                get
                {
                    return dependencyTypes;
                }
            }

            /// <summary>
            /// Range(1, 20) is declarative: it takes effect only where data-annotation validation
            /// is run on the request. The constructor stores any value without checking it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            [Description(@"Optional: expand dependencies transitively up to this many levels (1 = direct dependencies only). Accepts 1..20; other values are rejected. When greater than 1, the result includes a 'reachability' summary (reachableCount, maxDepthReached, cycleCount) and dependencyTypes accumulate along all paths. Default is 1.")]
            [JsonPropertyName("maxDepth")]
            [JsonPropertyOrder(3)]
            [Range(1, 20)]
            public FSharpOption<int> MaxDepth
            {
                [DebuggerNonUserCode]
                get
                {
                    return maxDepth;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            [Description(@"Optional: paging options (limit and offset).")]
            [JsonPropertyName("paging")]
            [JsonPropertyOrder(4)]
            public FSharpOption<McpPagination.PageOptions> Paging
            {
                [DebuggerNonUserCode]
                get
                {
                    return paging;
                }
            }

            public override string ToString()
            {
                return Code.PrintFormatToString(new PrintfFormat<FSharpFunc<Request, string>, Unit, string, string, Request>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Null handling matches Dependency: a non-null request sorts above null, and two
            /// non-null requests go to CompareRequests.
            /// </summary>
            public int CompareTo(Request obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return ObjectDependencyMcpData.CompareRequests(this, obj, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((Request)obj);
            }

            /// <summary>
            /// Passes the caller's comparer through to CompareRequestsWithComparer. A foreign
            /// object type throws on the cast, while null gives 1.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                var objTemp = (Request)obj;
                if (this != null)
                {
                    if ((Request)obj != null)
                    {
                        return ObjectDependencyMcpData.CompareRequestsWithComparer(comp, this, objTemp, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if ((Request)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Hashes paging, maxDepth, dependencyTypes, direction and finally the URI with the
            /// shared shift-and-add step. A null URI contributes 0, and because string hashes are
            /// randomized per process, the result must not be persisted.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<McpPagination.PageOptions>>(comp, paging) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, maxDepth) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FSharpList<McpObjectDependencyKind>>>(comp, dependencyTypes) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<McpData.McpDirection>>(comp, direction) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((prismPathUri == null ? 0 : prismPathUri.GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(Request obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // The URI is compared ordinally and case-sensitively, so two requests
                        // whose URIs differ only in letter case are unequal.
                        if (string.Equals(prismPathUri, obj.prismPathUri))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, direction, obj.direction))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dependencyTypes, obj.dependencyTypes))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, maxDepth, obj.maxDepth))
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, paging, obj.paging);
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

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is Request)
                {
                    var objTemp = (Request)obj;
                    return Equals(objTemp, comp);
                }
                else
                {
                    return false;
                }
            }

            public bool Equals(Request obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(prismPathUri, obj.prismPathUri))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(direction, obj.direction))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dependencyTypes, obj.dependencyTypes))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(maxDepth, obj.maxDepth))
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(paging, obj.paging);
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

            public sealed override bool Equals(object obj)
            {
                if (obj is Request)
                {
                    var objTemp = (Request)obj;
                    return Equals(objTemp);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Orders requests by URI (ordinal), then direction, then kind filter, then maxDepth, then
        /// paging, stopping at the first difference. Each option places None before Some. For two
        /// requests with the same URI and direction, a None filter sorts before Some [], and Some
        /// [] sorts before Some [Variable].
        /// </summary>
        internal static int CompareRequests(Request _this, Request obj, Unit unitVar)
        {
            int num;
            System.Collections.IComparer gencomp = LanguagePrimitives.GenericComparer;
            var x = _this.prismPathUri;
            var y = obj.prismPathUri;
            num = string.CompareOrdinal(x, y);
            if (num < 0)
            {
                return num;
            }
            else if (num > 0)
            {
                return num;
            }
            else
            {
                // Direction is an option of an enum, so an omitted direction sorts before any
                // explicit one, and explicit directions compare by the enum's numeric value.
                var num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<McpData.McpDirection>>(LanguagePrimitives.GenericComparer, _this.direction, obj.direction);
                if (num2 < 0)
                {
                    return num2;
                }
                else if (num2 > 0)
                {
                    return num2;
                }
                else
                {
                    var num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FSharpList<McpObjectDependencyKind>>>(LanguagePrimitives.GenericComparer, _this.dependencyTypes, obj.dependencyTypes);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    else if (num3 > 0)
                    {
                        return num3;
                    }
                    else
                    {
                        // maxDepth compares as an option of int: None first, then Some 1, Some 2
                        // and upward.
                        var num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.maxDepth, obj.maxDepth);
                        if (num4 < 0)
                        {
                            return num4;
                        }
                        else if (num4 > 0)
                        {
                            return num4;
                        }
                        else
                        {
                            // Paging is the final tiebreaker and relies on the generic comparer
                            // being able to order PageOptions values.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<McpPagination.PageOptions>>(LanguagePrimitives.GenericComparer, _this.paging, obj.paging);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors CompareRequests step for step, but hands the supplied comparer to every option
        /// comparison. The URI is still compared ordinally, regardless of the comparer.
        /// </summary>
        internal static int CompareRequestsWithComparer(System.Collections.IComparer comp, Request _this, Request objTemp, Unit unitVar)
        {
            int num;
            var x = _this.prismPathUri;
            var y = objTemp.prismPathUri;
            num = string.CompareOrdinal(x, y);
            if (num < 0)
            {
                return num;
            }
            else if (num > 0)
            {
                return num;
            }
            else
            {
                var num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<McpData.McpDirection>>(comp, _this.direction, objTemp.direction);
                if (num2 < 0)
                {
                    return num2;
                }
                else if (num2 > 0)
                {
                    return num2;
                }
                else
                {
                    var num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<FSharpList<McpObjectDependencyKind>>>(comp, _this.dependencyTypes, objTemp.dependencyTypes);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    else if (num3 > 0)
                    {
                        return num3;
                    }
                    else
                    {
                        var num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.maxDepth, objTemp.maxDepth);
                        if (num4 < 0)
                        {
                            return num4;
                        }
                        else if (num4 > 0)
                        {
                            return num4;
                        }
                        else
                        {
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<McpPagination.PageOptions>>(comp, _this.paging, objTemp.paging);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Kind of dependency edge between two C/AL objects.
        /// </summary>
        [Serializable]
        [JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
        [Description(@"Type of dependency edge between two C/AL objects.")]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public enum McpObjectDependencyKind
        {
            /// <summary>
            /// Reference to another object via an object-reference property (e.g. TableNo, SourceTable, DataItemTable, PagePartID). Reported alongside the finer SourceTableProperty, ReportDataItem, QueryDataItem, XmlPortTableElement and PagePart kinds.
            /// </summary>
            [Description(@"Reference to another object via an object-reference property (e.g. TableNo, SourceTable, DataItemTable, PagePartID). Reported alongside the finer SourceTableProperty, ReportDataItem, QueryDataItem, XmlPortTableElement and PagePart kinds.")]
            [JsonStringEnumMemberName("ObjectReferenceProperty")]
            ObjectReferenceProperty = 0,
            /// <summary>
            /// TableRelation property reference.
            /// </summary>
            [Description(@"TableRelation property reference.")]
            [JsonStringEnumMemberName("TableRelationProperty")]
            TableRelationProperty = 1,
            /// <summary>
            /// Permission / AccessByPermission property reference.
            /// </summary>
            [Description(@"Permission / AccessByPermission property reference.")]
            [JsonStringEnumMemberName("PermissionProperty")]
            PermissionProperty = 2,
            /// <summary>
            /// CalcFormula property reference (FlowField / FlowFilter).
            /// </summary>
            [Description(@"CalcFormula property reference (FlowField / FlowFilter).")]
            [JsonStringEnumMemberName("CalcFormulaProperty")]
            CalcFormulaProperty = 3,
            /// <summary>
            /// Variable declaration (local or global) of the object's type.
            /// </summary>
            [Description(@"Variable declaration (local or global) of the object's type.")]
            [JsonStringEnumMemberName("Variable")]
            Variable = 4,
            /// <summary>
            /// Procedure or trigger parameter of the object's type.
            /// </summary>
            [Description(@"Procedure or trigger parameter of the object's type.")]
            [JsonStringEnumMemberName("Parameter")]
            Parameter = 5,
            /// <summary>
            /// Code reference using the object's name (e.g. CODEUNIT::"My Codeunit").
            /// </summary>
            [Description(@"Code reference using the object's name (e.g. CODEUNIT::""My Codeunit"").")]
            [JsonStringEnumMemberName("CodeObjectName")]
            CodeObjectName = 6,
            /// <summary>
            /// Code reference using the object's ID (e.g. REPORT.RUN(42, ...)).
            /// </summary>
            [Description(@"Code reference using the object's ID (e.g. REPORT.RUN(42, ...)).")]
            [JsonStringEnumMemberName("CodeObjectId")]
            CodeObjectId = 7,
            /// <summary>
            /// Event subscription to a database trigger of a table object.
            /// </summary>
            [Description(@"Event subscription to a database trigger of a table object.")]
            [JsonStringEnumMemberName("EventSubscription")]
            EventSubscription = 8,
            /// <summary>
            /// SourceTable property of a page or form.
            /// </summary>
            [Description(@"SourceTable property of a page or form.")]
            [JsonStringEnumMemberName("SourceTableProperty")]
            SourceTableProperty = 9,
            /// <summary>
            /// Report data item points at a source table (DataItemTable).
            /// </summary>
            [Description(@"Report data item points at a source table (DataItemTable).")]
            [JsonStringEnumMemberName("ReportDataItem")]
            ReportDataItem = 10,
            /// <summary>
            /// Query data item points at a source table (DataItemTable).
            /// </summary>
            [Description(@"Query data item points at a source table (DataItemTable).")]
            [JsonStringEnumMemberName("QueryDataItem")]
            QueryDataItem = 11,
            /// <summary>
            /// XMLport table element points at a source table (SourceTable).
            /// </summary>
            [Description(@"XMLport table element points at a source table (SourceTable).")]
            [JsonStringEnumMemberName("XmlPortTableElement")]
            XmlPortTableElement = 12,
            /// <summary>
            /// Page or form hosts another page or form as a part (PagePartID, SubFormID).
            /// </summary>
            [Description(@"Page or form hosts another page or form as a part (PagePartID, SubFormID).")]
            [JsonStringEnumMemberName("PagePart")]
            PagePart = 13
        }
    }
}

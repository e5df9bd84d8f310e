/*
 * Holds the request and result types of the find_dependency_paths tool. A Request names two object
 * URIs and may add a direction, a dependency-kind filter, a depth limit, a path cap and paging. A
 * FindDependencyPathsResult carries pagination, a truncation flag, a list of DependencyPath values
 * and an optional hint. Each path is an ordered list of PathEdge hops, and each hop joins two
 * PathObject ends and lists the dependency kinds seen on it. Every type gets its equality, hashing
 * and ordering by checking its fields in declaration order and nesting into the contained types.
 * Request delegates the part after its two URIs to the module-level CompareRequestRest,
 * CompareRequestRestWithComparer and HashRequest helpers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using Vallavan.Services.ModelContextProtocol.Data;
namespace Vallavan.Services.ModelContextProtocol.Tools{
    /// <summary>
    /// MCP-facing data shapes of the 'find_dependency_paths' tool.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
    public static partial class DependencyPathMcpData{
        /// <summary>The rest of a Request comparison once both URIs are equal: direction, kinds, depth, path count, paging.</summary>
        internal static int CompareRequestRest(Request a, Request b, Unit unitVar) => CompareRequestRestWithComparer(LanguagePrimitives.GenericComparer, a, b, unitVar);

        /// <summary>
        /// Orders two Requests by direction, then dependencyTypes, then maxDepth, then maxPaths,
        /// then paging, and returns the first nonzero result. It never reads the two URIs, so two
        /// requests that differ only in from/to compare as 0 here. The Request CompareTo methods
        /// therefore compare both URIs first and call this only when they tie. Under F# generic
        /// comparison None sorts before any Some. So if every earlier field is equal and only
        /// a.maxDepth is None while b.maxDepth is Some 5, the result is negative.
        /// </summary>
        internal static int CompareRequestRestWithComparer(IComparer comp, Request a, Request b, Unit unitVar){
            // Direction is the most significant of the remaining keys. Two requests that differ in
            // direction are ordered by it whatever their depth, path cap or paging.
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.direction, b.direction);
            if(c != 0) return c;
            // Lists compare element by element, and a list that is a prefix of another sorts
            // first. None and Some [] are distinct values here, so ordering and equality treat an
            // omitted filter and an empty filter as different requests, even though the field
            // description says both mean all kinds.
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.dependencyTypes, b.dependencyTypes);
            if(c != 0) return c;
            // The comparison uses the raw option and does not apply the default. None and Some 5
            // are therefore unequal here, although the description names 5 as the default depth.
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.maxDepth, b.maxDepth);
            if(c != 0) return c;
            // The same holds for maxPaths: an omitted cap and an explicit Some 10 differ under
            // this ordering, even though 10 is the described default.
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.maxPaths, b.maxPaths);
            if(c != 0) return c;
            // Paging is the last key. Its comparison result is returned as is, so 0 here means all
            // five trailing fields match.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.paging, b.paging);
        }

        /// <summary>
        /// Request to find the dependency paths between two C/AL objects.
        /// </summary>
        [Serializable]
        [Description("Request to find the dependency paths between two C/AL objects.")]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class Request : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request>, global::System.Collections.IStructuralEquatable
        , global::System.IComparable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request>, global::System.IComparable, global::System.Collections.IStructuralComparable{
            /// <summary>
            /// Backing field for the start URI. The JSON name is "from" because of the attribute on
            /// the From property. It is the first key in ordering and equality, and the last value
            /// folded into HashRequest.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string fromUri;
            [global::System.ComponentModel.DescriptionAttribute("Prism Path URI of the start object. Object-level only — no member step.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("from")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(0)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public string From{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return fromUri;}
            }
            /// <summary>
            /// Backing field for the end URI and the second key in ordering and equality. The
            /// constructor stores whatever it is given. Nothing in this type enforces the described
            /// rule that it must differ from the start URI.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string toUri;
            [global::System.ComponentModel.DescriptionAttribute("Prism Path URI of the end object. Object-level only — no member step. Must differ from 'from'.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("to")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(1)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public string To{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return toUri;}
            }
            /// <summary>
            /// Optional edge orientation. None is kept as None. This type does not replace it with
            /// the 'out' default named in the description, so equality and hashing see the omitted
            /// value, not the resolved one.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection> direction;
            [global::System.ComponentModel.DescriptionAttribute("Optional: edge orientation. 'out' (default) follows dependency edges away from 'from' (from depends on to); 'in' follows edges toward it (to depends on from). 'from'/'to' swapped with the direction flipped yields the same paths.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("direction")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(2)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public FSharpOption<global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection> Direction{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return direction;}
            }
            /// <summary>
            /// Optional kind filter. The list keeps its order and any duplicates, and both count in
            /// equality: Some [A; B] and Some [B; A] are different requests.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind>> dependencyTypes;
            [global::System.ComponentModel.DescriptionAttribute("Optional: only traverse hops whose edge kinds intersect this filter (e.g. ['Variable'] or ['TableRelationProperty']); omit or pass [] for all kinds.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("dependencyTypes")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(3)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public FSharpOption<FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind>> DependencyTypes{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return dependencyTypes;}
            }
            /// <summary>
            /// Optional depth limit. The Range(1, 20) attribute only declares the bound for
            /// whatever validates against it. The constructor stores any value, including Some 0 or
            /// Some 100.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpOption<int> maxDepth;
            [global::System.ComponentModel.DescriptionAttribute("Optional: maximum number of edges per path (1..20, default 5).")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("maxDepth")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(4)]
            [global::System.ComponentModel.DataAnnotations.RangeAttribute(1, 20)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public FSharpOption<int> MaxDepth{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return maxDepth;}
            }
            /// <summary>
            /// Optional path cap. As with maxDepth, Range(1, 50) is declarative and the constructor
            /// applies no check, so out-of-range values survive construction and take part in
            /// equality and hashing.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpOption<int> maxPaths;
            [global::System.ComponentModel.DescriptionAttribute("Optional: maximum number of paths to return (1..50, default 10). When more paths exist, 'truncated' is true and 'hint' names a larger value.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("maxPaths")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(5)]
            [global::System.ComponentModel.DataAnnotations.RangeAttribute(1, 50)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            public FSharpOption<int> MaxPaths{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return maxPaths;}
            }
            /// <summary>
            /// Optional paging options, stored as given. This is the last field in ordering and
            /// equality and the first value folded into HashRequest.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageOptions> paging;
            [global::System.ComponentModel.DescriptionAttribute("Optional: paging options (limit and offset).")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("paging")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(6)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
            public FSharpOption<global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageOptions> Paging{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return paging;}
            }
            /// <summary>
            /// The DynamicDependency attribute keeps all public and non-public fields and
            /// properties of Request when the application is trimmed. Reflection-based readers such
            /// as the JSON serializer can then still find the backing fields and properties.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request))]
            public Request(string from, string to, FSharpOption<global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection> direction, FSharpOption<FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind>> dependencyTypes, FSharpOption<int> maxDepth, FSharpOption<int> maxPaths, FSharpOption<global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageOptions> paging){
                // Every argument is stored unchanged, with no null or range check. A null URI is
                // accepted here. Ordering, equality and hashing all treat null strings without
                // throwing.
                fromUri = from;
                toUri = to;
                this.direction = direction;
                this.dependencyTypes = dependencyTypes;
                this.maxDepth = maxDepth;
                this.maxPaths = maxPaths;
                this.paging = paging;
            }
            /// <summary>
            /// Renders the record through the F# "%+A" structured format, which walks nested
            /// values. The text is for diagnostics and does not match the JSON shape set by the
            /// property attributes.
            /// </summary>
            public override string ToString(){
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request, string>, Unit, string, string, global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by the start URI, then the end URI, both with ordinal, case-sensitive string
            /// comparison, then by the trailing fields through CompareRequestRest with the default
            /// generic comparer. For example, from "Table/1" against "Table/10" shares a prefix, so
            /// the shorter string gives a negative result and the first request sorts first.
            /// </summary>
            public int CompareTo(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request obj){
                if(this != null){
                    if(obj != null){
                        int _tmpcompare;
                        IComparer comp = LanguagePrimitives.GenericComparer;
                        string objtmp = fromUri;
                        string objtmp_1 = obj.fromUri;
                        // string.CompareOrdinal can return any magnitude, not just -1 or 1, and
                        // that value is passed back unchanged. Callers must test only the sign of
                        // the result.
                        _tmpcompare = string.CompareOrdinal(objtmp, objtmp_1);if(_tmpcompare < 0){
                            return _tmpcompare;
                        } else if(_tmpcompare > 0){
                            return _tmpcompare;
                        }
                        comp = LanguagePrimitives.GenericComparer;
                        objtmp = toUri;
                        objtmp_1 = obj.toUri;
                        int compare = string.CompareOrdinal(objtmp, objtmp_1);if(compare < 0){
                            return compare;
                        } else if(compare > 0){
                            return compare;
                        }
                        // Both URIs match ordinally, so only the five optional fields remain to
                        // decide the order.
                        return CompareRequestRest(this, obj, null);
                        
                    } else{
                        // A non-null argument is never reached here. This branch returns 1 when
                        // obj is null, so any Request sorts after a null one.
                        return 1;
                    }
                } else{
                    if(obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Uses a direct cast, so passing an object that is not a Request throws
            /// InvalidCastException. Passing null casts cleanly and yields 1 through the typed
            /// overload.
            /// </summary>
            public int CompareTo(object obj){
                return CompareTo((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request)obj);
            }
            /// <summary>
            /// Same key order as the typed overload, but the supplied comparer is passed only to
            /// the trailing fields. The two URIs are always compared ordinally, whatever comparer
            /// the caller provides.
            /// </summary>
            public int CompareTo(object obj, IComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request x = (global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request)obj;
                if(this != null){
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request)obj != null){
                        int _tmpcompare;
                        string objtmp = fromUri;
                        string objtmp_1 = x.fromUri;
                        _tmpcompare = string.CompareOrdinal(objtmp, objtmp_1);if(_tmpcompare < 0){
                            return _tmpcompare;
                        } else if(_tmpcompare > 0){
                            return _tmpcompare;
                        }
                        objtmp = toUri;
                        objtmp_1 = x.toUri;
                        int compare = string.CompareOrdinal(objtmp, objtmp_1);if(compare < 0){
                            return compare;
                        } else if(compare > 0){
                            return compare;
                        }
                        return CompareRequestRestWithComparer(comp, this, x, null);
                        
                    } else{
                        return 1;
                    }
                } else{
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request)obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Delegates to HashRequest with the given comparer. Fields that equality compares
            /// through the comparer are hashed through the same comparer, which keeps equal values
            /// on equal hash codes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp){
                if(this != null){
                    return HashRequest(comp, this, null);
                } else{
                    return 0;
                }
            }
            /// <summary>
            /// Uses the default generic equality comparer. This matches Equals(Request): ordinal
            /// string equality pairs with string.GetHashCode, and the options use generic equality
            /// and generic hashing.
            /// </summary>
            public sealed override int GetHashCode(){
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Checks fields in declaration order and returns false at the first mismatch. The URIs
            /// use ordinal string.Equals, and the five optional fields go through the supplied
            /// comparer. A request with Some [] as its filter is not equal to one with None.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request obj, IEqualityComparer comp){
                if(this != null){
                    if(obj != null){
                        string objtmp = fromUri;
                        string objtmp_1 = obj.fromUri;
                        if(string.Equals(objtmp, objtmp_1)){
                            objtmp = toUri;
                            objtmp_1 = obj.toUri;
                            if(string.Equals(objtmp, objtmp_1)){
                                if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, direction, obj.direction)){
                                    if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dependencyTypes, obj.dependencyTypes)){
                                        if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, maxDepth, obj.maxDepth)){
                                            if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, maxPaths, obj.maxPaths)){
                                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, paging, obj.paging);
                                            } else{
                                                return false;
                                            }
                                        } else{
                                            return false;
                                        }
                                    } else{
                                        return false;
                                    }
                                } else{
                                    return false;
                                }
                            } else{
                                return false;
                            }
                        } else{
                            return false;
                        }
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Uses an 'as' cast, so an argument of another type or null gives false instead of
            /// throwing. This differs from CompareTo(object), which throws on a foreign type.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request;
                if(that != null){
                    return Equals(that, comp);
                } else{
                    return false;
                }
            }
            /// <summary>
            /// Same field order and short-circuiting as the comparer overload. The optional fields
            /// use the library's default equality intrinsic, not a caller-supplied comparer.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request obj){
                if(this != null){
                    if(obj != null){
                        string objtmp = fromUri;
                        string objtmp_1 = obj.fromUri;
                        if(string.Equals(objtmp, objtmp_1)){
                            objtmp = toUri;
                            objtmp_1 = obj.toUri;
                            if(string.Equals(objtmp, objtmp_1)){
                                if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(direction, obj.direction)){
                                    if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dependencyTypes, obj.dependencyTypes)){
                                        if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(maxDepth, obj.maxDepth)){
                                            if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(maxPaths, obj.maxPaths)){
                                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(paging, obj.paging);
                                            } else{
                                                return false;
                                            }
                                        } else{
                                            return false;
                                        }
                                    } else{
                                        return false;
                                    }
                                } else{
                                    return false;
                                }
                            } else{
                                return false;
                            }
                        } else{
                            return false;
                        }
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Routes object equality to the typed overload after an 'as' cast. Non-Request
            /// arguments and null are simply unequal.
            /// </summary>
            public sealed override bool Equals(object obj){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request;
                if(that != null){
                    return Equals(that);
                } else{
                    return false;
                }
            }
        }

        /// <summary>
        /// An object at one end of a dependency-path hop.
        /// </summary>
        [Serializable]
        [Description("An object at one end of a dependency-path hop.")]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class PathObject : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject>, global::System.Collections.IStructuralEquatable
        , global::System.IComparable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject>, global::System.IComparable, global::System.Collections.IStructuralComparable{
            /// <summary>
            /// The object kind, compared by its underlying integer value and hashed as that
            /// integer. Reordering or renumbering the enum members therefore changes sort order and
            /// hash codes.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind objectKind;
            [global::System.ComponentModel.DescriptionAttribute("Kind of the C/AL object.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("objectKind")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(0)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind ObjectKind{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return objectKind;}
            }
            /// <summary>
            /// Object name, which the description says is empty when only the ID is known. Equality
            /// and ordering are ordinal and case-sensitive, so "Customer" and "CUSTOMER" are two
            /// different objects here.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly string objectName;
            [global::System.ComponentModel.DescriptionAttribute("Name of the object, when known. Empty when the object is not in the workspace and only its ID is known.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("objectName")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(1)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public string ObjectName{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return objectName;}
            }
            /// <summary>
            /// Optional numeric ID. In ordering, an end without an ID (None) sorts before one with
            /// any ID, once kind and name tie.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpOption<int> objectId;
            [global::System.ComponentModel.DescriptionAttribute("Numeric ID of the object, if known.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("objectId")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(2)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public FSharpOption<int> ObjectId{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return objectId;}
            }
            /// <summary>
            /// Optional URI of the object. It is the last tiebreaker in ordering and the first
            /// value folded into the hash.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpOption<string> prismPathUri;
            [global::System.ComponentModel.DescriptionAttribute("Prism Path URI for the object, when a name is known.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("prismPathUri")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(3)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public FSharpOption<string> PrismPathUri{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return prismPathUri;}
            }
            /// <summary>
            /// Keeps all fields and properties of PathObject when the application is trimmed, so
            /// reflection-based serialization still sees them.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject))]
            public PathObject(global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind objectKind, string objectName, FSharpOption<int> objectId, FSharpOption<string> prismPathUri){
                // All four values are stored unchanged. Nothing here ties prismPathUri to a
                // non-empty name, although the description links them.
                this.objectKind = objectKind;
                this.objectName = objectName;
                this.objectId = objectId;
                this.prismPathUri = prismPathUri;
            }
            /// <summary>
            /// Diagnostic text through the F# "%+A" structured format, separate from the JSON
            /// output.
            /// </summary>
            public override string ToString(){
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject, string>, Unit, string, string, global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by kind, then name, then ID, then URI. For example, with equal kinds, the
            /// names "Item" and "Customer" give CompareOrdinal a positive 6, because 'I' (73) minus
            /// 'C' (67) is 6. That 6 is returned as is, so the "Item" end sorts after the
            /// "Customer" end.
            /// </summary>
            public int CompareTo(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject obj){
                if(this != null){
                    if(obj != null){
                        int _tmpcompare;
                        IComparer comp = LanguagePrimitives.GenericComparer;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind objtmp = objectKind;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind objtmp_1 = obj.objectKind;
                        // Kinds compare as integers and give exactly -1, 0 or 1. An end whose kind
                        // has the smaller underlying value sorts first.
                        _tmpcompare = ((int)objtmp < (int)objtmp_1) ? -1 : (objtmp == objtmp_1) ? 0 : 1;if(_tmpcompare < 0){
                            return _tmpcompare;
                        } else if(_tmpcompare > 0){
                            return _tmpcompare;
                        }
                        comp = LanguagePrimitives.GenericComparer;
                        // Ordinal comparison treats a null name as smaller than any non-null name,
                        // including the empty string, so a null name sorts first.
                        int compare = string.CompareOrdinal(objectName, obj.objectName);if(compare < 0){
                            return compare;
                        } else if(compare > 0){
                            return compare;
                        }
                        // The ID and the URI use the default generic comparer in this overload.
                        // The comparer local declared above plays no part in the result.
                        int compare_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, objectId, obj.objectId);if(compare_1 < 0){
                            return compare_1;
                        } else if(compare_1 > 0){
                            return compare_1;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, prismPathUri, obj.prismPathUri);
                    } else{
                        return 1;
                    }
                } else{
                    if(obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Direct cast: a non-PathObject argument throws InvalidCastException, and null yields
            /// 1.
            /// </summary>
            public int CompareTo(object obj){
                return CompareTo((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject)obj);
            }
            /// <summary>
            /// This is the overload that PathEdge ordering calls for its two ends. The supplied
            /// comparer reaches only the ID and URI options; kind and name are always compared as
            /// integer and ordinal string. A null argument returns 1.
            /// </summary>
            public int CompareTo(object obj, IComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject x = (global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject)obj;
                if(this != null){
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject)obj != null){
                        int _tmpcompare;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind objtmp = objectKind;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKind objtmp_1 = x.objectKind;
                        _tmpcompare = ((int)objtmp < (int)objtmp_1) ? -1 : (objtmp == objtmp_1) ? 0 : 1;if(_tmpcompare < 0){
                            return _tmpcompare;
                        } else if(_tmpcompare > 0){
                            return _tmpcompare;
                        }
                        int compare = string.CompareOrdinal(objectName, x.objectName);if(compare < 0){
                            return compare;
                        } else if(compare > 0){
                            return compare;
                        }
                        int compare_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, objectId, x.objectId);if(compare_1 < 0){
                            return compare_1;
                        } else if(compare_1 > 0){
                            return compare_1;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, prismPathUri, x.prismPathUri);
                    } else{
                        return 1;
                    }
                } else{
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject)obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Folds the fields into one hash, last field first: URI, ID, name, then kind. Each
            /// step computes i = C + fieldHash + ((i &lt;&lt; 6) + (i &gt;&gt; 2)), where C is the
            /// fixed constant. The first step sees i = 0, so the shift term adds nothing. If i were
            /// 8, the term would add (8 &lt;&lt; 6) + (8 &gt;&gt; 2) = 512 + 2 = 514 to the next
            /// step.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp){
                if(this != null){
                    int i = 0;
                    i = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, prismPathUri) + ((i << 6) + (i >> 2)));
                    i = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, objectId) + ((i << 6) + (i >> 2)));
                    int objtmp = -1640531527;
                    // A null name contributes 0 instead of calling GetHashCode. This agrees with
                    // string.Equals, which treats two null names as equal.
                    string objtmp_1 = objectName;i = (objtmp + ((objtmp_1 == null) ? 0 : objtmp_1.GetHashCode()) + ((i << 6) + (i >> 2)));
                    // The kind adds its raw integer value, matching the integer comparison used in
                    // equality and ordering.
                    i = (-1640531527 + (int)objectKind + ((i << 6) + (i >> 2)));
                    return i;
                } else{
                    return 0;
                }
            }
            /// <summary>
            /// Uses the default generic equality comparer, which gives the same hash as the
            /// comparer-based equality path for the two options.
            /// </summary>
            public sealed override int GetHashCode(){
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Kinds compare with ==, and names compare with ordinal string.Equals. Only the ID and
            /// URI options use the supplied comparer. The method returns false at the first field
            /// that differs.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject obj, IEqualityComparer comp){
                if(this != null){
                    if(obj != null){
                        if(objectKind == obj.objectKind){
                            if(string.Equals(objectName, obj.objectName)){
                                if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, objectId, obj.objectId)){
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, prismPathUri, obj.prismPathUri);
                                } else{
                                    return false;
                                }
                            } else{
                                return false;
                            }
                        } else{
                            return false;
                        }
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Safe cast: a foreign type or null gives false and never throws.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject;
                if(that != null){
                    return Equals(that, comp);
                } else{
                    return false;
                }
            }
            /// <summary>
            /// Same order as the comparer overload, with the library's default equality for the two
            /// options. PathEdge.Equals(PathEdge) uses this overload for both ends.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject obj){
                if(this != null){
                    if(obj != null){
                        if(objectKind == obj.objectKind){
                            if(string.Equals(objectName, obj.objectName)){
                                if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(objectId, obj.objectId)){
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(prismPathUri, obj.prismPathUri);
                                } else{
                                    return false;
                                }
                            } else{
                                return false;
                            }
                        } else{
                            return false;
                        }
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Object equality delegates to the typed overload after an 'as' cast, so any other
            /// type is unequal.
            /// </summary>
            public sealed override bool Equals(object obj){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject;
                if(that != null){
                    return Equals(that);
                } else{
                    return false;
                }
            }
        }

        /// <summary>
        /// One hop on a dependency path: the edge from one object to another, with the dependency kinds observed on it.
        /// </summary>
        [Serializable]
        [Description("One hop on a dependency path: the edge from one object to another, with the dependency kinds observed on it.")]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class PathEdge : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge>, global::System.Collections.IStructuralEquatable
        , global::System.IComparable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge>, global::System.IComparable, global::System.Collections.IStructuralComparable{
            /// <summary>
            /// Source end of the hop, serialized as "from". The constructor does not reject null,
            /// but ordering, hashing and typed equality all call instance methods on this field, so
            /// a null source end throws NullReferenceException there.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject fromObject;
            [global::System.ComponentModel.DescriptionAttribute("Source object of the hop.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("from")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(0)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject From{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return fromObject;}
            }
            /// <summary>
            /// Target end of the hop, serialized as "to". Like the source end, it must be non-null
            /// for CompareTo, GetHashCode and Equals to run without a NullReferenceException.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject toObject;
            [global::System.ComponentModel.DescriptionAttribute("Target object of the hop.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("to")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(1)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject To{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return toObject;}
            }
            /// <summary>
            /// Kinds observed on the hop. The field name differs from its JSON name
            /// "dependencyTypes" and from the property name. The list is compared and hashed in
            /// order, so [A; B] and [B; A] make two different edges.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> dependencyKinds;
            [global::System.ComponentModel.DescriptionAttribute("Dependency kinds observed on the edge (variables, parameters, properties, table relations, code references, event subscriptions).")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("dependencyTypes")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(2)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> DependencyTypes{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return dependencyKinds;}
            }
            /// <summary>
            /// Keeps every field and property of PathEdge through trimming for reflection-based
            /// serialization.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge))]
            public PathEdge(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject from, global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject to, FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> dependencyTypes){
                // The constructor parameter dependencyTypes is stored in dependencyKinds. All
                // three values are kept as given, with no null check.
                fromObject = from;
                toObject = to;
                dependencyKinds = dependencyTypes;
            }
            /// <summary>
            /// Diagnostic rendering through "%+A", which recurses into both PathObject ends and the
            /// kind list.
            /// </summary>
            public override string ToString(){
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge, string>, Unit, string, string, global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by source end, then target end, then kind list, passing the default generic
            /// comparer to PathObject.CompareTo and the list comparison. If this edge's source end
            /// is non-null and the other's is null, the PathObject overload returns 1.
            /// </summary>
            public int CompareTo(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge obj){
                if(this != null){
                    if(obj != null){
                        int _tmpcompare;
                        IComparer comp = LanguagePrimitives.GenericComparer;
                        global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject objtmp = fromObject;
                        global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject objtmp_1 = obj.fromObject;
                        _tmpcompare = objtmp.CompareTo(objtmp_1, comp);if(_tmpcompare < 0){
                            return _tmpcompare;
                        } else if(_tmpcompare > 0){
                            return _tmpcompare;
                        }
                        comp = LanguagePrimitives.GenericComparer;
                        objtmp = toObject;
                        objtmp_1 = obj.toObject;
                        int compare = objtmp.CompareTo(objtmp_1, comp);if(compare < 0){
                            return compare;
                        } else if(compare > 0){
                            return compare;
                        }
                        comp = LanguagePrimitives.GenericComparer;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> objtmp_2 = dependencyKinds;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> objtmp_3 = obj.dependencyKinds;
                        // List ordering compares element by element, and a strict prefix sorts
                        // first. For example, [Variable] against [Variable; Parameter] is
                        // negative.
                        return objtmp_2.CompareTo((object)objtmp_3, comp);
                    } else{
                        return 1;
                    }
                } else{
                    if(obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Direct cast: a foreign type throws InvalidCastException, and null gives 1.
            /// </summary>
            public int CompareTo(object obj){
                return CompareTo((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge)obj);
            }
            /// <summary>
            /// Same key order as the typed overload, with the caller's comparer passed into both
            /// PathObject comparisons and the list comparison.
            /// </summary>
            public int CompareTo(object obj, IComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge x = (global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge)obj;
                if(this != null){
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge)obj != null){
                        int _tmpcompare;
                        global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject objtmp = fromObject;
                        global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject objtmp_1 = x.fromObject;
                        _tmpcompare = objtmp.CompareTo(objtmp_1, comp);if(_tmpcompare < 0){
                            return _tmpcompare;
                        } else if(_tmpcompare > 0){
                            return _tmpcompare;
                        }
                        objtmp = toObject;
                        objtmp_1 = x.toObject;
                        int compare = objtmp.CompareTo(objtmp_1, comp);if(compare < 0){
                            return compare;
                        } else if(compare > 0){
                            return compare;
                        }
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> objtmp_2 = dependencyKinds;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> objtmp_3 = x.dependencyKinds;
                        return objtmp_2.CompareTo((object)objtmp_3, comp);
                    } else{
                        return 1;
                    }
                } else{
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge)obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Folds, in reverse declaration order, the kind list, the target end and the source
            /// end into one hash, using the same combining step as PathObject. Each part is hashed
            /// through the supplied comparer, and a null part throws NullReferenceException.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp){
                if(this != null){
                    int i = 0;
                    i = (-1640531527 + dependencyKinds.GetHashCode(comp) + ((i << 6) + (i >> 2)));
                    i = (-1640531527 + toObject.GetHashCode(comp) + ((i << 6) + (i >> 2)));
                    i = (-1640531527 + fromObject.GetHashCode(comp) + ((i << 6) + (i >> 2)));
                    return i;
                } else{
                    return 0;
                }
            }
            /// <summary>
            /// Default hash through the generic equality comparer, consistent with
            /// Equals(PathEdge).
            /// </summary>
            public sealed override int GetHashCode(){
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Compares source end, then target end, using PathObject's comparer overload, then the
            /// kind lists. It stops at the first difference.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge obj, IEqualityComparer comp){
                if(this != null){
                    if(obj != null){
                        global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject objtmp = fromObject;
                        global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathObject objtmp_1 = obj.fromObject;
                        if(objtmp.Equals(objtmp_1, comp)){
                            objtmp = toObject;
                            objtmp_1 = obj.toObject;
                            if(objtmp.Equals(objtmp_1, comp)){
                                FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> objtmp_2 = dependencyKinds;
                                FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind> objtmp_3 = obj.dependencyKinds;
                                return objtmp_2.Equals((object)objtmp_3, comp);
                            } else{
                                return false;
                            }
                        } else{
                            return false;
                        }
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Aliases this as y and uses an 'as' cast, so a foreign type or null returns false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge y = this;
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge;
                if(that != null){
                    return y.Equals(that, comp);
                } else{
                    return false;
                }
            }
            /// <summary>
            /// Uses the typed PathObject.Equals for both ends and the library's default equality
            /// for the kind list. A null source end on this edge throws NullReferenceException.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge obj){
                if(this != null){
                    if(obj != null){
                        if(fromObject.Equals(obj.fromObject)){
                            if(toObject.Equals(obj.toObject)){
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dependencyKinds, obj.dependencyKinds);
                            } else{
                                return false;
                            }
                        } else{
                            return false;
                        }
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Object equality delegates to the typed overload after an 'as' cast.
            /// </summary>
            public sealed override bool Equals(object obj){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge;
                if(that != null){
                    return Equals(that);
                } else{
                    return false;
                }
            }
        }

        /// <summary>
        /// A dependency path from the 'from' object to the 'to' object: an ordered list of hops, each with the dependency kinds on that edge.
        /// </summary>
        [Serializable]
        [Description("A dependency path from the 'from' object to the 'to' object: an ordered list of hops, each with the dependency kinds on that edge.")]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class DependencyPath : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath>, global::System.Collections.IStructuralEquatable
        , global::System.IComparable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath>, global::System.IComparable, global::System.Collections.IStructuralComparable{
            /// <summary>
            /// Hops in order from source to target. The constructor also accepts an empty list.
            /// Order is part of identity, so the same hops in another order make a different path.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> edges;
            [global::System.ComponentModel.DescriptionAttribute("Ordered hops from source to target.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("edges")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(0)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> Edges{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return edges;}
            }
            /// <summary>
            /// Keeps the single field and its property through trimming for reflection-based
            /// serialization.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath))]
            public DependencyPath(FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> edges){
                this.edges = edges;
            }
            /// <summary>
            /// Diagnostic rendering through "%+A", which prints every nested edge and object.
            /// </summary>
            public override string ToString(){
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath, string>, Unit, string, string, global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders paths by comparing their edge lists element by element with PathEdge
            /// ordering, and a prefix path sorts first. This is not ordering by length: a
            /// three-edge path whose first edge is smaller sorts before a one-edge path. Sorting
            /// with CompareTo therefore does not give the shortest-first order described for
            /// results.
            /// </summary>
            public int CompareTo(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath obj){
                if(this != null){
                    if(obj != null){
                        IComparer comp = LanguagePrimitives.GenericComparer;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> objtmp = edges;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> objtmp_1 = obj.edges;
                        return objtmp.CompareTo((object)objtmp_1, comp);
                    } else{
                        return 1;
                    }
                } else{
                    if(obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Direct cast: a foreign type throws InvalidCastException, and null gives 1.
            /// </summary>
            public int CompareTo(object obj){
                return CompareTo((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath)obj);
            }
            /// <summary>
            /// Same list comparison, with the caller's comparer passed down to each PathEdge and
            /// PathObject.
            /// </summary>
            public int CompareTo(object obj, IComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath x = (global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath)obj;
                if(this != null){
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath)obj != null){
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> objtmp = edges;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> objtmp_1 = x.edges;
                        return objtmp.CompareTo((object)objtmp_1, comp);
                    } else{
                        return 1;
                    }
                } else{
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath)obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Only one field is hashed. Starting from i = 0, the shift term is 0, so the result is
            /// just the constant plus the hash of the edge list.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp){
                if(this != null){
                    int i = 0;
                    i = (-1640531527 + edges.GetHashCode(comp) + ((i << 6) + (i >> 2)));
                    return i;
                } else{
                    return 0;
                }
            }
            /// <summary>
            /// Default hash through the generic equality comparer.
            /// </summary>
            public sealed override int GetHashCode(){
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Path equality is list equality through the supplied comparer: same length and equal
            /// edges at every position.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath obj, IEqualityComparer comp){
                if(this != null){
                    if(obj != null){
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> objtmp = edges;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.PathEdge> objtmp_1 = obj.edges;
                        return objtmp.Equals((object)objtmp_1, comp);
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Aliases this and uses an 'as' cast, so a foreign type or null is unequal instead of
            /// throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath y = this;
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath;
                if(that != null){
                    return y.Equals(that, comp);
                } else{
                    return false;
                }
            }
            /// <summary>
            /// Typed equality uses the library's default list equality, which compares each
            /// PathEdge in order.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath obj){
                if(this != null){
                    if(obj != null){
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(edges, obj.edges);
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Object equality delegates to the typed overload after an 'as' cast.
            /// </summary>
            public sealed override bool Equals(object obj){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath;
                if(that != null){
                    return Equals(that);
                } else{
                    return false;
                }
            }
        }

        /// <summary>
        /// Result of find_dependency_paths.
        /// </summary>
        [Serializable]
        [Description("Result of find_dependency_paths.")]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class FindDependencyPathsResult : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, global::System.Collections.IStructuralEquatable
        , global::System.IComparable<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>, global::System.IComparable, global::System.Collections.IStructuralComparable{
            /// <summary>
            /// Pagination over the paths found. It is the first key in ordering and equality and
            /// the last value folded into the hash. Its own comparison and equality methods decide
            /// how two page results relate.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult pagination;
            [global::System.ComponentModel.DescriptionAttribute("Pagination over the paths found: totalCount counts them, at most maxPaths; paging never reaches beyond maxPaths.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("pagination")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(0)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult Pagination{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return pagination;}
            }
            /// <summary>
            /// Truncation flag. In ordering, false sorts before true, and in hashing it contributes
            /// 1 or 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool truncated;
            [global::System.ComponentModel.DescriptionAttribute("True when maxPaths or the internal edge budget stopped the search, so more paths may exist. False means every path within maxDepth was found.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("truncated")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(1)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public bool Truncated{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return truncated;}
            }
            /// <summary>
            /// The returned paths, kept in the order given. The shortest-first order in the
            /// description comes from whoever builds this value, not from this type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> paths;
            [global::System.ComponentModel.DescriptionAttribute("Dependency paths from 'from' to 'to', shortest first (the first path is a shortest path).")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("paths")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(2)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> Paths{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return paths;}
            }
            /// <summary>
            /// Optional hint. The constructor does not tie it to the truncated flag, so a hint with
            /// truncated false is representable.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpOption<string> hint;
            [global::System.ComponentModel.DescriptionAttribute("Present only when 'truncated' is true: the maxPaths to pass next, or how to narrow the search.")]
            [global::System.Text.Json.Serialization.JsonPropertyNameAttribute("hint")]
            [global::System.Text.Json.Serialization.JsonPropertyOrderAttribute(3)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public FSharpOption<string> Hint{
                [global::System.Diagnostics.DebuggerNonUserCode]
                get{return hint;}
            }
            /// <summary>
            /// Keeps every field and property of the result through trimming so the serializer can
            /// read them.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult))]
            public FindDependencyPathsResult(global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult pagination, bool truncated, FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> paths, FSharpOption<string> hint){
                // Stores all four values unchanged, with no consistency check between pagination,
                // the path count, the flag and the hint.
                this.pagination = pagination;
                this.truncated = truncated;
                this.paths = paths;
                this.hint = hint;
            }
            /// <summary>
            /// Diagnostic rendering through "%+A", which recurses into every path, edge and object
            /// and can produce long text for large results.
            /// </summary>
            public override string ToString(){
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult, string>, Unit, string, string, global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by pagination, then the truncated flag, then the path list, then the hint,
            /// returning the first nonzero result.
            /// </summary>
            public int CompareTo(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult obj){
                if(this != null){
                    if(obj != null){
                        int _tmpcompare;
                        IComparer comp = LanguagePrimitives.GenericComparer;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult objtmp = pagination;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult objtmp_1 = obj.pagination;
                        _tmpcompare = objtmp.CompareTo(objtmp_1, comp);if(_tmpcompare < 0){
                            return _tmpcompare;
                        } else if(_tmpcompare > 0){
                            return _tmpcompare;
                        }
                        comp = LanguagePrimitives.GenericComparer;
                        int _tmpcompare_1;
                        bool objtmp_2 = truncated;
                        bool objtmp_3 = obj.truncated;
                        // Flag comparison: true against false gives 1, false against true gives
                        // -1, and equal flags give 0.
                        _tmpcompare_1 = (objtmp_2 ? ((objtmp_3) ? 0 : 1) : ((objtmp_3) ? -1 : 0));if(_tmpcompare_1 < 0){
                            return _tmpcompare_1;
                        } else if(_tmpcompare_1 > 0){
                            return _tmpcompare_1;
                        }
                        comp = LanguagePrimitives.GenericComparer;
                        int _tmpcompare_2;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> objtmp_4 = paths;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> objtmp_5 = obj.paths;
                        // The path lists compare element by element through DependencyPath
                        // ordering, with a shorter prefix list first.
                        _tmpcompare_2 = objtmp_4.CompareTo((object)objtmp_5, comp);if(_tmpcompare_2 < 0){
                            return _tmpcompare_2;
                        } else if(_tmpcompare_2 > 0){
                            return _tmpcompare_2;
                        }
                        // Hint is the final tiebreaker: a result without a hint (None) sorts
                        // before one with any hint.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, hint, obj.hint);
                    } else{
                        return 1;
                    }
                } else{
                    if(obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Direct cast: a foreign type throws InvalidCastException, and null yields 1.
            /// </summary>
            public int CompareTo(object obj){
                return CompareTo((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult)obj);
            }
            /// <summary>
            /// Same key order, with the caller's comparer passed to pagination, to the path list
            /// and to the hint comparison.
            /// </summary>
            public int CompareTo(object obj, IComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult x = (global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult)obj;
                if(this != null){
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult)obj != null){
                        int _tmpcompare;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult objtmp = pagination;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult objtmp_1 = x.pagination;
                        _tmpcompare = objtmp.CompareTo(objtmp_1, comp);if(_tmpcompare < 0){
                            return _tmpcompare;
                        } else if(_tmpcompare > 0){
                            return _tmpcompare;
                        }
                        int _tmpcompare_1;
                        bool objtmp_2 = truncated;
                        bool objtmp_3 = x.truncated;
                        _tmpcompare_1 = (objtmp_2 ? ((objtmp_3) ? 0 : 1) : ((objtmp_3) ? -1 : 0));if(_tmpcompare_1 < 0){
                            return _tmpcompare_1;
                        } else if(_tmpcompare_1 > 0){
                            return _tmpcompare_1;
                        }
                        int _tmpcompare_2;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> objtmp_4 = paths;
                        FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> objtmp_5 = x.paths;
                        _tmpcompare_2 = objtmp_4.CompareTo((object)objtmp_5, comp);if(_tmpcompare_2 < 0){
                            return _tmpcompare_2;
                        } else if(_tmpcompare_2 > 0){
                            return _tmpcompare_2;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, hint, x.hint);
                    } else{
                        return 1;
                    }
                } else{
                    if((global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult)obj != null){
                        return -1;
                    } else{
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Folds hint, paths, the flag as 1 or 0, and pagination, in reverse declaration order,
            /// using the same combining step as the other types. Two results that differ only in
            /// the flag enter the mix with values one apart at that step.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp){
                if(this != null){
                    int i = 0;
                    i = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, hint) + ((i << 6) + (i >> 2)));
                    i = (-1640531527 + paths.GetHashCode(comp) + ((i << 6) + (i >> 2)));
                    i = (-1640531527 + (truncated ? 1 : 0) + ((i << 6) + (i >> 2)));
                    i = (-1640531527 + pagination.GetHashCode(comp) + ((i << 6) + (i >> 2)));
                    return i;
                } else{
                    return 0;
                }
            }
            /// <summary>
            /// Default hash through the generic equality comparer.
            /// </summary>
            public sealed override int GetHashCode(){
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Checks pagination through the supplied comparer, then the flag, then the path list,
            /// then the hint. It returns false at the first mismatch.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult obj, IEqualityComparer comp){
                if(this != null){
                    if(obj != null){
                        global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult objtmp = pagination;
                        global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageResult objtmp_1 = obj.pagination;
                        if(objtmp.Equals(objtmp_1, comp)){
                            if(truncated == obj.truncated){
                                FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> objtmp_2 = paths;
                                FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.DependencyPath> objtmp_3 = obj.paths;
                                if(objtmp_2.Equals((object)objtmp_3, comp)){
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, hint, obj.hint);
                                } else{
                                    return false;
                                }
                            } else{
                                return false;
                            }
                        } else{
                            return false;
                        }
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Aliases this and uses an 'as' cast, so a foreign type or null is unequal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult y = this;
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult;
                if(that != null){
                    return y.Equals(that, comp);
                } else{
                    return false;
                }
            }
            /// <summary>
            /// Typed equality uses PageResult's own Equals for pagination and the library's default
            /// equality for the path list and the hint.
            /// </summary>
            public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult obj){
                if(this != null){
                    if(obj != null){
                        if(pagination.Equals(obj.pagination)){
                            if(truncated == obj.truncated){
                                if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(paths, obj.paths)){
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(hint, obj.hint);
                                } else{
                                    return false;
                                }
                            } else{
                                return false;
                            }
                        } else{
                            return false;
                        }
                    } else{
                        return false;
                    }
                } else{
                    return (obj == null);
                }
            }
            /// <summary>
            /// Object equality delegates to the typed overload after an 'as' cast.
            /// </summary>
            public sealed override bool Equals(object obj){
                global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult that = obj as global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.FindDependencyPathsResult;
                if(that != null){
                    return Equals(that);
                } else{
                    return false;
                }
            }
        }
        /// <summary>
        /// Computes Request's hash for both GetHashCode overloads by folding paging, maxPaths,
        /// maxDepth, dependencyTypes, direction, the end URI and the start URI, in that order. Each
        /// step uses i = C + fieldHash + ((i &lt;&lt; 6) + (i &gt;&gt; 2)). The options go through
        /// the supplied comparer, so the hash agrees with the comparer-based Equals. Because a
        /// value's position in the fold changes its weight, the order of these steps must stay
        /// fixed for the hash to stay the same.
        /// </summary>
        internal static int HashRequest(IEqualityComparer comp, global::Vallavan.Services.ModelContextProtocol.Tools.DependencyPathMcpData.Request @this, Unit unitVar){
            int i = 0;
            i = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::Vallavan.Services.ModelContextProtocol.Data.McpPagination.PageOptions>>(comp, @this.paging) + ((i << 6) + (i >> 2)));
            i = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, @this.maxPaths) + ((i << 6) + (i >> 2)));
            i = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, @this.maxDepth) + ((i << 6) + (i >> 2)));
            i = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.ObjectDependencyMcpData.McpObjectDependencyKind>>>(comp, @this.dependencyTypes) + ((i << 6) + (i >> 2)));
            i = (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::Vallavan.Services.ModelContextProtocol.Data.McpData.McpDirection>>(comp, @this.direction) + ((i << 6) + (i >> 2)));
            // The URIs are hashed with string.GetHashCode, and a null URI counts as 0. String hash
            // codes in .NET are randomized per process, so these values must not be stored or
            // compared across runs.
            int objtmp = -1640531527;
            string objtmp_1 = @this.toUri;
            string objtmp_2 = objtmp_1;i = (objtmp + ((objtmp_2 == null) ? 0 : objtmp_2.GetHashCode()) + ((i << 6) + (i >> 2)));
            int objtmp_3 = -1640531527;
            // The start URI is folded last, so it goes through no further shift-mixing and enters
            // the result only through addition.
            string objtmp_4 = @this.fromUri;
            string objtmp_5 = objtmp_4;i = (objtmp_3 + ((objtmp_5 == null) ? 0 : objtmp_5.GetHashCode()) + ((i << 6) + (i >> 2)));
            return i;
        }
    }
}

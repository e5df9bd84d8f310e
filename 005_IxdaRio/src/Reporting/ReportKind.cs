/*
 * Models the closed set of report types as nine shared instances, each identified only by an
 * integer tag from 0 to 8. It maps each kind to its license feature, optional graph requirement,
 * display name, output file name and supported output formats. Equality, hashing and ordering all
 * work on the tag alone, so two instances with the same tag are interchangeable and kinds sort in
 * tag order. Every per-kind property switches on Tag and sends tag 0, and any other tag not
 * listed, to the solution-metrics answer. SupportedOutputs also runs each output spec it builds
 * through a mapper made from this kind before it returns the list.
 */
using System;
using System.Diagnostics;
using Vallavan.Graph;
using Vallavan.License;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace IxdaRio.Reporting
{
    /// <summary>
    /// Identifies a report type in Prism.
    /// </summary>
    [Serializable]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ReportKind : IEquatable<ReportKind>, System.Collections.IStructuralEquatable, IComparable<ReportKind>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The case number, fixed at construction. It is the only value read by every comparison,
        /// every hash and every property switch below.
        /// </summary>
        internal readonly int _tag;
        /// <summary>
        /// Keeps this type's fields, properties and nested types reachable for reflection-based
        /// code even when trimming would otherwise drop members that look unused.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.Reporting.ReportKind))]
        internal ReportKind(int _tag) { this._tag = _tag; }
        /// <summary>
        /// Single shared instance for tag 0. The public property returns this same object on every
        /// call, and each case below follows the same pattern.
        /// </summary>
        internal static readonly ReportKind _unique_SolutionMetrics = new ReportKind(0);
        /// <summary>
        /// Solution metrics (complexity)
        /// </summary>
        public static ReportKind SolutionMetrics { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_SolutionMetrics; } }
        /// <summary>
        /// Returns true if this is a 'solution_metrics' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSolutionMetrics => this.Tag == 0;
        internal static readonly ReportKind _unique_ObjectDependencies = new ReportKind(1);
        /// <summary>
        /// Object dependencies report.
        /// </summary>
        public static ReportKind ObjectDependencies { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_ObjectDependencies; } }
        /// <summary>
        /// Returns true if this is a 'object_dependencies' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsObjectDependencies => this.Tag == 1;
        /// <summary>
        /// Tag 2; its only output is Csv, and that spec is flagged.
        /// </summary>
        internal static readonly ReportKind _unique_CategorizedObjectUsages = new ReportKind(2);
        /// <summary>
        /// Categorized object usages report.
        /// </summary>
        public static ReportKind CategorizedObjectUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_CategorizedObjectUsages; } }
        /// <summary>
        /// Returns true if this is a 'categorized_object_usages' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCategorizedObjectUsages => this.Tag == 2;
        internal static readonly ReportKind _unique_UnreferencedObjects = new ReportKind(3);
        /// <summary>
        /// Unreferenced objects report.
        /// </summary>
        public static ReportKind UnreferencedObjects { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_UnreferencedObjects; } }
        /// <summary>
        /// Returns true if this is a 'unreferenced_objects' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUnreferencedObjects => this.Tag == 3;
        /// <summary>
        /// Tag 4 is the only case whose RequiresGraph returns a value rather than None.
        /// </summary>
        internal static readonly ReportKind _unique_OnPremUsages = new ReportKind(4);
        /// <summary>
        /// OnPrem usage report.
        /// </summary>
        public static ReportKind OnPremUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique_OnPremUsages; } }
        /// <summary>
        /// Returns true if this is a 'onprem_usages' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOnPremUsages => this.Tag == 4;
        internal static readonly ReportKind _unique_DeclarationUsages = new ReportKind(5);
        /// <summary>
        /// Contract declaration-to-usage report (tool developer).
        /// </summary>
        public static ReportKind DeclarationUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get { return _unique_DeclarationUsages; } }
        /// <summary>
        /// Returns true if this is a 'dev_declaration_usages' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDeclarationUsages => this.Tag == 5;
        internal static readonly ReportKind _unique_NameResolution = new ReportKind(6);
        /// <summary>
        /// Simple name resolution events (tool developer).
        /// </summary>
        public static ReportKind NameResolution { [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get { return _unique_NameResolution; } }
        /// <summary>
        /// Returns true if this is a 'dev_name_resolution' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNameResolution => this.Tag == 6;
        /// <summary>
        /// Tag 7 shares its license feature with NameResolution (tag 6); see Feature.
        /// </summary>
        internal static readonly ReportKind _unique_UnresolvedNames = new ReportKind(7);
        /// <summary>
        /// Simple name resolution failures (tool developer).
        /// </summary>
        public static ReportKind UnresolvedNames { [CompilationMapping(SourceConstructFlags.UnionCase, 7)] get { return _unique_UnresolvedNames; } }
        /// <summary>
        /// Returns true if this is a 'dev_unresolved_names' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUnresolvedNames => this.Tag == 7;
        /// <summary>
        /// Highest tag in use, and the only kind whose output is Txt.
        /// </summary>
        internal static readonly ReportKind _unique_ParseErrors = new ReportKind(8);
        /// <summary>
        /// Parser errors
        /// </summary>
        public static ReportKind ParseErrors { [CompilationMapping(SourceConstructFlags.UnionCase, 8)] get { return _unique_ParseErrors; } }
        /// <summary>
        /// Returns true if this is a 'parse_errors' report.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsParseErrors => this.Tag == 8;
        /// <summary>
        /// Exposes the case number that the Is* properties and all the switches below test.
        /// </summary>
        public int Tag => _tag;
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Backs the DebuggerDisplay attribute on the class by formatting this value with
            // FSharp.Core's structured %A printing.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            // Structured %A formatting of the case; use Name when a human-readable label is
            // needed.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReportKind, string>, Unit, string, string, ReportKind>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by tag, with a null argument sorting before any instance.
        /// </summary>
        public int CompareTo(ReportKind obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int target = obj._tag;
                    // Returns the raw tag difference rather than -1, 0 or 1. Comparing
                    // ObjectDependencies (1) with ParseErrors (8) gives 1 - 8 = -7, so callers
                    // should test only the sign.
                    return tag == target ? 0 : tag - target;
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
            // The cast throws InvalidCastException when obj is a non-null value of another type. A
            // null obj passes the cast and yields 1.
            return CompareTo((ReportKind)(obj));
        }
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The comparer argument is never consulted; the ordering is the same tag difference as
            // in the typed CompareTo.
            var objTyped = (ReportKind)(obj);
            if (this != null)
            {
                if (objTyped != null)
                {
                    int tag1 = _tag;
                    int tag2 = objTyped._tag;
                    return tag1 == tag2 ? 0 : tag1 - tag2;
                }
                else
                {
                    return 1;
                }
            }
            else if (objTyped != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            _ = comp;
            // The hash is the tag itself, for example 4 for OnPremUsages. This matches the
            // tag-based Equals, and the comparer is ignored.
            return this == null ? 0 : _tag;
        }
        public sealed override int GetHashCode()
        {
            // Routes through the comparer overload so both hash paths give the same value.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Compares tags and leaves the comparer unused; a null argument is unequal to any
        /// instance.
        /// </summary>
        public bool Equals(ReportKind obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    _ = comp;
                    int tag = _tag;
                    int target = obj._tag;
                    return tag == target;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return object.ReferenceEquals(obj, null);
            }
        }
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            var that = this;
            // An argument that is not a ReportKind, including null, is reported as unequal rather
            // than throwing.
            var objTyped = obj as ReportKind;
            return objTyped != null ? that.Equals(objTyped, comp) : false;
        }
        /// <summary>
        /// Returns the license feature required to execute this report.
        /// </summary>
        public PrismFeature Feature
        {
            get
            {
                // Tags 6 and 7 both return NameResolutionReport. The default branch covers tag 0
                // and any other tag not listed.
                switch (Tag) {
                    case 1:
                        return PrismFeature.ObjectDependenciesReport;
                    case 2:
                        return PrismFeature.CategorizedObjectUsagesReport;
                    case 3:
                        return PrismFeature.UnreferencedObjectsReport;
                    case 4:
                        return PrismFeature.OnPremUsagesReport;
                    case 5:
                        return PrismFeature.DeclarationUsagesReport;
                    case 6:
                        return PrismFeature.NameResolutionReport;
                    case 7:
                        return PrismFeature.NameResolutionReport;
                    case 8:
                        return PrismFeature.ParseErrorsReport;
                    default:
                        return PrismFeature.SolutionMetricsReport;
                }
            }
        }
        /// <summary>
        /// Returns the graph required to execute this report (null if there is no need for a graph).
        /// </summary>
        public FSharpOption<GraphKind> RequiresGraph
        {
            get
            {
                // Only OnPremUsages needs a graph: a specialized graph service with full flow
                // detail.
                if (Tag == 4) {
                    return FSharpOption<GraphKind>.Some(GraphKind.NewSpecializedGraphService(FlowDetail.Full));
                }
                else {
                    // Null is how FSharpOption represents None. Callers should test it with the
                    // option helpers and not read Value directly.
                    return null;
                }
            }
        }
        /// <summary>
        /// Display name for this report.
        /// </summary>
        public string Name
        {
            get
            {
                // The default branch gives the solution-metrics label for tag 0 and for any tag
                // not listed.
                switch (Tag) {
                    case 1:
                        return "Object dependencies";
                    case 2:
                        return "Categorized objectusages";
                    case 3:
                        return "Unreferenced objects";
                    case 4:
                        return "OnPrem usages";
                    case 5:
                        return "Declaration usages";
                    case 6:
                        return "Name resolution";
                    case 7:
                        return "Name resolution (unresolved)";
                    case 8:
                        return "Parse errors";
                    default:
                        return "Solution metrics";
                }
            }
        }
        /// <summary>
        /// File name (w/out extension) to use for the report output file.
        /// </summary>
        public string FileName
        {
            get
            {
                // Names for tags 5 to 7 carry a dev- prefix, matching the tool-developer reports.
                // The default branch serves tag 0.
                switch (Tag) {
                    case 1:
                        return "object-dependencies";
                    case 2:
                        return "categorized-object-usages";
                    case 3:
                        return "unreferenced-objects";
                    case 4:
                        return "onprem-usages";
                    case 5:
                        return "dev-declaration-usages";
                    case 6:
                        return "dev-name-resolution";
                    case 7:
                        return "dev-unresolved-names";
                    case 8:
                        return "parse-errors";
                    default:
                        return "solution-metrics";
                }
            }
        }
        /// <summary>
        /// Lists output formats supported for this report.
        /// </summary>
        public FSharpList<ReportOutputSpec> SupportedOutputs
        {
            get
            {
                // Created from this kind on each read of the property, and applied to every spec
                // once the list is chosen.
                var mapper = new SingleInstance.ReportSpecHelpers.ReportOutputSpecMapper(this);
                // Base spec: the given format with the boolean field set to false and no graph
                // requirement.
                ReportOutputSpec Plain(ReportOutputKind kind) => new ReportOutputSpec(kind, false, null);
                // Builds a Plain spec, then copies its kind and graph requirement into a new spec
                // whose boolean field is true.
                ReportOutputSpec Flagged(ReportOutputKind kind)
                {
                    var spec = Plain(kind);
                    return new ReportOutputSpec(spec.kind, true, spec.requiresGraph);
                }
                FSharpList<ReportOutputSpec> outputs;
                // Each case lists its formats in a fixed order, and the returned list keeps that
                // order. For example, tag 1 gives Csv plain, then Xml and Sql flagged.
                switch (Tag) {
                    case 1:
                        outputs = ListModule.OfArray(new[] { Plain(ReportOutputKind.Csv), Flagged(ReportOutputKind.Xml), Flagged(ReportOutputKind.Sql) });
                        break;
                    case 2:
                        outputs = ListModule.OfArray(new[] { Flagged(ReportOutputKind.Csv) });
                        break;
                    case 3:
                        outputs = ListModule.OfArray(new[] { Plain(ReportOutputKind.Csv) });
                        break;
                    case 4:
                        outputs = ListModule.OfArray(new[] { Plain(ReportOutputKind.Csv) });
                        break;
                    case 5:
                        outputs = ListModule.OfArray(new[] { Flagged(ReportOutputKind.Csv) });
                        break;
                    case 6:
                        outputs = ListModule.OfArray(new[] { Flagged(ReportOutputKind.Csv), Flagged(ReportOutputKind.Xml), Flagged(ReportOutputKind.Sql) });
                        break;
                    case 7:
                        outputs = ListModule.OfArray(new[] { Flagged(ReportOutputKind.Csv), Flagged(ReportOutputKind.Xml) });
                        break;
                    case 8:
                        outputs = ListModule.OfArray(new[] { Plain(ReportOutputKind.Txt) });
                        break;
                    default:
                        // Tag 0 and any tag not listed offer only Xlsx.
                        outputs = ListModule.OfArray(new[] { Plain(ReportOutputKind.Xlsx) });
                        break;
                }
                // Map keeps both length and order, so the result holds one mapped spec for each
                // entry chosen above.
                return ListModule.Map<ReportOutputSpec, ReportOutputSpec>(mapper, outputs);
            }
        }
        /// <summary>
        /// The same tag test as the comparer overload. The object overload below relies on it, as
        /// do IEquatable callers.
        /// </summary>
        public bool Equals(ReportKind obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int target = obj._tag;
                    return tag == target;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return object.ReferenceEquals(obj, null);
            }
        }
        public sealed override bool Equals(object obj)
        {
            // An argument that is not a ReportKind, or is null, gives false instead of an
            // exception.
            var objTyped = obj as ReportKind;
            return objTyped != null ? this.Equals(objTyped) : false;
        }
    }
}

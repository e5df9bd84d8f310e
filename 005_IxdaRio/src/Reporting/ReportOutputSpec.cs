/*
 * Describes one report output as a record of three values: the output kind, a developer-only flag,
 * and an optional GraphKind that the output depends on. The static presets each build a fresh
 * instance with no graph requirement, and the Dev* presets also set the developer flag. Ordering
 * and equality compare the fields in the order kind, flag, graph, while hashing mixes them in the
 * reverse order. Because presets are new objects on every access, callers must compare specs with
 * Equals, not by reference.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace IxdaRio.Reporting;

/// <summary>Declarative shape of a report output. Carries a primary axis (which output
/// extension) plus orthogonal flags (developer-only, graph-gated).</summary>
[Serializable()]
[RequireQualifiedAccess()]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ReportOutputSpec : IEquatable<ReportOutputSpec>, IStructuralEquatable, IComparable<ReportOutputSpec>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These fields are assigned only in the constructor within this type, so a spec behaves as
    /// immutable.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ReportOutputKind kind;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool requiresDeveloperFeature;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<GraphKind> requiresGraph;

    /// <summary>Field Kind is readable.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ReportOutputKind Kind => kind;

    /// <summary>Field RequiresDeveloperFeature is readable.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool RequiresDeveloperFeature => requiresDeveloperFeature;

    /// <summary>Field RequiresGraph is readable.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<GraphKind> RequiresGraph => requiresGraph;

    /// <summary>
    /// Tells trimming to keep every field and property of this type, which the %+A formatting in
    /// ToString reads when it prints the record.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportOutputSpec))]
    public ReportOutputSpec(ReportOutputKind kind, bool requiresDeveloperFeature, FSharpOption<GraphKind> requiresGraph)
    {
        this.kind = kind;
        this.requiresDeveloperFeature = requiresDeveloperFeature;
        this.requiresGraph = requiresGraph;
    }

    /// <summary>Formats the value using a basic \"sprintf %%+A\" format.</summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportOutputSpec, string>>(new PrintfFormat<FSharpFunc<ReportOutputSpec, string>, Unit, string, string, ReportOutputSpec>("%+A")).Invoke(this);

    /// <summary>
    /// Compares lexicographically: kind first, then the developer flag, then the graph option. A
    /// null argument sorts below this instance.
    /// </summary>
    public int CompareTo(ReportOutputSpec obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = kind.CompareTo(obj.kind, LanguagePrimitives.GenericComparer);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // Maps the booleans to 0 or 1 before subtracting, so false sorts before true. For
                // example, comparing a spec with the flag off against one with it on gives 0 − 1 =
                // −1.
                int num2 = (requiresDeveloperFeature ? 1 : 0) - (obj.requiresDeveloperFeature ? 1 : 0);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                // Generic option comparison places None before any Some, and compares two Some
                // values by their GraphKind order.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, requiresGraph, obj.requiresGraph);
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException for a non-ReportOutputSpec argument. A null argument
    /// returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReportOutputSpec)obj);

    /// <summary>
    /// Applies the same field order as CompareTo(ReportOutputSpec), but hands the supplied comparer
    /// to both kind and graph.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        ReportOutputSpec reportOutputSpec = (ReportOutputSpec)obj;
        if (this != null)
        {
            if (reportOutputSpec != null)
            {
                int num = kind.CompareTo(reportOutputSpec.kind, comp);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = (requiresDeveloperFeature ? 1 : 0) - (reportOutputSpec.requiresDeveloperFeature ? 1 : 0);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, requiresGraph, reportOutputSpec.requiresGraph);
            }
            return 1;
        }
        if (reportOutputSpec != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Folds each field into a running value using hash = C + (fieldHash + (hash &lt;&lt; 6) +
    /// (hash &gt;&gt; 2)), starting from 0. On the first step both shift terms are 0, so the
    /// running value is just C plus the graph hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, requiresGraph) + ((hash << 6) + (hash >> 2)));
            // Adds 1 or 0 for the flag, so two specs that differ only in this flag get different
            // hashes.
            hash = -1640531527 + ((requiresDeveloperFeature ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (kind.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }
        return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Two specs are equal only when all three fields match, with kind and graph checked under the
    /// given comparer.
    /// </summary>
    public bool Equals(ReportOutputSpec obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (kind.Equals(obj.kind, comp))
                {
                    if (requiresDeveloperFeature == obj.requiresDeveloperFeature)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, requiresGraph, obj.requiresGraph);
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Returns false for null or for any object that is not a ReportOutputSpec.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        ReportOutputSpec reportOutputSpec = obj as ReportOutputSpec;
        if (reportOutputSpec != null)
        {
            return Equals(reportOutputSpec, comp);
        }
        return false;
    }

    /// <summary>Builds a default spec for the given kind with no flags.</summary>
    public static ReportOutputSpec Simple(ReportOutputKind kind) => new ReportOutputSpec(kind, false, null);

    /// <summary>Plain text output.</summary>
    public static ReportOutputSpec Txt => new ReportOutputSpec(ReportOutputKind.Txt, false, null);

    /// <summary>Generic csv output.</summary>
    public static ReportOutputSpec Csv => new ReportOutputSpec(ReportOutputKind.Csv, false, null);

    /// <summary>Excel workbook output.</summary>
    public static ReportOutputSpec Xlsx => new ReportOutputSpec(ReportOutputKind.Xlsx, false, null);

    /// <summary>XML serialization output.</summary>
    public static ReportOutputSpec Xml => new ReportOutputSpec(ReportOutputKind.Xml, false, null);

    /// <summary>SQL output.</summary>
    public static ReportOutputSpec Sql => new ReportOutputSpec(ReportOutputKind.Sql, false, null);

    /// <summary>Developer-only text output.</summary>
    public static ReportOutputSpec DevTxt
    {
        // Builds a plain Txt spec and then copies it with the developer flag set to true. The
        // result equals new ReportOutputSpec(Txt, true, null), and each access allocates a new
        // instance.
        get
        {
            ReportOutputSpec spec = new ReportOutputSpec(ReportOutputKind.Txt, false, null);
            return new ReportOutputSpec(spec.kind, true, spec.requiresGraph);
        }
    }

    /// <summary>Developer-only csv.</summary>
    public static ReportOutputSpec DevCsv
    {
        // Follows the same copy-with-flag pattern as DevTxt, giving (Csv, true, no graph).
        get
        {
            ReportOutputSpec spec = new ReportOutputSpec(ReportOutputKind.Csv, false, null);
            return new ReportOutputSpec(spec.kind, true, spec.requiresGraph);
        }
    }

    /// <summary>Developer-only Excel workbook.</summary>
    public static ReportOutputSpec DevXlsx
    {
        // Follows the same copy-with-flag pattern, giving (Xlsx, true, no graph).
        get
        {
            ReportOutputSpec spec = new ReportOutputSpec(ReportOutputKind.Xlsx, false, null);
            return new ReportOutputSpec(spec.kind, true, spec.requiresGraph);
        }
    }

    /// <summary>Developer-only XML serialization.</summary>
    public static ReportOutputSpec DevXml
    {
        // Follows the same copy-with-flag pattern, giving (Xml, true, no graph).
        get
        {
            ReportOutputSpec spec = new ReportOutputSpec(ReportOutputKind.Xml, false, null);
            return new ReportOutputSpec(spec.kind, true, spec.requiresGraph);
        }
    }

    /// <summary>Developer-only SQL.</summary>
    public static ReportOutputSpec DevSql
    {
        // Follows the same copy-with-flag pattern, giving (Sql, true, no graph).
        get
        {
            ReportOutputSpec spec = new ReportOutputSpec(ReportOutputKind.Sql, false, null);
            return new ReportOutputSpec(spec.kind, true, spec.requiresGraph);
        }
    }

    /// <summary>Structural equality with another spec.</summary>
    public bool Equals(ReportOutputSpec obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (kind.Equals(obj.kind))
                {
                    if (requiresDeveloperFeature == obj.requiresDeveloperFeature)
                    {
                        // Uses F#'s equivalence-relation generic equality on the option, so two
                        // Nones are equal and two Somes are equal when their GraphKind values are.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(requiresGraph, obj.requiresGraph);
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Sealed and tied to the same three-field test that GetHashCode mixes. Returns false for null
    /// or for a different type.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        ReportOutputSpec reportOutputSpec = obj as ReportOutputSpec;
        if (reportOutputSpec != null)
        {
            return Equals(reportOutputSpec);
        }
        return false;
    }
}

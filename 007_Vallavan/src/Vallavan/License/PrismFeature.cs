/*
 * Numbers the features through the Tags constants. The case getters and the _names table follow
 * that numbering, and _unique is sized to its 42 values. The static constructor fills _unique with
 * one instance per number, and each getter returns its slot. The getters also carry the
 * CompilationMapping and marker attributes that reflection reads: DeveloperFeature separates the
 * developer-only cases from AllEndUser, and FindFlowsFeature marks the flow cases and their
 * direction for IsFindFlows and TryFindFlowsDirection. ToString looks up _names by tag.
 * PrismFeatureDisabledException carries the refused feature and the profile that did not enable
 * it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.License;

/// <summary>
/// A feature that an application profile may enable. Fieldless union: one shared instance per case,
/// ordered, compared and hashed by its tag. Case attributes sit on the case getter, where F#
/// reflection (UnionCaseInfo.GetCustomAttributes) reads them.
/// </summary>
[Serializable]
[DebuggerDisplay("{ToString(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed partial class PrismFeature : IEquatable<PrismFeature>, IStructuralEquatable, IComparable<PrismFeature>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The case number, 0 to 41 for the instances in _unique; every comparison, equality test and
    /// hash reads only this field.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Internal, so outside code gets instances only through the getters; an instance built here
    /// with an existing tag still equals that case, because equality goes by tag alone.
    /// </summary>
    internal PrismFeature(int tag) => _tag = tag;

    /// <summary>
    /// Tag, SortOrder and the Tags constants share one numbering, so case order, listing order and
    /// comparison order are the same.
    /// </summary>
    public int Tag => _tag;

    /// <summary>Listing order of the features: the case order.</summary>
    public int SortOrder => _tag;

    /// <summary>
    /// The values run without gaps from 0 to 41, and each equals the number in its getter's
    /// CompilationMapping attribute. _names is built by sorting these fields by value, so a gap or
    /// a repeated value would shift the names against the tags.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// Developer and ModuleScopesReport are the only two cases whose getters carry
        /// DeveloperFeature, so they are the only ones AllEndUser leaves out.
        /// </summary>
        public const int Developer = 0;
        public const int OfflineUsage = 1;
        /// <summary>
        /// First tag of the range that IsFindUsages tests numerically; a new usage finder outside 2
        /// to 17 would not count unless the bounds change.
        /// </summary>
        public const int FindObjectUsages = 2;
        public const int FindProcedureUsages = 3;
        public const int FindTriggerUsages = 4;
        public const int FindParameterUsages = 5;
        public const int FindVariableUsages = 6;
        public const int FindReturnUsages = 7;
        public const int FindTextConstantUsages = 8;
        public const int FindKeyUsages = 9;
        public const int FindDotNetTypeUsages = 10;
        public const int FindSystemFunctionObjectUsages = 11;
        public const int FindPageViewUsages = 12;
        public const int FindQueryColumnUsages = 13;
        public const int FindQueryDataItemUsages = 14;
        public const int FindQueryFilterUsages = 15;
        public const int FindReportColumnUsages = 16;
        /// <summary>
        /// Last tag of the find-usages range.
        /// </summary>
        public const int FindReportDataItemUsages = 17;
        /// <summary>
        /// Tags 18 to 23 are the find-flows cases, but IsFindFlows reads their attribute, not these
        /// numbers.
        /// </summary>
        public const int FindFlowsFromProcedure = 18;
        public const int FindFlowsFromTrigger = 19;
        public const int FindFlowsToProcedure = 20;
        public const int FindFlowsToReturn = 21;
        public const int FindFlowsToTextConstant = 22;
        public const int FindFlowsToTrigger = 23;
        /// <summary>
        /// Comes right after the flow cases, yet its getter has no FindFlowsFeature attribute, so
        /// IsFindFlows is false for it.
        /// </summary>
        public const int FindShortestPath = 24;
        public const int CodeGraph = 25;
        public const int ModuleDependencyGraph = 26;
        public const int ExploreTableRelations = 27;
        public const int ExploreWorkspaceDetails = 28;
        public const int CopyObjectSourceCodeToClipboard = 29;
        public const int OpenObjectSourceCodeInTextEditor = 30;
        public const int GoToLineInVisualStudioCode = 31;
        public const int InlineTranslations = 32;
        public const int ObjectDependenciesReport = 33;
        public const int CategorizedObjectUsagesReport = 34;
        public const int UnreferencedObjectsReport = 35;
        public const int OnPremUsagesReport = 36;
        public const int DeclarationUsagesReport = 37;
        public const int NameResolutionReport = 38;
        public const int ParseErrorsReport = 39;
        public const int SolutionMetricsReport = 40;
        /// <summary>
        /// The highest tag. A case added after it needs _unique to grow as well, because the static
        /// constructor creates exactly _unique.Length instances.
        /// </summary>
        public const int ModuleScopesReport = 41;
    }

    /// <summary>Case names by tag, read from the Tags constants.</summary>
    internal static readonly string[] _names =
        typeof(Tags).GetFields().OrderBy(f => (int)f.GetRawConstantValue()).Select(f => f.Name).ToArray();

    /// <summary>
    /// Fixed at 42 slots, one per tag; a getter indexing with a tag of 42 or more would throw
    /// IndexOutOfRangeException.
    /// </summary>
    internal static readonly PrismFeature[] _unique = new PrismFeature[42];

    /// <summary>
    /// Runs after the static field initializers, so _unique already exists when the loop fills it.
    /// </summary>
    static PrismFeature()
    {
        // Slot i holds the case whose tag is i; for example, slot 25 holds CodeGraph.
        for (int i = 0; i < _unique.Length; i++) _unique[i] = new PrismFeature(i);
    }

    /// <summary>
    /// Carries DeveloperFeature, so IsEndUserFeature is false for this case.
    /// </summary>
    public static PrismFeature Developer { [DeveloperFeature] [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique[Tags.Developer]; }
    public static PrismFeature OfflineUsage { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique[Tags.OfflineUsage]; }
    public static PrismFeature FindObjectUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique[Tags.FindObjectUsages]; }
    public static PrismFeature FindProcedureUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique[Tags.FindProcedureUsages]; }
    public static PrismFeature FindTriggerUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get => _unique[Tags.FindTriggerUsages]; }
    public static PrismFeature FindParameterUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get => _unique[Tags.FindParameterUsages]; }
    public static PrismFeature FindVariableUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get => _unique[Tags.FindVariableUsages]; }
    public static PrismFeature FindReturnUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 7)] get => _unique[Tags.FindReturnUsages]; }
    public static PrismFeature FindTextConstantUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 8)] get => _unique[Tags.FindTextConstantUsages]; }
    public static PrismFeature FindKeyUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 9)] get => _unique[Tags.FindKeyUsages]; }
    public static PrismFeature FindDotNetTypeUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 10)] get => _unique[Tags.FindDotNetTypeUsages]; }
    public static PrismFeature FindSystemFunctionObjectUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 11)] get => _unique[Tags.FindSystemFunctionObjectUsages]; }
    public static PrismFeature FindPageViewUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 12)] get => _unique[Tags.FindPageViewUsages]; }
    public static PrismFeature FindQueryColumnUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 13)] get => _unique[Tags.FindQueryColumnUsages]; }
    public static PrismFeature FindQueryDataItemUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 14)] get => _unique[Tags.FindQueryDataItemUsages]; }
    public static PrismFeature FindQueryFilterUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 15)] get => _unique[Tags.FindQueryFilterUsages]; }
    public static PrismFeature FindReportColumnUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 16)] get => _unique[Tags.FindReportColumnUsages]; }
    public static PrismFeature FindReportDataItemUsages { [CompilationMapping(SourceConstructFlags.UnionCase, 17)] get => _unique[Tags.FindReportDataItemUsages]; }
    /// <summary>
    /// The two From cases set Direction to Out; the four To cases below set it to In.
    /// TryFindFlowsDirection returns the direction read from this attribute.
    /// </summary>
    public static PrismFeature FindFlowsFromProcedure { [FindFlowsFeature(Direction = FlowDirection.Out)] [CompilationMapping(SourceConstructFlags.UnionCase, 18)] get => _unique[Tags.FindFlowsFromProcedure]; }
    public static PrismFeature FindFlowsFromTrigger { [FindFlowsFeature(Direction = FlowDirection.Out)] [CompilationMapping(SourceConstructFlags.UnionCase, 19)] get => _unique[Tags.FindFlowsFromTrigger]; }
    /// <summary>
    /// First of the four In cases.
    /// </summary>
    public static PrismFeature FindFlowsToProcedure { [FindFlowsFeature(Direction = FlowDirection.In)] [CompilationMapping(SourceConstructFlags.UnionCase, 20)] get => _unique[Tags.FindFlowsToProcedure]; }
    public static PrismFeature FindFlowsToReturn { [FindFlowsFeature(Direction = FlowDirection.In)] [CompilationMapping(SourceConstructFlags.UnionCase, 21)] get => _unique[Tags.FindFlowsToReturn]; }
    public static PrismFeature FindFlowsToTextConstant { [FindFlowsFeature(Direction = FlowDirection.In)] [CompilationMapping(SourceConstructFlags.UnionCase, 22)] get => _unique[Tags.FindFlowsToTextConstant]; }
    public static PrismFeature FindFlowsToTrigger { [FindFlowsFeature(Direction = FlowDirection.In)] [CompilationMapping(SourceConstructFlags.UnionCase, 23)] get => _unique[Tags.FindFlowsToTrigger]; }
    /// <summary>
    /// No marker attribute: IsFindFlows is false, IsEndUserFeature true.
    /// </summary>
    public static PrismFeature FindShortestPath { [CompilationMapping(SourceConstructFlags.UnionCase, 24)] get => _unique[Tags.FindShortestPath]; }
    public static PrismFeature CodeGraph { [CompilationMapping(SourceConstructFlags.UnionCase, 25)] get => _unique[Tags.CodeGraph]; }
    public static PrismFeature ModuleDependencyGraph { [CompilationMapping(SourceConstructFlags.UnionCase, 26)] get => _unique[Tags.ModuleDependencyGraph]; }
    public static PrismFeature ExploreTableRelations { [CompilationMapping(SourceConstructFlags.UnionCase, 27)] get => _unique[Tags.ExploreTableRelations]; }
    public static PrismFeature ExploreWorkspaceDetails { [CompilationMapping(SourceConstructFlags.UnionCase, 28)] get => _unique[Tags.ExploreWorkspaceDetails]; }
    public static PrismFeature CopyObjectSourceCodeToClipboard { [CompilationMapping(SourceConstructFlags.UnionCase, 29)] get => _unique[Tags.CopyObjectSourceCodeToClipboard]; }
    public static PrismFeature OpenObjectSourceCodeInTextEditor { [CompilationMapping(SourceConstructFlags.UnionCase, 30)] get => _unique[Tags.OpenObjectSourceCodeInTextEditor]; }
    public static PrismFeature GoToLineInVisualStudioCode { [CompilationMapping(SourceConstructFlags.UnionCase, 31)] get => _unique[Tags.GoToLineInVisualStudioCode]; }
    public static PrismFeature InlineTranslations { [CompilationMapping(SourceConstructFlags.UnionCase, 32)] get => _unique[Tags.InlineTranslations]; }
    public static PrismFeature ObjectDependenciesReport { [CompilationMapping(SourceConstructFlags.UnionCase, 33)] get => _unique[Tags.ObjectDependenciesReport]; }
    public static PrismFeature CategorizedObjectUsagesReport { [CompilationMapping(SourceConstructFlags.UnionCase, 34)] get => _unique[Tags.CategorizedObjectUsagesReport]; }
    public static PrismFeature UnreferencedObjectsReport { [CompilationMapping(SourceConstructFlags.UnionCase, 35)] get => _unique[Tags.UnreferencedObjectsReport]; }
    public static PrismFeature OnPremUsagesReport { [CompilationMapping(SourceConstructFlags.UnionCase, 36)] get => _unique[Tags.OnPremUsagesReport]; }
    public static PrismFeature DeclarationUsagesReport { [CompilationMapping(SourceConstructFlags.UnionCase, 37)] get => _unique[Tags.DeclarationUsagesReport]; }
    public static PrismFeature NameResolutionReport { [CompilationMapping(SourceConstructFlags.UnionCase, 38)] get => _unique[Tags.NameResolutionReport]; }
    public static PrismFeature ParseErrorsReport { [CompilationMapping(SourceConstructFlags.UnionCase, 39)] get => _unique[Tags.ParseErrorsReport]; }
    public static PrismFeature SolutionMetricsReport { [CompilationMapping(SourceConstructFlags.UnionCase, 40)] get => _unique[Tags.SolutionMetricsReport]; }
    /// <summary>
    /// The second developer-only case, and the last in case order.
    /// </summary>
    public static PrismFeature ModuleScopesReport { [DeveloperFeature] [CompilationMapping(SourceConstructFlags.UnionCase, 41)] get => _unique[Tags.ModuleScopesReport]; }

    /// <summary>Every feature whose case does not carry DeveloperFeatureAttribute.</summary>
    public bool IsEndUserFeature => (object)Reflection.TryGetUnionCaseAttribute<PrismFeature, DeveloperFeatureAttribute>(this) == null;

    /// <summary>The set of all end-user features (every case without DeveloperFeatureAttribute).</summary>
    public static FSharpSet<PrismFeature> AllEndUser =>
        new FSharpSet<PrismFeature>(SeqModule.Filter(FuncConvert.FromFunc<PrismFeature, bool>(f => f.IsEndUserFeature), Reflection.GetAllUnionCases<PrismFeature>()));

    /// <summary>
    /// _names is sorted by constant value, so index _tag yields this case's field name; for
    /// example, tag 24 gives "FindShortestPath".
    /// </summary>
    public override string ToString() => _names[_tag];

    /// <summary>
    /// Any feature compares greater than null; otherwise tags decide, so OfflineUsage (1) sorts
    /// before CodeGraph (25).
    /// </summary>
    public int CompareTo(PrismFeature obj) => obj is null ? 1 : _tag.CompareTo(obj._tag);
    /// <summary>
    /// The cast throws InvalidCastException for an argument that is not a feature; a null argument
    /// yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((PrismFeature)obj);
    /// <summary>
    /// The comparer is ignored, so the result matches the typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((PrismFeature)obj);
    /// <summary>
    /// The hash is the tag itself, which keeps it consistent with tag equality; the comparer is
    /// ignored.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;
    public override int GetHashCode() => _tag;
    /// <summary>
    /// Equal exactly when the tags match, whether or not both are the same object.
    /// </summary>
    public bool Equals(PrismFeature obj) => obj is not null && _tag == obj._tag;
    public bool Equals(object obj, IEqualityComparer comp) => obj is PrismFeature f && Equals(f);
    /// <summary>
    /// A null argument or any object that is not a feature is unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is PrismFeature f && Equals(f);
}

/// <summary>Marks a PrismFeature case that only the developer profile enables.</summary>
[Serializable]
[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
public sealed class DeveloperFeatureAttribute : Attribute
{
}

/// <summary>Marks a PrismFeature case that finds flows, in the direction it is set to.</summary>
[Serializable]
[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
public sealed class FindFlowsFeatureAttribute : DirectionalFlowFeatureAttribute
{
}

/// <summary>Thrown by Assert when the active profile does not enable a feature.</summary>
[Serializable]
public sealed class PrismFeatureDisabledException : Exception
{
    /// <summary>
    /// The message goes to Exception; the feature and profile are stored as given, without checks.
    /// </summary>
    public PrismFeatureDisabledException(string message, PrismFeature feature, PrismApplicationProfile profile) : base(message)
    {
        Feature = feature;
        Profile = profile;
    }

    public PrismFeature Feature { get; }

    public PrismApplicationProfile Profile { get; }
}

/*
 * Describes where a workspace reload has reached as a phase name and an optional percent.
 * Instances order by phase name, compared ordinally, and then by percent.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Tools;

public sealed record ReloadProgress(string Phase, FSharpOption<double> Percent)
    : IComparable<ReloadProgress>, IComparable
{
    internal readonly string phaseName = Phase;
    internal readonly FSharpOption<double> percentValue = Percent;

    public string Phase => phaseName;

    public FSharpOption<double> Percent => percentValue;

    /// <summary>
    /// A null other counts as smaller. Example: ("Index", 90) sorts before ("Load", 10) because
    /// phase decides first, and ("Load", 10) sorts before ("Load", 20).
    /// </summary>
    public int CompareTo(ReloadProgress? other)
    {
        if (other is null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(phaseName, other.phaseName);
        if (result != 0)
        {
            return result;
        }

        // F# generic comparison on the options places an absent percent before any present one.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
            LanguagePrimitives.GenericComparer, percentValue, other.percentValue);
    }

    public int CompareTo(object? obj) => CompareTo((ReloadProgress?)obj);
}

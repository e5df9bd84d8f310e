namespace IxdaRio.Views.Pages;

using CommunityToolkit.Mvvm.ComponentModel;
using Vallavan.Syntax;

/// <summary>A choice of the object-type filter of the largest objects; a null type stands for all types.</summary>
public sealed record LargestObjectsTypeOption(string Label, ObjectType? Type);

/// <summary>
/// A design area that the largest objects can be limited to, with its object count. Every area is
/// included at first; a change of <see cref="IsIncluded"/> calls back the owner.
/// </summary>
public sealed class LargestObjectsDesignAreaOption(string label, DesignArea? area, int count, Action changed) : ObservableObject
{
    private bool isIncluded = true;

    public string Label { get; } = label;

    public DesignArea? Area { get; } = area;

    public int Count { get; } = count;

    public bool IsIncluded
    {
        get => isIncluded;
        set
        {
            if (SetProperty(ref isIncluded, value))
            {
                changed();
            }
        }
    }
}

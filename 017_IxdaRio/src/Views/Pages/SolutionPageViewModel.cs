using System;
using System.Globalization;
using System.Windows.Input;
using IxdaRio.Mvvm.Messaging;
using IxdaRio.Mvvm.Messaging.Messages;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.ViewModel;
using Vallavan.Syntax;
using static Vallavan.Syntax.VersionList;

namespace IxdaRio.Views.Pages;

/// <summary>
/// A row of the <see cref="SolutionPageViewModel">Solution</see> page's <em>Recently
/// modified</em> block — an object with its modification time and whether its CAL flag is set.
/// </summary>
/// <param name="type">
/// The object's kind.
/// </param>
/// <param name="id">The identifier — <c>0</c> where there is no ID.</param>
/// <param name="name">The object's name.</param>
/// <param name="when">
/// The recorded modification time.
/// </param>
/// <param name="isCalModified">
/// Whether the record's CAL flag is set.
/// </param>
/// <param name="source">What selecting the row opens.</param>
public sealed class RecentlyModifiedRow(
    string type,
    int id,
    string name,
    DateTime when,
    bool isCalModified,
    ObjectReferenceViewModel source) : IUnchanging
{
    /// <summary>
    /// Null text inputs become empty, so the row's text columns never bind to null.
    /// </summary>
    public string Type { get; } = type ?? "";

    /// <summary>The ID as text — empty where there is no ID.</summary>
    public string IdText => Id == 0 ? "" : Id.ToString(CultureInfo.InvariantCulture);

    public int Id { get; } = id;
    public string Name { get; } = name ?? "";

    /// <summary>The recorded time, absolute, so that the hovering shows the exact one behind the
    /// relative time.</summary>
    public string WhenAbsolute => When.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

    /// <summary>The recorded time, relative to now.</summary>
    public string WhenRelative => SolutionDateFormat.Relative(When);

    /// <summary>
    /// The relative and absolute texts both derive from this one value, so the tooltip always
    /// matches the relative time shown.
    /// </summary>
    public DateTime When { get; } = when;
    public bool IsCalModified { get; } = isCalModified;

    /// <summary>Opens the row's object by sending the workspace an
    /// <see cref="OpenObjectFromSolutionMessage"/>.</summary>
    public ICommand OpenCommand { get; } = new RelayCommand(_ =>
        PrismMessenger.Workspace(source.Context.WorkspaceId).Send(new OpenObjectFromSolutionMessage(source)));
}

/// <summary>
/// A row of the <em>Largest objects</em> block — an object with its source length and its share
/// of the solution's source.
/// </summary>
public sealed partial class LargestObjectsRow : IUnchanging
{
    /// <param name="type">The object's kind.</param>
    /// <param name="id">The identifier — <c>0</c> where there is no ID.</param>
    /// <param name="name">The object's name.</param>
    /// <param name="sourceLength">The source's length in <em>bytes</em>.</param>
    /// <param name="source">What selecting the row opens.</param>
    public LargestObjectsRow(string type, int id, string name, int sourceLength, ObjectReferenceViewModel source)
        : this(type, id, name, sourceLength, 0d, source)
    {
    }

    /// <param name="fraction">
    /// The share of the solution's source bytes — in <c>[0, 1]</c>, for the bar; set once
    /// all the rows are known.
    /// </param>
    private LargestObjectsRow(
        string type, int id, string name, int sourceLength, double fraction, ObjectReferenceViewModel source)
    {
        // Null text inputs become empty, so the tooltip and columns never show null.
        Type = type ?? "";
        Id = id;
        Name = name ?? "";
        SourceLength = sourceLength;
        // The public constructor starts at zero; the real share is only known once all rows exist,
        // and is set through WithFraction.
        Fraction = fraction;
        _source = source;
        // The message goes to the workspace of the row's own object, so opening reaches the
        // workspace the object belongs to.
        OpenCommand = new RelayCommand(_ =>
            PrismMessenger.Workspace(source.Context.WorkspaceId)
                .Send(new OpenObjectFromSolutionMessage(source)));
    }

    /// <summary>
    /// This row with its share filled in.
    /// </summary>
    public LargestObjectsRow WithFraction(double fraction) =>
        new(Type, Id, Name, SourceLength, fraction, _source);

    /// <summary>The row's object type.</summary>
    public ObjectType ObjectType => _source.ObjectReference.ObjectType;

    /// <summary>The row's rank among the object types — for sorting by the column.</summary>
    public int TypeSortOrder => _source.ObjectReference.TypeSortOrder;

    /// <summary>The row's design area; <c>null</c> where there is none.</summary>
    public DesignArea? DesignArea => _source.DesignArea?.Value;

    /// <summary>The row's classification.</summary>
    public string Classification => _source.Classification;

    /// <summary>The ID as text — empty where there is no ID.</summary>
    public string IdText => Id == 0 ? "" : Id.ToString(CultureInfo.InvariantCulture);

    /// <summary>The space the source takes, in kilobytes of 1024 bytes, rounded up.</summary>
    public string SizeText =>
        $"{Math.Ceiling(SourceLength / 1024d):N0} KB";

    /// <summary>The row's tooltip — its object, with the space it takes.</summary>
    public string TooltipText => Id == 0
        ? $"{Type} {Name} — {SizeText}".Trim()
        : $"{Type} {Id.ToString(CultureInfo.InvariantCulture)} {Name} — {SizeText}".Trim();
}

using Vallavan.Syntax;
using IxdaRio.Mvvm.ViewModels.Object;
using IxdaRio.Mvvm.ViewModels.Windows;

namespace IxdaRio.Mvvm.ViewModels;

// Where a search result's text came from, so right-clicking it can say whose
// object graph to search next: the document's own tree (the root), or an aux
// packfile's.
public enum SearchPaletteOwner { Document, Aux }

/// <summary>
/// Gesture is optional and defaults to null, giving a hit with no key caps and an unbounded caption
/// width.
/// </summary>
public sealed record SearchPaletteHit(string Name, string Detail, object? Icon, int[]? Highlights, object Target,
  string? Gesture = null) : IUnchanging
{
  /// <summary>
  /// The extra fields have explicit backing fields and init accessors, so they are set only in
  /// object initializers or with-expressions.
  /// </summary>
  private string? _detailNumber;
  /// <summary>
  /// Hits default to the document's own tree unless a caller marks them as coming from an aux
  /// packfile.
  /// </summary>
  private SearchPaletteOwner _owner = SearchPaletteOwner.Document;
  private double _nameWidth;
  private string? _kind;
  private string? _objectName;
  private PrismPath? _objectPath;
  private IReadOnlyList<ObjectPillViewModel>? _pills;

  // Whether right-click offers the object actions: the target is an
  // ObjectReference, a PrismPath, or a recent whose object is loaded.
  public bool HasActions => Target is ObjectReference or PrismPath or SearchPaletteRecent { Object: not null };

  // Whether right-click offers Copy search root and Copy source: an
  // ObjectReference or a PrismPath, not a recent.
  public bool HasSource => Target is ObjectReference or PrismPath;

  // The hit's keystroke as its parts, for the caption's key caps: a gesture's
  // "+"-joined string split apart, or none when there isn't one.
  public IReadOnlyList<string> Keys => !string.IsNullOrEmpty(Gesture) ? Gesture.Split('+') : [];

  // The caption's maximum width: a keystroke-bearing hit caps it at 640
  // device-independent pixels, any other hit leaves it unbounded.
  public double ContentMaxWidth => string.IsNullOrEmpty(Gesture) ? double.PositiveInfinity : 640;

  // The match's own column, shown ahead of the reference's Detail in the hit
  // line; null for hits without one.
  public string? DetailNumber { get => _detailNumber; init => _detailNumber = value; }

  // The packfile a result came from: drives the row's right-click.
  public SearchPaletteOwner Owner { get => _owner; init => _owner = value; }

  // The name column's width in device-independent pixels.
  public double NameWidth { get => _nameWidth; init => _nameWidth = value; }

  // An object result's content for the list's Object column: its kind and its
  // name.
  public string? Kind { get => _kind; init => _kind = value; }
  /// <summary>
  /// Null for hits that are not object results.
  /// </summary>
  public string? ObjectName { get => _objectName; init => _objectName = value; }

  // An object result's path and its parts as clickable pills; null when the hit
  // has none.
  public PrismPath? ObjectPath { get => _objectPath; init => _objectPath = value; }
  /// <summary>
  /// Set alongside ObjectPath; null when the hit has no path.
  /// </summary>
  public IReadOnlyList<ObjectPillViewModel>? Pills { get => _pills; init => _pills = value; }
}

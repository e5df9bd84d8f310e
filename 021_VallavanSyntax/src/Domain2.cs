/*
 * Models page extension changes as F#-style discriminated unions written in C#. Three single-case
 * structs each wrap one change value: a control, action or view change. ViewChange is a three-case
 * union of an empty change, a pair of changes joined in sequence, and a concrete view change tied
 * to positions. The CompilationMapping attributes give each type, case and field the tag and index
 * that FSharp.Core reflection reads, which lets the %+A printing in each ToString show cases and
 * contents. Cases are built through the static New methods or the shared empty instance, and
 * callers branch on Tag or the Is properties.
 */
namespace Vallavan.Syntax;

using System;
using System.Collections.Immutable;
using FSharp = Microsoft.FSharp.Core;

[Serializable]
[FSharp.CompilationMapping(FSharp.SourceConstructFlags.SumType)]
public readonly struct PageExtensionLayout {
  internal readonly ControlChange item;

  private PageExtensionLayout(ControlChange item) { this.item = item; }

  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.UnionCase, 0)]
  public static PageExtensionLayout NewPageExtensionLayout(
      ControlChange item) => new PageExtensionLayout(item);

  /// <summary>
  /// The mapping (case 0, field 0) marks Item as the only field of the only case, so F# reflection
  /// prints it as the payload.
  /// </summary>
  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.Field, 0, 0)]
  public ControlChange Item => item;

  /// <summary>
  /// A single-case union has tag 0, matching the UnionCase index on its constructor method.
  /// </summary>
  public int Tag => 0;

  public override string ToString() =>
      FSharp.ExtraTopLevelOperators
          .PrintFormatToString<FSharp.FSharpFunc<PageExtensionLayout, string>>(
              new FSharp.PrintfFormat<
                  FSharp.FSharpFunc<PageExtensionLayout, string>, FSharp.Unit,
                  string, string, PageExtensionLayout>("%+A"))
          .Invoke(this);
}

[Serializable]
[FSharp.CompilationMapping(FSharp.SourceConstructFlags.SumType)]
public readonly struct PageExtensionActions {
  internal readonly ActionChange item;

  private PageExtensionActions(ActionChange item) { this.item = item; }

  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.UnionCase, 0)]
  public static PageExtensionActions NewPageExtensionActions(
      ActionChange item) => new PageExtensionActions(item);

  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.Field, 0, 0)]
  public ActionChange Item => item;

  public int Tag => 0;

  public override string ToString() =>
      FSharp.ExtraTopLevelOperators
          .PrintFormatToString<FSharp.FSharpFunc<PageExtensionActions, string>>(
              new FSharp.PrintfFormat<
                  FSharp.FSharpFunc<PageExtensionActions, string>, FSharp.Unit,
                  string, string, PageExtensionActions>("%+A"))
          .Invoke(this);
}

[Serializable]
[FSharp.CompilationMapping(FSharp.SourceConstructFlags.SumType)]
public readonly struct PageExtensionViews {
  internal readonly ViewChange item;

  private PageExtensionViews(ViewChange item) { this.item = item; }

  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.UnionCase, 0)]
  public static PageExtensionViews NewPageExtensionViews(ViewChange item) =>
      new PageExtensionViews(item);

  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.Field, 0, 0)]
  public ViewChange Item => item;

  public int Tag => 0;

  public override string ToString() =>
      FSharp.ExtraTopLevelOperators
          .PrintFormatToString<FSharp.FSharpFunc<PageExtensionViews, string>>(
              new FSharp.PrintfFormat<
                  FSharp.FSharpFunc<PageExtensionViews, string>, FSharp.Unit,
                  string, string, PageExtensionViews>("%+A"))
          .Invoke(this);
}

[Serializable]
[FSharp.CompilationMapping(FSharp.SourceConstructFlags.SumType)]
public abstract class ViewChange {
  /// <summary>
  /// One shared instance for the empty case, so ViewChangeEmpty returns the same object each time
  /// without allocating.
  /// </summary>
  internal static readonly ViewChange UniqueViewChangeEmpty =
      new _ViewChangeEmpty();

  internal ViewChange() {}

  public static ViewChange ViewChangeEmpty { [FSharp.CompilationMapping(FSharp.SourceConstructFlags.UnionCase, 0)] get => UniqueViewChangeEmpty; }

  /// <summary>
  /// A type test rather than a reference comparison, so any _ViewChangeEmpty instance counts, not
  /// just the shared one.
  /// </summary>
  public bool IsViewChangeEmpty => this is _ViewChangeEmpty;

  /// <summary>
  /// Joins two changes in order; nesting pairs builds a tree, for example A followed by the
  /// sequence of B and C.
  /// </summary>
  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.UnionCase, 1)]
  public static ViewChange NewViewChangeSequence(
      (ViewChange, ViewChange) item) => new ViewChangeSequence(item);

  public bool IsViewChangeSequence => this is ViewChangeSequence;

  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.UnionCase, 2)]
  public static ViewChange NewViewChange(
      (ConcreteViewChange, ImmutableArray<Position>) item) =>
      new ViewChangeAtPositions(item);

  public bool IsViewChange => this is ViewChangeAtPositions;

  /// <summary>
  /// Maps the subclass to the case index used in the UnionCase attributes: ViewChangeAtPositions
  /// gives 2, ViewChangeSequence gives 1, and anything else, such as the empty case, gives 0.
  /// </summary>
  public int Tag => this switch { ViewChangeAtPositions => 2,
                                  ViewChangeSequence => 1,
                                  _ => 0 };

  public override string ToString() =>
      FSharp.ExtraTopLevelOperators
          .PrintFormatToString<FSharp.FSharpFunc<ViewChange, string>>(
              new FSharp.PrintfFormat<FSharp.FSharpFunc<ViewChange, string>,
                                      FSharp.Unit, string, string, ViewChange>(
                  "%+A"))
          .Invoke(this);

  /// <summary>
  /// True only for the empty case itself; a sequence of two empty changes has tag 1 and reports
  /// false, since nothing here looks inside the pair.
  /// </summary>
  public bool IsEmpty => this switch { _ViewChangeEmpty => true,
                                       _ => false };

  [Serializable]
  internal class _ViewChangeEmpty : ViewChange {
    internal _ViewChangeEmpty() {}
  }

  [Serializable]
  public class ViewChangeSequence : ViewChange {
    internal readonly (ViewChange, ViewChange) item;

    internal ViewChangeSequence((ViewChange, ViewChange) item) {
      this.item = item;
    }

    [FSharp.CompilationMapping(FSharp.SourceConstructFlags.Field, 1, 0)]
    public (ViewChange, ViewChange) Item => item;
  }

  // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
  // reads the fields of case ViewChange from the union type.
  [FSharp.CompilationMapping(FSharp.SourceConstructFlags.Field, 2, 0)]
  internal (ConcreteViewChange, ImmutableArray<Position>) ViewChangeItem => ((ViewChangeAtPositions)this).Item;

  [Serializable]
  public class ViewChangeAtPositions : ViewChange {
    /// <summary>
    /// The concrete change and the positions it applies to, held together as one tuple field.
    /// </summary>
    internal readonly (ConcreteViewChange, ImmutableArray<Position>) item;

    internal ViewChangeAtPositions(
        (ConcreteViewChange, ImmutableArray<Position>) item) {
      this.item = item;
    }

    /// <summary>
    /// This mapping (case 2, field 0) matches the one on ViewChangeItem in the base class, so the
    /// field is found whether reflection looks on this subclass or on ViewChange.
    /// </summary>
    [FSharp.CompilationMapping(FSharp.SourceConstructFlags.Field, 2, 0)]
    public (ConcreteViewChange, ImmutableArray<Position>) Item => item;
  }
}

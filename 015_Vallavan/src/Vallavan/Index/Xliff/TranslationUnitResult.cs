/*
 * Represents the outcome of looking up a translation unit as one of three cases: not found,
 * invalid, or a match that carries a ContextualizedXliffTranslationUnit. The two empty cases are
 * shared single instances returned by the NotFound and Invalid properties. NewMatch builds a fresh
 * Match for each item. Outside code can only get values through these three members, because every
 * constructor is internal. Callers tell the cases apart with the Is* properties or the numeric
 * Tag, and equality and hashing compare the case first and then, for Match only, the wrapped item.
 */
namespace Vallavan.Index.Xliff {

/// <summary>
/// The CompilationMapping SumType attribute lets F# code treat this class as a union and
/// pattern-match on its cases.
/// </summary>
[global::System.Serializable]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class TranslationUnitResult : global::System.IEquatable<TranslationUnitResult>, global::System.Collections.IStructuralEquatable {

  [global::System.Diagnostics.DebuggerNonUserCode]
  internal TranslationUnitResult() {
  }

  /// <summary>
  /// Always returns the same _unique_NotFound instance, so any two NotFound values are also
  /// reference-equal.
  /// </summary>
  static public TranslationUnitResult NotFound {
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    get {
      return TranslationUnitResult._unique_NotFound;
    }
  }

  /// <summary>
  /// This is a type test, not a reference comparison, so it holds for any _NotFound instance and
  /// not just the shared one.
  /// </summary>
  public bool IsNotFound {
    get {
      return this is TranslationUnitResult._NotFound;
    }
  }

  static public TranslationUnitResult Invalid {
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    get {
      return TranslationUnitResult._unique_Invalid;
    }
  }

  public bool IsInvalid {
    get {
      return this is TranslationUnitResult._Invalid;
    }
  }

  /// <summary>
  /// Each call allocates a new Match; the UnionCase index 2 here matches the number Tag reports for
  /// it.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
  static public TranslationUnitResult NewMatch(ContextualizedXliffTranslationUnit item) {
    return new TranslationUnitResult.Match(item);
  }

  public bool IsMatch {
    get {
      return this is TranslationUnitResult.Match;
    }
  }

  [global::System.Serializable]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Index.Xliff.TranslationUnitResult.NotFoundDebugView))]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _NotFound : TranslationUnitResult {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal _NotFound() : base() {
    }
  }

  [global::System.Serializable]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Index.Xliff.TranslationUnitResult.InvalidDebugView))]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _Invalid : TranslationUnitResult {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal _Invalid() : base() {
    }
  }

  [global::System.Serializable]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Index.Xliff.TranslationUnitResult.MatchDebugView))]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Match : TranslationUnitResult {
    /// <summary>
    /// Internal and hidden from the debugger; public reads go through Item.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly ContextualizedXliffTranslationUnit item;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal Match(ContextualizedXliffTranslationUnit item) : base() {
      this.item = item;
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    public ContextualizedXliffTranslationUnit Item {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Created once when the type is initialised and returned by the NotFound property;
  /// _unique_Invalid plays the same role for Invalid.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Vallavan.Index.Xliff.TranslationUnitResult._NotFound _unique_NotFound = new global::Vallavan.Index.Xliff.TranslationUnitResult._NotFound();
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Vallavan.Index.Xliff.TranslationUnitResult._Invalid _unique_Invalid = new global::Vallavan.Index.Xliff.TranslationUnitResult._Invalid();

  /// <summary>
  /// Derives the case number by type tests: Match gives 2 and _Invalid gives 1, while anything else
  /// falls through to 0, which is NotFound's number.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int Tag {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get {
      if (this is TranslationUnitResult.Match) {
        return 2;
      }
      else if (this is TranslationUnitResult._Invalid) {
        return 1;
      }
      else {
        return 0;
      }
    }
  }

  /// <summary>
  /// Feeds the DebuggerDisplay attributes by formatting the value through F#'s structured %A
  /// printing, which includes the case name.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay() {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<TranslationUnitResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<TranslationUnitResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// Uses the same F# structured printing as the debugger display, so a Match shows its item's
  /// contents alongside the case name.
  /// </summary>
  public override string ToString() {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<TranslationUnitResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<TranslationUnitResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, TranslationUnitResult>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Sealed so that every case hashes through the comparer overload, with F#'s generic equality
  /// comparer as the default.
  /// </summary>
  public sealed override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Match mixes the item's hash with its case number. With num 2, (2 &lt;&lt; 6) + (2 &gt;&gt; 2)
  /// is 128, so an item hash of 0 gives -1640531527 + 128 = -1640531399.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      int num = 0;
      if (this is Match && !(this is _Invalid) && !(this is _NotFound)) {
        TranslationUnitResult.Match match = (Match)this;
        num = 2;
        return -1640531527 + (match.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      }
      // Only the empty cases reach here, and each returns its case number as the hash: 1 for
      // Invalid and 0 for NotFound.
      if (this is Match) {
        return 2;
      }
      else if (this is _Invalid) {
        return 1;
      }
      else {
        return 0;
      }
    }
    return 0;
  }

  /// <summary>
  /// Any argument that is not a TranslationUnitResult, null included, is unequal; otherwise the
  /// typed Equals decides.
  /// </summary>
  public sealed override bool Equals(object obj) {
    TranslationUnitResult tr = obj as TranslationUnitResult;
    if (tr != null) {
      return this.Equals(tr);
    }
    return false;
  }

  /// <summary>
  /// Values are first compared by case number, and the item is compared only when both are Match.
  /// The given comparer is passed down so structural comparison reaches into the item. Two NotFound
  /// or two Invalid values are always equal, and a null obj is unequal.
  /// </summary>
  public bool Equals(TranslationUnitResult obj, global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      if (obj != null) {
        int num = ((this is Match) ? 2 : ((this is _Invalid) ? 1 : 0));
        int num2 = ((obj is Match) ? 2 : ((obj is _Invalid) ? 1 : 0));
        if (num == num2) {
          // Equal case numbers mean obj is also a Match at this point, so the cast of obj below
          // cannot fail.
          if (this is Match && !(this is _Invalid) && !(this is _NotFound)) {
            TranslationUnitResult.Match match = (Match)this;
            TranslationUnitResult.Match match2 = (Match)obj;
            return match.item.Equals(match2.item, comp);
          }
          return true;
        }
        return false;
      }
      return false;
    }
    return obj == null;
  }
  /// <summary>
  /// Arguments that are not union values, including null, compare unequal before the comparer is
  /// ever used.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    var tr = obj as TranslationUnitResult;

    if (tr != null) {
      return this.Equals(tr, comp);
    }
    return false;
  }

  /// <summary>
  /// Applies the same case-then-item logic as the comparer overload, but compares the items with
  /// their own Equals.
  /// </summary>
  public bool Equals(TranslationUnitResult obj) {
    if (this != null) {
      if (obj != null) {
        int num = ((this is Match) ? 2 : ((this is _Invalid) ? 1 : 0));
        int num2 = ((obj is Match) ? 2 : ((obj is _Invalid) ? 1 : 0));
        if (num == num2) {
          if (this is Match && !(this is _Invalid) && !(this is _NotFound)) {
            TranslationUnitResult.Match match = (Match)this;
            TranslationUnitResult.Match match2 = (Match)obj;
            return match.item.Equals(match2.item);
          }
          return true;
        }
        return false;
      }
      return false;
    }
    return obj == null;
  }

  /// <summary>
  /// Debugger proxy for the NotFound case; its only field is hidden, so the debugger shows no
  /// members for it.
  /// </summary>
  internal class NotFoundDebugView {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal TranslationUnitResult._NotFound _obj;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public NotFoundDebugView(TranslationUnitResult._NotFound obj) {
      this._obj = obj;
    }
  }

  /// <summary>
  /// Debugger proxy for the Invalid case, built like the NotFound one with nothing visible.
  /// </summary>
  internal class InvalidDebugView {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal TranslationUnitResult._Invalid _obj;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public InvalidDebugView(TranslationUnitResult._Invalid obj) {
      this._obj = obj;
    }
  }

  /// <summary>
  /// Debugger proxy for Match that shows only the wrapped item, while the hidden _obj holds the
  /// reference it reads from.
  /// </summary>
  internal class MatchDebugView {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal TranslationUnitResult.Match _obj;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public MatchDebugView(TranslationUnitResult.Match obj) {
      this._obj = obj;
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    public ContextualizedXliffTranslationUnit Item {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._obj.item;
      }
    }
  }
}

}

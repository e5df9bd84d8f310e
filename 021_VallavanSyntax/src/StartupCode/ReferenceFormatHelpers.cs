/*
 * Supplies ordering, hashing and equality for the five ReferenceFormat cases (Name, IdFormat,
 * NameOrId, NameAndId, IdAndName), along with helpers that write text into a UTF-8 string builder
 * held in an FSharpRef. Each case is found by a chain of `as` tests in a fixed order, so IdAndName
 * is whatever falls through the first four checks. The writers copy the builder struct out of the
 * ref, append to the copy and store it back. Successive calls that share one ref therefore build
 * up a single buffer.
 */
namespace Vallavan.Syntax.StartupCode;

using System;
using Microsoft.FSharp.Core;

internal static class ReferenceFormatHelpers
{
    internal static int CompareReferenceFormats(Vallavan.Syntax.ReferenceFormat @this, Vallavan.Syntax.ReferenceFormat obj, Unit unitVar) => !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .Name), null)
      ? CompareTo0(((Vallavan.Syntax.ReferenceFormat.Name)@this).item,
          ((Vallavan.Syntax.ReferenceFormat.Name)obj).item) : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .IdFormat),
          null) ? CompareTo0(((Vallavan.Syntax.ReferenceFormat.IdFormat)@this).item, ((Vallavan.Syntax.ReferenceFormat.IdFormat)obj).item)
      : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .NameOrId), null) ? (CompareNameQuoting(((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._nameQuoting,
      ((Vallavan.Syntax.ReferenceFormat.NameOrId)obj)._nameQuoting) is var y0 && !(y0 == 0) ? y0 :
      CompareTo0(((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._idQuoting, ((Vallavan.Syntax.ReferenceFormat.NameOrId)obj)._idQuoting))
      : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .NameAndId), null) ? (CompareNameQuoting(((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)._nameQuoting,
      ((Vallavan.Syntax.ReferenceFormat.NameAndId)obj)._nameQuoting) is var y1 && !(y1 == 0) ? y1 :
      CompareTo0(((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)._idQuoting, ((Vallavan.Syntax.ReferenceFormat.NameAndId)obj)._idQuoting))
      : (CompareNameQuoting(((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._nameQuoting, ((Vallavan.Syntax.ReferenceFormat.IdAndName)obj)._nameQuoting)
      is var y2 && !(y2 == 0) ? y2 : CompareTo0(((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._idQuoting,
      ((Vallavan.Syntax.ReferenceFormat.IdAndName)obj)._idQuoting));
    /// <summary>
    /// Returns 1, 0 or -1 by comparing the enum's underlying integers. For a=2, b=1 the first test
    /// gives 1. For a=1, b=2 it evaluates 0 - 1 = -1. Equal values give 0 - 0 = 0.
    /// </summary>
    static int CompareTo0(Vallavan.Basis.Quoting a, Vallavan.Basis.Quoting b) => (int)a > (int)b ? 1 : 0 - ((int)a <
      (int)b ? 1 : 0);
    /// <summary>
    /// Computes the same three-way result as CompareTo0. It is kept as a separate helper and used
    /// only for the _nameQuoting fields.
    /// </summary>
    static int CompareNameQuoting(Vallavan.Basis.Quoting a, Vallavan.Basis.Quoting b) => (int)a > (int)b ? 1 : 0 - ((int)a < (int)b ? 1 : 0);
    internal static int CompareReferenceFormatValues(Vallavan.Syntax.ReferenceFormat @this, Vallavan.Syntax.ReferenceFormat objTemp, Unit unitVar) =>
      !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .Name), null) ? CompareTo0(
      ((Vallavan.Syntax.ReferenceFormat.Name)@this).item, ((Vallavan.Syntax.ReferenceFormat.Name)objTemp).item) : !ReferenceEquals(
      (@this as Vallavan.Syntax.ReferenceFormat .IdFormat), null) ? CompareTo0(((Vallavan.Syntax.ReferenceFormat.IdFormat)@this).item,
      ((Vallavan.Syntax.ReferenceFormat.IdFormat)objTemp).item) : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .NameOrId),
      null) ? (CompareNameQuoting(((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._nameQuoting, ((Vallavan.Syntax.ReferenceFormat.NameOrId)objTemp).
      _nameQuoting) is var y0 && !(y0 == 0) ? y0 : CompareTo0(((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._idQuoting,
      ((Vallavan.Syntax.ReferenceFormat.NameOrId)objTemp)._idQuoting)) : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat
      .NameAndId), null) ? (CompareNameQuoting(((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)._nameQuoting, ((Vallavan.Syntax.ReferenceFormat.
      NameAndId)objTemp)._nameQuoting) is var y1 && !(y1 == 0) ? y1 : CompareTo0(((Vallavan.Syntax.ReferenceFormat.NameAndId)@this).
      _idQuoting, ((Vallavan.Syntax.ReferenceFormat.NameAndId)objTemp)._idQuoting)) : (CompareNameQuoting(((Vallavan.Syntax.ReferenceFormat.
      IdAndName)@this)._nameQuoting, ((Vallavan.Syntax.ReferenceFormat.IdAndName)objTemp)._nameQuoting) is var y2 && !(y2 == 0) ?
      y2 : CompareTo0(((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._idQuoting, ((Vallavan.Syntax.ReferenceFormat.IdAndName)objTemp)._idQuoting));
    /// <summary>
    /// Seeds the hash with the case position (0 for Name through 4 for IdAndName). Two cases whose
    /// fields hold equal values therefore still hash differently.
    /// </summary>
    internal static int GetReferenceFormatHashCode(Vallavan.Syntax.ReferenceFormat @this, Unit unitVar)
    {
      // For the two-field cases, _idQuoting is folded in before _nameQuoting, which is the reverse
      // of the order the comparers use. Swapping the fold order would change every stored hash.
      return !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .Name), null) ? CombineHash(0,
          (int)((Vallavan.Syntax.ReferenceFormat.Name)@this).item) : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .IdFormat),
          null) ? CombineHash(1, (int)((Vallavan.Syntax.ReferenceFormat.IdFormat)@this).item) : !ReferenceEquals((@this as
          Vallavan.Syntax.ReferenceFormat .NameOrId), null) ? CombineHash(CombineHash(2, (int)((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)
          ._idQuoting), (int)((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._nameQuoting) : !ReferenceEquals((@this as
          Vallavan.Syntax.ReferenceFormat .NameAndId), null) ? CombineHash(CombineHash(3, (int)((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)
          ._idQuoting), (int)((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)._nameQuoting) : CombineHash(CombineHash(4,
          (int)((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._idQuoting), (int)((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._nameQuoting);
      // Mixes h with shifted copies of the running hash plus a fixed constant, and overflow wraps
      // in C#'s default unchecked context. For a Name whose item is 0, CombineHash(0, 0) is just
      // the constant.
      static int CombineHash(int hashes, int h) => -1640531527 + (h + (hashes << 6) + (hashes >> 2));
    }
    internal static bool ReferenceFormatsEqual(Vallavan.Syntax.ReferenceFormat @this, Vallavan.Syntax.ReferenceFormat obj, Unit unitVar) =>
      !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .Name), null) ? ((Vallavan.Syntax.ReferenceFormat.Name)@this).item ==
      ((Vallavan.Syntax.ReferenceFormat.Name)obj).item : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .IdFormat), null)
      ? ((Vallavan.Syntax.ReferenceFormat.IdFormat)@this).item == ((Vallavan.Syntax.ReferenceFormat.IdFormat)obj).item : !ReferenceEquals(
      (@this as Vallavan.Syntax.ReferenceFormat .NameOrId), null) ? (((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._nameQuoting ==
      ((Vallavan.Syntax.ReferenceFormat.NameOrId)obj)._nameQuoting && ((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._idQuoting ==
      ((Vallavan.Syntax.ReferenceFormat.NameOrId)obj)._idQuoting) : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .NameAndId),
      null) ? (((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)._nameQuoting == ((Vallavan.Syntax.ReferenceFormat.NameAndId)obj).
      _nameQuoting && ((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)._idQuoting == ((Vallavan.Syntax.ReferenceFormat.NameAndId)obj).
      _idQuoting) : ((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._nameQuoting == ((Vallavan.Syntax.ReferenceFormat.IdAndName)obj).
      _nameQuoting && ((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._idQuoting == ((Vallavan.Syntax.ReferenceFormat.IdAndName)obj).
      _idQuoting;
    /// <summary>
    /// Writes str into the builder under the given Quoting rule. The result is stored back into the
    /// ref only at the end.
    /// </summary>
    internal static void AppendQuotedText(FSharpRef<Cysharp.Text.Utf8ValueStringBuilder> zb, string str, Vallavan.Basis.Quoting quoting)
    {
      // Utf8ValueStringBuilder is a struct, so appends go to this local copy. They are lost unless
      // the copy is written back into zb.
      Cysharp.Text.Utf8ValueStringBuilder contents = zb.contents;
      switch (quoting)
      {
        case Vallavan.Basis.Quoting.None:
          contents.Append(str);
          break;
        case Vallavan.Basis.Quoting.Always:
          // Text of two or more characters that already starts and ends with a double quote is
          // written unchanged, so it is never double-wrapped.
          if (str.Length >= 2 && str[0] == '"' && str[str.Length - 1] == '"')
          {
            contents.Append(str);
            break;
          }
          contents.Append('"');
          contents.Append(str);
          contents.Append('"');
          break;
        case Vallavan.Basis.Quoting.IfNeeded:
          // Quotes are added only when the text is longer than one character and contains a space.
          // Text without a space passes through unchanged.
          if (str.Length > 1 && str.Contains(' '))
          {
            bool flag = str[0] == '"';
            bool b = str[str.Length - 1] == '"';
            // Adds only the quote or quotes that are missing. For example, `My Table` becomes `"My
            // Table"`, `"My Table` becomes `"My Table"`, and `My Table"` becomes `"My Table"`.
            if (!flag || !b)
            {
              if (!flag && !b)
              {
                contents.Append('"');
                contents.Append(str);
                contents.Append('"');
              }
              else if (!flag)
              {
                contents.Append('"');
                contents.Append(str);
              }
              else
              {
                contents.Append(str);
                contents.Append('"');
              }
            }
            else
              contents.Append(str);
          }
          else
            contents.Append(str);
          break;
        // Any Quoting value other than the three handled cases raises MatchFailureException.
        default:
          throw new MatchFailureException(
            "C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\Syntax\\Formatting.fs",
            161, 22);
      }
      zb.contents = contents;
    }
    /// <summary>
    /// Writes nothing when the object has no Name. Otherwise it writes the quoted name followed by
    /// one space, so the next part is already separated from it.
    /// </summary>
    internal static void AppendFormattableName(Vallavan.Syntax.IFormattableObjectReference formattable, FSharpRef<Cysharp.Text.Utf8ValueStringBuilder> zb, Vallavan.Basis.Quoting quoting)
    {
      FSharpValueOption<string> name = formattable.Name;
      if (!name.IsSome)
        return;
      string str = name.Value;
      AppendQuotedText(zb, str, quoting);
      Cysharp.Text.Utf8ValueStringBuilder contents = zb.contents;
      // Reads zb.contents again because AppendQuotedText has just replaced it. An older copy would
      // overwrite the name.
      contents.Append(' ');
      zb.contents = contents;
    }
    /// <summary>
    /// Call this before each item: the first call only clears the flag, and every later call writes
    /// " › " ahead of the item. The shared `first` ref must start as true for a fresh sequence.
    /// </summary>
    internal static void AppendSeparator(FSharpRef<Cysharp.Text.Utf8ValueStringBuilder> zb, FSharpRef<bool> first, Unit unitVar0)
    {
      if(!first.contents)
      {
        Cysharp.Text.Utf8ValueStringBuilder contents = zb.contents;
        contents.Append(' ');
        contents.Append('›');
        contents.Append(' ');
        zb.contents = contents;
      }
      first.contents = false;
    }
    /// <summary>
    /// Unlike ReferenceFormatsEqual, this returns false for differing cases before any cast. That
    /// makes it usable when obj may hold a different case.
    /// </summary>
    internal static bool ReferenceFormatsStructurallyEqual(Vallavan.Syntax.ReferenceFormat @this, Vallavan.Syntax.ReferenceFormat obj, Unit unitVar)
    {
      int tag = @this.Tag;
      int tag1 = obj.Tag;
      if (tag != tag1)
        return false;
      return !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .Name), null) ? ((Vallavan.Syntax.ReferenceFormat.Name)@this).item ==
        ((Vallavan.Syntax.ReferenceFormat.Name)obj).item : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat .IdFormat),
        null) ? ((Vallavan.Syntax.ReferenceFormat.IdFormat)@this).item == ((Vallavan.Syntax.ReferenceFormat.IdFormat)obj).item : !ReferenceEquals(
        (@this as Vallavan.Syntax.ReferenceFormat .NameOrId), null) ? (((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._nameQuoting ==
        ((Vallavan.Syntax.ReferenceFormat.NameOrId)obj)._nameQuoting && ((Vallavan.Syntax.ReferenceFormat.NameOrId)@this)._idQuoting
        == ((Vallavan.Syntax.ReferenceFormat.NameOrId)obj)._idQuoting) : !ReferenceEquals((@this as Vallavan.Syntax.ReferenceFormat
        .NameAndId), null) ? (((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)._nameQuoting == ((Vallavan.Syntax.ReferenceFormat.
        NameAndId)obj)._nameQuoting && ((Vallavan.Syntax.ReferenceFormat.NameAndId)@this)._idQuoting == ((Vallavan.Syntax.
        ReferenceFormat.NameAndId)obj)._idQuoting) : ((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._nameQuoting == ((Vallavan.
        Syntax.ReferenceFormat.IdAndName)obj)._nameQuoting && ((Vallavan.Syntax.ReferenceFormat.IdAndName)@this)._idQuoting == ((Vallavan.
        Syntax.ReferenceFormat.IdAndName)obj)._idQuoting;
    }

    /// <summary>
    /// An F# two-argument function value that orders Guids with Guid.CompareTo. The shared Instance
    /// can be passed wherever such a curried comparer is expected.
    /// </summary>
    [Serializable]
    internal sealed class GuidComparer : OptimizedClosures.FSharpFunc<Guid, Guid, int>
    {
      internal static readonly GuidComparer Instance = new GuidComparer();

      [System.Diagnostics.DebuggerNonUserCode]
      internal GuidComparer()
      {
      }

      public override int Invoke(Guid a, Guid b) => a.CompareTo(b);
    }
}

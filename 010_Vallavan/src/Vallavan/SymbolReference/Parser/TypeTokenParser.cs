/*
 * Parses type text such as "Text[30]" into a TypeToken holding the name and an optional dimension.
 * It returns ValueNone when the name part is empty, as with "[5]".
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Vallavan.SymbolReference.Parser
{
  public static class TypeTokenParser
  {
    internal static FSharpValueOption<TypeToken> CreateToken(string t, FSharpValueOption<int> dimOpt) =>
      string.Equals(t, "")
        ? FSharpValueOption<TypeToken>.ValueNone
        : FSharpValueOption<TypeToken>.NewValueSome(new TypeToken(t, dimOpt));

    public static FSharpValueOption<TypeToken> TryParse(ReadOnlySpan<char> text)
    {
      var startOfDimensionIx = text.IndexOf("[", StringComparison.OrdinalIgnoreCase);

      if (startOfDimensionIx == -1)
        return CreateToken(text.ToString(), FSharpValueOption<int>.ValueNone);

      var tn = text.Slice(0, startOfDimensionIx);
      // The slice length removes the name and two bracket characters, so the parsed text runs from
      // after '[' to one before the end. "Text[30]" gives name "Text" and dimension 30, and a
      // non-numeric dimension makes int.Parse throw.
      var dimText = text.Slice(startOfDimensionIx + 1, text.Length - tn.Length - 2);
      var dim = int.Parse(dimText, NumberStyles.Integer, null);

      return CreateToken(tn.ToString(), FSharpValueOption<int>.NewValueSome(dim));
    }
  }
}

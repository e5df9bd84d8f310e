namespace IxdaRio {
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Text;
   using System.Text.RegularExpressions;
   using Microsoft.FSharp.Collections;
   using Microsoft.FSharp.Core;
   using FParsec;

   public partial class OutlineSearchExpression {
      public bool Equals(OutlineSearchExpression obj) {
         return this.Equals(obj, LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Values of different cases are never equal. Values of the same case compare their fields:
      /// Contains and IndexInterval through F# generic equality, and Or through its two branches in
      /// turn.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
         if (obj is not OutlineSearchExpression that) {
            return false;
         }
         // A matching tag means the same case, so the casts below cannot fail.
         if (this._tag != that._tag) {
            return false;
         }
         switch (this) {
            case Contains c:
               return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, c.item, ((Contains)that).item);
            case Index i:
               return i.item == ((Index)that).item;
            case IndexInterval ii:
               return ii._fromIndex.Equals(((IndexInterval)that)._fromIndex) && ii._toIndex.Equals(((IndexInterval)that)._toIndex);
            case Or o:
               return o.item1.Equals(((Or)that).item1, comp) && o.item2.Equals(((Or)that).item2, comp);
            // Any other case is equal as soon as the tags match.
            default:
               return true;
         }
      }

      /// <summary>
      /// The cast throws for an object of another type. A null argument sorts before every value.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
         OutlineSearchExpression that = (OutlineSearchExpression)obj;
         if (that == null) {
            return 1;
         }
         if (this._tag != that._tag) {
            // Cases are ordered by tag first; only the sign of the difference matters.
            return this._tag - that._tag;
         }
         return DomainHelper.CompareSameTag(this, that, comp);
      }

      /// <summary>
      /// Field comparison, matching and parsing behind the union's members.
      /// </summary>
      internal static class DomainHelper {
         /// <summary>
         /// Built on first use, so the parser module is only touched when parsing is actually
         /// needed.
         /// </summary>
         internal static readonly Lazy<FSharpFunc<CharStream<Unit>, Reply<OutlineSearchExpression>>> parser =
            new Lazy<FSharpFunc<CharStream<Unit>, Reply<OutlineSearchExpression>>>(() => OutlineSearchExpressionParser.Parser);

         /// <summary>
         /// Both values carry the same case; a null comparer means the generic one.
         /// </summary>
         internal static int CompareSameTag(OutlineSearchExpression x, OutlineSearchExpression y, IComparer comp) {
            comp ??= LanguagePrimitives.GenericComparer;
            switch (x) {
               case Contains c:
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, c.item, ((Contains)y).item);
               case Index i:
                  return i.item.CompareTo(((Index)y).item);
               // Compares the from bound first, then the to bound. Under F# structural comparison
               // an open (ValueNone) bound sorts before any number.
               case IndexInterval ii: {
                  int c1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ii._fromIndex, ((IndexInterval)y)._fromIndex);
                  return c1 != 0 ? c1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ii._toIndex, ((IndexInterval)y)._toIndex);
               }
               case Or o: {
                  int c1 = o.item1.CompareTo(((Or)y).item1, comp);
                  return c1 != 0 ? c1 : o.item2.CompareTo(((Or)y).item2, comp);
               }
               default:
                  return 0;
            }
         }

         /// <summary>
         /// Both ends are inclusive and a missing bound is open. For 2..7, the values 2 and 7 match
         /// and 8 does not. For ..9, every value up to 9 matches, negatives included.
         /// </summary>
         internal static bool InInterval(FSharpValueOption<int> fromIndex, FSharpValueOption<int> toIndex, int value) =>
            (fromIndex.IsNone || fromIndex.Value <= value) && (toIndex.IsNone || value <= toIndex.Value);

         /// <summary>
         /// Text patterns test the text; Index and IndexInterval test the number the text reads as,
         /// so they never match text that is not a number.
         /// </summary>
         internal static bool MatchesValue(string value, FSharpFunc<string, Regex> regexCache, FSharpValueOption<int> number, OutlineSearchExpression e) {
            switch (e) {
               case Contains c:
                  // Every pattern must match (AND). An empty pattern list matches any text.
                  foreach (string pattern in c.item) {
                     if (!regexCache.Invoke(pattern).IsMatch(value)) {
                        return false;
                     }
                  }
                  return true;
               case Index i:
                  return number.IsSome && number.Value == i.item;
               case IndexInterval ii:
                  return number.IsSome && InInterval(ii._fromIndex, ii._toIndex, number.Value);
               case Or o:
                  return MatchesValue(value, regexCache, number, o.item1) || MatchesValue(value, regexCache, number, o.item2);
               default:
                  return true;
            }
         }

         /// <summary>
         /// A Contains never matches an index. An Or still matches when its other branch does.
         /// </summary>
         internal static bool MatchesIndexValue(int value, OutlineSearchExpression e) {
            switch (e) {
               case Contains:
                  return false;
               case Index i:
                  return value == i.item;
               case IndexInterval ii:
                  return InInterval(ii._fromIndex, ii._toIndex, value);
               case Or o:
                  return MatchesIndexValue(value, o.item1) || MatchesIndexValue(value, o.item2);
               default:
                  return true;
            }
         }

         [Serializable]
         internal sealed class RegexFactory : FSharpFunc<string, Regex> {
            /// <summary>
            /// The pattern builder below is called with wholeText false, so a pattern may match any
            /// part of the value.
            /// </summary>
            public bool ignoreCase;

            internal RegexFactory(bool ignoreCase) {
               this.ignoreCase = ignoreCase;
            }

            public override Regex Invoke(string pattern) =>
               AlObjectPattern.Regex(pattern, FSharpOption<bool>.Some(ignoreCase), FSharpOption<bool>.Some(false));
         }

         [Serializable]
         internal sealed class OrCombiner : OptimizedClosures.FSharpFunc<OutlineSearchExpression, OutlineSearchExpression, OutlineSearchExpression> {
            /// <summary>
            /// The combiner holds no state, so one shared instance serves every fold.
            /// </summary>
            internal static readonly OrCombiner Instance = new OrCombiner();

            /// <summary>
            /// Keeps the operands in order, so Or(e1, e2) is tried left branch first.
            /// </summary>
            public override OutlineSearchExpression Invoke(OutlineSearchExpression e1, OutlineSearchExpression e2) => NewOr(e1, e2);
         }
      }
   }

   /// <summary>
   /// AL object name patterns: * stands for any text, ? for one character and | separates
   /// alternatives; everything else is literal.
   /// </summary>
   public static class AlObjectPattern {
      /// <summary>
      /// ignoreCase defaults to true (AL names are case-insensitive); with wholeText the pattern
      /// must match the whole text, otherwise any part of it.
      /// </summary>
      public static Regex Regex(string pattern, [OptionalArgument] FSharpOption<bool> ignoreCase, [OptionalArgument] FSharpOption<bool> wholeText) {
         var sb = new StringBuilder();
         // A null pattern is treated like an empty one. Each '|' starts a new alternative.
         foreach (string alternative in (pattern ?? "").Split('|')) {
            if (sb.Length > 0) {
               sb.Append('|');
            }
            // Each alternative is wrapped in its own group, which keeps alternatives separate once
            // they are joined by '|'.
            sb.Append("(?:");
            foreach (char ch in alternative) {
               // Every other character is escaped, so regex metacharacters such as '.' or '(' stay
               // literal. For example, "Cust?mer*" becomes "(?:Cust.mer.*)". The dot does not
               // match a newline.
               sb.Append(ch switch { '*' => ".*", '?' => ".", _ => System.Text.RegularExpressions.Regex.Escape(ch.ToString()) });
            }
            sb.Append(')');
         }
         // The outer group makes ^ and $ apply to every alternative. Without it, "^a|b$" would
         // anchor only one side of each alternative.
         string body = wholeText != null && wholeText.Value ? "^(?:" + sb + ")$" : sb.ToString();
         // CultureInvariant keeps case-insensitive matching independent of the current culture.
         RegexOptions options = RegexOptions.CultureInvariant;
         if (ignoreCase == null || ignoreCase.Value) {
            options |= RegexOptions.IgnoreCase;
         }
         return new Regex(body, options);
      }
   }
}

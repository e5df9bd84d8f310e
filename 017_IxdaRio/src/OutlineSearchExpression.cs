/*
 * Models an outline search filter as a closed set of five cases (Empty, Contains, Index,
 * IndexInterval, Or). Each case is a nested subclass that passes its case number to the base
 * constructor, and the Is* properties, Tag, comparison and hashing all switch on that number.
 * Parse turns filter text into a value or an error message using an FParsec parser kept in
 * DomainHelper. Matches and MatchesIndex pass the expression and a test value to DomainHelper
 * matchers. OrByList folds a list of expressions into one.
 */
namespace IxdaRio {
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Collections.Immutable;
   using System.Diagnostics;
   using System.Diagnostics.CodeAnalysis;
   using System.Linq;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   using System.Text.RegularExpressions;
   using Microsoft.FSharp.Collections;
   using Microsoft.FSharp.Core;
   using Vallavan.Basis;

   /// One of: OutlineSearchExpression::Empty, OutlineSearchExpression::Contains, OutlineSearchExpression::Index, OutlineSearchExpression::IndexInterval, OutlineSearchExpression::Or
   [Serializable]
   [CompilationMapping(SourceConstructFlags.SumType)]
   [DebuggerDisplay("{__DebugDisplay(),nq}")]
   [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
   [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
   public partial class OutlineSearchExpression: IEquatable<OutlineSearchExpression>, IStructuralEquatable, IComparable<OutlineSearchExpression>, IComparable, IStructuralComparable {
      /// <summary>
      /// Case discriminator, fixed at construction: 0 Empty, 1 Contains, 2 Index, 3 IndexInterval,
      /// 4 Or. The Is* properties, CompareTo and GetHashCode all depend on these exact numbers, so
      /// changing the numbering changes sort order and hash values.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// Returns true if this is an OutlineSearchExpression::Empty value
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsEmpty {
         [DebuggerNonUserCode]
         get { return _tag == 0; }
      }

      /// <summary>
      /// The Empty property returns this single instance, so every Empty obtained that way is the
      /// same object and carries no payload.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly OutlineSearchExpression _unique_Empty = new OutlineSearchExpression(0);
      /// Returns true if this is an OutlineSearchExpression::Contains value
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsContains {
         [DebuggerNonUserCode]
         get { return _tag == 1; }
      }

      /// Returns true if this is an OutlineSearchExpression::Index value
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIndex {
         [DebuggerNonUserCode]
         get { return _tag == 2; }
      }

      /// Returns true if this is an OutlineSearchExpression::IndexInterval value
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIndexInterval {
         [DebuggerNonUserCode]
         get { return _tag == 3; }
      }

      /// Returns true if this is an OutlineSearchExpression::Or value
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsOr {
         [DebuggerNonUserCode]
         get { return _tag == 4; }
      }

      /// <summary>
      /// Exposes the raw discriminator, so callers can switch on a number instead of testing each
      /// Is* property.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
         [DebuggerNonUserCode]
         get { return _tag; }
      }

      /// <summary>
      /// Internal, so outside code cannot make a case with an arbitrary tag. The subclasses call it
      /// through base(n) with their own case number, and _unique_Empty calls it with 0.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
      [DebuggerNonUserCode]
      internal OutlineSearchExpression(int _tag) {
         this._tag = _tag;
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
         // Backs the DebuggerDisplay attributes on this type and its cases. It formats the value
         // with the F# structured "%+0.8A" printf format.
         return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OutlineSearchExpression, string>>(new PrintfFormat<FSharpFunc<OutlineSearchExpression, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
         // Uses the F# structured "%+A" format, so nested Or trees and list payloads print in
         // full.
         return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OutlineSearchExpression, string>>(new PrintfFormat<FSharpFunc<OutlineSearchExpression, string>, Unit, string, string, OutlineSearchExpression>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by case first and by payload only within the same case. A null value sorts before
      /// any non-null one. Different cases return the tag difference: Index (tag 2) against Or (tag
      /// 4) gives 2 - 4 = -2, so any Index sorts before any Or whatever their payloads. Equal tags
      /// are passed to DomainHelper.CompareSameTag.
      /// </summary>
      public int CompareTo(OutlineSearchExpression obj) {
         if (this != null) {
            if (obj != null) {
               OutlineSearchExpression objTemp = obj;
               int tag1 = this._tag;
               int tag2 = objTemp._tag;
               if (tag1 == tag2) {
                  return DomainHelper.CompareSameTag(this, objTemp, null);
               }
               return tag1 - tag2;
            } else {
               return 1;
            }
         } else if (obj != null) {
            return -1;
         } else {
            return 0;
         }
      }

      public int CompareTo(object obj) {
         // The cast throws InvalidCastException when obj is some other type. A null obj casts to
         // null, so the typed overload returns 1.
         return this.CompareTo((OutlineSearchExpression)obj);
      }

      /// <summary>
      /// Seeds the hash with the case number, then mixes in each payload hash using the constant
      /// -1640531527 with shift mixing. Fields are mixed in reverse order (toIndex before
      /// fromIndex, item2 before item1). Example for Index 5: the seed is 2, (2 &lt;&lt; 6) + (2
      /// &gt;&gt; 2) = 128, and -1640531527 + 5 + 128 = -1640531394. The additions can overflow and
      /// wrap in an unchecked context.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
         if (this != null) {
            int hashcode = 0;
            switch (this.Tag) {
               case 1: {
                  OutlineSearchExpression.Contains tmp = (OutlineSearchExpression.Contains)this;
                  hashcode = 1;
                  hashcode = -1640531527 + tmp.item.GetHashCode(comp) + ((hashcode << 6) + (hashcode >> 2));
                  return hashcode;
               }
               case 2: {
                  OutlineSearchExpression.Index tmp = (OutlineSearchExpression.Index)this;
                  hashcode = 2;
                  hashcode = -1640531527 + tmp.item + ((hashcode << 6) + (hashcode >> 2));
                  return hashcode;
               }
               case 3: {
                  OutlineSearchExpression.IndexInterval tmp = (OutlineSearchExpression.IndexInterval)this;
                  hashcode = 3;
                  hashcode = -1640531527 + tmp._toIndex.GetHashCode(comp) + ((hashcode << 6) + (hashcode >> 2));
                  hashcode = -1640531527 + tmp._fromIndex.GetHashCode(comp) + ((hashcode << 6) + (hashcode >> 2));
                  return hashcode;
               }
               case 4: {
                  OutlineSearchExpression.Or tmp = (OutlineSearchExpression.Or)this;
                  hashcode = 4;
                  hashcode = -1640531527 + tmp.item2.GetHashCode(comp) + ((hashcode << 6) + (hashcode >> 2));
                  hashcode = -1640531527 + tmp.item1.GetHashCode(comp) + ((hashcode << 6) + (hashcode >> 2));
                  return hashcode;
               }
            }
            // Reached only for Empty, because cases 1 to 4 all return earlier, so this yields tag
            // 0.
            return this._tag;
         } else {
            return 0;
         }
      }

      public sealed override int GetHashCode() {
         // Uses the F# generic equality comparer, so list and option payloads hash by their
         // contents rather than by reference.
         return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      public sealed override bool Equals(object obj) {
         // A null obj, or one that is not an OutlineSearchExpression, gives false. Any other obj
         // goes to the typed Equals overload.
         OutlineSearchExpression that = obj as OutlineSearchExpression;
         if (that != null) {
            return this.Equals(that);
         } else {
            return false;
         }
      }

      /// <summary>
      /// Case 1. It carries a list of strings that DomainHelper.MatchesValue tests against the
      /// value being matched.
      /// </summary>
      [DebuggerTypeProxy(typeof(OutlineSearchExpression.ContainsDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      [Serializable]
      public class Contains: OutlineSearchExpression {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal readonly FSharpList<string> item;

         [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
         [DebuggerNonUserCode]
         public FSharpList<string> Item {
            [DebuggerNonUserCode]
            get { return item; }
         }

         [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
         [DebuggerNonUserCode]
         internal Contains(FSharpList<string> item): base(1) {
            this.item = item;
         }

      }

      /// <summary>
      /// Case 2. It carries one int, compared against the number parsed in Matches or the value
      /// given to MatchesIndex.
      /// </summary>
      [DebuggerTypeProxy(typeof(OutlineSearchExpression.IndexDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      [Serializable]
      public class Index: OutlineSearchExpression {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal readonly int item;

         [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
         [DebuggerNonUserCode]
         public int Item {
            [DebuggerNonUserCode]
            get { return item; }
         }

         [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
         [DebuggerNonUserCode]
         internal Index(int item): base(2) {
            this.item = item;
         }

      }

      /// <summary>
      /// Case 3. It carries two optional bounds, where ValueNone means that side is absent.
      /// OpenIndexInterval builds one with both sides absent.
      /// </summary>
      [DebuggerTypeProxy(typeof(OutlineSearchExpression.IndexIntervalDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      [Serializable]
      public class IndexInterval: OutlineSearchExpression {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal readonly FSharpValueOption<int> _fromIndex;

         [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
         [DebuggerNonUserCode]
         public FSharpValueOption<int> fromIndex {
            [DebuggerNonUserCode]
            get { return this._fromIndex; }
         }

         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal readonly FSharpValueOption<int> _toIndex;

         [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
         [DebuggerNonUserCode]
         public FSharpValueOption<int> toIndex {
            [DebuggerNonUserCode]
            get { return this._toIndex; }
         }

         [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
         [DebuggerNonUserCode]
         internal IndexInterval(FSharpValueOption<int> _fromIndex, FSharpValueOption<int> _toIndex): base(3) {
            this._fromIndex = _fromIndex;
            this._toIndex = _toIndex;
         }

      }

      /// <summary>
      /// Case 4. It combines two sub-expressions, which may themselves be Or values, so arbitrarily
      /// deep trees are possible; OrByList builds them from lists.
      /// </summary>
      [DebuggerTypeProxy(typeof(OutlineSearchExpression.OrDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      [Serializable]
      public class Or: OutlineSearchExpression {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal readonly OutlineSearchExpression item1;

         [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
         [DebuggerNonUserCode]
         public OutlineSearchExpression Item1 {
            [DebuggerNonUserCode]
            get { return item1; }
         }

         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal readonly OutlineSearchExpression item2;

         [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
         [DebuggerNonUserCode]
         public OutlineSearchExpression Item2 {
            [DebuggerNonUserCode]
            get { return item2; }
         }

         [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
         [DebuggerNonUserCode]
         internal Or(OutlineSearchExpression item1, OutlineSearchExpression item2): base(4) {
            this.item1 = item1;
            this.item2 = item2;
         }

      }

      /// <summary>
      /// Supplies the debugger view for Contains. It reads the wrapped case's internal field
      /// directly, so it stays in step only while the field names and types do.
      /// </summary>
      [SpecialName]
      internal class ContainsDebugTypeProxy {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal OutlineSearchExpression.Contains _obj;

         [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
         [DebuggerNonUserCode]
         public FSharpList<string> Item {
            [DebuggerNonUserCode]
            get { return this._obj.item; }
         }

         [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
         [DebuggerNonUserCode]
         public ContainsDebugTypeProxy(OutlineSearchExpression.Contains obj) {
            this._obj = obj;
         }

      }

      /// <summary>
      /// Supplies the debugger view for Index by exposing the wrapped case's int field.
      /// </summary>
      [SpecialName]
      internal class IndexDebugTypeProxy {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal OutlineSearchExpression.Index _obj;

         [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
         [DebuggerNonUserCode]
         public int Item {
            [DebuggerNonUserCode]
            get { return this._obj.item; }
         }

         [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
         [DebuggerNonUserCode]
         public IndexDebugTypeProxy(OutlineSearchExpression.Index obj) {
            this._obj = obj;
         }

      }

      /// <summary>
      /// Supplies the debugger view for IndexInterval. It exposes both optional bounds under the
      /// same names as the case's own properties.
      /// </summary>
      [SpecialName]
      internal class IndexIntervalDebugTypeProxy {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal OutlineSearchExpression.IndexInterval _obj;

         [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
         [DebuggerNonUserCode]
         public FSharpValueOption<int> fromIndex {
            [DebuggerNonUserCode]
            get { return this._obj._fromIndex; }
         }

         [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
         [DebuggerNonUserCode]
         public FSharpValueOption<int> toIndex {
            [DebuggerNonUserCode]
            get { return this._obj._toIndex; }
         }

         [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
         [DebuggerNonUserCode]
         public IndexIntervalDebugTypeProxy(OutlineSearchExpression.IndexInterval obj) {
            this._obj = obj;
         }

      }

      /// <summary>
      /// Supplies the debugger view for Or. It exposes the two sub-expressions so a nested tree can
      /// be expanded level by level in the debugger.
      /// </summary>
      [SpecialName]
      internal class OrDebugTypeProxy {
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         internal OutlineSearchExpression.Or _obj;

         [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
         [DebuggerNonUserCode]
         public OutlineSearchExpression Item1 {
            [DebuggerNonUserCode]
            get { return this._obj.item1; }
         }

         [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
         [DebuggerNonUserCode]
         public OutlineSearchExpression Item2 {
            [DebuggerNonUserCode]
            get { return this._obj.item2; }
         }

         [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(OutlineSearchExpression))]
         [DebuggerNonUserCode]
         public OrDebugTypeProxy(OutlineSearchExpression.Or obj) {
            this._obj = obj;
         }

      }

      /// <summary>
      /// Returns the shared _unique_Empty instance rather than a new object.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static OutlineSearchExpression Empty {
         [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
         get { return OutlineSearchExpression._unique_Empty; }
      }

      /// <summary>
      /// The factories here are the public way to build cases, because the case constructors are
      /// internal. The list is stored as given.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static OutlineSearchExpression NewContains(FSharpList<string> item) {
         return new OutlineSearchExpression.Contains(item);
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static OutlineSearchExpression NewIndex(int item) {
         return new OutlineSearchExpression.Index(item);
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static OutlineSearchExpression NewIndexInterval(FSharpValueOption<int> _fromIndex, FSharpValueOption<int> _toIndex) {
         return new OutlineSearchExpression.IndexInterval(_fromIndex, _toIndex);
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      public static OutlineSearchExpression NewOr(OutlineSearchExpression item1, OutlineSearchExpression item2) {
         return new OutlineSearchExpression.Or(item1, item2);
      }

      /// <summary>
      /// Builds a new IndexInterval with both bounds set to ValueNone on each access. Nothing is
      /// cached, so two reads give equal but distinct objects.
      /// </summary>
      public static OutlineSearchExpression OpenIndexInterval {
         get { return OutlineSearchExpression.NewIndexInterval(FSharpValueOption<int>.ValueNone, FSharpValueOption<int>.ValueNone); }
      }

      /// <summary>
      /// A null or empty filter returns Ok(Empty) without running the parser. Any other filter is
      /// trimmed first, so "  5 " is parsed as "5". An all-whitespace filter is trimmed to "" and
      /// still goes to the parser. Result tag 0 is FParsec Success and its value is wrapped in Ok.
      /// Every other tag is treated as Failure, and its message text becomes the Error.
      /// </summary>
      public static FSharpResult<OutlineSearchExpression, string> Parse(string filter) {
         if (string.IsNullOrEmpty(filter)) {
            return FSharpResult<OutlineSearchExpression, string>.NewOk(OutlineSearchExpression.Empty);
         } else {
            var v = FParsec.CharParsers.run<OutlineSearchExpression>(DomainHelper.parser.Value, filter.Trim());
            switch (v.Tag) {
               case 0: {
                  return FSharpResult<OutlineSearchExpression, string>.NewOk(((FParsec.CharParsers.ParserResult<OutlineSearchExpression, Unit>.Success)v).Item1);
               }
            }
            return FSharpResult<OutlineSearchExpression, string>.NewError(((FParsec.CharParsers.ParserResult<OutlineSearchExpression, Unit>.Failure)v).Item1);
         }
      }

      /// <summary>
      /// Does not use the expression's own state. It forwards the pattern to AlObjectPattern.Regex
      /// with ignoreCase and a second flag fixed at false, both wrapped as Some.
      /// </summary>
      [CompilationArgumentCounts(new int[]{ 1, 1 })]
      public Regex CreateRegex(bool ignoreCase, string pattern) {
         return AlObjectPattern.Regex(pattern, FSharpOption<bool>.Some(ignoreCase), FSharpOption<bool>.Some(false));
      }

      /// <summary>
      /// When regexCache is None (null at runtime), a new DomainHelper.RegexFactory is built for
      /// this call alone. Passing a function lets repeated calls share one string-to-Regex
      /// function. The value is also read as an int: "12" gives ValueSome(12), while "abc", "1.5"
      /// or null give ValueNone. Both forms go to DomainHelper.MatchesValue, so numeric cases can
      /// test numbers while Contains can test text.
      /// </summary>
      public bool Matches(string value, bool ignoreCase, [OptionalArgument] FSharpOption<FSharpFunc<string, Regex>> regexCache) {
         FSharpFunc<string, Regex> regexC;
         if (regexCache == null) {
            regexC = new DomainHelper.RegexFactory(ignoreCase);
         } else {
            regexC = regexCache.Value;
         }
         int num;
         FSharpValueOption<int> v = int.TryParse(value, out num) ? FSharpValueOption<int>.NewValueSome(num) : FSharpValueOption<int>.ValueNone;
         return DomainHelper.MatchesValue(value, regexC, v, this);
      }

      /// <summary>
      /// Tests a number directly, with no text form and no regex function, through
      /// DomainHelper.MatchesIndexValue.
      /// </summary>
      public bool MatchesIndex(int value) {
         return DomainHelper.MatchesIndexValue(value, this);
      }

      /// <summary>
      /// An empty list gives Empty, because ListModule.Reduce would throw on an empty list. A
      /// single element is returned unchanged. Longer lists are reduced left to right with
      /// DomainHelper.OrCombiner, so [a; b; c] becomes combine(combine(a, b), c).
      /// </summary>
      public static OutlineSearchExpression OrByList(FSharpList<OutlineSearchExpression> exps) {
         if (ListModule.IsEmpty(exps)) {
            return OutlineSearchExpression.Empty;
         } else {
            return ListModule.Reduce<OutlineSearchExpression>(DomainHelper.OrCombiner.Instance, exps);
         }
      }

   }

}

/*
 * Defines a filter that decides whether an item, known by an optional integer id and an optional
 * name, is selected. The filter is a tagged union with six cases: All, NameLike (a regex on the
 * name), Id (one id), IdRange (an id range), Or (a list of alternatives) and Error. Parse turns a
 * text expression into one of these cases using FParsec combinators, and the Accept overloads
 * evaluate the result through the shared static accept method. Structural equality and hashing
 * follow the case tag first and then the case's fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using FParsec;
using static FParsec.CharParsers;
using static FParsec.Primitives;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
namespace Vallavan.Syntax
{

/// <summary>
/// Base of the union; each subclass passes its own fixed tag to the base constructor, and every
/// switch below casts by tag, so a tag of 1 to 5 must always belong to the matching subclass or
/// those casts throw.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class IdNameFilter : IEquatable<IdNameFilter>, IStructuralEquatable
{
    /// <summary>
    /// Case number: 0 All, 1 NameLike, 2 Id, 3 IdRange, 4 Or, 5 Error; Tag and every IsX property
    /// read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// The single shared All instance, so All returns the same object every time and needs no
    /// fields beyond the tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly IdNameFilter _unique_All = new IdNameFilter(0);
    /// <summary>
    /// Used directly only for the All singleton; the subclasses reach it through base(n).
    /// DynamicDependency keeps the listed members from being removed by trimming, which
    /// reflection-based printing relies on.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(IdNameFilter))]
    [DebuggerNonUserCode]
    internal IdNameFilter(int _tag)
    {
        this._tag = _tag;
    }
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static IdNameFilter All
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get => _unique_All;
    }
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAll => _tag == 0;
    /// <summary>
    /// NameLike keeps the Regex as given and builds no pattern; building one from text happens in
    /// Parse.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static IdNameFilter NewNameLike(Regex _regex) =>
        new NameLike(_regex);
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNameLike => _tag == 1;
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static IdNameFilter NewId(int _id) =>
        new Id(_id);
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsId => _tag == 2;
    /// <summary>
    /// Either bound may be None, leaving that side of the range open; accept treats both given
    /// bounds as inclusive.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static IdNameFilter NewIdRange(FSharpOption<int> _fromNo, FSharpOption<int> _toNo) =>
        new IdRange(_fromNo, _toNo);
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsIdRange => _tag == 3;
    /// <summary>
    /// The list is stored as given, so an empty list is possible and makes accept return false for
    /// every candidate.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static IdNameFilter NewOr(FSharpList<IdNameFilter> _alternates) =>
        new Or(_alternates);
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOr => _tag == 4;
    /// <summary>
    /// An Error filter is a parse or validation outcome stored as a filter; accept always rejects
    /// with it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    [DebuggerNonUserCode]
    public static IdNameFilter NewError(IdNameFilterError _error) =>
        new Error(_error);
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsError => _tag == 5;
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;
    /// <summary>
    /// Backs the DebuggerDisplay attribute, printing the filter through F# structured formatting.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => PrintFormatToString(
        new PrintfFormat<FSharpFunc<IdNameFilter, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    /// <summary>
    /// Prints the case name and its fields in F# structured format, nesting alternates for Or.
    /// </summary>
    public override string ToString() => PrintFormatToString(
        new PrintfFormat<FSharpFunc<IdNameFilter, string>, Unit, string, string, IdNameFilter>("%+A")).Invoke(this);
    /// <summary>
    /// Starts from the tag and folds each field in with a shift-and-add mix, so equal cases with
    /// equal fields hash alike and different cases tend to differ.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this == null)
            return 0;
        var hash = 0;
        switch (Tag)
        {
        case 0:
            return _tag;
        case 1:
            var x1 = (NameLike)this;
            hash = 1;
            hash = (-1640531527 +
                    (GenericHashWithComparerIntrinsic(comp,
                        x1._regex) + ((hash << 6) + (hash >> 2))));
            return hash;
        case 2:
            var x2 = (Id)this;
            // For Id 5: hash starts at 2, (2<<6)+(2>>2) is 128, plus 5 gives 133, plus the
            // constant gives -1640531394.
            hash = 2;
            hash = (-1640531527 +
                    (x2._id + ((hash << 6) + (hash >> 2))));
            return hash;
        case 3:
            var x3 = (IdRange)this;
            hash = 3;
            // toNo is mixed in before fromNo, so the two bounds are not interchangeable in the
            // result.
            hash = (-1640531527 +
                    (GenericHashWithComparerIntrinsic(comp,
                        x3._toNo) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 +
                    (GenericHashWithComparerIntrinsic(comp,
                        x3._fromNo) + ((hash << 6) + (hash >> 2))));
            return hash;
        case 4:
            var x4 = (Or)this;
            hash = 4;
            // The alternates list hashes through the same comparer, so nested filters are hashed
            // recursively.
            hash = (-1640531527 +
                    (x4._alternates.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
            return hash;
        case 5:
            var x5 = (Error)this;
            hash = 5;
            hash = (-1640531527 +
                    (x5._error.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
            return hash;
        // Reached for tag 0, All, whose hash is its tag, 0.
        default:
            return _tag;
        }
    }
    /// <summary>
    /// Uses F# generic equality comparison, the same rules the IEquatable Equals below applies.
    /// </summary>
    public sealed override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    
    /// <summary>
    /// Compares by tag first, then field by field through the passed comparer; Or lists compare
    /// element by element, so order matters.
    /// </summary>
    public bool Equals(IdNameFilter obj, IEqualityComparer comp)
    {
        if (this == null)
            return obj == null;
        if (obj == null)
            return false;
        // Different cases never compare equal, even an Id and a one-value IdRange that accept the
        // same ids.
        if (_tag != obj._tag)
            return false;
        switch (Tag)
        {
        case 1:
            {
                NameLike x = (NameLike)this;
                NameLike y = (NameLike)obj;
                return GenericEqualityWithComparerIntrinsic(comp,
                    x._regex, y._regex);
            }
        case 2:
            {
                Id x = (Id)this;
                Id y = (Id)obj;
                return x._id == y._id;
            }
        case 3:
            {
                IdRange x = (IdRange)this;
                IdRange y = (IdRange)obj;
                return GenericEqualityWithComparerIntrinsic(comp,
                    x._fromNo, y._fromNo) &&
                    GenericEqualityWithComparerIntrinsic(comp,
                    x._toNo, y._toNo);
            }
        case 4:
            {
                Or x = (Or)this;
                Or y = (Or)obj;
                return x._alternates.Equals((object)y._alternates, comp);
            }
        case 5:
            {
                Error x = (Error)this;
                Error y = (Error)obj;
                return x._error.Equals(y._error, comp);
            }
        // Only All reaches here, and two All values with equal tags are equal.
        default:
            return true;
        }
    }
    /// <summary>
    /// Any non-IdNameFilter argument, including null, gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is IdNameFilter x && Equals(x, comp);
    /// <summary>
    /// Recomputed on every read; Distinct drops repeated messages and keeps the first occurrence of
    /// each in its original order.
    /// </summary>
    public FSharpList<string> ValidationErrors => 
        ListModule.Distinct(global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.CollectValidationErrors(this));
    /// <summary>
    /// Checks both id and name; an Or can pass on either, while single cases look only at their own
    /// part.
    /// </summary>
    public bool Accept(int id, string name) {
        FSharpValueOption<int> id2 = FSharpValueOption<int>.NewValueSome(id);
        return accept(this, id2, name);
    }
    /// <summary>
    /// Lets the caller pass the id as optional; ValueNone behaves like the name-only overload.
    /// </summary>
    public bool Accept(string name, FSharpValueOption<int> id) =>
        accept(this, id, name);
    /// <summary>
    /// Passes no id, so Id and IdRange filters reject and only All, NameLike, or an Or holding one
    /// of them can accept.
    /// </summary>
    public bool Accept(string name) {
        FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
        return accept(this, id, name);
    }
    /// <summary>
    /// Passes a null name, so a NameLike filter rejects; an Id, IdRange or All can still accept.
    /// </summary>
    public bool Accept(int id) {
        FSharpValueOption<int> id2 = FSharpValueOption<int>.NewValueSome(id);
        return accept(this, id2, null);
    }
    /// <summary>
    /// Grammar: alternatives split by "|"; each is a range "a..b" with either number optional, a
    /// single number, or else a name pattern built by NameLikeFilterFactory from kind, ignoreCase
    /// and compiled. Parse failures come back as an Error filter, not an exception.
    /// </summary>
    public static IdNameFilter Parse(
        string expression,
        Vallavan.Basis.TextSearchKind kind,
        [OptionalArgument] FSharpOption<bool> ignoreCase,
        [OptionalArgument] FSharpOption<bool> compiled)
    {
        // Null, empty or blank text selects everything.
        if (string.IsNullOrWhiteSpace(expression))
            return All;
        // Only outer whitespace is trimmed; spaces around "|" inside the expression stay part of
        // each alternative.
        string x = expression.Trim();
        FSharpFunc<string, IdNameFilter> idNameLike =
            new global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.NameLikeFilterFactory(kind, ignoreCase, compiled);
        // A plain number literal parser with no options enabled, shared by the id and range
        // parsers.
        FSharpFunc<CharStream<Unit>, Reply<NumberLiteral>> number =
            numberLiteral<Unit>(NumberLiteralOptions.None, "number");
        FSharpFunc<CharStream<Unit>, Reply<string>> rangeMark =
            pstring<Unit>("..");
        FSharpFunc<CharStream<Unit>, Reply<string>> orMark =
            pstring<Unit>("|");
        FSharpFunc<CharStream<Unit>, Reply<IdNameFilter>> idFilter =
            op_BarGreaterGreater<NumberLiteral, Unit, IdNameFilter>(number, global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.IdFilterFactory.Instance);
        // Both numbers are optional, so "..", "5.." and "..9" all parse; IdRangeFilterFactory
        // receives the optional literals and the matched "..".
        FSharpFunc<CharStream<Unit>, Reply<IdNameFilter>> rangeFilter =
            pipe3<FSharpOption<NumberLiteral>, Unit, string, FSharpOption<NumberLiteral>, IdNameFilter>(opt<NumberLiteral, Unit>(number), rangeMark, opt<NumberLiteral, Unit>(number), global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.IdRangeFilterFactory.Instance);
        // Takes one or more characters that NotPipeCharPredicate accepts and passes the text to
        // the name-filter factory.
        FSharpFunc<CharStream<Unit>, Reply<IdNameFilter>> nameFilter =
            op_BarGreaterGreater<string, Unit, IdNameFilter>(many1Satisfy<Unit>(
                global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.NotPipeCharPredicate.Instance), idNameLike);
        // Succeeds without consuming input when the next character is not one the predicate
        // accepts, so a number only counts as an id when the alternative ends right after it.
        FSharpFunc<CharStream<Unit>, Reply<Unit>> endOfAlternative =
            notFollowedBy(satisfy<Unit>(global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.NotPipeCharPredicate.Instance));
        // Order matters: range first, then single id, then name; attempt rewinds on failure, so
        // for "12abc" the range fails at "a", the id fails the end check if the predicate accepts
        // "a", and the whole text becomes a name.
        FSharpFunc<CharStream<Unit>, Reply<IdNameFilter>> filter =
            op_LessBarGreater(op_LessBarGreater(attempt<IdNameFilter, Unit>(op_DotGreaterGreater(rangeFilter, endOfAlternative)),
                                                  attempt<IdNameFilter, Unit>(op_DotGreaterGreater(idFilter, endOfAlternative))),
                               nameFilter);
        // sepBy gives an empty list when the first alternative fails without consuming input.
        FSharpFunc<CharStream<Unit>, Reply<FSharpList<IdNameFilter>>> filters =
            sepBy(filter, orMark);
        // The parse runs with no user state.
        ParserResult<FSharpList<IdNameFilter>, Unit> result = run<FSharpList<IdNameFilter>>(filters, x);
        switch (result) {
        case ParserResult<FSharpList<IdNameFilter>, Unit>.Success s:
            FSharpList<IdNameFilter> ps = s.Item1;
            // An empty list means no alternative parsed, reported as NoFilters rather than a parse
            // failure.
            if (ps.Length == 0) return NewError(IdNameFilterError.NoFilters);
            // A single alternative is returned unwrapped, so "7" is not wrapped in an Or.
            if (ps.Length == 1) return ps.Head;
            return NewOr(ps);
        default:
            // Any non-success result is a Failure here; its first item is FParsec's formatted
            // error message, kept in the ParseError.
            var failure = (ParserResult<FSharpList<IdNameFilter>, Unit>.Failure)result;
            string error = failure.Item1;
            return NewError(IdNameFilterError.NewParseError(error));
        }
    }
    /// <summary>
    /// Evaluates one filter against the candidate; absent parts are ValueNone for the id and null
    /// for the name.
    /// </summary>
    internal static bool accept(IdNameFilter filter, FSharpValueOption<int> candidateId, string candidateName) {
        switch (filter.Tag) {
        // Covers All (tag 0), which accepts every candidate, including one with neither id nor
        // name.
        default:
            return true;
        case 1:
            var nameLike = (NameLike)filter;
            var regexp = nameLike._regex;
            // A missing name never matches, even a pattern that would match the empty string.
            if (candidateName == null) return false;
            return regexp.IsMatch(candidateName);
        case 2:
            var id = (Id)filter;
            int queryId = id._id;
            // Tag 1 of the value option is ValueSome; with no id the filter rejects.
            if (candidateId.Tag != 1) return false;
            return candidateId.Item == queryId;
        case 3:
            var rangeId = (IdRange)filter;
            FSharpOption<int> toNo = rangeId._toNo;
            FSharpOption<int> fromNo = rangeId._fromNo;
            if (candidateId.Tag != 1) return false;
            queryId = candidateId.Item;
            // Both bounds are inclusive: for 10..20, id 20 passes (10 > 20 is false, 20 >= 20 is
            // true) and id 9 fails at the lower bound.
            if (fromNo != null && fromNo.Value > queryId)
                return false;
            return toNo == null || toNo.Value >= queryId;
        case 4:
            var orFilter = (Or)filter;
            // True when CandidateFilterPredicate, built from the same id and name, holds for any
            // alternate; an empty list yields false.
            return ListModule.Exists<IdNameFilter>(
                new global::Vallavan.Syntax.StartupCode.IdNameFilterHolder.CandidateFilterPredicate(candidateId, candidateName),
                orFilter._alternates);
        // Filters that failed to parse or validate select nothing.
        case 5:
            return false;
        }
    }
    /// <summary>
    /// Same case-then-field rules as the comparer overload, but uses F# equivalence-relation
    /// equality for the fields and falls through to true once all fields agree.
    /// </summary>
    public bool Equals(IdNameFilter obj)
    {
        if (this == null)
            return (obj == null);
        else if (obj == null)
            return false;
        else
        {
            if (_tag == obj._tag)
            {
                switch (Tag)
                {
                case 0:
                    break;
                case 1:
                    {
                        NameLike x = (NameLike)this;
                        NameLike y = (NameLike)obj;
                        // For NameLike this defers to the Regex objects' own Equals, not a
                        // comparison of pattern text.
                        if (!GenericEqualityERIntrinsic(x._regex, y._regex))
                            return false;
                        break;
                    }
                case 2:
                    {
                        Id x = (Id)this;
                        Id y = (Id)obj;
                        if (x._id != y._id)
                            return false;
                        break;
                    }
                case 3:
                    {
                        IdRange x = (IdRange)this;
                        IdRange y = (IdRange)obj;
                        if (!GenericEqualityERIntrinsic(x._fromNo, y._fromNo))
                            return false;
                        if (!GenericEqualityERIntrinsic(x._toNo, y._toNo))
                            return false;
                        break;
                    }
                case 4:
                    {
                        Or x = (Or)this;
                        Or y = (Or)obj;
                        // Lists compare element by element in order, recursing into nested
                        // filters.
                        if (!GenericEqualityERIntrinsic(x._alternates, y._alternates))
                            return false;
                        break;
                    }
                case 5:
                    {
                        Error x = (Error)this;
                        Error y = (Error)obj;
                        if (!x._error.Equals(y._error))
                            return false;
                        break;
                    }
                }

                return true;
            }
            else
                return false;
        }
    }
    /// <summary>
    /// Non-filter arguments and null give false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is IdNameFilter x)
            return Equals(x);
        return false;
    }
    // Nested type: NameLike
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(NameLikeDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NameLike : IdNameFilter
    {
        /// <summary>
        /// Regex tested against candidate names; no null check is made here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::System.Text.RegularExpressions.Regex _regex;
        /// <summary>
        /// Fixes tag 1 so casts to NameLike by tag succeed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        internal NameLike(global::System.Text.RegularExpressions.Regex _regex) : base(1)
        {
            this._regex = _regex;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public global::System.Text.RegularExpressions.Regex regex => _regex;
    }
    // Nested type: Id
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(IdDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Id : IdNameFilter
    {
        /// <summary>
        /// The single id this case accepts.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _id;
        /// <summary>
        /// Fixes tag 2 so casts to Id by tag succeed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        internal Id(int _id) : base(2)
        {
            this._id = _id;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public int id => _id;
    }
    // Nested type: IdRange
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(IdRangeDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class IdRange : IdNameFilter
    {
        /// <summary>
        /// Lower inclusive bound; None leaves the range open below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<int> _fromNo;
        /// <summary>
        /// Upper inclusive bound; None leaves the range open above.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<int> _toNo;
        /// <summary>
        /// Fixes tag 3 so casts to IdRange by tag succeed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        internal IdRange(FSharpOption<int> _fromNo, FSharpOption<int> _toNo) : base(3)
        {
            this._fromNo = _fromNo;
            this._toNo = _toNo;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public FSharpOption<int> fromNo => _fromNo;
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        [DebuggerNonUserCode]
        public FSharpOption<int> toNo => _toNo;
    }
    // Nested type: Or
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(OrDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Or : IdNameFilter
    {
        /// <summary>
        /// Alternatives checked in list order by accept; any one accepting is enough.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<IdNameFilter> _alternates;
        /// <summary>
        /// Fixes tag 4 so casts to Or by tag succeed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        internal Or(FSharpList<IdNameFilter> _alternates) : base(4)
        {
            this._alternates = _alternates;
        }
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public FSharpList<IdNameFilter> alternates => _alternates;
    }
    // Nested type: Error
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ErrorDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Error : IdNameFilter
    {
        /// <summary>
        /// Reason the filter is unusable, such as NoFilters or a parse message.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IdNameFilterError _error;
        /// <summary>
        /// Fixes tag 5 so casts to Error by tag succeed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        internal Error(IdNameFilterError _error) : base(5)
        {
            this._error = _error;
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public IdNameFilterError error => _error;
    }

    /// <summary>
    /// Debugger proxy that shows the case's field as a plain property in place of the hidden
    /// backing field; the other views below do the same for their cases.
    /// </summary>
    [SpecialName]
    internal class NameLikeDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal NameLike _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        public NameLikeDebugView(NameLike obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public global::System.Text.RegularExpressions.Regex regex => _obj._regex;
    }

    [SpecialName]
    internal class IdDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Id _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        public IdDebugView(Id obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public int id => _obj._id;
    }

    [SpecialName]
    internal class IdRangeDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IdRange _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        public IdRangeDebugView(IdRange obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public FSharpOption<int> fromNo => _obj._fromNo;
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        [DebuggerNonUserCode]
        public FSharpOption<int> toNo => _obj._toNo;
    }

    [SpecialName]
    internal class OrDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Or _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        public OrDebugView(Or obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public FSharpList<IdNameFilter> alternates => _obj._alternates;
    }

    [SpecialName]
    internal class ErrorDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Error _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(IdNameFilter))]
        [DebuggerNonUserCode]
        public ErrorDebugView(Error obj)
        {
            _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public IdNameFilterError error => _obj._error;
    }
}
}

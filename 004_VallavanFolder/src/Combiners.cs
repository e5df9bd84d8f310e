/*
 * Pairs a syntax node with the value computed from it, and holds a set of curried functions that
 * each build a result of type r from a context c, already-folded child nodes and source positions.
 * Folded compares, hashes and tests equality field by field through F# generic primitives, with
 * Source deciding first. StmtCombiners covers statement, case and case-else shapes: one function
 * per shape. The class only exposes these functions through getters; nothing in it calls them.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Folder;

[AutoOpen]
public static partial class Combiners {
    /// <summary>
    /// Immutable pair of a node and its result, with F# structural equality, ordering and hashing.
    /// </summary>
    [Serializable]
    [Struct]
    public readonly struct Folded<s, r> : IEquatable<Folded<s, r>>, IStructuralEquatable, IComparable<Folded<s, r>>, IComparable, IStructuralComparable {
        public s Source { get; }

        public r Result { get; }

        public Folded(s source, r result) {
            Source = source;
            Result = result;
        }

        /// <summary>
        /// Uses F#'s "%+A" structured formatting, so both fields appear in the output.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<Folded<s, r>, string>, Unit, string, string, Folded<s, r>>("%+A")
            ).Invoke(this);

        /// <summary>
        /// Source decides the order; Result is compared only when the sources tie, e.g. equal
        /// sources with results 1 and 2 give a negative value.
        /// </summary>
        public int CompareTo(Folded<s, r> obj) {
            int order = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, Source, obj.Source);
            if (order != 0) {
                return order;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, Result, obj.Result);
        }

        /// <summary>
        /// The unboxing cast throws when obj is null or not a Folded of the same type arguments.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Folded<s, r>)obj);

        public int CompareTo(object obj, IComparer comp) {
            var other = (Folded<s, r>)obj;
            int order = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Source, other.Source);
            if (order != 0) {
                return order;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Result, other.Result);
        }

        public int GetHashCode(IEqualityComparer comp) {
            int hash = 0;
            // Mixes Result first, then Source, each step adding the field hash to shifted copies
            // of the running value; arithmetic wraps silently on overflow.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Result) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Source) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Any obj that is not a Folded, including null, yields false before the comparer is used.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is Folded<s, r> other
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Source, other.Source)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Result, other.Result);

        /// <summary>
        /// An F# None is null here, so it maps to None; a Some value is paired with res.
        /// </summary>
        public static FSharpOption<Folded<s, r>> FromOption(
            FSharpOption<s> srcOpt, r res
        ) => srcOpt switch {
            null => null,
            _ => FSharpOption<Folded<s, r>>.Some(FromValue(srcOpt.Value, res))
        };

        public static Folded<s, r> FromValue(s src, r res) => new(src, res);

        /// <summary>
        /// Uses F#'s equivalence-relation equality, under which a floating-point NaN field equals
        /// itself.
        /// </summary>
        public bool Equals(Folded<s, r> obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Source, obj.Source)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Result, obj.Result);

        public override bool Equals(object obj) => obj is Folded<s, r> other && Equals(other);
    }

    [Serializable]
    public sealed partial class StmtCombiners<c, r> {
        /// <summary>
        /// Combines two folded statements in order, with the positions of the sequence.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtSequence { get; }

        public FSharpFunc<c, r> fStmtEmpty { get; }

        public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fStmtBlock { get; }

        public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<AssignOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtAssign { get; }

        public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, r>> fStmtExp { get; }

        /// <summary>
        /// Arguments run as condition, then-branch, else-branch, then positions.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtIfThenElse { get; }

        public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtIfThen { get; }

        /// <summary>
        /// Takes the selector expression, the folded chain of cases and the folded else part.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Case, r>, FSharpFunc<Folded<CaseElse, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fStmtCase { get; }

        /// <summary>
        /// Chains cases the way fStmtSequence chains statements; fCaseEmpty ends the chain.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Case, r>, FSharpFunc<Folded<Case, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fCaseSequence { get; }

        public FSharpFunc<c, r> fCaseEmpty { get; }

        public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fCase { get; }

        public FSharpFunc<c, r> fCaseElseEmpty { get; }

        public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>> fCaseElse { get; }

        public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtWhile { get; }

        /// <summary>
        /// Takes the body before the condition, the reverse of fStmtWhile's argument order.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Statement, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fStmtRepeat { get; }
    }
}

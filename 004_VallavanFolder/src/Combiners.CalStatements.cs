/*
 * Defines the two data shapes used to fold over Cal statement trees. Folded pairs a node with the
 * value computed for it. StmtCombiners holds one curried function per statement form, case form
 * and case-else form. Every combiner first takes a context of type c, then the already-folded
 * children as Folded values and any plain attributes such as an assignment operator or loop
 * direction; most then take a Cal.Position list, and all return an r. Folded compares, orders and
 * hashes structurally over both of its members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Folder
{
    [Microsoft.FSharp.Core.AutoOpen]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class Combiners
    {
        /// <summary>
        /// Immutable pair of a source value and the result computed for it. In this file s is
        /// always a Cal node type: Statement, Expression, Case or CaseElse. A combiner can
        /// therefore see both the child node and what the fold already produced for it.
        /// </summary>
        [System.Serializable]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class Folded<s, r> : System.IEquatable<Combiners.Folded<s, r>>, System.Collections.IStructuralEquatable, System.IComparable<Combiners.Folded<s, r>>
                                   , System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing field for Source, set once in the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly s source;

            /// <summary>
            /// Backing field for Result, set once in the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly r result;

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public s Source
            {
                get { return this.source; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public r Result
            {
                get { return this.result; }
            }

            /// <summary>
            /// Stores both values as given, with no null checks, so either member can be null for
            /// reference types; the comparison and hashing below receive such values unchanged.
            /// </summary>
            public Folded(s source, r result)
            {
                this.source = source;
                this.result = result;
            }

            public override string ToString()
            {
                // Formats through F# structured printing with the "%+A" pattern, which renders the
                // record and its nested values. Output for a large statement tree can therefore be
                // long.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Combiners.Folded<s, r>, string>>(new PrintfFormat<FSharpFunc<Combiners.Folded<s, r>, string>, Unit, string, string, Combiners.Folded<s, r>>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Lexicographic order with the F# generic comparer: Source decides first and Result is
            /// consulted only on a tie. A null argument gives 1, so null sorts before any instance.
            /// </summary>
            public int CompareTo(Combiners.Folded<s, r> obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Source comparison result; its sign alone decides unless it is zero.
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<s>(LanguagePrimitives.GenericComparer, this.source, obj.source);

                        // Example: if the sources compare as -1, -1 is returned without looking at
                        // Result; only a 0 falls through to comparing the two Result values.
                        return num < 0
                               ? num
                               : num > 0
                                 ? num
                                 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<r>(LanguagePrimitives.GenericComparer, this.result, obj.result);
                    }

                    return 1;
                }
                else
                {
                    return obj == null
                           ? 0
                           : -1;
                }
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException when obj is another type. A null obj casts
                // to null and yields 1 through the typed overload.
                return this.CompareTo((Combiners.Folded<s, r>)obj);
            }

            /// <summary>
            /// Same ordering as the typed CompareTo, but the caller's IComparer is passed into both
            /// member comparisons instead of the generic comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // The cast happens before any comparison, so a non-Folded argument throws here,
                // while a null argument becomes null.
                Combiners.Folded<s, r> folded = (Combiners.Folded<s, r>)obj;
                if (this != null)
                {
                    if ((Combiners.Folded<s, r>)obj != null)
                    {
                        // Source first, using the supplied comparer so nested structural values
                        // follow the same rules.
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<s>(comp, this.source, folded.source);
                        // A zero from the sources hands the decision to the Results; any other
                        // value is returned as is.
                        return num < 0
                               ? num
                               : num > 0
                                 ? num
                                 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<r>(comp, this.result, folded.result);
                    }

                    return 1;
                }
                else
                {
                    return (Combiners.Folded<s, r>)obj == null
                           ? 0
                           : -1;
                }
            }

            /// <summary>
            /// Combines the members' hashes into one int, hashing Result first and Source second
            /// with the supplied equality comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    // The seed is 0, so the shift terms add nothing in the first step.
                    int num = 0;
                    // After this step num is the constant plus Result's hash. The additions wrap
                    // on overflow in the default unchecked context.
                    num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<r>(comp, this.result) + ((num << 6) + (num >> 2));
                    // Mixes Source's hash with num shifted left by 6 and arithmetically right by
                    // 2, so the earlier Result hash is spread over the bits. Swapping the two
                    // member hashes generally yields a different value.
                    num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<s>(comp, this.source) + ((num << 6) + (num >> 2));
                    return num;
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                // Hashes with F#'s generic equality comparer, so each member's own structural
                // hashing is used.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality with a caller-supplied comparer; both members must match under
            /// comp.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(this != null))
                {
                    return !(obj != null);
                }

                // `as` turns a null obj or one of another type into null, so those cases return
                // false instead of throwing.
                Combiners.Folded<s, r> folded = obj as Combiners.Folded<s, r>;
                // Short-circuits: Result is compared only when the Source values are equal.
                return folded != null && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<s>(comp, this.source, folded.source) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<r>(comp, this.result, folded.result);
            }

            /// <summary>
            /// Typed equality using F# generic equality on each member, Source first. A null
            /// argument gives false.
            /// </summary>
            public bool Equals(Combiners.Folded<s, r> obj)
            {
                return this != null
                       ? obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<s>(this.source, obj.source) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<r>(this.result, obj.result)
                       : !(obj != null);
            }

            public sealed override bool Equals(object obj)
            {
                // Unlike CompareTo(object), a mismatched type or null gives false here rather than
                // an exception.
                Combiners.Folded<s, r> folded = obj as Combiners.Folded<s, r>;
                return folded != null && this.Equals(folded);
            }
        }

        [System.Serializable]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed partial class StmtCombiners<c, r>
        {
            /// <summary>
            /// Combines two folded statements and the positions into one result.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> stmtSequence;

            /// <summary>
            /// Leaf case: gets only the context, with no children and no positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, r> stmtEmpty;

            /// <summary>
            /// Wraps a single folded statement together with the positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> stmtBlock;

            /// <summary>
            /// Two folded expressions with the Cal.AssignOperator between them. The operator is
            /// passed through as is, because it has no folded result of its own.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Cal.AssignOperator, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> stmtAssign;

            /// <summary>
            /// Takes the context and one folded expression only. It is the only combiner with
            /// children that receives no position list.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, r>> stmtExp;

            /// <summary>
            /// Condition expression first, then two folded statements, then positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> stmtIfThenElse;

            /// <summary>
            /// Like stmtIfThenElse but with a single folded statement.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> stmtIfThen;

            /// <summary>
            /// One folded expression, one folded Case and one folded CaseElse. Several clauses
            /// reach it as a single Case value built through caseSequence and caseEmpty.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Case, r>, FSharpFunc<Combiners.Folded<Cal.CaseElse, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> stmtCase;

            /// <summary>
            /// Joins two folded Case values. caseEmpty is the leaf for an empty case list.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Case, r>, FSharpFunc<Combiners.Folded<Cal.Case, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> caseSequence;

            /// <summary>
            /// Leaf for a case list with no clauses; context only, no positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, r> caseEmpty;

            /// <summary>
            /// One case clause: a folded expression and the folded statement it leads to. It is
            /// exposed by the property fCase.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> caseClause;

            /// <summary>
            /// Used when there is no else branch; context only.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, r> caseElseEmpty;

            /// <summary>
            /// Else branch holding one folded statement and positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> caseElse;

            /// <summary>
            /// Folded expression first, then the folded body statement.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> stmtWhile;

            /// <summary>
            /// Folded statement first and folded expression second, the reverse of stmtWhile's
            /// order. Keep this in mind when adapting one to the other.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> stmtRepeat;

            /// <summary>
            /// Three folded expressions, with the unfolded Cal.ForDirection between the second and
            /// third, then the folded body statement and positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Cal.ForDirection, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>>>> stmtFor;

            /// <summary>
            /// Two folded expressions, then the folded body statement and positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> stmtForEach;

            /// <summary>
            /// Folded expression, then the folded statement it governs.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> stmtWith;

            /// <summary>
            /// Exit with no operand: only context and positions, in contrast to stmtExit, which
            /// also receives a folded expression.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<FSharpList<Cal.Position>, r>> stmtExitNone;

            /// <summary>
            /// Exit carrying one folded expression.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> stmtExit;

            /// <summary>
            /// No children; only context and positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<FSharpList<Cal.Position>, r>> stmtBreak;

            /// <summary>
            /// Wraps one folded statement together with positions.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> stmtAssertError;

            /// <summary>
            /// Each getter below returns its field unchanged. The attribute indexes 0 to 21 fix the
            /// record's field order, which follows the field declarations above.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fStmtSequence
            {
                get { return this.stmtSequence; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public FSharpFunc<c, r> fStmtEmpty
            {
                get { return this.stmtEmpty; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fStmtBlock
            {
                get { return this.stmtBlock; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Cal.AssignOperator, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fStmtAssign
            {
                get { return this.stmtAssign; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, r>> fStmtExp
            {
                get { return this.stmtExp; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fStmtIfThenElse
            {
                get { return this.stmtIfThenElse; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fStmtIfThen
            {
                get { return this.stmtIfThen; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Case, r>, FSharpFunc<Combiners.Folded<Cal.CaseElse, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fStmtCase
            {
                get { return this.stmtCase; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Case, r>, FSharpFunc<Combiners.Folded<Cal.Case, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fCaseSequence
            {
                get { return this.caseSequence; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
            public FSharpFunc<c, r> fCaseEmpty
            {
                get { return this.caseEmpty; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fCase
            {
                // This property is named fCase but returns the caseClause field.
                get { return this.caseClause; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
            public FSharpFunc<c, r> fCaseElseEmpty
            {
                // Getter for caseElseEmpty, the no-else leaf.
                get { return this.caseElseEmpty; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fCaseElse
            {
                get { return this.caseElse; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fStmtWhile
            {
                get { return this.stmtWhile; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fStmtRepeat
            {
                get { return this.stmtRepeat; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Cal.ForDirection, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>>>> fStmtFor
            {
                // Getter for stmtFor, whose curried arguments must be applied in the order
                // declared for the field.
                get { return this.stmtFor; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fStmtForEach
            {
                get { return this.stmtForEach; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>> fStmtWith
            {
                get { return this.stmtWith; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
            public FSharpFunc<c, FSharpFunc<FSharpList<Cal.Position>, r>> fStmtExitNone
            {
                get { return this.stmtExitNone; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 19)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fStmtExit
            {
                get { return this.stmtExit; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 20)]
            public FSharpFunc<c, FSharpFunc<FSharpList<Cal.Position>, r>> fStmtBreak
            {
                get { return this.stmtBreak; }
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 21)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Cal.Statement, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fStmtAssertError
            {
                // Last combiner in the record, at index 21.
                get { return this.stmtAssertError; }
            }
        }
    }
}

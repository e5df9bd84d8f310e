using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// Represents the condition of a conditional preprocessor directive.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class ConditionalDirectiveExpression : IEquatable<ConditionalDirectiveExpression>, IStructuralEquatable, IComparable<ConditionalDirectiveExpression>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Constant added by CombineHash on every fold step, so each level of nesting contributes
        /// it once more to the final hash.
        /// </summary>
        private const int HashSeed = -1640531527;

        /// <summary>
        /// Case number fixed by each nested subclass constructor: 0 Symbol, 1 Bracketed, 2 Or, 3
        /// And, 4 Not. CompareTo, GetHashCode and the Is properties all switch on it, so a new case
        /// needs a new number in all of them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so only code in this assembly can create cases; outside callers go through the
        /// New factory methods, which keep tag and subclass in step.
        /// </summary>
        [DebuggerNonUserCode]
        internal ConditionalDirectiveExpression(int _tag)
        {
            // Readonly and set only here, so an instance's case is fixed for its whole lifetime.
            this._tag = _tag;
        }

        /// <summary>
        /// Wraps a single preprocessor symbol as the leaf case with tag 0; every other case holds
        /// further expressions, so a tree of them ends in Symbol leaves.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ConditionalDirectiveExpression NewSymbol(PreprocessorSymbol item)
        {
            return new Symbol(item);
        }

        /// <summary>
        /// Reads the stored tag rather than testing the runtime type; the two agree because each
        /// subclass passes its fixed number to the base constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsSymbol
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        /// <summary>
        /// Wraps an inner expression as tag 1, keeping parentheses as their own node, so
        /// Bracketed(x) is neither equal to nor hashed like x itself.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ConditionalDirectiveExpression NewBracketed(ConditionalDirectiveExpression item)
        {
            return new Bracketed(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsBracketed
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        /// <summary>
        /// Builds tag 2 from two operands in the order given; both CompareTo and GetHashCode treat
        /// Or(a, b) and Or(b, a) as different values in general.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ConditionalDirectiveExpression NewOr(ConditionalDirectiveExpression item1, ConditionalDirectiveExpression item2)
        {
            return new Or(item1, item2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOr
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// Builds tag 3 the same way as NewOr but with its own tag, so an And and an Or over the
        /// same operands differ in comparison and hash.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ConditionalDirectiveExpression NewAnd(ConditionalDirectiveExpression item1, ConditionalDirectiveExpression item2)
        {
            return new And(item1, item2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsAnd
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Builds tag 4 around one operand; in comparisons it ranks above every other case because
        /// its tag is the highest.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static ConditionalDirectiveExpression NewNot(ConditionalDirectiveExpression item)
        {
            return new Not(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsNot
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        /// <summary>
        /// Case number from 0 to 4 that callers can switch on instead of chaining the Is
        /// properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Supplies the DebuggerDisplay text through the F# structured printf formatter, using a
        /// format that carries a precision argument, unlike the one ToString uses.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConditionalDirectiveExpression, string>>(
                new PrintfFormat<FSharpFunc<ConditionalDirectiveExpression, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the whole tree with F# structured printing, so nested operands appear in the
        /// text as well.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConditionalDirectiveExpression, string>>(
                new PrintfFormat<FSharpFunc<ConditionalDirectiveExpression, string>, Unit, string, string, ConditionalDirectiveExpression>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by case number and only then by content, so cases of different kinds never
        /// reach the operand comparison; operands are compared through the two-argument overload
        /// with the F# generic comparer.
        /// </summary>
        public int CompareTo(ConditionalDirectiveExpression obj)
        {
            // A null argument ranks below any instance, so every non-null expression compares
            // greater than null.
            if (obj == null)
            {
                return 1;
            }

            // Tags lie in 0 to 4, so the difference cannot overflow; for example Not (4) against
            // Symbol (0) gives 4, placing Not after Symbol.
            if (_tag != obj._tag)
            {
                return _tag - obj._tag;
            }

            IComparer comparer = LanguagePrimitives.GenericComparer;
            switch (Tag)
            {
                // Reaching the switch means both sides share a tag, so casting both to the same
                // subclass cannot fail.
                case 1:
                    return ((Bracketed)this).item.CompareTo((object)((Bracketed)obj).item, comparer);

                case 2:
                    {
                        var left = (Or)this;
                        var right = (Or)obj;
                        // Lexicographic order: item1 decides unless equal, so Or(a, c) sorts
                        // before Or(b, c) whenever a sorts before b.
                        int result = left.item1.CompareTo((object)right.item1, comparer);
                        if (result != 0)
                        {
                            return result;
                        }

                        // Reached only when item1 compares equal on both sides.
                        return left.item2.CompareTo((object)right.item2, comparer);
                    }

                case 3:
                    {
                        var left = (And)this;
                        var right = (And)obj;
                        int result = left.item1.CompareTo((object)right.item1, comparer);
                        if (result != 0)
                        {
                            return result;
                        }

                        return left.item2.CompareTo((object)right.item2, comparer);
                    }

                case 4:
                    // Negations compare purely by their single operand once the tags match.
                    return ((Not)this).item.CompareTo((object)((Not)obj).item, comparer);

                // Tag 0 falls here, comparing the wrapped PreprocessorSymbol values with the
                // generic comparer.
                default:
                    return ((Symbol)this).item.CompareTo((object)((Symbol)obj).item, comparer);
            }
        }

        /// <summary>
        /// Uses a direct cast, so a null argument reaches the typed overload and returns 1, while
        /// an object of another type throws InvalidCastException instead of returning a result.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ConditionalDirectiveExpression)obj);
        }

        /// <summary>
        /// Starts from the tag and folds in each operand hash through CombineHash, passing comp
        /// down so nested expressions hash with the same comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash;
            switch (Tag)
            {
                case 1:
                    // Seeding with the tag keeps Bracketed(x) and Not(x) apart: with inner hash h,
                    // Bracketed gives HashSeed + h + 64, while Not gives HashSeed + h + 257.
                    hash = 1;
                    return CombineHash(hash, ((Bracketed)this).item.GetHashCode(comp));

                case 2:
                    {
                        var or = (Or)this;
                        hash = 2;
                        // item2 is folded before item1; with seed 2 the first step yields HashSeed
                        // + h2 + 128, which then becomes the seed for item1, so swapping operands
                        // usually changes the result.
                        hash = CombineHash(hash, or.item2.GetHashCode(comp));
                        return CombineHash(hash, or.item1.GetHashCode(comp));
                    }

                case 3:
                    {
                        var and = (And)this;
                        hash = 3;
                        hash = CombineHash(hash, and.item2.GetHashCode(comp));
                        return CombineHash(hash, and.item1.GetHashCode(comp));
                    }

                case 4:
                    hash = 4;
                    return CombineHash(hash, ((Not)this).item.GetHashCode(comp));

                default:
                    // Seed 0 adds nothing from the shifts, so a Symbol hashes to HashSeed plus its
                    // symbol's hash.
                    hash = 0;
                    return CombineHash(hash, ((Symbol)this).item.GetHashCode(comp));
            }
        }

        /// <summary>
        /// Mixes the running value by adding it shifted left 6 and right 2 to the new item hash
        /// plus HashSeed; C# integer arithmetic is unchecked by default, so large sums wrap rather
        /// than throw.
        /// </summary>
        private static int CombineHash(int seed, int itemHash)
        {
            return HashSeed + (itemHash + ((seed << 6) + (seed >> 2)));
        }

        /// <summary>
        /// Sealed so subclasses cannot change it; plain hashing goes through the same path as
        /// structural hashing, using the F# generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null or for an object of another type; otherwise hands over to the
        /// typed structural overload with the same comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as ConditionalDirectiveExpression;
            if (other != null)
            {
                return Equals(other, comp);
            }

            return false;
        }

        /// <summary>
        /// Same type check as the overload above, but forwards to the typed Equals without a
        /// comparer.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var other = obj as ConditionalDirectiveExpression;
            if (other != null)
            {
                return Equals(other);
            }

            return false;
        }

        /// <summary>
        /// Leaf case; the debugger proxy shows Item in place of the hidden field.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(SymbolDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Symbol : ConditionalDirectiveExpression
        {
            /// <summary>
            /// Stored as given; the constructor does not check it for null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PreprocessorSymbol item;

            [DebuggerNonUserCode]
            internal Symbol(PreprocessorSymbol item) : base(0)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public PreprocessorSymbol Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Parenthesised group that stays a distinct node in equality, ordering and hashing.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(BracketedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Bracketed : ConditionalDirectiveExpression
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ConditionalDirectiveExpression item;

            [DebuggerNonUserCode]
            internal Bracketed(ConditionalDirectiveExpression item) : base(1)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ConditionalDirectiveExpression Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Two-operand case whose operand order is significant for comparison and hashing.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(OrDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Or : ConditionalDirectiveExpression
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ConditionalDirectiveExpression item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ConditionalDirectiveExpression item2;

            [DebuggerNonUserCode]
            internal Or(ConditionalDirectiveExpression item1, ConditionalDirectiveExpression item2) : base(2)
            {
                // Operands keep their argument positions; CompareTo reads item1 first, while
                // GetHashCode folds item2 first.
                this.item1 = item1;
                this.item2 = item2;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ConditionalDirectiveExpression Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return item1;
                }
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public ConditionalDirectiveExpression Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return item2;
                }
            }
        }

        /// <summary>
        /// Same layout as Or but with tag 3, so it sorts after every Or.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(AndDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class And : ConditionalDirectiveExpression
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ConditionalDirectiveExpression item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ConditionalDirectiveExpression item2;

            [DebuggerNonUserCode]
            internal And(ConditionalDirectiveExpression item1, ConditionalDirectiveExpression item2) : base(3)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public ConditionalDirectiveExpression Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return item1;
                }
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public ConditionalDirectiveExpression Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return item2;
                }
            }
        }

        /// <summary>
        /// Single-operand negation case with tag 4, the highest tag.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(NotDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Not : ConditionalDirectiveExpression
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ConditionalDirectiveExpression item;

            [DebuggerNonUserCode]
            internal Not(ConditionalDirectiveExpression item) : base(4)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public ConditionalDirectiveExpression Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Symbol, named in its DebuggerTypeProxy attribute; it exposes the
        /// wrapped symbol as a browsable property while the raw field stays hidden.
        /// </summary>
        internal class SymbolDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Symbol _obj;

            [DebuggerNonUserCode]
            public SymbolDebugView(Symbol obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            public PreprocessorSymbol Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for Bracketed, exposing the inner expression for inspection.
        /// </summary>
        internal class BracketedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Bracketed _obj;

            [DebuggerNonUserCode]
            public BracketedDebugView(Bracketed obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            public ConditionalDirectiveExpression Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Proxy for Or, exposing both operands in their stored order.
        /// </summary>
        internal class OrDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Or _obj;

            [DebuggerNonUserCode]
            public OrDebugView(Or obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            public ConditionalDirectiveExpression Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item1;
                }
            }

            [DebuggerNonUserCode]
            public ConditionalDirectiveExpression Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item2;
                }
            }
        }

        /// <summary>
        /// Proxy for And, the same shape as the Or proxy.
        /// </summary>
        internal class AndDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal And _obj;

            [DebuggerNonUserCode]
            public AndDebugView(And obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            public ConditionalDirectiveExpression Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item1;
                }
            }

            [DebuggerNonUserCode]
            public ConditionalDirectiveExpression Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item2;
                }
            }
        }

        /// <summary>
        /// Proxy for Not, exposing its single operand.
        /// </summary>
        internal class NotDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Not _obj;

            [DebuggerNonUserCode]
            public NotDebugView(Not obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            public ConditionalDirectiveExpression Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }
}

/*
 * Three hand-written discriminated unions are laid out in the form FSharp.Core expects.
 * ControlChange is a reference union with three cases: one shared empty instance, a pair of
 * changes, and a change tagged with positions. PageGroupKind is a struct union of five cases with
 * no fields, where the tag alone drives equality, hashing and ordering. ExpressionOrType is a
 * struct that holds either an expression or a type definition. Each union has a Tag, Is* tests and
 * a ToString that prints the case name, and the CompilationMapping attributes give the case
 * indices and field positions.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ControlChange
    {
        /// <summary>
        /// Every use of the empty case returns this one instance, so the type tests in
        /// IsControlChangeEmpty and Tag find it without any equality check.
        /// </summary>
        internal static readonly ControlChange _unique_ControlChangeEmpty = new _ControlChangeEmpty();

        /// <summary>
        /// The internal constructor stops code outside the assembly from deriving new cases, which
        /// keeps the union closed to the three nested classes.
        /// </summary>
        internal ControlChange()
        {
        }

        public static ControlChange ControlChangeEmpty { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_ControlChangeEmpty; }

        public bool IsControlChangeEmpty => this is _ControlChangeEmpty;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ControlChange NewControlChangeSequence((ControlChange, ControlChange) item)
        {
            return new ControlChangeSequence(item);
        }

        public bool IsControlChangeSequence => this is ControlChangeSequence;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ControlChange NewControlChange((ConcreteControlChange, ImmutableArray<Position>) item)
        {
            return new PositionedControlChange(item);
        }

        public bool IsControlChange => this is PositionedControlChange;

        /// <summary>
        /// The tag comes from runtime type tests in the same order as the UnionCase indices. For
        /// example, the result of NewControlChangeSequence gives 1, and anything that is neither
        /// positioned nor a sequence falls through to 0.
        /// </summary>
        public int Tag
        {
            get
            {
                if (this is PositionedControlChange)
                {
                    return 2;
                }
                if (this is ControlChangeSequence)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// This is the same type test as IsControlChangeEmpty.
        /// </summary>
        public bool IsEmpty => this is _ControlChangeEmpty;

        public override string ToString()
        {
            switch (this)
            {
                case PositionedControlChange positioned:
                    // The tuple is formatted by ValueTuple's own ToString, for example "(change,
                    // [positions])".
                    return $"ControlChange {positioned.Item}";
                case ControlChangeSequence sequence:
                    return $"ControlChangeSequence {sequence.Item}";
                default:
                    return "ControlChangeEmpty";
            }
        }

        [Serializable]
        internal class _ControlChangeEmpty : ControlChange
        {
            internal _ControlChangeEmpty()
            {
            }
        }

        [Serializable]
        public class ControlChangeSequence : ControlChange
        {
            /// <summary>
            /// The case holds exactly two children, so a run of more than two changes must be built
            /// by nesting sequences.
            /// </summary>
            internal readonly (ControlChange, ControlChange) item;

            internal ControlChangeSequence((ControlChange, ControlChange) item)
            {
                this.item = item;
            }

            /// <summary>
            /// Case index 1, field 0: F# sees the whole tuple as the single field of the case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public (ControlChange, ControlChange) Item => item;
        }

        // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
        // reads the fields of case ControlChange from the union type.
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        internal (ConcreteControlChange, ImmutableArray<Position>) ControlChangeItem => ((PositionedControlChange)this).Item;

        [Serializable]
        public class PositionedControlChange : ControlChange
        {
            internal readonly (ConcreteControlChange, ImmutableArray<Position>) item;

            internal PositionedControlChange((ConcreteControlChange, ImmutableArray<Position>) item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public (ConcreteControlChange, ImmutableArray<Position>) Item => item;
        }
    }

    [Serializable]
    public readonly struct PageGroupKind : IEquatable<PageGroupKind>, IStructuralEquatable, IComparable<PageGroupKind>, IComparable, IStructuralComparable
    {
        internal readonly int _tag;

        internal PageGroupKind(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Each access builds a fresh struct, but instances with the same tag compare equal, so
        /// this costs nothing in identity.
        /// </summary>
        public static PageGroupKind CueGroup => new PageGroupKind(0);

        public bool IsCueGroup => Tag == 0;

        public static PageGroupKind Fixed => new PageGroupKind(1);

        public bool IsFixed => Tag == 1;

        public static PageGroupKind Grid => new PageGroupKind(2);

        public bool IsGrid => Tag == 2;

        public static PageGroupKind Group => new PageGroupKind(3);

        public bool IsGroup => Tag == 3;

        public static PageGroupKind Repeater => new PageGroupKind(4);

        public bool IsRepeater => Tag == 4;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0:
                    return "CueGroup";
                case 1:
                    return "Fixed";
                case 2:
                    return "Grid";
                case 3:
                    return "Group";
                // Tag 4 lands here. Any other tag value, which only the internal constructor could
                // produce, would also print as Repeater.
                default:
                    return "Repeater";
            }
        }

        /// <summary>
        /// The ordering is the declaration order of the cases. Tags lie in 0–4, so the subtraction
        /// cannot overflow. For example, CueGroup compared with Repeater gives 0 − 4 = −4.
        /// </summary>
        public int CompareTo(PageGroupKind obj)
        {
            if (_tag == obj._tag)
            {
                return 0;
            }
            return _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // Unboxing throws InvalidCastException for a value of another type and
            // NullReferenceException for null, instead of returning a result.
            return CompareTo((PageGroupKind)obj);
        }

        /// <summary>
        /// The comparer is ignored because the tags are plain ints.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            PageGroupKind other = (PageGroupKind)obj;
            if (_tag == other._tag)
            {
                return 0;
            }
            return _tag - other._tag;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        /// <summary>
        /// The tag serves as the hash, which keeps hashing consistent with the tag-only Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return _tag;
        }

        public bool Equals(PageGroupKind obj, IEqualityComparer comp)
        {
            return _tag == obj._tag;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is PageGroupKind other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(PageGroupKind obj)
        {
            return _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            if (obj is PageGroupKind other)
            {
                return Equals(other);
            }
            return false;
        }
    }

    [Serializable]
    public readonly struct ExpressionOrType
    {
        /// <summary>
        /// Only the field that matches _tag is meaningful, and the other one holds its default.
        /// </summary>
        internal readonly Expression _expression;
        internal readonly TypeDefinition _typeDefinition;
        internal readonly int _tag;

        private ExpressionOrType(int tag, Expression expression, TypeDefinition typeDefinition)
        {
            _tag = tag;
            _expression = expression;
            _typeDefinition = typeDefinition;
        }

        public static ExpressionOrType NewExpresson(Expression _expression)
        {
            // Tag 0 marks the expression case, and typeDefinition stays at its default.
            return new ExpressionOrType(0, _expression, default);
        }

        public bool IsExpresson => Tag == 0;

        public static ExpressionOrType NewType(TypeDefinition _typeDefinition)
        {
            return new ExpressionOrType(1, default, _typeDefinition);
        }

        public bool IsType => Tag == 1;

        /// <summary>
        /// Reading the accessor of the other case returns a default value rather than throwing, so
        /// check Tag or IsExpresson first.
        /// </summary>
        public Expression expression => _expression;

        public TypeDefinition typeDefinition => _typeDefinition;

        public int Tag => _tag;

        public override string ToString()
        {
            // Any tag other than 1 prints as Expresson. This includes default(ExpressionOrType),
            // which has tag 0 and a default expression.
            if (_tag == 1)
            {
                return $"Type {_typeDefinition}";
            }
            return $"Expresson {_expression}";
        }
    }
}

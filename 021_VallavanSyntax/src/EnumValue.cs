/*
 * Models an enum value as a three-case union that FSharp.Core can recognise and print. The cases
 * are a shared empty value, a pair of enum values, and a detailed value carrying an int, an
 * Identifier, a Property and an array of positions. Callers build values with EnumValueEmpty,
 * NewEnumValueSequence and NewEnumValue, and tell them apart with the Is properties or Tag, which
 * numbers the cases 0, 1 and 2. The CompilationMapping case and field numbers on the factories,
 * case classes and Item properties must agree with one another, because FSharp.Core reads them to
 * format values for ToString and the debugger. Each case keeps its payload in a single readonly
 * tuple that is set once, at construction.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// NoEquality and NoComparison make F# code reject = and compare on this type, while C# ==
    /// still compares references.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [NoComparison]
    [NoEquality]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class EnumValue
    {
        /// <summary>
        /// EnumValueEmpty returns this single instance, so repeated reads of it give the same
        /// reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly EnumValue _unique_EnumValueEmpty = new EnumValue._EnumValueEmpty();

        /// <summary>
        /// The constructor is internal, so code outside the assembly cannot derive new cases.
        /// DynamicDependency keeps the fields, properties and nested case classes from being
        /// trimmed, because the printer finds them by reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumValue))]
        [DebuggerNonUserCode]
        internal EnumValue()
        {
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static EnumValue EnumValueEmpty
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get => EnumValue._unique_EnumValueEmpty;
        }

        /// <summary>
        /// The test is on the runtime type, not on reference identity, so any _EnumValueEmpty
        /// instance counts, not only the shared one.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEnumValueEmpty => (object)this is EnumValue._EnumValueEmpty;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static EnumValue NewEnumValueSequence(
          ValueTuple<EnumValue, EnumValue> item)
        {
            return new EnumValue.EnumValueSequence(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEnumValueSequence => (object)this is EnumValue.EnumValueSequence;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static EnumValue NewEnumValue(
          ValueTuple<int, Identifier, Property, ImmutableArray<Position>> item)
        {
            // Case number 2 is exposed as NewEnumValue and IsEnumValue, but its class is named
            // EnumValueDetailed, which is why the base class also carries EnumValueItem.
            return new EnumValue.EnumValueDetailed(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEnumValue => (object)this is EnumValue.EnumValueDetailed;

        /// <summary>
        /// The detailed case is checked first and the sequence second; everything else, including
        /// the empty case, yields 0. For example, a value from NewEnumValueSequence gives 1 and one
        /// from NewEnumValue gives 2.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => !(this is EnumValue.EnumValueDetailed) ? (!(this is EnumValue.EnumValueSequence) ? 0 : 1) : 2;

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EnumValue, string>>(
                new PrintfFormat<FSharpFunc<EnumValue, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same reflective printer as __DebugDisplay without its width and precision
        /// flags, so the output text depends on the case and field numbers staying consistent.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EnumValue, string>>(
                new PrintfFormat<FSharpFunc<EnumValue, string>, Unit, string, string, EnumValue>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Performs the same type test as IsEnumValueEmpty, under a shorter name.
        /// </summary>
        public bool IsEmpty => (object)this is EnumValue._EnumValueEmpty;

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(EnumValue.EnumValueEmptyDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _EnumValueEmpty : EnumValue
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumValue))]
            [DebuggerNonUserCode]
            internal _EnumValueEmpty()
            {
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(EnumValue.EnumValueSequenceDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class EnumValueSequence : EnumValue
        {
            /// <summary>
            /// Written only by the constructor. It is internal so the debugger view can read it
            /// directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ValueTuple<EnumValue, EnumValue> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumValue))]
            [DebuggerNonUserCode]
            internal EnumValueSequence(ValueTuple<EnumValue, EnumValue> item) => this.item = item;

            /// <summary>
            /// Marked as field 0 of case 1, so the printer shows the whole pair as that case's
            /// single field.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ValueTuple<EnumValue, EnumValue> Item => this.item;
        }

        // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
        // reads the fields of case EnumValue from the union type.
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        internal (int, Identifier, Property, ImmutableArray<Position>) EnumValueItem => ((EnumValueDetailed)this).Item;

        /// <summary>
        /// The class behind case 2. Its Item carries the same Field 2, 0 mapping as EnumValueItem
        /// on the base class, so both routes lead the printer to one payload.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(EnumValue.EnumValueDetailedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class EnumValueDetailed : EnumValue
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ValueTuple<int, Identifier, Property, ImmutableArray<Position>> item;

            [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumValue))]
            [DebuggerNonUserCode]
            internal EnumValueDetailed(
              ValueTuple<int, Identifier, Property, ImmutableArray<Position>> item)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ValueTuple<int, Identifier, Property, ImmutableArray<Position>> Item => this.item;
        }

        /// <summary>
        /// Debugger proxy for the empty case. The debugger shows this object in place of the case,
        /// and it has no browsable members, so the empty case expands to nothing.
        /// </summary>
        [SpecialName]
        internal class EnumValueEmptyDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EnumValue._EnumValueEmpty _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumValue))]
            [DebuggerNonUserCode]
            public EnumValueEmptyDebugView(EnumValue._EnumValueEmpty obj) => this._obj = obj;
        }

        /// <summary>
        /// Debugger proxy for the pair case; it shows only Item, so the internal field does not
        /// appear twice.
        /// </summary>
        [SpecialName]
        internal class EnumValueSequenceDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EnumValue.EnumValueSequence _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumValue))]
            [DebuggerNonUserCode]
            public EnumValueSequenceDebugView(EnumValue.EnumValueSequence obj) => this._obj = obj;

            /// <summary>
            /// Re-exposes the pair under the same field mapping as the case itself.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ValueTuple<EnumValue, EnumValue> Item => this._obj.item;
        }

        /// <summary>
        /// Debugger proxy for the detailed case; it exposes the four-part tuple as Item.
        /// </summary>
        [SpecialName]
        internal class EnumValueDetailedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal EnumValue.EnumValueDetailed _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumValue))]
            [DebuggerNonUserCode]
            public EnumValueDetailedDebugView(EnumValue.EnumValueDetailed obj) => this._obj = obj;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ValueTuple<int, Identifier, Property, ImmutableArray<Position>> Item => this._obj.item;
        }
    }
}

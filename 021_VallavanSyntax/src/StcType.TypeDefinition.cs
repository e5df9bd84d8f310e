/*
 * Models a closed set of type kinds as a tagged union: one base class whose readonly integer _tag
 * names the case, with a static New* factory for each case number from 0 to 31 and, for cases 0 to
 * 30, an Is* property that compares Tag with that same number. Each factory allocates a fresh case
 * object from the source positions it receives; TypeOption also takes a list of optional
 * identifiers. Each case number appears in two places, the CompilationMapping attribute on the
 * factory and the Is* test, and the two must agree for a value to be recognised as the case it was
 * built as. One shared instance with tag 100 is created once, outside that 0 to 31 range.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    [Serializable]
    [NoEquality]
    [NoComparison]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public partial class TypeDefinition
    {
        /// <summary>
        /// Holds the case number given to the constructor; being readonly, a value's case cannot
        /// change after construction, and DebuggerBrowsable.Never keeps the raw number out of the
        /// debugger's variable windows in favour of the DebuggerDisplay text.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// A single shared value built directly through the base constructor rather than through
        /// any New* factory; static readonly initialisation creates it once when the class is
        /// initialised, so every reader gets the same reference. Its tag 100 matches none of the
        /// case numbers 0 to 31 used below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TypeDefinition _unique_TypeAny = new TypeDefinition(100);
        /// <summary>
        /// DynamicDependency tells the .NET trimmer to keep TypeDefinition's public and non-public
        /// fields, properties and nested types whenever this constructor is kept, so code that
        /// reaches those members by reflection still finds them in a trimmed build.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
        [DebuggerNonUserCode]
        internal TypeDefinition(int _tag)
        {
            // The constructor only records the tag and does no range check, so any int is
            // accepted, including values outside 0 to 31 such as the 100 used above.
            this._tag = _tag;
        }

        /// <summary>
        /// CompilationMapping marks this method as the builder for union case 0, which is how
        /// FSharp.Core reflection links a case index to its factory. Each call allocates a new
        /// TypeAction; the positions argument goes straight to its constructor with no check here,
        /// so an empty or default ImmutableArray arrives unchanged.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static TypeDefinition NewTypeAction(ImmutableArray<Position> item) { return new TypeAction(item); }
        /// <summary>
        /// Each Is* test compares Tag with the number in its factory's CompilationMapping
        /// attribute; a value from NewTypeAction is therefore recognised by IsTypeAction because
        /// both use 0, and by no other test.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeAction => Tag == 0;

        /// <summary>
        /// Case 1 repeats the case 0 pattern: index 1 in the attribute, the same 1 in IsTypeBlob,
        /// and one allocation per call.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static TypeDefinition NewTypeBlob(ImmutableArray<Position> item) { return new TypeBlob(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeBlob => Tag == 1;

        /// <summary>
        /// DebuggerNonUserCode on each factory and test lets the debugger step over these one-line
        /// members when only user code is being debugged.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static TypeDefinition NewTypeDate(ImmutableArray<Position> item) { return new TypeDate(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeDate => Tag == 2;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static TypeDefinition NewTypeTime(ImmutableArray<Position> item) { return new TypeTime(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeTime => Tag == 3;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static TypeDefinition NewTypeInteger(ImmutableArray<Position> item) { return new TypeInteger(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeInteger => Tag == 4;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static TypeDefinition NewTypeBoolean(ImmutableArray<Position> item) { return new TypeBoolean(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeBoolean => Tag == 5;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static TypeDefinition NewTypeDateTime(ImmutableArray<Position> item) { return new TypeDateTime(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeDateTime => Tag == 6;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static TypeDefinition NewTypeDecimal(ImmutableArray<Position> item) { return new TypeDecimal(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeDecimal => Tag == 7;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        public static TypeDefinition NewTypeByte(ImmutableArray<Position> item) { return new TypeByte(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeByte => Tag == 8;

        /// <summary>
        /// Case 9 takes the same lone positions argument as every case except TypeOption; the
        /// positions are passed on without being copied or validated here.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        public static TypeDefinition NewTypeRecordRef(ImmutableArray<Position> item) { return new TypeRecordRef(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeRecordRef => Tag == 9;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        public static TypeDefinition NewTypeGUID(ImmutableArray<Position> item) { return new TypeGUID(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeGUID => Tag == 10;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        public static TypeDefinition NewTypeDialog(ImmutableArray<Position> item) { return new TypeDialog(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeDialog => Tag == 11;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
        public static TypeDefinition NewTypeExecutionMode(ImmutableArray<Position> item) { return new TypeExecutionMode(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeExecutionMode => Tag == 12;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
        public static TypeDefinition NewTypeChar(ImmutableArray<Position> item) { return new TypeChar(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeChar => Tag == 13;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
        public static TypeDefinition NewTypeDateFormula(ImmutableArray<Position> item) { return new TypeDateFormula(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeDateFormula => Tag == 14;

        /// <summary>
        /// Case 15 is the only case here that carries more than positions: item1 is an immutable F#
        /// list whose entries are FSharpOption&lt;Identifier&gt;, so an entry may be None, which is
        /// null at runtime, instead of an identifier, and the list itself may be empty; item2 is
        /// the positions array. Neither argument is checked before the TypeOption is built.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
        public static TypeDefinition NewTypeOption(FSharpList<FSharpOption<Identifier>> item1, ImmutableArray<Position> item2) { return new TypeOption(item1, item2); }
        /// <summary>
        /// Tests 15, the same index NewTypeOption declares; inserting a new case earlier in the
        /// list would shift every later number, and each attribute and Is* test after it would have
        /// to move together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeOption => Tag == 15;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
        public static TypeDefinition NewTypeTableFilter(ImmutableArray<Position> item) { return new TypeTableFilter(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeTableFilter => Tag == 16;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
        public static TypeDefinition NewTypeTransactionType(ImmutableArray<Position> item) { return new TypeTransactionType(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeTransactionType => Tag == 17;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
        public static TypeDefinition NewTypeClientType(ImmutableArray<Position> item) { return new TypeClientType(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeClientType => Tag == 18;

        /// <summary>
        /// Case 19 sits between TypeClientType at 18 and TypeInStream at 20; the numbers run
        /// without gaps from 0 to 31, so a case's tag equals its position in this list.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
        public static TypeDefinition NewTypeVariant(ImmutableArray<Position> item) { return new TypeVariant(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeVariant => Tag == 19;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
        public static TypeDefinition NewTypeInStream(ImmutableArray<Position> item) { return new TypeInStream(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeInStream => Tag == 20;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
        public static TypeDefinition NewTypeOutStream(ImmutableArray<Position> item) { return new TypeOutStream(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeOutStream => Tag == 21;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
        public static TypeDefinition NewTypeFieldRef(ImmutableArray<Position> item) { return new TypeFieldRef(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeFieldRef => Tag == 22;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
        public static TypeDefinition NewTypeKeyRef(ImmutableArray<Position> item) { return new TypeKeyRef(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeKeyRef => Tag == 23;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
        public static TypeDefinition NewTypeFile(ImmutableArray<Position> item) { return new TypeFile(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeFile => Tag == 24;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
        public static TypeDefinition NewTypeRecordID(ImmutableArray<Position> item) { return new TypeRecordID(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeRecordID => Tag == 25;

        /// <summary>
        /// NewTypeBigInteger and IsTypeBigInteger both use 26; if the two numbers differed,
        /// IsTypeBigInteger would report false for values this factory builds.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
        public static TypeDefinition NewTypeBigInteger(ImmutableArray<Position> item) { return new TypeBigInteger(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeBigInteger => Tag == 26;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
        public static TypeDefinition NewTypeDuration(ImmutableArray<Position> item) { return new TypeDuration(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeDuration => Tag == 27;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
        public static TypeDefinition NewTypeBigText(ImmutableArray<Position> item) { return new TypeBigText(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeBigText => Tag == 28;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
        public static TypeDefinition NewTypeFilterPageBuilder(ImmutableArray<Position> item) { return new TypeFilterPageBuilder(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeFilterPageBuilder => Tag == 29;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
        public static TypeDefinition NewTypeTextEncoding(ImmutableArray<Position> item) { return new TypeTextEncoding(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTypeTextEncoding => Tag == 30;

        /// <summary>
        /// Case 31 is the highest case number built in this class and follows the same pattern as
        /// the others: one new TypeTableConnectionType per call, with the positions passed on
        /// unchecked.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
        public static TypeDefinition NewTypeTableConnectionType(ImmutableArray<Position> item) { return new TypeTableConnectionType(item); }

    }
}

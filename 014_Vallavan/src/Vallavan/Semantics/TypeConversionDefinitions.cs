/*
 * Defines two closed result types for type-conversion semantics: Conversion, a set of 31 singleton
 * cases told apart by an integer tag, and TypeResolution, which is either a success carrying a
 * TypeDefinition or a failure carrying a string. Conversion cases are obtained through static
 * properties, and equality, ordering, hashing and Rank all depend only on the tag, so Rank follows
 * the same order as CompareTo. Both types render themselves through F# Core's printf "%A"
 * formatting for ToString and the debugger view. Callers build TypeResolution values with
 * NewSuccess or NewFailure and branch on IsSuccess, IsFailure or Tag before downcasting to read
 * Item.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Semantics
{
    /// <summary>
    /// Static holder that only groups the two nested types; it has no state of its own.
    /// </summary>
    public static class TypeConversionDefinitions
    {
        /// <summary>
        /// Enumeration-like class whose instances are told apart only by _tag; the declaration
        /// order of the cases below is the order used by CompareTo and Rank.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed class Conversion : IEquatable<Conversion>, IStructuralEquatable, IComparable<Conversion>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal, so code outside the assembly cannot add cases; an instance built here with
            /// an existing tag still equals the matching singleton because every comparison reads
            /// the tag.
            /// </summary>
            internal Conversion(int tag)
            {
                _tag = tag;
            }
            /// <summary>
            /// Holds 0 to 30 for the defined cases and is the sole input to identity, ordering,
            /// hashing and Rank.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// Tag 0, the lowest case: it sorts first and has Rank 1.
            /// </summary>
            internal static readonly Conversion _unique_FromJoker = new Conversion(0);

            public static Conversion FromJoker => _unique_FromJoker;

            /// <summary>
            /// Each Is* property tests the tag rather than the reference, so it also holds for a
            /// separately constructed instance with the same tag.
            /// </summary>
            public bool IsFromJoker => _tag == 0;


            internal static readonly Conversion _unique_ImplicitJoker = new Conversion(1);

            public static Conversion ImplicitJoker => _unique_ImplicitJoker;

            public bool IsImplicitJoker => _tag == 1;


            internal static readonly Conversion _unique_ImplicitArray = new Conversion(2);

            public static Conversion ImplicitArray => _unique_ImplicitArray;

            public bool IsImplicitArray => _tag == 2;


            internal static readonly Conversion _unique_NarrowingFromDotNet = new Conversion(3);

            public static Conversion NarrowingFromDotNet => _unique_NarrowingFromDotNet;

            public bool IsNarrowingFromDotNet => _tag == 3;


            internal static readonly Conversion _unique_WideningFromDotNet = new Conversion(4);

            public static Conversion WideningFromDotNet => _unique_WideningFromDotNet;

            public bool IsWideningFromDotNet => _tag == 4;


            internal static readonly Conversion _unique_PreservingFromDotNet = new Conversion(5);

            public static Conversion PreservingFromDotNet => _unique_PreservingFromDotNet;

            public bool IsPreservingFromDotNet => _tag == 5;


            internal static readonly Conversion _unique_NarrowingToDotNet = new Conversion(6);

            public static Conversion NarrowingToDotNet => _unique_NarrowingToDotNet;

            public bool IsNarrowingToDotNet => _tag == 6;


            internal static readonly Conversion _unique_WideningToDotNet = new Conversion(7);

            public static Conversion WideningToDotNet => _unique_WideningToDotNet;

            public bool IsWideningToDotNet => _tag == 7;


            internal static readonly Conversion _unique_PreservingToDotNet = new Conversion(8);

            public static Conversion PreservingToDotNet => _unique_PreservingToDotNet;

            public bool IsPreservingToDotNet => _tag == 8;


            internal static readonly Conversion _unique_NarrowingFromDotNetToDotNet = new Conversion(9);

            public static Conversion NarrowingFromDotNetToDotNet => _unique_NarrowingFromDotNetToDotNet;

            public bool IsNarrowingFromDotNetToDotNet => _tag == 9;


            internal static readonly Conversion _unique_WideningFromDotNetToDotNet = new Conversion(10);

            public static Conversion WideningFromDotNetToDotNet => _unique_WideningFromDotNetToDotNet;

            public bool IsWideningFromDotNetToDotNet => _tag == 10;


            internal static readonly Conversion _unique_PreservingFromDotNetToDotNet = new Conversion(11);

            public static Conversion PreservingFromDotNetToDotNet => _unique_PreservingFromDotNetToDotNet;

            public bool IsPreservingFromDotNetToDotNet => _tag == 11;


            internal static readonly Conversion _unique_ImplicitNumericToSmaller = new Conversion(12);

            public static Conversion ImplicitNumericToSmaller => _unique_ImplicitNumericToSmaller;

            public bool IsImplicitNumericToSmaller => _tag == 12;


            internal static readonly Conversion _unique_ImplicitTextToSmaller = new Conversion(13);

            public static Conversion ImplicitTextToSmaller => _unique_ImplicitTextToSmaller;

            public bool IsImplicitTextToSmaller => _tag == 13;


            internal static readonly Conversion _unique_ToOption = new Conversion(14);

            public static Conversion ToOption => _unique_ToOption;

            public bool IsToOption => _tag == 14;


            internal static readonly Conversion _unique_ToChar = new Conversion(15);

            public static Conversion ToChar => _unique_ToChar;

            public bool IsToChar => _tag == 15;


            internal static readonly Conversion _unique_ToVariant = new Conversion(16);

            public static Conversion ToVariant => _unique_ToVariant;

            public bool IsToVariant => _tag == 16;


            internal static readonly Conversion _unique_FromVariant = new Conversion(17);

            public static Conversion FromVariant => _unique_FromVariant;

            public bool IsFromVariant => _tag == 17;


            internal static readonly Conversion _unique_ToGuid = new Conversion(18);

            public static Conversion ToGuid => _unique_ToGuid;

            public bool IsToGuid => _tag == 18;


            internal static readonly Conversion _unique_ToText = new Conversion(19);

            public static Conversion ToText => _unique_ToText;

            public bool IsToText => _tag == 19;


            internal static readonly Conversion _unique_ImplicitRecord = new Conversion(20);

            public static Conversion ImplicitRecord => _unique_ImplicitRecord;

            public bool IsImplicitRecord => _tag == 20;


            internal static readonly Conversion _unique_ImplicitCodeunit = new Conversion(21);

            public static Conversion ImplicitCodeunit => _unique_ImplicitCodeunit;

            public bool IsImplicitCodeunit => _tag == 21;


            internal static readonly Conversion _unique_ImplicitInterface = new Conversion(22);

            public static Conversion ImplicitInterface => _unique_ImplicitInterface;

            public bool IsImplicitInterface => _tag == 22;


            internal static readonly Conversion _unique_ImplicitText = new Conversion(23);

            public static Conversion ImplicitText => _unique_ImplicitText;

            public bool IsImplicitText => _tag == 23;


            internal static readonly Conversion _unique_ToDecimal = new Conversion(24);

            public static Conversion ToDecimal => _unique_ToDecimal;

            public bool IsToDecimal => _tag == 24;


            internal static readonly Conversion _unique_ImplicitNumeric = new Conversion(25);

            public static Conversion ImplicitNumeric => _unique_ImplicitNumeric;

            public bool IsImplicitNumeric => _tag == 25;


            internal static readonly Conversion _unique_ImplicitOption = new Conversion(26);

            public static Conversion ImplicitOption => _unique_ImplicitOption;

            public bool IsImplicitOption => _tag == 26;


            internal static readonly Conversion _unique_ImplicitEnumCompatibility = new Conversion(27);

            public static Conversion ImplicitEnumCompatibility => _unique_ImplicitEnumCompatibility;

            public bool IsImplicitEnumCompatibility => _tag == 27;


            internal static readonly Conversion _unique_ImplicitEnumToInteger = new Conversion(28);

            public static Conversion ImplicitEnumToInteger => _unique_ImplicitEnumToInteger;

            public bool IsImplicitEnumToInteger => _tag == 28;


            internal static readonly Conversion _unique_ImplicitConstant = new Conversion(29);

            public static Conversion ImplicitConstant => _unique_ImplicitConstant;

            public bool IsImplicitConstant => _tag == 29;


            /// <summary>
            /// Tag 30, the highest case: it sorts last and has Rank 31.
            /// </summary>
            internal static readonly Conversion _unique_Identity = new Conversion(30);

            public static Conversion Identity => _unique_Identity;

            public bool IsIdentity => _tag == 30;

            /// <summary>
            /// Raw tag for callers that switch on a number; it equals Rank minus one for every
            /// defined case.
            /// </summary>
            public int Tag => _tag;

            /// <summary>
            /// Read by the DebuggerDisplay attribute above the class; "nq" shows the returned
            /// string without surrounding quotes.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<Conversion, string>>(new PrintfFormat<FSharpFunc<Conversion, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            /// <summary>
            /// Formats with F# "%+A", which prints the value in F# structured form.
            /// </summary>
            public override string ToString() => PrintFormatToString<FSharpFunc<Conversion, string>>(new PrintfFormat<FSharpFunc<Conversion, string>, Unit, string, string, Conversion>("%+A")).Invoke(this);

            /// <summary>
            /// Orders by tag difference, so the sign gives the order and the magnitude is the
            /// distance. For example, Identity (30) against FromJoker (0) returns 30, and the
            /// reverse returns -30. A null argument returns 1, which places null before any case.
            /// Tags stay between 0 and 30, so the subtraction cannot overflow.
            /// </summary>
            public int CompareTo(Conversion obj)
            {
                if (this == null)
                {
                    return ((obj == null) ? 0 : -1);
                }
                else if (obj == null)
                {
                    return 1;
                }
                else
                {
                    var value = this._tag;
                    var tag = obj._tag;
                    return ((value != tag) ? (value - tag) : 0);
                }
            }
            /// <summary>
            /// The cast throws InvalidCastException for a non-Conversion argument; null passes
            /// through and compares as described above.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((Conversion)obj);

            /// <summary>
            /// The comparer is ignored; ordering is always by tag.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) => this.CompareTo((Conversion)obj);

            /// <summary>
            /// The hash is the tag itself, which keeps it consistent with Equals because both read
            /// only _tag; the comparer is not consulted.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                return ((this == null) ? 0 : _tag);
            }
            /// <summary>
            /// Sealed so subclasses cannot break the tag-based hash and equality contract; it
            /// routes through the comparer overload, which returns the tag.
            /// </summary>
            public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Structural equality: true only when obj is a Conversion with the same tag; null or
            /// any other type gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this == null)
                {
                    return (obj == null);
                }
                else
                {
                    if (obj is Conversion)
                    {
                        Conversion obj2 = (Conversion)obj;
                        var value = this._tag;
                        var tag = obj2._tag;
                        return value == tag;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Maps tags 0 to 30 onto ranks 1 to 31, so a later case always ranks one higher than
            /// the case before it. For example, ImplicitConstant (tag 29) gives 30. Any tag outside
            /// that range falls back to 1, the same rank as FromJoker.
            /// </summary>
            public uint Rank
            {
                get
                {
                    return _tag switch
                    {
                        0 => 1,
                        1 => 2,
                        2 => 3,
                        3 => 4,
                        4 => 5,
                        5 => 6,
                        6 => 7,
                        7 => 8,
                        8 => 9,
                        9 => 10,
                        10 => 11,
                        11 => 12,
                        12 => 13,
                        13 => 14,
                        14 => 15,
                        15 => 16,
                        16 => 17,
                        17 => 18,
                        18 => 19,
                        19 => 20,
                        20 => 21,
                        21 => 22,
                        22 => 23,
                        23 => 24,
                        24 => 25,
                        25 => 26,
                        26 => 27,
                        27 => 28,
                        28 => 29,
                        29 => 30,
                        30 => 31,
                        _ => 1
                    };
                }
            }
            /// <summary>
            /// Typed equality: a null argument gives false, otherwise the tags decide.
            /// </summary>
            public bool Equals(Conversion obj)
            {
                if (this == null)
                {
                    return obj == null;
                }
                else
                {
                    if (obj != null)
                    {
                        Conversion obj2 = (Conversion)obj;
                        var value = this._tag;
                        var tag = obj2._tag;
                        return value == tag;
                    }
                    return false;
                }
            }
            /// <summary>
            /// Sealed like GetHashCode; it returns false for null or a non-Conversion before
            /// deferring to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is Conversion n && Equals(n);
            }
        }

        /// <summary>
        /// Two-case result of resolving a type: Success wraps the resolved TypeDefinition and
        /// Failure wraps a string. Tag and the Is* properties tell the cases apart by runtime type.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public abstract class TypeResolution
        {
            /// <summary>
            /// Internal, so only types in this assembly can derive; Success and Failure are the two
            /// nested cases.
            /// </summary>
            internal TypeResolution()
            {
            }

            /// <summary>
            /// Factory for the success case; the argument is stored as given, with no null check.
            /// </summary>
            public static TypeResolution NewSuccess(TypeDefinition item) => new Success(item);

            public bool IsSuccess => this is Success;

            /// <summary>
            /// Factory for the failure case; the string is stored as given, with no null check or
            /// validation.
            /// </summary>
            public static TypeResolution NewFailure(string item) => new Failure(item);

            public bool IsFailure => this is Failure;

            /// <summary>
            /// 1 for Failure and 0 for anything else, which in practice means Success.
            /// </summary>
            public int Tag => (this is Failure) ? 1 : 0;

            /// <summary>
            /// Used by the DebuggerDisplay attribute on this type and on both nested cases.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<TypeResolution, string>>(new PrintfFormat<FSharpFunc<TypeResolution, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            /// <summary>
            /// F# "%+A" formatting, which shows the case together with its payload.
            /// </summary>
            public override string ToString() => PrintFormatToString<FSharpFunc<TypeResolution, string>>(new PrintfFormat<FSharpFunc<TypeResolution, string>, Unit, string, string, TypeResolution>("%+A")).Invoke(this);

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Success : TypeResolution
            {
                /// <summary>
                /// Set only by the constructor and never changed afterwards.
                /// </summary>
                internal readonly TypeDefinition item;

                internal Success(TypeDefinition item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Read this only after IsSuccess is true, because the object has to be downcast to
                /// Success to reach it.
                /// </summary>
                public TypeDefinition Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Failure : TypeResolution
            {
                /// <summary>
                /// The payload of the failure case, set once by the constructor.
                /// </summary>
                internal readonly string item;

                internal Failure(string item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Reached only after downcasting to Failure, typically following an IsFailure
                /// check.
                /// </summary>
                public string Item => item;
            }
        }
    }
}

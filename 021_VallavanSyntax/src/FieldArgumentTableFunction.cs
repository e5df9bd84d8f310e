/*
 * Defines a closed set of 21 named cases, each tagged with an integer from 0 to 20, where every
 * case is one shared instance created once in a static readonly field. Callers get a case through
 * its static property and test it with the matching Is property, which checks Tag rather than the
 * reference. Equality, hashing and ordering all reduce to the single _tag field, so two instances
 * with the same tag are equal and cases sort by tag number. Text for ToString and the debugger
 * comes from F# Core's structured printf formatting of the instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// Sealed type marked to F# Core as a sum type, so F# code sees each static property as a union
    /// case. Cases are numbered in ordinal alphabetical order of their names, so CompareTo sorts
    /// them alphabetically. Inserting a new case in the middle means renumbering every later
    /// _unique_ field, UnionCase index and Is test together.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class FieldArgumentTableFunction : IEquatable<FieldArgumentTableFunction>, IStructuralEquatable, IComparable<FieldArgumentTableFunction>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Returns the shared tag-0 instance instead of building a new object, so repeated reads
        /// give the same reference and the reference shortcuts in Equals and CompareTo usually
        /// succeed at once.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction CALCFIELDS
        {
            // The UnionCase index must equal the tag passed to the matching _unique_ constructor
            // call, here 0, or F# code would map this case to the wrong tag.
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_CALCFIELDS;
            }
        }

        /// <summary>
        /// Tests Tag rather than comparing with CALCFIELDS by reference, so any instance built with
        /// tag 0 inside the assembly also counts as this case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCALCFIELDS => Tag == 0;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction CALCSUMS
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_CALCSUMS;
            }
        }

        /// <summary>
        /// Same pattern as the other Is properties: true only for tag 1, and exactly one of the 21
        /// Is properties is true for a tag from 0 to 20.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCALCSUMS => Tag == 1;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction COPYFILTER
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_COPYFILTER;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCOPYFILTER => Tag == 2;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction FIELDACTIVE
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_FIELDACTIVE;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFIELDACTIVE => Tag == 3;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction FIELDCAPTION
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_FIELDCAPTION;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFIELDCAPTION => Tag == 4;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction FIELDERROR
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get
            {
                return _unique_FIELDERROR;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFIELDERROR => Tag == 5;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction FIELDNAME
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            get
            {
                return _unique_FIELDNAME;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFIELDNAME => Tag == 6;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction FIELDNO
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            get
            {
                return _unique_FIELDNO;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFIELDNO => Tag == 7;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction GETASCENDING
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            get
            {
                return _unique_GETASCENDING;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGETASCENDING => Tag == 8;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction GETFILTER
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            get
            {
                return _unique_GETFILTER;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGETFILTER => Tag == 9;

        /// <summary>
        /// GETRANGEMAX has tag 10 and GETRANGEMIN has tag 11, so GETRANGEMAX sorts first, following
        /// the alphabetical numbering and not any max/min meaning.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction GETRANGEMAX
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            get
            {
                return _unique_GETRANGEMAX;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGETRANGEMAX => Tag == 10;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction GETRANGEMIN
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            get
            {
                return _unique_GETRANGEMIN;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGETRANGEMIN => Tag == 11;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction MODIFYALL
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            get
            {
                return _unique_MODIFYALL;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMODIFYALL => Tag == 12;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction RELATION
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
            get
            {
                return _unique_RELATION;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRELATION => Tag == 13;

        /// <summary>
        /// SETASCENDING (14) sorts before SETAUTOCALCFIELDS (15) because the numbering compares the
        /// names ordinally, and "SETAS" comes before "SETAU".
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction SETASCENDING
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
            get
            {
                return _unique_SETASCENDING;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSETASCENDING => Tag == 14;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction SETAUTOCALCFIELDS
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
            get
            {
                return _unique_SETAUTOCALCFIELDS;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSETAUTOCALCFIELDS => Tag == 15;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction SETCURRENTKEY
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
            get
            {
                return _unique_SETCURRENTKEY;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSETCURRENTKEY => Tag == 16;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction SETFILTER
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
            get
            {
                return _unique_SETFILTER;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSETFILTER => Tag == 17;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction SETRANGE
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
            get
            {
                return _unique_SETRANGE;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSETRANGE => Tag == 18;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction TESTFIELD
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
            get
            {
                return _unique_TESTFIELD;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTESTFIELD => Tag == 19;

        /// <summary>
        /// VALIDATE holds the highest tag, 20, so it compares greater than every other case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static FieldArgumentTableFunction VALIDATE
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
            get
            {
                return _unique_VALIDATE;
            }
        }

        /// <summary>
        /// Last Is test; a tag above 20 or below 0 would make every Is property false, because the
        /// constructor does not check its range.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsVALIDATE => Tag == 20;

        /// <summary>
        /// The only per-instance state; it is set once in the constructor and drives case tests,
        /// equality, hashing and ordering alike.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// Shared instances are created during type initialization, before any static property can
        /// return them, so the properties never return null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_CALCFIELDS = new FieldArgumentTableFunction(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_CALCSUMS = new FieldArgumentTableFunction(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_COPYFILTER = new FieldArgumentTableFunction(2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_FIELDACTIVE = new FieldArgumentTableFunction(3);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_FIELDCAPTION = new FieldArgumentTableFunction(4);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_FIELDERROR = new FieldArgumentTableFunction(5);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_FIELDNAME = new FieldArgumentTableFunction(6);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_FIELDNO = new FieldArgumentTableFunction(7);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_GETASCENDING = new FieldArgumentTableFunction(8);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_GETFILTER = new FieldArgumentTableFunction(9);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_GETRANGEMAX = new FieldArgumentTableFunction(10);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_GETRANGEMIN = new FieldArgumentTableFunction(11);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_MODIFYALL = new FieldArgumentTableFunction(12);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_RELATION = new FieldArgumentTableFunction(13);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_SETASCENDING = new FieldArgumentTableFunction(14);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_SETAUTOCALCFIELDS = new FieldArgumentTableFunction(15);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_SETCURRENTKEY = new FieldArgumentTableFunction(16);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_SETFILTER = new FieldArgumentTableFunction(17);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_SETRANGE = new FieldArgumentTableFunction(18);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_TESTFIELD = new FieldArgumentTableFunction(19);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FieldArgumentTableFunction _unique_VALIDATE = new FieldArgumentTableFunction(20);

        /// <summary>
        /// DynamicDependency tells the trimmer to keep this type's fields, properties and nested
        /// types, which the reflection-based %A printing in __DebugDisplay and ToString reads at
        /// run time. The constructor is internal, so code outside the assembly can only use the 21
        /// shared instances.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FieldArgumentTableFunction))]
        [DebuggerNonUserCode]
        internal FieldArgumentTableFunction(int _tag)
        {
            // Stores the tag without validation; callers inside the assembly must pass 0 to 20 for
            // the Is properties to recognise the instance.
            this._tag = _tag;
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute; it returns object, and the attribute's nq specifier
        /// shows the resulting string without surrounding quotes.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Builds an F# Core format with the %A structured specifier and its flags, then
            // invokes it on this instance to get the display string.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FieldArgumentTableFunction, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same F# Core structured formatting with the %+A specifier, so the text comes
        /// from reflection over the case rather than from a hand-written switch.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FieldArgumentTableFunction, string>, Unit, string, string, FieldArgumentTableFunction>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Public read-only view of _tag, which every Is property uses.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        /// <summary>
        /// Orders cases by tag. The reference check returns 0 at once for the shared instances, and
        /// a null argument returns 1, so any case sorts after null. For example, SETRANGE (18)
        /// compared with CALCFIELDS (0) reaches Operators.Compare(18, 0) and gets a positive
        /// result.
        /// </summary>
        public int CompareTo(FieldArgumentTableFunction obj)
        {
            if ((object)this == obj)
            {
                return 0;
            }

            if (null == obj)
            {
                return 1;
            }

            int tag = _tag;
            int tag2 = obj._tag;
            // Equal tags return 0 here without calling Operators.Compare, which also covers two
            // separate instances that carry the same tag.
            if (tag == tag2)
            {
                return 0;
            }
            // Integer comparison of the tags; a negative result means this case sorts before obj.
            return Operators.Compare(tag, tag2);
        }

        /// <summary>
        /// Casts and then delegates to the typed overload. A null argument casts to null and
        /// returns 1, but an object of another type throws InvalidCastException from the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((FieldArgumentTableFunction)obj);
        }

        /// <summary>
        /// Gives the same result as the typed CompareTo: a reference shortcut, 1 for null, then tag
        /// comparison. The cast throws for an argument of another type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            FieldArgumentTableFunction fieldArgumentTableFunction = (FieldArgumentTableFunction)obj;
            if ((object)this == fieldArgumentTableFunction)
            {
                return 0;
            }

            if ((object)fieldArgumentTableFunction == null)
            {
                return 1;
            }

            // Both tags are read first so that equal tags give 0 before the general comparison
            // runs.
            int tag = _tag;
            int tag2 = fieldArgumentTableFunction._tag;
            if (tag == tag2)
            {
                return 0;
            }
            return Operators.Compare(tag, tag2);
        }

        /// <summary>
        /// The hash is the tag itself, so CALCFIELDS hashes to 0 and VALIDATE to 20. Because Equals
        /// also compares only tags, equal instances always get equal hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                return 0;
            }

            return _tag;
        }

        /// <summary>
        /// Routes through F# Core's generic equality comparer, so plain .NET hashing and F#
        /// structural hashing give the same value, the tag.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality: true for the same reference, false for null, otherwise true exactly
        /// when the tags match.
        /// </summary>
        public bool Equals(FieldArgumentTableFunction obj, IEqualityComparer comp)
        {
            if ((object)this == obj)
            {
                return true;
            }

            if (null == obj)
            {
                return false;
            }

            // Different tags mean different cases; when the tags match, the instances are equal
            // even if they are separate objects.
            if (_tag != obj._tag)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike CompareTo(object), a null argument or one of another type returns false here
        /// instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is FieldArgumentTableFunction fieldArgumentTableFunction))
            {
                return false;
            }
            return this.Equals(fieldArgumentTableFunction, comp);
        }

        /// <summary>
        /// Typed equality with the same steps as the structural overload: reference shortcut, then
        /// null check, then tag comparison.
        /// </summary>
        public bool Equals(FieldArgumentTableFunction obj)
        {
            if ((object)this == obj)
            {
                return true;
            }

            if (null == obj)
            {
                return false;
            }

            if (_tag != obj._tag)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Agrees with GetHashCode, so cases work correctly as dictionary keys and in hash sets;
        /// any non-FieldArgumentTableFunction argument, including null, gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (!(obj is FieldArgumentTableFunction fieldArgumentTableFunction))
            {
                return false;
            }
            return Equals(fieldArgumentTableFunction);
        }
    }
}

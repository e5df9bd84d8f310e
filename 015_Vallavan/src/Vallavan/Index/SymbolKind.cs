/*
 * Defines a closed set of 31 named cases, each an immutable object that carries only an integer
 * tag from 0 to 30, with one shared static instance per case. Callers get a case from its static
 * property and then test it with the matching IsX property or read Tag. Equality, hashing and
 * ordering all reduce to comparing tags, so sort order follows declaration order from Codeunit (0)
 * to FieldAttribute (30). ToString and the debugger view both format the value with F#'s %A
 * printer, which shows the case by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    /// <summary>
    /// The CompilationMapping SumType attribute makes F# code treat this class as a union type, and
    /// RequireQualifiedAccess makes F# callers write SymbolKind.Table rather than a bare Table. The
    /// class is sealed, so no subclass can add state that the tag-only equality and comparison
    /// below would ignore.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [RequireQualifiedAccess]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class SymbolKind : IEquatable<SymbolKind>, System.Collections.IStructuralEquatable, IComparable<SymbolKind>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// DynamicDependency tells the trimmer to keep this type's fields, properties and nested
        /// types whenever the constructor is kept. Reflection-based formatting such as the %A
        /// printer can then still find them after trimming.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolKind))]
        internal SymbolKind(int _tag) { this._tag = _tag; }
        /// <summary>
        /// Every case property returns the one instance held in its static field, so repeated reads
        /// give the same reference. The UnionCase index given here (0) must equal the tag stored in
        /// that instance.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static SymbolKind Codeunit
        {
            get
            {
                return _unique_Codeunit;
            }
        }
        /// <summary>
        /// Compares the tag rather than the reference, so this is also true for any other instance
        /// built with tag 0 through the internal constructor.
        /// </summary>
        public bool IsCodeunit
        {
            get
            {
                return _tag == 0;
            }
        }
        /// <summary>
        /// Tag 1, so Table sorts after Codeunit and before every other case.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static SymbolKind Table
        {
            get
            {
                return _unique_Table;
            }
        }
        /// <summary>
        /// Each IsX property checks one fixed tag, and the tags are distinct, so at most one IsX is
        /// true for any instance.
        /// </summary>
        public bool IsTable
        {
            get
            {
                return _tag == 1;
            }
        }
        /// <summary>
        /// The case index 2 here, the check in IsForm and the 2 passed to the constructor of
        /// _unique_Form have to stay in step.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static SymbolKind Form
        {
            get
            {
                return _unique_Form;
            }
        }
        public bool IsForm
        {
            get
            {
                return _tag == 2;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        public static SymbolKind Page
        {
            get
            {
                return _unique_Page;
            }
        }
        public bool IsPage
        {
            get
            {
                return _tag == 3;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        public static SymbolKind Report
        {
            get
            {
                return _unique_Report;
            }
        }
        public bool IsReport
        {
            get
            {
                return _tag == 4;
            }
        }
        /// <summary>
        /// MenuSuite carries tag 5; the CompareTo overloads rank it above Report (4) and below
        /// Query (6).
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        public static SymbolKind MenuSuite
        {
            get
            {
                return _unique_MenuSuite;
            }
        }
        public bool IsMenuSuite
        {
            get
            {
                return _tag == 5;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        public static SymbolKind Query
        {
            get
            {
                return _unique_Query;
            }
        }
        public bool IsQuery
        {
            get
            {
                return _tag == 6;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
        public static SymbolKind XmlPort
        {
            get
            {
                return _unique_XmlPort;
            }
        }
        public bool IsXmlPort
        {
            get
            {
                return _tag == 7;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
        public static SymbolKind Dataport
        {
            get
            {
                return _unique_Dataport;
            }
        }
        /// <summary>
        /// Dataport's check is tag 8; renumbering the static field without changing this line would
        /// make IsDataport false for Dataport itself.
        /// </summary>
        public bool IsDataport
        {
            get
            {
                return _tag == 8;
            }
        }
        /// <summary>
        /// Variable (9) is the first case after the object-level cases that run from 0 to 8. Any
        /// sorted collection of kinds lists those object cases first.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
        public static SymbolKind Variable
        {
            get
            {
                return _unique_Variable;
            }
        }
        public bool IsVariable
        {
            get
            {
                return _tag == 9;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
        public static SymbolKind Parameter
        {
            get
            {
                return _unique_Parameter;
            }
        }
        public bool IsParameter
        {
            get
            {
                return _tag == 10;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
        public static SymbolKind Procedure
        {
            get
            {
                return _unique_Procedure;
            }
        }
        public bool IsProcedure
        {
            get
            {
                return _tag == 11;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
        public static SymbolKind Event
        {
            get
            {
                return _unique_Event;
            }
        }
        public bool IsEvent
        {
            get
            {
                return _tag == 12;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
        public static SymbolKind Trigger
        {
            get
            {
                return _unique_Trigger;
            }
        }
        public bool IsTrigger
        {
            get
            {
                return _tag == 13;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
        public static SymbolKind Field
        {
            get
            {
                return _unique_Field;
            }
        }
        public bool IsField
        {
            get
            {
                return _tag == 14;
            }
        }
        /// <summary>
        /// Key carries tag 15, which is also its hash code, as GetHashCode returns the tag.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
        public static SymbolKind Key
        {
            get
            {
                return _unique_Key;
            }
        }
        public bool IsKey
        {
            get
            {
                return _tag == 15;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
        public static SymbolKind FieldGroup
        {
            get
            {
                return _unique_FieldGroup;
            }
        }
        public bool IsFieldGroup
        {
            get
            {
                return _tag == 16;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
        public static SymbolKind Property
        {
            get
            {
                return _unique_Property;
            }
        }
        public bool IsProperty
        {
            get
            {
                return _tag == 17;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
        public static SymbolKind RequestPage
        {
            get
            {
                return _unique_RequestPage;
            }
        }
        public bool IsRequestPage
        {
            get
            {
                return _tag == 18;
            }
        }
        /// <summary>
        /// DataItem carries tag 19. Comparing it against Column (20) gives 19 - 20 = -1.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
        public static SymbolKind DataItem
        {
            get
            {
                return _unique_DataItem;
            }
        }
        /// <summary>
        /// A tag test like every IsX property, so it gives the same answer however the DataItem
        /// value was obtained.
        /// </summary>
        public bool IsDataItem
        {
            get
            {
                return _tag == 19;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 20)]
        public static SymbolKind Column
        {
            get
            {
                return _unique_Column;
            }
        }
        public bool IsColumn
        {
            get
            {
                return _tag == 20;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 21)]
        public static SymbolKind Control
        {
            get
            {
                return _unique_Control;
            }
        }
        public bool IsControl
        {
            get
            {
                return _tag == 21;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 22)]
        public static SymbolKind Action
        {
            get
            {
                return _unique_Action;
            }
        }
        public bool IsAction
        {
            get
            {
                return _tag == 22;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 23)]
        public static SymbolKind Area
        {
            get
            {
                return _unique_Area;
            }
        }
        public bool IsArea
        {
            get
            {
                return _tag == 23;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 24)]
        public static SymbolKind Section
        {
            get
            {
                return _unique_Section;
            }
        }
        public bool IsSection
        {
            get
            {
                return _tag == 24;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 25)]
        public static SymbolKind RequestForm
        {
            get
            {
                return _unique_RequestForm;
            }
        }
        public bool IsRequestForm
        {
            get
            {
                return _tag == 25;
            }
        }
        /// <summary>
        /// TableElement, TextElement and FieldElement take consecutive tags 26 to 28, so they sort
        /// next to each other.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 26)]
        public static SymbolKind TableElement
        {
            get
            {
                return _unique_TableElement;
            }
        }
        public bool IsTableElement
        {
            get
            {
                return _tag == 26;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 27)]
        public static SymbolKind TextElement
        {
            get
            {
                return _unique_TextElement;
            }
        }
        public bool IsTextElement
        {
            get
            {
                return _tag == 27;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 28)]
        public static SymbolKind FieldElement
        {
            get
            {
                return _unique_FieldElement;
            }
        }
        public bool IsFieldElement
        {
            get
            {
                return _tag == 28;
            }
        }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 29)]
        public static SymbolKind TextAttribute
        {
            get
            {
                return _unique_TextAttribute;
            }
        }
        public bool IsTextAttribute
        {
            get
            {
                return _tag == 29;
            }
        }
        /// <summary>
        /// FieldAttribute has the highest tag (30), so it sorts last, and CompareTo never returns
        /// more than 30 or less than -30.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 30)]
        public static SymbolKind FieldAttribute
        {
            get
            {
                return _unique_FieldAttribute;
            }
        }
        /// <summary>
        /// True only for tag 30, the top of the 0 to 30 range.
        /// </summary>
        public bool IsFieldAttribute
        {
            get
            {
                return _tag == 30;
            }
        }
        /// <summary>
        /// Exposes the raw 0 to 30 number. Code that switches on it or stores it depends on
        /// declaration order: inserting a case after Table would shift Form from 2 to 3 and every
        /// later tag by one.
        /// </summary>
        public int Tag
        {
            get { return _tag; }
        }
        /// <summary>
        /// Called by the debugger through the DebuggerDisplay expression on the class. The nq
        /// specifier there drops the quotes around the returned string.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay()
        {
            // Formats this value with F#'s %A structured printer, which renders a case by its
            // name. The flags in the format string adjust only layout, not which case is shown.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SymbolKind, string>>((PrintfFormat<FSharpFunc<SymbolKind, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<SymbolKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            // Uses the same %A printer, so callers that log or store ToString output get case
            // names such as Table rather than the tag number.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SymbolKind, string>>((PrintfFormat<FSharpFunc<SymbolKind, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<SymbolKind, string>, Unit, string, string, SymbolKind>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by tag, so sorting follows declaration order. A null argument sorts before any
        /// case.
        /// </summary>
        public int CompareTo(SymbolKind? obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    // Both tags lie in 0 to 30, so their difference stays within -30 to 30 and
                    // cannot overflow. For example, Table (1) against Page (3) gives 1 - 3 = -2,
                    // so Table comes first.
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                        return 0;

                    return num - num2;
                }

                // An instance compared with a null argument is always greater.
                return 1;
            }

            // This branch and the final return keep the ordering antisymmetric: null against an
            // instance gives -1, and null against null gives 0.
            if (obj is not null)
                return -1;

            return 0;
        }
        /// <summary>
        /// Non-generic overload, used by untyped sorts such as sorting an object array or an
        /// ArrayList. The cast throws InvalidCastException when obj is neither null nor a
        /// SymbolKind.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((SymbolKind?)obj);
        }
        /// <summary>
        /// Structural comparison entry point. The comparer is never consulted because a case has no
        /// values besides its tag, so the result always matches CompareTo(SymbolKind).
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast runs before any comparison, so an argument of another type throws here, as
            // in the plain object overload.
            SymbolKind obj2 = (SymbolKind?)obj;
            if (this is not null)
            {
                if ((SymbolKind?)obj is not null)
                {
                    int num = _tag;
                    int num2 = obj2._tag;
                    if (num == num2)
                        return 0;

                    return num - num2;
                }

                return 1;
            }

            if ((SymbolKind?)obj is not null)
                return -1;

            return 0;
        }
        /// <summary>
        /// The hash is the tag itself, so Report hashes to 4. Equal cases always give equal hashes,
        /// and distinct cases never share one, which keeps this consistent with Equals.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            return (this is not null) ? _tag : 0;
        }
        /// <summary>
        /// Routes through the structural overload with F#'s generic equality comparer. That
        /// overload ignores the comparer, so the result is simply the tag.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Two values are equal exactly when their tags match. The comparer is unused because there
        /// are no nested values to compare.
        /// </summary>
        public bool Equals(SymbolKind? obj, System.Collections.IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    return num == num2;
                }

                return false;
            }

            return obj is null;
        }
        /// <summary>
        /// Unlike the CompareTo(object) overloads, this returns false instead of throwing when obj
        /// is null or not a SymbolKind.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            SymbolKind obj2 = this;
            SymbolKind symbolKind = obj as SymbolKind;
            return (symbolKind != null) && obj2.Equals(symbolKind, comp);
        }
        /// <summary>
        /// The IEquatable implementation used by generic collections, such as Dictionary keys with
        /// the default comparer. It runs the same tag test, so two instances built with the same
        /// tag count as equal.
        /// </summary>
        public bool Equals(SymbolKind? obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    return num == num2;
                }

                return false;
            }

            return obj is null;
        }
        /// <summary>
        /// Used by object-based collections and object.Equals. A null obj, or one of another type,
        /// fails the as-cast and gives false.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            SymbolKind? symbolKind = obj as SymbolKind;
            return (symbolKind != null) && Equals(symbolKind);
        }
        /// <summary>
        /// The only instance state. It is readonly and set once by the constructor, so a case can
        /// never change its tag, its hash or its place in sort order.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each case instance is created once, during static initialization of the type. The number
        /// passed here must match the UnionCase index on the public property and the tag checked by
        /// the matching IsX property; otherwise IsX, Tag and ordering disagree.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Codeunit = new SymbolKind(0);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Table = new SymbolKind(1);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Form = new SymbolKind(2);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Page = new SymbolKind(3);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Report = new SymbolKind(4);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_MenuSuite = new SymbolKind(5);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Query = new SymbolKind(6);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_XmlPort = new SymbolKind(7);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Dataport = new SymbolKind(8);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Variable = new SymbolKind(9);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Parameter = new SymbolKind(10);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Procedure = new SymbolKind(11);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Event = new SymbolKind(12);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Trigger = new SymbolKind(13);

        /// <summary>
        /// Field carries tag 14, and FieldGroup further down carries tag 16, with Key (15) between
        /// them in sort order.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Field = new SymbolKind(14);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Key = new SymbolKind(15);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_FieldGroup = new SymbolKind(16);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Property = new SymbolKind(17);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_RequestPage = new SymbolKind(18);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_DataItem = new SymbolKind(19);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Column = new SymbolKind(20);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Control = new SymbolKind(21);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Action = new SymbolKind(22);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Area = new SymbolKind(23);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_Section = new SymbolKind(24);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_RequestForm = new SymbolKind(25);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_TableElement = new SymbolKind(26);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_TextElement = new SymbolKind(27);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_FieldElement = new SymbolKind(28);

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_TextAttribute = new SymbolKind(29);

        /// <summary>
        /// This is the last case and the highest tag; a new case added after it would take tag 31
        /// without shifting any existing tag.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SymbolKind _unique_FieldAttribute = new SymbolKind(30);
    }
}

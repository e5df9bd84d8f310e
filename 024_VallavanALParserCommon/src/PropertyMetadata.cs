/*
 * Keeps a table of named properties, each paired with one of 34 value kinds. add puts an entry
 * into a dictionary the caller passes in. If the insert fails, it raises a new exception whose
 * message names the key. TryGet and All read the shared Properties dictionary. PropertyType is a
 * closed set of kinds, and each kind is a cached instance known only by an integer tag, which
 * drives equality, ordering, hashing and the upper-case Name. The record m pairs a name with a
 * kind; it compares by ordinal name first and by kind tag second.
 */
namespace Vallavan.ALParser.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Core;

    /// <summary>
    /// AutoOpen lets F# code that opens the namespace use TryGet and All without the
    /// PropertyMetadata prefix. C# callers still have to qualify them.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class PropertyMetadata
    {
        /// <summary>
        /// Inserts one entry keyed by name into the given map. The m record is built from the same
        /// name, so the entry's key and its record's Name are the same string. Because the map is a
        /// parameter, the caller chooses which dictionary is filled; Properties is one such
        /// dictionary. A failed insert, such as a duplicate key (ArgumentException) or a null name
        /// (ArgumentNullException), is raised again as a new exception whose message names the key.
        /// </summary>
        internal static void add(
            Dictionary<string, PropertyMetadata.m> map, 
            string name, 
            PropertyMetadata.PropertyType pt)
        {
            // Only the insert can fail here, because the m constructor just stores its two
            // arguments.
            try
            {
                // Dictionary.Add throws on an existing key rather than overwriting it, so each
                // name can be added only once per map.
                map.Add(name, new PropertyMetadata.m(name, pt));
            }
            catch (System.Exception caught)
            {
                // A catch block can receive a RuntimeWrappedException when something was thrown
                // that is not an Exception. In that case the wrapped object replaces the wrapper,
                // so the message shows what was actually thrown.
                object unwrapped = caught is System.Runtime.CompilerServices.RuntimeWrappedException exception
                    ? exception.WrappedException
                    : caught;
                // From here on the caught value is treated as an Exception, because the
                // formatter's second argument is typed as Exception.
                System.Exception ex = (System.Exception)unwrapped;
                // This is a failwithf-style formatter. Once it has both a string and an exception,
                // it formats "Could not add key %s: %A" and raises an exception with that text. If
                // "Caption" is already present, the message reads "Could not add key Caption: "
                // followed by the %A rendering of the ArgumentException.
                Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>> fail = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Exception, Microsoft.FSharp.Core.Unit>>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, System.Tuple<string, System.Exception>>("Could not add key %s: %A"));
                // InvokeFast applies both curried arguments in one call. This is where the
                // exception is raised, so a failed insert ends add by throwing. The first
                // exception appears only inside the message text, not as an inner exception.
                Microsoft.FSharp.Core.FSharpFunc<string, System.Exception>.InvokeFast<Microsoft.FSharp.Core.Unit>(fail, name, ex);
            }
        }

        /// <summary>
        /// Looks up name in Properties and returns Some with the stored record, or None when the
        /// key is absent. None is represented by null, so C# callers test the result against null
        /// before reading Value. Key matching follows whatever comparer Properties was created
        /// with. A null name makes TryGetValue throw ArgumentNullException rather than return None.
        /// </summary>
        public static FSharpOption<PropertyMetadata.m> TryGet(string name)
        {
            PropertyMetadata.m property;
            if (Properties.TryGetValue(name, out property))
            {
                return FSharpOption<PropertyMetadata.m>.Some(property);
            }
            return null;
        }

        /// <summary>
        /// Returns the live value view of Properties, not a copy. Entries added later show up in
        /// it, and enumerating it while the dictionary changes throws InvalidOperationException.
        /// The order is the dictionary's own, not sorted by name or kind; sort with m's CompareTo
        /// when order matters.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static System.Collections.Generic.Dictionary<string, PropertyMetadata.m>.ValueCollection All
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            get
            {
                return PropertyMetadata.Properties.Values;
            }
        }

        /// <summary>
        /// A shared object kept in static storage. Because it is returned as object, it can serve
        /// as a lock target for lock or Monitor.
        /// </summary>
        internal static object monitor { [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)][System.Diagnostics.DebuggerNonUserCodeAttribute]get { return a.p.ar; } }
        /// <summary>
        /// The dictionary behind TryGet and All. add fills whatever map it is handed, so only
        /// entries added to this dictionary are visible to those two readers.
        /// </summary>
        internal static System.Collections.Generic.Dictionary<string, PropertyMetadata.m> Properties { [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)][System.Diagnostics.DebuggerNonUserCodeAttribute]get { return a.p.at; } }
        /// <summary>
        /// A readable and writable flag kept in static storage alongside Properties.
        /// </summary>
        internal static bool isInitialized { [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)][System.Diagnostics.DebuggerNonUserCodeAttribute]get { return a.p.au; } [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)][System.Diagnostics.DebuggerNonUserCodeAttribute]set { a.p.au = value; } }

        /// <summary>
        /// A closed set of 34 value kinds with tags 0 to 33. Every comparison, every hash and the
        /// Name string come from the integer tag alone, so two instances with the same tag are
        /// equal even if they are different objects. RequireQualifiedAccess makes F# code write
        /// PropertyType.Label rather than Label. The class is sealed, so no subclass can add state
        /// that tag-only equality would ignore.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [RequireQualifiedAccess]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class PropertyType
            : IEquatable<PropertyType>, IStructuralEquatable, IComparable<PropertyType>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The constructor is internal, so code outside the assembly reaches only the cached
            /// instances, through the static properties. Code inside the assembly could pass any
            /// int. A tag outside 0–33 would still compare and hash, but Name would report BOOLEAN
            /// for it.
            /// </summary>
            [DebuggerNonUserCodeAttribute]
            internal PropertyType(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Supplies the text the debugger shows through DebuggerDisplay, rendering this value
            /// with F# structured formatting.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCodeAttribute]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PropertyMetadata.PropertyType, string>>(new PrintfFormat<FSharpFunc<PropertyMetadata.PropertyType, string>, Unit, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses F# %+A structured printing rather than Name, so the text differs from the
            /// upper-case Name string. Use Name when a fixed upper-case form is needed.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PropertyMetadata.PropertyType, string>>(new PrintfFormat<FSharpFunc<PropertyMetadata.PropertyType, string>, Unit, string, string, PropertyMetadata.PropertyType>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag, which follows declaration order, not alphabetical order:
            /// InterfaceImplementations (6) sorts before CommaSeparatedIdentifierOrLiteral (7). The
            /// result is the raw tag difference, so Label (14) against Literal (16) gives -2; read
            /// only the sign. Against a null argument the result is 1, so null sorts first.
            /// </summary>
            public int CompareTo(PropertyMetadata.PropertyType obj)
            {
                if (this != null)
                {
                    if ((PropertyMetadata.PropertyType)obj != null)
                    {
                        int num = _tag;
                        int obj2 = obj._tag;
                        if (num == obj2)
                        {
                            return 0;
                        }
                        return num - obj2;
                    }
                    return 1;
                }
                if ((PropertyMetadata.PropertyType)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts the object and passes it to the typed overload. A null object arrives as a
            /// null PropertyType and yields 1. An object of another type throws
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((PropertyMetadata.PropertyType)obj);
            }

            /// <summary>
            /// The comparer argument is never used, because the result depends only on the two
            /// tags, as in the typed overload. This is why m can pass any comparer through without
            /// changing the ordering. As above, an object of another type throws
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                PropertyMetadata.PropertyType valueType = (PropertyMetadata.PropertyType)obj;
                if (this != null)
                {
                    if ((PropertyMetadata.PropertyType)obj != null)
                    {
                        int num = _tag;
                        int valueType2 = valueType._tag;
                        if (num == valueType2)
                        {
                            return 0;
                        }
                        return num - valueType2;
                    }
                    return 1;
                }
                if ((PropertyMetadata.PropertyType)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The hash is the tag itself; for example, TableView hashes to 31. Every instance of
            /// one kind therefore shares a hash, which matches the tag-based Equals. The comparer
            /// is ignored.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return _tag;
                }
                return 0;
            }

            /// <summary>
            /// Goes through the comparer overload so both hash methods return the same value. m's
            /// hash calls the comparer overload directly.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// True when obj is a PropertyType with the same tag. Null, or an object of another
            /// type, gives false. The comparer is ignored, matching the hash above.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is PropertyMetadata.PropertyType)
                    {
                        PropertyMetadata.PropertyType valueType = (PropertyMetadata.PropertyType)obj;
                        int num = _tag;
                        int valueType2 = valueType._tag;
                        return num == valueType2;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Picks an upper-case name by switching on Tag; for example, tag 5 gives
            /// COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST. The cases follow tag order, not
            /// alphabetical order, which is why INTERFACEIMPLEMENTATIONS sits between two
            /// comma-separated names. The string matches the static property name except for case:
            /// Multilanguage gives MULTILANGUAGE.
            /// </summary>
            public string Name
            {
                get
                {
                    switch (Tag)
                    {
                        // Case numbers run 0 to 33 and must match the numbers passed to the cached
                        // instances below. A new kind needs a case here plus a cached field, a
                        // static property and an Is* property, all with the same number.
                        case 0:
                            return "BOOLEAN";
                        case 1:
                            return "CALCFORMULA";
                        case 2:
                            return "CLIENTSIDEBOOLEANEXPRESSION";
                        case 3:
                            return "COMMASEPARATED";
                        case 4:
                            return "COMMASEPARATEDFIELDS";
                        case 5:
                            return "COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST";
                        case 6:
                            return "INTERFACEIMPLEMENTATIONS";
                        case 7:
                            return "COMMASEPARATEDIDENTIFIERORLITERAL";
                        case 8:
                            return "COMMASEPARATEDSTRINGS";
                        case 9:
                            return "DECIMALPLACES";
                        case 10:
                            return "FILTERS";
                        case 11:
                            return "IMAGE";
                        case 12:
                            return "INT32LITERAL";
                        case 13:
                            return "INTEGEREXPRESSION";
                        case 14:
                            return "LABEL";
                        case 15:
                            return "LABELORENUMLITERAL";
                        case 16:
                            return "LITERAL";
                        case 17:
                            return "LITERALORENUMLITERAL";
                        case 18:
                            return "MEMBERREFERENCE";
                        case 19:
                            return "MULTILANGUAGE";
                        case 20:
                            return "OBJECTREFERENCE";
                        case 21:
                            return "ORDERBY";
                        case 22:
                            return "OPTIONVALUES";
                        case 23:
                            return "PAGEFIELDREFERENCE";
                        case 24:
                            return "PERMISSION";
                        case 25:
                            return "QUALIFIEDOBJECTREFERENCE";
                        case 26:
                            return "DATAITEMLINK";
                        case 27:
                            return "STRINGLITERAL";
                        case 28:
                            return "STYLEEXPRESSION";
                        case 29:
                            return "TABLEFILTER";
                        case 30:
                            return "TABLERELATION";
                        case 31:
                            return "TABLEVIEW";
                        case 32:
                            return "TEXTEXPRESSION";
                        case 33:
                            return "ENUMLITERAL";
                        // Any tag outside 0–33, which only the internal constructor could produce,
                        // maps to BOOLEAN, the same string as tag 0. Name alone therefore cannot
                        // tell such an instance apart from Boolean.
                        default:
                            return "BOOLEAN";
                    }
                }
            }

            /// <summary>
            /// Typed equality by tag, reached through IEquatable by Dictionary and
            /// EqualityComparer&lt;PropertyType&gt;.Default. A null argument gives false.
            /// </summary>
            public bool Equals(PropertyMetadata.PropertyType obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int obj2 = obj._tag;
                        return num == obj2;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Any argument that is not a PropertyType, including null, gives false before the
            /// typed overload is reached.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is PropertyMetadata.PropertyType)
                {
                    return Equals((PropertyMetadata.PropertyType)obj);
                }
                return false;
            }

            /// <summary>
            /// The only state an instance has, fixed at construction. Equality, ordering, hashing,
            /// Name and the Is* checks all depend on this value.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// Cached instance for tag 0. The static properties hand out these fields, so repeated
            /// reads of PropertyType.Boolean return the same object. For instances obtained this
            /// way, a reference check agrees with Equals.
            /// </summary>
            internal static readonly PropertyType _unique_Boolean = new PropertyType(0);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType Boolean
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_Boolean;
                }
            }

            /// <summary>
            /// Each Is* property compares Tag with its own case number. It is true for any instance
            /// with that tag, not only for the cached one.
            /// </summary>
            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsBoolean
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 0;
                }
            }

            internal static readonly PropertyType _unique_CalcFormula = new PropertyType(1);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType CalcFormula
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_CalcFormula;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsCalcFormula
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 1;
                }
            }

            internal static readonly PropertyType _unique_ClientSideBooleanExpression = new PropertyType(2);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType ClientSideBooleanExpression
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_ClientSideBooleanExpression;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsClientSideBooleanExpression
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 2;
                }
            }

            internal static readonly PropertyType _unique_CommaSeparated = new PropertyType(3);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType CommaSeparated
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_CommaSeparated;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsCommaSeparated
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 3;
                }
            }

            internal static readonly PropertyType _unique_CommaSeparatedFields = new PropertyType(4);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType CommaSeparatedFields
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_CommaSeparatedFields;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsCommaSeparatedFields
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 4;
                }
            }

            internal static readonly PropertyType _unique_CommaSeparatedIdentifierEqualsStringList = new PropertyType(5);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType CommaSeparatedIdentifierEqualsStringList
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_CommaSeparatedIdentifierEqualsStringList;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsCommaSeparatedIdentifierEqualsStringList
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 5;
                }
            }

            /// <summary>
            /// Tag 6 sits between CommaSeparatedIdentifierEqualsStringList (5) and
            /// CommaSeparatedIdentifierOrLiteral (7), so CompareTo places it among the
            /// comma-separated kinds. Renumbering any case changes every ordering and hash that
            /// depends on tags.
            /// </summary>
            internal static readonly PropertyType _unique_InterfaceImplementations = new PropertyType(6);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType InterfaceImplementations
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_InterfaceImplementations;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsInterfaceImplementations
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 6;
                }
            }

            internal static readonly PropertyType _unique_CommaSeparatedIdentifierOrLiteral = new PropertyType(7);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType CommaSeparatedIdentifierOrLiteral
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_CommaSeparatedIdentifierOrLiteral;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsCommaSeparatedIdentifierOrLiteral
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 7;
                }
            }

            internal static readonly PropertyType _unique_CommaSeparatedStrings = new PropertyType(8);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType CommaSeparatedStrings
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_CommaSeparatedStrings;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsCommaSeparatedStrings
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 8;
                }
            }

            internal static readonly PropertyType _unique_DecimalPlaces = new PropertyType(9);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType DecimalPlaces
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_DecimalPlaces;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsDecimalPlaces
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 9;
                }
            }

            internal static readonly PropertyType _unique_Filters = new PropertyType(10);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType Filters
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_Filters;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsFilters
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 10;
                }
            }

            internal static readonly PropertyType _unique_Image = new PropertyType(11);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType Image
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_Image;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsImage
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 11;
                }
            }

            internal static readonly PropertyType _unique_Int32Literal = new PropertyType(12);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType Int32Literal
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_Int32Literal;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsInt32Literal
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 12;
                }
            }

            internal static readonly PropertyType _unique_IntegerExpression = new PropertyType(13);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType IntegerExpression
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_IntegerExpression;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsIntegerExpression
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 13;
                }
            }

            internal static readonly PropertyType _unique_Label = new PropertyType(14);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType Label
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_Label;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsLabel
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 14;
                }
            }

            internal static readonly PropertyType _unique_LabelOrEnumLiteral = new PropertyType(15);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType LabelOrEnumLiteral
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_LabelOrEnumLiteral;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsLabelOrEnumLiteral
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 15;
                }
            }

            /// <summary>
            /// Literal (16) and StringLiteral (27) are separate kinds. Equals treats them as
            /// unequal, and a sort places Literal first.
            /// </summary>
            internal static readonly PropertyType _unique_Literal = new PropertyType(16);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType Literal
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_Literal;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsLiteral
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 16;
                }
            }

            internal static readonly PropertyType _unique_LiteralOrEnumLiteral = new PropertyType(17);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType LiteralOrEnumLiteral
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_LiteralOrEnumLiteral;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsLiteralOrEnumLiteral
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 17;
                }
            }

            internal static readonly PropertyType _unique_MemberReference = new PropertyType(18);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType MemberReference
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_MemberReference;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsMemberReference
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 18;
                }
            }

            internal static readonly PropertyType _unique_Multilanguage = new PropertyType(19);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType Multilanguage
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_Multilanguage;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsMultilanguage
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 19;
                }
            }

            internal static readonly PropertyType _unique_ObjectReference = new PropertyType(20);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType ObjectReference
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_ObjectReference;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsObjectReference
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 20;
                }
            }

            internal static readonly PropertyType _unique_OrderBy = new PropertyType(21);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType OrderBy
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_OrderBy;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsOrderBy
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 21;
                }
            }

            internal static readonly PropertyType _unique_OptionValues = new PropertyType(22);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType OptionValues
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_OptionValues;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsOptionValues
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 22;
                }
            }

            internal static readonly PropertyType _unique_PageFieldReference = new PropertyType(23);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType PageFieldReference
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_PageFieldReference;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsPageFieldReference
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 23;
                }
            }

            internal static readonly PropertyType _unique_Permission = new PropertyType(24);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType Permission
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_Permission;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsPermission
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 24;
                }
            }

            internal static readonly PropertyType _unique_QualifiedObjectReference = new PropertyType(25);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType QualifiedObjectReference
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_QualifiedObjectReference;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsQualifiedObjectReference
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 25;
                }
            }

            internal static readonly PropertyType _unique_DataItemLink = new PropertyType(26);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType DataItemLink
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_DataItemLink;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsDataItemLink
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 26;
                }
            }

            /// <summary>
            /// Tag 27 compares as unequal to Literal (16). A record pairing a name with
            /// StringLiteral is therefore a different entry from one pairing that name with
            /// Literal.
            /// </summary>
            internal static readonly PropertyType _unique_StringLiteral = new PropertyType(27);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType StringLiteral
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_StringLiteral;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsStringLiteral
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 27;
                }
            }

            internal static readonly PropertyType _unique_StyleExpression = new PropertyType(28);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType StyleExpression
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_StyleExpression;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsStyleExpression
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 28;
                }
            }

            internal static readonly PropertyType _unique_TableFilter = new PropertyType(29);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType TableFilter
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_TableFilter;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsTableFilter
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 29;
                }
            }

            internal static readonly PropertyType _unique_TableRelation = new PropertyType(30);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType TableRelation
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_TableRelation;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsTableRelation
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 30;
                }
            }

            internal static readonly PropertyType _unique_TableView = new PropertyType(31);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType TableView
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_TableView;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsTableView
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 31;
                }
            }

            internal static readonly PropertyType _unique_TextExpression = new PropertyType(32);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType TextExpression
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_TextExpression;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsTextExpression
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 32;
                }
            }

            /// <summary>
            /// Tag 33 is the highest, so EnumLiteral sorts after every other kind, even though
            /// LabelOrEnumLiteral (15) and LiteralOrEnumLiteral (17) share part of its name. It is
            /// also the last explicit case in the Name switch.
            /// </summary>
            internal static readonly PropertyType _unique_EnumLiteral = new PropertyType(33);

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public static PropertyType EnumLiteral
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _unique_EnumLiteral;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public bool IsEnumLiteral
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return Tag == 33;
                }
            }

            /// <summary>
            /// The public read of _tag, used by Name and by each Is* property. The comparison and
            /// equality methods read _tag directly, so both paths see the same fixed value.
            /// </summary>
            [DebuggerNonUserCodeAttribute]
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _tag;
                }
            }
        }

        /// <summary>
        /// A record pairing a property name with its value kind; add builds these, and TryGet and
        /// All return them. Equality and hashing cover both fields, and names are compared
        /// ordinally, so case matters. Ordering is by ordinal name first, then by kind tag.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class m
            : IEquatable<m>, IStructuralEquatable, IComparable<m>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These fields are internal and not readonly, so code in this assembly can change them
            /// after construction. GetHashCode covers both fields, so changing either one while the
            /// record sits in a hashed set would leave it filed under its old hash.
            /// </summary>
            internal string _name;
            internal PropertyType _propertyType;

            [DebuggerNonUserCodeAttribute]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string Name
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _name;
                }
            }

            [DebuggerNonUserCodeAttribute]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public PropertyType PropertyType
            {
                [DebuggerNonUserCodeAttribute]
                get
                {
                    return _propertyType;
                }
            }

            /// <summary>
            /// Stores both arguments as given, with no checks. A null name is accepted and later
            /// hashes as 0. A null propertyType makes GetHashCode throw NullReferenceException, as
            /// well as CompareTo and Equals once the names match.
            /// </summary>
            public m(string name, PropertyType propertyType)
            {
                _name = name;
                _propertyType = propertyType;
            }

            /// <summary>
            /// Rendered with F# %+A structured printing, which shows each field labelled with its
            /// name: Name, then PropertyType.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<m, string>>(new PrintfFormat<FSharpFunc<m, string>, Unit, string, string, m>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by String.CompareOrdinal on the names, so uppercase letters sort before
            /// lowercase ("Z" before "a") and a null name sorts first. Only when the names are
            /// equal does it fall back to the kind tag: two records named Caption with Label (14)
            /// and Literal (16) give -2. A null argument gives 1.
            /// </summary>
            public int CompareTo(m obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        {
                            int num;
                            IComparer directAccess = LanguagePrimitives.GenericComparer;
                            num = String.CompareOrdinal(_name, obj._name);
                            if (num < 0)
                            {
                                return num;
                            }
                            if (num > 0)
                            {
                                return num;
                            }
                            directAccess = LanguagePrimitives.GenericComparer;
                            // Tie-break on kind. GenericComparer is passed only because this
                            // overload takes a comparer, and PropertyType ignores it.
                            return _propertyType.CompareTo((object)obj._propertyType, directAccess);
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts and passes to the typed overload. A non-m object throws InvalidCastException,
            /// and null yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((m)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload. comp is forwarded to the kind comparison, which
            /// ignores it, so the result does not depend on the comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                m valueType = (m)obj;
                if (this != null)
                {
                    if ((m)obj != null)
                    {
                        int num = String.CompareOrdinal(_name, valueType._name);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        return _propertyType.CompareTo((object)valueType._propertyType, comp);
                    }
                    else
                    {
                        return 1;
                    }
                }
                if ((m)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Mixes the kind hash and then the name hash into a running value, starting from 0.
            /// Each step computes h = -1640531527 + (part + (h &lt;&lt; 6) + (h &gt;&gt; 2)) in int
            /// arithmetic that wraps on overflow under the default unchecked context. For kind
            /// Label (14), the first step gives -1640531527 + 14 = -1640531513. The kind is folded
            /// in first, so reversing the order would change every hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int tupledArg = 0;
                    {
                        int x = tupledArg;
                        tupledArg = -1640531527 + (_propertyType.GetHashCode(comp: comp) + ((x << 6) + (x >> 2)));
                    }

                    {
                        int x = tupledArg;
                        int y;
                        // A null name is given the hash 0 instead of throwing.
                        int tupledArg2 = -1640531527;
                        string item = _name;
                        int num;
                        if (item == null)
                        {
                            num = 0;
                        }
                        else
                        {
                            // The string hash depends only on the characters, matching the ordinal
                            // String.Equals used by Equals, so equal records get equal hashes. On
                            // runtimes that randomize string hashing, the value differs from one
                            // process to the next and is unsuitable for storage.
                            num = (item).GetHashCode();
                        }

                        y = num;
                        // Second mixing step. With x = -1640531513 from the Label example, both
                        // shifts work on the signed value, so >> keeps the sign bit, and the sum
                        // may wrap past int limits.
                        tupledArg = tupledArg2 + (y + ((x << 6) + (x >> 2)));
                    }
                    return tupledArg;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Uses F#'s generic equality comparer so the value matches the structural hash F# code
            /// would compute. The comparer reaches only PropertyType's hash, which ignores it.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(comp: LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality. The names must match by ordinal String.Equals before the kind
            /// is checked, and the comparer passed to the kind check is ignored there. Null, or an
            /// object that is not an m, gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is m)
                    {
                        m valueType = (m)obj;
                        if (String.Equals(_name, valueType._name))
                        {
                            return _propertyType.Equals((object)valueType._propertyType, comp);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Typed equality, reached through IEquatable&lt;m&gt; by Dictionary or List.Contains:
            /// the same name ordinally and the same kind tag. Names that differ only in case, such
            /// as Caption and caption, are not equal. A null argument gives false.
            /// </summary>
            public bool Equals(m obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (String.Equals(_name, obj._name))
                        {
                            return _propertyType.Equals(obj._propertyType);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Anything that is not an m, including null, is unequal. Otherwise the typed Equals
            /// decides, so both overloads agree.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is m)
                {
                    return Equals((m)obj);
                }
                else
                {
                    return false;
                }
            }
        }
    }
}

/*
 * Represents one of seventeen kinds of object-index search request as a tagged union. The base
 * class stores an integer tag from 0 to 16, and sixteen nested case classes each add readonly
 * payload fields; case 11 carries no data and is a single shared instance. All constructors are
 * internal, so code outside this assembly creates values only through the static New* factories or
 * the RequestPageSearch property. Readers branch on Tag or an Is* property, then downcast to the
 * matching case class to read Item, or Item1 and Item2. Each case class has a paired debug view
 * that the debugger shows in its place, and ToString and the debugger display both format values
 * through FSharp.Core's %A printer.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Index;

/// <summary>
/// The SumType mapping lets FSharp.Core reflection treat this class as a union, so the %A printer
/// and F# callers see cases and fields instead of a plain class hierarchy. Keep it in step with the
/// UnionCase and Field attributes below, which give each case its index and each payload its
/// position.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class ObjectIndexSearch {
    /// <summary>
    /// The case index is set once by the constructor. Each subclass passes its own constant from 0
    /// to 16, and the payload-free RequestPageSearch instance gets 11 directly. Every Is* property
    /// compares against this value, so a subclass must pass the same number its factory's UnionCase
    /// attribute names, or its Is* test and any switch on Tag will miss it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Shared instance for case 11, which carries no payload. It is built once when the class is
    /// initialised, so every read of RequestPageSearch returns this same object instead of
    /// allocating a new one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ObjectIndexSearch _unique_RequestPageSearch = new ObjectIndexSearch(11);

    /// <summary>
    /// Keeps the nested case classes, their properties and their fields from being trimmed away,
    /// because the reflection-based printing used by ToString and the debugger reaches them only at
    /// run time.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        DynamicallyAccessedMemberTypes.PublicNestedTypes
            | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
            | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
        typeof(ObjectIndexSearch)
    )]
    [DebuggerNonUserCode]
    internal ObjectIndexSearch(int _tag) {
        // There is no range check, so any integer is stored, and a value outside 0 to 16 would
        // leave every Is* property false. Only code inside the assembly can call this constructor,
        // which limits construction to the factories, the shared instance and the case classes
        // below.
        this._tag = _tag;
    }

    /// <summary>
    /// Case 0 factory. The payload is an immutable FSharpList of Identifier and is stored as given,
    /// with no null or emptiness check, so an empty list still builds a KeySearch that holds no
    /// identifiers.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewKeySearch(FSharpList<Identifier> item) => new KeySearch(item);

    /// <summary>
    /// Tests the stored tag instead of the runtime type. Every Is* property below follows the same
    /// pattern, comparing Tag with its own case index.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsKeySearch {
        [DebuggerNonUserCode]
        get => Tag == 0;
    }

    /// <summary>
    /// Case 1 factory. The string is kept exactly as passed, with no check for null or empty text.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewVariableSearch(string item) => new VariableSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVariableSearch {
        [DebuggerNonUserCode]
        get => Tag == 1;
    }

    /// <summary>
    /// Case 2 is the only case with two payloads, a name and a ProcedureSearchScope. The argument
    /// order maps to Item1 and Item2, matching Field positions 0 and 1 on ProcedureSearch.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewProcedureSearch(string item1, ProcedureSearchScope item2) => new ProcedureSearch(item1, item2);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsProcedureSearch {
        [DebuggerNonUserCode]
        get => Tag == 2;
    }

    /// <summary>
    /// Case 3 factory. Like the other single-string cases, it wraps the value without validation.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewPropertySearch(string item) => new PropertySearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPropertySearch {
        [DebuggerNonUserCode]
        get => Tag == 3;
    }

    /// <summary>
    /// Case 4 factory. A caller reads the value back through TriggerSearch.Item after checking
    /// IsTriggerSearch or Tag == 4.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewTriggerSearch(string item) => new TriggerSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTriggerSearch {
        [DebuggerNonUserCode]
        get => Tag == 4;
    }

    /// <summary>
    /// Case 5 takes a string payload. Case 6 below takes an int instead, the only integer payload
    /// among all the cases.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewFieldSearch(string item) => new FieldSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFieldSearch {
        [DebuggerNonUserCode]
        get => Tag == 5;
    }

    /// <summary>
    /// Case 6 factory. Any int is accepted, including zero and negative values, since nothing here
    /// bounds the number.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewFieldNumberSearch(int item) => new FieldNumberSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFieldNumberSearch {
        [DebuggerNonUserCode]
        get => Tag == 6;
    }

    /// <summary>
    /// Cases 7 and 8 each hold one string and differ only in their tag. Code that tells them apart
    /// has to use Tag or the Is* properties, not the payload type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewPageControlSearch(string item) => new PageControlSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageControlSearch {
        [DebuggerNonUserCode]
        get => Tag == 7;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewPageControlChangeSearch(string item) => new PageControlChangeSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageControlChangeSearch {
        [DebuggerNonUserCode]
        get => Tag == 8;
    }

    /// <summary>
    /// Cases 9 and 10 follow the same paired pattern as cases 7 and 8: the same payload type with
    /// distinct tags.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewPageActionSearch(string item) => new PageActionSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageActionSearch {
        [DebuggerNonUserCode]
        get => Tag == 9;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewPageActionChangeSearch(string item) => new PageActionChangeSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPageActionChangeSearch {
        [DebuggerNonUserCode]
        get => Tag == 10;
    }

    /// <summary>
    /// Case 11 has no payload, so it exposes the shared instance instead of a New* factory. For
    /// that reason the UnionCase attribute sits on the getter rather than on a factory method.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static ObjectIndexSearch RequestPageSearch {
        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        [DebuggerNonUserCode]
        get => _unique_RequestPageSearch;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRequestPageSearch {
        [DebuggerNonUserCode]
        get => Tag == 11;
    }

    /// <summary>
    /// Case 12 resumes the numbering after the payload-free case 11. This keeps tags consecutive
    /// from 0 to 16 across all seventeen cases.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewReportDataItemSearch(string item) => new ReportDataItemSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsReportDataItemSearch {
        [DebuggerNonUserCode]
        get => Tag == 12;
    }

    /// <summary>
    /// Cases 13 and 14 each wrap one string, and only the tag tells them apart.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewQueryColumnSearch(string item) => new QueryColumnSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsQueryColumnSearch {
        [DebuggerNonUserCode]
        get => Tag == 13;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewQueryFilterSearch(string item) => new QueryFilterSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsQueryFilterSearch {
        [DebuggerNonUserCode]
        get => Tag == 14;
    }

    /// <summary>
    /// Case 15 factory. The string is stored without validation.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewEnumValueSearch(string item) => new EnumValueSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEnumValueSearch {
        [DebuggerNonUserCode]
        get => Tag == 15;
    }

    /// <summary>
    /// Case 16 has the highest tag. Adding a case after it needs a new tag, a UnionCase attribute
    /// with the same index, a subclass that passes that tag to the base constructor, and a matching
    /// Is* property.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
    [DebuggerNonUserCode]
    public static ObjectIndexSearch NewExternallyReachableSearch(string item) => new ExternallyReachableSearch(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsExternallyReachableSearch {
        [DebuggerNonUserCode]
        get => Tag == 16;
    }

    /// <summary>
    /// The case index that readers switch on before downcasting to a case class. It always holds
    /// the value given to the constructor and never changes afterwards.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag {
        [DebuggerNonUserCode]
        get => _tag;
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute, where nq drops the quotes around the returned text. A
    /// new format object and printer function are built on each call, and the format string differs
    /// from the one ToString uses.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectIndexSearch, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats through FSharp.Core's %+A printer, which prints the case name followed by its
    /// payload values; a KeySearch, for example, prints its identifier list. Each call builds a
    /// fresh format and function, so calling ToString repeatedly allocates every time.
    /// </summary>
    public override string ToString() =>
        PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectIndexSearch, string>, Unit, string, string, ObjectIndexSearch>("%+A")).Invoke(this);

    /// <summary>
    /// Case 0. The debugger shows it through KeySearchDebugView and labels it with the inherited
    /// __DebugDisplay text.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(KeySearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class KeySearch : ObjectIndexSearch {
        /// <summary>
        /// The identifier list given to NewKeySearch. The field is readonly and FSharpList is
        /// immutable, so the list cannot be replaced or resized after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Identifier> item;

        /// <summary>
        /// Passes tag 0 to the base constructor, matching the UnionCase index on NewKeySearch and
        /// the test in IsKeySearch.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        internal KeySearch(FSharpList<Identifier> item) : base(0) => this.item = item;

        /// <summary>
        /// Field(0, 0) marks this as the first payload of case 0, which is how F# reflection and
        /// the printer find it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpList<Vallavan.Syntax.Identifier> Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    /// <summary>
    /// The object the debugger shows in place of a KeySearch. It exposes only the payload, so the
    /// tag field, which is hidden from browsing, stays out of view.
    /// </summary>
    [SpecialName]
    internal class KeySearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal KeySearch _obj;
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))]
        [DebuggerNonUserCode]
        public KeySearchDebugView(KeySearch obj) {
            // Keeps a reference to the inspected case; the view reads through this reference
            // rather than copying the payload.
            _obj = obj;
        }

        /// <summary>
        /// Reads the internal field directly, returning the same list as KeySearch.Item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpList<Vallavan.Syntax.Identifier> Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 1, which carries a single string payload.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(VariableSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class VariableSearch : ObjectIndexSearch {
        /// <summary>
        /// Set once by the constructor from the NewVariableSearch argument. It may be null, since
        /// nothing checks the value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Tag 1 here must equal the UnionCase index on NewVariableSearch.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal VariableSearch(string item) : base(1) => this.item = item;

        /// <summary>
        /// Field(1, 0) marks the first payload of case 1.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    /// <summary>
    /// Debugger view for VariableSearch. Like the other views, it holds the case and forwards Item.
    /// </summary>
    [SpecialName]
    internal class VariableSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VariableSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public VariableSearchDebugView(VariableSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 2, the only case with two payload fields.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ProcedureSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ProcedureSearch : ObjectIndexSearch {
        /// <summary>
        /// First payload, taken from the factory's first argument.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item1;
        /// <summary>
        /// Second payload. The scope value is stored as passed and is not altered here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ProcedureSearchScope item2;
        /// <summary>
        /// Passes tag 2 and assigns both fields together through tuple deconstruction. The left and
        /// right orders must match, or Item1 and Item2 would swap.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal ProcedureSearch(string item1, ProcedureSearchScope item2) : base(2) => (this.item1, this.item2) = (item1, item2);
        /// <summary>
        /// Field(2, 0) here and Field(2, 1) below give the printer the order: name first, scope
        /// second.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public string Item1 {
            [DebuggerNonUserCode]
            get => item1;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public ProcedureSearchScope Item2 {
            [DebuggerNonUserCode]
            get => item2;
        }
    }

    /// <summary>
    /// Debugger view that exposes both payloads of a ProcedureSearch, in the same order as the case
    /// class.
    /// </summary>
    [SpecialName]
    internal class ProcedureSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ProcedureSearch _obj;
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))]
        [DebuggerNonUserCode]
        public ProcedureSearchDebugView(ProcedureSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public string Item1 {
            [DebuggerNonUserCode]
            get => _obj.item1;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public ProcedureSearchScope Item2 {
            [DebuggerNonUserCode]
            get => _obj.item2;
        }
    }

    /// <summary>
    /// Case 3 has the same single-string shape as cases 1, 4, 5, 7 to 10 and 12 to 16, so only the
    /// tag tells them apart.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(PropertySearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PropertySearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Tag 3, matching NewPropertySearch and IsPropertySearch.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal PropertySearch(string item) : base(3) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class PropertySearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PropertySearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public PropertySearchDebugView(PropertySearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 4, built by NewTriggerSearch.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(TriggerSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TriggerSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Passes tag 4. A different number here would make IsTriggerSearch return false for a
        /// TriggerSearch.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal TriggerSearch(string item) : base(4) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class TriggerSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TriggerSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public TriggerSearchDebugView(TriggerSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 5, which holds a string payload.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FieldSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FieldSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal FieldSearch(string item) : base(5) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class FieldSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FieldSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public FieldSearchDebugView(FieldSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 6, the only case whose payload is an int; its debug view also exposes an int.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FieldNumberSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FieldNumberSearch : ObjectIndexSearch {
        /// <summary>
        /// Integer payload; zero and negative values are stored as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal FieldNumberSearch(int item) : base(6) => this.item = item;
        /// <summary>
        /// Field(6, 0) ties this property to the first payload of case 6.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public int Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    /// <summary>
    /// Debugger view for FieldNumberSearch, the one view whose Item is an int rather than a string
    /// or list.
    /// </summary>
    [SpecialName]
    internal class FieldNumberSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FieldNumberSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public FieldNumberSearchDebugView(FieldNumberSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public int Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 7; its debug view below forwards the same string.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(PageControlSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PageControlSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal PageControlSearch(string item) : base(7) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class PageControlSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageControlSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public PageControlSearchDebugView(PageControlSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 8, which differs from case 7 only by its tag.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(PageControlChangeSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PageControlChangeSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal PageControlChangeSearch(string item) : base(8) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class PageControlChangeSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageControlChangeSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public PageControlChangeSearchDebugView(PageControlChangeSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 9, built by NewPageActionSearch and tested with IsPageActionSearch.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(PageActionSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PageActionSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal PageActionSearch(string item) : base(9) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class PageActionSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageActionSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public PageActionSearchDebugView(PageActionSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 10, the paired counterpart of case 9, with tag 10.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(PageActionChangeSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PageActionChangeSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal PageActionChangeSearch(string item) : base(10) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class PageActionChangeSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PageActionChangeSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public PageActionChangeSearchDebugView(PageActionChangeSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 12, the first case after the payload-free case 11.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ReportDataItemSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ReportDataItemSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Uses tag 12 rather than 11, because case 11 is the payload-free RequestPageSearch, which
        /// has no subclass.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal ReportDataItemSearch(string item) : base(12) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class ReportDataItemSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ReportDataItemSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public ReportDataItemSearchDebugView(ReportDataItemSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 13, which holds a string payload.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(QueryColumnSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class QueryColumnSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal QueryColumnSearch(string item) : base(13) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class QueryColumnSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QueryColumnSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public QueryColumnSearchDebugView(QueryColumnSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 14, with the same shape as case 13.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(QueryFilterSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class QueryFilterSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal QueryFilterSearch(string item) : base(14) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class QueryFilterSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QueryFilterSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public QueryFilterSearchDebugView(QueryFilterSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 15, built by NewEnumValueSearch.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(EnumValueSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class EnumValueSearch : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal EnumValueSearch(string item) : base(15) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    [SpecialName]
    internal class EnumValueSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal EnumValueSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public EnumValueSearchDebugView(EnumValueSearch obj) {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }

    /// <summary>
    /// Case 16, the last case in the union.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ExternallyReachableSearchDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ExternallyReachableSearch  : ObjectIndexSearch {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// Tag 16, the highest value Tag holds for any instance built through the factories.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch)
        )]
        [DebuggerNonUserCode]
        internal ExternallyReachableSearch(string item) : base(16) => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => item;
        }
    }

    /// <summary>
    /// Debugger view for the final case; it follows the same hold-and-forward pattern as every
    /// other view.
    /// </summary>
    [SpecialName]
    internal class ExternallyReachableSearchDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ExternallyReachableSearch _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties
                | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields,
            typeof(ObjectIndexSearch))
        ]
        [DebuggerNonUserCode]
        public ExternallyReachableSearchDebugView(ExternallyReachableSearch obj) {
            _obj = obj;
        }

        /// <summary>
        /// Forwards the internal field, the same value that ExternallyReachableSearch.Item returns.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode]
        public string Item {
            [DebuggerNonUserCode]
            get => _obj.item;
        }
    }
}

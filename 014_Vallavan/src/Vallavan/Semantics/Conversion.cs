/*
 * Defines a closed set of thirty-one conversion kinds as one sealed class whose instances differ
 * only by an integer tag from 0 to 30. Each kind is a shared instance created once in a static
 * field and returned by a static property, with a matching Is property that tests the tag.
 * Equality, hashing and ordering all reduce to comparing tags, so kinds sort by their declared
 * position. The Rank property maps each tag to a separate unsigned number that mostly, but not
 * always, follows tag order. The F# attributes mark the class as a union, so F# printing with %A
 * and F# pattern matching treat each tag as a case.
 */
namespace Vallavan.Semantics
{
    using Microsoft.FSharp.Core;

    /// <summary>
    /// DebuggerDisplay sends the debugger's summary to __DebugDisplay, and the nq flag drops the
    /// surrounding quotes. RequireQualifiedAccess makes F# callers write a case as
    /// Conversion.Identity rather than a bare Identity.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    public sealed class Conversion : global::System.IEquatable<Conversion>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Conversion>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The only per-instance state is the case number, fixed at construction. Every Is
        /// property, Tag, the comparisons, the hash and Rank read only this value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each case gets one instance, built during static initialization; this one carries tag 0.
        /// Code outside this assembly cannot reach the internal constructor, so it only ever
        /// receives these cached instances.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_FromJoker = new Conversion((global::System.Int32)0);

        /// <summary>
        /// Returns the same cached instance on every read, so repeated reads are reference-equal.
        /// Because tag 0 has no case of its own in Rank, it falls to the default branch there and
        /// yields 1.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)0)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion FromJoker => Conversion._unique_FromJoker;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsFromJoker => this._tag == 0;

        /// <summary>
        /// Tag 1 sorts directly after FromJoker under CompareTo, and Rank maps it to 2.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitJoker = new Conversion((global::System.Int32)1);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)1)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitJoker => Conversion._unique_ImplicitJoker;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitJoker => this._tag == 1;

        /// <summary>
        /// Tag 2 sits between ImplicitJoker and NarrowingFromDotNet in tag order, and Rank gives 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitArray = new Conversion((global::System.Int32)2);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)2)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitArray => Conversion._unique_ImplicitArray;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitArray => this._tag == 2;

        /// <summary>
        /// Tag 3, so it sorts after ImplicitArray and before WideningFromDotNet. Rank gives 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_NarrowingFromDotNet = new Conversion((global::System.Int32)3);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)3)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion NarrowingFromDotNet => Conversion._unique_NarrowingFromDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsNarrowingFromDotNet => this._tag == 3;

        /// <summary>
        /// Tag 4, the second of the three FromDotNet cases. Rank gives 5.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_WideningFromDotNet = new Conversion((global::System.Int32)4);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)4)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion WideningFromDotNet => Conversion._unique_WideningFromDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsWideningFromDotNet => this._tag == 4;

        /// <summary>
        /// Tag 5 closes the FromDotNet group in tag order, and Rank gives 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_PreservingFromDotNet = new Conversion((global::System.Int32)5);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)5)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion PreservingFromDotNet => Conversion._unique_PreservingFromDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsPreservingFromDotNet => this._tag == 5;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_NarrowingToDotNet = new Conversion((global::System.Int32)6);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)6)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion NarrowingToDotNet => Conversion._unique_NarrowingToDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsNarrowingToDotNet => this._tag == 6;

        /// <summary>
        /// Tag 7, between NarrowingToDotNet and PreservingToDotNet under CompareTo. Rank gives 8.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_WideningToDotNet = new Conversion((global::System.Int32)7);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)7)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion WideningToDotNet => Conversion._unique_WideningToDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsWideningToDotNet => this._tag == 7;

        /// <summary>
        /// Tag 8. Rank gives 9.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_PreservingToDotNet = new Conversion((global::System.Int32)8);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)8)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion PreservingToDotNet => Conversion._unique_PreservingToDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsPreservingToDotNet => this._tag == 8;

        /// <summary>
        /// Tag 9 starts the FromDotNetToDotNet group, and Rank gives 10.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_NarrowingFromDotNetToDotNet = new Conversion((global::System.Int32)9);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)9)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion NarrowingFromDotNetToDotNet => Conversion._unique_NarrowingFromDotNetToDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsNarrowingFromDotNetToDotNet => this._tag == 9;

        /// <summary>
        /// Tag 10. Its Rank is 1 rather than 11, the same value FromJoker gets, even though
        /// CompareTo still places it tenth by tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_WideningFromDotNetToDotNet = new Conversion((global::System.Int32)10);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)10)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion WideningFromDotNetToDotNet => Conversion._unique_WideningFromDotNetToDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsWideningFromDotNetToDotNet => this._tag == 10;

        /// <summary>
        /// Tag 11. Rank gives 12, so the tag-plus-one pattern resumes here after the tag 10
        /// exception.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_PreservingFromDotNetToDotNet = new Conversion((global::System.Int32)11);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)11)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion PreservingFromDotNetToDotNet => Conversion._unique_PreservingFromDotNetToDotNet;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsPreservingFromDotNetToDotNet => this._tag == 11;

        /// <summary>
        /// Tag 12. Rank gives 13.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitNumericToSmaller = new Conversion((global::System.Int32)12);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)12)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitNumericToSmaller => Conversion._unique_ImplicitNumericToSmaller;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitNumericToSmaller => this._tag == 12;

        /// <summary>
        /// Tag 13, directly after ImplicitNumericToSmaller in tag order. Rank gives 14.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitTextToSmaller = new Conversion((global::System.Int32)13);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)13)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitTextToSmaller => Conversion._unique_ImplicitTextToSmaller;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitTextToSmaller => this._tag == 13;

        /// <summary>
        /// Tag 14. Rank gives 15.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ToOption = new Conversion((global::System.Int32)14);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)14)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ToOption => Conversion._unique_ToOption;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsToOption => this._tag == 14;

        /// <summary>
        /// Tag 15. Rank gives 16.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ToChar = new Conversion((global::System.Int32)15);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)15)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ToChar => Conversion._unique_ToChar;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsToChar => this._tag == 15;

        /// <summary>
        /// Tag 16 sorts just before FromVariant, and Rank gives 17.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ToVariant = new Conversion((global::System.Int32)16);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)16)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ToVariant => Conversion._unique_ToVariant;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsToVariant => this._tag == 16;

        /// <summary>
        /// Tag 17. Rank gives 18.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_FromVariant = new Conversion((global::System.Int32)17);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)17)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion FromVariant => Conversion._unique_FromVariant;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsFromVariant => this._tag == 17;

        /// <summary>
        /// Tag 18. Rank gives 19.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ToGuid = new Conversion((global::System.Int32)18);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)18)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ToGuid => Conversion._unique_ToGuid;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsToGuid => this._tag == 18;

        /// <summary>
        /// Tag 19. Rank gives 20.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ToText = new Conversion((global::System.Int32)19);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)19)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ToText => Conversion._unique_ToText;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsToText => this._tag == 19;

        /// <summary>
        /// Tag 20. Rank gives 21.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitRecord = new Conversion((global::System.Int32)20);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)20)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitRecord => Conversion._unique_ImplicitRecord;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitRecord => this._tag == 20;

        /// <summary>
        /// Tag 21. Rank gives 22.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitCodeunit = new Conversion((global::System.Int32)21);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)21)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitCodeunit => Conversion._unique_ImplicitCodeunit;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitCodeunit => this._tag == 21;

        /// <summary>
        /// Tag 22. Rank gives 23.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitInterface = new Conversion((global::System.Int32)22);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)22)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitInterface => Conversion._unique_ImplicitInterface;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitInterface => this._tag == 22;

        /// <summary>
        /// Tag 23. It is distinct from ImplicitTextToSmaller at tag 13, and the two never compare
        /// equal. Rank gives 24.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitText = new Conversion((global::System.Int32)23);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)23)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitText => Conversion._unique_ImplicitText;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitText => this._tag == 23;

        /// <summary>
        /// Tag 24. Rank gives 25.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ToDecimal = new Conversion((global::System.Int32)24);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)24)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ToDecimal => Conversion._unique_ToDecimal;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsToDecimal => this._tag == 24;

        /// <summary>
        /// Tag 25. It is distinct from ImplicitNumericToSmaller at tag 12. Rank gives 26.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitNumeric = new Conversion((global::System.Int32)25);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)25)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitNumeric => Conversion._unique_ImplicitNumeric;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitNumeric => this._tag == 25;

        /// <summary>
        /// Tag 26. It is separate from ToOption at tag 14. Rank gives 27.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitOption = new Conversion((global::System.Int32)26);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)26)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitOption => Conversion._unique_ImplicitOption;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitOption => this._tag == 26;

        /// <summary>
        /// Tag 27. Rank gives 28.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitEnumCompatibility = new Conversion((global::System.Int32)27);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)27)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitEnumCompatibility => Conversion._unique_ImplicitEnumCompatibility;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitEnumCompatibility => this._tag == 27;

        /// <summary>
        /// Tag 28. Rank gives 29.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitEnumToInteger = new Conversion((global::System.Int32)28);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)28)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitEnumToInteger => Conversion._unique_ImplicitEnumToInteger;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitEnumToInteger => this._tag == 28;

        /// <summary>
        /// Tag 29. Rank gives 30.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_ImplicitConstant = new Conversion((global::System.Int32)29);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)29)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion ImplicitConstant => Conversion._unique_ImplicitConstant;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsImplicitConstant => this._tag == 29;

        /// <summary>
        /// Tag 30 is the highest, so under CompareTo Identity sorts after every other case. Rank
        /// gives 31, the largest value Rank returns.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Conversion _unique_Identity = new Conversion((global::System.Int32)30);

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, (global::System.Int32)30)]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static Conversion Identity => Conversion._unique_Identity;

        /// <summary>
        /// True only for tag 30, the last case. Every tag from 0 to 30 has exactly one Is property
        /// that returns true.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsIdentity => this._tag == 30;

        /// <summary>
        /// Exposes the raw case number, 0 to 30 for the cached instances. Rank switches on this
        /// property, which returns the same value as _tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Tag => this._tag;

        /// <summary>
        /// The DynamicDependency attribute tells the .NET trimmer to keep this type's fields,
        /// properties and nested types whenever the constructor is kept. Reflection-based
        /// formatting such as the %A printing below reads those members.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Conversion))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal Conversion(int _tag)
        {
            // The tag is stored as given with no range check. A value outside 0 to 30 would make
            // every Is property false and send Rank to its default of 1.
            this._tag = _tag;
        }

        /// <summary>
        /// Builds the debugger summary through F# printf formatting with the %+0.8A pattern. This
        /// is the same structured printer ToString uses, but with width and precision flags added.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal object __DebugDisplay()
        {
            // PrintFormatToString turns the format into a function from Conversion to string, and
            // Invoke then applies that function to this instance.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Conversion, string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Conversion, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")
                ).Invoke(this);
        }

        /// <summary>
        /// Uses F# structured %+A formatting, which reads the union metadata on this class by
        /// reflection to produce the case's printed form.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Conversion, string>>(
                new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Conversion, string>, global::Microsoft.FSharp.Core.Unit, string, string, Conversion>("%+A")
                ).Invoke(this);
        }

        /// <summary>
        /// Orders by tag alone, not by Rank. A null argument sorts below any instance; otherwise
        /// the result is the integer comparison of the two tags. For example, Identity (30) against
        /// FromJoker (0) gives a positive number.
        /// </summary>
        public int CompareTo(Conversion obj)
        {
            if (this == null)
            {
                if (obj == null)
                {
                    return 0;
                }

                return -1;
            }

            // A null argument counts as smaller than this instance, so the result is 1.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                int tag1 = this._tag;
                int tag2 = obj._tag;
                // Equal tags, which includes comparing a cached case with itself, return 0 without
                // calling the comparer.
                if (tag1 == tag2)
                {
                    return 0;
                }
                else
                {
                    // Only the sign carries meaning. ImplicitJoker (1) against ImplicitArray (2)
                    // gives a negative result; the reverse gives a positive one.
                    return global::System.Collections.Generic.Comparer<int>.Default.Compare(tag1, tag2);
                }
            }
        }

        /// <summary>
        /// The cast comes first, so a non-Conversion argument throws InvalidCastException. A null
        /// argument passes through the cast and reaches the typed overload, which returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((Conversion)obj);
        }

        /// <summary>
        /// Gives the same tag ordering as CompareTo(Conversion) and uses the same null rules. The
        /// cast is done up front, so an argument of another type throws rather than returning a
        /// value.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The explicit cast throws InvalidCastException for a non-Conversion object but lets
            // null through as a null Conversion.
            Conversion converted = (Conversion)obj;
            if (this == null)
            {
                if (converted == null)
                {
                    return 0;
                }

                return -1;
            }

            if (converted == null)
            {
                return 1;
            }
            else
            {
                int tag1 = this._tag;
                int tag2 = converted._tag;
                if (tag1 == tag2)
                {
                    return 0;
                }
                else
                {
                    return global::System.Collections.Generic.Comparer<int>.Default.Compare(tag1, tag2);
                }
            }
        }

        /// <summary>
        /// The hash is the tag itself, 0 to 30. Equal cases therefore hash alike and distinct cases
        /// never collide, which agrees with Equals comparing only tags.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }

            // For example, ToGuid hashes to 18 and Identity to 30.
            return this._tag;
        }

        /// <summary>
        /// Delegates to the comparer overload with F#'s generic equality comparer, so both hash
        /// entry points return the same number.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two values are equal exactly when their tags match, and a null argument is never equal
        /// to an instance. For example, ToChar with ToChar gives true, and ToChar with ToText gives
        /// false.
        /// </summary>
        public bool Equals(Conversion obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }

            if (obj == null)
            {
                return false;
            }

            int tag1 = this._tag;
            int tag2 = obj._tag;
            return tag1 == tag2;
        }

        /// <summary>
        /// Maps each case to an unsigned rank, which for most tags is the tag plus one:
        /// ImplicitJoker (1) gives 2 and Identity (30) gives 31. WideningFromDotNetToDotNet (10)
        /// gives 1, and so does FromJoker (0) along with any other tag, by reaching the default.
        /// Rank values therefore run from 1 to 31 and are not unique. Equality, hashing and
        /// CompareTo ignore Rank.
        /// </summary>
        public uint Rank
        {
            get
            {
                // The switch lists tags 1 through 30 and leaves tag 0, and any out-of-range tag,
                // to the default branch.
                switch (this.Tag)
                {
                    // ImplicitJoker: tag 1 gives rank 2.
                    case (1):
                        {
                            return 2u;
                        }
                    case (2):
                        {
                            return 3u;
                        }
                    case (3):
                        {
                            return 4u;
                        }
                    case (4):
                        {
                            return 5u;
                        }
                    case (5):
                        {
                            return 6u;
                        }
                    case (6):
                        {
                            return 7u;
                        }
                    case (7):
                        {
                            return 8u;
                        }
                    case (8):
                        {
                            return 9u;
                        }
                    // NarrowingFromDotNetToDotNet: tag 9 gives rank 10, the last value before the
                    // tag 10 exception below.
                    case (9):
                        {
                            return 10u;
                        }
                    // WideningFromDotNetToDotNet gets rank 1, the same value the default gives
                    // FromJoker. Rank alone cannot tell those two cases apart.
                    case (10):
                        {
                            return 1u;
                        }
                    // From here to the end, each tag maps again to tag plus one. For example,
                    // PreservingFromDotNetToDotNet (11) gives 12.
                    case (11):
                        {
                            return 12u;
                        }
                    case (12):
                        {
                            return 13u;
                        }
                    case (13):
                        {
                            return 14u;
                        }
                    case (14):
                        {
                            return 15u;
                        }
                    case (15):
                        {
                            return 16u;
                        }
                    case (16):
                        {
                            return 17u;
                        }
                    case (17):
                        {
                            return 18u;
                        }
                    case (18):
                        {
                            return 19u;
                        }
                    case (19):
                        {
                            return 20u;
                        }
                    case (20):
                        {
                            return 21u;
                        }
                    case (21):
                        {
                            return 22u;
                        }
                    case (22):
                        {
                            return 23u;
                        }
                    case (23):
                        {
                            return 24u;
                        }
                    case (24):
                        {
                            return 25u;
                        }
                    case (25):
                        {
                            return 26u;
                        }
                    case (26):
                        {
                            return 27u;
                        }
                    case (27):
                        {
                            return 28u;
                        }
                    case (28):
                        {
                            return 29u;
                        }
                    case (29):
                        {
                            return 30u;
                        }
                    // Identity, tag 30, gives 31, the highest rank returned.
                    case (30):
                        {
                            return 31u;
                        }
                    // Reached for tag 0 (FromJoker), since no case lists it, and for any tag
                    // outside 1 to 30.
                    default:
                        {
                            return 1u;
                        }
                }
            }
        }

        /// <summary>
        /// The IEquatable path uses the same tag test as the comparer overload.
        /// FromJoker.Equals(FromJoker) is true, and FromJoker.Equals(ToOption) is false.
        /// </summary>
        public bool Equals(Conversion obj)
        {
            if (this == null)
            {
                return obj == null;
            }

            if (obj == null)
            {
                return false;
            }

            int tag1 = this._tag;
            int tag2 = obj._tag;
            return tag1 == tag2;
        }

        /// <summary>
        /// The type pattern fails for null and for any other type. Both return false rather than
        /// throwing, unlike CompareTo(object), which casts.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is not Conversion converted)
            {
                return false;
            }
            else
            {
                return this.Equals(converted);
            }
        }

        /// <summary>
        /// Pattern-matches the same way as Equals(object), then hands over to the tag comparison in
        /// the comparer overload. A null or foreign obj gives false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            Conversion converted = this;
            return (obj is not Conversion converted1) ? false : converted.Equals(converted1, comp);
        }
    }
}

/*
 * Defines the immutable record types that carry command-palette search data: objects, members,
 * scored hits, the grouped matches for one input, and the filter that narrows a search. A
 * PaletteMember points to the PaletteObject it belongs to. PaletteObjectHit and PaletteMemberHit
 * each pair one of these with an int score. PaletteMatches holds, for one scope and text, optional
 * object and member results. PaletteFilter gathers the narrowing criteria and reports through
 * IsEmpty whether any criterion is set. No type here overrides Equals, and the F# NoEquality and
 * NoComparison attributes block structural equality and ordering, so two instances are equal only
 * when they are the same reference.
 */
#pragma warning disable
namespace Vallavan.Services.WorkspaceQuery
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System;
    
    /// <summary>
    /// A palette object result.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class PaletteObject
    {
        /// <summary>
        /// Backing fields are internal and have no setters. Outside this assembly the values can
        /// only be set through the constructor. DebuggerBrowsable Never hides them so the debugger
        /// shows the public properties instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Syntax.ObjectReference objectRef;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Syntax.ObjectType objectKind;
        
        /// <summary>
        /// An F# option: None means the object has no numeric id. Reference and Name still identify
        /// the object, so callers must handle None rather than assume an id exists.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Core.FSharpOption<int> objectId;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string objectName;
        
        /// <summary>
        /// An immutable F# list that keeps order and duplicates. An empty list is FSharpList.Empty,
        /// not null, and the constructor does not replace a null argument with it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> objectVersionTags;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SymbolsQuery.SymbolsQueryFlags objectFlags;
        
        /// <summary>
        /// The Field index gives each property its position in the record. F# reflection and "%A"
        /// printing use this position, so a renumbered index or a reordered constructor argument
        /// changes how the record is read and printed.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public global::Vallavan.Syntax.ObjectReference Reference { [DebuggerNonUserCode] get { return this.objectRef; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public global::Vallavan.Syntax.ObjectType ObjectType { [DebuggerNonUserCode] get { return this.objectKind; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public global::Microsoft.FSharp.Core.FSharpOption<int> Id { [DebuggerNonUserCode] get { return this.objectId; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public string Name { [DebuggerNonUserCode] get { return this.objectName; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public FSharpList<string> VersionTags { [DebuggerNonUserCode] get { return this.objectVersionTags; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public SymbolsQuery.SymbolsQueryFlags Flags { [DebuggerNonUserCode] get { return this.objectFlags; } }
        
        /// <summary>
        /// Keeps every field and property of this type when the constructor survives trimming, so
        /// reflection-based printing and serialization still find them.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.PaletteObject))]
        public PaletteObject(Vallavan.Syntax.ObjectReference reference, Vallavan.Syntax.ObjectType objectType, FSharpOption<int> id, string name, FSharpList<string> versionTags, SymbolsQuery.SymbolsQueryFlags flags)
        {
            // Arguments are stored exactly as passed, with no null checks and no copying. The F#
            // list and option values are immutable, so sharing them with the caller cannot change
            // this record later.
            this.objectRef = reference;
            this.objectKind = objectType;
            this.objectId = id;
            this.objectName = name;
            this.objectVersionTags = versionTags;
            this.objectFlags = flags;
        }

        /// <summary>
        /// Formats the whole record with F# structured printing ("%+A"), which also lists
        /// non-public members. A new format object is built on every call, so avoid calling this on
        /// hot paths.
        /// </summary>
        public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PaletteObject, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<PaletteObject, string>,Unit,string,string,PaletteObject>("%+A")).Invoke(this); }
        /// <summary>
        /// Computed on every access and not cached. The ObjectType is converted to its int value
        /// and reinterpreted as a PrismPathStepKind, so the two enums must keep matching numeric
        /// values. For example, if an object kind had value 3, the path step kind would also be 3
        /// even when no PrismPathStepKind member has that value.
        /// </summary>
        public global::Vallavan.Syntax.PrismPath Path { get { return global::Vallavan.Syntax.PrismPath.Object((global::Vallavan.Syntax.PrismPathStepKind)(int)this.objectKind, this.objectName); } }
    }

    /// <summary>
    /// A scored PaletteObject. The object is held by reference, so several hits can share one
    /// PaletteObject.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class PaletteObjectHit
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Services.WorkspaceQuery.PaletteObject hitObject;
        
        /// <summary>
        /// The record enforces no range and no sign on the score; ordering and meaning are up to
        /// the code that builds and sorts hits.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int hitScore;
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public global::Vallavan.Services.WorkspaceQuery.PaletteObject Object { [DebuggerNonUserCode] get { return this.hitObject; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public int Score { [DebuggerNonUserCode] get { return this.hitScore; } }
        
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.PaletteObjectHit))]
        public PaletteObjectHit(global::Vallavan.Services.WorkspaceQuery.PaletteObject @object, int score)
        {
            // Stored as given; a null object is accepted here and only fails when a reader
            // dereferences Object.
            this.hitObject = @object;
            this.hitScore = score;
        }

        /// <summary>
        /// Same "%+A" printing as PaletteObject, which also prints the nested object in full.
        /// </summary>
        public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PaletteObjectHit, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<PaletteObjectHit, string>,Unit,string,string,PaletteObjectHit>("%+A")).Invoke(this); }
    }

    /// <summary>
    /// A member entry shown in the palette, carrying its display name, icon key, kind label, owning
    /// object, its own path and its query flags.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class PaletteMember
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string memberName;
        
        /// <summary>
        /// IconKey is also the value PaletteFilter.MemberIconKeys narrows on, so the same string
        /// set must be used on both sides for filtering to match.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string memberIconKey;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string memberKindLabel;
        
        /// <summary>
        /// The owning object. Changing it does not update memberPath, which is stored separately
        /// and not derived from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Services.WorkspaceQuery.PaletteObject memberObject;
        
        /// <summary>
        /// Unlike PaletteObject.Path, this path is supplied by the caller and kept as is, so it
        /// reflects whatever step kinds the caller built.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Syntax.PrismPath memberPath;
        
        /// <summary>
        /// Same flag type as PaletteObject.Flags. A member's flags are independent of its owning
        /// object's flags; neither is copied from the other.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SymbolsQuery.SymbolsQueryFlags memberFlags;
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public string Name { [DebuggerNonUserCode] get { return this.memberName; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string IconKey { [DebuggerNonUserCode] get { return this.memberIconKey; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public string KindLabel { [DebuggerNonUserCode] get { return this.memberKindLabel; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public global::Vallavan.Services.WorkspaceQuery.PaletteObject Object { [DebuggerNonUserCode] get { return this.memberObject; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public global::Vallavan.Syntax.PrismPath Path { [DebuggerNonUserCode] get { return this.memberPath; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public SymbolsQuery.SymbolsQueryFlags Flags { [DebuggerNonUserCode] get { return this.memberFlags; } }
        
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.PaletteMember))]
        public PaletteMember(string name, string iconKey, string kindLabel, global::Vallavan.Services.WorkspaceQuery.PaletteObject @object, global::Vallavan.Syntax.PrismPath path, SymbolsQuery.SymbolsQueryFlags flags)
        {
            // Plain assignment of all six values in field-index order; no check that path actually
            // leads to this member of object.
            this.memberName = name;
            this.memberIconKey = iconKey;
            this.memberKindLabel = kindLabel;
            this.memberObject = @object;
            this.memberPath = path;
            this.memberFlags = flags;
        }

        /// <summary>
        /// Prints the member together with its nested PaletteObject, so the output grows with the
        /// object's version tags.
        /// </summary>
        public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PaletteMember, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<PaletteMember, string>,Unit,string,string,PaletteMember>("%+A")).Invoke(this); }
    }

    /// <summary>
    /// A scored PaletteMember, the member counterpart of PaletteObjectHit.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class PaletteMemberHit
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Services.WorkspaceQuery.PaletteMember hitMember;
        
        /// <summary>
        /// As with object hits, no range is enforced; the score is compared only by whoever orders
        /// the results.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int hitScore;
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public global::Vallavan.Services.WorkspaceQuery.PaletteMember Member { [DebuggerNonUserCode] get { return this.hitMember; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public int Score { [DebuggerNonUserCode] get { return this.hitScore; } }
        
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.PaletteMemberHit))]
        public PaletteMemberHit(global::Vallavan.Services.WorkspaceQuery.PaletteMember member, int score)
        {
            // Stores both values unchanged; the member is shared, not copied.
            this.hitMember = member;
            this.hitScore = score;
        }

        /// <summary>
        /// "%+A" printing descends into the member and its object, giving a deeply nested string.
        /// </summary>
        public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PaletteMemberHit, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<PaletteMemberHit, string>,Unit,string,string,PaletteMemberHit>("%+A")).Invoke(this); }
    }

    /// <summary>
    /// All matches for one input, partitioned by entity type.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class PaletteMatches
    {
        /// <summary>
        /// The scope and text the matches were produced for. They are kept alongside the results so
        /// a consumer can check whether a result set still belongs to the current input.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string matchScope;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string matchText;
        
        /// <summary>
        /// ValueNone means object results were not produced for this input, which differs from
        /// ValueSome holding an empty array. The ValueTuple pairs an object array with an int
        /// array. The record does not check that the two arrays have the same length.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpValueOption<ValueTuple<PaletteObject[], int[]>> matchObjects;
        
        /// <summary>
        /// Same shape as matchObjects, for members. Arrays are mutable and stored by reference, so
        /// writes to them after construction are visible through this record.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpValueOption<ValueTuple<PaletteMember[], int[]>> matchMembers;
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public string Scope { [DebuggerNonUserCode] get { return this.matchScope; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string Text { [DebuggerNonUserCode] get { return this.matchText; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public FSharpValueOption<ValueTuple<PaletteObject[], int[]>> Objects { [DebuggerNonUserCode] get { return this.matchObjects; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public FSharpValueOption<ValueTuple<PaletteMember[], int[]>> Members { [DebuggerNonUserCode] get { return this.matchMembers; } }
        
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.PaletteMatches))]
        public PaletteMatches(string scope, string text, FSharpValueOption<ValueTuple<PaletteObject[], int[]>> objects, FSharpValueOption<ValueTuple<PaletteMember[], int[]>> members)
        {
            // Stores scope, text and both optional results as given; neither array is copied or
            // validated.
            this.matchScope = scope;
            this.matchText = text;
            this.matchObjects = objects;
            this.matchMembers = members;
        }

        /// <summary>
        /// Arrays inside the value options are printed element by element, so large result sets
        /// produce long strings.
        /// </summary>
        public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PaletteMatches, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<PaletteMatches, string>,Unit,string,string,PaletteMatches>("%+A")).Invoke(this); }
    }

    /// <summary>
    /// Palette filter narrowing.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class PaletteFilter
    {
        /// <summary>
        /// An F# set, so duplicate object types collapse into one entry and iteration follows the
        /// comparison order of ObjectType.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpSet<global::Vallavan.Syntax.ObjectType> filterObjectTypes;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpSet<string> filterMemberIconKeys;
        
        /// <summary>
        /// Roles and Flags are string sets; matching against them is case-sensitive only if the
        /// consuming code compares strings that way, since the set itself uses ordinal string
        /// comparison.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpSet<string> filterRoles;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpSet<string> filterFlags;
        
        /// <summary>
        /// The only non-collection criterion. IsEmpty treats true as an active filter.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool filterInView;
        
        /// <summary>
        /// Lists, unlike the sets above, keep order and duplicates. For example, a list holding the
        /// same tag twice is kept with both entries.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> filterVersionTags;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> filterOf;
        
        /// <summary>
        /// Lists filter tokens under the name Invalid; they still count toward IsEmpty, so a filter
        /// holding only these entries is not empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> filterInvalid;
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public FSharpSet<global::Vallavan.Syntax.ObjectType> ObjectTypes { [DebuggerNonUserCode] get { return this.filterObjectTypes; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public FSharpSet<string> MemberIconKeys { [DebuggerNonUserCode] get { return this.filterMemberIconKeys; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public FSharpSet<string> Roles { [DebuggerNonUserCode] get { return this.filterRoles; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public FSharpSet<string> Flags { [DebuggerNonUserCode] get { return this.filterFlags; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public bool InView { [DebuggerNonUserCode] get { return this.filterInView; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public FSharpList<string> VersionTags { [DebuggerNonUserCode] get { return this.filterVersionTags; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public FSharpList<string> Of { [DebuggerNonUserCode] get { return this.filterOf; } }
        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
        public FSharpList<string> Invalid { [DebuggerNonUserCode] get { return this.filterInvalid; } }
        
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.PaletteFilter))]
        public PaletteFilter(FSharpSet<global::Vallavan.Syntax.ObjectType> objectTypes, FSharpSet<string> memberIconKeys, FSharpSet<string> roles, FSharpSet<string> flags, bool inView, FSharpList<string> versionTags, FSharpList<string> of, FSharpList<string> invalid)
        {
            // All eight values are stored unchanged. Every collection argument must be non-null,
            // because IsEmpty reads IsEmpty on each of them.
            this.filterObjectTypes = objectTypes;
            this.filterMemberIconKeys = memberIconKeys;
            this.filterRoles = roles;
            this.filterFlags = flags;
            this.filterInView = inView;
            this.filterVersionTags = versionTags;
            this.filterOf = of;
            this.filterInvalid = invalid;
        }

        /// <summary>
        /// Prints every set and list in the filter through "%+A".
        /// </summary>
        public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PaletteFilter, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<PaletteFilter, string>,Unit,string,string,PaletteFilter>("%+A")).Invoke(this); }
        /// <summary>
        /// True only when all four sets and all three lists are empty and InView is false. The
        /// &amp;&amp; chain stops at the first active criterion. For example, with empty
        /// collections and InView true, evaluation stops at !filterInView and returns false; with
        /// ObjectTypes holding one type, it stops at the first test.
        /// </summary>
        public bool IsEmpty { get { return (((((((this.filterObjectTypes.IsEmpty && this.filterMemberIconKeys.IsEmpty) && this.filterRoles.IsEmpty) && this.filterFlags.IsEmpty) && !(this.filterInView)) && this.filterVersionTags.IsEmpty) && this.filterOf.IsEmpty) && this.filterInvalid.IsEmpty); } }
    }
}

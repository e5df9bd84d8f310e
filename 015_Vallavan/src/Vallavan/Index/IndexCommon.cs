/*
 * Defines the shared inputs and phase markers for building symbol indexes.
 * ObjectSymbolIndexOptions bundles one AlObject with a SymbolContext and a predicate over
 * ContainerLevel. WorkspaceSymbolIndexResolutionPhase is a four-case union that carries only an
 * integer tag; equality, hashing, ordering, ExecutionOrder and Description all derive from that
 * tag. AllInOrder sorts the cases by ExecutionOrder so callers can walk the phases in sequence.
 * WorkspaceSymbolIndexBuilderOptions holds a workspace agent, an optional per-object event and a
 * logger, and compares and hashes over those three fields.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Vallavan.ALParser.Common;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Index {

/// <summary>
/// Holds the common data required to build an object's index.
/// </summary>
[Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class ObjectSymbolIndexOptions
{
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public AlObject SourceObject { get; }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public SymbolContext Context { get; }

    /// <summary>
    /// The predicate is stored as an F# function value rather than a .NET delegate, so callers run
    /// it with Invoke and pass one ContainerLevel to get a bool.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public Microsoft.FSharp.Core.FSharpFunc<ContainerLevel, bool> AcceptContainerLevel { get; }

    /// <summary>
    /// These three camel-case aliases return exactly what the matching public properties return, so
    /// internal code can use either spelling and get the same reference.
    /// </summary>
    internal AlObject sourceObject => SourceObject;
    internal SymbolContext context => Context;
    internal Microsoft.FSharp.Core.FSharpFunc<ContainerLevel, bool> acceptContainerLevel => AcceptContainerLevel;

    /// <summary>
    /// The DynamicDependency attribute keeps this type's fields and properties when the assembly is
    /// trimmed. The reflection-driven %+A formatting in ToString reads those members at run time.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectSymbolIndexOptions))]
    public ObjectSymbolIndexOptions(AlObject sourceObject, SymbolContext context, Microsoft.FSharp.Core.FSharpFunc<ContainerLevel, bool> acceptContainerLevel)
    {
        SourceObject = sourceObject;
        Context = context;
        AcceptContainerLevel = acceptContainerLevel;
    }

    /// <inheritdoc/>
    public override string ToString() {
        // Prints the record with F# structured %+A formatting, which writes each field with its
        // name. There is no hand-written text, so renaming a property changes the output.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ObjectSymbolIndexOptions, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ObjectSymbolIndexOptions, string>, Microsoft.FSharp.Core.Unit, string, string, ObjectSymbolIndexOptions>("%+A")).Invoke(this);
    }
}


/// <summary>
/// Each phase is one instance of this class, told apart only by _tag. Two instances with the same
/// tag are equal, hash alike and compare as 0, even if they are not the same object.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class WorkspaceSymbolIndexResolutionPhase : System.IEquatable<WorkspaceSymbolIndexResolutionPhase>, System.Collections.IStructuralEquatable, System.IComparable<WorkspaceSymbolIndexResolutionPhase>, System.IComparable, System.Collections.IStructuralComparable
{
    /// <summary>
    /// The tag values 0 to 3 happen to equal the ExecutionOrder values below. Ordering through
    /// CompareTo and sorting through AllInOrder therefore agree, and changing one mapping without
    /// the other would make them diverge.
    /// </summary>
    public static class Tags
    {
        public const int ModuleTopology = 0;
        public const int ModuleScopes = 1;
        public const int ObjectUsages = 2;
        public const int ObjectTopology = 3;
    }

    /// <summary>
    /// _tag is the only instance state; every member below reads it, directly or through Tag.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Each case property returns one of these shared static instances, so reading ModuleTopology
    /// twice yields the same reference.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceSymbolIndexResolutionPhase _unique_ModuleTopology = new WorkspaceSymbolIndexResolutionPhase(Tags.ModuleTopology);
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceSymbolIndexResolutionPhase _unique_ModuleScopes = new WorkspaceSymbolIndexResolutionPhase(Tags.ModuleScopes);
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceSymbolIndexResolutionPhase _unique_ObjectUsages = new WorkspaceSymbolIndexResolutionPhase(Tags.ObjectUsages);
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceSymbolIndexResolutionPhase _unique_ObjectTopology = new WorkspaceSymbolIndexResolutionPhase(Tags.ObjectTopology);

    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase))]
    [System.Diagnostics.DebuggerNonUserCode]
    internal WorkspaceSymbolIndexResolutionPhase(int _tag) {
        this._tag = _tag;
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase ModuleTopology {
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase._unique_ModuleTopology; }
    }

    /// <summary>
    /// Each Is property tests the tag alone, so exactly one of the four is true for a tag in 0 to
    /// 3.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsModuleTopology {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase.Tags.ModuleTopology; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase ModuleScopes {
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase._unique_ModuleScopes; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsModuleScopes {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase.Tags.ModuleScopes; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase ObjectUsages {
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase._unique_ObjectUsages; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsObjectUsages {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase.Tags.ObjectUsages; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase ObjectTopology {
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase._unique_ObjectTopology; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsObjectTopology {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase.Tags.ObjectTopology; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return this._tag; }
    }

    /// <summary>
    /// The DebuggerDisplay attribute on the class calls this method to render a case in the
    /// debugger, and the nq option shows the text without quotes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase, string>, Microsoft.FSharp.Core.Unit, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase, string>, Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Same reference returns 0. A null argument returns 1, so null sorts before every case.
    /// Otherwise the tags decide, e.g. ModuleScopes (1) against ObjectTopology (3) gives a negative
    /// result.
    /// </summary>
    public int CompareTo(global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase obj)
    {

        if ((object)this == (object)obj)
        {
            return 0;
        }
        else
            if ((this as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase) is null)
            {
                return -1;
            }
            else
                if ((obj as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase) is null)
                {
                    return 1;
                }
                else
                {
                    int tagCompare = (this._tag).CompareTo((obj as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase)._tag);
                    return tagCompare;
                }
    }

    /// <summary>
    /// A null argument casts fine and reaches the typed overload, which returns 1. An object of any
    /// other type throws InvalidCastException from the cast.
    /// </summary>
    public int CompareTo(object obj)
    {
        return this.CompareTo((global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase)obj);
    }

    /// <summary>
    /// The supplied comparer is never consulted; the result is the same as the typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        WorkspaceSymbolIndexResolutionPhase otherTyped = (WorkspaceSymbolIndexResolutionPhase)obj;
        return this.CompareTo(otherTyped);
    }

    /// <summary>
    /// The hash is the tag itself: ModuleTopology hashes to 0, ObjectTopology to 3. The null branch
    /// also yields 0, and the comparer argument is not used.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((this as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase) is null)
        {
            return 0;
        }
        else
        {
            return this._tag;
        }
    }

    /// <summary>
    /// Delegates with F#'s generic equality comparer, which the overload above ignores, so the
    /// result is still just the tag.
    /// </summary>
    public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Same reference counts as equal; otherwise a null argument gives false and two instances are
    /// equal when their tags match. The comparer plays no part.
    /// </summary>
    public bool Equals(global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase obj, global::System.Collections.IEqualityComparer comp)
    {

        if ((object)this == (object)obj)
        {
            return true;
        }
        else
            if ((this as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase) is null)
            {
                return false;
            }
            else
                if ((obj as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase) is null)
                {
                    return false;
                }
                else
                {
                    bool tagEquals = ((this._tag == (obj as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase)._tag));
                    if (tagEquals)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
    }

    /// <summary>
    /// Unlike CompareTo(object), an argument of another type or null returns false here instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        if (object.ReferenceEquals(this, obj))
        {
            return true;
        }
        else {
            global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase objTyped = obj as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase;
            return ((objTyped is null) ? false : this.Equals(objTyped, comp));
        }
    }

    /// <summary>
    /// Built anew on every read: takes the cases from Reflection.GetAllUnionCases and sorts them by
    /// ExecutionOrder. For the four tags above it yields ModuleTopology, ModuleScopes,
    /// ObjectUsages, ObjectTopology, wrapped in a fresh ImmutableArray.
    /// </summary>
    public static System.Collections.Immutable.ImmutableArray<WorkspaceSymbolIndexResolutionPhase> AllInOrder =>
        System.Collections.Immutable.ImmutableArray.CreateRange(
            global::Microsoft.FSharp.Collections.SeqModule.SortBy(
                global::Microsoft.FSharp.Core.FuncConvert.FromFunc<WorkspaceSymbolIndexResolutionPhase, int>(phase => (phase.ExecutionOrder)),
                global::Vallavan.Basis.Reflection.GetAllUnionCases<global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase>()
            )
        );

    /// <summary>
    /// Maps the first three tags to 0, 1 and 2; every other tag, ObjectTopology included, falls to
    /// the default and gets 3.
    /// </summary>
    public int ExecutionOrder {
        get {
            var tag = this.Tag;
            return tag switch {
                Tags.ModuleTopology => 0,
                Tags.ModuleScopes => 1,
                Tags.ObjectUsages => 2,
                _ => 3,
            };
        }
    }

    /// <summary>
    /// Progress text for each phase. Like ExecutionOrder, any tag not matched explicitly gets the
    /// ObjectTopology text.
    /// </summary>
    public string Description {
        get {
            var tag = this.Tag;
            return tag switch {
                Tags.ModuleTopology => "Resolving module topology",
                Tags.ModuleScopes => "Resolving module scopes",
                Tags.ObjectUsages => "Resolving object usages",
                _ => "Resolving object topology",
            };
        }
    }

    /// <summary>
    /// Same logic as the comparer overload: reference identity first, then null checks, then tag
    /// equality.
    /// </summary>
    public bool Equals(WorkspaceSymbolIndexResolutionPhase obj)
    {

        if ((object)this == (object)obj)
        {
            return true;
        }
        else
            if ((this as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase) is null)
            {
                return false;
            }
            else
                if ((obj as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase) is null)
                {
                    return false;
                }
                else
                {
                    bool tagEquals = ((this._tag == (obj as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase)._tag));
                    if (tagEquals)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
    }

    /// <summary>
    /// Short-circuits on the same reference, returns false for null or a foreign type, and
    /// otherwise defers to the tag comparison.
    /// </summary>
    public sealed override bool Equals(object obj) {
        if (object.ReferenceEquals(this, obj))
        {
            return true;
        }
        else {
            global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase objTyped = obj as global::Vallavan.Index.WorkspaceSymbolIndexResolutionPhase;
            return ((objTyped is null) ? false : this.Equals(objTyped));
        }
    }
}


/// <summary>
/// Holds common configuration required to run an incremental workspace symbol index builder.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class WorkspaceSymbolIndexBuilderOptions : System.IEquatable<WorkspaceSymbolIndexBuilderOptions>, System.Collections.IStructuralEquatable
{
    /// <summary>
    /// The workspace agent the incremental builder runs against; this record only stores the
    /// reference.
    /// </summary>
    public Vallavan.Workspace.IWorkspaceAgent Workspace { get; }

    /// <summary>
    /// Optional event carrying an AlObjectInfo paired with a Guid. In F#, None is represented as
    /// null, so an absent event reads as null from C#.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpEvent<System.Tuple<Vallavan.Workspace.AlObjectInfo, System.Guid>>> OnObject { get; }

    /// <summary>
    /// Serilog logger handed to the builder. Because it is one of the three fields in equality and
    /// hashing, two option sets with different logger instances are unequal unless the logger type
    /// defines value equality.
    /// </summary>
    public Serilog.ILogger Logger { get; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSymbolIndexBuilderOptions))]
    public WorkspaceSymbolIndexBuilderOptions(Vallavan.Workspace.IWorkspaceAgent workspace, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Control.FSharpEvent<System.Tuple<Vallavan.Workspace.AlObjectInfo, System.Guid>>> onObject, Serilog.ILogger logger)
    {
        Workspace = workspace;
        OnObject = onObject;
        Logger = logger;
    }

    /// <inheritdoc/>
    public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<WorkspaceSymbolIndexBuilderOptions, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<WorkspaceSymbolIndexBuilderOptions, string>, Microsoft.FSharp.Core.Unit, string, string, WorkspaceSymbolIndexBuilderOptions>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Folds the fields in the order Logger, OnObject, Workspace. Each step adds the constant and
    /// the field's hash to the previous hash shifted left 6 plus shifted right 2. With hash
    /// starting at 0, the first step gives -1640531527 plus the Logger hash, since both shifts of 0
    /// are 0.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Logger) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, OnObject) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Workspace) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so each field is hashed through F# generic hashing
    /// rather than a plain virtual GetHashCode call.
    /// </summary>
    public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// A null argument gives false. Otherwise the fields are compared in the order Workspace,
    /// OnObject, Logger with the given comparer, stopping at the first mismatch.
    /// </summary>
    public bool Equals(WorkspaceSymbolIndexBuilderOptions obj, global::System.Collections.IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Workspace, obj.Workspace)
            && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, OnObject, obj.OnObject)
            && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Logger, obj.Logger);
    }

    /// <summary>
    /// A null argument or one of another type returns false before any field is compared.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        WorkspaceSymbolIndexBuilderOptions objTyped = obj as WorkspaceSymbolIndexBuilderOptions;
        return ((objTyped is null) ? false : this.Equals(objTyped, comp));
    }

    /// <summary>
    /// Compares the same three fields with F# generic equality and no external comparer,
    /// short-circuiting in the same order as the comparer overload.
    /// </summary>
    public bool Equals(WorkspaceSymbolIndexBuilderOptions obj)
    {
        if (obj is null)
        {
            return false;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Workspace, obj.Workspace)
            && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(OnObject, obj.OnObject)
            && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Logger, obj.Logger);
    }

    /// <summary>
    /// Unlike the union type's Equals(object), this one has no reference-identity shortcut.
    /// Equality is always decided by the field-by-field comparison in the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        WorkspaceSymbolIndexBuilderOptions objTyped = obj as WorkspaceSymbolIndexBuilderOptions;
        return ((objTyped is null) ? false : this.Equals(objTyped));
    }
}
}

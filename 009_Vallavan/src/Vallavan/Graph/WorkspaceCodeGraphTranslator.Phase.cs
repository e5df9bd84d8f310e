/*
 * Tracks how far a workspace code-graph translation has got, using ten cases told apart by an
 * integer tag from 0 to 9. The seven cases without data are shared instances returned by static
 * properties. The three cases with data (object syntax, name resolution and failure) are nested
 * subclasses built by the New* factories, and a new one is created on every call. Hashing, both
 * equality paths and ToString switch on Tag and cast to the matching subclass for tags 5, 6 and 9,
 * so a tag and its runtime type must always agree. ToString turns the current case into a short
 * status text, and the two obsolete flags group tags into "has started" sets.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace Vallavan.Graph;
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class WorkspaceCodeGraphTranslatorPhase : IEquatable<WorkspaceCodeGraphTranslatorPhase>, IStructuralEquatable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceCodeGraphTranslatorPhase _unique_NotStarted = new WorkspaceCodeGraphTranslatorPhase(0);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceCodeGraphTranslatorPhase _unique_TranslatingModules = new WorkspaceCodeGraphTranslatorPhase(1);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceCodeGraphTranslatorPhase _unique_TranslatingObjects = new WorkspaceCodeGraphTranslatorPhase(2);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceCodeGraphTranslatorPhase _unique_TranslatingTypes = new WorkspaceCodeGraphTranslatorPhase(3);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceCodeGraphTranslatorPhase _unique_TranslatingDotNet = new WorkspaceCodeGraphTranslatorPhase(4);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceCodeGraphTranslatorPhase _unique_TranslatingComposite = new WorkspaceCodeGraphTranslatorPhase(7);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly WorkspaceCodeGraphTranslatorPhase _unique_Completed = new WorkspaceCodeGraphTranslatorPhase(8);

    /// <summary>
    /// Only stores the tag; the payload subclasses pass 5, 6 or 9 and the singletons pass their own
    /// fixed numbers.
    /// </summary>
    internal WorkspaceCodeGraphTranslatorPhase(int _tag) =>
        this._tag = _tag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceCodeGraphTranslatorPhase NotStarted {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get =>
            _unique_NotStarted;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNotStarted => Tag == 0;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceCodeGraphTranslatorPhase TranslatingModules {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get =>
            _unique_TranslatingModules;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTranslatingModules => Tag == 1;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceCodeGraphTranslatorPhase TranslatingObjects {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get =>
            _unique_TranslatingObjects;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTranslatingObjects => Tag == 2;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceCodeGraphTranslatorPhase TranslatingTypes {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get =>
            _unique_TranslatingTypes;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTranslatingTypes => Tag == 3;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceCodeGraphTranslatorPhase TranslatingDotNet {
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        get =>
            _unique_TranslatingDotNet;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTranslatingDotNet => Tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static WorkspaceCodeGraphTranslatorPhase NewTranslatingObjectSyntax(FSharpOption<ObjectSyntaxPhase> item) =>
        new TranslatingObjectSyntax(item);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTranslatingObjectSyntax => Tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static WorkspaceCodeGraphTranslatorPhase NewTranslatingNameResolution(FSharpOption<NameResolutionPhase> item) =>
        new TranslatingNameResolution(item);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTranslatingNameResolution => Tag == 6;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceCodeGraphTranslatorPhase TranslatingComposite {
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        get =>
            _unique_TranslatingComposite;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTranslatingComposite => Tag == 7;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static WorkspaceCodeGraphTranslatorPhase Completed {
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        get =>
            _unique_Completed;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCompleted => Tag == 8;

    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static WorkspaceCodeGraphTranslatorPhase NewFailed(Exception item) =>
        new Failed(item);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFailed => Tag == 9;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Used by the DebuggerDisplay attributes, this formats the value with F#'s "%+0.8A" structured
    /// printing so the debugger shows the case and its payload.
    /// </summary>
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceCodeGraphTranslatorPhase, string>>(
            new PrintfFormat<FSharpFunc<WorkspaceCodeGraphTranslatorPhase, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    /// <summary>
    /// Mixes the tag into the payload hash by shifting and adding. Example: tag 5 gives (5 &lt;&lt;
    /// 6) + (5 &gt;&gt; 2) = 320 + 1 = 321, so the result is -1640531527 + itemHash + 321.
    /// </summary>
    private static int CombineHash(int tag, int itemHash) =>
        -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));

    /// <summary>
    /// The structural hash: payload cases hash their item with the given comparer and then mix in
    /// the tag, so equal payloads under different tags still hash differently.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        switch (Tag)
        {
            case 5:
                return CombineHash(5, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((TranslatingObjectSyntax)this).item));
            case 6:
                return CombineHash(6, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((TranslatingNameResolution)this).item));
            case 9:
                return CombineHash(9, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((Failed)this).item));
            default:
                // Data-free cases hash to their tag, so NotStarted hashes to 0 and Completed to 8,
                // which matches the tag-only equality below.
                return _tag;
        }
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so this agrees with Equals(object) for payloads such as
    /// options and exceptions.
    /// </summary>
    public sealed override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(WorkspaceCodeGraphTranslatorPhase obj, IEqualityComparer comp)
    {
        // Different tags are never equal, and this check also ensures both objects are the same
        // subclass before the casts in the switch.
        if (obj is null || _tag != obj._tag)
            return false;
        switch (Tag)
        {
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((TranslatingObjectSyntax)this).item, ((TranslatingObjectSyntax)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((TranslatingNameResolution)this).item, ((TranslatingNameResolution)obj).item);
            case 9:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Failed)this).item, ((Failed)obj).item);
            // With the tags already matching, data-free cases are equal without further checks.
            default:
                return true;
        }
    }

    /// <summary>
    /// Any object that is not a phase, including null, compares unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is WorkspaceCodeGraphTranslatorPhase phase && Equals(phase, comp);

    /// <summary>
    /// True for every tag except 0 (NotStarted), including Failed.
    /// </summary>
    [Obsolete]
    public bool HasSyntaxTranslationStarted
    {
        get =>
            (IsTranslatingModules ||
            IsTranslatingObjects ||
            IsTranslatingTypes ||
            IsTranslatingDotNet ||
            IsTranslatingObjectSyntax ||
            IsTranslatingNameResolution ||
            IsTranslatingComposite ||
            IsCompleted ||
            IsFailed);
    }
    /// <summary>
    /// True only for tags 6, 7 and 8; Failed gives false even if it happened after name resolution
    /// began.
    /// </summary>
    [Obsolete]
    public bool HasNameResolutionTranslationStarted
    {
        get =>
            (IsTranslatingNameResolution ||
            IsTranslatingComposite ||
            IsCompleted);
    }

    /// <summary>
    /// Produces the status text for each tag; tag 0 and any unlisted number fall through to "Idle".
    /// </summary>
    public override string ToString()
    {
        switch (Tag)
        {
            case 1:
                return "Writing module";
            case 2:
                return "Writing object";
            case 3:
                return "Writing types";
            case 4:
                return "Writing dotnet packages";
            case 5:
                var objectSyntax = ((TranslatingObjectSyntax)this).item;
                // An FSharpOption None is represented as null, so a null item means no sub-phase
                // was given.
                if (objectSyntax is null)
                    return "Writing object syntax";
                // Only a sub-phase whose own Tag is 1 gives "Writing table dispatch"; every other
                // present value gives "Writing built-in functions".
                return objectSyntax.Value.Tag != 1 ? "Writing built-in functions" : "Writing table dispatch";
            case 6:
                // Only whether an item is present matters here; the name-resolution sub-phase
                // value itself is never inspected.
                return ((TranslatingNameResolution)this).item is null
                    ? "Writing name resolution"
                    : "Writing interface impl. method flow";
            case 7:
                return "Finishing up";
            case 8:
                return "Completed";
            case 9:
                // Appends the stored exception's Message to the text.
                return string.Concat("Failed: ", ((Failed)this).item.Message);
            default:
                return "Idle";
        }
    }

    /// <summary>
    /// The typed equality used by Equals(object); unlike the comparer overload, it compares
    /// payloads with F#'s default structural equality instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals(WorkspaceCodeGraphTranslatorPhase obj)
    {
        if (obj is null || _tag != obj._tag)
            return false;
        switch (Tag)
        {
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TranslatingObjectSyntax)this).item, ((TranslatingObjectSyntax)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TranslatingNameResolution)this).item, ((TranslatingNameResolution)obj).item);
            case 9:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Failed)this).item, ((Failed)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed together with GetHashCode so that subclasses cannot break the rule that equal values
    /// hash equally.
    /// </summary>
    public sealed override bool Equals(object obj) =>
        obj is WorkspaceCodeGraphTranslatorPhase phase && Equals(phase);

    [Serializable]
    [DebuggerTypeProxy(typeof(TranslatingObjectSyntaxDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TranslatingObjectSyntax : WorkspaceCodeGraphTranslatorPhase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<ObjectSyntaxPhase> item;
        /// <summary>
        /// Its constructor is internal, so callers outside the assembly must go through
        /// NewTranslatingObjectSyntax.
        /// </summary>
        internal TranslatingObjectSyntax(
            FSharpOption<ObjectSyntaxPhase> item
        ) :
            base(
                5
            ) =>
            this.@item = item;
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public FSharpOption<ObjectSyntaxPhase> Item {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get =>
                this.@item;
        }
    }
    [Serializable]
    [DebuggerTypeProxy(typeof(TranslatingNameResolutionDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class TranslatingNameResolution : WorkspaceCodeGraphTranslatorPhase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<NameResolutionPhase> item;
        internal TranslatingNameResolution(
            FSharpOption<NameResolutionPhase> item
        ) :
            base(
                6
            ) =>
            this.@item = item;
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public FSharpOption<NameResolutionPhase> Item {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get =>
                this.@item;
        }
    }
    [Serializable]
    [DebuggerTypeProxy(typeof(FailedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Failed : WorkspaceCodeGraphTranslatorPhase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Exception item;
        internal Failed(
            Exception item
        ) :
            base(
                9
            ) =>
            this.@item = item;
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public Exception Item {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get =>
                this.@item;
        }
    }

    /// <summary>
    /// Debugger proxies that show just the Item of each payload case; they only read the wrapped
    /// object's field and never change it.
    /// </summary>
    internal class TranslatingObjectSyntaxDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TranslatingObjectSyntax _obj;
        public TranslatingObjectSyntaxDebugView(TranslatingObjectSyntax obj) =>
            _obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public FSharpOption<ObjectSyntaxPhase> Item {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get =>
                _obj.item;
        }
    }
    internal class TranslatingNameResolutionDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TranslatingNameResolution _obj;
        public TranslatingNameResolutionDebugView(TranslatingNameResolution obj) =>
            _obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public FSharpOption<NameResolutionPhase> Item {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get =>
                _obj.item;
        }
    }
    internal class FailedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Failed _obj;
        public FailedDebugView(Failed obj) =>
            _obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public Exception Item {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get =>
                _obj.item;
        }
    }
}

/*
 * Represents a workspace symbol agent's stage as one of four cases, each marked by an integer tag:
 * Initial (0), Indexing (1), Resolve (2), which carries a resolution phase, and Completed (3). The
 * three cases without data are shared static instances, while NewResolve creates a new Resolve
 * subclass object on each call. Equality, hashing and ordering all check the tag first, and look
 * at the carried phase only when both sides are Resolve. Ordering follows the tag, so Initial <
 * Indexing < Resolve < Completed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

[Serializable]
[DebuggerDisplay("{ToString(),nq}")]
public class WorkspaceSymbolsAgentStage : IEquatable<WorkspaceSymbolsAgentStage>, IStructuralEquatable, IComparable<WorkspaceSymbolsAgentStage>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case marker fixed at construction; the Is* properties and the equality, hashing and ordering
    /// members all read it.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Shared instances for the cases without data; tag 2 has none because each Resolve carries its
    /// own phase.
    /// </summary>
    internal static readonly WorkspaceSymbolsAgentStage _unique_Initial = new WorkspaceSymbolsAgentStage(0);
    internal static readonly WorkspaceSymbolsAgentStage _unique_Indexing = new WorkspaceSymbolsAgentStage(1);
    internal static readonly WorkspaceSymbolsAgentStage _unique_Completed = new WorkspaceSymbolsAgentStage(3);

    internal WorkspaceSymbolsAgentStage(int tag)
    {
        _tag = tag;
    }

    public static WorkspaceSymbolsAgentStage Initial => _unique_Initial;

    public bool IsInitial => Tag == 0;

    public static WorkspaceSymbolsAgentStage Indexing => _unique_Indexing;

    public bool IsIndexing => Tag == 1;

    public static WorkspaceSymbolsAgentStage NewResolve(WorkspaceSymbolIndexResolutionPhase item)
    {
        return new Resolve(item);
    }

    public bool IsResolve => Tag == 2;

    public static WorkspaceSymbolsAgentStage Completed => _unique_Completed;

    public bool IsCompleted => Tag == 3;

    public int Tag => _tag;

    public override string ToString()
    {
        switch (Tag)
        {
            case 0:
                return "Initial";
            case 1:
                return "Indexing";
            case 2:
                // Instances made through NewResolve are Resolve objects with tag 2, so this cast
                // holds for them.
                return "Resolve " + ((Resolve)this).item;
            // Tag 3 lands here, as would any other tag outside 0 to 2.
            default:
                return "Completed";
        }
    }

    public int CompareTo(WorkspaceSymbolsAgentStage obj)
    {
        // A null argument sorts before any stage.
        if (obj == null)
        {
            return 1;
        }

        int thisTag = _tag;
        int otherTag = obj._tag;
        if (thisTag != otherTag)
        {
            // Different tags order by subtraction: Indexing (1) against Completed (3) gives -2, so
            // Indexing sorts first.
            return thisTag - otherTag;
        }

        if (Tag == 2)
        {
            WorkspaceSymbolIndexResolutionPhase thisItem = ((Resolve)this).item;
            WorkspaceSymbolIndexResolutionPhase otherItem = ((Resolve)obj).item;
            // Equal Resolve tags fall back to comparing the phases with the generic comparer.
            return thisItem.CompareTo((object)otherItem, LanguagePrimitives.GenericComparer);
        }

        return 0;
    }

    public int CompareTo(object obj)
    {
        // A cast, not an "as" test: an object of another type throws InvalidCastException, while
        // null reaches the typed overload and returns 1.
        return CompareTo((WorkspaceSymbolsAgentStage)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        WorkspaceSymbolsAgentStage other = (WorkspaceSymbolsAgentStage)obj;
        if (other == null)
        {
            return 1;
        }

        int thisTag = _tag;
        int otherTag = other._tag;
        if (thisTag != otherTag)
        {
            return thisTag - otherTag;
        }

        if (Tag == 2)
        {
            WorkspaceSymbolIndexResolutionPhase thisItem = ((Resolve)this).item;
            WorkspaceSymbolIndexResolutionPhase otherItem = ((Resolve)other).item;
            // Unlike the typed overload, this passes the caller's comparer on to the phase.
            return thisItem.CompareTo((object)otherItem, comp);
        }

        return 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        if (Tag == 2)
        {
            Resolve resolve = (Resolve)this;
            int hash = 2;
            // With seed 2, (2 << 6) + (2 >> 2) is 128, so the result works out to phaseHash + 128
            // - 1640531527, that is phaseHash - 1640531399.
            hash = -1640531527 + (resolve.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        // Cases without data hash to their tag, which matches Equals treating equal tags as equal.
        return _tag;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(WorkspaceSymbolsAgentStage obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }

        if (_tag != obj._tag)
        {
            return false;
        }

        if (Tag == 2)
        {
            WorkspaceSymbolIndexResolutionPhase thisItem = ((Resolve)this).item;
            WorkspaceSymbolIndexResolutionPhase otherItem = ((Resolve)obj).item;
            // Compares the phases with the same comparer that GetHashCode(comp) uses, so the two
            // stay consistent.
            return thisItem.Equals(otherItem, comp);
        }

        return true;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        WorkspaceSymbolsAgentStage other = obj as WorkspaceSymbolsAgentStage;
        if (other != null)
        {
            return Equals(other, comp);
        }

        return false;
    }

    public bool Equals(WorkspaceSymbolsAgentStage obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (_tag != obj._tag)
        {
            return false;
        }

        if (Tag == 2)
        {
            // Uses the phase's own Equals, not a supplied comparer.
            return ((Resolve)this).item.Equals(((Resolve)obj).item);
        }

        return true;
    }

    public sealed override bool Equals(object obj)
    {
        WorkspaceSymbolsAgentStage other = obj as WorkspaceSymbolsAgentStage;
        if (other != null)
        {
            return Equals(other);
        }

        return false;
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(ResolveDebugView))]
    [DebuggerDisplay("{ToString(),nq}")]
    public class Resolve : WorkspaceSymbolsAgentStage
    {
        /// <summary>
        /// Phase carried by the Resolve case; it cannot change after construction.
        /// </summary>
        internal readonly WorkspaceSymbolIndexResolutionPhase item;

        internal Resolve(WorkspaceSymbolIndexResolutionPhase item) : base(2)
        {
            this.item = item;
        }

        public WorkspaceSymbolIndexResolutionPhase Item => item;
    }

    internal class ResolveDebugView
    {
        /// <summary>
        /// Hidden so that the debugger view of a Resolve stage shows only its Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Resolve _obj;

        public ResolveDebugView(Resolve obj)
        {
            _obj = obj;
        }

        public WorkspaceSymbolIndexResolutionPhase Item => _obj.item;
    }
}

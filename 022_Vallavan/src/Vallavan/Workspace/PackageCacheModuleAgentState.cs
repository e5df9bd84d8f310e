/*
 * Represents the state of a package cache agent as a tagged union of five cases: Initial,
 * ProcessingPackage, Ready, Failed and Stopped. The cases without data are shared singletons
 * exposed as static properties. ProcessingPackage and Failed are nested subclasses that carry a
 * payload and are built through the NewProcessingPackage and NewFailed factories. Equality and
 * hashing check the tag first and then compare the payload. Descriptor turns any state into
 * display text.
 */
#nullable enable
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

[Serializable]
public class PackageCacheModuleAgentState : IEquatable<PackageCacheModuleAgentState>, IStructuralEquatable
{
    /// <summary>
    /// Each tag value picks out exactly one case, and the Is* properties and the equality checks
    /// compare against it.
    /// </summary>
    private const int InitialTag           = 0;
    private const int ProcessingPackageTag = 1;
    private const int ReadyTag             = 2;
    private const int FailedTag            = 3;
    private const int StoppedTag           = 4;

    internal readonly int _tag;

    /// <summary>
    /// Only the cases without data are cached, so the static properties always hand back these same
    /// three instances.
    /// </summary>
    private static readonly PackageCacheModuleAgentState InitialInstance = new(InitialTag);
    private static readonly PackageCacheModuleAgentState ReadyInstance   = new(ReadyTag);
    private static readonly PackageCacheModuleAgentState StoppedInstance = new(StoppedTag);

    internal PackageCacheModuleAgentState(int tag)
    {
        _tag = tag;
    }

    public static PackageCacheModuleAgentState Initial => InitialInstance;

    public static PackageCacheModuleAgentState Ready => ReadyInstance;

    public static PackageCacheModuleAgentState Stopped => StoppedInstance;

    public static PackageCacheModuleAgentState NewProcessingPackage(PackageCachingStatus item)
        => new ProcessingPackage(item);

    public static PackageCacheModuleAgentState NewFailed(PackageCacheModuleAgentFailure item)
        => new Failed(item);

    public int Tag => _tag;

    public bool IsInitial => Tag == InitialTag;

    public bool IsProcessingPackage => Tag == ProcessingPackageTag;

    public bool IsReady => Tag == ReadyTag;

    public bool IsFailed => Tag == FailedTag;

    public bool IsStopped => Tag == StoppedTag;

    /// <summary>
    /// Both Failed and Stopped count as terminal, while Initial, ProcessingPackage and Ready do
    /// not.
    /// </summary>
    public bool IsTerminal =>
        this is Failed or { IsStopped: true };

    public bool IsProcessingPackageState
        => this is ProcessingPackage;

    public string Descriptor
        => this
           switch
           {
               // Initial matches no arm before the discard, so it reads as "Idle" rather than
               // "Initial".
               ProcessingPackage val => val.Item.GetStatusText(),
               { IsReady: true }     => "Ready for use",
               Failed val            => val.Item.Descriptor,
               { IsStopped: true }   => "Stopped",
               _                     => "Idle",
           };

    public int GetHashCode(IEqualityComparer comp)
    {
        switch (this)
        {
            case ProcessingPackage processing:
            {
                var hash = ProcessingPackageTag;
                // The tag is mixed as (tag << 6) + (tag >> 2); for ProcessingPackage that is 64 +
                // 0 = 64, and the result is added to the item hash and the fixed constant.
                return -1640531527 + (processing.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            }
            case Failed failed:
            {
                var hash = FailedTag;
                // For Failed the tag 3 mixes to 192 + 0 = 192.
                return -1640531527 + (failed.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            }
            default:
                // A case without data hashes to its tag alone, so Ready always hashes to 2.
                return _tag;
        }
    }

    /// <summary>
    /// Delegates to the comparer overload using F#'s generic equality comparer, so both hashing
    /// paths give the same value.
    /// </summary>
    public sealed override int GetHashCode()
        => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PackageCacheModuleAgentState? obj, IEqualityComparer comp)
    {
        // A tag mismatch rejects the object at once, so different cases are never equal, even when
        // their payloads are.
        if (obj is null || _tag != obj._tag)
        {
            return false;
        }

        return this switch
        {
            ProcessingPackage processing => obj is ProcessingPackage otherProcessing
                                            && processing.item.Equals(otherProcessing.item, comp),
            Failed failed                => obj is Failed otherFailed
                                            && failed.item.Equals(otherFailed.item, comp),
            _                            => true,
        };
    }

    /// <summary>
    /// Any object that is not a PackageCacheModuleAgentState, including null, compares unequal.
    /// </summary>
    public bool Equals(object? obj, IEqualityComparer comp)
        => obj is PackageCacheModuleAgentState other && Equals(other, comp);

    public bool Equals(PackageCacheModuleAgentState? obj)
    {
        if (obj is null || _tag != obj._tag)
        {
            return false;
        }

        // Cases without data have no payload to compare, so a matching tag is enough for them to
        // be equal.
        return this switch
        {
            ProcessingPackage processing => obj is ProcessingPackage otherProcessing
                                            && processing.item.Equals(otherProcessing.item),
            Failed failed                => obj is Failed otherFailed
                                            && failed.item.Equals(otherFailed.item),
            _                            => true,
        };
    }

    public sealed override bool Equals(object? obj)
        => obj is PackageCacheModuleAgentState other && Equals(other);

    [Serializable]
    public class ProcessingPackage : PackageCacheModuleAgentState
    {
        internal readonly PackageCachingStatus item;

        internal ProcessingPackage(PackageCachingStatus item) : base(ProcessingPackageTag)
        {
            this.item = item;
        }

        public PackageCachingStatus Item => item;
    }

    [Serializable]
    public class Failed : PackageCacheModuleAgentState
    {
        internal readonly PackageCacheModuleAgentFailure item;

        internal Failed(PackageCacheModuleAgentFailure item) : base(FailedTag)
        {
            this.item = item;
        }

        public PackageCacheModuleAgentFailure Item => item;
    }
}

/*
 * A closed union of four agent states, each with one tag number. The three states without data are
 * shared single instances, while each Error is a new instance that carries its exception.
 * CanProcess decides which messages the current state accepts. Equality and hashing compare tags,
 * and for Error the exception too.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace
{
    /// <summary>
    /// State of a package cache module's workspace agent. Tags: 0 Initial, 1 Started, 2 Error,
    /// 3 Completed; Initial, Started and Completed are shared singletons.
    /// </summary>
    [Serializable]
    internal class WorkspacePackageCacheModuleAgentState : IEquatable<WorkspacePackageCacheModuleAgentState>, IStructuralEquatable
    {
        internal static class Tags
        {
            public const int Initial = 0;
            public const int Started = 1;
            public const int Error = 2;
            public const int Completed = 3;
        }

        /// <summary>
        /// The only discriminator: the Is properties, ToString, equality and hashing all branch on
        /// this value.
        /// </summary>
        internal readonly int _tag;

        internal static readonly WorkspacePackageCacheModuleAgentState _unique_Initial = new WorkspacePackageCacheModuleAgentState(Tags.Initial);
        internal static readonly WorkspacePackageCacheModuleAgentState _unique_Started = new WorkspacePackageCacheModuleAgentState(Tags.Started);
        internal static readonly WorkspacePackageCacheModuleAgentState _unique_Completed = new WorkspacePackageCacheModuleAgentState(Tags.Completed);

        internal WorkspacePackageCacheModuleAgentState(int tag)
        {
            _tag = tag;
        }

        internal static WorkspacePackageCacheModuleAgentState Initial => _unique_Initial;
        internal static WorkspacePackageCacheModuleAgentState Started => _unique_Started;
        internal static WorkspacePackageCacheModuleAgentState Completed => _unique_Completed;
        /// <summary>
        /// A new instance per call, so two errors are equal only when the comparer finds their
        /// exceptions equal.
        /// </summary>
        internal static WorkspacePackageCacheModuleAgentState NewError(Exception item) => new Error(item);

        internal sealed class Error : WorkspacePackageCacheModuleAgentState
        {
            internal readonly Exception item;

            internal Error(Exception item) : base(Tags.Error)
            {
                this.item = item;
            }

            internal Exception Item => item;
        }

        internal int Tag => _tag;
        internal bool IsInitial => _tag == Tags.Initial;
        internal bool IsStarted => _tag == Tags.Started;
        internal bool IsError => _tag == Tags.Error;
        internal bool IsCompleted => _tag == Tags.Completed;
        /// <summary>
        /// Error and Completed are final: CanProcess refuses every message in them.
        /// </summary>
        internal bool IsTerminal => IsError || IsCompleted;

        /// <summary>
        /// Start is taken only in Initial and parse results only in Started; any other message is
        /// taken until the state is final. For example, a second Start after Started is refused,
        /// and in Completed each message is refused.
        /// </summary>
        internal bool CanProcess(WorkspacePackageCacheModuleAgentMessage msg)
        {
            if (msg is WorkspacePackageCacheModuleAgentMessage.Start)
                return IsInitial;
            if (msg is WorkspacePackageCacheModuleAgentMessage.CompilationUnitParseResult)
                return IsStarted;
            return !IsTerminal;
        }

        public override string ToString() => _tag switch
        {
            Tags.Initial => "Initial",
            Tags.Started => "Started",
            Tags.Error => $"Error {((Error)this).item}",
            _ => "Completed",
        };

        /// <summary>
        /// A null obj gives false; states without data match on tag alone, and Error also needs the
        /// comparer to find both exceptions equal.
        /// </summary>
        public bool Equals(WorkspacePackageCacheModuleAgentState obj, IEqualityComparer comp) =>
            obj != null && _tag == obj._tag && (!IsError || comp.Equals(((Error)this).item, ((Error)obj).item));

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is WorkspacePackageCacheModuleAgentState state && Equals(state, comp);

        public bool Equals(WorkspacePackageCacheModuleAgentState obj) =>
            Equals(obj, LanguagePrimitives.GenericEqualityComparer);

        public sealed override bool Equals(object obj) =>
            obj is WorkspacePackageCacheModuleAgentState state && Equals(state);

        /// <summary>
        /// States without data hash to their tag (0, 1 or 3); Error adds the exception's hash, 0
        /// when null, to a constant, and (2 &lt;&lt; 6) + (2 &gt;&gt; 2) is 128.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) =>
            IsError ? -1640531527 + ((((Error)this).item?.GetHashCode() ?? 0) + ((2 << 6) + (2 >> 2))) : _tag;

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
}

/*
 * Models an agent's lifecycle as a tagged union: tag 0 is Initial, 1 Started, 2 Error (carrying an
 * exception) and 3 Completed. The payload-free cases are shared singletons, while each NewError
 * call allocates an Error subclass instance. Equality and hashing compare the tag first and, for
 * Error, the wrapped exception. CanProcess uses the current case to decide which incoming messages
 * are accepted.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;

namespace Vallavan.Workspace
{
    internal class WorkspacePackageModuleAgentState : IEquatable<WorkspacePackageModuleAgentState>, IStructuralEquatable
    {
        /// <summary>
        /// Discriminator read by every Is* property, Equals and GetHashCode; tag 2 has no singleton
        /// because Error instances carry a payload.
        /// </summary>
        internal readonly int _tag;

        internal static readonly WorkspacePackageModuleAgentState _unique_Initial = new WorkspacePackageModuleAgentState(0);
        internal static readonly WorkspacePackageModuleAgentState _unique_Started = new WorkspacePackageModuleAgentState(1);
        internal static readonly WorkspacePackageModuleAgentState _unique_Completed = new WorkspacePackageModuleAgentState(3);

        internal WorkspacePackageModuleAgentState(int tag)
        {
            _tag = tag;
        }


        /// <summary>Initial state.</summary>
        internal static WorkspacePackageModuleAgentState Initial => _unique_Initial;

        /// <summary>Initial state.</summary>
        internal bool IsInitial => Tag == 0;


        /// <summary>Processing state.</summary>
        internal static WorkspacePackageModuleAgentState Started => _unique_Started;

        /// <summary>Processing state.</summary>
        internal bool IsStarted => Tag == 1;


        /// <summary>Error state.</summary>
        /// <param name="item">Reason of error.</param>
        internal static WorkspacePackageModuleAgentState NewError(System.Exception item) =>
            new WorkspacePackageModuleAgentState.Error(item);

        /// <summary>Error state.</summary>
        internal bool IsError => Tag == 2;

        /// <summary>Error state.</summary>
        internal class Error : WorkspacePackageModuleAgentState
        {
            internal readonly System.Exception item;

            internal Error(System.Exception item) : base(2)
            {
                this.item = item;
            }

            internal System.Exception Item => item;
        }


        /// <summary>Terminal state of agent.</summary>
        internal static WorkspacePackageModuleAgentState Completed => _unique_Completed;

        /// <summary>Terminal state of agent.</summary>
        internal bool IsCompleted => Tag == 3;


        internal int Tag => _tag;


        public int GetHashCode(IEqualityComparer comp)
        {
            if (IsError)
            {
                // The cast assumes any instance with tag 2 is an Error object; a base instance
                // built directly with tag 2 would make it throw InvalidCastException.
                var error = (Error)this;
                var hash = 2;
                var itemHash = error.item == null ? 0 : error.item.GetHashCode();
                // Mixes the tag constant 2 into the exception hash: with a null exception itemHash
                // is 0, so the result is -1640531527 + (0 + 128 + 0) = -1640531399.
                return -1640531527 + (itemHash + ((hash << 6) + (hash >> 2)));
            }
            // Payload-free cases hash to their tag (Started gives 1), which agrees with Equals
            // treating same-tag instances as equal.
            return _tag;
        }

        public sealed override int GetHashCode() =>
            GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Unlike Equals(WorkspacePackageModuleAgentState), this compares Error payloads with the
        /// supplied comparer rather than with object.Equals.
        /// </summary>
        internal bool Equals(WorkspacePackageModuleAgentState obj, IEqualityComparer comp)
        {
            if (obj == null || _tag != obj._tag)
                return false;

            if (IsError)
                return comp.Equals(((Error)this).item, ((Error)obj).item);

            return true;
        }

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is WorkspacePackageModuleAgentState state && Equals(state, comp);

        /// <summary>Whether the agent has reached an error or completed state.</summary>
        internal bool IsTerminal => IsError || IsCompleted;

        /// <summary>
        /// Start is accepted only in Initial and a parse result only in Started; every other
        /// message kind is accepted in any non-terminal state, so Error and Completed reject all
        /// messages.
        /// </summary>
        internal bool CanProcess(WorkspacePackageModuleAgentMessage msg)
        {
            if (msg is WorkspacePackageModuleAgentMessage.Start)
                return IsInitial;

            if (msg is WorkspacePackageModuleAgentMessage.CompilationUnitParseResult)
                return IsStarted;

            return !IsTerminal;
        }

        public bool Equals(WorkspacePackageModuleAgentState obj)
        {
            if (obj == null || _tag != obj._tag)
                return false;

            // Uses object.Equals, so two Errors are equal by reference unless the exception type
            // overrides Equals, and two Errors with null exceptions are equal.
            if (IsError)
                return object.Equals(((Error)this).item, ((Error)obj).item);

            return true;
        }

        public sealed override bool Equals(object obj) =>
            obj is WorkspacePackageModuleAgentState state && Equals(state);
    }
}

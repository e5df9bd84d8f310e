/*
 * Defines two closed sets of values for command handling: CommandArgumentStatus is Enabled,
 * Unlicensed or a ConditionFailure that carries a reason string, and CommandModality has the
 * single value Modal. Enabled, Unlicensed and Modal are cached singletons, but each
 * ConditionFailure is a new object, so cases are told apart through the Is properties or Tag
 * rather than by reference. Equality, hashing and ordering are structural: Tag is compared first,
 * then the reason. Text output uses FSharp.Core's %A formatting.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class CommandArgumentStatus : IEquatable<CommandArgumentStatus>, IComparable<CommandArgumentStatus>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable, IComparable
    {
        /// <summary>
        /// The internal constructor stops other assemblies from deriving new cases, so the nested
        /// classes below are the full set a Tag value can describe.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal CommandArgumentStatus() { }

        /// <summary>
        /// Returns the same cached instance on every call, so two Enabled values are also
        /// reference-equal.
        /// </summary>
        static public CommandArgumentStatus Enabled { get { return _unique_Enabled; } }
        [System.Diagnostics.DebuggerNonUserCode]
        public bool IsEnabled { [System.Diagnostics.DebuggerNonUserCode] get { return this is CommandArgumentStatus._Enabled; } }
        static public CommandArgumentStatus Unlicensed { get { return _unique_Unlicensed; } }
        [System.Diagnostics.DebuggerNonUserCode]
        public bool IsUnlicensed { [System.Diagnostics.DebuggerNonUserCode] get { return this is CommandArgumentStatus._Unlicensed; } }
        /// <summary>
        /// Each call allocates a new instance. A null reason is accepted, and Equals, GetHashCode
        /// and CompareTo all handle it; ordinal comparison puts null before any string.
        /// </summary>
        static public CommandArgumentStatus NewConditionFailure(System.String _reason) { return new CommandArgumentStatus.ConditionFailure(_reason); }
        [System.Diagnostics.DebuggerNonUserCode]
        public bool IsConditionFailure { [System.Diagnostics.DebuggerNonUserCode] get { return this is CommandArgumentStatus.ConditionFailure; } }
        [System.Diagnostics.DebuggerNonUserCode]
        public Int32 Tag { [System.Diagnostics.DebuggerNonUserCode] get { return this is CommandArgumentStatus.ConditionFailure ? (Int32)2 : this is CommandArgumentStatus._Unlicensed ? (Int32)1 : (Int32)0; } }
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [System.Diagnostics.DebuggerNonUserCode]
        internal System.Object __DebugDisplay()
        {
            // The debugger shows the value through the FSharp.Core %A structured format instead of
            // the type name.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CommandArgumentStatus, System.String>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<CommandArgumentStatus, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, System.String>("%+0.8A")).Invoke(this);
        }
        public override System.String ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CommandArgumentStatus, System.String>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<CommandArgumentStatus, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, CommandArgumentStatus>("%+A")).Invoke(this); }
        public Int32 CompareTo(CommandArgumentStatus obj)
        {
            // A null value sorts first. Different cases are ordered by Tag difference: Enabled
            // against ConditionFailure gives 0 - 2 = -2, so Enabled sorts first. Two
            // ConditionFailures compare their reasons ordinally, so "a" precedes "b". Two Enabled
            // or two Unlicensed values give 0.
            return this == null ? obj == null ? 0 : -1 : obj == null ? 1 : this.Tag == obj.Tag ? (this is CommandArgumentStatus.ConditionFailure ? string.CompareOrdinal(((CommandArgumentStatus.ConditionFailure)this)._reason, ((CommandArgumentStatus.ConditionFailure)obj)._reason) : 0) : this.Tag - obj.Tag;
        }
        public Int32 CompareTo(System.Object obj)
        {
            // An argument of another type throws InvalidCastException. A null argument casts to
            // null and yields 1.
            return this.CompareTo((CommandArgumentStatus)obj);
        }
        public Int32 CompareTo(System.Object obj, System.Collections.IComparer comp)
        {
            // The comparer argument is not consulted, so the result matches the typed CompareTo
            // above.
            CommandArgumentStatus sobj = (CommandArgumentStatus)obj;
            return this == null ? sobj == null ? 0 : -1 : sobj == null ? 1 : this.Tag == sobj.Tag ? (this is CommandArgumentStatus.ConditionFailure ? string.CompareOrdinal(((CommandArgumentStatus.ConditionFailure)this)._reason, ((CommandArgumentStatus.ConditionFailure)sobj)._reason) : 0) : this.Tag - sobj.Tag;
        }
        public Int32 GetHashCode(System.Collections.IEqualityComparer comp)
        {
            unchecked
            {
                // Enabled hashes to 0 and Unlicensed to 1. For ConditionFailure the result is the
                // reason's hash plus 128 (2 << 6 is 128, 2 >> 2 is 0) plus -1640531527, wrapping
                // in unchecked arithmetic. For example, a null reason gives -1640531399.
                return this == null ? (Int32)0 : (this is CommandArgumentStatus.ConditionFailure x) ? -1640531527 + ((x._reason == null ? (Int32)0 : x._reason.GetHashCode()) + (((Int32)2 << 6) + ((Int32)2 >> 2))) : this.Tag;
            }
        }
        /// <summary>
        /// Routes through the comparer overload, which ignores its argument, so both hash methods
        /// agree.
        /// </summary>
        public sealed override Int32 GetHashCode() { return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// An object that is not a CommandArgumentStatus gives false. Reasons are compared with
        /// ordinal, case-sensitive String.Equals, so "Denied" and "denied" are not equal.
        /// </summary>
        public Boolean Equals(System.Object obj, System.Collections.IEqualityComparer comp) { CommandArgumentStatus other = obj as CommandArgumentStatus; return this == null ? obj == null : (object)other != null && this.Tag == other.Tag && ((this is CommandArgumentStatus.ConditionFailure x) ? System.String.Equals(x._reason, ((CommandArgumentStatus.ConditionFailure)other)._reason) : true); }
        public Boolean Equals(CommandArgumentStatus obj) { return this == null ? obj == null : obj != null && this.Tag == obj.Tag && ((this is CommandArgumentStatus.ConditionFailure x) ? System.String.Equals(x._reason, ((CommandArgumentStatus.ConditionFailure)obj)._reason) : true); }
        /// <summary>
        /// The as-cast turns objects of other types into null, and the typed Equals then returns
        /// false.
        /// </summary>
        public sealed override Boolean Equals(System.Object obj) { return this.Equals(obj as CommandArgumentStatus); }
        /// <summary>
        /// Both singletons are created once, when the type is initialised. The Enabled and
        /// Unlicensed properties hand them out.
        /// </summary>
        internal static readonly CommandArgumentStatus _unique_Enabled = new CommandArgumentStatus._Enabled();
        internal static readonly CommandArgumentStatus _unique_Unlicensed = new CommandArgumentStatus._Unlicensed();
        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerTypeProxy(typeof(CommandArgumentStatus.EnabledDebugView))]
        internal class _Enabled : CommandArgumentStatus
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal _Enabled() { }
        }
        /// <summary>
        /// Debugger proxy for Enabled. It holds the instance but exposes no members, because the
        /// case has no fields.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        internal class EnabledDebugView
        {
            internal _Enabled _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public EnabledDebugView(_Enabled obj) { this._obj = obj; }
        }
        [Serializable]
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxy(typeof(CommandArgumentStatus.UnlicensedDebugView))]
        internal class _Unlicensed : CommandArgumentStatus
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal _Unlicensed() { }
        }
        [System.Runtime.CompilerServices.CompilerGenerated]
        internal class UnlicensedDebugView
        {
            internal _Unlicensed _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public UnlicensedDebugView(_Unlicensed obj) { this._obj = obj; }
        }
        [Serializable]
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxy(typeof(CommandArgumentStatus.ConditionFailureDebugView))]
        public class ConditionFailure : CommandArgumentStatus
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ConditionFailure(System.String _reason) { this._reason = _reason; }
            /// <summary>
            /// Read-only view of the reason captured at construction; the backing field is readonly
            /// and hidden from the debugger.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            public System.String reason { [System.Diagnostics.DebuggerNonUserCode] get { return this._reason; } }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly System.String _reason;
        }
        [System.Runtime.CompilerServices.CompilerGenerated]
        internal class ConditionFailureDebugView
        {
            internal ConditionFailure _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public ConditionFailureDebugView(ConditionFailure obj) { this._obj = obj; }
            /// <summary>
            /// Exposes the reason in the debugger in place of the hidden backing field.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            public System.String reason { [System.Diagnostics.DebuggerNonUserCode] get { return this._obj._reason; } }
        }
    }
    /// <summary>
    /// A closed type with one value, Modal. Tag is always 0, and every non-null instance equals
    /// every other one.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class CommandModality : IEquatable<CommandModality>, IComparable<CommandModality>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable, IComparable
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal CommandModality() { }

        static public CommandModality Modal { get { return _unique_Modal; } }
        [System.Diagnostics.DebuggerNonUserCode]
        public Int32 Tag { [System.Diagnostics.DebuggerNonUserCode] get { return (Int32)0; } }
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        [System.Diagnostics.DebuggerNonUserCode]
        internal System.Object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CommandModality, System.String>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<CommandModality, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, System.String>("%+0.8A")).Invoke(this);
        }
        public override System.String ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CommandModality, System.String>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<CommandModality, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, CommandModality>("%+A")).Invoke(this); }
        public Int32 CompareTo(CommandModality obj)
        {
            // Any two non-null instances compare as 0; only null differs, sorting first.
            return this == null ? obj == null ? 0 : -1 : obj == null ? (Int32)1 : (Int32)0;
        }
        public Int32 CompareTo(System.Object obj)
        {
            return this.CompareTo((CommandModality)obj);
        }
        public Int32 CompareTo(System.Object obj, System.Collections.IComparer comp)
        {
            CommandModality sobj = (CommandModality)obj;
            // Matches the typed CompareTo; the comparer argument is not used.
            return this == null ? sobj == null ? 0 : -1 : sobj == null ? 1 : (Int32)0;
        }
        public Int32 GetHashCode(System.Collections.IEqualityComparer comp)
        {
            // Always 0, which agrees with Equals treating all non-null instances as equal.
            return this == null ? (Int32)0 : (Int32)0;
        }
        public sealed override Int32 GetHashCode() { return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// True for any non-null CommandModality, whatever instance it is, and false for other
        /// types.
        /// </summary>
        public Boolean Equals(System.Object obj, System.Collections.IEqualityComparer comp) { return this == null ? obj == null : (object)(obj as CommandModality) != null; }
        public Boolean Equals(CommandModality obj) { return this == null ? obj == null : obj != null; }
        public sealed override Boolean Equals(System.Object obj) { return this.Equals(obj as CommandModality); }
        /// <summary>
        /// The instance returned by Modal. Other instances created inside the assembly still
        /// compare equal to it.
        /// </summary>
        internal static readonly CommandModality _unique_Modal = new CommandModality();
    }
}

/*
 * Models how the workspace refers to a module and records one module using another. ModuleRef is a
 * closed two-case union: ModuleId wraps a Guid, and Application is one shared instance. Callers
 * build it through NewModuleId, FromModuleId or the Application property, and tell the cases apart
 * with the Is properties, Tag or type tests. ModuleUsage pairs a source Guid with a
 * ModuleDependency target. Both types define equality, hashing and ordering field by field, with
 * overloads that pass a caller's comparer down to the contained values, so they behave as values
 * in sets, dictionaries and sorted collections. Name and DebuggerDisplay give readable text.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Vallavan.Workspace
{

    /// <summary>
    /// F# callers must write ModuleRef.Application rather than a bare case name. The internal
    /// constructor keeps outside code from adding cases, so every instance is either a ModuleId or
    /// an Application.
    /// </summary>
    [RequireQualifiedAccess()]
    [Serializable(), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{DebuggerDisplay}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ModuleRef : IEquatable<ModuleRef>, IComparable<ModuleRef>, IComparable, IStructuralEquatable, IStructuralComparable {

        /// <summary>
        /// The single Application instance returned by the Application property. Because the case
        /// has no data, equality and hashing treat all Applications as equal anyway.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ModuleRef _unique_Application = new _Application();

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(Vallavan.Workspace.ModuleRef))]
        [DebuggerNonUserCode()]
        internal ModuleRef() {
        }

        /// <summary>
        /// Each call creates a new ModuleId. Two ModuleIds with the same Guid are equal by value,
        /// not by reference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode()]
        public static ModuleRef NewModuleId(Guid item) {
            return new ModuleId(item);
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsModuleId {
            [DebuggerNonUserCode()]
            get {
                return (object)this is ModuleId;
            }
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ModuleRef Application
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode()]
            get {
                return _unique_Application;
            }
        }

        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsApplication {
            [DebuggerNonUserCode()]
            get {
                return (object)this is _Application;
            }
        }

        /// <summary>
        /// Numbers the cases in declaration order: ModuleId is 0 and Application is 1. Any instance
        /// that is not an Application counts as 0.
        /// </summary>
        [DebuggerNonUserCode()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            [DebuggerNonUserCode()]
            get {
                int tag;
                if ((object)this is ModuleRef._Application) {
                    tag = 1;
                }
                else {
                    tag = 0;
                }
                return tag;
            }
        }

        /// <summary>
        /// %+A prints the case name and, for ModuleId, its Guid.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleRef, string>>(new PrintfFormat<FSharpFunc<ModuleRef, string>, Unit, string, string, ModuleRef>("%+A")).Invoke(this);
        }

        public int CompareTo(ModuleRef obj) {
            if (this == null) return obj == null ? 0 : -1;
            else {
                if (obj == null) return 1;
                else {
                    // n and s are the tags of both sides, worked out again by type test. When they
                    // differ, n - s is the result, so Application sorts after every ModuleId. For
                    // example, Application against ModuleId gives 1 - 0 = 1.
                    int n = this is ModuleRef._Application ? 1 : 0;
                    int s = obj is ModuleRef._Application ? 1 : 0;
                    if (n == s) {
                        // Equal tags mean obj has the same case as this, so the cast to ModuleId
                        // holds. Two ModuleIds compare their Guids with the F# generic comparer,
                        // and two Applications give 0.
                        return this is ModuleRef.ModuleId ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, ((ModuleRef.ModuleId)this).item, ((ModuleRef.ModuleId)obj).item) : 0;
                    }
                    else return n - s;
                }
            }
        }
        public int CompareTo(object obj) {
            return CompareTo((ModuleRef)obj);
        }
        /// <summary>
        /// Same ordering as CompareTo(ModuleRef), but the Guids are compared with the caller's
        /// comparer. An argument that is not a ModuleRef fails at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            var that = (ModuleRef)obj;
            if (this == null) return obj == null ? 0 : -1;
            else {
                if ((object)(ModuleRef)obj == null) return 1;
                else {
                    int n = this is ModuleRef._Application ? 1 : 0;
                    int s = that is ModuleRef._Application ? 1 : 0;
                    if (n == s) {
                        return this is ModuleRef.ModuleId ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((ModuleId)this).item, ((ModuleRef.ModuleId)that).item) : 0;
                    }
                    else return n - s;
                }
            }
        }
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                // For a ModuleId the running value starts at 0, so the shifts add nothing and the
                // result is the fixed constant plus the Guid's hash under the given comparer.
                if (this is ModuleRef.ModuleId) {
                    var y = (ModuleRef.ModuleId)this;
                    var num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, y.item) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else {
                    // Every Application hashes to 1, which keeps the hash in line with all
                    // Applications being equal.
                    return this is ModuleRef._Application ? 1 : 0;
                }
            }
            else return 0;
        }
        public override sealed int GetHashCode() {
            // The plain hash uses the F# generic equality comparer, so it matches what
            // Equals(ModuleRef, IEqualityComparer) would decide with that comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(ModuleRef obj, IEqualityComparer comp) {
            if (this == null) return obj == null;
            else {
                if (obj == null) return false;
                else {
                    // Different tags return false at once. Equal tags compare the Guids for
                    // ModuleIds and return true for two Applications.
                    int n = this is ModuleRef._Application ? 1 : 0;
                    int s = obj is ModuleRef._Application ? 1 : 0;
                    if (n == s) {
                        return this is ModuleRef.ModuleId ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((ModuleRef.ModuleId)this).item, ((ModuleRef.ModuleId)obj).item) : true;
                    }
                    else return false;
                }
            }
        }
        public bool Equals(object obj, IEqualityComparer comp) {
            // A null or a non-ModuleRef argument becomes null and so compares unequal.
            var objTemp = obj as ModuleRef;
            return Equals(objTemp, comp);
        }

        public string DebuggerDisplay {
            get {
                // Application shows as "Application". A ModuleId shows its Guid after the prefix
                // "ModuleId = ", formatted by F# printf with the Guid passed as the captured
                // argument, so the debugger names the case.
                return this is ModuleRef._Application ? "Application" : PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Guid>("ModuleId = %P()", new object[] {((ModuleId)this).item}, null));
            }
        }

        public string Name {
            get {
                // Same text as DebuggerDisplay without the prefix, so the Name of a ModuleId is
                // just its Guid as text.
                return this is ModuleRef._Application ? "Application" : PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Guid>("%P()", new object[] {((ModuleId)this).item}, null));
            }
        }

        /// <summary>
        /// Turns a Guid string into a new ModuleId. Guid.Parse throws FormatException for text that
        /// is not a Guid and ArgumentNullException for null. The text "Application" is not mapped
        /// to the Application case; it fails to parse like any other non-Guid.
        /// </summary>
        public static ModuleRef FromModuleId(string moduleId) {
            var g = Guid.Parse(moduleId);
            var _res = new ModuleId(g);
            return _res;
        }

        public bool Equals(ModuleRef obj) {
            if (this == null) return obj == null;
            else {
                if (obj == null) return false;
                else {
                    int n = this is ModuleRef._Application ? 1 : 0;
                    int s = obj is ModuleRef._Application ? 1 : 0;
                    if (n == s) {
                        // Uses F# ER equality on the Guids, the comparer-free form that pairs with
                        // the plain GetHashCode.
                        return this is ModuleRef.ModuleId ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((ModuleRef.ModuleId)this).item, ((ModuleRef.ModuleId)obj).item) : true;
                    }
                    else return false;
                }
            }
        }

        public override sealed bool Equals(object obj) {
            var objTemp = obj as ModuleRef;
            // Falls back to the typed Equals. A null or a value of another type becomes null and
            // gives false.
            return Equals(objTemp);
        }

        /// <summary>
        /// Case holding a Guid in a readonly field. Its constructor is internal, so outside code
        /// gets one only through NewModuleId or FromModuleId.
        /// </summary>
        [Serializable()]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ModuleIdDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class ModuleId : ModuleRef {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Guid item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleRef))]
            [DebuggerNonUserCode()]
            internal ModuleId(Guid item) {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode()]
            public Guid Item {
                [DebuggerNonUserCode()]
                get {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case with no data. It is internal, so outside code reaches its one instance only through
        /// ModuleRef.Application.
        /// </summary>
        [Serializable()]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ApplicationDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        internal class _Application : ModuleRef {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleRef))]
            [DebuggerNonUserCode()]
            internal _Application() {
            }
        }

        /// <summary>
        /// Debugger proxy that shows the Guid of a ModuleId as Item in place of its raw fields.
        /// </summary>
        [SpecialName]
        internal class ModuleIdDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Vallavan.Workspace.ModuleRef.ModuleId _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleRef))]
            [DebuggerNonUserCode()]
            public ModuleIdDebugView(Vallavan.Workspace.ModuleRef.ModuleId obj) {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode()]
            public Guid Item {
                [DebuggerNonUserCode()]
                get {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Application. It exposes no members because the case has nothing to
        /// show.
        /// </summary>
        [SpecialName]
        internal class ApplicationDebugView {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Vallavan.Workspace.ModuleRef._Application _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleRef))]
            [DebuggerNonUserCode()]
            public ApplicationDebugView(Vallavan.Workspace.ModuleRef._Application obj) {
                _obj = obj;
            }
        }
    }

    /// <summary>
    /// Records that the module with Guid source uses target, compared and hashed as a value over
    /// both fields.
    /// </summary>
    [Serializable()]
    [DebuggerDisplay("{Source}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ModuleUsage : IEquatable<ModuleUsage>, IComparable<ModuleUsage>, IComparable, IStructuralEquatable, IStructuralComparable {
        /// <summary>
        /// A raw Guid rather than a ModuleRef, so a source can only be a concrete module id, never
        /// the Application case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid source;
        /// <summary>
        /// The ordering, equality and hash of this field come from ModuleDependency's own members,
        /// which each method below calls.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ModuleDependency target;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Source {
            [DebuggerNonUserCode]
            get {
                return source;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ModuleDependency Target {
            [DebuggerNonUserCode]
            get {
                return target;
            }
        }

        /// <summary>
        /// Stores both values as given, with no checks.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleUsage))]
        public ModuleUsage(Guid source, ModuleDependency target) {
            this.source = source;
            this.target = target;
        }

        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ModuleUsage, string>>(new PrintfFormat<FSharpFunc<ModuleUsage, string>, Unit, string, string, ModuleUsage>("%+A")).Invoke(this);
        }
        public int CompareTo(ModuleUsage obj) {
            if (this == null) return obj == null ? 0 : -1;
            else {
                if (obj == null) return 1;
                else {
                    // Orders by the source Guid first, using the F# generic comparer.
                    int n2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, source, obj.source);
                    int num;
                    if (n2 < 0) {
                        num = n2;
                    }
                    else {
                        if (n2 > 0) {
                            num = n2;
                        }
                        else {
                            var b = LanguagePrimitives.GenericComparer;
                            // Only equal sources reach this point, where target decides with the
                            // same generic comparer.
                            num = target.CompareTo((object)(obj.target), b);
                        }
                    }
                    return num;
                }
            }
        }
        public int CompareTo(object obj) {
            return CompareTo((ModuleUsage)obj);
        }
        /// <summary>
        /// Same source-then-target order, with the caller's comparer used for both fields. An
        /// argument that is not a ModuleUsage fails at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            var that = (ModuleUsage)obj;
            if (this == null) return obj == null ? 0 : -1;
            else {
                if ((object)(ModuleUsage)obj == null) return 1;
                else {
                    int n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, source, that.source);
                    int num;
                    if (n < 0) {
                        num = n;
                    }
                    else {
                        if (n > 0) {
                            num = n;
                        }
                        else {
                            num = target.CompareTo((object)(that.target), comp);
                        }
                    }
                    return num;
                }
            }
        }
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                var num = 0;
                // Target is mixed in before source, the reverse of the comparison order. From 0
                // this step gives constant + hash(target), and the next step adds hash(source) to
                // the constant plus that value shifted left 6 and right 2.
                num = -1640531527 + (target.GetHashCode(comp) + ((num << 6) + (num >> 2))) | 0;
                var x = source;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, x) + ((num << 6) + (num >> 2))) | 0;
                return num;
            }
            else return 0;
        }
        public override sealed int GetHashCode() {
            // Plain hash through the F# generic equality comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(ModuleUsage obj, IEqualityComparer comp) {
            if (this == null) return obj == null;
            else {
                if (obj == null) return false;
                else {
                    // The sources must match under the comparer before the target is asked, so
                    // differing sources return false without touching target.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, source, obj.source)) {
                        return target.Equals((object)(obj.target), comp);
                    }
                    else return false;
                }
            }
        }
        public bool Equals(object obj, IEqualityComparer comp) {
            // A null or a non-ModuleUsage argument becomes null and compares unequal.
            var found = obj as ModuleUsage;
            return this.Equals(found, comp);
        }
        public bool Equals(ModuleUsage obj) {
            if (this == null) return obj == null;
            else {
                if (obj == null) return false;
                else {
                    // The comparer-free path uses ER equality on the Guid, then target's own
                    // Equals.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(source, obj.source)) {
                        return target.Equals(obj.target);
                    }
                    else return false;
                }
            }
        }
        public override sealed bool Equals(object obj) {
            // Falls back to the typed Equals. A value of another type becomes null and gives
            // false.
            var found = obj as ModuleUsage;
            return this.Equals(found);
        }
    }
}

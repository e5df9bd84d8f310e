/*
 * Defines three immutable data types: one wraps a Guid, one wraps an optional DependencyMagic, and
 * one is a two-case choice between a fixed MSAGL LayerDirection and an Auto case with no data.
 * Each type implements typed, object and structural (comparer-taking) equality, hashing and
 * ordering. Each of these routes through FSharp.Core generic comparison and hashing helpers, so
 * the types behave consistently as dictionary keys, set members or sort keys in both C# and F#
 * code. The object-taking and structural overloads all funnel into the same rules as the typed
 * ones. In all three types a null argument orders before any instance, and a null or foreign
 * object is never equal to an instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Msagl.Drawing;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Quotations;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.ModuleDependencyGraph
{

    /// <summary>
    /// Record with a single Guid field. Equality, hashing and ordering look only at that Guid, so
    /// two instances built from the same Guid are interchangeable as keys even though they are
    /// distinct objects.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class ModuleNodeData : IEquatable<ModuleNodeData>, System.Collections.IStructuralEquatable, System.IComparable<ModuleNodeData>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Set once by the constructor and never reassigned. It is internal so the comparison
        /// methods can read another instance's value directly as obj.id.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal System.Guid id;
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public System.Guid Id
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// DynamicDependency keeps this type's fields and properties from being removed by IL
        /// trimming. The reflective "%+A" formatting in ToString reads them at runtime.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData))]
        public ModuleNodeData(System.Guid id)
        {
            // The Guid is stored as given, with no check. Guid.Empty is accepted like any other
            // value.
            this.id = id;
        }
        public override string ToString()
        {
            // "%+A" prints the record structurally by reflection, including the field name.
            // Renaming the field or property changes this text.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData, string>>(new PrintfFormat<FSharpFunc<global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData, string>, Unit, string, string, global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Ordering rule: a null argument sorts before this instance, so the method returns 1.
        /// Otherwise the two Guids are compared with F#'s generic comparer, and the result is the
        /// Guid ordering.
        /// </summary>
        public int CompareTo(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData obj)
        {
            if ((object)this == null)
            {
                if ((object)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((object)obj == null)
                {
                    return 1;
                }
                else
                {
                    // GenericComparer is the default F# comparer. The structural overload below
                    // swaps in the caller's comparer instead.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Guid>(LanguagePrimitives.GenericComparer, this.id, obj.id);
                }
            }
        }
        /// <summary>
        /// Casts directly instead of using 'as'. An object of another type throws
        /// InvalidCastException, while null casts to null and yields 1 through the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData)obj);
        }
        /// <summary>
        /// IStructuralComparable entry point. It keeps the same null ordering as the typed
        /// CompareTo but passes the caller-supplied comparer down to the Guid comparison. That lets
        /// an enclosing structural comparison thread its comparer through nested values.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast runs before any null check, so a wrong runtime type throws here before any
            // branch is taken.
            global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData a = (global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData)obj;
            if ((object)this == null)
            {
                if ((object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData)obj == null)
                {
                    return 1;
                }
                else
                {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Guid>(comp, this.id, a.id);
                }
            }
        }
        /// <summary>
        /// Folds the Guid's hash into an accumulator that starts at 0. Because the accumulator is
        /// 0, both shift terms add nothing, and the result is -1640531527 plus the Guid's hash
        /// under comp. For example, a Guid hashing to 10 gives -1640531517.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                return 0;
            }
            else
            {
                int a = 0;
                // This addition runs in C#'s default unchecked context, so large Guid hashes wrap
                // around instead of throwing.
                a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Guid>(comp, this.id) + ((a << 6) + (a >> 2)));
                return a;
            }
        }
        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer so the default hash agrees with the default
            // Equals. Hash-based collections need that pairing.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Structural equality: null or an object of another type gives false. Otherwise the Guids
        /// are compared with the supplied comparer.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                return (object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData)obj == null;
            }
            else
            {
                // 'as' yields null both for a null argument and for a different runtime type, so
                // both cases fall through to false.
                global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData a = obj as global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData;
                if ((object)a != null)
                {
                    // The comparer result is cast to bool because the FSharp.Core helper is
                    // declared generically. The comparison itself is on the Guid alone.
                    return (bool)LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Guid>(comp, this.id, a.id);
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Typed equality with no comparer argument: a null argument gives false. Otherwise the
        /// Guids are compared with F#'s ER equality helper.
        /// </summary>
        public bool Equals(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData obj)
        {
            if ((object)this == null)
            {
                return (object)obj == null;
            }
            else
            {
                if ((object)obj == null)
                {
                    return false;
                }
                else
                {
                    return (bool)LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Guid>(this.id, obj.id);
                }
            }
        }
        /// <summary>
        /// Object equality reuses the typed overload after an 'as' type test. Non-ModuleNodeData
        /// arguments, including null, give false instead of throwing.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData a = obj as global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleNodeData;
            if ((object)a != null)
            {
                return this.Equals(a);
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Record with a single optional DependencyMagic field. Equality, hashing and ordering all
    /// defer to the F# option's generic behaviour. Two instances are equal when both carry equal
    /// values or when both carry none.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class ModuleEdgeData : IEquatable<ModuleEdgeData>, System.Collections.IStructuralEquatable, System.IComparable<ModuleEdgeData>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// An F# option's None is represented as null at runtime. So this field, and the Magic
        /// property, can be null for an instance with no value, and readers have to test for that
        /// before dereferencing.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<global::Vallavan.Workspace.DependencyMagic> magic;
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public FSharpOption<global::Vallavan.Workspace.DependencyMagic> Magic
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.magic;
            }
        }

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData))]
        public ModuleEdgeData(FSharpOption<global::Vallavan.Workspace.DependencyMagic> magic)
        {
            // Stores the option exactly as passed. Passing None stores null, and no copy or
            // validation is made.
            this.magic = magic;
        }
        public override string ToString()
        {
            // Structural "%+A" formatting prints the option as None or Some(...) with the field
            // name.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData, string>>(new PrintfFormat<FSharpFunc<global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData, string>, Unit, string, string, global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Same null ordering as the node record: a null argument gives 1. Otherwise the two
        /// options are ordered by F# generic comparison, which places None before any Some.
        /// </summary>
        public int CompareTo(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData obj)
        {
            if ((object)this == null)
            {
                if ((object)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((object)obj == null)
                {
                    return 1;
                }
                else
                {
                    // Both options may be null (None) here. The generic comparison helper accepts
                    // that, so no null check on the field is needed.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::Vallavan.Workspace.DependencyMagic>>(LanguagePrimitives.GenericComparer, this.magic, obj.magic);
                }
            }
        }
        /// <summary>
        /// A direct cast, so an argument of an unrelated type throws InvalidCastException instead
        /// of returning a value.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData)obj);
        }
        /// <summary>
        /// Structural overload: same branches as the typed CompareTo, but the option comparison
        /// uses the caller's comparer instead of the default generic one.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast happens first, so a foreign type fails before any null test.
            global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData a = (global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData)obj;
            if ((object)this == null)
            {
                if ((object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData)obj == null)
                {
                    return 1;
                }
                else
                {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::Vallavan.Workspace.DependencyMagic>>(comp, this.magic, a.magic);
                }
            }
        }
        /// <summary>
        /// Hashes the option with the supplied comparer and folds it into an accumulator that
        /// starts at 0, so the shift terms contribute nothing.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                return 0;
            }
            else
            {
                int a = 0;
                // F#'s generic hash of None (null) is 0, so an instance with no DependencyMagic
                // hashes to -1640531527. With Some, the value's own hash is added, and the
                // addition wraps on overflow.
                a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::Vallavan.Workspace.DependencyMagic>>(comp, this.magic) + ((a << 6) + (a >> 2)));
                return a;
            }
        }
        public sealed override int GetHashCode()
        {
            // The default hash goes through F#'s generic equality comparer so it stays consistent
            // with the default Equals.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Structural equality: false for null or another type. Otherwise the options are compared
        /// with the supplied comparer, so None equals None.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                return (object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData)obj == null;
            }
            else
            {
                // 'as' collapses both the null and the wrong-type cases into a null result, and
                // both return false.
                global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData a = obj as global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData;
                if ((object)a != null)
                {
                    return (bool)LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::Vallavan.Workspace.DependencyMagic>>(comp, this.magic, a.magic);
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Typed equality: a null argument gives false. Otherwise the options are compared by F# ER
        /// equality, which treats two None fields as equal.
        /// </summary>
        public bool Equals(global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData obj)
        {
            if ((object)this == null)
            {
                return (object)obj == null;
            }
            else
            {
                if ((object)obj == null)
                {
                    return false;
                }
                else
                {
                    return (bool)LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::Vallavan.Workspace.DependencyMagic>>(this.magic, obj.magic);
                }
            }
        }
        /// <summary>
        /// Delegates to the typed overload after a type test, so a foreign or null object gives
        /// false rather than an exception.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData a = obj as global::IxdaRio.ViewModel.ModuleDependencyGraph.ModuleEdgeData;
            if ((object)a != null)
            {
                return this.Equals(a);
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Two-case union. Const (tag 0) carries a fixed MSAGL LayerDirection, and Auto (tag 1) carries
    /// nothing and uses one shared instance. RequireQualifiedAccess makes F# callers write
    /// LayerDirection2.Auto; C# callers use NewConst and the static Auto property. Every comparison
    /// method orders by tag first, so any Const sorts before Auto.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [RequireQualifiedAccess]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract class LayerDirection2 : IEquatable<global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2>, System.Collections.IStructuralEquatable, System.IComparable<global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The single Auto instance, created during type initialization. The Auto property always
        /// returns this object, although the equality methods below decide Auto-ness by type test
        /// rather than by reference.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 _unique_Auto = new global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto();

        /// <summary>
        /// The internal constructor stops code outside this assembly from deriving new cases. The
        /// type tests in the methods below assume every instance is either Const or _Auto.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2))]
        internal LayerDirection2()
        {
        }

        /// <summary>
        /// Allocates a new Const on every call. Two calls with the same direction give distinct
        /// objects that still compare equal and hash alike.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 NewConst(Microsoft.Msagl.Drawing.LayerDirection item)
        {
            return new global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const(item);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsConst
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Case test by runtime type. It is true exactly for instances made by NewConst.
                return this is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 Auto
        {
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            get
            {
                // Returns the shared instance instead of allocating, so every Auto value obtained
                // here is the same object.
                return LayerDirection2._unique_Auto;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsAuto
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Case test by runtime type. It matches the shared Auto instance and any other
                // _Auto object.
                return this is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto;
            }
        }

        /// <summary>
        /// Numeric case tag: 1 for Auto and 0 for everything else. The comparison and hash methods
        /// compute this same number inline.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                int a;
                // Only _Auto is tested. Any other instance, which in practice is Const, falls to
                // tag 0.
                if (this is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                {
                    a = 1;
                }
                else
                {
                    a = 0;
                }
                return a;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Feeds the DebuggerDisplay attributes on this type and on both nested cases, which
            // name this method in a string. Renaming it breaks the debugger display without a
            // compile error.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2, string>>(new PrintfFormat<FSharpFunc<global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        public override string ToString()
        {
            // "%+A" prints the case name, and for Const also its LayerDirection value.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2, string>>(new PrintfFormat<FSharpFunc<global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2, string>, Unit, string, string, global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Ordering: a null argument gives 1, then tags are compared, then two Const values are
        /// compared by the integer value of their LayerDirection. For example, Const compared with
        /// Auto has tags 0 and 1, giving -1.
        /// </summary>
        public int CompareTo(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 obj)
        {
            if ((object)this == null)
            {
                if ((object)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((object)obj == null)
                {
                    return 1;
                }
                else
                {
                    int a;
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 b = this;
                    int m;
                    if (b is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        m = 1;
                    }
                    else
                    {
                        m = 0;
                    }
                    a = m;
                    int c;
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 d = obj;
                    int n;
                    if (d is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        n = 1;
                    }
                    else
                    {
                        n = 0;
                    }
                    c = n;
                    // When the tags are equal, both sides are the same case. If this is Const, obj
                    // is also Const, so the cast on the next lines cannot fail.
                    if (a == c)
                    {
                        if (this is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)
                        {
                            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const e = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)this;
                            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const f = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)obj;
                            Microsoft.Msagl.Drawing.LayerDirection i = e.item;
                            Microsoft.Msagl.Drawing.LayerDirection k = f.item;
                            // Produces exactly -1, 0 or 1 from two booleans instead of subtracting
                            // the enum values. For example, integer values 2 and 1 give 1 - 0 = 1,
                            // and 1 and 2 give 0 - 1 = -1.
                            return ((int)i > (int)k ? 1 : 0) - ((int)i < (int)k ? 1 : 0);
                        }
                        else
                        {
                            // Two Auto values carry no data, so equal tags mean they are equal.
                            return 0;
                        }
                    }
                    else
                    {
                        // The tags here are 0 and 1 and differ, so the result is -1 when this is
                        // Const and 1 when this is Auto.
                        return a - c;
                    }
                }
            }
        }
        /// <summary>
        /// A direct cast, so a non-LayerDirection2 argument throws InvalidCastException, while null
        /// yields 1 through the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2)obj);
        }
        /// <summary>
        /// Structural overload with the same tag-then-payload rule as the typed CompareTo. The
        /// supplied comparer is not consulted, because the Const payloads are compared as integers
        /// directly.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast precedes the null checks, so a wrong runtime type throws immediately.
            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 a = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2)obj;
            if ((object)this == null)
            {
                if ((object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if ((object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2)obj == null)
                {
                    return 1;
                }
                else
                {
                    int b;
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 c = this;
                    int m;
                    if (c is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        m = 1;
                    }
                    else
                    {
                        m = 0;
                    }
                    b = m;
                    int d;
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 e = a;
                    int n;
                    if (e is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        n = 1;
                    }
                    else
                    {
                        n = 0;
                    }
                    d = n;
                    // Matching tags mean the same case on both sides, which makes the Const cast
                    // of 'a' below valid.
                    if (b == d)
                    {
                        if (this is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)
                        {
                            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const f = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)this;
                            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const g = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)a;
                            Microsoft.Msagl.Drawing.LayerDirection i = f.item;
                            Microsoft.Msagl.Drawing.LayerDirection k = g.item;
                            // Same branch-free sign computation as the typed CompareTo: the result
                            // is -1, 0 or 1 from the enum integer values.
                            return ((int)i > (int)k ? 1 : 0) - ((int)i < (int)k ? 1 : 0);
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // Tags differ here, so this is -1 (Const versus Auto) or 1 (Auto versus
                        // Const).
                        return b - d;
                    }
                }
            }
        }
        /// <summary>
        /// Hash per case: Const gives -1640531527 plus the enum's integer value, and Auto gives its
        /// tag, 1. For example, a Const whose direction has integer value 3 hashes to -1640531524.
        /// The comparer is not used for the payload.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                return 0;
            }
            else
            {
                int a = 0;
                if (this is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)
                {
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const b = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)this;
                    a = 0;
                    // The accumulator is reset to 0 just above, so the shift terms add nothing and
                    // only the enum value is added to the constant.
                    a = -1640531527 + ((int)b.item + ((a << 6) + (a >> 2)));
                    return a;
                }
                else
                {
                    // The only non-Const case is _Auto, so d becomes 1 and every Auto instance
                    // hashes to 1.
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 c = this;
                    int d;
                    if (c is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        d = 1;
                    }
                    else
                    {
                        d = 0;
                    }
                    return d;
                }
            }
        }
        public sealed override int GetHashCode()
        {
            // The default hash routes through the structural overload with F#'s generic equality
            // comparer, so it agrees with the default Equals.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Structural equality: null or a foreign type gives false. Different tags give false, two
        /// Autos give true, and two Consts compare their LayerDirection values with ==.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if ((object)this == null)
            {
                return (object)(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2)obj == null;
            }
            else
            {
                // 'as' turns both a null and a wrong-type argument into null, and both take the
                // final false branch.
                global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 a = obj as global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2;
                if ((object)a != null)
                {
                    int b;
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 c = this;
                    int i;
                    if (c is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        i = 1;
                    }
                    else
                    {
                        i = 0;
                    }
                    b = i;
                    int d;
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 e = a;
                    int k;
                    if (e is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        k = 1;
                    }
                    else
                    {
                        k = 0;
                    }
                    d = k;
                    // Equal tags guarantee that both sides are the same case before any cast.
                    if (b == d)
                    {
                        if (this is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)
                        {
                            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const f = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)this;
                            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const g = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)a;
                            // Enum values are compared directly, so the supplied comparer has no
                            // effect on the result.
                            return f.item == g.item;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Typed equality with the same rule as the structural form: case first, then for Const the
        /// LayerDirection value. For example, NewConst(x) equals NewConst(x) but never equals Auto.
        /// </summary>
        public bool Equals(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 obj)
        {
            if ((object)this == null)
            {
                return (object)obj == null;
            }
            else
            {
                if ((object)obj == null)
                {
                    return false;
                }
                else
                {
                    int a;
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 b = this;
                    int g;
                    if (b is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        g = 1;
                    }
                    else
                    {
                        g = 0;
                    }
                    a = g;
                    int c;
                    global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 d = obj;
                    int i;
                    if (d is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto)
                    {
                        i = 1;
                    }
                    else
                    {
                        i = 0;
                    }
                    c = i;
                    // Tags match, so both operands are Const or both are Auto.
                    if (a == c)
                    {
                        if (this is global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)
                        {
                            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const e = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)this;
                            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const f = (global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const)(object)obj;
                            // Two Const values are equal exactly when their wrapped LayerDirection
                            // values are equal.
                            return e.item == f.item;
                        }
                        else
                        {
                            // Two Auto instances are equal regardless of reference identity.
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Object equality runs a type test and then delegates. A foreign or null object gives
        /// false instead of throwing.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2 a = obj as global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2;
            if ((object)a != null)
            {
                return this.Equals(a);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Case carrying a fixed direction. It is public so callers can type-test it and read Item,
        /// while the internal constructor makes NewConst the outside entry point.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxy(typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.ConstDebugView))]
        public class Const : global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2
        {
            /// <summary>
            /// Readonly, so a Const's direction never changes after construction, and its hash
            /// stays stable in hash-based collections.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Microsoft.Msagl.Drawing.LayerDirection item;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2))]
            internal Const(Microsoft.Msagl.Drawing.LayerDirection item)
                : base()
            {
                // The LayerDirection is stored as given, and any integer value of the enum is
                // accepted.
                this.item = item;
            }

            /// <summary>
            /// Public read access to the wrapped direction. The comparison methods read the field
            /// directly instead.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Microsoft.Msagl.Drawing.LayerDirection Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Dataless case, hidden from outside callers. They reach it only through the Auto
        /// property, which always hands out the same instance.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxy(typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.AutoDebugView))]
        internal class _Auto : global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2))]
            internal _Auto()
                : base()
            {
            }
        }

        /// <summary>
        /// Debugger proxy for Const, named by the DebuggerTypeProxy attribute on that class. The
        /// debugger shows its Item property instead of the raw internal field.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class ConstDebugView
        {
            /// <summary>
            /// Holds the Const being inspected. It is hidden from the debugger so only Item is
            /// displayed.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const _obj;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2))]
            public ConstDebugView(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2.Const obj)
                : base()
            {
                this._obj = obj;
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Microsoft.Msagl.Drawing.LayerDirection Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Reads the wrapped direction straight from the inspected Const's internal
                    // field.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for the Auto case. It exposes no properties, so the debugger shows Auto
        /// with nothing to expand.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class AutoDebugView
        {
            /// <summary>
            /// Keeps a reference to the inspected instance and is hidden from the debugger view.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto _obj;

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2))]
            public AutoDebugView(global::IxdaRio.ViewModel.ModuleDependencyGraph.LayerDirection2._Auto obj)
                : base()
            {
                // Stores the inspected instance and nothing else, since Auto carries no data to
                // show.
                this._obj = obj;
            }
        }
    }
}

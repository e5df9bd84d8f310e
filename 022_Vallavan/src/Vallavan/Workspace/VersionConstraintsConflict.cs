/*
 * Describes why a set of version constraints on a required module cannot be met, and carries that
 * reason into errors. VersionConstraintsConflict is a closed three-case union: a shared
 * Unconstrained value, MultipleExactVersions holding a set of constraints, and
 * ExactVersionBelowTopMinimumVersion pairing an exact constraint with a minimum one. Callers build
 * cases through the static New* factories and tell them apart with the Is* properties or Tag.
 * Equality and hashing first compare the case number and then that case's fields, so values of
 * different cases never compare equal. The two exception classes each hold a traceable constraint
 * and a required-module status and expose the constraint's source module; the unresolvable one
 * writes its report to an ILogWriter as a fixed sequence of headings and sections.
 */
namespace Vallavan.Workspace;

[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public partial class UnsatisfiableVersionConstraintException : global::System.Exception, global::Vallavan.Basis.IPrismException
{
    /// <summary>
    /// The constraint this exception reports; Source reads its SourceModule on every access instead
    /// of caching it.
    /// </summary>
    internal Vallavan.Workspace.TraceableVersionConstraint versionConstraint;
    /// <summary>
    /// Required-module status stored alongside the constraint; internal, so only code in this
    /// assembly can set or read it.
    /// </summary>
    internal Vallavan.Workspace.RequiredModuleStatus target;

    /// <summary>
    /// Module that introduced the failing constraint, read through versionConstraint each time, so
    /// it reflects whatever that field holds at call time.
    /// </summary>
    public Vallavan.Workspace.ModuleDefinition Source
    {
        get
        {
            return this.versionConstraint.SourceModule;
        }
    }
}

[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public partial class UnresolvableVersionConstraintException : global::System.Exception, global::Vallavan.Basis.IPrismException
{
    /// <summary>
    /// The constraint being reported; Write passes this whole exception to both helper actions, not
    /// this field alone.
    /// </summary>
    internal Vallavan.Workspace.TraceableVersionConstraint versionConstraint;
    /// <summary>
    /// Required-module status stored with the constraint; internal, so only this assembly can set
    /// or read it.
    /// </summary>
    internal Vallavan.Workspace.RequiredModuleStatus target;

    /// <summary>
    /// Module that introduced the constraint, looked up through versionConstraint on each read.
    /// </summary>
    public Vallavan.Workspace.ModuleDefinition Source
    {
        get
        {
            return this.versionConstraint.SourceModule;
        }
    }

    /// <summary>
    /// Explicit IPrismException implementation, so it is reachable only through that interface. It
    /// emits a title line, then a "Version constraints" heading followed by a section filled by
    /// WriteUnresolvableTargetAction, then a "New version constraint" heading followed by a section
    /// filled by WriteUnresolvableConstraintAction. Each action is built from this exception and
    /// the same writer it writes into.
    /// </summary>
    void global::Vallavan.Basis.IPrismException.Write(global::Vallavan.Basis.ILogWriter writer)
    {
        // Title line goes first, so every report starts with the same text before any section.
        global::Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(writer, "Unresolvable version constraints error");

        global::Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(writer, "Version constraints");

        // The section body comes from an action object instead of inline writes; moving this call
        // away from the heading above would put the body under the wrong heading.
        global::Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(writer,
            new global::PackageCacheAsync.VersionConstraintHelpers.WriteUnresolvableTargetAction(this, writer));

        // Heading for the second section, which must come after the first section has been
        // written.
        global::Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(writer, "New version constraint");

        // Last section; its position after its own heading is what separates the new constraint
        // from the existing ones listed earlier.
        global::Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(writer,
            new global::PackageCacheAsync.VersionConstraintHelpers.WriteUnresolvableConstraintAction(this, writer));
    }
}

/// <summary>
/// Reason a set of constraints cannot be satisfied, modelled as a closed union: the base
/// constructor is internal, so types outside this assembly cannot add cases. Values are immutable
/// after construction and are compared by their case and fields, not by reference.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto,
    CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class VersionConstraintsConflict :
    global::System.IEquatable<Vallavan.Workspace.VersionConstraintsConflict>,
    global::System.Collections.IStructuralEquatable
{
    /// <summary>
    /// Single shared instance handed out by Unconstrained, so that case is allocated once per type
    /// load.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly Vallavan.Workspace.VersionConstraintsConflict
        _unique_Unconstrained = new global::Vallavan.Workspace.VersionConstraintsConflict._Unconstrained();

    /// <summary>
    /// Returns the shared instance; Equals also treats any two _Unconstrained values as equal, so
    /// callers need no reference check.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static Vallavan.Workspace.VersionConstraintsConflict Unconstrained
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase,
            0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return
                global::Vallavan.Workspace.VersionConstraintsConflict
                    ._unique_Unconstrained;
        }
    }

    /// <summary>
    /// A type test rather than a reference test, so it is true for any _Unconstrained instance, not
    /// only the shared one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUnconstrained
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is global::Vallavan.Workspace.VersionConstraintsConflict._Unconstrained;
        }
    }

    /// <summary>
    /// Creates case 1. The set is stored as given, with no null, size or content check, so an empty
    /// or one-element set is accepted.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase,
        1)]
    public static Vallavan.Workspace.VersionConstraintsConflict NewMultipleExactVersions(
        global::System.Collections.Immutable.IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint> _versions)
    {
        return new global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions(_versions);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsMultipleExactVersions
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions;
        }
    }

    /// <summary>
    /// Creates case 2. Arguments are exact first and min second, the same order as the constructor
    /// and the exact and min properties; swapping them produces a different, unequal value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase,
        2)]
    public static Vallavan.Workspace.VersionConstraintsConflict NewExactVersionBelowTopMinimumVersion(
        Vallavan.Workspace.TraceableVersionConstraint _exact,
        Vallavan.Workspace.TraceableVersionConstraint _min)
    {
        return new global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion(
            _exact,
            _min);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsExactVersionBelowTopMinimumVersion
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion;
        }
    }

    /// <summary>
    /// Case number: 2 for ExactVersionBelowTopMinimumVersion, 1 for MultipleExactVersions, 0
    /// otherwise. Equals and GetHashCode compute the same numbering inline, so adding a case means
    /// updating all three places.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            // The cases do not derive from one another, so the order of these type tests does not
            // change the result.
            if (this is global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion)
            {
                return 2;
            }
            else
            {
                if (this is global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute, where "nq" drops the quotes around the returned text.
    /// Formats the value with FSharp.Core's "%+0.8A" printf pattern.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
                new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                        global::Vallavan.Workspace.VersionConstraintsConflict, string>,
                    global::Microsoft.FSharp.Core.Unit, string, string, string>(
                    "%+0.8A")).Invoke(
            this);
    }

    /// <summary>
    /// Structured text from FSharp.Core printf "%+A", so the output follows the case and its field
    /// values instead of just the type name.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
                new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                        global::Vallavan.Workspace.VersionConstraintsConflict, string>,
                    global::Microsoft.FSharp.Core.Unit, string, string,
                    Vallavan.Workspace.VersionConstraintsConflict>("%+A")).Invoke(
            this);
    }

    /// <summary>
    /// Structural hash that uses comp for the field hashes, paired with Equals(obj, comp). Each
    /// field-bearing case seeds num with its case number and then mixes in one field at a time; a
    /// case without fields returns its case number directly.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this is not null)
        {
            int num = 0;
            Vallavan.Workspace.VersionConstraintsConflict versionConstraintsConflict =
                this;
            if (versionConstraintsConflict is
                global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
            {
                global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                    multipleExactVersions =
                        (global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)this;
                num = 1;
                // Mix step. With num = 1, (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the hash is
                // -1640531527 + (setHash + 64). In an unchecked context the sum wraps on overflow
                // instead of throwing.
                num =
                    -1640531527 +
                    (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare
                         .GenericHashWithComparerIntrinsic<
                             global::System.Collections.Immutable.IImmutableSet<Vallavan.Workspace
                                 .TraceableVersionConstraint>>(comp,
                             multipleExactVersions._versions) + ((num << 6) + (num >> 2)));
                return num;
            }

            if (versionConstraintsConflict is
                global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion)
            {
                global::Vallavan.Workspace.VersionConstraintsConflict.
                    ExactVersionBelowTopMinimumVersion exactVersionBelowTopMinimumVersion =
                        (global::Vallavan.Workspace.VersionConstraintsConflict.
                            ExactVersionBelowTopMinimumVersion)this;
                // Seeds with case number 2, so this case's hashes start from a different value
                // than MultipleExactVersions.
                num = 2;
                // First mix: (2 << 6) + (2 >> 2) = 128 + 0 = 128, so num becomes -1640531527 +
                // (minHash + 128).
                num =
                    -1640531527 +
                    (exactVersionBelowTopMinimumVersion._min.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // Second mix runs the previous num through the shifts again, so the order of the
                // fields matters: swapping _min and _exact generally changes the hash. This fits
                // Equals, which does not treat the two fields as interchangeable.
                num =
                    -1640531527 +
                    (exactVersionBelowTopMinimumVersion._exact.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }

            // With both field-bearing cases handled above, this falls through to the case number:
            // 0 for Unconstrained.
            Vallavan.Workspace.VersionConstraintsConflict thisDebugTag = this;
            if (thisDebugTag is
                global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion)
            {
                return 2;
            }
            else
            {
                if (thisDebugTag is
                    global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Default hash uses FSharp.Core's GenericEqualityComparer and is the counterpart of
    /// Equals(object) for dictionary and set lookups. It is sealed so that no case can override it
    /// separately from Equals.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(
            global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Internal, so only types in this assembly can derive new cases. DynamicDependency keeps the
    /// listed fields, properties and nested types of this type when the assembly is trimmed, so
    /// reflection over them, as in the printf-based formatting, still finds them.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(global::Vallavan.Workspace.VersionConstraintsConflict))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal VersionConstraintsConflict()
    {
    }

    /// <summary>
    /// Comparer-based structural equality. Two values are equal only when their case numbers match
    /// and, for cases with fields, each field matches under comp. A null obj gives false.
    /// </summary>
    public bool Equals(
        global::Vallavan.Workspace.VersionConstraintsConflict obj,
        global::System.Collections.IEqualityComparer comp)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                // Computes case numbers for both sides exactly as Tag does, so a
                // MultipleExactVersions never equals an ExactVersionBelowTopMinimumVersion, even
                // when both are built from the same constraints.
                int num =
                    this is global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion
                        ? 2
                        : this is global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                            ? 1
                            : 0;
                int num2 =
                    obj is global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion
                        ? 2
                        : obj is global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                            ? 1
                            : 0;
                if (num == num2)
                {
                    Vallavan.Workspace.VersionConstraintsConflict versionConstraintsConflict =
                        this;
                    if (versionConstraintsConflict is
                        global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
                    {
                        global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                            multipleExactVersions =
                                (global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
                                this;
                        global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                            multipleExactVersions2 =
                                (global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
                                obj;
                        // The set comparison is delegated to FSharp.Core generic equality with
                        // comp. Whatever that does for the set type decides whether two conflicts
                        // that list the same constraints are equal.
                        return
                            global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare
                                .GenericEqualityWithComparerIntrinsic<
                                    global::System.Collections.Immutable
                                        .IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint>>(
                                    comp,
                                    multipleExactVersions._versions,
                                    multipleExactVersions2._versions);
                    }

                    if (versionConstraintsConflict is
                        global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion)
                    {
                        global::Vallavan.Workspace.VersionConstraintsConflict.
                            ExactVersionBelowTopMinimumVersion exactVersionBelowTopMinimumVersion =
                                (global::Vallavan.Workspace.VersionConstraintsConflict.
                                    ExactVersionBelowTopMinimumVersion)this;
                        global::Vallavan.Workspace.VersionConstraintsConflict.
                            ExactVersionBelowTopMinimumVersion exactVersionBelowTopMinimumVersion2 =
                                (global::Vallavan.Workspace.VersionConstraintsConflict.
                                    ExactVersionBelowTopMinimumVersion)obj;
                        // Compares exact first and stops at the first mismatch. Both fields must
                        // match in position, so a value with exact and min swapped is not equal.
                        return
                            exactVersionBelowTopMinimumVersion._exact.Equals(
                                exactVersionBelowTopMinimumVersion2._exact, comp) &&
                            exactVersionBelowTopMinimumVersion._min.Equals(
                                exactVersionBelowTopMinimumVersion2._min, comp);
                    }

                    // Same case number and no fields to compare, meaning two Unconstrained values:
                    // they are equal even when they are different instances.
                    return true;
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
        else
        {
            return
                obj is null;
        }
    }

    /// <summary>
    /// Non-generic IStructuralEquatable entry point. Any obj that is not a
    /// VersionConstraintsConflict, including null, gives false before the typed overload runs.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        return obj is global::Vallavan.Workspace.VersionConstraintsConflict &&
               this.Equals((global::Vallavan.Workspace.VersionConstraintsConflict)obj,
                   comp);
    }

    /// <summary>
    /// IEquatable form with the same shape as the comparer overload but no comparer. Sets go
    /// through FSharp.Core's ER equality intrinsic, and constraints go through their own
    /// one-argument Equals.
    /// </summary>
    public bool
        Equals(global::Vallavan.Workspace.VersionConstraintsConflict obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                int num =
                    this is global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion
                        ? 2
                        : this is global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                            ? 1
                            : 0;
                int num2 =
                    obj is global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion
                        ? 2
                        : obj is global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                            ? 1
                            : 0;
                if (num == num2)
                {
                    Vallavan.Workspace.VersionConstraintsConflict versionConstraintsConflict =
                        this;
                    if (versionConstraintsConflict is
                        global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
                    {
                        global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                            multipleExactVersions =
                                (global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
                                this;
                        global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                            multipleExactVersions2 =
                                (global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions)
                                obj;
                        return
                            global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare
                                .GenericEqualityERIntrinsic<
                                    global::System.Collections.Immutable
                                        .IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint>>(
                                    multipleExactVersions._versions,
                                    multipleExactVersions2._versions);
                    }

                    if (versionConstraintsConflict is
                        global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion)
                    {
                        global::Vallavan.Workspace.VersionConstraintsConflict.
                            ExactVersionBelowTopMinimumVersion exactVersionBelowTopMinimumVersion =
                                (global::Vallavan.Workspace.VersionConstraintsConflict.
                                    ExactVersionBelowTopMinimumVersion)this;
                        global::Vallavan.Workspace.VersionConstraintsConflict.
                            ExactVersionBelowTopMinimumVersion exactVersionBelowTopMinimumVersion2 =
                                (global::Vallavan.Workspace.VersionConstraintsConflict.
                                    ExactVersionBelowTopMinimumVersion)obj;
                        // Uses the constraints' one-argument Equals, while the comparer overload
                        // calls Equals(other, comp). A change to how constraints compare may
                        // therefore need to touch both overloads.
                        return
                            exactVersionBelowTopMinimumVersion._exact.Equals(
                                exactVersionBelowTopMinimumVersion2._exact) &&
                            exactVersionBelowTopMinimumVersion._min.Equals(
                                exactVersionBelowTopMinimumVersion2._min);
                    }

                    return true;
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
        else
        {
            return
                obj is null;
        }
    }

    /// <summary>
    /// Object override. A null obj or one that is not a conflict gives false. It is sealed, like
    /// GetHashCode, so the pair stays matched across every case.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is global::Vallavan.Workspace.VersionConstraintsConflict &&
               this.Equals(
                   (global::Vallavan.Workspace.VersionConstraintsConflict)obj);
    }

    /// <summary>
    /// Field-less case. Both the class and its constructor are internal, so code outside the
    /// assembly can obtain this case only through Unconstrained.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(
        typeof(global::Vallavan.Workspace.VersionConstraintsConflict.UnconstrainedDebugView))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Unconstrained : global::Vallavan.Workspace.VersionConstraintsConflict
    {
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(global::Vallavan.Workspace.VersionConstraintsConflict))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal _Unconstrained()
        {
        }
    }

    /// <summary>
    /// Case 1: the conflict is carried by a set of constraints, exposed through the public versions
    /// property.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(
        typeof(global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersionsDebugView))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MultipleExactVersions : global::Vallavan.Workspace.VersionConstraintsConflict
    {
        /// <summary>
        /// Set once by the constructor and readonly afterwards; only the reference is fixed here,
        /// and the set type's own contract governs its contents.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState
            .Never)]
        internal readonly
            global::System.Collections.Immutable.IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint> _versions;

        /// <summary>
        /// Stores the argument with no null or emptiness check, so whatever set is passed becomes
        /// part of the value's equality and hash.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(global::Vallavan.Workspace.VersionConstraintsConflict))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal MultipleExactVersions(
            global::System.Collections.Immutable.IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint>
                _versions)
        {
            this._versions = _versions;
        }

        /// <summary>
        /// Public read access to _versions. The lowercase name is the field name that
        /// CompilationMapping records as case 1, field 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public
            global::System.Collections.Immutable.IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint>
            versions
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._versions;
            }
        }
    }

    /// <summary>
    /// Case 2: an exact constraint paired with a minimum constraint, always held in that fixed
    /// order.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(
        typeof(global::Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersionDebugView))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ExactVersionBelowTopMinimumVersion :
        global::Vallavan.Workspace.VersionConstraintsConflict
    {
        /// <summary>
        /// Exact constraint: compared first in Equals but mixed into the hash second.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState
            .Never)]
        internal readonly Vallavan.Workspace.TraceableVersionConstraint _exact;

        /// <summary>
        /// Minimum constraint: compared second in Equals but mixed into the hash first.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState
            .Never)]
        internal readonly Vallavan.Workspace.TraceableVersionConstraint _min;

        /// <summary>
        /// Stores the pair without comparing the two versions; nothing here checks that exact
        /// actually lies below min.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(global::Vallavan.Workspace.VersionConstraintsConflict))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExactVersionBelowTopMinimumVersion(
            Vallavan.Workspace.TraceableVersionConstraint _exact,
            Vallavan.Workspace.TraceableVersionConstraint _min)
        {
            this._exact = _exact;
            this._min = _min;
        }

        /// <summary>
        /// Exposes _exact, recorded by CompilationMapping as field 0 of case 2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public Vallavan.Workspace.TraceableVersionConstraint exact
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._exact;
            }
        }

        /// <summary>
        /// Exposes _min, recorded by CompilationMapping as field 1 of case 2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
        public Vallavan.Workspace.TraceableVersionConstraint min
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._min;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for the Unconstrained case. Its only field is hidden, so the debugger shows
    /// no members for that case.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class UnconstrainedDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState
            .Never)]
        internal Vallavan.Workspace.VersionConstraintsConflict._Unconstrained _obj;

        /// <summary>
        /// Keeps the wrapped instance only so the debugger can build this view; nothing else reads
        /// it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(global::Vallavan.Workspace.VersionConstraintsConflict))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public UnconstrainedDebugView(global::Vallavan.Workspace.VersionConstraintsConflict._Unconstrained obj)
        {
            this._obj = obj;
        }
    }

    /// <summary>
    /// Debugger proxy for MultipleExactVersions. It hides the wrapped object and shows the set
    /// through versions instead.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class MultipleExactVersionsDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState
            .Never)]
        internal Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(global::Vallavan.Workspace.VersionConstraintsConflict))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public MultipleExactVersionsDebugView(
            global::Vallavan.Workspace.VersionConstraintsConflict.MultipleExactVersions
                obj)
        {
            this._obj = obj;
        }

        /// <summary>
        /// Reads the wrapped case's internal field directly, so the debugger shows the same set
        /// reference the case holds.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public
            global::System.Collections.Immutable.IImmutableSet<Vallavan.Workspace.TraceableVersionConstraint>
            versions
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj._versions;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for ExactVersionBelowTopMinimumVersion, showing exact and min as its visible
    /// members while hiding the wrapped object.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ExactVersionBelowTopMinimumVersionDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState
            .Never)]
        internal
            Vallavan.Workspace.VersionConstraintsConflict
                .ExactVersionBelowTopMinimumVersion _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(global::Vallavan.Workspace.VersionConstraintsConflict))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public ExactVersionBelowTopMinimumVersionDebugView(
            Vallavan.Workspace.VersionConstraintsConflict.ExactVersionBelowTopMinimumVersion
                obj)
        {
            this._obj = obj;
        }

        /// <summary>
        /// Same value as the case's own exact property, read straight from its internal field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public Vallavan.Workspace.TraceableVersionConstraint exact
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj._exact;
            }
        }

        /// <summary>
        /// Same value as the case's own min property, read straight from its internal field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(
            global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
        public Vallavan.Workspace.TraceableVersionConstraint min
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj._min;
            }
        }
    }
}

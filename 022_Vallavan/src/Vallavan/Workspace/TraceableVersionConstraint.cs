/*
 * Records where a module's version constraint came from, as a closed set of three cases:
 * Intrinsic, Application and Dependency. Each case carries the source file path, the module
 * definition and the constraint; Application and Dependency also carry a module source, and
 * Dependency carries the dependency entry the constraint came from. The static From* methods build
 * cases from a module definition, deriving or parsing the constraint and rejecting inconsistent
 * input, while the New* factories store given values directly. Shared properties read the matching
 * field from whichever case is present, so callers need not switch on the case. Equality and
 * hashing check the case tag first and hand field comparison to
 * PackageCacheAsync.VersionConstraintHelpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Basis;
using Vallavan.FileSystem;
namespace Vallavan.Workspace;

/// <summary>
/// Represents a version constraint on a module in a workspace, along with information about
/// where the constraint came from.
/// This is useful for displaying to the user where a constraint on a version is coming from
/// when they attempt to access a module version from the workspace.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class TraceableVersionConstraint : IEquatable<TraceableVersionConstraint>, IStructuralEquatable
{
    /// <summary>
    /// DynamicDependency keeps this class's fields, properties and nested case types from being
    /// trimmed away, so printing and serialization that use reflection still find them. The
    /// constructor is internal, so cases are created only inside this assembly, normally through
    /// the New* and From* factories.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceableVersionConstraint))]
    internal TraceableVersionConstraint() { }

    /// <summary>
    /// CompilationMapping marks this as union case 0, which matches Tag 0. The factory stores its
    /// arguments unchanged and does no checking, unlike FromIntrinsic.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static TraceableVersionConstraint NewIntrinsic(FilePath item1, ModuleDefinition item2, VersionConstraint item3)
        => new TraceableVersionConstraint.Intrinsic(item1, item2, item3);
    /// <summary>
    /// A type test on the case class; Intrinsic instances also report Tag 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsIntrinsic => this is TraceableVersionConstraint.Intrinsic;

    /// <summary>
    /// Case 1. Nothing is parsed or checked here; FromApplication is the path that derives the
    /// constraint from the module definition.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static TraceableVersionConstraint NewApplication(FilePath item1, ModuleDefinition item2, VersionConstraint item3, ModuleSource item4)
        => new TraceableVersionConstraint.Application(item1, item2, item3, item4);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsApplication => this is TraceableVersionConstraint.Application;

    /// <summary>
    /// Case 2. The dependency comes before the constraint, so item4 holds the constraint and item5
    /// the source, and the accessor properties below rely on that order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static TraceableVersionConstraint NewDependency(FilePath item1, ModuleDefinition item2, ModuleDependency item3, VersionConstraint item4, ModuleSource item5)
        => new TraceableVersionConstraint.Dependency(item1, item2, item3, item4, item5);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDependency => this is TraceableVersionConstraint.Dependency;

    /// <summary>
    /// Dependency is tested first, then Application, and any other instance yields 0; for example,
    /// a value from NewApplication gives 1. Both Equals overloads repeat this mapping inline.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag =>
        this is TraceableVersionConstraint.Dependency ? 2 :
        this is TraceableVersionConstraint.Application ? 1 : 0;

    // Debug display: %+0.8A formatting
    [CompilerGenerated]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<TraceableVersionConstraint, string>, Unit, string, string>("%+0.8A")
    ).Invoke(this);

    /// <summary>
    /// The %+A format prints the case name together with its fields; the debugger display uses the
    /// same structured layout with a width limit.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<TraceableVersionConstraint, string>, Unit, string, string, TraceableVersionConstraint>("%+A")
    ).Invoke(this);

    /// <summary>
    /// The hash depends on the comparer passed in, so two values equal under one comparer are only
    /// guaranteed to hash alike under that same comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        return this == null ? 0 : PackageCacheAsync.VersionConstraintHelpers.GetConstraintHashCode(comp, this, null);
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so this hash agrees with structural equality on the
    /// fields.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Structural equality under a caller-supplied comparer. Values of different cases are never
    /// equal, and fields are compared by the helper only when both tags match.
    /// </summary>
    public bool Equals(TraceableVersionConstraint obj, IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        else if (obj != null)
        {
            // Tags are worked out the same way as the Tag property. For example, an Intrinsic
            // against an Application gives 0 and 1, and the method returns false without reaching
            // the helper.
            int selfTag = this is TraceableVersionConstraint.Dependency ? 2
                : this is TraceableVersionConstraint.Application ? 1 : 0;
            int otherTag = obj is TraceableVersionConstraint.Dependency ? 2
                : obj is TraceableVersionConstraint.Application ? 1 : 0;
            if (selfTag == otherTag)
            {
                return PackageCacheAsync.VersionConstraintHelpers.ConstraintsEqualWithComparer(this, obj, comp, null);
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

    /// <summary>
    /// Any object that is not a TraceableVersionConstraint, null included, compares unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is TraceableVersionConstraint other && Equals(other, comp);
    }

    /// <summary>Write human-readable constraint info to the log writer.</summary>
    public void Write(ILogWriter writer)
    {
        // Each case writes its own heading and then passes its fields to a helper action that
        // writes the indented body. Arguments go in the order constraint, source, path, module,
        // with the dependency added last for Dependency. Intrinsic passes no source. If no case
        // matches, nothing is written.
        switch (this)
        {
            case TraceableVersionConstraint.Application app:
                writer.WriteHeading("Application dependency version constraint");
                writer.Indent(new PackageCacheAsync.VersionConstraintHelpers.WriteApplicationSourceAction(writer, app.item3, app.item4, app.item1, app.item2));
                break;
            case TraceableVersionConstraint.Dependency dep:
                writer.WriteHeading("Dependency version constraint");
                writer.Indent(new PackageCacheAsync.VersionConstraintHelpers.WriteDependencyAction(writer, dep.item4, dep.item5, dep.item1, dep.item2, dep.item3));
                break;
            case TraceableVersionConstraint.Intrinsic intrinsic:
                writer.WriteHeading("Intrinsic version constraint");
                writer.Indent(new PackageCacheAsync.VersionConstraintHelpers.WriteModuleAction(writer, intrinsic.item3, intrinsic.item1, intrinsic.item2));
                break;
        }
    }

    /// <summary>
    /// Delegates to the Strict comparer of TraceableVersionConstraintEqualityComparer rather than
    /// to Equals, so the two checks need not give the same answer.
    /// </summary>
    public bool IsEquivalentTo(TraceableVersionConstraint that)
        => TraceableVersionConstraintEqualityComparer.Strict.Equals(this, that);

    /// <summary>
    /// Application and Dependency are tested explicitly; any other instance is cast to Intrinsic,
    /// and that cast throws InvalidCastException if it is not one.
    /// </summary>
    public FilePath SourcePath => this is TraceableVersionConstraint.Application app ? app.item1
        : this is TraceableVersionConstraint.Dependency dep ? dep.item1
        : ((TraceableVersionConstraint.Intrinsic)this).item1;

    /// <summary>
    /// Intrinsic has no module source field, so it reports ModuleSource.Workspace.
    /// </summary>
    public ModuleSource ModuleSource => this is TraceableVersionConstraint.Application app ? app.item4
        : this is TraceableVersionConstraint.Dependency dep ? dep.item5
        : ModuleSource.Workspace;

    /// <summary>
    /// The module definition sits in item2 in every case, so only the case type decides which field
    /// is read.
    /// </summary>
    public ModuleDefinition SourceModule => this is TraceableVersionConstraint.Application app ? app.item2
        : this is TraceableVersionConstraint.Dependency dep ? dep.item2
        : ((TraceableVersionConstraint.Intrinsic)this).item2;

    /// <summary>
    /// The constraint is item3 for Intrinsic and Application but item4 for Dependency, because
    /// item3 there holds the dependency entry.
    /// </summary>
    public VersionConstraint Constraint => this is TraceableVersionConstraint.Application app ? app.item3
        : this is TraceableVersionConstraint.Dependency dep ? dep.item4
        : ((TraceableVersionConstraint.Intrinsic)this).item3;

    /// <summary>
    /// The constraint is always exact: it pins the module to the version returned by
    /// getHighestResolvedVersion for this definition.
    /// </summary>
    public static TraceableVersionConstraint FromIntrinsic(FilePath path, ModuleDefinition moduleDefinition)
    {
        return TraceableVersionConstraint.NewIntrinsic(path, moduleDefinition,
            VersionConstraint.NewExact(ModuleExtensions.getHighestResolvedVersion(moduleDefinition)));
    }

    /// <summary>
    /// Returns None when the module definition yields no parsable target version constraint, so
    /// callers must handle the absent case; otherwise it wraps the parsed constraint in an
    /// Application case.
    /// </summary>
    public static FSharpOption<TraceableVersionConstraint> FromApplication(FilePath path, ModuleDefinition moduleDefinition, ModuleSource source)
    {
        FSharpOption<VersionConstraint> option = ModuleExtensions.ParseTargetVersionConstraint(moduleDefinition);
        // An F# None option is represented as null, so this null test is the None check.
        if (option == null) return null;
        VersionConstraint appDefn = option.Value;
        return FSharpOption<TraceableVersionConstraint>.Some(
            TraceableVersionConstraint.NewApplication(path, moduleDefinition, appDefn, source));
    }

    /// <summary>
    /// Throws instead of returning an option. The dependency must be listed in the definition's
    /// moduleDependencies and must carry a parsable version constraint, so the stored entry and
    /// constraint always agree with the definition.
    /// </summary>
    public static TraceableVersionConstraint FromDependency(FilePath path, ModuleDefinition moduleDefinition, ModuleDependency dependency, ModuleSource source)
    {
        if (!moduleDefinition.moduleDependencies.Contains(dependency))
        {
            throw new Exception("Attempt to create TraceableVersionConstraint from dependency not found in module definition.");
        }
        // The constraint is parsed here only to test that it is present; it is parsed again below
        // to get its value.
        if (ModuleExtensions.ParseDependencyVersionConstraint(dependency) == null)
        {
            throw new Exception("Attempt to create TraceableVersionConstraint from dependency without version constraint");
        }
        return TraceableVersionConstraint.NewDependency(path, moduleDefinition, dependency,
            ModuleExtensions.ParseDependencyVersionConstraint(dependency).Value, source);
    }

    /// <summary>
    /// Uses the same tag-then-fields logic as the comparer overload, but the helper compares the
    /// fields without a comparer argument.
    /// </summary>
    public bool Equals(TraceableVersionConstraint obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        else if (obj != null)
        {
            int selfTag = this is TraceableVersionConstraint.Dependency ? 2
                : this is TraceableVersionConstraint.Application ? 1 : 0;
            int otherTag = obj is TraceableVersionConstraint.Dependency ? 2
                : obj is TraceableVersionConstraint.Application ? 1 : 0;
            if (selfTag == otherTag)
            {
                return PackageCacheAsync.VersionConstraintHelpers.ConstraintsEqual(this, obj, null);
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

    /// <summary>
    /// Sealed together with GetHashCode, so the case classes cannot change equality; null and
    /// objects of other types are unequal.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is TraceableVersionConstraint other && Equals(other);
    }

    // Case types
    [Serializable]
    [CompilerGenerated]
    [DebuggerTypeProxy(typeof(TraceableVersionConstraint.IntrinsicDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Intrinsic : TraceableVersionConstraint
    {
        /// <summary>
        /// The fields are hidden from the debugger; the IntrinsicDebugView proxy shows them through
        /// Item properties instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FilePath item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ModuleDefinition item2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VersionConstraint item3;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceableVersionConstraint))]
        [DebuggerNonUserCode]
        internal Intrinsic(FilePath item1, ModuleDefinition item2, VersionConstraint item3)
        {
            // Each field is assigned once and is readonly, so a case cannot change after it is
            // constructed.
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
        }

        /// <summary>
        /// CompilationMapping(Field, 0, 0) marks field 0 of case 0, the source path; the next two
        /// properties follow as fields 1 and 2.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FilePath Item1 => item1;
        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public ModuleDefinition Item2 => item2;
        [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
        [DebuggerNonUserCode]
        public VersionConstraint Item3 => item3;
    }

    [Serializable]
    [CompilerGenerated]
    [DebuggerTypeProxy(typeof(TraceableVersionConstraint.ApplicationDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Application : TraceableVersionConstraint
    {
        /// <summary>
        /// Fields of case 1, in order: source path, module definition, constraint, module source.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FilePath item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ModuleDefinition item2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VersionConstraint item3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ModuleSource item4;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceableVersionConstraint))]
        [DebuggerNonUserCode]
        internal Application(FilePath item1, ModuleDefinition item2, VersionConstraint item3, ModuleSource item4)
        {
            // The assignment order mirrors the NewApplication parameters, which FromApplication
            // fills as path, definition, parsed constraint, source.
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
            this.item4 = item4;
        }

        /// <summary>
        /// Field indices 0 to 3 of case 1 line up with item1 to item4 and with the constructor
        /// order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FilePath Item1 => item1;
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode]
        public ModuleDefinition Item2 => item2;
        [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
        [DebuggerNonUserCode]
        public VersionConstraint Item3 => item3;
        [CompilationMapping(SourceConstructFlags.Field, 1, 3)]
        [DebuggerNonUserCode]
        public ModuleSource Item4 => item4;
    }

    [Serializable]
    [CompilerGenerated]
    [DebuggerTypeProxy(typeof(TraceableVersionConstraint.DependencyDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Dependency : TraceableVersionConstraint
    {
        /// <summary>
        /// Fields of case 2: path, module definition, the dependency entry, its parsed constraint
        /// and the module source. When built through FromDependency, the entry is checked to belong
        /// to the definition.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FilePath item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ModuleDefinition item2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ModuleDependency item3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly VersionConstraint item4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ModuleSource item5;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceableVersionConstraint))]
        [DebuggerNonUserCode]
        internal Dependency(FilePath item1, ModuleDefinition item2, ModuleDependency item3, VersionConstraint item4, ModuleSource item5)
        {
            // The stored order puts the dependency before the constraint, which is why the
            // Constraint property reads item4 for this case.
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
            this.item4 = item4;
            this.item5 = item5;
        }

        /// <summary>
        /// Field indices 0 to 4 of case 2 match item1 to item5.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FilePath Item1 => item1;
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public ModuleDefinition Item2 => item2;
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        [DebuggerNonUserCode]
        public ModuleDependency Item3 => item3;
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        [DebuggerNonUserCode]
        public VersionConstraint Item4 => item4;
        [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
        [DebuggerNonUserCode]
        public ModuleSource Item5 => item5;
    }

    // Debug proxy types
    [CompilerGenerated]
    internal class IntrinsicDebugView
    {
        /// <summary>
        /// The debugger builds this proxy from an Intrinsic instance; it only reads the wrapped
        /// case's fields and never changes them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal TraceableVersionConstraint.Intrinsic _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceableVersionConstraint))]
        [DebuggerNonUserCode] public IntrinsicDebugView(TraceableVersionConstraint.Intrinsic obj) { _obj = obj; }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode] public FilePath Item1 => _obj.item1;
        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode] public ModuleDefinition Item2 => _obj.item2;
        [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
        [DebuggerNonUserCode] public VersionConstraint Item3 => _obj.item3;
    }

    [CompilerGenerated]
    internal class ApplicationDebugView
    {
        /// <summary>
        /// The same proxy pattern for Application, showing its four fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal TraceableVersionConstraint.Application _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceableVersionConstraint))]
        [DebuggerNonUserCode] public ApplicationDebugView(TraceableVersionConstraint.Application obj) { _obj = obj; }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode] public FilePath Item1 => _obj.item1;
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode] public ModuleDefinition Item2 => _obj.item2;
        [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
        [DebuggerNonUserCode] public VersionConstraint Item3 => _obj.item3;
        [CompilationMapping(SourceConstructFlags.Field, 1, 3)]
        [DebuggerNonUserCode] public ModuleSource Item4 => _obj.item4;
    }

    [CompilerGenerated]
    internal class DependencyDebugView
    {
        /// <summary>
        /// The same proxy pattern for Dependency, showing all five fields, the dependency entry
        /// included.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal TraceableVersionConstraint.Dependency _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraceableVersionConstraint))]
        [DebuggerNonUserCode] public DependencyDebugView(TraceableVersionConstraint.Dependency obj) { _obj = obj; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode] public FilePath Item1 => _obj.item1;
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode] public ModuleDefinition Item2 => _obj.item2;
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        [DebuggerNonUserCode] public ModuleDependency Item3 => _obj.item3;
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        [DebuggerNonUserCode] public VersionConstraint Item4 => _obj.item4;
        [CompilationMapping(SourceConstructFlags.Field, 2, 4)]
        [DebuggerNonUserCode] public ModuleSource Item5 => _obj.item5;
    }
}

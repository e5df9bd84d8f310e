/*
 * Decides equality and hash codes for TraceableVersionConstraint values, which come as
 * Application, Dependency and Intrinsic cases. A comparer built with strict set compares every
 * field of a case: the module path, the moduleId of the module definition, the moduleId of the
 * module dependency for Dependency, the module source where the case has one, and the version
 * constraint. Without strict it compares only the version constraint. Two values of different
 * cases are never equal in either mode. GetHashCode hashes the same fields that Equals compares.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;

namespace Vallavan.Workspace {

/// <summary>
/// Its two members carry the same names as the comparer's Strict and JustVersionConstraints
/// properties.
/// </summary>
public enum TraceableVersionConstraintEqualityComparerCriteria {
    Strict,
    JustVersionConstraints,
}

public sealed class TraceableVersionConstraintEqualityComparer : EqualityComparer<TraceableVersionConstraint> {
    /// <summary>
    /// True makes Equals and GetHashCode look at every field of a case; false limits both to the
    /// version constraint.
    /// </summary>
    internal bool strict;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal TraceableVersionConstraintEqualityComparer(bool strict)
    {
        this.strict = strict;
    }
    /// <summary>
    /// Shared instances returned by the Strict and JustVersionConstraints properties below.
    /// </summary>
    internal static TraceableVersionConstraintEqualityComparer strictInstance;
    internal static TraceableVersionConstraintEqualityComparer justVersionConstraintsInstance;

    public static IEqualityComparer<TraceableVersionConstraint> Strict => strictInstance;
    public static IEqualityComparer<TraceableVersionConstraint> JustVersionConstraints => justVersionConstraintsInstance;

    /// <summary>
    /// Checks the case of tc1 first, then requires tc2 to be the same case. Each strict-only test
    /// is written as strict ? test : true, so in non-strict mode it passes and only the version
    /// constraint decides. For example, take two Application values with equal version constraints
    /// but different module paths. Under Strict the path test fails and control falls to the final
    /// return false. Under JustVersionConstraints the result is true.
    /// </summary>
    public override bool Equals(TraceableVersionConstraint tc1, TraceableVersionConstraint tc2) {
        if (tc1 is TraceableVersionConstraint.Application) {
            var app1 = (TraceableVersionConstraint.Application)tc1;
            if (tc2 is TraceableVersionConstraint.Application) {
                var app2 = (TraceableVersionConstraint.Application)tc2;
                var versionConstraint2 = app2.Item3;
                var versionConstraint1 = app1.Item3;
                var moduleSource2 = app2.Item4;
                var moduleSource1 = app1.Item4;
                var modulePath2 = app2.Item1;
                var modulePath1 = app1.Item1;
                var moduleDefinition2 = app2.Item2;
                var moduleDefinition1 = app1.Item2;
                // Module paths and sources use F# generic structural equality, while module
                // definitions are compared only by moduleId rather than as whole objects.
                if (strict ? modulePath1.Equals(modulePath2, LanguagePrimitives.GenericEqualityComparer) : true) {
                    if (strict ? moduleDefinition1.moduleId == moduleDefinition2.moduleId : true) {
                        if (strict ? moduleSource1.Equals(moduleSource2, LanguagePrimitives.GenericEqualityComparer) : true) {
                            return versionConstraint1.Equals(versionConstraint2, LanguagePrimitives.GenericEqualityComparer);
                        }
                    }
                }
            }
        } else {
            // Dependency carries one more field than Application, the module dependency, which
            // strict mode also compares by moduleId.
            if (tc1 is TraceableVersionConstraint.Dependency) {
                var dependency1 = (TraceableVersionConstraint.Dependency)tc1;
                if (tc2 is TraceableVersionConstraint.Dependency) {
                    var dependency2 = (TraceableVersionConstraint.Dependency)tc2;
                    var versionConstraint2 = dependency2.Item4;
                    var versionConstraint1 = dependency1.Item4;
                    var moduleSource2 = dependency2.Item5;
                    var moduleSource1 = dependency1.Item5;
                    var modulePath2 = dependency2.Item1;
                    var modulePath1 = dependency1.Item1;
                    var moduleDefinition2 = dependency2.Item2;
                    var moduleDefinition1 = dependency1.Item2;
                    var moduleDependency2 = dependency2.Item3;
                    var moduleDependency1 = dependency1.Item3;
                    if (strict ? modulePath1.Equals(modulePath2, LanguagePrimitives.GenericEqualityComparer) : true) {
                        if (strict ? moduleDefinition1.moduleId == moduleDefinition2.moduleId : true) {
                            if (strict ? moduleDependency1.moduleId == moduleDependency2.moduleId : true) {
                                if (strict ? moduleSource1.Equals(moduleSource2, LanguagePrimitives.GenericEqualityComparer) : true) {
                                    return versionConstraint1.Equals(versionConstraint2, LanguagePrimitives.GenericEqualityComparer);
                                }
                            }
                        }
                    }
                }
            } else {
                // Any value that is neither Application nor Dependency is cast straight to
                // Intrinsic. Intrinsic has no module source, so strict mode checks only the path
                // and the definition id.
                var intrinsic1 = (TraceableVersionConstraint.Intrinsic)tc1;
                if (tc2 is TraceableVersionConstraint.Intrinsic) {
                    var intrinsic2 = (TraceableVersionConstraint.Intrinsic)tc2;
                    var versionConstraint2 = intrinsic2.Item3;
                    var versionConstraint1 = intrinsic1.Item3;
                    var modulePath2 = intrinsic2.Item1;
                    var modulePath1 = intrinsic1.Item1;
                    var moduleDefinition2 = intrinsic2.Item2;
                    var moduleDefinition1 = intrinsic1.Item2;
                    if (strict ? modulePath1.Equals(modulePath2, LanguagePrimitives.GenericEqualityComparer) : true) {
                        if (strict ? moduleDefinition1.moduleId == moduleDefinition2.moduleId : true) {
                            return versionConstraint1.Equals(versionConstraint2, LanguagePrimitives.GenericEqualityComparer);
                        }
                    }
                }
            }
        }

        // Reached when the cases differ or when any strict-mode field test fails.
        return false;
    }

    /// <summary>
    /// Follows Equals: in strict mode every field Equals compares goes into the hash, otherwise
    /// only the version constraint does.
    /// </summary>
    public override int GetHashCode(TraceableVersionConstraint tc) {
        if (tc is TraceableVersionConstraint.Application) {
            var app = (TraceableVersionConstraint.Application)tc;
            var versionConstraint = app.Item3;
            var moduleSource = app.Item4;
            var modulePath = app.Item1;
            var moduleDefinition = app.Item2;
            // Each case seeds HashCode.Combine with its own constant, so equal version constraints
            // in different cases tend to hash apart. This matches Equals, which never equates
            // different cases.
            return strict ? HashCode.Combine(1259834522, modulePath, moduleDefinition.moduleId, versionConstraint, moduleSource) : HashCode.Combine(1259834522, versionConstraint);
        } else if (tc is TraceableVersionConstraint.Dependency) {
            var dependency = (TraceableVersionConstraint.Dependency)tc;
            var versionConstraint = dependency.Item4;
            var moduleSource = dependency.Item5;
            var modulePath = dependency.Item1;
            var moduleDefinition = dependency.Item2;
            var moduleDependency = dependency.Item3;
            return strict ? HashCode.Combine(1359834523, modulePath, moduleDefinition.moduleId, moduleDependency.moduleId, versionConstraint, moduleSource) : HashCode.Combine(1359834523, versionConstraint);
        } else {
            // As in Equals, anything that is not Application or Dependency is treated as
            // Intrinsic.
            var intrinsic = (TraceableVersionConstraint.Intrinsic)tc;
            var versionConstraint = intrinsic.Item3;
            var modulePath = intrinsic.Item1;
            var moduleDefinition = intrinsic.Item2;
            return strict ? HashCode.Combine(1159834521, modulePath, moduleDefinition.moduleId, versionConstraint) : HashCode.Combine(1159834521, versionConstraint);
        }
    }
}

}

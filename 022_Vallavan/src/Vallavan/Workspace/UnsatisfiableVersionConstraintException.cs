/*
 * Constructors of two version-constraint exceptions that keep the target module status and the
 * failing constraint, and the log output of the unsatisfiable one.
 */
namespace Vallavan.Workspace;

public partial class UnsatisfiableVersionConstraintException
{
    /// <summary>
    /// The message goes to the base class; target and versionConstraint are kept for Write.
    /// </summary>
    public UnsatisfiableVersionConstraintException(string message, RequiredModuleStatus target, TraceableVersionConstraint versionConstraint)
        : base(message)
    {
        this.target = target;
        this.versionConstraint = versionConstraint;
    }

    /// <summary>
    /// Writes the title line, then the target's constraints together with the one that could not
    /// be satisfied.
    /// </summary>
    void global::Vallavan.Basis.IPrismException.Write(global::Vallavan.Basis.ILogWriter writer)
    {
        global::Vallavan.Basis.ILogWriterExtensions.__n78acb6a3620f13e846893f4c(writer, "Unsatisfiable version constraint error");
        // The action gets this exception and the same writer, so its output follows the title line
        // in one log entry.
        global::Vallavan.Basis.ILogWriterExtensions.__ndc2204ae12ac5c7603b78f32(writer,
            new global::PackageCacheAsync.VersionConstraintHelpers.WriteUnsatisfiableConstraintAction(this, writer));
    }
}

public partial class UnresolvableVersionConstraintException
{
    public UnresolvableVersionConstraintException(string message, RequiredModuleStatus target, TraceableVersionConstraint versionConstraint)
        : base(message)
    {
        this.target = target;
        this.versionConstraint = versionConstraint;
    }
}

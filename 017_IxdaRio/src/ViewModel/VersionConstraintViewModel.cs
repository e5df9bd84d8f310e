using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>
/// The version constraint of a module dependency, or none when the dependency declares none.
/// </summary>
[Serializable]
public sealed class VersionConstraintViewModel : ViewModel
{
    private readonly FSharpOption<VersionConstraint> constraint;

    private VersionConstraintViewModel(FSharpOption<VersionConstraint> constraint) => this.constraint = constraint;

    public static VersionConstraintViewModel Create(FSharpOption<VersionConstraint> constraint) => new VersionConstraintViewModel(constraint);

    public static VersionConstraintViewModel Create(VersionConstraint constraint) => new VersionConstraintViewModel(FSharpOption<VersionConstraint>.Some(constraint));

    public FSharpOption<VersionConstraint> Constraint => constraint;

    public bool HasConstraint => constraint != null;

    /// <summary>Empty when there is no constraint.</summary>
    public string Text => constraint != null ? constraint.Value.ToString() : "";
}

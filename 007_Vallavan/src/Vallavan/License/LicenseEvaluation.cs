// LicenseEvaluation.cs — Resolved license file state: status + diagnostics.
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.License;

/// <summary>Resolved license file state: <see cref="Status"/> + <see cref="Diagnostics"/>.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LicenseEvaluation
{
    /// <summary>
    /// Backing field for Status, hidden from the debugger so only the property shows; it is set
    /// once in the constructor and never reassigned here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PrismLicenseStatus status;

    /// <summary>
    /// Held as an immutable F# list, so an empty list means no diagnostics were produced and
    /// callers can share it without copying.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<LicenseDiagnostics> diagnostics;

    /// <summary>Enforcement level of the evaluated license.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public PrismLicenseStatus Status
    {
        [DebuggerNonUserCode] get => status;
    }

    /// <summary>Diagnostics collected while evaluating the license.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<LicenseDiagnostics> Diagnostics
    {
        [DebuggerNonUserCode] get => diagnostics;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Vallavan.License.LicenseEvaluation" /> class.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseEvaluation))]
    public LicenseEvaluation(PrismLicenseStatus status, FSharpList<LicenseDiagnostics> diagnostics)
    {
        // Stored as given with no null check; a null diagnostics list would surface later as a
        // failure in list operations or in ToString.
        this.status = status;
        this.diagnostics = diagnostics;
    }

    /// <inheritdoc/>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<LicenseEvaluation, string>, Unit, string, string, LicenseEvaluation>("%+A")).Invoke(this);
}

/*
 * Builds an immutable record for each required module: the version constraints gathered so far
 * and, once chosen, its resolved module. Each Add method returns a new RequiredModuleStatus
 * instead of changing the current one. Once a resolution exists, new constraints are checked
 * against its version, and a conflict throws. Matches tests a candidate module against a module
 * ref and the resolved constraints. WorkspaceResolutionStep pairs a map of these statuses with an
 * event, and both records use F# structural equality and hashing.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

using System;
using System.Collections;

namespace Vallavan.Workspace;

/// <summary>
/// Print turns the string into an F# printf format and applies it to one value, so "%A" and "%+A"
/// give F#'s structural text for records, maps and refs.
/// </summary>
internal static class Printing {
	internal static string Print<T>(string format, T value)
		=> ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<T, string>>(
			new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>(format)).Invoke(value);
}

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RequiredModuleStatus : IEquatable<RequiredModuleStatus>, IStructuralEquatable {
	/// <summary>
	/// The fields are assigned only in the constructor, and every change goes through a new
	/// instance, so a status can be shared between steps.
	/// </summary>
	internal ResolvableVersionConstraints versionConstraints;
	internal FSharpValueOption<ResolvedModule> resolution;

	public RequiredModuleStatus(ResolvableVersionConstraints versionConstraints, FSharpValueOption<ResolvedModule> resolution) {
		this.versionConstraints = versionConstraints;
		this.resolution = resolution;
	}

	public ResolvableVersionConstraints VersionConstraints => versionConstraints;

	public FSharpValueOption<ResolvedModule> Resolution => resolution;

	/// <summary>
	/// Each access creates a fresh status with no constraints and no resolution.
	/// </summary>
	public static RequiredModuleStatus Empty
		=> new(ResolvableVersionConstraints.Unconstrained, FSharpValueOption<ResolvedModule>.ValueNone);

	public bool IsPropagatedDependency => versionConstraints.HasPropagatorConstraintSource;

	public bool IsModuleSourceDependency(ModuleSource source)
		=> versionConstraints.HasModuleSource(source);

	public override string ToString() => Printing.Print("%+A", this);

	/// <summary>
	/// Starts at 0 and folds the resolution hash, then the constraints hash, into the previous
	/// value with shifts and a constant; reordering the two steps changes every hash. The fields
	/// must stay the same as the ones compared in Equals.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp) {
		var hash = 0;
		hash = -1640531527 + (resolution.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (versionConstraints.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	/// <summary>
	/// Returns false for null, then compares constraints and then the resolution with the given
	/// comparer, stopping at the first difference.
	/// </summary>
	public bool Equals(RequiredModuleStatus? obj, IEqualityComparer comp) {
		if (obj is null) return false;
		return versionConstraints.Equals(obj.versionConstraints, comp)
			&& resolution.Equals((object)obj.resolution, comp);
	}

	public bool Equals(object? obj, IEqualityComparer comp)
		=> obj is RequiredModuleStatus other && Equals(other, comp);

	/// <summary>
	/// The resolution is compared with F# generic equality using equivalence-relation semantics,
	/// while the constraints use their own Equals.
	/// </summary>
	public bool Equals(RequiredModuleStatus? obj) {
		if (obj is null) return false;
		return versionConstraints.Equals(obj.versionConstraints)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(resolution, obj.resolution);
	}

	public override bool Equals(object? obj)
		=> obj is RequiredModuleStatus other && Equals(other);

	/// <summary>
	/// When unresolved, the constraint is simply added. When resolved, the combined set is built
	/// first and must be unambiguous and satisfied by the resolved version without close matching.
	/// Otherwise it throws an exception that carries this status and the offending constraint. The
	/// set is rebuilt for the returned status.
	/// </summary>
	public RequiredModuleStatus AddVersionConstraint(ModuleRef moduleRef, TraceableVersionConstraint versionConstraint) {
		if (resolution.IsValueSome) {
			var versionConstraints = this.versionConstraints.Add(FSharpOption<TraceableVersionConstraint>.Some(versionConstraint));
			if (versionConstraints.IsAmbiguous) {
				var msg = $"Unexpected ambiguous new version constraint for already resolved module with module ref {Printing.Print("%A", moduleRef)}";
				throw new UnresolvableVersionConstraintException(msg, this, versionConstraint);
			}
			if (!versionConstraints.IsSatisfiedBy(resolution.Value.version, false)) {
				var msg = $"Unexpected unsatisfiable new version constraint for already resolved module with module ref {Printing.Print("%A", moduleRef)}";
				throw new UnsatisfiableVersionConstraintException(msg, this, versionConstraint);
			}
		}
		return new(this.versionConstraints.Add(FSharpOption<TraceableVersionConstraint>.Some(versionConstraint)), resolution);
	}

	/// <summary>
	/// Works like AddVersionConstraint but merges a whole set with Union. On conflict it throws a
	/// plain Exception that prints the new constraints, this status and the module ref.
	/// </summary>
	public RequiredModuleStatus AddVersionConstraints(ModuleRef moduleRef, ResolvableVersionConstraints versionConstraints) {
		if (resolution.IsValueSome) {
			var union = this.versionConstraints.Union(versionConstraints);
			if (union.IsAmbiguous)
				throw new Exception($"Unexpected ambiguous new version constraints {Printing.Print("%A", versionConstraints)} for already resolved module {Printing.Print("%A", this)} with module reference {Printing.Print("%A", moduleRef)}");
			if (!union.IsSatisfiedBy(resolution.Value.version, false))
				throw new Exception($"Unexpected unsatisfiable new version constraints {Printing.Print("%A", versionConstraints)} for already resolved module {Printing.Print("%A", this)} with module reference {Printing.Print("%A", moduleRef)}");
		}
		return new(this.versionConstraints.Union(versionConstraints), resolution);
	}

	/// <summary>
	/// Adding a resolution equal to the existing one is allowed and returns a new status with the
	/// same content. A distinct resolution throws, showing the old and new paths. The constraints
	/// are carried over unchanged.
	/// </summary>
	public RequiredModuleStatus AddResolution(ModuleRef moduleRef, ResolvedModule resolution) {
		if (this.resolution.IsValueSome && !this.resolution.Value.Equals(resolution, LanguagePrimitives.GenericEqualityComparer)) {
			var oldResol = this.resolution.Value;
			var msg =
				"Unexpected new (and distinct) resolution for already resolved required module:\n"
				+ $"Old: {oldResol.path}\n"
				+ $"New: {resolution.path}\n"
				+ $"Ref: {moduleRef}";
			throw new Exception(msg);
		}
		return new(versionConstraints, FSharpValueOption<ResolvedModule>.NewValueSome(resolution));
	}

	/// <summary>
	/// Returns this same instance when nothing is resolved.
	/// </summary>
	public RequiredModuleStatus AddApplicationMagic(ModuleDefinition application, string version) {
		if (!resolution.IsValueSome)
			return this;

		var resolved = resolution.Item;
		// Copies every field of the resolved module except module, which is replaced by the result
		// of AddApplication with the given definition and version.
		var newResolution = new ResolvedModule(
			resolved.version, resolved.resolutionOrder, resolved.path, resolved.physicalPath,
			ModuleExtensions.AddApplication(resolved.module, application, version),
			resolved.packageSignature, resolved.packageCommit, resolved.source, resolved.discovery, resolved.moduleRef);
		return new(versionConstraints, FSharpValueOption<ResolvedModule>.NewValueSome(newResolution));
	}
	/// <summary>
	/// Same as the overload above, but passes a version constraint to AddApplication.
	/// </summary>
	public RequiredModuleStatus AddApplicationMagic(VersionConstraint versionConstraint) {
		if (!resolution.IsValueSome) {
			return this;
		}

		var resolved = resolution.Item;
		var newResolution = new ResolvedModule(
			resolved.version, resolved.resolutionOrder, resolved.path, resolved.physicalPath,
			ModuleExtensions.AddApplication(resolved.module, versionConstraint),
			resolved.packageSignature, resolved.packageCommit, resolved.source, resolved.discovery, resolved.moduleRef);
		return new(versionConstraints, FSharpValueOption<ResolvedModule>.NewValueSome(newResolution));
	}

	public bool Matches(ModuleRef thisModuleRef, WorkspaceDiscovery candidate, bool closeMatch) {
		// A discovery without a module, where TryGetModule is null, never matches.
		var candidateModule = candidate.TryGetModule;
		if (null == candidateModule) return false;
		return Matches(thisModuleRef, candidateModule.Value, closeMatch);
	}

	public bool Matches(ModuleRef thisModuleRef, ModuleDefinition candidateModule, bool closeMatch) {
		// A match needs the module ref to match, the constraints to resolve to Ok, and the
		// resolved constraint to accept the candidate's highest resolved version. If resolving
		// fails, the result is false rather than an exception. closeMatch is passed straight to
		// IsSatisfiedBy.
		if (ModuleExtensions.MatchesModuleRef(candidateModule, thisModuleRef)) {
			var resolved = versionConstraints.Resolve;
			if (!resolved.IsOk) return false;
			return resolved.ResultValue.IsSatisfiedBy(ModuleExtensions.getHighestResolvedVersion(candidateModule), closeMatch);
		}
		return false;
	}
}

/// <summary>
/// We made a step from a working state to a new state.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceResolutionStep : IEquatable<WorkspaceResolutionStep>, IStructuralEquatable {
	/// <summary>
	/// Backs State. Because it is keyed by ModuleRef, each ref has at most one status in a step.
	/// </summary>
	internal FSharpMap<ModuleRef, RequiredModuleStatus> moduleStatuses;
	internal WorkspaceResolutionEvent resolutionEvent;

	public WorkspaceResolutionStep(FSharpMap<ModuleRef, RequiredModuleStatus> state, WorkspaceResolutionEvent @event) {
		moduleStatuses = state;
		resolutionEvent = @event;
	}

	/// <summary>
	/// Version constraint group for each required module.
	/// When we resolved a module, these will be updated to the constraints of that module.
	/// When we add a new required module, it will initially not have a resolution.
	/// </summary>
	public FSharpMap<ModuleRef, RequiredModuleStatus> State => moduleStatuses;

	/// <summary>
	/// Event due to which we made this step.
	/// </summary>
	public WorkspaceResolutionEvent Event => resolutionEvent;

	public override string ToString() => Printing.Print("%+A", this);

	public int GetHashCode(IEqualityComparer comp) {
		var hash = 0;
		// Folds the event hash first and then the map hash, in the opposite order to Equals; only
		// the set of fields must match Equals.
		hash = -1640531527 + (resolutionEvent.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, moduleStatuses) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	public bool Equals(WorkspaceResolutionStep? obj, IEqualityComparer comp) {
		if (obj is null) return false;
		// The map is compared first through F# generic equality with the given comparer, and the
		// event only if the maps are equal.
		return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, moduleStatuses, obj.moduleStatuses)
			&& resolutionEvent.Equals(obj.resolutionEvent, comp);
	}

	public bool Equals(object? obj, IEqualityComparer comp)
		=> obj is WorkspaceResolutionStep other && Equals(other, comp);

	/// <summary>
	/// Uses F# equality with equivalence-relation semantics for the map and the event's own Equals.
	/// </summary>
	public bool Equals(WorkspaceResolutionStep? obj) {
		if (obj is null) return false;
		return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(moduleStatuses, obj.moduleStatuses)
			&& resolutionEvent.Equals(obj.resolutionEvent);
	}

	public override bool Equals(object? obj)
		=> obj is WorkspaceResolutionStep other && Equals(other);
}

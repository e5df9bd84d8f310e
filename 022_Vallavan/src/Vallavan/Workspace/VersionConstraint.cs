/*
 * Models a dependency version constraint as a closed two-case type, either an exact version or a
 * minimum version, and only this assembly can add further subclasses. Members tell the cases apart
 * by type tests. Tag (0 for exact, 1 for minimum) drives ordering, hashing and equality, and
 * Version reads whichever field the case holds. Ordering puts every exact constraint before every
 * minimum constraint, then compares versions. IsSatisfiedBy tests a candidate version, while Write
 * and ToString render a sign followed by the version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Vallavan.Basis;

namespace Vallavan.Workspace;

/// A version constraint on a module dependency: either one specific version or a minimum version.
[Serializable]
[DebuggerDisplay("{DebuggerDisplay}")]
public abstract class VersionConstraint : IEquatable<VersionConstraint>, IStructuralEquatable, IComparable<VersionConstraint>, IComparable, IStructuralComparable
{
	internal VersionConstraint()
	{
	}

	public static VersionConstraint NewExact(Version _specificVersion) => new Exact(_specificVersion);

	public static VersionConstraint NewAtLeast(Version _minimumVersion) => new AtLeast(_minimumVersion);

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsExact => this is Exact;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsAtLeast => this is AtLeast;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Tag => this is AtLeast ? 1 : 0;

	/// The version held by either kind of constraint.
	public Version Version => this is AtLeast atLeast ? atLeast._minimumVersion : ((Exact)this)._specificVersion;

	/// <summary>
	/// Anything that is not AtLeast counts as exact, matching the 0 that Tag gives it.
	/// </summary>
	public bool IsExactConstraint => this is not AtLeast;

	public string DebuggerDisplay => ToString();

	public int CompareTo(VersionConstraint obj) => CompareTo(obj, Comparer<Version>.Default.Compare);

	public int CompareTo(object obj) => CompareTo((VersionConstraint)obj);

	public int CompareTo(object obj, IComparer comp) => CompareTo((VersionConstraint)obj, (x, y) => comp.Compare(x, y));

	private int CompareTo(VersionConstraint other, Func<Version, Version, int> compareVersions)
	{
		// A null other sorts before this one.
		if (other is null) return 1;
		var tag = Tag;
		var otherTag = other.Tag;
		// Differing kinds are settled by the tag alone, so Exact(2.0) against AtLeast(1.0) gives 0
		// - 1 = -1 whatever the versions.
		if (tag != otherTag) return tag - otherTag;
		return compareVersions(Version, other.Version);
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		var hash = Tag;
		var version = Version;
		// A null version hashes as 0.
		var versionHash = version is null ? 0 : comp.GetHashCode(version);
		// The tag adds (hash << 6) + (hash >> 2): 0 for exact and 64 for minimum. So two kinds
		// holding the same version hash 64 apart, and overflow wraps in the default unchecked
		// context.
		return -1640531527 + (versionHash + ((hash << 6) + (hash >> 2)));
	}

	/// <summary>
	/// The default object comparer falls through to Version's own hash, so this stays consistent
	/// with the one-argument Equals.
	/// </summary>
	public sealed override int GetHashCode() => GetHashCode(EqualityComparer<object>.Default);

	public bool Equals(VersionConstraint obj, IEqualityComparer comp)
	{
		if (obj is null || Tag != obj.Tag) return false;
		var version = Version;
		var otherVersion = obj.Version;
		// Two null versions under the same tag count as equal, while one null against a value does
		// not.
		if (version is null || otherVersion is null) return version is null && otherVersion is null;
		return comp.Equals(version, otherVersion);
	}

	public bool Equals(object obj, IEqualityComparer comp) => obj is VersionConstraint other && Equals(other, comp);

	public bool Equals(VersionConstraint obj) => obj is not null && Tag == obj.Tag && Equals(Version, obj.Version);

	public sealed override bool Equals(object obj) => obj is VersionConstraint other && Equals(other);

	public void Write(ILogWriter writer)
	{
		if (this is AtLeast atLeast)
		{
			writer.Text("≥");
			writer.Var("atLeast", atLeast._minimumVersion);
			return;
		}
		writer.Text("=");
		writer.Var("exact", ((Exact)this)._specificVersion);
	}

	/// With closeMatch set, a minimum version is only satisfied by exactly that version.
	public bool IsSatisfiedBy(Version version, bool closeMatch)
	{
		// The exact case ignores closeMatch, and object.Equals lets a null candidate match a null
		// exact version.
		if (this is not AtLeast atLeast) return Equals(version, ((Exact)this)._specificVersion);
		var minimumVersion = atLeast._minimumVersion;
		if (closeMatch) return Equals(version, minimumVersion);
		// The default comparer orders null below any version, so a null candidate fails a non-null
		// minimum. A minimum of 1.2 is met by 1.10, since components compare numerically.
		return Comparer<Version>.Default.Compare(version, minimumVersion) >= 0;
	}

	public override string ToString() =>
		this is AtLeast atLeast ? $"≥{atLeast._minimumVersion}" : $"={((Exact)this)._specificVersion}";

	[Serializable]
	[DebuggerTypeProxy(typeof(ExactDebugView))]
	[DebuggerDisplay("{DebuggerDisplay}")]
	public class Exact : VersionConstraint
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly Version _specificVersion;

		internal Exact(Version _specificVersion)
		{
			this._specificVersion = _specificVersion;
		}

		public Version specificVersion => _specificVersion;
	}

	[Serializable]
	[DebuggerTypeProxy(typeof(AtLeastDebugView))]
	[DebuggerDisplay("{DebuggerDisplay}")]
	public class AtLeast : VersionConstraint
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly Version _minimumVersion;

		internal AtLeast(Version _minimumVersion)
		{
			this._minimumVersion = _minimumVersion;
		}

		public Version minimumVersion => _minimumVersion;
	}

	internal class ExactDebugView
	{
		/// <summary>
		/// The debugger proxy hides the wrapped object and shows only its version.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Exact _obj;

		public ExactDebugView(Exact obj)
		{
			_obj = obj;
		}

		public Version specificVersion => _obj._specificVersion;
	}

	internal class AtLeastDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal AtLeast _obj;

		public AtLeastDebugView(AtLeast obj)
		{
			_obj = obj;
		}

		public Version minimumVersion => _obj._minimumVersion;
	}
}

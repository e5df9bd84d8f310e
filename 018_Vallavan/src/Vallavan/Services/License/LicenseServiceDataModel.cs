/*
 * Defines three immutable, serializable data records for calls to a license service. The first is
 * a generic request envelope carrying three credential strings plus a payload. The second is a
 * generic response envelope carrying a success flag, two status texts and a payload. The third is
 * a specific request made of four optional strings. Each record implements F#-style structural
 * equality, ordering and hashing over its four fields, so instances can serve as keys in
 * dictionaries, sets and sorted collections. Fields are set only in the constructor and exposed
 * through read-only properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.License;

/// <summary>
/// Pairs three credential strings with a payload of type T. The CompilationMapping attributes let
/// F# reflection and %A printing treat it as a record, with fields at indexes 0 to 3.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LicenseServiceRequest<T> : IEquatable<LicenseServiceRequest<T>>, IStructuralEquatable, IComparable<LicenseServiceRequest<T>>, IComparable, IStructuralComparable
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string authKey;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string login;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string password;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal T payload;

	/// <summary>
	/// Stores the arguments as given, with no null checks, so every member below has to tolerate
	/// null strings.
	/// </summary>
	public LicenseServiceRequest(string authKey, string login, string password, T value)
	{
		this.authKey = authKey;
		this.login = login;
		this.password = password;
		payload = value;
	}

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string AuthKey => authKey;

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string Login => login;

	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public string Password => password;

	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public T Value => payload;

	/// <summary>
	/// Formats with F# "%+A", which prints the record with its field names and all four values.
	/// </summary>
	public override string ToString() =>
		ExtraTopLevelOperators.PrintFormatToString(
			new PrintfFormat<FSharpFunc<LicenseServiceRequest<T>, string>, Unit, string, string, LicenseServiceRequest<T>>("%+A")).Invoke(this);

	/// <summary>
	/// Delegates to the structural overload, using F# generic comparison for the payload.
	/// </summary>
	public int CompareTo(LicenseServiceRequest<T>? obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

	/// <summary>
	/// A non-null argument of another type throws InvalidCastException from the cast, while null
	/// reaches the overload and yields 1.
	/// </summary>
	public int CompareTo(object? obj) => CompareTo((LicenseServiceRequest<T>?)obj);

	/// <summary>
	/// Compares lexicographically: fields are taken in declaration order and the first non-zero
	/// result wins, and a null other sorts before this instance. CompareOrdinal compares UTF-16
	/// code units and puts null before any non-null string, so null against "a" gives a negative
	/// result.
	/// </summary>
	public int CompareTo(object? obj, IComparer comp)
	{
		var other = (LicenseServiceRequest<T>?)obj;
		if (other == null)
			return 1;
		int result = string.CompareOrdinal(authKey, other.authKey);
		if (result != 0)
			return result;
		result = string.CompareOrdinal(login, other.login);
		if (result != 0)
			return result;
		result = string.CompareOrdinal(password, other.password);
		if (result != 0)
			return result;
		// The payload is reached only when all three strings tie, and it is ordered by the
		// supplied comparer.
		return comp.Compare(payload, other.payload);
	}

	/// <summary>
	/// Folds the field hashes through Combine starting from 0, payload first and authKey last,
	/// which is the reverse of declaration order. A null field contributes 0, and only the payload
	/// is hashed with comp, while the strings use their own GetHashCode.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		int hash = 0;
		hash = Combine(hash, payload is null ? 0 : comp.GetHashCode(payload));
		hash = Combine(hash, password?.GetHashCode() ?? 0);
		hash = Combine(hash, login?.GetHashCode() ?? 0);
		hash = Combine(hash, authKey?.GetHashCode() ?? 0);
		return hash;
	}

	public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	/// <summary>
	/// Uses ordinal string equality for the three strings and the supplied comparer for the
	/// payload, stopping at the first field that differs.
	/// </summary>
	public bool Equals(LicenseServiceRequest<T>? obj, IEqualityComparer comp)
	{
		if (obj == null)
			return false;
		return string.Equals(authKey, obj.authKey)
			&& string.Equals(login, obj.login)
			&& string.Equals(password, obj.password)
			&& comp.Equals(payload, obj.payload);
	}

	public bool Equals(object? obj, IEqualityComparer comp) =>
		obj is LicenseServiceRequest<T> other && Equals(other, comp);

	/// <summary>
	/// Runs the same checks, but the payload goes through EqualityComparer&lt;T&gt;.Default instead
	/// of a passed comparer.
	/// </summary>
	public bool Equals(LicenseServiceRequest<T>? obj)
	{
		if (obj == null)
			return false;
		return string.Equals(authKey, obj.authKey)
			&& string.Equals(login, obj.login)
			&& string.Equals(password, obj.password)
			&& EqualityComparer<T>.Default.Equals(payload, obj.payload);
	}

	public override bool Equals(object? obj) =>
		obj is LicenseServiceRequest<T> other && Equals(other);

	/// <summary>
	/// Mixes the previous hash shifted left by 6 and right by 2 (arithmetic), then adds the new
	/// value and a fixed constant, wrapping on overflow because of unchecked. For hash 0 and value
	/// 5, both shifts give 0, 5 + 0 = 5, and adding -1640531527 gives -1640531522.
	/// </summary>
	private static int Combine(int hash, int value) =>
		unchecked(-1640531527 + (value + ((hash << 6) + (hash >> 2))));
}

/// <summary>
/// Holds a success flag, two optional status texts and a payload, with the same member layout and
/// rules as the request envelope.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LicenseServiceResponse<T> : IEquatable<LicenseServiceResponse<T>>, IStructuralEquatable, IComparable<LicenseServiceResponse<T>>, IComparable, IStructuralComparable
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool isSuccess;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string? statusText;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string? statusDetailText;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal T payload;

	/// <summary>
	/// Either status text and the payload may be null, which is why Value is annotated as T?.
	/// </summary>
	public LicenseServiceResponse(bool isSuccess, string? statusText, string? statusDetailText, T value)
	{
		this.isSuccess = isSuccess;
		this.statusText = statusText;
		this.statusDetailText = statusDetailText;
		payload = value;
	}

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public bool IsSuccess => isSuccess;

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string? StatusText => statusText;
	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public string? StatusDetailText => statusDetailText;

	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public T? Value => payload;

	public override string ToString() =>
		ExtraTopLevelOperators.PrintFormatToString(
			new PrintfFormat<FSharpFunc<LicenseServiceResponse<T>, string>, Unit, string, string, LicenseServiceResponse<T>>("%+A")).Invoke(this);

	public int CompareTo(LicenseServiceResponse<T>? obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

	public int CompareTo(object? obj) => CompareTo((LicenseServiceResponse<T>?)obj);

	/// <summary>
	/// Orders by isSuccess, then statusText, then statusDetailText, then the payload, and a null
	/// other yields 1.
	/// </summary>
	public int CompareTo(object? obj, IComparer comp)
	{
		var other = (LicenseServiceResponse<T>?)obj;
		if (other == null)
			return 1;
		// Maps each boolean to 0 or 1 so that false sorts before true; this true against other
		// false gives 1 - 0 = 1.
		int result = (isSuccess ? 1 : 0) - (other.isSuccess ? 1 : 0);
		if (result != 0)
			return result;
		result = string.CompareOrdinal(statusText, other.statusText);
		if (result != 0)
			return result;
		result = string.CompareOrdinal(statusDetailText, other.statusDetailText);
		if (result != 0)
			return result;
		return comp.Compare(payload, other.payload);
	}

	/// <summary>
	/// isSuccess contributes 1 or 0 and is folded last, after the payload and both status texts.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		int hash = 0;
		hash = Combine(hash, payload is null ? 0 : comp.GetHashCode(payload));
		hash = Combine(hash, statusDetailText?.GetHashCode() ?? 0);
		hash = Combine(hash, statusText?.GetHashCode() ?? 0);
		hash = Combine(hash, isSuccess ? 1 : 0);
		return hash;
	}

	public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	/// <summary>
	/// Compares the flag by value and the strings ordinally, and only the payload uses the supplied
	/// comparer.
	/// </summary>
	public bool Equals(LicenseServiceResponse<T>? obj, IEqualityComparer comp)
	{
		if (obj == null)
			return false;
		return isSuccess == obj.isSuccess
			&& string.Equals(statusText, obj.statusText)
			&& string.Equals(statusDetailText, obj.statusDetailText)
			&& comp.Equals(payload, obj.payload);
	}

	public bool Equals(object? obj, IEqualityComparer comp) =>
		obj is LicenseServiceResponse<T> other && Equals(other, comp);

	public bool Equals(LicenseServiceResponse<T>? obj)
	{
		if (obj == null)
			return false;
		return isSuccess == obj.isSuccess
			&& string.Equals(statusText, obj.statusText)
			&& string.Equals(statusDetailText, obj.statusDetailText)
			&& EqualityComparer<T>.Default.Equals(payload, obj.payload);
	}

	public override bool Equals(object? obj) =>
		obj is LicenseServiceResponse<T> other && Equals(other);

	/// <summary>
	/// Applies the same mixing step as the request envelope to the four field hashes.
	/// </summary>
	private static int Combine(int hash, int value) =>
		unchecked(-1640531527 + (value + ((hash << 6) + (hash >> 2))));
}

/// <summary>
/// Holds four optional string fields that are compared, hashed and tested for equality purely as
/// strings, so no comparer is ever used on them.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CheckPrismLicenseRequest : IEquatable<CheckPrismLicenseRequest>, IStructuralEquatable, IComparable<CheckPrismLicenseRequest>, IComparable, IStructuralComparable
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string? licenseHash;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string? prismVersion;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string? userNameHash;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string? domainNameHash;

	public CheckPrismLicenseRequest(string? licenseHash, string? prismVersion, string? userNameHash, string? domainNameHash)
	{
		this.licenseHash = licenseHash;
		this.prismVersion = prismVersion;
		this.userNameHash = userNameHash;
		this.domainNameHash = domainNameHash;
	}

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string? LicenseHash => licenseHash;
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string? PrismVersion => prismVersion;
	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public string? UserNameHash => userNameHash;
	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public string? DomainNameHash => domainNameHash;
	public override string ToString() =>
		ExtraTopLevelOperators.PrintFormatToString(
			new PrintfFormat<FSharpFunc<CheckPrismLicenseRequest, string>, Unit, string, string, CheckPrismLicenseRequest>("%+A")).Invoke(this);

	/// <summary>
	/// Uses the same ordinal lexicographic order as the envelopes over licenseHash, prismVersion,
	/// userNameHash and domainNameHash, and a null argument returns 1.
	/// </summary>
	public int CompareTo(CheckPrismLicenseRequest? obj)
	{
		if (obj == null)
			return 1;
		int result = string.CompareOrdinal(licenseHash, obj.licenseHash);
		if (result != 0)
			return result;
		result = string.CompareOrdinal(prismVersion, obj.prismVersion);
		if (result != 0)
			return result;
		result = string.CompareOrdinal(userNameHash, obj.userNameHash);
		if (result != 0)
			return result;
		// The last field decides only when the first three are equal, and two nulls compare as 0.
		return string.CompareOrdinal(domainNameHash, obj.domainNameHash);
	}

	public int CompareTo(object? obj) => CompareTo((CheckPrismLicenseRequest?)obj);

	/// <summary>
	/// Ignores the comparer because every field is a string ordered ordinally.
	/// </summary>
	public int CompareTo(object? obj, IComparer comp) => CompareTo((CheckPrismLicenseRequest?)obj);

	/// <summary>
	/// Leaves comp unused and folds domainNameHash first and licenseHash last, with 0 for any null
	/// field.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		int hash = 0;
		hash = Combine(hash, domainNameHash?.GetHashCode() ?? 0);
		hash = Combine(hash, userNameHash?.GetHashCode() ?? 0);
		hash = Combine(hash, prismVersion?.GetHashCode() ?? 0);
		hash = Combine(hash, licenseHash?.GetHashCode() ?? 0);
		return hash;
	}

	public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	/// <summary>
	/// Ignores comp and falls back to plain ordinal string equality over all four fields.
	/// </summary>
	public bool Equals(CheckPrismLicenseRequest? obj, IEqualityComparer comp) => Equals(obj);

	public bool Equals(object? obj, IEqualityComparer comp) =>
		obj is CheckPrismLicenseRequest other && Equals(other, comp);

	public bool Equals(CheckPrismLicenseRequest? obj)
	{
		if (obj == null)
			return false;
		return string.Equals(licenseHash, obj.licenseHash)
			&& string.Equals(prismVersion, obj.prismVersion)
			&& string.Equals(userNameHash, obj.userNameHash)
			&& string.Equals(domainNameHash, obj.domainNameHash);
	}

	public override bool Equals(object? obj) =>
		obj is CheckPrismLicenseRequest other && Equals(other);

	/// <summary>
	/// Applies the same mixing step as the two envelopes, four times over the string hashes.
	/// </summary>
	private static int Combine(int hash, int value) =>
		unchecked(-1640531527 + (value + ((hash << 6) + (hash >> 2))));
}

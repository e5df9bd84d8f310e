/*
 * An immutable pair of a license status code and a user message, with value equality, ordering and
 * hashing over both fields. The constructor fills two internal fields, and each property,
 * comparison, equality check and hash reads them. Ordering puts the status code first and the
 * message second, compared ordinally. Equality and hashing use the same two fields, so equal
 * instances hash alike. Text output uses F#'s structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.License;

/// <summary>Result of a Prism license check.</summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CheckPrismLicenseResponse : IEquatable<CheckPrismLicenseResponse>, IStructuralEquatable, IComparable<CheckPrismLicenseResponse>, IComparable, IStructuralComparable
{
	/// <summary>
	/// Written only by the constructor here; read by LicenseStatus and by every comparison,
	/// equality and hash method.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal int LicenseStatusCode;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string UserMessageText;

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public int LicenseStatus
	{
		[DebuggerNonUserCode]
		get
		{
			return LicenseStatusCode;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string UserMessage
	{
		[DebuggerNonUserCode]
		get
		{
			return UserMessageText;
		}
	}

	/// <summary>
	/// Stores both values as given, with no checks; a null message is allowed and handled by
	/// comparison, equality and hashing.
	/// </summary>
	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CheckPrismLicenseResponse))]
	public CheckPrismLicenseResponse
		(
			int licenseStatus,
			string userMessage
		)
	{
		LicenseStatusCode = licenseStatus;
		UserMessageText = userMessage;
	}

	public override string ToString()
	{
		// The "%+A" format prints the record with its field names, for example showing
		// LicenseStatus and UserMessage together.
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CheckPrismLicenseResponse, string>, Unit, string, string, CheckPrismLicenseResponse>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Null sorts before any instance, and two nulls are equal.
	/// </summary>
	public int CompareTo(CheckPrismLicenseResponse obj)
	{
		if (this == (object)null)
		{
			if ((object)obj != null)
			{
				return -1;
			}

			return 0;
		}

		if ((object)obj == null)
		{
			return 1;
		}

		int num = 0;
		int num2 = LicenseStatusCode;
		int num3 = obj.LicenseStatusCode;
		// Gives -1, 0 or 1 without subtracting, so large codes cannot overflow; for example 2
		// against 5 gives 0 - 1 = -1.
		num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
		if (num < 0)
		{
			return num;
		}

		if (num > 0)
		{
			return num;
		}

		// Runs only on equal codes; the result can be any negative or positive number, not just -1
		// or 1.
		return string.CompareOrdinal(UserMessageText, obj.UserMessageText);
	}

	public int CompareTo(object obj)
	{
		// An argument of another type throws InvalidCastException; null reaches the typed overload
		// and gives 1.
		return CompareTo((CheckPrismLicenseResponse)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		// The cast runs before the null checks, so a wrong type throws even then; comp is not
		// used.
		CheckPrismLicenseResponse checkPrismLicenseResponse = (CheckPrismLicenseResponse)obj;
		if (this == (object)null)
		{
			if ((object)obj != null)
			{
				return -1;
			}

			return 0;
		}

		if ((object)obj == null)
		{
			return 1;
		}

		int num = 0;
		int num2 = LicenseStatusCode;
		int num3 = checkPrismLicenseResponse.LicenseStatusCode;
		num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
		if (num < 0)
		{
			return num;
		}

		if (num > 0)
		{
			return num;
		}

		return string.CompareOrdinal(UserMessageText, checkPrismLicenseResponse.UserMessageText);
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		if (this == (object)null)
		{
			return 0;
		}

		int num = 0;
		int num2 = -1640531527;
		string obj = UserMessageText;
		int obj2;
		if (obj != null)
		{
			obj2 = obj.GetHashCode();
		}
		else
		{
			obj2 = 0;
		}

		// num starts at 0, so this step is the constant plus the message hash, or plus 0 for a
		// null message.
		num = num2 + (obj2 + ((num << 6) + (num >> 2)));
		// Mixes in the status code by shifting num left 6 and right 2, so both fields change the
		// result.
		return -1640531527 + (LicenseStatusCode + ((num << 6) + (num >> 2)));
	}

	public sealed override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		CheckPrismLicenseResponse checkPrismLicenseResponse = this;
		CheckPrismLicenseResponse checkPrismLicenseResponse2 = obj as CheckPrismLicenseResponse;
		if ((object)checkPrismLicenseResponse2 != null)
		{
			return checkPrismLicenseResponse.Equals(checkPrismLicenseResponse2, comp);
		}

		return false;
	}

	public bool Equals(CheckPrismLicenseResponse obj, IEqualityComparer comp)
	{
		if (this == (object)null)
		{
			return (object)obj == null;
		}

		// Codes are compared first; the messages are checked only when the codes match.
		if ((object)obj != null && LicenseStatusCode == obj.LicenseStatusCode)
		{
			return string.Equals(UserMessageText, obj.UserMessageText);
		}

		return false;
	}

	public bool Equals(CheckPrismLicenseResponse obj)
	{
		if (this == (object)null)
		{
			return (object)obj == null;
		}

		if ((object)obj != null && LicenseStatusCode == obj.LicenseStatusCode)
		{
			return string.Equals(UserMessageText, obj.UserMessageText);
		}

		return false;
	}

	public sealed override bool Equals(object obj)
	{
		// A null or any other type gives false.
		CheckPrismLicenseResponse checkPrismLicenseResponse = obj as CheckPrismLicenseResponse;
		if ((object)checkPrismLicenseResponse != null)
		{
			return Equals(checkPrismLicenseResponse);
		}

		return false;
	}
}

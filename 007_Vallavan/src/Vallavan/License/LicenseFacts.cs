/*
 * Holds the eleven values that describe one checked license: validation status, edition,
 * evaluation flag, remaining days, expiry flag and date, code, holder names, e-mail and user type.
 * It is an immutable F# record type: the constructor stores the values once and read-only
 * properties expose them. Equality, hashing and ordering all walk every field. Comparison goes in
 * declaration order, while hashing folds the fields in reverse order. ToString prints the record
 * through F# structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.License;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LicenseFacts : IEquatable<LicenseFacts>, IStructuralEquatable, IComparable<LicenseFacts>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing fields are hidden from the debugger so only the matching properties show. Each
    /// property's mapping index (0 to 10) matches the constructor parameter order and the order the
    /// comparison uses.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LicenseValidationStatus _status;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ProductEdition _productEdition;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _isEvaluationLicense;

    /// <summary>
    /// The constructor does no range check, so negative or zero day counts are stored exactly as
    /// given.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int _remainingUsageDays;

    /// <summary>
    /// The flag and the date below are independent values. The date still takes part in equality,
    /// hashing and ordering when the flag is false, so two instances that differ only in that date
    /// are unequal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _hasDateExpires;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTime _dateExpires;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string? _licenseCode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string? _licensedToUser;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string? _licensedToCompany;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string? _userEmailAddress;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LicenseUserType _userType;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public LicenseValidationStatus Status
    {
        [DebuggerNonUserCode]
        get
        {
            return _status;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ProductEdition ProductEdition
    {
        [DebuggerNonUserCode]
        get
        {
            return _productEdition;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool IsEvaluationLicense
    {
        [DebuggerNonUserCode]
        get
        {
            return _isEvaluationLicense;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int RemainingUsageDays
    {
        [DebuggerNonUserCode]
        get
        {
            return _remainingUsageDays;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public bool HasDateExpires
    {
        [DebuggerNonUserCode]
        get
        {
            return _hasDateExpires;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public DateTime DateExpires
    {
        [DebuggerNonUserCode]
        get
        {
            return _dateExpires;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public string? LicenseCode
    {
        [DebuggerNonUserCode]
        get
        {
            return _licenseCode;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public string? LicensedToUser
    {
        [DebuggerNonUserCode]
        get
        {
            return _licensedToUser;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public string? LicensedToCompany
    {
        [DebuggerNonUserCode]
        get
        {
            return _licensedToCompany;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public string? UserEmailAddress
    {
        [DebuggerNonUserCode]
        get
        {
            return _userEmailAddress;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public LicenseUserType UserType
    {
        [DebuggerNonUserCode]
        get
        {
            return _userType;
        }
    }

    /// <summary>
    /// DynamicDependency keeps every field and property of this type from being trimmed away, so
    /// reflection-based use such as the formatting in ToString can still reach them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LicenseFacts))]
    public LicenseFacts(LicenseValidationStatus status, ProductEdition productEdition, bool isEvaluationLicense, int remainingUsageDays, bool hasDateExpires, DateTime dateExpires, string? licenseCode, string? licensedToUser, string? licensedToCompany, string? userEmailAddress, LicenseUserType userType)
    {
        // Every argument is stored as passed, with no validation. Any of the four strings may be
        // null.
        _status = status;
        _productEdition = productEdition;
        _isEvaluationLicense = isEvaluationLicense;
        _remainingUsageDays = remainingUsageDays;
        _hasDateExpires = hasDateExpires;
        _dateExpires = dateExpires;
        _licenseCode = licenseCode;
        _licensedToUser = licensedToUser;
        _licensedToCompany = licensedToCompany;
        _userEmailAddress = userEmailAddress;
        _userType = userType;
    }

    public override string ToString()
    {
        // Each call builds a new F# format object for "%+A" and applies it to this record,
        // printing its fields by name.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LicenseFacts, string>, Unit, string, string, LicenseFacts>("%+A")).Invoke(this);
    }

    public int CompareTo(LicenseFacts? obj)
    {
        // Routes through the object overload with the F# generic comparer, so all three CompareTo
        // entry points share one implementation.
        return CompareTo((object?)obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object? obj)
    {
        // A non-null argument of another type makes the cast throw InvalidCastException. A null
        // argument ends up returning 1, so any instance sorts after null.
        return CompareTo((LicenseFacts?)obj);
    }

    /// <summary>
    /// Ordering is lexicographic: the first field that differs decides the result. For example,
    /// with equal status and edition, an evaluation license gives 1 - 0 = 1 and sorts after a
    /// non-evaluation one.
    /// </summary>
    public int CompareTo(object? obj, IComparer comp)
    {
        LicenseFacts? other = (LicenseFacts?)obj;
        if (other is null)
        {
            return 1;
        }

        int result = _status.CompareTo((object)other._status, comp);
        if (result != 0)
        {
            return result;
        }

        result = _productEdition.CompareTo((object)other._productEdition, comp);
        if (result != 0)
        {
            return result;
        }

        result = (_isEvaluationLicense ? 1 : 0) - (other._isEvaluationLicense ? 1 : 0);
        if (result != 0)
        {
            return result;
        }

        // Yields -1, 0 or 1 without subtracting the two values. Subtraction could overflow:
        // int.MinValue - 1 would wrap to a positive number, while this code returns -1.
        result = (_remainingUsageDays > other._remainingUsageDays ? 1 : 0) - (_remainingUsageDays < other._remainingUsageDays ? 1 : 0);
        if (result != 0)
        {
            return result;
        }

        result = (_hasDateExpires ? 1 : 0) - (other._hasDateExpires ? 1 : 0);
        if (result != 0)
        {
            return result;
        }

        // DateTime.Compare looks only at ticks, so dates with different Kind but equal ticks count
        // as equal here.
        result = DateTime.Compare(_dateExpires, other._dateExpires);
        if (result != 0)
        {
            return result;
        }

        // Ordinal comparison is culture-independent, and a null string sorts before any non-null
        // string.
        result = string.CompareOrdinal(_licenseCode, other._licenseCode);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(_licensedToUser, other._licensedToUser);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(_licensedToCompany, other._licensedToCompany);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(_userEmailAddress, other._userEmailAddress);
        if (result != 0)
        {
            return result;
        }

        return _userType.CompareTo((object)other._userType, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Mixes the running hash with the next field's hash. The arithmetic is unchecked so it
        // wraps instead of throwing. Example: Combine(0, 5) = -1640531527 + 5 + (0 + 0) =
        // -1640531522.
        static int Combine(int hash, int value)
        {
            return unchecked(-1640531527 + (value + ((hash << 6) + (hash >> 2))));
        }

        // The fold starts at zero with the last field and ends with the status. Strings use their
        // own GetHashCode, not comp, and null maps to 0, which matches the string.Equals checks in
        // Equals.
        int hash = 0;
        hash = Combine(hash, _userType.GetHashCode(comp));
        hash = Combine(hash, _userEmailAddress is null ? 0 : _userEmailAddress.GetHashCode());
        hash = Combine(hash, _licensedToCompany is null ? 0 : _licensedToCompany.GetHashCode());
        hash = Combine(hash, _licensedToUser is null ? 0 : _licensedToUser.GetHashCode());
        hash = Combine(hash, _licenseCode is null ? 0 : _licenseCode.GetHashCode());
        // The date is hashed through the F# generic hash with the supplied comparer, so it stays
        // consistent with the F# equality used for the other fields.
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _dateExpires));
        hash = Combine(hash, _hasDateExpires ? 1 : 0);
        hash = Combine(hash, _remainingUsageDays);
        hash = Combine(hash, _isEvaluationLicense ? 1 : 0);
        hash = Combine(hash, _productEdition.GetHashCode(comp));
        hash = Combine(hash, _status.GetHashCode(comp));
        return hash;
    }

    public sealed override int GetHashCode()
    {
        // Uses the F# generic equality comparer so the plain hash agrees with the plain Equals
        // below.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Short-circuits at the first differing field. Strings are compared ordinally with
    /// string.Equals, whatever comparer is passed in. A null argument is never equal.
    /// </summary>
    public bool Equals(LicenseFacts? obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }

        return _status.Equals(obj._status, comp)
            && _productEdition.Equals(obj._productEdition, comp)
            && _isEvaluationLicense == obj._isEvaluationLicense
            && _remainingUsageDays == obj._remainingUsageDays
            && _hasDateExpires == obj._hasDateExpires
            && DateTime.Equals(_dateExpires, obj._dateExpires)
            && string.Equals(_licenseCode, obj._licenseCode)
            && string.Equals(_licensedToUser, obj._licensedToUser)
            && string.Equals(_licensedToCompany, obj._licensedToCompany)
            && string.Equals(_userEmailAddress, obj._userEmailAddress)
            && _userType.Equals(obj._userType, comp);
    }

    /// <summary>
    /// Null or any other type gives false rather than an exception.
    /// </summary>
    public bool Equals(object? obj, IEqualityComparer comp)
    {
        if (obj is LicenseFacts other)
        {
            return Equals(other, comp);
        }

        return false;
    }

    /// <summary>
    /// Same field-by-field chain as the comparer-aware overload, but calling the enums' own Equals
    /// directly.
    /// </summary>
    public bool Equals(LicenseFacts? obj)
    {
        if (obj is null)
        {
            return false;
        }

        return _status.Equals(obj._status)
            && _productEdition.Equals(obj._productEdition)
            && _isEvaluationLicense == obj._isEvaluationLicense
            && _remainingUsageDays == obj._remainingUsageDays
            && _hasDateExpires == obj._hasDateExpires
            && DateTime.Equals(_dateExpires, obj._dateExpires)
            && string.Equals(_licenseCode, obj._licenseCode)
            && string.Equals(_licensedToUser, obj._licensedToUser)
            && string.Equals(_licensedToCompany, obj._licensedToCompany)
            && string.Equals(_userEmailAddress, obj._userEmailAddress)
            && _userType.Equals(obj._userType);
    }

    /// <summary>
    /// Both this and GetHashCode cover all eleven fields, so equal instances always produce equal
    /// hash codes.
    /// </summary>
    public sealed override bool Equals(object? obj)
    {
        if (obj is LicenseFacts other)
        {
            return Equals(other);
        }

        return false;
    }
}

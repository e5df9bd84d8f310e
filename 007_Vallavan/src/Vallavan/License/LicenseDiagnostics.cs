/*
 * Represents the result of a license check as one of six cases, each a nested subclass that passes
 * a fixed tag from 0 to 5 to the base constructor. Callers build values through the New factory
 * methods and test which case they have through the Is properties or Tag. Ordering, equality and
 * hashing all switch on that tag. Values of different cases compare by tag alone, while values of
 * the same case compare field by field, using ordinal string rules or delegating to
 * LicenseValidationStatus. ToString hands the value to F# structured formatting.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.License;

[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class LicenseDiagnostics : IEquatable<LicenseDiagnostics>, IStructuralEquatable, IComparable<LicenseDiagnostics>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case number set once by each subclass constructor; it drives every switch below and is the
    /// first key in ordering.
    /// </summary>
    internal readonly int _tag;

    internal LicenseDiagnostics(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// Every case constructor is internal, so these factories are the public way to build a value;
    /// arguments are stored as given, nulls included.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static LicenseDiagnostics NewValidationFailed(string _licenseHash, string _reason, string _profile) =>
        new ValidationFailed(_licenseHash, _reason, _profile);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static LicenseDiagnostics NewSignatureInvalid(string _message) =>
        new SignatureInvalid(_message);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static LicenseDiagnostics NewUnknownLicenseType(LicenseValidationStatus _status) =>
        new UnknownLicenseType(_status);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static LicenseDiagnostics NewInvalidLicense(LicenseValidationStatus _status) =>
        new InvalidLicense(_status);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static LicenseDiagnostics NewMachineCodeMismatch(LicenseValidationStatus _status) =>
        new MachineCodeMismatch(_status);

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static LicenseDiagnostics NewValidationSucceeded(string _licenseHash, string _expirationMessage, string _profile) =>
        new ValidationSucceeded(_licenseHash, _expirationMessage, _profile);

    /// <summary>
    /// Each Is property is a plain tag test, so for a value built by a factory exactly one of them
    /// is true.
    /// </summary>
    public bool IsValidationFailed => Tag == 0;
    public bool IsSignatureInvalid => Tag == 1;
    public bool IsUnknownLicenseType => Tag == 2;
    public bool IsInvalidLicense => Tag == 3;
    public bool IsMachineCodeMismatch => Tag == 4;
    public bool IsValidationSucceeded => Tag == 5;

    public int Tag => _tag;

    /// <summary>
    /// The %+A format prints the case name with its field values, and the string is rebuilt on
    /// every call.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LicenseDiagnostics, string>>(
            new PrintfFormat<FSharpFunc<LicenseDiagnostics, string>, Unit, string, string, LicenseDiagnostics>("%+A")).Invoke(this);

    public int CompareTo(LicenseDiagnostics obj) =>
        CompareCases(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument casts to null and yields 1 through CompareCases; an object of another type
    /// makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) =>
        CompareTo((LicenseDiagnostics)obj);

    public int CompareTo(object obj, IComparer comp) =>
        CompareCases((LicenseDiagnostics)obj, comp);

    /// <summary>
    /// Orders by tag first, so every ValidationFailed sorts before every ValidationSucceeded; for
    /// example, SignatureInvalid (1) against MachineCodeMismatch (4) returns 1 - 4 = -3. Within one
    /// case, string fields are compared ordinally in declaration order and the first nonzero result
    /// wins, while status fields defer to LicenseValidationStatus with the supplied comparer.
    /// </summary>
    private int CompareCases(LicenseDiagnostics obj, IComparer comp)
    {
        if (obj is null)
        {
            // Any non-null value sorts after null.
            return 1;
        }
        if (_tag != obj._tag)
        {
            return _tag - obj._tag;
        }
        switch (Tag)
        {
            case 1:
                return string.CompareOrdinal(((SignatureInvalid)this)._message, ((SignatureInvalid)obj)._message);
            case 2:
                return ((UnknownLicenseType)this)._status.CompareTo(((UnknownLicenseType)obj)._status, comp);
            case 3:
                return ((InvalidLicense)this)._status.CompareTo(((InvalidLicense)obj)._status, comp);
            case 4:
                return ((MachineCodeMismatch)this)._status.CompareTo(((MachineCodeMismatch)obj)._status, comp);
            case 5:
            {
                var first = (ValidationSucceeded)this;
                var second = (ValidationSucceeded)obj;
                int result = string.CompareOrdinal(first._licenseHash, second._licenseHash);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(first._expirationMessage, second._expirationMessage);
                if (result != 0)
                {
                    return result;
                }
                return string.CompareOrdinal(first._profile, second._profile);
            }
            // Tag 0, ValidationFailed, is the only case that reaches this branch.
            default:
            {
                var first = (ValidationFailed)this;
                var second = (ValidationFailed)obj;
                int result = string.CompareOrdinal(first._licenseHash, second._licenseHash);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(first._reason, second._reason);
                if (result != 0)
                {
                    return result;
                }
                return string.CompareOrdinal(first._profile, second._profile);
            }
        }
    }

    /// <summary>
    /// Mixes a field hash into the running hash using shifts and an added constant; for example,
    /// Combine(1, 10) = -1640531527 + (10 + (64 + 0)) = -1640531453. Large inputs overflow int, and
    /// in an unchecked context the sum wraps.
    /// </summary>
    private static int Combine(int hash, int value) =>
        -1640531527 + (value + ((hash << 6) + (hash >> 2)));

    /// <summary>
    /// Null fields hash to 0, so a case that holds null strings still hashes without throwing.
    /// </summary>
    private static int StringHash(string value) =>
        value == null ? 0 : value.GetHashCode();

    /// <summary>
    /// Seeds the hash with the tag and then folds the fields from last declared to first. Only
    /// status fields receive comp; strings always use their own GetHashCode. Because EqualsCases
    /// requires the same tag and ordinal-equal strings, string-only cases that compare equal also
    /// hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash;
        switch (Tag)
        {
            case 1:
                hash = 1;
                hash = Combine(hash, StringHash(((SignatureInvalid)this)._message));
                return hash;
            case 2:
                hash = 2;
                return Combine(hash, ((UnknownLicenseType)this)._status.GetHashCode(comp));
            case 3:
                hash = 3;
                return Combine(hash, ((InvalidLicense)this)._status.GetHashCode(comp));
            case 4:
                hash = 4;
                return Combine(hash, ((MachineCodeMismatch)this)._status.GetHashCode(comp));
            case 5:
            {
                var succeeded = (ValidationSucceeded)this;
                hash = 5;
                hash = Combine(hash, StringHash(succeeded._profile));
                hash = Combine(hash, StringHash(succeeded._expirationMessage));
                hash = Combine(hash, StringHash(succeeded._licenseHash));
                return hash;
            }
            default:
            {
                var failed = (ValidationFailed)this;
                hash = 0;
                hash = Combine(hash, StringHash(failed._profile));
                hash = Combine(hash, StringHash(failed._reason));
                hash = Combine(hash, StringHash(failed._licenseHash));
                return hash;
            }
        }
    }

    /// <summary>
    /// Passes the F# generic equality comparer, which only the status hash actually uses.
    /// </summary>
    public sealed override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(LicenseDiagnostics obj, IEqualityComparer comp) =>
        EqualsCases(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Objects that are not LicenseDiagnostics, null included, are reported unequal instead of
        // throwing.
        if (obj is LicenseDiagnostics other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    /// <summary>
    /// Passes a null comparer, which makes StatusEquals fall back to the status's own comparer-free
    /// Equals.
    /// </summary>
    public bool Equals(LicenseDiagnostics obj) =>
        EqualsCases(obj, null);

    public sealed override bool Equals(object obj)
    {
        if (obj is LicenseDiagnostics other)
        {
            return Equals(other);
        }
        return false;
    }

    /// <summary>
    /// Lets both Equals entry points share EqualsCases by choosing between the status's plain
    /// Equals and its comparer overload.
    /// </summary>
    private static bool StatusEquals(LicenseValidationStatus first, LicenseValidationStatus second, IEqualityComparer comp) =>
        comp == null ? first.Equals(second) : first.Equals(second, comp);

    /// <summary>
    /// Different tags are never equal, so the casts below only ever see matching subclasses.
    /// Strings use ordinal string.Equals, under which two nulls are equal and null against text is
    /// not.
    /// </summary>
    private bool EqualsCases(LicenseDiagnostics obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag)
        {
            return false;
        }
        switch (Tag)
        {
            case 1:
                return string.Equals(((SignatureInvalid)this)._message, ((SignatureInvalid)obj)._message);
            case 2:
                return StatusEquals(((UnknownLicenseType)this)._status, ((UnknownLicenseType)obj)._status, comp);
            case 3:
                return StatusEquals(((InvalidLicense)this)._status, ((InvalidLicense)obj)._status, comp);
            case 4:
                return StatusEquals(((MachineCodeMismatch)this)._status, ((MachineCodeMismatch)obj)._status, comp);
            case 5:
            {
                var first = (ValidationSucceeded)this;
                var second = (ValidationSucceeded)obj;
                return string.Equals(first._licenseHash, second._licenseHash)
                    && string.Equals(first._expirationMessage, second._expirationMessage)
                    && string.Equals(first._profile, second._profile);
            }
            default:
            {
                var first = (ValidationFailed)this;
                var second = (ValidationFailed)obj;
                return string.Equals(first._licenseHash, second._licenseHash)
                    && string.Equals(first._reason, second._reason)
                    && string.Equals(first._profile, second._profile);
            }
        }
    }

    /// <summary>
    /// Case 0 carries the license hash, a failure reason and a profile, all fixed at construction.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class ValidationFailed : LicenseDiagnostics
    {
        internal readonly string _licenseHash;
        internal readonly string _reason;
        internal readonly string _profile;

        /// <summary>
        /// Fixes tag 0; because this constructor is internal, code outside the assembly goes
        /// through NewValidationFailed.
        /// </summary>
        internal ValidationFailed(string _licenseHash, string _reason, string _profile) : base(0)
        {
            this._licenseHash = _licenseHash;
            this._reason = _reason;
            this._profile = _profile;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public string licenseHash => _licenseHash;

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        public string reason => _reason;

        [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
        public string profile => _profile;
    }

    /// <summary>
    /// Case 1 holds only a message, which is compared, hashed and equated as an ordinal string.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class SignatureInvalid : LicenseDiagnostics
    {
        internal readonly string _message;

        internal SignatureInvalid(string _message) : base(1)
        {
            this._message = _message;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public string message => _message;
    }

    /// <summary>
    /// Cases 2 to 4 each wrap one LicenseValidationStatus and differ only by tag, so the same
    /// status held in two of them is unequal and orders by tag.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class UnknownLicenseType : LicenseDiagnostics
    {
        internal readonly LicenseValidationStatus _status;

        internal UnknownLicenseType(LicenseValidationStatus _status) : base(2)
        {
            this._status = _status;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public LicenseValidationStatus status => _status;
    }

    [Serializable]
    [SpecialName]
    public class InvalidLicense : LicenseDiagnostics
    {
        internal readonly LicenseValidationStatus _status;

        internal InvalidLicense(LicenseValidationStatus _status) : base(3)
        {
            this._status = _status;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public LicenseValidationStatus status => _status;
    }

    [Serializable]
    [SpecialName]
    public class MachineCodeMismatch : LicenseDiagnostics
    {
        internal readonly LicenseValidationStatus _status;

        internal MachineCodeMismatch(LicenseValidationStatus _status) : base(4)
        {
            this._status = _status;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public LicenseValidationStatus status => _status;
    }

    /// <summary>
    /// Case 5 has the same shape as ValidationFailed except that its middle field is an expiration
    /// message; its hash starts from seed 5 instead of 0.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class ValidationSucceeded : LicenseDiagnostics
    {
        internal readonly string _licenseHash;
        internal readonly string _expirationMessage;
        internal readonly string _profile;

        internal ValidationSucceeded(string _licenseHash, string _expirationMessage, string _profile) : base(5)
        {
            this._licenseHash = _licenseHash;
            this._expirationMessage = _expirationMessage;
            this._profile = _profile;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public string licenseHash => _licenseHash;

        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        public string expirationMessage => _expirationMessage;

        [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
        public string profile => _profile;
    }
}

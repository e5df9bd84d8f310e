/*
 * Models license-check outcomes as a tagged union: ten shared cases with integer tags 0 to 9, plus
 * an Other subclass that carries an integer payload under tag 10. Equality, ordering and hashing
 * all compare tags first, and look at the Other payload only when both tags are 10. ToString finds
 * fixed-case names by tag in a table whose order must match the tags given to the shared
 * instances.
 */
using System;
using System.Collections;

namespace Vallavan.License;

[Serializable]
public class LicenseValidationStatus
  : IEquatable<LicenseValidationStatus>,
    IStructuralEquatable,
    IComparable<LicenseValidationStatus>,
    IComparable,
    IStructuralComparable
{
  /// <summary>
  /// One past the last index of Names, so ToString uses the table only for the fixed tags 0 to 9.
  /// </summary>
  private const int OtherTag = 10;

  /// <summary>
  /// Entry i is the name printed for the instance built with new(i), so reordering either list
  /// changes the printed names.
  /// </summary>
  private static readonly string[] Names =
  {
    "Valid",
    "Expired",
    "SignatureInvalid",
    "UsageDaysExceeded",
    "UniqueUsageDaysExceeded",
    "ExecutionsExceeded",
    "CumulativeRunTimeExceeded",
    "RunTimeExceeded",
    "EvaluationExpired",
    "MachineCodeInvalid",
  };

  internal readonly int tag;

  /// <summary>
  /// The static properties return these same objects each time, but equality goes by tag, not by
  /// reference.
  /// </summary>
  private static readonly LicenseValidationStatus uniqueValid = new(0);
  private static readonly LicenseValidationStatus uniqueExpired = new(1);
  private static readonly LicenseValidationStatus uniqueSignatureInvalid = new(2);
  private static readonly LicenseValidationStatus uniqueUsageDaysExceeded = new(3);
  private static readonly LicenseValidationStatus uniqueUniqueUsageDaysExceeded = new(4);
  private static readonly LicenseValidationStatus uniqueExecutionsExceeded = new(5);
  private static readonly LicenseValidationStatus uniqueCumulativeRunTimeExceeded = new(6);
  private static readonly LicenseValidationStatus uniqueRunTimeExceeded = new(7);
  private static readonly LicenseValidationStatus uniqueEvaluationExpired = new(8);
  private static readonly LicenseValidationStatus uniqueMachineCodeInvalid = new(9);

  internal LicenseValidationStatus(int tag)
  {
    this.tag = tag;
  }

  public static LicenseValidationStatus Valid => uniqueValid;
  public bool IsValid => Tag == 0;

  public static LicenseValidationStatus Expired => uniqueExpired;
  public bool IsExpired => Tag == 1;

  public static LicenseValidationStatus SignatureInvalid => uniqueSignatureInvalid;
  public bool IsSignatureInvalid => Tag == 2;

  public static LicenseValidationStatus UsageDaysExceeded => uniqueUsageDaysExceeded;
  public bool IsUsageDaysExceeded => Tag == 3;

  public static LicenseValidationStatus UniqueUsageDaysExceeded => uniqueUniqueUsageDaysExceeded;
  public bool IsUniqueUsageDaysExceeded => Tag == 4;

  public static LicenseValidationStatus ExecutionsExceeded => uniqueExecutionsExceeded;
  public bool IsExecutionsExceeded => Tag == 5;

  public static LicenseValidationStatus CumulativeRunTimeExceeded => uniqueCumulativeRunTimeExceeded;
  public bool IsCumulativeRunTimeExceeded => Tag == 6;

  public static LicenseValidationStatus RunTimeExceeded => uniqueRunTimeExceeded;
  public bool IsRunTimeExceeded => Tag == 7;

  public static LicenseValidationStatus EvaluationExpired => uniqueEvaluationExpired;
  public bool IsEvaluationExpired => Tag == 8;

  public static LicenseValidationStatus MachineCodeInvalid => uniqueMachineCodeInvalid;
  public bool IsMachineCodeInvalid => Tag == 9;

  public static LicenseValidationStatus NewOther(int item) => new Other(item);
  public bool IsOther => Tag == OtherTag;

  public int Tag => tag;

  public override string ToString()
  {
    if (this is Other other)
      return $"Other {other.Item}";
    return Names[tag];
  }

  public int CompareTo(LicenseValidationStatus obj)
  {
    if (obj is null)
      return 1;
    // Orders by tag difference. For example, Expired (1) against MachineCodeInvalid (9) gives -8.
    if (tag != obj.tag)
      return tag - obj.tag;
    if (Tag == OtherTag)
    {
      int mine = ((Other)this).item;
      int theirs = ((Other)obj).item;
      // Gives -1, 0 or 1 without subtracting the payloads, which could overflow when they are
      // large and of opposite sign.
      return (mine > theirs ? 1 : 0) - (mine < theirs ? 1 : 0);
    }
    return 0;
  }

  /// <summary>
  /// A null argument becomes a null status and compares as 1. An object of another type makes the
  /// cast throw InvalidCastException.
  /// </summary>
  public int CompareTo(object obj) => CompareTo((LicenseValidationStatus)obj);

  /// <summary>
  /// The comparer argument is ignored, so the ordering matches the one-argument overload.
  /// </summary>
  public int CompareTo(object obj, IComparer comp) => CompareTo((LicenseValidationStatus)obj);

  public int GetHashCode(IEqualityComparer comp)
  {
    if (this is Other other)
    {
      int hash = OtherTag;
      // With hash = 10, (10 << 6) + (10 >> 2) = 642, so Item 5 hashes to -1640531527 + 647 =
      // -1640530880. unchecked lets large payloads wrap instead of throwing.
      return unchecked(-1640531527 + (other.item + ((hash << 6) + (hash >> 2))));
    }
    // Fixed cases hash to their tag, which agrees with Equals treating equal tags as equal.
    return tag;
  }

  /// <summary>
  /// Sealed, so Other shares this hashing, which keeps equal payloads hashing alike.
  /// </summary>
  public sealed override int GetHashCode() => GetHashCode(EqualityComparer.Default);

  /// <summary>
  /// The comparer is ignored, so structural and ordinary equality agree.
  /// </summary>
  public bool Equals(LicenseValidationStatus obj, IEqualityComparer comp) => Equals(obj);

  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (obj is LicenseValidationStatus other)
      return Equals(other, comp);
    return false;
  }

  public bool Equals(LicenseValidationStatus obj)
  {
    if (obj is null)
      return false;
    if (tag != obj.tag)
      return false;
    // The tags match here, so both sides are tag 10 and the payload decides.
    if (Tag == OtherTag)
      return ((Other)this).item == ((Other)obj).item;
    return true;
  }

  public sealed override bool Equals(object obj)
  {
    if (obj is LicenseValidationStatus other)
      return Equals(other);
    return false;
  }

  /// <summary>
  /// Passed by GetHashCode() to the structural overload, which does not use it.
  /// </summary>
  private sealed class EqualityComparer : IEqualityComparer
  {
    public static readonly EqualityComparer Default = new();

    public new bool Equals(object x, object y) => object.Equals(x, y);

    public int GetHashCode(object obj) => obj?.GetHashCode() ?? 0;
  }

  /// <summary>
  /// Open-ended case with an integer Item. NewOther(3) called twice gives two distinct objects that
  /// are still equal and hash alike.
  /// </summary>
  [Serializable]
  public class Other : LicenseValidationStatus
  {
    internal readonly int item;

    internal Other(int item) : base(OtherTag)
    {
      this.item = item;
    }

    public int Item => item;
  }
}

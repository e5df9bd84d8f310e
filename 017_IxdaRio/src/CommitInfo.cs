/*
 * Holds one commit's hash text, author, message and timestamp as an immutable record whose fields
 * are set only by the constructor. Equality and ordering walk the fields in declaration order
 * (sha, author, message, timestamp), while the hash folds them in reverse. The three strings are
 * always compared ordinally, and the timestamp goes through F# generic comparison or equality. As
 * a result, instances can be sorted directly or used as keys.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
  /// <summary>CommitInfo (record)</summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class CommitInfo : IEquatable<CommitInfo>, IStructuralEquatable, IComparable<CommitInfo>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Backing fields are hidden from the debugger view. They are written once in the constructor
    /// and never reassigned here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string sha;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string author;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string message;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTimeOffset timestamp;

    /// <summary>Sha : string</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Sha
    {
      [DebuggerNonUserCode] get
      {
        return sha;
      }
    }

    /// <summary>Author : string</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Author
    {
      [DebuggerNonUserCode] get
      {
        return author;
      }
    }

    /// <summary>Message : string</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Message
    {
      [DebuggerNonUserCode] get
      {
        return message;
      }
    }

    /// <summary>Timestamp : System.DateTimeOffset</summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public DateTimeOffset Timestamp
    {
      [DebuggerNonUserCode] get
      {
        return timestamp;
      }
    }

    /// <summary>
    /// DynamicDependency keeps this type's fields and properties when the app is trimmed, so
    /// reflection-based access such as the %A printing still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (CommitInfo))]
    public CommitInfo(string sha, string author, string message, DateTimeOffset timestamp)
    {
      this.sha = sha;
      this.author = author;
      this.message = message;
      this.timestamp = timestamp;
    }

    public override string ToString()
    {
      // Uses the F# "%+A" structured format, so the text shows each field by name with its value.
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommitInfo, string>, Unit, string, string, CommitInfo>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by sha, then author, then message using string.CompareOrdinal, and looks at the
    /// timestamp only when all three strings match. A non-null instance sorts after null. Ordinal
    /// results are not clamped, so callers should test only the sign: comparing sha "a" with "c"
    /// gives a negative value that need not be -1.
    /// </summary>
    public int CompareTo(CommitInfo obj)
    {
      CommitInfo commitInfo1 = this;
      CommitInfo commitInfo2 = obj;
      if ((object) commitInfo1 != null)
      {
        if ((object) commitInfo2 != null)
        {
          int first1 = string.CompareOrdinal(commitInfo1.sha, commitInfo2.sha);
          if (first1 < 0)
            return first1;
          if (first1 > 0)
            return first1;
          int first2 = string.CompareOrdinal(commitInfo1.author, commitInfo2.author);
          if (first2 < 0)
            return first2;
          if (first2 > 0)
            return first2;
          int first3 = string.CompareOrdinal(commitInfo1.message, commitInfo2.message);
          if (first3 < 0)
            return first3;
          if (first3 > 0)
            return first3;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, commitInfo1.timestamp, commitInfo2.timestamp);
        }
        return 1;
      }
      // A null left side is treated as smaller than any instance and equal to another null.
      return commitInfo2 != null ? -1 : 0;
    }

    public int CompareTo(object obj)
    {
      // This is a direct cast, so an object of another type throws InvalidCastException. Null
      // passes through to the typed overload, which returns 1.
      return this.CompareTo((CommitInfo) obj);
    }

    /// <summary>
    /// Uses the same field order as the typed overload, but comp is applied only to the timestamp.
    /// The strings stay ordinal whatever comparer is supplied.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      CommitInfo commitInfo = (CommitInfo) obj;
      CommitInfo commitInfo1 = this;
      CommitInfo commitInfo2 = (CommitInfo) obj;
      if ((object) commitInfo1 != null)
      {
        if (commitInfo2 != null)
        {
          int first1 = string.CompareOrdinal(commitInfo1.sha, commitInfo.sha);
          if (first1 < 0)
            return first1;
          if (first1 > 0)
            return first1;
          int first2 = string.CompareOrdinal(commitInfo1.author, commitInfo.author);
          if (first2 < 0)
            return first2;
          if (first2 > 0)
            return first2;
          int first3 = string.CompareOrdinal(commitInfo1.message, commitInfo.message);
          if (first3 < 0)
            return first3;
          if (first3 > 0)
            return first3;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, commitInfo1.timestamp, commitInfo.timestamp);
        }
        return 1;
      }
      return commitInfo2 != null ? -1 : 0;
    }

    /// <summary>
    /// Combines field hashes from last to first. Each step adds -1640531527, the field's hash under
    /// comp, and the running value shifted left 6 plus shifted right 2, so sha is mixed in last. A
    /// null instance hashes to 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      CommitInfo commitInfo = this;
      if ((object) commitInfo == null)
        return 0;
      int num1 = -1640531527 + ((int) LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, commitInfo.timestamp) + ((0 << 6) + (0 >> 2)));
      int num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, commitInfo.message) + ((num1 << 6) + (num1 >> 2)));
      int num3 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, commitInfo.author) + ((num2 << 6) + (num2 >> 2)));
      int num4 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, commitInfo.sha) + ((num3 << 6) + (num3 >> 2)));
      return num4;
    }

    /// <summary>
    /// Applies the same field mixing as the comparer overload, with the F# generic equality
    /// comparer supplying each field's hash.
    /// </summary>
    public override sealed int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for null or for any object that is not a CommitInfo. Strings are matched with
    /// string.Equals, and only the timestamp check uses comp.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      CommitInfo commitInfo1 = this;
      if ((object) commitInfo1 != null)
      {
        CommitInfo commitInfo2 = obj as CommitInfo;
        if (commitInfo2 != null)
        {
          if (string.Equals(commitInfo1.sha, commitInfo2.sha))
          {
            if (string.Equals(commitInfo1.author, commitInfo2.author))
            {
              if (string.Equals(commitInfo1.message, commitInfo2.message))
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, commitInfo1.timestamp, commitInfo2.timestamp);
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Stops at the first mismatch in field order, so the timestamp is compared, with F# ER
    /// equality, only after sha, author and message all match ordinally.
    /// </summary>
    public bool Equals(CommitInfo obj)
    {
      CommitInfo commitInfo1 = this;
      if ((object) commitInfo1 != null)
      {
        if ((object) obj != null)
        {
          if (string.Equals(commitInfo1.sha, obj.sha))
          {
            if (string.Equals(commitInfo1.author, obj.author))
            {
              if (string.Equals(commitInfo1.message, obj.message))
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(commitInfo1.timestamp, obj.timestamp);
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return (object) obj == null;
    }

    /// <summary>
    /// Null or non-CommitInfo arguments return false without reaching the typed overload.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      CommitInfo commitInfo = obj as CommitInfo;
      if (commitInfo != null)
        return this.Equals(commitInfo);
      return false;
    }
  }
}

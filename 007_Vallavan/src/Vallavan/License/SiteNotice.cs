/*
 * An immutable record that bundles a notice's severity, title, message and optional link, with
 * structural equality and hashing. Fields are set once by the constructor and read through
 * getter-only properties. Equality compares fields in order: severity, title, message, link.
 * Hashing folds the same fields in reverse order, so equal notices hash alike. ToString renders
 * the whole record in F# structured print format.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;


namespace Vallavan.License
{
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class SiteNotice : IEquatable<SiteNotice>, IStructuralEquatable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal NoticeSeverity severity;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string title;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string message;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<NoticeLink> link;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public NoticeSeverity Severity
    {
      [DebuggerNonUserCode]
      get
      {
        return this.severity;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Title
    {
      [DebuggerNonUserCode]
      get
      {
        return this.title;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Message
    {
      [DebuggerNonUserCode]
      get
      {
        return this.message;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<NoticeLink> Link
    {
      [DebuggerNonUserCode]
      get
      {
        return this.link;
      }
    }

    /// <summary>
    /// Stores the arguments as given, with no checks, so null title or message values are kept and
    /// handled by the equality and hash code.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SiteNotice))]
    public SiteNotice(NoticeSeverity severity, string title, string message, FSharpOption<NoticeLink> link)
    {
      this.severity = severity;
      this.title = title;
      this.message = message;
      this.link = link;
    }

    public override string ToString()
    {
      // The %+A format prints every field with its name, including the nested option and link.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SiteNotice, string>>(new PrintfFormat<FSharpFunc<SiteNotice, string>, Unit, string, string, SiteNotice>("%+A")).Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // Each step computes num = constant + fieldHash + (num << 6) + (num >> 2). With num
        // starting at 0, this first step gives constant + hash(link). The message, title and
        // severity are then folded in after it, in that order.
        num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<NoticeLink>>(comp, this.link) + (num << 6) + (num >> 2);
        int num2 = -1640531527;
        string s = this.message;
        int num3;
        // A null message contributes 0, so two notices with null messages hash alike.
        if (s == null)
        {
          num3 = 0;
        }
        else
        {
          num3 = s.GetHashCode();
        }
        num = num2 + num3 + (num << 6) + (num >> 2);
        int num4 = -1640531527;
        s = this.title;
        int num5;
        if (s == null)
        {
          num5 = 0;
        }
        else
        {
          num5 = s.GetHashCode();
        }
        num = num4 + num5 + (num << 6) + (num >> 2);
        // Severity is hashed with the same comparer, so a custom comparer reaches nested values.
        num = -1640531527 + this.severity.GetHashCode(comp) + (num << 6) + (num >> 2);
        return num;
      }
      return 0;
    }

    public override int GetHashCode()
    {
      // Uses the generic equality comparer so that this hash agrees with Equals(SiteNotice) for
      // equal records.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(SiteNotice obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          NoticeSeverity noticeSeverity = this.severity;
          NoticeSeverity noticeSeverity2 = obj.severity;
          bool result;
          if (noticeSeverity.Equals(noticeSeverity2, comp))
          {
            // string.Equals is ordinal and case-sensitive, and treats two nulls as equal.
            if (string.Equals(this.title, obj.title))
            {
              if (string.Equals(this.message, obj.message))
              {
                // Only reached once severity, title and message all match. The link is compared
                // with the caller's comparer.
                result = (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<NoticeLink>>(comp, this.link, obj.link));
                return result;
              }
            }
            result = false;
            return result;
          }
          result = false;
          return result;
        }
        return false;
      }
      return obj == null;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      SiteNotice siteNotice;
      // Any other type, or null, yields false rather than throwing.
      return (siteNotice = (obj as SiteNotice)) != null && Equals(siteNotice, comp);
    }

    public bool Equals(SiteNotice obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (this.severity.Equals(obj.severity))
          {
            if (string.Equals(this.title, obj.title))
            {
              if (string.Equals(this.message, obj.message))
              {
                // Uses equivalence-relation semantics, so two None links count as equal, and so do
                // two links with equal contents.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<NoticeLink>>(this.link, obj.link);
              }
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    public override bool Equals(object obj)
    {
      SiteNotice siteNotice;
      return (siteNotice = (obj as SiteNotice)) != null && Equals(siteNotice);
    }
  }
}

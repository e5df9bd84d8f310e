/*
 * Wraps a short hash string as a value type shaped like an F# single-case union named Hash, so
 * signatures compare, sort and hash by that string alone. Create derives the string from a byte
 * array through Crypto.ToHashStringSHA1, and Empty and Create(null) give the empty string.
 * AppendToLastName stamps the hash onto a file path's last segment, once. The interfaces let F#
 * structural equality and comparison treat instances as plain values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Basis.Crypto;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
  [Serializable]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public sealed class PackageSignature: IEquatable<PackageSignature>, IStructuralEquatable, IComparable<PackageSignature>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The only state; equality, ordering and hash codes all read just this string, so two
    /// instances holding the same text are interchangeable.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;

    public static PackageSignature NewHash(string item) => new PackageSignature(item);
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PackageSignature))]
    internal PackageSignature(string item) {
      this.item = item;
    }
    public string Item => item;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PackageSignature, string>>(new PrintfFormat<FSharpFunc<PackageSignature, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    // Printed as F# prints the case; "%+A" itself falls back to ToString here (no union metadata) and recursed.
    public override string ToString() => $"Hash \"{item}\"";
    /// <summary>
    /// Ordinal ordering compares character codes, so "B" (66) sorts before "a" (97); a null
    /// argument sorts below any instance.
    /// </summary>
    public int CompareTo(PackageSignature obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          return string.CompareOrdinal(this.item, obj.item);
        }
        return 1;
      }
      else
      {
        if (obj != null)
        {
          return -1;
        }
        return 0;
      }
    }
    /// <summary>
    /// An argument that is not a PackageSignature makes the cast throw InvalidCastException, while
    /// null is compared as a null signature.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((PackageSignature)obj);
    /// <summary>
    /// The comparer is not consulted, so this ordering matches CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      PackageSignature other = (PackageSignature)obj;
      if (this != null)
      {
        if (other != null)
        {
          return string.CompareOrdinal(this.item, other.item);
        }
        return 1;
      }
      else
      {
        if (other != null)
        {
          return -1;
        }
        return 0;
      }
    }
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int hash = 0;
        // With hash fixed at 0 the shift terms add nothing, so the result is this seed plus the
        // string's hash code, wrapping on overflow; a null item yields -1640531527.
        int seed = -1640531527;
        string text = this.item;
        return seed + ((text == null ? 0 : text.GetHashCode()) + (hash << 6) + (hash >> 2));
      }
      return 0;
    }

    public override sealed int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(PackageSignature obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          return string.Equals(this.item, obj.item);
        }
        return false;
      }
      else
      {
        return obj == null;
      }
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      // Null or any other type is never equal, and comp is not passed on in a way that changes the
      // result.
      PackageSignature other = obj as PackageSignature;
      if (other != null)
      {
        return this.Equals(other, comp);
      }
      return false;
    }

    /// <summary>
    /// Each read builds a new instance, equal by value to Create(null).
    /// </summary>
    public static PackageSignature Empty => NewHash("");
    public FilePath AppendToLastName(FilePath path) {
      PackageSignature signature = this;
      string hash = signature.item;
      string suffix = "_" + hash;
      // The suffix test ignores case, so a last name "pkg_ABC" with hash "abc" comes back
      // unchanged, while "pkg" becomes "pkg_abc" under the same parent.
      if (path.LastName.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)) {
        return path;
      }
      else {
        return path.Parent.Combine(new string(path.LastName) + "_" + hash);
      }
    }
    public string HashContent {
      get { return item; }
    }
    public static PackageSignature Create(byte[] data)
    {
      if (data is null)
      {
        return NewHash("");
      }
      // Keeps the first 15 characters; Substring throws if the hash string is shorter.
      return NewHash(Crypto.ToHashStringSHA1(data).Substring(0, (15)));
    }

    public bool Equals(PackageSignature obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          return string.Equals(this.item, obj.item);
        }
        return false;
      }
      else
      {
        return obj == null;
      }
    }

    public override sealed bool Equals(object obj)
    {
      PackageSignature other = obj as PackageSignature;
      if (other != null)
      {
        return Equals(other);
      }
      return false;
    }
  }
}

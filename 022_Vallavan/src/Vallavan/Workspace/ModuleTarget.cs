/*
 * Models a three-way target choice (OnPremise, Cloud, or Other carrying a string) as an abstract
 * class with one nested subclass per case, plus a ModuleBuild record of four optional fields
 * describing a build. Callers get the two payload-free cases from shared static instances, create
 * Other through NewOther, and then branch on Tag or the Is properties. Equality, hashing and
 * ordering all first reduce a value to its case number (0, 1 or 2), and look at the string only
 * when both sides are Other. ModuleBuild values compare field by field through the FSharp.Core
 * generic equality and hash helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;


namespace Vallavan.Workspace
{
  /// <summary>
  /// Abstract base of the three cases. The internal constructor keeps subclasses inside this
  /// assembly, so every instance from outside code is an _OnPremise, _Cloud or Other, which the tag
  /// checks below rely on.
  /// </summary>
  [Serializable]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class ModuleTarget : IEquatable<ModuleTarget>, System.Collections.IStructuralEquatable, IComparable<ModuleTarget>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Case with no data. Only one instance, _unique_OnPremise, is created here, though equality
    /// still works by case type rather than by reference.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ModuleTarget.OnPremiseDebugView))]
    internal class _OnPremise : ModuleTarget
    {
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleTarget))]
      [DebuggerNonUserCode]
      internal _OnPremise() { }
    }

    /// <summary>
    /// Data-free case like _OnPremise; its shared instance is _unique_Cloud and its case number is
    /// 1.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ModuleTarget.CloudDebugView))]
    internal class _Cloud : ModuleTarget
    {
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleTarget))]
      [DebuggerNonUserCode]
      internal _Cloud() { }
    }

    /// <summary>
    /// The only public case type and the only one with data, so callers can type-test for it to
    /// read Item; its case number is 2.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ModuleTarget.OtherDebugView))]
    public class Other : ModuleTarget
    {
      /// <summary>
      /// Payload compared ordinally by CompareTo and Equals. Nothing here rejects null, and a null
      /// item contributes 0 to the hash.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleTarget))]
      [DebuggerNonUserCode]
      internal Other(string item)
      {
        // Stored as given, with no validation; the field is readonly, so the value is fixed for
        // the object's life.
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    /// <summary>
    /// Debugger proxy: wraps one case object so the debugger shows only what the proxy exposes,
    /// which for the data-free cases is nothing.
    /// </summary>
    internal class OnPremiseDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ModuleTarget._OnPremise _obj;

      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleTarget))]
      [DebuggerNonUserCode]
      public OnPremiseDebugView(ModuleTarget._OnPremise obj)
      {
        _obj = obj;
      }
    }

    internal class CloudDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ModuleTarget._Cloud _obj;

      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleTarget))]
      [DebuggerNonUserCode]
      public CloudDebugView(ModuleTarget._Cloud obj)
      {
        _obj = obj;
      }
    }

    internal class OtherDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ModuleTarget.Other _obj;

      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleTarget))]
      [DebuggerNonUserCode]
      public OtherDebugView(ModuleTarget.Other obj)
      {
        _obj = obj;
      }

      /// <summary>
      /// Surfaces the wrapped Other's payload in the debugger, since the underlying field is hidden
      /// with DebuggerBrowsable Never.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public string Item { [DebuggerNonUserCode] get { return _obj.item; } }
    }

    /// <summary>
    /// Created once when the type initializes; OnPremise returns this same object on every call.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ModuleTarget _unique_OnPremise = new _OnPremise();

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static ModuleTarget OnPremise { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] [DebuggerNonUserCode] get { return _unique_OnPremise; } }

    /// <summary>
    /// Type test rather than reference comparison, so it holds for any _OnPremise instance, not
    /// just the shared one.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOnPremise { [DebuggerNonUserCode] get { return this is _OnPremise; } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ModuleTarget _unique_Cloud = new _Cloud();

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static ModuleTarget Cloud { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] [DebuggerNonUserCode] get { return _unique_Cloud; } }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCloud { [DebuggerNonUserCode] get { return this is _Cloud; } }

    /// <summary>
    /// Each call allocates a new Other. Two calls with equal strings give distinct objects that
    /// still compare equal under Equals and CompareTo.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ModuleTarget NewOther(string item)
    {
      return new Other(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOther { [DebuggerNonUserCode] get { return this is Other; } }

    /// <summary>
    /// Internal so no outside code can add cases beyond the three nested types.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleTarget))]
    [DebuggerNonUserCode]
    internal ModuleTarget() { }

    /// <summary>
    /// Case number: OnPremise 0, Cloud 1, Other 2; anything that is neither Other nor _Cloud falls
    /// through to 0. CompareTo, Equals and GetHashCode repeat this same mapping inline, so a new
    /// case must be added in all of them.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag { [DebuggerNonUserCode] get { return this is Other ? 2 : this is _Cloud ? 1 : 0; } }

    /// <summary>
    /// Debugger text uses F# %A structured printing, with a different format string than ToString.
    /// </summary>
    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Workspace.ModuleTarget, string>>(new PrintfFormat<FSharpFunc<Vallavan.Workspace.ModuleTarget, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses F# structured %A formatting, so the output shows the case name and, for Other, its
    /// string.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Workspace.ModuleTarget, string>>(new PrintfFormat<FSharpFunc<Vallavan.Workspace.ModuleTarget, string>, Unit, string, string, Vallavan.Workspace.ModuleTarget>("%+A")).Invoke(this);

    /// <summary>
    /// Orders first by case number, then, only for two Other values, by ordinal comparison of their
    /// strings. A null argument sorts before any value.
    /// </summary>
    public int CompareTo(Vallavan.Workspace.ModuleTarget obj)
    {
      if (this == null)
        return (obj == null) ? 0 : -1;
      else if (obj == null)
        return 1;
      else
      {
        // Example: Cloud against Other gives tags 1 and 2, so the result below is 1 - 2 = -1 and
        // Cloud sorts first.
        var thisTag = this is Other ? 2 : (this is _Cloud ? 1 : 0);
        var objTag = obj is Other ? 2 : (obj is _Cloud ? 1 : 0);
        if (thisTag == objTag)
        {
          // Equal tags plus this being Other means obj is Other too, so the cast cannot fail.
          // string.CompareOrdinal compares by char codes, so "B" sorts before "a", and a null item
          // sorts before any non-null one.
          if (this is Other thisOther)
            return string.CompareOrdinal(thisOther.item, ((Other)obj).item);
          // Both sides are the same data-free case, so neither sorts before the other.
          return 0;
        }
        else
          return thisTag - objTag;
      }
    }

    /// <summary>
    /// A non-null argument that is not a ModuleTarget throws InvalidCastException from the cast.
    /// </summary>
    public int CompareTo(object obj)
      => CompareTo((Vallavan.Workspace.ModuleTarget)obj);

    /// <summary>
    /// Same ordering as the typed CompareTo. The comparer argument is not consulted, and the cast
    /// throws for a value of another type.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      Vallavan.Workspace.ModuleTarget target = (Vallavan.Workspace.ModuleTarget)obj;

      if (this == null)
        return (target == null) ? 0 : -1;
      else if (target == null)
        return 1;
      else
      {
        var thisTag = this is Other ? 2 : (this is _Cloud ? 1 : 0);
        var targetTag = target is Other ? 2 : (target is _Cloud ? 1 : 0);
        if (thisTag == targetTag)
        {
          if (this is Other thisOther)
            return string.CompareOrdinal(thisOther.item, ((Other)target).item);
          return 0;
        }
        else
          return thisTag - targetTag;
      }
    }

    /// <summary>
    /// Data-free cases hash to their case number, 0 or 1; Other mixes its string's hash with its
    /// case number.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      else
      {
        var hash = 0;

        if (this is Other other)
        {
          hash = 2;
          var item = other.item;

          // Worked through: hash is 2, and (2 << 6) + (2 >> 2) = 128 + 0 = 128, so the result is
          // -1640531527 + item hash + 128. Int overflow wraps silently in the default unchecked
          // context.
          return -1640531527 + ((item == null ? 0 : item.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        }
        else
          return this is Other ? 2 : this is _Cloud ? 1 : 0;
      }
    }

    /// <summary>
    /// Passes FSharp.Core's GenericEqualityComparer, so both hash entry points give the same value.
    /// </summary>
    public sealed override int GetHashCode()
      => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Matches the typed Equals: same case number and, for Other, equal strings. The comparer
    /// argument is not used for the string check.
    /// </summary>
    public bool Equals(Vallavan.Workspace.ModuleTarget obj, System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      else if (obj == null)
        return false;
      else
      {
        var thisTag = this is Other ? 2 : (this is _Cloud ? 1 : 0);
        var objTag = obj is Other ? 2 : (obj is _Cloud ? 1 : 0);
        if (thisTag == objTag)
        {
          // Short-circuits to true for the data-free cases. For Other, the static string.Equals is
          // ordinal and case-sensitive, and two null items are equal.
          return !(this is Other) || string.Equals(((Other)this).item, ((Other)obj).item);
        }
        else
          return false;
      }
    }

    /// <summary>
    /// Any object that is not a ModuleTarget, null included, is simply unequal rather than an
    /// error.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    { if (obj is Vallavan.Workspace.ModuleTarget target) return this.Equals(target, comp); else return false; }

    /// <summary>
    /// Agrees with GetHashCode: values equal here share a case number and string, so they hash
    /// alike.
    /// </summary>
    public bool Equals(Vallavan.Workspace.ModuleTarget obj)
    {
      if (this == null)
        return obj == null;
      else if (obj == null)
        return false;
      else
      {
        var thisTag = this is Other ? 2 : (this is _Cloud ? 1 : 0);
        var objTag = obj is Other ? 2 : (obj is _Cloud ? 1 : 0);
        if (thisTag == objTag)
        {
          return !(this is Other) || string.Equals(((Other)this).item, ((Other)obj).item);
        }
        else
          return false;
      }
    }

    /// <summary>
    /// Sealed together with GetHashCode so no case subclass can override one without the other.
    /// </summary>
    public sealed override bool Equals(object obj)
    { if (obj is Vallavan.Workspace.ModuleTarget target) return this.Equals(target); else return false; }
  }

  /// <summary>
  /// Record of four optional build details, where None means the detail is absent. It implements
  /// equality and hashing but no ordering.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ModuleBuild : IEquatable<ModuleBuild>, System.Collections.IStructuralEquatable
  {
    /// <summary>
    /// Stores the four options as given; no field is required or checked.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Workspace.ModuleBuild))]
    public ModuleBuild(FSharpOption<string> by, FSharpOption<Uri> url, FSharpOption<string> timestamp, FSharpOption<string> compilerVersion)
    {
      this.by = by;
      this.url = url;
      this.timestamp = timestamp;
      this.compilerVersion = compilerVersion;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<string> By
    { [DebuggerNonUserCode] get { return this.by; } }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<Uri> Url
    { [DebuggerNonUserCode] get { return this.url; } }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<string> Timestamp
    { [DebuggerNonUserCode] get { return this.timestamp; } }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<string> CompilerVersion
    { [DebuggerNonUserCode] get { return this.compilerVersion; } }

    /// <summary>
    /// Backing fields for the read-only properties. They are internal and not readonly, and hashing
    /// and equality read them directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> by;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<Uri> url;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> timestamp;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> compilerVersion;

    /// <summary>
    /// Prints all four fields with F# %A structured formatting, showing Some or None for each.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Workspace.ModuleBuild, string>>(new PrintfFormat<FSharpFunc<Vallavan.Workspace.ModuleBuild, string>, Unit, string, string, Vallavan.Workspace.ModuleBuild>("%+A")).Invoke(this);

    /// <summary>
    /// Folds the four field hashes into one in reverse field order: compilerVersion first, by last.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      else
      {
        var hash_1 = 0;

        // Each step computes -1640531527 + fieldHash + (h << 6) + (h >> 2) from the previous h.
        // With h starting at 0, the shifted terms vanish on this first step, so h becomes
        // -1640531527 plus the compilerVersion hash.
        hash_1 = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.compilerVersion) + ((hash_1 << 6) + (hash_1 >> 2)));
        hash_1 = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.timestamp) + ((hash_1 << 6) + (hash_1 >> 2)));
        hash_1 = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Uri>>(comp, this.url) + ((hash_1 << 6) + (hash_1 >> 2)));
        // Last fold. Because each earlier result feeds the shifts, swapping the values of two
        // fields usually changes the hash.
        hash_1 = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.by) + ((hash_1 << 6) + (hash_1 >> 2)));

        // Two records equal under Equals hash their fields alike, so they reach the same value
        // here.
        return hash_1;
      }
    }

    public sealed override int GetHashCode()
      => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Compares by, url, timestamp and compilerVersion in that order through the given comparer,
    /// stopping at the first mismatch.
    /// </summary>
    public bool Equals(Vallavan.Workspace.ModuleBuild obj, System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      else if (obj == null)
        return false;
      else
      {
        // The nested && keeps short-circuiting. None equals only None, and two Some values are
        // equal when their contents are.
        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.by, obj.by) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Uri>>(comp, this.url, obj.url) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.timestamp, obj.timestamp) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.compilerVersion, obj.compilerVersion)));
      }
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    { if (obj is Vallavan.Workspace.ModuleBuild build) return this.Equals(build, comp); else return false; }

    /// <summary>
    /// Same field-by-field check as the comparer overload, but using FSharp.Core's default equality
    /// helper.
    /// </summary>
    public bool Equals(Vallavan.Workspace.ModuleBuild obj)
    {
      if (this == null)
        return obj == null;
      else if (obj == null)
        return false;
      else
      {
        // Some contents are compared with their own Equals, so the url field compares through Uri
        // equality rather than by reference.
        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.by, obj.by) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Uri>>(this.url, obj.url) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.timestamp, obj.timestamp) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.compilerVersion, obj.compilerVersion)));
      }
    }

    /// <summary>
    /// Non-ModuleBuild arguments, null included, yield false.
    /// </summary>
    public sealed override bool Equals(object obj)
    { if (obj is Vallavan.Workspace.ModuleBuild build) return this.Equals(build); else return false; }
  }
}

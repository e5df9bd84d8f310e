/*
 * Models which languages are accepted as a closed three-case union in the F# style: None accepts
 * nothing, All accepts everything, and Single holds one language string. Callers get cases from
 * the None and All properties, which return shared instances, or from NewSingle, and then test
 * candidates with Accepts or one of the two AcceptsOptional overloads. The equality, hashing and
 * ordering members rank cases by the same tag (None 0, All 1, Single 2) and compare Single
 * payloads ordinally and case-sensitively, whereas the Accepts methods ignore case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Xliff;


#nullable enable
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(SourceConstructFlags.SumType)]
public abstract class AcceptedLanguages : IEquatable<AcceptedLanguages?>, IStructuralEquatable, IComparable<AcceptedLanguages?>, IComparable, IStructuralComparable
{
  /// <summary>
  /// One shared instance backs the None property; the case carries no data, so a single object
  /// serves every caller.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly AcceptedLanguages _unique_None = new _None();
  [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly AcceptedLanguages _unique_All = new _All();
  /// <summary>
  /// An internal constructor stops other assemblies from deriving new cases, which keeps the set of
  /// three cases closed for the tag logic below.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal AcceptedLanguages() { }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  public static AcceptedLanguages None
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    get
    {
      return _unique_None;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  public bool IsNone
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    get
    {
      return this is _None;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  public static AcceptedLanguages All
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    get
    {
      return _unique_All;
    }
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  public bool IsAll
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    get
    {
      return this is _All;
    }
  }
  /// <summary>
  /// The item is stored without validation, so null is accepted here; hashing maps a null item to 0
  /// and Accepts then matches only a null candidate.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  public static AcceptedLanguages NewSingle(string item)
  {
    return new Single(item);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  public bool IsSingle
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    get
    {
      return this is Single;
    }
  }
  /// <returns>Union case tag.<br />
  /// <br />
  /// 2 = Single<br />
  /// 1 = All<br />
  /// 0 = None<br />
  /// </returns>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  public int Tag
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    get
    {
      // Derives the tag by type tests: Single gives 2, All gives 1, and anything else, which can
      // only be None, gives 0.
      return (!(this is Single)) ? ((!(this is _All)) ? 0 : 1) : 2;
    }
  }
  [SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal object __DebugDisplay()
  {
    // Feeds the DebuggerDisplay attribute with F# structured formatting, so debugger windows show
    // the case and its payload.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AcceptedLanguages, string>>(new PrintfFormat<FSharpFunc<AcceptedLanguages, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  }
  /// <returns>A string that represents the current object.</returns>
  public override string ToString()
  {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AcceptedLanguages, string>>(new PrintfFormat<FSharpFunc<AcceptedLanguages, string>, Unit, string, string, AcceptedLanguages>("%+A")).Invoke(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CompareTo(AcceptedLanguages? obj)
  {
    if (this != null)
    {
      if (obj != null)
      {
        // Different cases order by tag difference, so None < All < Single; for example, All
        // compared to Single returns 1 - 2 = -1.
        int num = ((this is Single) ? 2 : ((this is _All) ? 1 : 0));
        int num2 = ((obj is Single) ? 2 : ((obj is _All) ? 1 : 0));
        if (num == num2)
        {
          if (this is Single)
          {
            var obj2 = (Single)(object)this;
            var obj3 = (Single)(object)obj;
            // Two Single values order by ordinal character codes, so "EN" sorts before "en" and
            // they are not equal.
            return string.CompareOrdinal(obj2.item, obj3.item);
          }
          return 0;
        }
        return num - num2;
      }
      // A non-null value sorts after null.
      return 1;
    }
    if (obj != null)
    {
      return -1;
    }
    return 0;
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CompareTo(object? obj)
  {
    // The cast throws InvalidCastException for an object that is not an AcceptedLanguages; a null
    // argument falls through and yields 1.
    return CompareTo((AcceptedLanguages?)obj);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CompareTo(object? obj, IComparer comp)
  {
    // This overload gives the same results as CompareTo(AcceptedLanguages) above; comp is not
    // consulted.
    AcceptedLanguages? y = (AcceptedLanguages?)obj;
    if (this != null)
    {
      if ((AcceptedLanguages?)obj != null)
      {
        int num = ((this is Single) ? 2 : ((this is _All) ? 1 : 0));
        int num2 = ((y is Single) ? 2 : ((y is _All) ? 1 : 0));
        if (num == num2)
        {
          if (this is Single)
          {
            var obj2 = (Single)(object)this;
            var obj3 = (Single)(object)y!;
            return string.CompareOrdinal(obj2.item, obj3.item);
          }
          return 0;
        }
        return num - num2;
      }
      return 1;
    }
    if ((AcceptedLanguages?)obj != null)
    {
      return -1;
    }
    return 0;
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this != null)
    {
      int num = 0;
      if (this is Single)
      {
        var single = (Single)(object)this;
        num = 2;
        // Mixes the item hash with the tag: num is 2, so (2 << 6) + (2 >> 2) = 128 + 0, and the
        // result is -1640531527 + itemHash + 128, with a null item contributing 0.
        return -1640531527 + (((single.item != null) ? single.item.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
      }
      // The data-free cases hash to their tag, 0 for None and 1 for All, which agrees with Equals
      // treating all instances of one case as equal.
      return (!(this is Single)) ? ((!(this is _All)) ? 0 : 1) : 2;
    }
    return 0;
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed override int GetHashCode()
  {
    // Both hashing entry points go through the comparer-taking overload, so they give one result
    // for a given value.
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(object? obj, IEqualityComparer comp)
  {
    if (this != null)
    {
      if (obj is AcceptedLanguages z)
      {
        int num = ((this is Single) ? 2 : ((this is _All) ? 1 : 0));
        int num2 = ((z is Single) ? 2 : ((z is _All) ? 1 : 0));
        if (num == num2)
        {
          if (this is Single)
          {
            var obj2 = (Single)(object)this;
            var obj3 = (Single)(object)z;
            // Payload equality is ordinal and case-sensitive, unlike Accepts, so two Single values
            // that accept the same candidates can still be unequal.
            return string.Equals(obj2.item, obj3.item);
          }
          return true;
        }
        return false;
      }
      return false;
    }
    return !(obj != null);
  }
  /// <param name="candidate"></param>
  /// <returns></returns>
  public bool Accepts(string candidate)
  {
    // All returns true for any candidate, including null, and None returns false; only Single
    // falls through to the string comparison below.
    AcceptedLanguages acceptedLanguages = this;
    if (!(acceptedLanguages is _All))
    {
      if (!(acceptedLanguages is Single))
      {
        return false;
      }
    }
    else
    {
      return true;
    }
    Single single = (Single)(object)this;
    string text = single.item;
    // The match ignores case under ordinal rules: Single "en-US" accepts "EN-us" but not "en" or
    // "en-GB".
    return StringComparer.OrdinalIgnoreCase.Equals(text, candidate);
  }
  /// <param name="candidate"></param>
  /// <returns></returns>
  public bool AcceptsOptional(FSharpValueOption<string> candidate)
  {
    AcceptedLanguages acceptedLanguages = this;
    if (!(acceptedLanguages is _All))
    {
      if (!(acceptedLanguages is Single))
      {
        return false;
      }
    }
    else
    {
      return true;
    }
    Single single = (Single)(object)this;
    // Tag 1 marks ValueSome; with ValueNone a Single rejects, while All has already returned true
    // and None false.
    if (candidate.Tag == 1)
    {
    }
    else
    {
      return false;
    }
    string text = single.item;
    string item = candidate.Item;
    return StringComparer.OrdinalIgnoreCase.Equals(text, item);
  }
  /// <param name="candidate"></param>
  /// <returns></returns>
  public bool AcceptsOptional([OptionalArgument] FSharpOption<string>? candidate)
  {
    AcceptedLanguages acceptedLanguages = this;
    if (!(acceptedLanguages is _All))
    {
      if (!(acceptedLanguages is Single))
      {
        return false;
      }
    }
    else
    {
      return true;
    }
    Single single = (Single)(object)this;
    // A null FSharpOption is F#'s None, so a missing candidate is rejected by Single, just as in
    // the value-option overload.
    if (candidate != null)
    {
    }
    else
    {
      return false;
    }
    string text = single.item;
    string value = candidate.Value;
    return StringComparer.OrdinalIgnoreCase.Equals(text, value);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(AcceptedLanguages? obj)
  {
    if (this != null)
    {
      if (obj != null)
      {
        int num = ((this is Single) ? 2 : ((this is _All) ? 1 : 0));
        int num2 = ((obj is Single) ? 2 : ((obj is _All) ? 1 : 0));
        if (num == num2)
        {
          if (this is Single)
          {
            var obj2 = (Single)(object)this;
            var obj3 = (Single)(object)obj;
            return string.Equals(obj2.item, obj3.item);
          }
          return true;
        }
        return false;
      }
      return false;
    }
    return !(obj != null);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed override bool Equals(object? obj)
  {
    // Any object of another type is unequal; values of this type go to the typed Equals, which
    // shares its case and payload rules with Equals(object, IEqualityComparer).
    if (!(obj is AcceptedLanguages obj2))
    {
      return false;
    }
    return Equals(obj2);
  }
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(NoneDebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _None : AcceptedLanguages
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal _None() { }
  }
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(AllDebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _All : AcceptedLanguages
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal _All() { }
  }
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(SingleDebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Single : AcceptedLanguages
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal readonly string item;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal Single(string item)
    {
      this.item = item;
    }
    /// <returns>term argument</returns>
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Item
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return item;
      }
    }
  }
  /// <summary>
  /// The debugger type proxies stand in for each case object in debugger views; only the Single
  /// proxy exposes a member, Item, because the other cases carry no data.
  /// </summary>
  [SpecialName]
  internal class NoneDebugTypeProxy
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal AcceptedLanguages._None _obj;
    [DebuggerNonUserCode]
    public NoneDebugTypeProxy(AcceptedLanguages._None obj)
    {
      _obj = obj;
    }
  }
  [SpecialName]
  internal class AllDebugTypeProxy
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal AcceptedLanguages._All _obj;
    [DebuggerNonUserCode]
    public AllDebugTypeProxy(AcceptedLanguages._All obj)
    {
      _obj = obj;
    }
  }
  [SpecialName]
  internal class SingleDebugTypeProxy
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal AcceptedLanguages.Single _obj;
    [DebuggerNonUserCode]
    public SingleDebugTypeProxy(AcceptedLanguages.Single obj)
    {
      _obj = obj;
    }
    /// <returns>term argument</returns>
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Item
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return _obj.item;
      }
    }
  }

}
#nullable restore

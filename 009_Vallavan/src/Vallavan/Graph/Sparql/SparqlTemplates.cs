/*
 * Defines three data types for SPARQL templates: a binding that pairs a variable name with a value
 * of any type, a two-case parameter kind (a literal with an optional XML Schema data type, or a
 * URI with a prefix), and a parameter that pairs a name with such a kind. Each type gets
 * structural equality and hashing over all of its fields. The kind and parameter types also get an
 * ordering, with parameters sorted by name first and then by kind. The types share no state:
 * constructors set the fields and getter-only properties expose them. The F# core library supplies
 * the text formatting, generic comparison and default comparers they fall back on.
 */
namespace Vallavan.Graph.Sparql
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;

  /// <summary>
  /// Represents a variable name/literal value pair
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class TypedVariableBinding : global::System.IEquatable<TypedVariableBinding>, global::System.Collections.IStructuralEquatable
  {
    /// <summary>
    /// Backing field for Name. It is not readonly, but in this code only the constructor writes it,
    /// and it takes part in both equality and hashing.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string BindingName;

    /// <summary>
    /// Backing field for Value. It is typed as object, so equality and hashing go through the F#
    /// generic routines, which compare structured values such as arrays, tuples and records by
    /// content, not only by reference.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal object BindingValue;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string Name
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.BindingName;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public object Value
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.BindingValue;
      }
    }

    /// <summary>
    /// Stores both arguments unchanged and rejects nothing. A null name or value is allowed and is
    /// handled by the equality and hashing below, where a null name hashes as 0.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.Sparql.TypedVariableBinding))]
    public TypedVariableBinding(string name, object value)
    {
      this.BindingName = name;
      this.BindingValue = value;
    }

    /// <summary>
    /// The F# "%+A" format prints the record with its field names and values, not just the type
    /// name.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.TypedVariableBinding, string>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.TypedVariableBinding, string>, global::Microsoft.FSharp.Core.Unit, string, string>) new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.TypedVariableBinding, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Graph.Sparql.TypedVariableBinding>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Builds the hash from the value first and then the name. The comparer affects only the value;
    /// the name always uses string.GetHashCode. Both fields that Equals tests feed the hash, so
    /// bindings that are equal under the same comparer hash alike.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int hash = 0;
if (this != null)
{
  hash = 0;
  // Starting from 0, both shifts yield 0, so after this step hash = -1640531527 + valueHash. The
  // next step adds nameHash plus (hash << 6) + (hash >> 2) of this intermediate value, so swapping
  // the two steps would change every hash code but not equality.
  hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, this.BindingValue) + ((hash << 6) + (hash >> 2)));
  hash = -1640531527 + ((this.BindingName == null ? 0 : this.BindingName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
  return (int) hash;
}
else
{
  return 0;
}
    }

    /// <summary>
    /// Delegates to the structural overload with the F# GenericEqualityComparer, so the value is
    /// hashed structurally by default.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return (int) this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The names must match exactly, using ordinal, case-sensitive comparison where two nulls
    /// match, before the values are compared with the supplied comparer. A null argument gives
    /// false.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.Sparql.TypedVariableBinding obj, global::System.Collections.IEqualityComparer comp)
    {
if (this != null)
{
  if (obj != null)
  {
    if (string.Equals(this.BindingName, obj.BindingName))
    {
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, this.BindingValue, obj.BindingValue);
    }
    else
    {
      return false;
    }
  }
  else
  {
    return false;
  }
}
else
{
  return obj == null;
}
    }

    /// <summary>
    /// Uses "as", so a null argument or an object of another type yields false instead of throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      global::Vallavan.Graph.Sparql.TypedVariableBinding other = obj as global::Vallavan.Graph.Sparql.TypedVariableBinding;
      if (other != null)
      {
        return this.Equals(other, comp);
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Uses the same name test as the comparer overload, but compares the values with F# ER-mode
    /// equality, in which a floating NaN equals itself.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.Sparql.TypedVariableBinding obj)
    {
if (this != null)
{
  if (obj != null)
  {
    if (string.Equals(this.BindingName, obj.BindingName))
    {
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(this.BindingValue, obj.BindingValue);
    }
    else
    {
      return false;
    }
  }
  else
  {
    return false;
  }
}
else
{
  return obj == null;
}
    }

    /// <summary>
    /// A null argument or an object of another type yields false through "as"; otherwise this
    /// defers to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      global::Vallavan.Graph.Sparql.TypedVariableBinding other = obj as global::Vallavan.Graph.Sparql.TypedVariableBinding;
      if (other != null)
      {
        return this.Equals(other);
      }
      else
      {
        return false;
      }
    }
  }

  /// <summary>
  /// Represents the various types of template parameters.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Serializable]
  public abstract class SparqlTemplateType : global::System.IEquatable<global::Vallavan.Graph.Sparql.SparqlTemplateType>, global::System.IComparable<global::Vallavan.Graph.Sparql.SparqlTemplateType>, global::System.IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// The internal constructor keeps subclasses of this abstract base inside the assembly. The
    /// tag, cast and compare logic below assumes every instance is either a Literal or a Uri.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.Sparql.SparqlTemplateType))]
    internal SparqlTemplateType()
    {
    }

    /// <summary>
    /// Represents template parameters that have literal XML Schema values.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static global::Vallavan.Graph.Sparql.SparqlTemplateType NewLiteral(global::Microsoft.FSharp.Core.FSharpOption<XsType> _dataType)
    {
      // Stores the option unchanged, so None and each Some value are distinct for equality,
      // hashing and ordering.
      return (global::Vallavan.Graph.Sparql.SparqlTemplateType) (new global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal(_dataType));
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsLiteral
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return (object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal;
      }
    }

    /// <summary>
    /// Represents template parameters with URIs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static global::Vallavan.Graph.Sparql.SparqlTemplateType NewUri(string _prefix)
    {
      // Stores the prefix unchanged, and null is accepted. A null prefix hashes as 0, and
      // string.CompareOrdinal sorts null before any string.
      return (global::Vallavan.Graph.Sparql.SparqlTemplateType) (new global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri(_prefix));
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsUri
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return (object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri;
      }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        // Uri maps to 1 and anything else to 0, which matches the case indices in the
        // CompilationMapping attributes. These numbers decide ordering and equality between cases.
        return (int) ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal object __DebugDisplay()
    {
      // Supplies the text for the DebuggerDisplay attribute, where "nq" drops the surrounding
      // quotes. It uses a different F# format string than ToString.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateType, string>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateType, string>, global::Microsoft.FSharp.Core.Unit, string, string>) new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateType, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateType, string>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateType, string>, global::Microsoft.FSharp.Core.Unit, string, string>) new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateType, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Graph.Sparql.SparqlTemplateType>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders first by case and then within the case. A Literal against a Uri gives 0 - 1 = -1, so
    /// every Literal sorts before every Uri. Two Uri values compare their prefixes ordinally, and
    /// two Literal values compare their data-type options with F# generic comparison. A null
    /// argument sorts below any instance, because this returns 1.
    /// </summary>
    public int CompareTo(global::Vallavan.Graph.Sparql.SparqlTemplateType obj)
    {
if (this != null)
{
  if (obj != null)
  {
    int thisTag = (int) ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
int otherTag = (int) ((object) obj is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
if (thisTag == otherTag)
{
  if ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal)
  {
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) this);
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal otherCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) obj);
    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<XsType>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, thisCase._dataType, otherCase._dataType);
  }
  else
  {
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) this);
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri otherCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) obj);
    return string.CompareOrdinal(thisCase._prefix, otherCase._prefix);
  }
}
else
{
  // The tags are only 0 or 1, so this difference is always -1 or 1 here.
  return (int) (thisTag - otherTag);
}
  }
  else
  {
    return 1;
  }
}
else
{
  if (obj != null)
  {
    return -1;
  }
  else
  {
    return 0;
  }
}
    }

    /// <summary>
    /// The direct cast throws InvalidCastException for an argument of another type. A null argument
    /// passes the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return (int) this.CompareTo((global::Vallavan.Graph.Sparql.SparqlTemplateType) obj);
    }

    /// <summary>
    /// Behaves like the typed overload, except that the caller's comparer is used for Literal data
    /// types. Uri prefixes are still compared ordinally, whatever comparer is passed.
    /// SparqlTemplateParameter calls this overload when its names are equal.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      global::Vallavan.Graph.Sparql.SparqlTemplateType other = (global::Vallavan.Graph.Sparql.SparqlTemplateType) obj;
if (this != null)
{
  if ((global::Vallavan.Graph.Sparql.SparqlTemplateType) obj != null)
  {
    int thisTag = (int) ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
int otherTag = (int) ((object) other is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
if (thisTag == otherTag)
{
  if ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal)
  {
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) this);
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal otherCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) other);
    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<XsType>>(comp, thisCase._dataType, otherCase._dataType);
  }
  else
  {
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) this);
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri otherCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) other);
    return string.CompareOrdinal(thisCase._prefix, otherCase._prefix);
  }
}
else
{
  return (int) (thisTag - otherTag);
}
  }
  else
  {
    return 1;
  }
}
else
{
  if ((global::Vallavan.Graph.Sparql.SparqlTemplateType) obj != null)
  {
    return -1;
  }
  else
  {
    return 0;
  }
}
    }

    /// <summary>
    /// Seeds the hash with the case tag before mixing in the field hash, so a Literal and a Uri
    /// whose field hashes coincide still get different results. For a Uri the seed 1 gives (1
    /// &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the result is -1640531527 + prefixHash + 64; a Literal
    /// adds 0 instead.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int outres = 0;
if (this != null)
{
  if ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal)
  {
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) this);
    outres = 0;
    outres = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<XsType>>(comp, thisCase._dataType) + ((outres << 6) + (outres >> 2)));
    return (int) outres;
  }
  else
  {
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) this);
    outres = 1;
    // The prefix hash ignores the comparer and always uses string.GetHashCode. A null prefix
    // contributes 0.
    outres = -1640531527 + ((thisCase._prefix == null ? 0 : thisCase._prefix.GetHashCode()) + ((outres << 6) + (outres >> 2)));
    return (int) outres;
  }
}
else
{
  return 0;
}
    }

    /// <summary>
    /// Delegates to the structural overload with the F# GenericEqualityComparer.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return (int) this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The cases must match by tag first, so a Literal never equals a Uri. Literal data types are
    /// compared with the supplied comparer, and Uri prefixes with ordinal string equality, where
    /// two null prefixes count as equal.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.Sparql.SparqlTemplateType obj, global::System.Collections.IEqualityComparer comp)
    {
if (this != null)
{
  if (obj != null)
  {
    int thisTag = (int) ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
int otherTag = (int) ((object) obj is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
if (thisTag != otherTag)
{
  return false;
}
else
{
  if ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal)
  {
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) this);
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal otherCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) obj);
    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<XsType>>(comp, thisCase._dataType, otherCase._dataType);
  }
  else
  {
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) this);
    global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri otherCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) obj);
    return string.Equals(thisCase._prefix, otherCase._prefix);
  }
}
  }
  else
  {
    return false;
  }
}
else
{
  return obj == null;
}
    }

    /// <summary>
    /// A null argument or an object of another type yields false through "as", and never throws.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      global::Vallavan.Graph.Sparql.SparqlTemplateType other = obj as global::Vallavan.Graph.Sparql.SparqlTemplateType;
      if (other != null)
      {
        return this.Equals(other, comp);
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Follows the same case-then-field steps as the comparer overload, but compares Literal data
    /// types with F# ER-mode equality instead of a passed comparer.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.Sparql.SparqlTemplateType obj)
    {
if (this != null)
{
  if (obj != null)
  {
    int thisTag = (int) ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
int otherTag = (int) ((object) obj is global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri ? 1 : 0);
if (thisTag != otherTag)
{
  return false;
}
else if ((object) this is global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal)
{
  global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) this);
  global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal otherCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal) ((object) obj);
  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<XsType>>(thisCase._dataType, otherCase._dataType);
}
else
{
  global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri thisCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) this);
  global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri otherCase = (global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri) ((object) obj);
  return string.Equals(thisCase._prefix, otherCase._prefix);
}
  }
  else
  {
    return false;
  }
}
else
{
  return obj == null;
}
    }

    /// <summary>
    /// A null argument or an object of another type yields false; otherwise this defers to the
    /// typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      global::Vallavan.Graph.Sparql.SparqlTemplateType other = obj as global::Vallavan.Graph.Sparql.SparqlTemplateType;
      if (other != null)
      {
        return this.Equals(other);
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// The literal case holds only the optional data type. The base class reads its field directly
    /// after a cast, without going through the property.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Graph.Sparql.SparqlTemplateType.LiteralDebugView))]
    public class Literal : global::Vallavan.Graph.Sparql.SparqlTemplateType
    {
      /// <summary>
      /// Readonly, so the internal constructor reached through NewLiteral is the only place it is
      /// set.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Microsoft.FSharp.Core.FSharpOption<XsType> _dataType;

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::Microsoft.FSharp.Core.FSharpOption<XsType> dataType
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get
        {
          return this._dataType;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.Sparql.SparqlTemplateType))]
      internal Literal(global::Microsoft.FSharp.Core.FSharpOption<XsType> _dataType)
      {
        this._dataType = _dataType;
      }
    }

    /// <summary>
    /// Represents template parameters with URIs.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Graph.Sparql.SparqlTemplateType.UriDebugView))]
    public class Uri : global::Vallavan.Graph.Sparql.SparqlTemplateType
    {
      /// <summary>
      /// Readonly backing field for the URI case. The base class's compare, hash and equality
      /// methods read it directly after a cast.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _prefix;

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string prefix
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get
        {
          return this._prefix;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.Sparql.SparqlTemplateType))]
      internal Uri(string _prefix)
      {
        this._prefix = _prefix;
      }
    }

    /// <summary>
    /// Debugger proxy named by the DebuggerTypeProxy attribute on Literal. It shows dataType and
    /// hides the wrapped instance.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class LiteralDebugView
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal _obj;

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public global::Microsoft.FSharp.Core.FSharpOption<XsType> dataType
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get
        {
          return this._obj._dataType;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.Sparql.SparqlTemplateType))]
      public LiteralDebugView(global::Vallavan.Graph.Sparql.SparqlTemplateType.Literal obj)
      {
        this._obj = obj;
      }
    }

    /// <summary>
    /// Debugger proxy named by the DebuggerTypeProxy attribute on Uri. It shows prefix and hides
    /// the wrapped instance.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class UriDebugView
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri _obj;

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string prefix
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get
        {
          return this._obj._prefix;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.Sparql.SparqlTemplateType))]
      public UriDebugView(global::Vallavan.Graph.Sparql.SparqlTemplateType.Uri obj)
      {
        this._obj = obj;
      }
    }
  }

  /// <summary>
  /// Represents a parameter to a SPARQL query or update template.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  [global::System.Serializable]
  public sealed class SparqlTemplateParameter : global::System.IEquatable<global::Vallavan.Graph.Sparql.SparqlTemplateParameter>, global::System.IComparable<global::Vallavan.Graph.Sparql.SparqlTemplateParameter>, global::System.IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Backing field for Name. It is the primary sort key and must match exactly for equality.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string ParameterName;

    /// <summary>
    /// Backing field for Type. Nothing checks it for null, yet hashing, equality and comparison of
    /// equal names call its methods directly, so a null type throws NullReferenceException in those
    /// paths.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.Graph.Sparql.SparqlTemplateType ParameterType;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string Name
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.ParameterName;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public global::Vallavan.Graph.Sparql.SparqlTemplateType Type
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.ParameterType;
      }
    }

    /// <summary>
    /// Stores both arguments as given, with no validation.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::Vallavan.Graph.Sparql.SparqlTemplateParameter))]
    public SparqlTemplateParameter(string name, global::Vallavan.Graph.Sparql.SparqlTemplateType type)
    {
      this.ParameterName = name;
      this.ParameterType = type;
    }

    /// <summary>
    /// The F# "%+A" format prints the record with its field names, and the type is printed by its
    /// own formatting.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateParameter, string>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateParameter, string>, global::Microsoft.FSharp.Core.Unit, string, string>) new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Graph.Sparql.SparqlTemplateParameter, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Graph.Sparql.SparqlTemplateParameter>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Sorts by Name with ordinal comparison and breaks ties by Type. For example, "b" against "a"
    /// returns a positive value at once. Two parameters named "x" with a Literal and a Uri type
    /// fall through to the type comparison, which returns -1. A null argument sorts below any
    /// instance, because this returns 1.
    /// </summary>
    public int CompareTo(global::Vallavan.Graph.Sparql.SparqlTemplateParameter obj)
    {
if (this != null)
{
  if (obj != null)
  {
    global::System.Collections.IComparer comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
int result = string.CompareOrdinal(this.Name, obj.Name);
if (result < 0)
{
  return (int) result;
}
else if (result > 0)
{
  return (int) result;
}
else
{
  comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
  global::Vallavan.Graph.Sparql.SparqlTemplateType thisType =  this.Type;
  global::Vallavan.Graph.Sparql.SparqlTemplateType otherType =  obj.Type;
  // Calls the structural overload of the type comparison with F# GenericComparer, so Literal data
  // types are compared generically.
  return thisType.CompareTo((object) otherType, comp);
}
  }
  else
  {
    return 1;
  }
}
else
{
  if (obj != null)
  {
    return -1;
  }
  else
  {
    return 0;
  }
}
    }

    /// <summary>
    /// The direct cast throws InvalidCastException for an argument of another type. A null argument
    /// yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return (int) this.CompareTo((global::Vallavan.Graph.Sparql.SparqlTemplateParameter) obj);
    }

    /// <summary>
    /// Passes the caller's comparer on to the type comparison. The names are still compared
    /// ordinally, whatever comparer is given.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      global::Vallavan.Graph.Sparql.SparqlTemplateParameter other = (global::Vallavan.Graph.Sparql.SparqlTemplateParameter) obj;
if (this != null)
{
  if ((global::Vallavan.Graph.Sparql.SparqlTemplateParameter) obj != null)
  {
    int result = string.CompareOrdinal(this.Name, other.Name);
if (result < 0)
{
  return (int) result;
}
else if (result > 0)
{
  return (int) result;
}
else
{
  global::Vallavan.Graph.Sparql.SparqlTemplateType thisType =  this.Type;
  global::Vallavan.Graph.Sparql.SparqlTemplateType otherType =  other.Type;
  return thisType.CompareTo((object) otherType, comp);
}
  }
  else
  {
    return 1;
  }
}
else
{
  if ((global::Vallavan.Graph.Sparql.SparqlTemplateParameter) obj != null)
  {
    return -1;
  }
  else
  {
    return 0;
  }
}
    }

    /// <summary>
    /// Hashes Type first and then Name, mixing them the same way as TypedVariableBinding. Starting
    /// from 0, the first step yields -1640531527 + typeHash, and the name hash then adds to the
    /// shifted result.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int hash = 0;
if (this != null)
{
  hash = 0;
  hash = -1640531527 + (this.Type.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
  hash = -1640531527 + ((this.Name == null ? 0 : this.Name.GetHashCode()) + ((hash << 6) + (hash >> 2)));
  return (int) hash;
}
else
{
  return 0;
}
    }

    /// <summary>
    /// Delegates to the structural overload with the F# GenericEqualityComparer, which the type's
    /// hash also receives.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return (int) this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The names must match ordinally, with two nulls counting as equal, and then the types are
    /// compared with the supplied comparer. A null argument gives false.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.Sparql.SparqlTemplateParameter obj, global::System.Collections.IEqualityComparer comp)
    {
if (this != null)
{
  if (obj != null)
  {
    if (string.Equals(this.Name, obj.Name))
    {
      return this.Type.Equals(obj.Type, comp);
    }
    else
    {
      return false;
    }
  }
  else
  {
    return false;
  }
}
else
{
  return obj == null;
}
    }

    /// <summary>
    /// A null argument or an object of another type yields false through "as".
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      global::Vallavan.Graph.Sparql.SparqlTemplateParameter other = obj as global::Vallavan.Graph.Sparql.SparqlTemplateParameter;
      if (other != null)
      {
        return this.Equals(other, comp);
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Uses the same name test, then the typed equality of SparqlTemplateType, which compares
    /// Literal data types in F# ER mode.
    /// </summary>
    public bool Equals(global::Vallavan.Graph.Sparql.SparqlTemplateParameter obj)
    {
if (this != null)
{
  if (obj != null)
  {
    if (string.Equals(this.Name, obj.Name))
    {
      return this.Type.Equals(obj.Type);
    }
    else
    {
      return false;
    }
  }
  else
  {
    return false;
  }
}
else
{
  return obj == null;
}
    }

    /// <summary>
    /// A null argument or an object of another type yields false; otherwise this defers to the
    /// typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      global::Vallavan.Graph.Sparql.SparqlTemplateParameter other = obj as global::Vallavan.Graph.Sparql.SparqlTemplateParameter;
      if (other != null)
      {
        return this.Equals(other);
      }
      else
      {
        return false;
      }
    }
  }
}

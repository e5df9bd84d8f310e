/*
 * Pairs a variable name with an RdfValue and gives the pair value semantics. Ordering compares
 * names ordinally and falls back to the value's own CompareTo only when the names match. Equality
 * likewise needs an ordinal name match before it asks the value. Hashing mixes the value hash with
 * the name hash. The overloads that take a comparer pass it to the value only; the parameterless
 * ones use the F# generic defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace Vallavan.Graph
{
  [global::System.Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class SparqlVariableBinding : IEquatable<SparqlVariableBinding>, IStructuralEquatable, IComparable<SparqlVariableBinding>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string bindingName;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly RdfValue bindingValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name
    {
      [DebuggerNonUserCode]
      get
      {
        return this.bindingName;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public RdfValue Value
    {
      [DebuggerNonUserCode]
      get
      {
        return this.bindingValue;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlVariableBinding))]
    public SparqlVariableBinding(string name, RdfValue value)
    {
      // Both arguments are stored unvalidated. A null name is handled below: it hashes as 0, and
      // string.Equals accepts null.
      this.bindingName = name;
      this.bindingValue = value;
    }

    public override string ToString()
    {
      return PrintFormatToString(new PrintfFormat<FSharpFunc<SparqlVariableBinding, string>, Unit, string, string, SparqlVariableBinding>("%+A")).Invoke(this);
    }

    public int CompareTo(SparqlVariableBinding obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int result;
          System.Collections.IComparer comparer = GenericComparer;
          // Ordinal comparison goes by UTF-16 code unit, so "Z" (0x5A) sorts before "a" (0x61).
          // Any nonzero result is returned unchanged, so values are looked at only when the names
          // are equal.
          result = string.CompareOrdinal(this.bindingName, obj.bindingName);
          
          if (result < 0)
          {
            return result;
          }
          else if (result > 0)
          {
            return result;
          }
          else
          {
            comparer = GenericComparer;
            RdfValue left = this.bindingValue;
            RdfValue right = obj.bindingValue;
            // The names tie, so the value decides, using the F# generic comparer.
            return left.CompareTo(right, comparer);
          }
        }
        else
        {
          return 1;
        }
      }
      else
      {
        return obj != null ? -1 : 0;
      }
    }

    public int CompareTo(object obj)
    {
      return this.CompareTo((SparqlVariableBinding)obj);
    }

    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      // The cast runs before the null check. A wrong type throws InvalidCastException, while null
      // reaches the branch that returns 1.
      SparqlVariableBinding obj2 = (SparqlVariableBinding)obj;
      if (this != null)
      {
        if (obj != null)
        {
          int result;
          result = string.CompareOrdinal(this.bindingName, obj2.bindingName);
          
          if (result < 0)
          {
            return result;
          }
          else if (result > 0)
          {
            return result;
          }
          else
          {
            RdfValue left = this.bindingValue;
            RdfValue right = obj2.bindingValue;
            // Here the caller's comparer decides the order of the values.
            return left.CompareTo(right, comp);
          }
        }
        else
        {
          return 1;
        }
      }
      else
      {
        return obj != null ? -1 : 0;
      }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // The value hash goes in first and the name second. With K = -1640531527 and num starting
        // at 0, step one gives K + hv and step two gives K + hn + (num << 6) + (num >> 2).
        // Swapping the fields therefore changes the hash. A null name adds 0.
        num = -1640531527 + (this.bindingValue.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((this.bindingName != null ? this.bindingName.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
        return num;
      }
      else
      {
        return 0;
      }
    }

    public override sealed int GetHashCode()
    {
      return this.GetHashCode(GenericEqualityComparer);
    }

    public bool Equals(SparqlVariableBinding obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // string.Equals is ordinal and case-sensitive, so "x" and "X" differ and the value is
          // never consulted.
          if (string.Equals(this.bindingName, obj.bindingName))
          {
            RdfValue left = this.bindingValue;
            RdfValue right = obj.bindingValue;
            // The caller's comparer is passed on to the value's equality.
            return left.Equals(right, comp);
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
        return !(obj != null);
      }
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      object obj2;
      // The as-cast turns null or a foreign type into false instead of an exception.
      return (obj2 = obj as SparqlVariableBinding) != null && this.Equals((SparqlVariableBinding)obj2, comp);
    }

    public bool Equals(SparqlVariableBinding obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.bindingName, obj.bindingName))
          {
            // Plain value equality with no comparer, after the same ordinal name check.
            return this.bindingValue.Equals(obj.bindingValue);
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
        return !(obj != null);
      }
    }

    public override sealed bool Equals(object obj)
    {
      object obj2;
      return (obj2 = obj as SparqlVariableBinding) != null && this.Equals((SparqlVariableBinding)obj2);
    }
  }
}

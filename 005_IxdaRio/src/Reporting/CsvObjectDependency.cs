/*
 * Holds one dependency row as seven strings: a dependency type, then the type, namespace and name
 * of a source object and of a target object. It is an F# record, so each field has a public
 * backing field and a settable property, and the equality, hashing and ordering members are
 * spelled out below. Equality compares all seven strings. Ordering compares DependencyType, then
 * SourceObjectType, and hands any tie to CsvDependencyHelpers. Hashing is also done by
 * CsvDependencyHelpers.
 */
using System;
using System.Runtime;
using System.Collections;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.FSharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Quotations;
using SingleInstance;

namespace IxdaRio.Reporting
{
  /// <summary>
  /// The property setters make instances mutable, so changing a field after an instance has been
  /// put into a set or a sorted list changes how it equates and compares there.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class CsvObjectDependency : IEquatable<CsvObjectDependency>, IStructuralEquatable, IComparable<CsvObjectDependency>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Backing fields are public but hidden from the debugger, so the properties are shown instead;
    /// the equality and comparison code reads these fields directly.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string DependencyTypeValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string SourceObjectTypeValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string SourceObjectNamespaceValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string SourceObjectNameValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string TargetObjectTypeValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string TargetObjectNamespaceValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string TargetObjectNameValue;

    /// <summary>
    /// The CompilationMapping index is the field's position in the record, 0 to 6, matching the
    /// order of the constructor parameters.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string DependencyType
    {
      [DebuggerNonUserCode]
      get
      {
        return DependencyTypeValue;
      }
      [DebuggerNonUserCode]
      set
      {
        DependencyTypeValue = value;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string SourceObjectType
    {
      [DebuggerNonUserCode]
      get
      {
        return SourceObjectTypeValue;
      }
      [DebuggerNonUserCode]
      set
      {
        SourceObjectTypeValue = value;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string SourceObjectNamespace
    {
      [DebuggerNonUserCode]
      get
      {
        return SourceObjectNamespaceValue;
      }
      [DebuggerNonUserCode]
      set
      {
        SourceObjectNamespaceValue = value;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string SourceObjectName
    {
      [DebuggerNonUserCode]
      get
      {
        return SourceObjectNameValue;
      }
      [DebuggerNonUserCode]
      set
      {
        SourceObjectNameValue = value;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string TargetObjectType
    {
      [DebuggerNonUserCode]
      get
      {
        return TargetObjectTypeValue;
      }
      [DebuggerNonUserCode]
      set
      {
        TargetObjectTypeValue = value;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string TargetObjectNamespace
    {
      [DebuggerNonUserCode]
      get
      {
        return TargetObjectNamespaceValue;
      }
      [DebuggerNonUserCode]
      set
      {
        TargetObjectNamespaceValue = value;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public string TargetObjectName
    {
      [DebuggerNonUserCode]
      get
      {
        return TargetObjectNameValue;
      }
      [DebuggerNonUserCode]
      set
      {
        TargetObjectNameValue = value;
      }
    }

    /// <summary>
    /// DynamicDependency tells the trimmer to keep every public and non-public field and property
    /// of this type wherever the constructor is kept, so reflection-based printing such as %A still
    /// finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CsvObjectDependency))]
    public CsvObjectDependency(string dependencyType, string sourceObjectType, string sourceObjectNamespace, string sourceObjectName, string targetObjectType, string targetObjectNamespace, string targetObjectName)
    {
      // Arguments are stored exactly as given; null and empty strings are accepted and nothing is
      // validated.
      DependencyTypeValue = dependencyType;
      SourceObjectTypeValue = sourceObjectType;
      SourceObjectNamespaceValue = sourceObjectNamespace;
      SourceObjectNameValue = sourceObjectName;
      TargetObjectTypeValue = targetObjectType;
      TargetObjectNamespaceValue = targetObjectNamespace;
      TargetObjectNameValue = targetObjectName;
    }

    public override string ToString()
    {
      // %+A prints the record with each field's name and value using F# structured formatting; the
      // format object is rebuilt on every call.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CsvObjectDependency, string>>(new PrintfFormat<FSharpFunc<CsvObjectDependency, string>, Unit, string, string, CsvObjectDependency>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Compares ordinally, by character code, so results are not limited to -1, 0 and 1. For
    /// example, comparing DependencyType "Call" with "Read" returns the gap between 'C' and 'R',
    /// which is negative. A null field sorts before any non-null one.
    /// </summary>
    public int CompareTo(CsvObjectDependency obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num;
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          num = string.CompareOrdinal(DependencyTypeValue, obj.DependencyTypeValue);
          if (num < 0)
          {
            return num;
          }
          else if (num > 0)
          {
            return num;
          }
          else
          {
            genericComparer = LanguagePrimitives.GenericComparer;
            int num2 = string.CompareOrdinal(SourceObjectTypeValue, obj.SourceObjectTypeValue);
            if (num2 < 0)
            {
              return num2;
            }
            else if (num2 > 0)
            {
              return num2;
            }
            else
            {
              // Only when both DependencyType and SourceObjectType are ordinally equal does the
              // helper decide the order.
              return CsvDependencyHelpers.CompareDependencies(this, obj, null);
            }
          }
        }
        else
        {
          // A non-null instance sorts after a null argument.
          return 1;
        }
      }
      else if (obj != null)
      {
        return -1;
      }
      else
      {
        return 0;
      }
    }

    public int CompareTo(object obj)
    {
      // A null argument casts without error and yields 1; an argument of any other type makes the
      // cast throw InvalidCastException.
      return CompareTo((CsvObjectDependency)obj);
    }

    /// <summary>
    /// Breaks ties on the first two fields the same way as the typed overload, except that ties go
    /// to CompareDependenciesDirect rather than CompareDependencies.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      CsvObjectDependency csvObjectDependency = (CsvObjectDependency)obj;
      if (this != null)
      {
        if ((CsvObjectDependency)obj != null)
        {
          int num = string.CompareOrdinal(DependencyTypeValue, csvObjectDependency.DependencyTypeValue);
          if (num < 0)
          {
            return num;
          }
          else if (num > 0)
          {
            return num;
          }
          else
          {
            int num2 = string.CompareOrdinal(SourceObjectTypeValue, csvObjectDependency.SourceObjectTypeValue);
            if (num2 < 0)
            {
              return num2;
            }
            else if (num2 > 0)
            {
              return num2;
            }
            else
            {
              return CsvDependencyHelpers.CompareDependenciesDirect(this, csvObjectDependency, null);
            }
          }
        }
        else
        {
          return 1;
        }
      }
      else if ((CsvObjectDependency)obj != null)
      {
        return -1;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// The hash value comes from CsvDependencyHelpers.GetDependencyHash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        return CsvDependencyHelpers.GetDependencyHash(this, null);
      }
      else
      {
        return 0;
      }
    }

    public sealed override int GetHashCode()
    {
      // Goes through the structural overload, so both hashing entry points return the same value.
      return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the seven fields in declaration order with ordinal, case-sensitive string.Equals
    /// and stops at the first mismatch; two null fields count as equal. For example, two records
    /// that differ only in TargetObjectName pass six checks and fail on the last one.
    /// </summary>
    public bool Equals(CsvObjectDependency obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(DependencyTypeValue, obj.DependencyTypeValue))
          {
            if (string.Equals(SourceObjectTypeValue, obj.SourceObjectTypeValue))
            {
              if (string.Equals(SourceObjectNamespaceValue, obj.SourceObjectNamespaceValue))
              {
                if (string.Equals(SourceObjectNameValue, obj.SourceObjectNameValue))
                {
                  if (string.Equals(TargetObjectTypeValue, obj.TargetObjectTypeValue))
                  {
                    if (string.Equals(TargetObjectNamespaceValue, obj.TargetObjectNamespaceValue))
                    {
                      return string.Equals(TargetObjectNameValue, obj.TargetObjectNameValue);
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
          // A non-null instance never equals null.
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      CsvObjectDependency csvObjectDependency = this;
      // The as cast gives null both for a null argument and for an argument of another type, so
      // either case returns false.
      CsvObjectDependency csvObjectDependency2 = obj as CsvObjectDependency;
      if (csvObjectDependency2 != null)
      {
        return csvObjectDependency.Equals(csvObjectDependency2, comp);
      }
      return false;
    }

    /// <summary>
    /// Makes the same field-by-field check as the comparer overload; this is the version used by
    /// IEquatable and by the object override.
    /// </summary>
    public bool Equals(CsvObjectDependency obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(DependencyTypeValue, obj.DependencyTypeValue))
          {
            if (string.Equals(SourceObjectTypeValue, obj.SourceObjectTypeValue))
            {
              if (string.Equals(SourceObjectNamespaceValue, obj.SourceObjectNamespaceValue))
              {
                if (string.Equals(SourceObjectNameValue, obj.SourceObjectNameValue))
                {
                  if (string.Equals(TargetObjectTypeValue, obj.TargetObjectTypeValue))
                  {
                    if (string.Equals(TargetObjectNamespaceValue, obj.TargetObjectNamespaceValue))
                    {
                      return string.Equals(TargetObjectNameValue, obj.TargetObjectNameValue);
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
          return false;
        }
      }
      else
      {
        return obj == null;
      }
    }

    public sealed override bool Equals(object obj)
    {
      // Null and non-CsvObjectDependency arguments both end in false here, without reaching the
      // typed check.
      CsvObjectDependency obj2 = obj as CsvObjectDependency;
      if (obj2 != null)
      {
        return Equals(obj2);
      }
      return false;
    }
  }
}

/*
 * Wraps an immutable F# set of variable-name strings and gives it value semantics: two instances
 * are equal, hash alike and order alike exactly when their sets do. Each comparison, equality and
 * hash method first handles a null other side, then passes the single field to the F# generic
 * helpers. The overloads that take a comparer pass it through, and the parameterless ones use the
 * F# generic defaults.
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
  public sealed class SparqlHead : IEquatable<SparqlHead>, IStructuralEquatable, IComparable<SparqlHead>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpSet<string> variableNames;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpSet<string> VariableNames
    {
      [DebuggerNonUserCode]
      get
      {
        return this.variableNames;
      }
    }

    /// <summary>
    /// The attribute tells the trimmer to keep this type's fields and properties, so
    /// reflection-based code such as the %+A printing in ToString can still see them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlHead))]
    public SparqlHead(FSharpSet<string> variableNames)
    {
      // The set is stored as given, with no null check. F# sets are immutable, so nothing can
      // change it through this reference.
      this.variableNames = variableNames;
    }

    public override string ToString()
    {
      // Uses the F# "%+A" structured printer, so the output shows the field and its contents
      // rather than a bare type name.
      return PrintFormatToString(new PrintfFormat<FSharpFunc<SparqlHead, string>, Unit, string, string, SparqlHead>("%+A")).Invoke(this);
    }

    public int CompareTo(SparqlHead obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // A non-null head sorts after null (1), and null ties with null (0). Otherwise the order
          // is the F# set ordering of the two name sets.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpSet<string>>(GenericComparer, this.variableNames, obj.variableNames);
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
      // An argument of another type fails the cast with InvalidCastException. A null argument
      // passes the cast and yields 1.
      return this.CompareTo((SparqlHead)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
      SparqlHead obj2 = (SparqlHead)obj;
      if (this != null)
      {
        if (obj != null)
        {
          // Same null rules as the typed CompareTo, but the caller's comparer orders the sets.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpSet<string>>(comp, this.variableNames, obj2.variableNames);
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
        // num starts at 0, so both shift terms are 0 and the result is the set hash plus
        // -1640531527, with unchecked wraparound. A set hash of 5 gives -1640531522.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpSet<string>>(comp, this.variableNames) + ((num << 6) + (num >> 2)));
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

    public bool Equals(SparqlHead obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpSet<string>>(comp, this.variableNames, obj.variableNames);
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
      // The as-cast makes null or any other type simply unequal instead of throwing.
      return (obj2 = obj as SparqlHead) != null && this.Equals((SparqlHead)obj2, comp);
    }

    public bool Equals(SparqlHead obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Compares set contents directly, with no comparer. Null equals only null.
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpSet<string>>(this.variableNames, obj.variableNames);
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
      return (obj2 = obj as SparqlHead) != null && this.Equals((SparqlHead)obj2);
    }
  }
}

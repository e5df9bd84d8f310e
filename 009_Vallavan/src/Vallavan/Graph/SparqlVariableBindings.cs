/*
 * Holds an immutable array of variable bindings and looks up values by variable name. Equality,
 * hashing and ordering come from that array through the F# generic helpers, with a null other side
 * handled first. TryFind runs Block.tryFind with a name filter over the array and unwraps the
 * result to its RdfValue; Item builds on TryFind and turns a miss into an exception. The overloads
 * that take a comparer pass it to the array helpers.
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
  public sealed class SparqlVariableBindings : IEquatable<SparqlVariableBindings>, IStructuralEquatable, IComparable<SparqlVariableBindings>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<SparqlVariableBinding> items;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public ImmutableArray<SparqlVariableBinding> Bindings
    {
      [DebuggerNonUserCode]
      get
      {
        return this.items;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SparqlVariableBindings))]
    public SparqlVariableBindings(ImmutableArray<SparqlVariableBinding> bindings)
    {
      this.items = bindings;
    }

    public override string ToString()
    {
      return PrintFormatToString(new PrintfFormat<FSharpFunc<SparqlVariableBindings, string>, Unit, string, string, SparqlVariableBindings>("%+A")).Invoke(this);
    }

    public int CompareTo(SparqlVariableBindings obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Null sorts before any instance. Otherwise the two arrays are compared with the F#
          // generic comparer.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ImmutableArray<SparqlVariableBinding>>(GenericComparer, this.items, obj.items);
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
      return this.CompareTo((SparqlVariableBindings)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
      // A wrong type throws InvalidCastException on the cast. Null gets past the cast and yields
      // 1.
      SparqlVariableBindings obj2 = (SparqlVariableBindings)obj;
      if (this != null)
      {
        if (obj != null)
        {
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ImmutableArray<SparqlVariableBinding>>(comp, this.items, obj2.items);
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
        // num is 0, so the result is the array hash plus -1640531527, wrapping on overflow.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ImmutableArray<SparqlVariableBinding>>(comp, this.items) + ((num << 6) + (num >> 2)));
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

    public bool Equals(SparqlVariableBindings obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // The caller's comparer is used on the arrays. Null equals only null.
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ImmutableArray<SparqlVariableBinding>>(comp, this.items, obj.items);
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
      return (obj2 = obj as SparqlVariableBindings) != null && this.Equals((SparqlVariableBindings)obj2, comp);
    }

    public FSharpOption<RdfValue> TryFind(string name)
    {
      // Block.tryFind gives back an F# option, and None is represented as null, hence the null
      // test below.
      FSharpOption<SparqlVariableBinding> fSharpOption = Block.tryFind<SparqlVariableBinding>(new Helpers.SparqlFilters.VariableNameFilter(name), this.items);
      FSharpOption<SparqlVariableBinding> fSharpOption2;
      if (fSharpOption != null)
      {
        fSharpOption2 = fSharpOption;
      }
      else
      {
        return null;
      }
      SparqlVariableBinding value = fSharpOption2.Value;
      // Only the value is returned; the binding's name is dropped.
      return FSharpOption<RdfValue>.Some(value.bindingValue);
    }

    public RdfValue Item(string name)
    {
      SparqlVariableBindings obj = this;
      // Item is the throwing form of TryFind. A name with no binding raises a plain
      // System.Exception such as "Could not find variable age".
      FSharpOption<RdfValue> fSharpOption = obj.TryFind(name);
      if (fSharpOption == null)
      {
        string msg = "Could not find variable " + name;
        throw new Exception(msg);
      }
      return fSharpOption.Value;
    }

    public bool Equals(SparqlVariableBindings obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Plain array equality with no comparer. Null equals only null.
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ImmutableArray<SparqlVariableBinding>>(this.items, obj.items);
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
      SparqlVariableBindings obj2;
      // The as-cast makes null or another type unequal without throwing.
      return (obj2 = obj as SparqlVariableBindings) != null && this.Equals(obj2);
    }
  }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
  /// <summary>A tree-like index result.</summary>
  /// <param name="indexNodes">A set of resulting index nodes.</param>
  /// <param name="usesDotNetType">True if the object uses a 'dotnet' tagged type, else False.</param>
  [Serializable()]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ObjectSymbolIndexResult<T> : IEquatable<ObjectSymbolIndexResult<T>>, IStructuralEquatable
  {
    /// <summary>A set of resulting index nodes.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IEnumerable<ObjectIndexSearchResult<T>> indexNodes;
    /// <summary>True if the object uses a 'dotnet' tagged type, else False.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Boolean usesDotNetType;
  
    /// <summary>A set of resulting index nodes.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IEnumerable<ObjectIndexSearchResult<T>> IndexNodes
    {
      [DebuggerNonUserCode]
      get { return this.indexNodes; }
    }
    
    /// <summary>True if the object uses a 'dotnet' tagged type, else False.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Boolean UsesDotNetType
    {
      [DebuggerNonUserCode]
      get { return this.usesDotNetType; }
    }
  
    /// <summary>A tree-like index result.</summary>
    /// <param name="indexNodes">A set of resulting index nodes.</param>
    /// <param name="usesDotNetType">True if the object uses a 'dotnet' tagged type, else False.</param>
    public ObjectSymbolIndexResult(IEnumerable<ObjectIndexSearchResult<T>> indexNodes,Boolean usesDotNetType)
    {
      this.indexNodes = indexNodes;
      this.usesDotNetType = usesDotNetType;
    }
  
    public override String ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectSymbolIndexResult<T>, String>>(new PrintfFormat<FSharpFunc<ObjectSymbolIndexResult<T>, String>, Unit, String, String, ObjectSymbolIndexResult<T>>("%+A")).Invoke(this);
    }
  
    public Int32 GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        Int32 num = 0;
        // The flag is folded in first as 0 or 1, then the nodes sequence, following the
        // reverse-field order.
        num = (-1640531527 + ((this.usesDotNetType ? 1 : 0) + (num << 6) + (num >> 2)));
        // IndexNodes is an IEnumerable, so hashing it may enumerate it. A lazy sequence can run
        // again each time, and an endless one never finishes.
        num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IEnumerable<ObjectIndexSearchResult<T>>>(comp, this.indexNodes) + (num << 6) + (num >> 2)));
        return num;
      }
      return 0;
    }
  
    public sealed override Int32 GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
  
    public Boolean Equals(Object obj,IEqualityComparer comp)
    {
      if (this != null)
      {
        ObjectSymbolIndexResult<T> objectSymbolIndexResult = obj as ObjectSymbolIndexResult<T>;
        if (objectSymbolIndexResult != null)
        {
          // The sequences are compared before the flag, so two results with different flags may
          // still enumerate both sequences fully first.
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IEnumerable<ObjectIndexSearchResult<T>>>(comp, this.indexNodes, objectSymbolIndexResult.indexNodes))
          {
            return this.usesDotNetType == objectSymbolIndexResult.usesDotNetType;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
  
    public Boolean Equals(ObjectSymbolIndexResult<T> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Equality depends on what generic equality does for the concrete sequence type. Two
          // lazy sequences with the same elements are not guaranteed to compare equal.
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IEnumerable<ObjectIndexSearchResult<T>>>(this.indexNodes, obj.indexNodes))
          {
            return this.usesDotNetType == obj.usesDotNetType;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
  
    public sealed override Boolean Equals(Object obj)
    {
      ObjectSymbolIndexResult<T> objectSymbolIndexResult = obj as ObjectSymbolIndexResult<T>;
      if (objectSymbolIndexResult != null)
      {
        ObjectSymbolIndexResult<T> objectSymbolIndexResult2 = objectSymbolIndexResult;
        ObjectSymbolIndexResult<T> obj2 = objectSymbolIndexResult2;
        return Equals(obj2);
      }
      return false;
    }
  }
}

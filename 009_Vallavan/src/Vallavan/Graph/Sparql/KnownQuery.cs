/*
 * Holds a named SPARQL query: the file name it came from, its text, and an optional flow detail it
 * requires, exposed through read-only properties over internal fields set once in the constructor.
 * Equality, ordering and hashing all work field by field over the same three values, so instances
 * with matching file name, text and flow detail option behave as the same key in dictionaries and
 * sorted collections. Ordering goes file name, then text, then flow detail, and stops at the first
 * difference.
 */
namespace Vallavan.Graph.Sparql
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Diagnostics;
  using global::System.Linq;
  using global::System.IO;
  using global::System.Text;
  using global::System.Threading;
  using global::System.Threading.Tasks;
  using global::Microsoft.FSharp.Core;

  using global::System.Diagnostics.CodeAnalysis;
  
  /// <summary>
  /// Marked as an F# record type; where no comparer is passed in, the generic F# comparers are used
  /// for the flow detail option.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class KnownQuery : IEquatable<KnownQuery>, global::System.Collections.IStructuralEquatable, global::System.IComparable<KnownQuery>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string FilePath;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string SparqlText;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<FlowDetail> FlowDetailOption;
    
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(KnownQuery))]
    public KnownQuery(string fileName, string sparql, FSharpValueOption<FlowDetail> requiresFlowDetail)
    {
      this.FilePath = fileName;
      this.SparqlText = sparql;
      this.FlowDetailOption = requiresFlowDetail;
    }
    
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string FileName
    {
      [DebuggerNonUserCode]
      get
      {
        return this.FilePath;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Sparql
    {
      [DebuggerNonUserCode]
      get
      {
        return this.SparqlText;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<FlowDetail> RequiresFlowDetail
    {
      [DebuggerNonUserCode]
      get
      {
        return this.FlowDetailOption;
      }
    }
    
    public override string ToString()
    {
      // Formats with the F# %+A pattern, which prints the record with its field names.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<KnownQuery, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<KnownQuery, string>, global::Microsoft.FSharp.Core.Unit, string, string, KnownQuery>("%+A")).Invoke(this);
    }

    public int CompareTo(KnownQuery obj)
    {
      if (!object.ReferenceEquals(null, obj)) {
        int num;
        
        // Ordinal comparison works on character codes, so case matters: "B.rq" sorts before
        // "a.rq". The first differing field decides; "a.rq" against "b.rq" returns a negative
        // number here and the text is never compared.
        num = System.String.CompareOrdinal(this.FilePath, obj.FilePath);
        
        if (num < 0)
        {
          return num;
        }
        
        if (num > 0)
        {
          return num;
        }
        
        num = System.String.CompareOrdinal(this.SparqlText, obj.SparqlText);
        
        if (num < 0)
        {
          return num;
        }
        
        if (num > 0)
        {
          return num;
        }
        
        // Only reached when both strings tie.
        return this.FlowDetailOption.CompareTo(obj.FlowDetailOption, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
      }

      // A null argument ranks below any instance.
      return 1;
    }
    
    public int CompareTo(object obj)
    {
      // The cast throws InvalidCastException for a non-null argument of another type, while null
      // passes through to the typed overload and yields 1.
      return this.CompareTo((KnownQuery)obj);
    }
    
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      KnownQuery knownQuery;
      
      // The cast runs before the null check, so a wrong type throws; the supplied comparer is used
      // only for the flow detail option, not for the strings.
      knownQuery = (KnownQuery)obj;
      
      if (!object.ReferenceEquals(null, obj)) {
        int num;
        
        num = System.String.CompareOrdinal(this.FilePath, knownQuery.FilePath);
        
        if (num < 0)
        {
          return num;
        }
        
        if (num > 0)
        {
          return num;
        }
        
        num = System.String.CompareOrdinal(this.SparqlText, knownQuery.SparqlText);
        
        if (num < 0)
        {
          return num;
        }
        
        if (num > 0)
        {
          return num;
        }
        
        return this.FlowDetailOption.CompareTo(knownQuery.FlowDetailOption, comp);
      }

      return 1;
    }
    
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int num;
      
      num = 0;
      
      // Fields are mixed in reverse order, flow detail first and file name last; each step adds
      // the field hash, the running value shifted left by six and right by two, and a fixed
      // constant. Starting from zero, the first step yields the constant plus the flow detail
      // hash. A null string contributes zero.
      num = -1640531527 + (this.FlowDetailOption.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      
      num = -1640531527 + ((object.ReferenceEquals(this.SparqlText, null) ? 0 : this.SparqlText.GetHashCode()) + ((num << 6) + (num >> 2)));
      
      return -1640531527 + ((object.ReferenceEquals(this.FilePath, null) ? 0 : this.FilePath.GetHashCode()) + ((num << 6) + (num >> 2)));
    }
    
    public sealed override int GetHashCode()
    {
      // Uses the F# generic equality comparer for the flow detail option.
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    
    public bool Equals(KnownQuery obj, global::System.Collections.IEqualityComparer comp)
    {
      if (!object.ReferenceEquals(null, obj)) {
        // Static string.Equals treats two nulls as equal and compares ordinally; the passed
        // comparer applies only to the flow detail option.
        if (string.Equals(this.FilePath, obj.FilePath))
        {
          if (string.Equals(this.SparqlText, obj.SparqlText))
          {
            return this.FlowDetailOption.Equals(obj.FlowDetailOption, comp);
          }

          return false;
        }

        return false;
      }

      return false;
    }
    
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      KnownQuery knownQuery;
      
      // A null or non-KnownQuery argument gives false rather than throwing.
      knownQuery = (obj as KnownQuery);
      
      if (knownQuery != null) {
        return this.Equals(knownQuery, comp);
      }

      return false;
    }
    
    public bool Equals(KnownQuery obj)
    {
      // Same reference skips the field checks.
      if (object.ReferenceEquals(this, obj)) {
        return true;
      }
      if (!object.ReferenceEquals(null, obj)) {
        if (string.Equals(this.FilePath, obj.FilePath))
        {
          if (string.Equals(this.SparqlText, obj.SparqlText))
          {
            // Flow detail options are compared with F# generic equality.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<FlowDetail>>(this.FlowDetailOption, obj.FlowDetailOption);
          }

          return false;
        }

        return false;
      }

      return false;
    }
    
    public sealed override bool Equals(object obj)
    {
      KnownQuery knownQuery;
      
      knownQuery = (obj as KnownQuery);
      
      if (knownQuery != null) {
        return this.Equals(knownQuery);
      }

      return false;
    }
  }
}

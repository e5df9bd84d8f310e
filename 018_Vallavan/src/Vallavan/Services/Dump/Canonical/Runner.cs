/*
 * Defines the immutable input and output records for a canonical dump run, a bit-flag enum that
 * picks which sections a dump covers, and a fixed list pairing each single-section flag value with
 * a lowercase name. A DumpRequest carries a root path, the chosen DumpScope bits and an optional
 * workspace path. A DumpResult carries a manifest document and the array of section names that
 * were written. Both records provide field-by-field equality, hashing and ordering, so instances
 * can be compared, hashed and sorted by value. The scopeFlags property exposes the ScopeCatalog
 * list, which is built once in that class's static constructor.
 */
namespace Vallavan.Services.Dump.Canonical
{
  using Dump;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Runner
  {
    /// <summary>
    /// Immutable record of the inputs to one dump; its three fields are set only by the constructor
    /// and exposed through read-only properties.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DumpRequest : IEquatable<DumpRequest>, IComparable<DumpRequest>, IComparable, IStructuralEquatable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string RootPath;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DumpScope ScopeSetting;
      
      /// <summary>
      /// An absent workspace path is None; comparison, hashing and equality handle it through the
      /// generic F# helpers rather than direct dereference.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<string> WorkspaceHint;
      
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string DumpRoot
      {
        [DebuggerNonUserCode]
        get { return RootPath; }
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public DumpScope Scope
      {
        [DebuggerNonUserCode]
        get { return ScopeSetting; }
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpOption<string> WorkspacePath
      {
        [DebuggerNonUserCode]
        get { return WorkspaceHint; }
      }
      
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.Dump.Canonical.Runner.DumpRequest))]
      public DumpRequest(string dumpRoot, DumpScope scope, FSharpOption<string> workspacePath)
      {
        RootPath = dumpRoot;
        ScopeSetting = scope;
        WorkspaceHint = workspacePath;
      }
      
      public override string ToString()
      {
        // Formats the whole record with the %+A structured printer, so the text shows each field
        // and its value rather than just the type name.
        PrintfFormat<FSharpFunc<DumpRequest, string>, Microsoft.FSharp.Core.Unit, string, string> format = new PrintfFormat<FSharpFunc<DumpRequest, string>, Microsoft.FSharp.Core.Unit, string, string, DumpRequest>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DumpRequest, string>>(format).Invoke(this);
      }
      
      /// <summary>
      /// Orders by DumpRoot with ordinal (character-code) comparison, then Scope by integer value,
      /// then WorkspacePath by generic comparison; the first nonzero result wins. For example, "a"
      /// sorts after "B" because 'a' is 97 and 'B' is 66. A null argument sorts below any instance.
      /// </summary>
      public int CompareTo(DumpRequest obj)
      {
        if (this != null)
        {
          int num;
          IComparer genericComparer;
          if (obj != null)
          {
            genericComparer = LanguagePrimitives.GenericComparer;
            num = string.CompareOrdinal(RootPath, obj.RootPath);
            if (num >= 0)
            {
              if (num <= 0)
              {
                genericComparer = LanguagePrimitives.GenericComparer;
                // Yields exactly -1, 0 or 1 from the underlying integers, e.g. Diagnostics (4)
                // against ObjectGraph (2) gives 1 - 0 = 1, and All (31) sorts after every single
                // flag.
                int num2 = ((ScopeSetting > obj.ScopeSetting) ? 1 : 0) - ((ScopeSetting < obj.ScopeSetting) ? 1 : 0);
                if (num2 >= 0)
                {
                  if (num2 <= 0)
                  {
                    // Reached only when root and scope tie; generic option comparison puts None
                    // before any Some value.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, WorkspaceHint, obj.WorkspaceHint);
                  }
                  return num2;
                }
                return num2;
              }
              return num;
            }
            return num;
          }
          return 1;
        }
        int result;
        if (obj != null)
        {
          result = -1;
        }
        else
        {
          result = 0;
        }
        return result;
      }
      
      /// <summary>
      /// Casts directly, so an argument of another type throws InvalidCastException instead of
      /// returning a result.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((DumpRequest)obj);
      }
      
      /// <summary>
      /// Follows the same field order as the typed overload, but only the option field uses the
      /// supplied comparer; root and scope still use ordinal and integer comparison.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        DumpRequest other = (DumpRequest)obj;
        if (this != null)
        {
          if ((DumpRequest)obj != null)
          {
            int num = string.CompareOrdinal(RootPath, other.RootPath);
            if (num >= 0)
            {
              if (num <= 0)
              {
                int num2 = ((ScopeSetting > other.ScopeSetting) ? 1 : 0) - ((ScopeSetting < other.ScopeSetting) ? 1 : 0);
                if (num2 >= 0)
                {
                  if (num2 <= 0)
                  {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, WorkspaceHint, other.WorkspaceHint);
                  }
                  return num2;
                }
                return num2;
              }
              return num;
            }
            return num;
          }
          return 1;
        }
        int result;
        if ((DumpRequest)obj != null)
        {
          result = -1;
        }
        else
        {
          result = 0;
        }
        return result;
      }
      
      /// <summary>
      /// Mixes fields in reverse declaration order (workspace path, then scope, then root), each
      /// step computing -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). Equal
      /// records give equal hashes because each field is hashed in a way that matches its equality
      /// check.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          // num is still 0 here, so the shift terms add nothing and the result is -1640531527 plus
          // the option's hash.
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, WorkspaceHint) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((int)ScopeSetting + ((num << 6) + (num >> 2)));
          int num2 = -1640531527;
          string text = RootPath;
          // A null root adds no field hash, only the constant and the shifted running value.
          num = ((object)text != null) ? (num2 + (((object)text).GetHashCode() + ((num << 6) + (num >> 2)))) : (num2 + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }
      
      /// <summary>
      /// Uses the generic equality comparer so the hash agrees with Equals(object).
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Equal only when roots match by ordinal string equality, scopes hold the same bits, and the
      /// options are equal under comp; checking stops at the first mismatch.
      /// </summary>
      public bool Equals(DumpRequest obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (string.Equals(RootPath, obj.RootPath))
            {
              if (ScopeSetting == obj.ScopeSetting)
              {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, WorkspaceHint, obj.WorkspaceHint);
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      
      /// <summary>
      /// A null argument or one of another type gives false rather than throwing, unlike
      /// CompareTo(object).
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        DumpRequest dumpRequest = obj as DumpRequest;
        if (dumpRequest != null)
        {
          return Equals(dumpRequest, comp);
        }
        return false;
      }
      
      public bool Equals(DumpRequest obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (string.Equals(RootPath, obj.RootPath))
            {
              if (ScopeSetting == obj.ScopeSetting)
              {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericEqualityComparer, WorkspaceHint, obj.WorkspaceHint);
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      
      public sealed override bool Equals(object obj)
      {
        DumpRequest obj2 = obj as DumpRequest;
        if (obj2 != null)
        {
          return Equals(obj2);
        }
        return false;
      }
    }
    
    /// <summary>
    /// Immutable record pairing the manifest produced by a dump with the names of the sections that
    /// were written.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DumpResult : IEquatable<DumpResult>, IComparable<DumpResult>, IComparable, IStructuralEquatable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Manifest.ManifestDocument ManifestData;
      
      /// <summary>
      /// The constructor stores the array reference as passed, so later changes to its elements
      /// show through EmittedSections and affect equality and hashing.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string[] WrittenSections;
      
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public Manifest.ManifestDocument Manifest
      {
        [DebuggerNonUserCode]
        get { return ManifestData; }
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string[] EmittedSections
      {
        [DebuggerNonUserCode]
        get { return WrittenSections; }
      }
      
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.Dump.Canonical.Runner.DumpResult))]
      public DumpResult(Manifest.ManifestDocument manifest, string[] emittedSections)
      {
        ManifestData = manifest;
        WrittenSections = emittedSections;
      }
      
      public override string ToString()
      {
        PrintfFormat<FSharpFunc<DumpResult, string>, Microsoft.FSharp.Core.Unit, string, string> format = new PrintfFormat<FSharpFunc<DumpResult, string>, Microsoft.FSharp.Core.Unit, string, string, DumpResult>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DumpResult, string>>(format).Invoke(this);
      }
      
      /// <summary>
      /// Orders first by the manifest's own comparison with the generic comparer, then by the
      /// section arrays using generic array comparison, which compares lengths before elements. For
      /// example, ["z"] sorts before ["a", "b"].
      /// </summary>
      public int CompareTo(DumpResult obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            Manifest.ManifestDocument source = ManifestData;
            Manifest.ManifestDocument y = obj.ManifestData;
            // The manifest is dereferenced without a check, so this path requires a non-null
            // Manifest.
            num = source.CompareTo((object)y, genericComparer);
            if (num >= 0)
            {
              if (num <= 0)
              {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, WrittenSections, obj.WrittenSections);
              }
              return num;
            }
            return num;
          }
          return 1;
        }
        int result;
        if (obj != null)
        {
          result = -1;
        }
        else
        {
          result = 0;
        }
        return result;
      }
      
      public int CompareTo(object obj)
      {
        return CompareTo((DumpResult)obj);
      }
      
      /// <summary>
      /// Unlike the request record, the supplied comparer is passed to both fields here.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        DumpResult other = (DumpResult)obj;
        if (this != null)
        {
          if ((DumpResult)obj != null)
          {
            int num = ManifestData.CompareTo((object)other.ManifestData, comp);
            if (num >= 0)
            {
              if (num <= 0)
              {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, WrittenSections, other.WrittenSections);
              }
              return num;
            }
            return num;
          }
          return 1;
        }
        int result;
        if ((DumpResult)obj != null)
        {
          result = -1;
        }
        else
        {
          result = 0;
        }
        return result;
      }
      
      /// <summary>
      /// Hashes the section array first and then the manifest, with the same mixing constant and
      /// shifts as DumpRequest; the manifest must be non-null.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, WrittenSections) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (ManifestData.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }
      
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// The manifest's own Equals is called on the left value, so that value must be non-null; the
      /// arrays are then compared element by element under comp, and arrays of different lengths
      /// are unequal.
      /// </summary>
      public bool Equals(DumpResult obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            Manifest.ManifestDocument x = ManifestData;
            Manifest.ManifestDocument y = obj.ManifestData;
            if (x.Equals(y, comp))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, WrittenSections, obj.WrittenSections);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      
      public bool Equals(object obj, IEqualityComparer comp)
      {
        DumpResult dumpResult = obj as DumpResult;
        if (dumpResult != null)
        {
          return Equals(dumpResult, comp);
        }
        return false;
      }
      
      /// <summary>
      /// Generic equality on the manifests also accepts null manifests, unlike the comparer
      /// overload above.
      /// </summary>
      public bool Equals(DumpResult obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            Manifest.ManifestDocument x = ManifestData;
            Manifest.ManifestDocument y = obj.ManifestData;
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Manifest.ManifestDocument>(x, y))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericEqualityComparer, WrittenSections, obj.WrittenSections);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      
      public sealed override bool Equals(object obj)
      {
        DumpResult obj2 = obj as DumpResult;
        if (obj2 != null)
        {
          return Equals(obj2);
        }
        return false;
      }
    }
    
    /// <summary>
    /// Each section has its own bit, so scopes combine with |, e.g. SymbolIndex | Diagnostics = 5.
    /// All is 1 + 2 + 4 + 8 + 16 = 31, which is every section bit.
    /// </summary>
    [Serializable]
    [Flags]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public enum DumpScope : int
    {
      None = 0,
      
      SymbolIndex = 1,
      
      ObjectGraph = 2,
      
      Diagnostics = 4,
      
      Provenance = 8,
      
      Translation = 16,
      
      All = 31
    }
    
    /// <summary>
    /// Each entry pairs a bit value that matches a DumpScope member with a lowercase name; None and
    /// All have no entry.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpList<Tuple<int, string>> scopeFlags
    {
      get
      {
        return global::ReloadWorkspaceTasks.ScopeCatalog.ScopeList;
      }
    }
  }
}
namespace ReloadWorkspaceTasks
{
  using Microsoft.FSharp.Collections;
  using System;
  using System.Diagnostics;
  
  /// <summary>
  /// Holds the shared scope list behind Runner.scopeFlags.
  /// </summary>
  internal static class ScopeCatalog
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FSharpList<Tuple<int, string>> ScopeList;
    
    static ScopeCatalog()
    {
      // The list is built from its tail, so reading order is symbolIndex, objectGraph,
      // diagnostics, translation, provenance; code walking it sees translation (16) before
      // provenance (8), which is not bit order.
      ScopeList = FSharpList<Tuple<int, string>>.Cons(new Tuple<int, string>(1, "symbolIndex"), FSharpList<Tuple<int, string>>.Cons(new Tuple<int, string>(2, "objectGraph"), FSharpList<Tuple<int, string>>.Cons(new Tuple<int, string>(4, "diagnostics"), FSharpList<Tuple<int, string>>.Cons(new Tuple<int, string>(16, "translation"), FSharpList<Tuple<int, string>>.Cons(new Tuple<int, string>(8, "provenance"), FSharpList<Tuple<int, string>>.Empty)))));
    }
  }
}

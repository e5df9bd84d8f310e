/*
 * Defines a search filter over integer object identifiers and the options record that drives a
 * declaration-reference search. SearchObjectFilter has three cases (None, Single holding one int,
 * All), with value equality, ordering and hashing keyed on the case tag and, for Single, the
 * stored int. Accept applies a filter to one candidate. DeclarationReferenceSearchOptions carries
 * the target declarations, an optional fallback object, a filter, a flag and a result predicate,
 * and resolves the target object and declaration through a WorkspaceSymbolIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Index;
using Microsoft.FSharp.Core;
namespace Vallavan.Semantics {
  /// <summary>
  /// Marked as a sum type with three cases tagged None = 0, Single = 1 and All = 2; the tag drives
  /// ordering, hashing and equality below, so reordering cases changes every comparison result.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [RequireQualifiedAccess]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class SearchObjectFilter : IEquatable<SearchObjectFilter>, IStructuralEquatable, IComparable<SearchObjectFilter>, IComparable, IStructuralComparable {
    /// <summary>
    /// Shared instance returned by every read of None, so None needs no allocation; equality is
    /// still by tag, not by reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly static SearchObjectFilter _unique_None = new SearchObjectFilter._None();
    /// <summary>
    /// Shared instance returned by every read of All, the same way as the None instance above.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly static SearchObjectFilter _unique_All = new SearchObjectFilter._All();
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Semantics.SearchObjectFilter))]
    [System.Diagnostics.DebuggerNonUserCode]
    internal SearchObjectFilter() { }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static Vallavan.Semantics.SearchObjectFilter None {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return _unique_None;
      }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public bool IsNone { [System.Diagnostics.DebuggerNonUserCode] get { return this is SearchObjectFilter._None; } }
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static Vallavan.Semantics.SearchObjectFilter NewSingle(int item) {
        return new SearchObjectFilter.Single(item);
      }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public bool IsSingle { [System.Diagnostics.DebuggerNonUserCode] get { return this is SearchObjectFilter.Single; } }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static Vallavan.Semantics.SearchObjectFilter All {
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return _unique_All;
      }
    }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public bool IsAll { [System.Diagnostics.DebuggerNonUserCode] get { return this is SearchObjectFilter._All; } }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public int Tag {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        if (this is SearchObjectFilter._All) {
          return 2;
        }
        else if (this is SearchObjectFilter.Single) {
          return 1;
        }
        else {
          return 0;
        }
      }
    }
    [System.Runtime.CompilerServices.SpecialNameAttribute]
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() {
      // The DebuggerDisplay attributes call this to render the value in the debugger, using the F#
      // structured "%A" format.
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Vallavan.Semantics.SearchObjectFilter, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Vallavan.Semantics.SearchObjectFilter, string>, Unit, string, string, Vallavan.Semantics.SearchObjectFilter>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders first by tag, so None &lt; Single &lt; All; for example None against All gives 0 - 2
    /// = -2. Two Singles compare by item through Comparer&lt;int&gt;, so Single 5 against Single 3
    /// is positive. A null argument sorts before any instance and yields 1.
    /// </summary>
    public int CompareTo(Vallavan.Semantics.SearchObjectFilter obj) {
      if (this != null) {
        if (obj != null) {
          int thisTag = this.Tag;
          int otherTag = obj.Tag;
          if (thisTag == otherTag) {
            if (this is SearchObjectFilter.Single) {
              // The cast of obj to Single is valid because equal tags mean both sides are the same
              // case.
              return System.Collections.Generic.Comparer<int>.Default.Compare(((SearchObjectFilter.Single)this).item, ((SearchObjectFilter.Single)obj).item);
            }
            else {
              return 0;
            }
          }
          else {
            // The tag difference only ranges from -2 to 2, so the subtraction cannot overflow.
            return thisTag - otherTag;
          }
        }
        else {
          return 1;
        }
      }
      else {
        if (obj != null) {
          return -1;
        }
        else {
          return 0;
        }
      }
    }
    public int CompareTo(object obj) {
      // A non-null argument of another type throws InvalidCastException from the cast; null casts
      // to null and compares as 1.
      return this.CompareTo((Vallavan.Semantics.SearchObjectFilter)obj);
    }
    /// <summary>
    /// The comparer argument is ignored; the logic matches the typed CompareTo, including the cast
    /// that throws on a foreign type.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      SearchObjectFilter other = (Vallavan.Semantics.SearchObjectFilter)obj;
      if (this != null) {
        if (other != null) {
          int thisTag = this.Tag;
          int otherTag = other.Tag;
          if (thisTag == otherTag) {
            if (this is SearchObjectFilter.Single) {
              return System.Collections.Generic.Comparer<int>.Default.Compare(((SearchObjectFilter.Single)this).item, ((SearchObjectFilter.Single)other).item);
            }
            else {
              return 0;
            }
          }
          else {
            return thisTag - otherTag;
          }
        }
        else {
          return 1;
        }
      }
      else {
        if (other != null) {
          return -1;
        }
        else {
          return 0;
        }
      }
    }
    /// <summary>
    /// The comparer argument is ignored. Single mixes its item into a seed of 1: ((1 &lt;&lt; 6) +
    /// (1 &gt;&gt; 2)) is 64, so item 10 hashes to -1640531527 + 74 = -1640531453. None and All
    /// hash to their tags, 0 and 2, which keeps the hash consistent with Equals.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      if (this != null) {
        if (this is SearchObjectFilter.Single) {
          SearchObjectFilter.Single single = (SearchObjectFilter.Single)this;
          int hash = 1;
          hash = -1640531527 + (single.item + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        return this.Tag;
      }
      else {
        return 0;
      }
    }
    public sealed override int GetHashCode() {
      // Routes through the comparer overload, which ignores the comparer, so both hash paths
      // agree.
      return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    public bool Equals(Vallavan.Semantics.SearchObjectFilter obj, System.Collections.IEqualityComparer comp) {
      // The comparer is ignored and equality falls back to the typed Equals.
      return this.Equals(obj);
    }
    /// <summary>
    /// A null argument or one that is not a SearchObjectFilter returns false instead of throwing.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      SearchObjectFilter self = this;
      SearchObjectFilter other = obj as Vallavan.Semantics.SearchObjectFilter;
      if (other != null) {
        return self.Equals(other, comp);
      }
      else {
        return false;
      }
    }
    /// <summary>
    /// None rejects every candidate, All accepts every candidate, and Single accepts only its own
    /// id; for example Single 7 accepts 7 and rejects 8.
    /// </summary>
    public bool Accept(int candidate) {
      if (this is SearchObjectFilter.Single) {
        return ((SearchObjectFilter.Single)this).item == candidate;
      }
      else if (this is SearchObjectFilter._All) {
        return true;
      }
      else {
        return false;
      }
    }
    /// <summary>
    /// Equal when the tags match and, for Single, the items match; a null argument returns false.
    /// </summary>
    public bool Equals(Vallavan.Semantics.SearchObjectFilter obj) {
      if (this != null) {
        if (obj != null) {
          // Matching tags make the cast of obj to Single valid.
          if (this.Tag == obj.Tag) {
            if (this is SearchObjectFilter.Single) {
              return ((SearchObjectFilter.Single)this).item == ((SearchObjectFilter.Single)obj).item;
            }
            else {
              return true;
            }
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        return obj == null;
      }
    }
    public sealed override bool Equals(object obj) {
      SearchObjectFilter other = obj as Vallavan.Semantics.SearchObjectFilter;
      if (other != null) {
        return this.Equals(other);
      }
      else {
        return false;
      }
    }
    
    [System.Serializable, System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerTypeProxy(typeof(Vallavan.Semantics.SearchObjectFilter.NoneDebugTypeProxy)), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _None : SearchObjectFilter {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Semantics.SearchObjectFilter))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal _None() : base() { }
    }
    [System.Serializable, System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerTypeProxy(typeof(Vallavan.Semantics.SearchObjectFilter.SingleDebugTypeProxy)), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Single : SearchObjectFilter {
      [DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int item;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Semantics.SearchObjectFilter))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Single(int item) : base() {
        this.item = item;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCode]
      public int Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; } }
    }
    [System.Serializable, System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerTypeProxy(typeof(Vallavan.Semantics.SearchObjectFilter.AllDebugTypeProxy)), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _All : SearchObjectFilter {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Semantics.SearchObjectFilter))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal _All() : base() { }
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal class NoneDebugTypeProxy {
      [DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Vallavan.Semantics.SearchObjectFilter._None _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Semantics.SearchObjectFilter))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public NoneDebugTypeProxy(Vallavan.Semantics.SearchObjectFilter._None obj) : base() {
        this._obj = obj;
      }
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal class SingleDebugTypeProxy {
      [DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Vallavan.Semantics.SearchObjectFilter.Single _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Semantics.SearchObjectFilter))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public SingleDebugTypeProxy(Vallavan.Semantics.SearchObjectFilter.Single obj) : base() {
        this._obj = obj;
      }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCode]
      public int Item { [System.Diagnostics.DebuggerNonUserCode] get { return this._obj.item; } }
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal class AllDebugTypeProxy {
      [DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Vallavan.Semantics.SearchObjectFilter._All _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Semantics.SearchObjectFilter))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public AllDebugTypeProxy(Vallavan.Semantics.SearchObjectFilter._All obj) : base() {
        this._obj = obj;
      }
    }
  }
}
namespace Vallavan.Semantics {
  [Serializable]
  [NoEquality]
  [NoComparison]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DeclarationReferenceSearchOptions {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Vallavan.Semantics.DeclarationSearch targetDeclarations;
    /// <summary>
    /// Fallback object symbol used by GetTargetObject when the first target declaration has no
    /// object symbol of its own.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<int> targetObject;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Vallavan.Semantics.SearchObjectFilter objectFilter;
    /// <summary>
    /// Optional flag with three states: unset, true or false.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<bool> useCandidateObjectSelection;
    /// <summary>
    /// Predicate over search result links, stored here for the search code to apply.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<Vallavan.Semantics.SemanticAnalysis.Link, bool> resultFilter;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Vallavan.Semantics.DeclarationSearch TargetDeclarations { [DebuggerNonUserCode] get { return this.targetDeclarations; } }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<int> TargetObject { [DebuggerNonUserCode] get { return this.targetObject; } }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Vallavan.Semantics.SearchObjectFilter ObjectFilter { [DebuggerNonUserCode] get { return this.objectFilter; } }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpValueOption<bool> UseCandidateObjectSelection { [DebuggerNonUserCode] get { return this.useCandidateObjectSelection; } }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<Vallavan.Semantics.SemanticAnalysis.Link, bool> ResultFilter { [DebuggerNonUserCode] get { return this.resultFilter; } }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Semantics.DeclarationReferenceSearchOptions))]
    public DeclarationReferenceSearchOptions(Vallavan.Semantics.DeclarationSearch targetDeclarations, FSharpValueOption<int> targetObject, Vallavan.Semantics.SearchObjectFilter objectFilter, FSharpValueOption<bool> useCandidateObjectSelection, FSharpFunc<Vallavan.Semantics.SemanticAnalysis.Link, bool> resultFilter) : base() {
      this.targetDeclarations = targetDeclarations;
      this.targetObject = targetObject;
      this.objectFilter = objectFilter;
      this.useCandidateObjectSelection = useCandidateObjectSelection;
      this.resultFilter = resultFilter;
    }
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Vallavan.Semantics.DeclarationReferenceSearchOptions, string>, Unit, string, string, Vallavan.Semantics.DeclarationReferenceSearchOptions>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Returns the single declaration for every case except SystemFunctions. For SystemFunctions
    /// there is no declaration to hand back, so it resolves the target object through
    /// GetTargetObject and wraps that object's qualified name in an ObjectReference. This path can
    /// therefore end in the same error as GetTargetObject.
    /// </summary>
    public Vallavan.Semantics.SemanticAnalysis.DeclarationReference GetTargetDeclaration(Vallavan.Index.WorkspaceSymbolIndex symbols) {
      Vallavan.Semantics.DeclarationSearch declarations = this.targetDeclarations;
      // Only BuiltInFunctions resolves through the index; every other case is cast to
      // DeclarationSearch.Single, so a new non-Single case would throw InvalidCastException here
      // instead of reaching the object lookup.
      if (!(declarations is Vallavan.Semantics.DeclarationSearch.SystemFunctions)) {
        return ((Vallavan.Semantics.DeclarationSearch.Single)declarations).item;
      }
      int targetObjectSymbol = this.GetTargetObject(symbols);
      // symbols.Object receives the resolved symbol, so the index must know that symbol for this
      // to succeed.
      return Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewObjectReference(symbols.Object(targetObjectSymbol).QualifiedNameReference);
    }
    /// <summary>
    /// Resolves the object that the search is about. The first target declaration's own object
    /// symbol wins; the targetObject field is consulted only when the declaration has none. When
    /// neither gives a value, it passes the first declaration to SearchErrors.NoTargetObject and
    /// returns that call's result.
    /// </summary>
    public int GetTargetObject(Vallavan.Index.WorkspaceSymbolIndex symbols) {
      Vallavan.Semantics.SemanticAnalysis.DeclarationReference firstDeclaration = this.targetDeclarations.First;
      FSharpValueOption<int> objectSymbol = firstDeclaration.TryObjectSymbol(symbols);
      // The order matters: a caller-supplied targetObject never overrides a symbol the declaration
      // itself resolves to.
      FSharpValueOption<int> target = objectSymbol.IsSome ? objectSymbol : this.targetObject;
      if (target.IsSome) {
        return target.Item;
      }
      return SearchErrors.NoTargetObject(firstDeclaration, null);
    }
    /// <summary>
    /// Unwraps one level of ExternalReference so an external field counts the same as a local one,
    /// then compares the inner tag with 7. Only one level is unwrapped, so an ExternalReference
    /// nested inside another stays unmatched.
    /// </summary>
    public bool IsFieldSearch {
      get {
        Vallavan.Semantics.SemanticAnalysis.DeclarationReference declaration = this.targetDeclarations.First;
        if (declaration is Vallavan.Semantics.SemanticAnalysis.DeclarationReference.ExternalReference) {
          declaration = ((Vallavan.Semantics.SemanticAnalysis.DeclarationReference.ExternalReference)declaration).item2;
        }
        return declaration.Tag == 7;
      }
    }
    /// <summary>
    /// Applies the same single-level ExternalReference unwrap as IsFieldSearch, then requires tag
    /// 14 and a target object whose ObjectType is Table.
    /// </summary>
    public bool IsRecordBuiltInFunctionSearch(Vallavan.Index.WorkspaceSymbolIndex symbols) {
      Vallavan.Semantics.SemanticAnalysis.DeclarationReference declaration = this.targetDeclarations.First;
      if (declaration is Vallavan.Semantics.SemanticAnalysis.DeclarationReference.ExternalReference) {
        declaration = ((Vallavan.Semantics.SemanticAnalysis.DeclarationReference.ExternalReference)declaration).item2;
      }
      // GetTargetObject runs only inside this branch, so declarations with other tags return false
      // without ever reaching its error path.
      if (declaration.Tag == 14) {
        int targetObjectSymbol = this.GetTargetObject(symbols);
        if (symbols.Object(targetObjectSymbol).ObjectType == ObjectType.Table) {
          return true;
        }
      }
      return false;
    }
  }
}

/*
 * Classifies a semantic declaration reference as either a single declaration or a list of system
 * functions, and gives uniform access to both shapes. The static Of is the entry point. It looks
 * through an external reference to the declaration that reference points at. If that target has
 * tag 12, Of wraps the original reference in a one-element SystemFunctions list; otherwise it
 * wraps it in Single. First and IsSingleton let callers treat either case alike, while Tag,
 * IsSingle and IsSystemFunctions tell the cases apart. Both cases are immutable once built, and
 * the nested proxy classes only shape what a debugger shows.
 */
using System;
using static Microsoft.FSharp.Core.Operators;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Quotations;
namespace Vallavan.Semantics
{
  [Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract class DeclarationSearch
  {
    /// <summary>
    /// The constructor is internal, so only this assembly can derive cases. Single and
    /// SystemFunctions are the two defined here, and callers build them through NewSingle,
    /// NewSystemFunctions or Of.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Semantics.DeclarationSearch))]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal DeclarationSearch(){}
    /// <summary>
    /// Wraps exactly one reference without inspecting it. Unlike Of, it does not unwrap external
    /// references or check the target's tag, so a caller can build a Single from a reference that
    /// Of would have classed as a system function.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static global::Vallavan.Semantics.DeclarationSearch NewSingle(SemanticAnalysis.DeclarationReference item){ return new Vallavan.Semantics.DeclarationSearch.Single(item);}
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public bool IsSingle
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      get{ return this is global::Vallavan.Semantics.DeclarationSearch.Single;}
    }
    /// <summary>
    /// Accepts a list of any length, including an empty one or one longer than a single entry,
    /// whereas Of only passes one-element lists. First and IsSingleton must therefore cope with
    /// whatever list is passed here.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static global::Vallavan.Semantics.DeclarationSearch NewSystemFunctions(FSharpList<SemanticAnalysis.DeclarationReference> item){ return new Vallavan.Semantics.DeclarationSearch.SystemFunctions(item);}
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public bool IsSystemFunctions
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      get{ return this is global::Vallavan.Semantics.DeclarationSearch.SystemFunctions;}
    }
    /// <summary>
    /// Tag is 1 for SystemFunctions and 0 for every other instance. This matches the case indices 0
    /// and 1 on the two factory methods, so code that switches on Tag agrees with code that tests
    /// IsSingle or IsSystemFunctions.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      get{ return (this is global::Vallavan.Semantics.DeclarationSearch.SystemFunctions ? 1 : 0);}
    }
    /// <summary>
    /// Feeds the DebuggerDisplay attribute on the type and on both cases. It formats the value with
    /// F#'s structured %A printer using a width and precision setting, while ToString below uses
    /// plain %+A.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName()]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal object __DebugDisplay() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.DeclarationSearch, string>>((new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.DeclarationSearch, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A"))).Invoke(this); }
    public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.DeclarationSearch, string>>((new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.DeclarationSearch, string>, global::Microsoft.FSharp.Core.Unit, string, string, Vallavan.Semantics.DeclarationSearch>("%+A"))).Invoke(this); }
    /// <summary>The declaration of a Single, or the first of the system functions.</summary>
    public SemanticAnalysis.DeclarationReference First =>
      this is SystemFunctions functions ? functions.item.Head : ((Single)this).item;
    /// <summary>
    /// True for every Single; for SystemFunctions, true only when the list holds exactly one entry,
    /// so an empty list gives false. Length walks the whole list, so the cost grows with list size.
    /// Example: Of always builds a one-element list, so its results are singletons, while
    /// NewSystemFunctions given two references yields false.
    /// </summary>
    public bool IsSingleton
    {
      get{ if((this is SystemFunctions))
      {
       SystemFunctions obj = ((SystemFunctions)(object)this);
       FSharpList<SemanticAnalysis.DeclarationReference> functions = obj.item;
       return (functions.Length==1);
      }
      else return true;}
    }
    /// <summary>
    /// The stored value is always the original declRef, never the unwrapped target; the unwrap only
    /// decides which case to build.
    /// </summary>
    public static DeclarationSearch Of(SemanticAnalysis.DeclarationReference declRef)
    {
      // When declRef has tag 44, it is viewed as an ExternalReference and its second field becomes
      // the target, so an external reference is classified by what it refers to. A reference with
      // any other tag is classified as itself.
      SemanticAnalysis.DeclarationReference target =
      ((declRef.Tag==44)
      ?((SemanticAnalysis.DeclarationReference.ExternalReference)(object)declRef).item2
      :(declRef));
      // A target with tag 12 yields a one-element list holding declRef. For any other tag, null
      // marks that no list was built, and the null check below then picks Single. Example: an
      // external reference whose item2 has tag 12 becomes SystemFunctions [declRef].
      FSharpList<SemanticAnalysis.DeclarationReference> functions =
      ((target.Tag==12)
      ?(FSharpList<SemanticAnalysis.DeclarationReference>.Cons(declRef, (FSharpList<SemanticAnalysis.DeclarationReference>.Empty)))
      :((FSharpList<SemanticAnalysis.DeclarationReference>)null));
      if((functions!=null))
      return DeclarationSearch.NewSystemFunctions((functions));
      else return DeclarationSearch.NewSingle(declRef);
    }
    /// <summary>
    /// Case 0 holds one reference in a readonly field, which is read through Item or through the
    /// base First property.
    /// </summary>
    [Serializable]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Semantics.DeclarationSearch.SingleDebugTypeProxy))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Runtime.CompilerServices.SpecialName()]
    public class Single : global::Vallavan.Semantics.DeclarationSearch
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly SemanticAnalysis.DeclarationReference item;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Semantics.DeclarationSearch))]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal Single(SemanticAnalysis.DeclarationReference item){ this.item = item; }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public SemanticAnalysis.DeclarationReference Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get{ return item;}
      }
    }

    /// <summary>
    /// Case 1 holds an immutable F# list of references. First reads the list's Head, so code that
    /// uses First expects the list to be non-empty.
    /// </summary>
    [Serializable]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Semantics.DeclarationSearch.SystemFunctionsDebugTypeProxy))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Runtime.CompilerServices.SpecialName()]
    public class SystemFunctions : global::Vallavan.Semantics.DeclarationSearch
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly FSharpList<SemanticAnalysis.DeclarationReference> item;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Semantics.DeclarationSearch))]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal SystemFunctions(FSharpList<SemanticAnalysis.DeclarationReference> item){ this.item = item; }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public FSharpList<SemanticAnalysis.DeclarationReference> Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get{ return item;}
      }
    }
    /// <summary>
    /// The debugger proxies replace the raw case objects in the debugger view, showing only Item
    /// and hiding the internal field.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName()]
    internal class SingleDebugTypeProxy
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Semantics.DeclarationSearch.Single _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Semantics.DeclarationSearch))]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public SingleDebugTypeProxy(global::Vallavan.Semantics.DeclarationSearch.Single obj) { _obj = obj; }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public SemanticAnalysis.DeclarationReference Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get{ return _obj.item;}
      }
    }
    [global::System.Runtime.CompilerServices.SpecialName()]
    internal class SystemFunctionsDebugTypeProxy
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Semantics.DeclarationSearch.SystemFunctions _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Semantics.DeclarationSearch))]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public SystemFunctionsDebugTypeProxy(global::Vallavan.Semantics.DeclarationSearch.SystemFunctions obj) { _obj = obj; }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public FSharpList<SemanticAnalysis.DeclarationReference> Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get{ return _obj.item;}
      }
    }
  }
}

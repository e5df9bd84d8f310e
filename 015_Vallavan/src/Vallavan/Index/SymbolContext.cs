/*
 * Represents where a symbol lives, as one of two cases: a module identified only by a Guid, or an
 * object inside a module given by a QualifiedObjectReference. Callers build values with NewModule
 * or NewObject, test the case with IsModule, IsObject or Tag, and read data through ModuleId,
 * ObjectRef, QualifiableObjectRef and QualifiedObjectRef. ModuleId answers for both cases by
 * taking the module out of the qualified reference for objects. The three object accessors throw
 * for a Module value, so callers must check IsObject first. The nested proxy classes give the
 * debugger a view of each case's single field.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
namespace Vallavan.Index
{
  /// <summary>
  /// The internal constructor keeps subclasses inside this assembly. The type tests below treat
  /// anything that is not an Object as a Module, so the nested Module and Object classes are the
  /// two cases the accessors expect.
  /// </summary>
  [Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{DebuggerDisplay}")]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract class SymbolContext
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolContext))]
    internal SymbolContext()
      : base()
    {
    }
    /// <summary>
    /// Create a 'Module' instance
    /// </summary>
    /// <param name="_moduleId">Input argument _moduleId</param>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static global::Vallavan.Index.SymbolContext NewModule(global::System.Guid _moduleId)
    {
      // The result is typed as the base class, so callers work with the union and not the case
      // class. The Guid is stored as given.
      return new global::Vallavan.Index.SymbolContext.Module(_moduleId);
    }
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsModule
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        // A plain type test; it is the exact opposite of IsObject for the two cases.
        return this is global::Vallavan.Index.SymbolContext.Module;
      }
    }

    /// <summary>
    /// Create a 'Object' instance
    /// </summary>
    /// <param name="_qualifiedObjectRef">Input argument _qualifiedObjectRef</param>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static global::Vallavan.Index.SymbolContext NewObject(global::Vallavan.Workspace.QualifiedObjectReference _qualifiedObjectRef)
    {
      // The reference is kept whole, so ModuleId and ObjectRef can later read its Module and
      // Object parts.
      return new global::Vallavan.Index.SymbolContext.Object(_qualifiedObjectRef);
    }
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsObject
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this is global::Vallavan.Index.SymbolContext.Object;
      }
    }
    /// <summary>
    /// Tag matches the case indexes in the CompilationMapping attributes, 0 for Module and 1 for
    /// Object. For example, NewObject(r).Tag is 1 and NewModule(g).Tag is 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this is global::Vallavan.Index.SymbolContext.Object ? 1 : 0;
      }
    }
    public override string ToString()
    {
      // Formats through the F# structured "%+A" printer, so the text shows the case name and its
      // field values. A new format object is built on each call.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SymbolContext, string>>(new PrintfFormat<FSharpFunc<SymbolContext, string>, Unit, string, string, SymbolContext>("%+A")).Invoke(this);
    }
    public global::System.Guid ModuleId
    {
      get
      {
        // An Object answers with the Module of its stored reference, so NewObject(r).ModuleId
        // equals r.Module.
        if (this is global::Vallavan.Index.SymbolContext.Object)
        {
          global::Vallavan.Index.SymbolContext.Object _Object = (global::Vallavan.Index.SymbolContext.Object)this;
          global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectRef = _Object._qualifiedObjectRef;
          return qualifiedObjectRef.Module;
        }
        else
        {
          // This cast is not guarded by a type test. It holds only because Module is the sole
          // other case; any other subclass would raise InvalidCastException here.
          global::Vallavan.Index.SymbolContext.Module _Module = (global::Vallavan.Index.SymbolContext.Module)this;
          return _Module._moduleId;
        }
      }
    }
    public global::Vallavan.Syntax.ObjectReference ObjectRef
    {
      get
      {
        // Defined only for Object. A Module value falls through to a plain Exception with the text
        // "Unexpected discriminator".
        if (this is global::Vallavan.Index.SymbolContext.Object)
        {
          global::Vallavan.Index.SymbolContext.Object _Object = (global::Vallavan.Index.SymbolContext.Object)this;
          global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectRef = _Object._qualifiedObjectRef;
          return qualifiedObjectRef.Object;
        }
        else
        {
          throw new global::System.Exception("Unexpected discriminator");
        }
      }
    }
    public global::Vallavan.Workspace.QualifiableObjectReference QualifiableObjectRef
    {
      get
      {
        if (this is global::Vallavan.Index.SymbolContext.Object)
        {
          global::Vallavan.Index.SymbolContext.Object _Object = (global::Vallavan.Index.SymbolContext.Object)this;
          global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectRef = _Object._qualifiedObjectRef;
          // Rebuilds the reference with its module wrapped in ValueSome, so the result is always
          // qualified. A new QualifiableObjectReference is made on every read.
          return new global::Vallavan.Workspace.QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qualifiedObjectRef.Module), qualifiedObjectRef.Object);
        }
        else
        {
          throw new global::System.Exception("Unexpected discriminator");
        }
      }
    }
    /// <summary>
    /// Returns the stored reference itself rather than a rebuilt one, and throws the same
    /// "Unexpected discriminator" exception for a Module value.
    /// </summary>
    public global::Vallavan.Workspace.QualifiedObjectReference QualifiedObjectRef
    {
      get
      {
        if (this is global::Vallavan.Index.SymbolContext.Object)
        {
          global::Vallavan.Index.SymbolContext.Object _Object = (global::Vallavan.Index.SymbolContext.Object)this;
          return _Object._qualifiedObjectRef;
        }
        else
        {
          throw new global::System.Exception("Unexpected discriminator");
        }
      }
    }
    /// <summary>
    /// Case 0 holds one readonly Guid, set once in the constructor.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Index.SymbolContext.ModuleProxy))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{DebuggerDisplay}")]
    [Serializable]
    public class Module : global::Vallavan.Index.SymbolContext
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::System.Guid _moduleId;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolContext))]
      internal Module(global::System.Guid _moduleId)
        : base()
      {
        this._moduleId = _moduleId;
      }
      /// <summary>
      /// Reads the same field that the base ModuleId property returns for this case.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      public global::System.Guid moduleId
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this._moduleId;
        }
      }
    }
    /// <summary>
    /// Case 1 holds one readonly QualifiedObjectReference. ModuleId, ObjectRef,
    /// QualifiableObjectRef and QualifiedObjectRef all read from it.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Index.SymbolContext.ObjectProxy))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{DebuggerDisplay}")]
    [Serializable]
    public class Object : global::Vallavan.Index.SymbolContext
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Workspace.QualifiedObjectReference _qualifiedObjectRef;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolContext))]
      internal Object(global::Vallavan.Workspace.QualifiedObjectReference _qualifiedObjectRef)
        : base()
      {
        this._qualifiedObjectRef = _qualifiedObjectRef;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      public global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectRef
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this._qualifiedObjectRef;
        }
      }
    }
    /// <summary>
    /// DebuggerTypeProxyAttribute on Module points here. The debugger shows moduleId while the
    /// field itself stays hidden by DebuggerBrowsable Never.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ModuleProxy
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Index.SymbolContext.Module _obj;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolContext))]
      public ModuleProxy(global::Vallavan.Index.SymbolContext.Module obj)
        : base()
      {
        this._obj = obj;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      public global::System.Guid moduleId
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this._obj._moduleId;
        }
      }
    }
    /// <summary>
    /// The debugger view for Object cases. It shows only qualifiedObjectRef, read straight from the
    /// wrapped case's field.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ObjectProxy
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Index.SymbolContext.Object _obj;
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolContext))]
      public ObjectProxy(global::Vallavan.Index.SymbolContext.Object obj)
        : base()
      {
        this._obj = obj;
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      public global::Vallavan.Workspace.QualifiedObjectReference qualifiedObjectRef
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this._obj._qualifiedObjectRef;
        }
      }
    }
  }
}

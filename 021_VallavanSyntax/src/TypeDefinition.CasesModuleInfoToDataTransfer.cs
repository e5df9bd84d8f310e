/*
 * Declares nineteen nested subclasses of TypeDefinition. Each is a one-value case that passes its
 * own fixed integer tag to the base constructor and keeps one read-only payload. Eighteen carry an
 * ImmutableArray of Position values, and TypeGeneric alone carries a string name. A value enters
 * only through an internal constructor, is held in a readonly field hidden from the debugger, and
 * leaves through a get-only property. That property's CompilationMapping attribute repeats the
 * constructor's tag with field index 0, so F# reflection can tie the property to its case. Nothing
 * here checks, copies or changes the payload after construction.
 */
namespace Vallavan.Syntax{
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using System.Buffers.Binary;
using Microsoft.Extensions.ObjectPool;
using System.Collections.Concurrent;

public partial class TypeDefinition
{
  /// <summary>
  /// Case with tag 92 whose only payload is a Position array. The debugger shows it through the
  /// ModuleInfoView proxy, and its summary line comes from a member named DebuggerDisplay rather
  /// than from the raw fields.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.ModuleInfoView))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeModuleInfo : TypeDefinition
  {
    /// <summary>
    /// Readonly, so it is set once, in the constructor. It is hidden from the debugger because Item
    /// exposes the same value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    /// <summary>
    /// When trimming keeps this constructor, DynamicDependency also keeps TypeDefinition's public
    /// and non-public fields and properties, so reflection over the base still finds them.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeModuleInfo(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(92)
    {
      // Stores the argument as given, with no check. An empty array stays empty. A default
      // ImmutableArray is also kept, and it fails only later, when a caller touches its elements.
      this.item = item;
    }

    /// <summary>
    /// F# reflection reads this as field 0 of union case 92. The number must stay equal to the 92
    /// passed to base, or the case tag and the field mapping point at different cases.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 92, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 93 case with the same shape as TypeModuleInfo but a distinct type. A check on the runtime
  /// type tells the two apart even when their Position arrays hold equal values.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.TextBuilderView))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeTextBuilder : TypeDefinition
  {
    /// <summary>
    /// Same readonly, debugger-hidden storage pattern as the other cases; only the constructor
    /// below writes it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeTextBuilder(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(93)
    {
      // Assigning copies the ImmutableArray struct, but both the field and the caller's value
      // refer to the same immutable storage, so no defensive copy is needed.
      this.item = item;
    }

    /// <summary>
    /// The tag 93 here matches base(93); the index is 0 because this case has exactly one value.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 93, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        // Returns the stored struct; callers get a view over the same elements the constructor
        // received.
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 94 case. For example, new TypeVersion(positions) passes 94 to the base, and Item later
  /// returns those same positions unchanged.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.VersionView))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeVersion : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeVersion(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(94)
    {
      // Runs after base(94) has completed, so the base part is already set up when the payload is
      // stored.
      this.item = item;
    }

    /// <summary>
    /// Keep this 94 in step with the constructor's base call if either number is ever changed.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 94, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      // DebuggerNonUserCode on the getter lets the debugger step over this plain field read.
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 95 case carrying a Position array; in the debugger it is shown through
  /// WebServiceActionContextView.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.WebServiceActionContextView))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeWebServiceActionContext : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    /// <summary>
    /// The constructor is internal, so only this assembly, or one granted its internals, can create
    /// this case; other code can only read Item.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeWebServiceActionContext(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(95)
    {
      // Accepts any ImmutableArray value, including one with no elements.
      this.item = item;
    }

    /// <summary>
    /// Field 0 of case 95, matching base(95).
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 95, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 96 case with a single Position array payload.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.WebServiceActionResultCodeView))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeWebServiceActionResultCode : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    /// <summary>
    /// Same trimming guard as the other cases: it keeps the base type's fields and properties
    /// reachable by reflection.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeWebServiceActionResultCode(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(96)
    {
      // No validation here; whatever the caller built is what Item will return.
      this.item = item;
    }

    /// <summary>
    /// Mapping for case 96, field 0; it must agree with the base call's 96.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 96, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 97 case holding a Position array; debugger view ObjectTypeView.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.ObjectTypeView))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeObjectType : TypeDefinition
  {
    /// <summary>
    /// Hidden from the debugger view, since the proxy and Item already present this value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeObjectType(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(97)
    {
      // Stored once and never reassigned, so every later read of Item sees this same value.
      this.item = item;
    }

    /// <summary>
    /// Case 97, field 0.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 97, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 98 case; its payload type is the same as its neighbours', so only the type and tag
  /// distinguish it.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.DefaultLayoutCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeDefaultLayout : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeDefaultLayout(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(98)
    {
      // Stores the array without inspecting it; a default array is kept as default.
      this.item = item;
    }

    /// <summary>
    /// Matches base(98) with field index 0.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 98, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 99 case with a Position array payload; debugger proxy SecurityFilterCase.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.SecurityFilterCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeSecurityFilter : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeSecurityFilter(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(99)
    {
      // Plain store; the base constructor has already run with tag 99.
      this.item = item;
    }

    /// <summary>
    /// Case 99, field 0.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 99, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// The only case here whose payload is a string rather than a Position array. Its tag is 101, and
  /// its debugger proxy is GenericCase.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.GenericCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeGeneric : TypeDefinition
  {
    /// <summary>
    /// Backing field for the lowercase genericName property; being readonly, the name cannot change
    /// after construction.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _genericName;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeGeneric(string _genericName) : base(101)
    {
      // A null or empty string is stored unchanged. Nothing here rejects either, so readers of
      // genericName must allow for both.
      this._genericName = _genericName;
    }

    /// <summary>
    /// F# reflection treats genericName as the single field, index 0, of case 101.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 101, 0)]
    [DebuggerNonUserCode]
    public string genericName
    {
      [DebuggerNonUserCode]
      get
      {
        // Returns the same string reference the constructor received.
        return this._genericName;
      }
    }
  }

  /// <summary>
  /// Tag 102 case carrying a Position array; debugger proxy DataScopeCase.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.DataScopeCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeDataScope : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeDataScope(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(102)
    {
      // Stores the payload as given; an empty array is a valid value here.
      this.item = item;
    }

    /// <summary>
    /// Case 102, field 0, matching the base call.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 102, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 103 case. It has the same payload type as TypeErrorType (104), so code must tell them
  /// apart by type, not by content.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.ErrorInfoCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeErrorInfo : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeErrorInfo(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(103)
    {
      // No check on the array; equal arrays can sit in both error cases without conflict.
      this.item = item;
    }

    /// <summary>
    /// Field 0 of case 103.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 103, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 104 case holding a Position array; debugger proxy ErrorTypeCase.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.ErrorTypeCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeErrorType : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeErrorType(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(104)
    {
      // Plain store after base(104) has run.
      this.item = item;
    }

    /// <summary>
    /// Keep 104 here equal to the constructor's base tag.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 104, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 105 case with a Position array payload.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.ExecutionContextCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeExecutionContext : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    /// <summary>
    /// Internal constructor guarded for trimming like the others, so base fields and properties
    /// survive for reflection.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeExecutionContext(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(105)
    {
      // Whatever array is passed, empty or default, is kept as is.
      this.item = item;
    }

    /// <summary>
    /// Case 105, field 0.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 105, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 106 case; TypeFieldType (107) has the same payload type, so the two are told apart only by
  /// type.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.FieldClassCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeFieldClass : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeFieldClass(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(106)
    {
      // Stores the payload without copying its elements.
      this.item = item;
    }

    /// <summary>
    /// Field 0 of case 106.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 106, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 107 case holding a Position array; debugger proxy FieldTypeCase.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.FieldTypeCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeFieldType : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeFieldType(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(107)
    {
      // No validation; the value is kept exactly as passed.
      this.item = item;
    }

    /// <summary>
    /// Matches base(107).
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 107, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 108 case carrying a Position array; debugger proxy PageBackgroundTaskErrorLevelCase.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.PageBackgroundTaskErrorLevelCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypePageBackgroundTaskErrorLevel : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypePageBackgroundTaskErrorLevel(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(108)
    {
      // Set once here; readonly prevents any later write.
      this.item = item;
    }

    /// <summary>
    /// Case 108, field 0.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 108, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 109 case with a single Position array payload.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.TransactionModelCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeTransactionModel : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeTransactionModel(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(109)
    {
      // Plain store after base(109); nothing is derived from the array.
      this.item = item;
    }

    /// <summary>
    /// Field 0 of case 109.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 109, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Tag 110 case holding a Position array; debugger proxy TelemetryScopeCase.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.TelemetryScopeCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeTelemetryScope : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeTelemetryScope(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(110)
    {
      // The array is kept as given, including a default one.
      this.item = item;
    }

    /// <summary>
    /// Case 110, field 0; must agree with base(110).
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 110, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Highest tag in this set, 111, with the same single Position array payload as the others.
  /// </summary>
  [SpecialName]
  [DebuggerTypeProxy(typeof(TypeDefinition.DataTransferCase))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [Serializable]
  public class TypeDataTransfer : TypeDefinition
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<global::Vallavan.Syntax.Position> item;
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
    [DebuggerNonUserCode]
    internal TypeDataTransfer(ImmutableArray<global::Vallavan.Syntax.Position> item) : base(111)
    {
      // Stores the payload once; Item returns it unchanged for the life of the instance.
      this.item = item;
    }

    /// <summary>
    /// Field 0 of case 111, matching the constructor's base call.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 111, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<global::Vallavan.Syntax.Position> Item
    {
      [DebuggerNonUserCode]
      get
      {
        // Returns the stored struct without copying its elements.
        return this.item;
      }
    }
  }
}
}

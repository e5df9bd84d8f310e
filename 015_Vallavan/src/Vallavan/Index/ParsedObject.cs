/*
 * Represents the outcome of loading and parsing one workspace object as exactly one of three
 * cases: Ok carries the object's descriptor and its parsed NavObject, Unsupported carries only the
 * descriptor, and Failed carries a LoadError instead. Callers build values through NewOk,
 * NewUnsupported and NewFailed, test them with IsOk, IsUnsupported, IsFailed or Tag, and then cast
 * to the nested case class to read its fields. Equality and hashing first compare or seed with Tag
 * and then compare or fold in the fields of that case. ToString and the debugger display both use
 * F# structured printf formatting, and the debug view classes expose each case's fields in the
 * debugger.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
namespace Vallavan.Index;

/// <summary>
/// Result of loading and parsing a single object from a workspace.
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType)]
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[RequireQualifiedAccess]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class ParsedObject :
  global::System.IEquatable<ParsedObject>,
  global::System.Collections.IStructuralEquatable
{
  /// <summary>
  /// The constructor is internal, so only types in this assembly, such as the three nested case
  /// classes, can derive from ParsedObject.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedObject))]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal ParsedObject() { }

  /// <summary>
  /// Case 0. The descriptor and NavObject are stored exactly as passed, with no null check.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static ParsedObject NewOk(Vallavan.Syntax.ObjectDescriptor _descriptor, NavObject _object) =>
    new Ok(_descriptor, _object);

  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsOk => this is Ok;

  /// <summary>
  /// Case 1 keeps only the descriptor, so there is no parsed NavObject to read from this case.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static ParsedObject NewUnsupported(Vallavan.Syntax.ObjectDescriptor _descriptor) =>
    new Unsupported(_descriptor);

  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsUnsupported => this is Unsupported;

  /// <summary>
  /// Case 2 wraps only the LoadError and carries no descriptor.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static ParsedObject NewFailed(LoadError item) =>
    new Failed(item);

  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsFailed => this is Failed;

  /// <summary>
  /// Tag is found by type tests, with Failed checked first. It returns 2 for Failed, 1 for
  /// Unsupported and 0 for anything else, which matches the case indices in the CompilationMapping
  /// attributes. The switches in GetHashCode and Equals branch on these values.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Tag =>
    this is Failed ? 2 :
    this is Unsupported ? 1 :
    0;

  /// <summary>
  /// The DebuggerDisplay attributes call this method, and the nq specifier makes the debugger show
  /// the formatted text without quotes.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay() =>
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParsedObject, string>>(
      new PrintfFormat<FSharpFunc<ParsedObject, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  /// <summary>
  /// Formats the value with the F# %A structured printer, which writes the case name followed by
  /// that case's fields.
  /// </summary>
  public override string ToString() =>
    ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParsedObject, string>>(
      new PrintfFormat<FSharpFunc<ParsedObject, string>, Unit, string, string, ParsedObject>("%+A")).Invoke(this);

  /// <summary>
  /// Successful parse. Both fields are readonly and are set once, in the constructor.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(ParsedObject.OkDebugView))]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Ok : ParsedObject
  {
    /// <summary>
    /// OkDebugView reads these internal fields directly, so renaming them also means changing that
    /// view.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly Vallavan.Syntax.ObjectDescriptor _descriptor;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly NavObject _object;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedObject))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal Ok(Vallavan.Syntax.ObjectDescriptor _descriptor, NavObject _object) : base()
    {
      this._descriptor = _descriptor;
      this._object = _object;
    }

    /// <summary>
    /// The CompilationMapping arguments (0, 0) mark this as field 0 of case 0. The lowercase
    /// property names are part of the public surface.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public Vallavan.Syntax.ObjectDescriptor descriptor =>
      _descriptor;

    /// <summary>
    /// The @ prefix lets the C# keyword object be used as the property name, and the name callers
    /// see is plain object.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public NavObject @object =>
      _object;
  }

  /// <summary>
  /// The object was recognised, but its kind is not handled, so only its descriptor is kept.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(ParsedObject.UnsupportedDebugView))]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Unsupported : ParsedObject
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly Vallavan.Syntax.ObjectDescriptor _descriptor;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedObject))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal Unsupported(Vallavan.Syntax.ObjectDescriptor _descriptor) : base()
    {
      this._descriptor = _descriptor;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public Vallavan.Syntax.ObjectDescriptor descriptor =>
      _descriptor;
  }

  /// <summary>
  /// Loading or parsing failed. The error is stored in the field item and exposed through the
  /// property Item.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(ParsedObject.FailedDebugView))]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Failed : ParsedObject
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly LoadError item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedObject))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal Failed(LoadError item) : base()
    {
      this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public LoadError Item =>
      item;
  }

  /// <summary>
  /// Ok's DebuggerTypeProxy attribute names this class, so the debugger shows these public
  /// properties in place of Ok's hidden fields.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class OkDebugView
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Ok _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedObject))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public OkDebugView(Ok obj)
    {
      _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public Vallavan.Syntax.ObjectDescriptor descriptor =>
      _obj._descriptor;

    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public NavObject @object =>
      _obj._object;
  }

  /// <summary>
  /// Debugger proxy for Unsupported. It shows the single descriptor field.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class UnsupportedDebugView
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Unsupported _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedObject))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public UnsupportedDebugView(Unsupported obj)
    {
      _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public Vallavan.Syntax.ObjectDescriptor descriptor =>
      _obj._descriptor;
  }

  /// <summary>
  /// Debugger proxy for Failed. It shows the wrapped LoadError.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class FailedDebugView
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Failed _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedObject))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public FailedDebugView(Failed obj)
    {
      _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public LoadError Item =>
      _obj.item;
  }

  #region Equality and comparison operations

  /// <summary>
  /// The hash is seeded with the case's tag and then folds in each field with num = C + (h + (num
  /// &lt;&lt; 6) + (num &gt;&gt; 2)), inside unchecked so overflow wraps. For Unsupported the seed
  /// is 1, and (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the result is C + descriptorHash + 64.
  /// Because the seed differs, two cases with equal field hashes still tend to get different
  /// results.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this is null) { return 0; }
    unchecked {
      int num = 0;
      ParsedObject parsedObject = this;
      switch (parsedObject.Tag) {
        case 0: {
            Ok ok = (Ok)this;
            num = 0;
            // For Ok, the NavObject is folded first and hashed through comp. The descriptor is
            // folded second and uses its own comparer-aware GetHashCode.
            num = -1640531527 + (comp.GetHashCode(ok._object) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (ok._descriptor.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            break;
          }
        case 1: {
            Unsupported unsupported = (Unsupported)this;
            num = 1;
            num = -1640531527 + (unsupported._descriptor.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            break;
          }
        // Any value whose Tag is not 0 or 1 reaches here and is cast to Failed.
        default: {
            Failed failed = (Failed)this;
            num = 2;
            num = -1640531527 + (failed.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            break;
          }
      }
      return num;
    }
  }


  /// <summary>
  /// Uses the F# generic equality comparer. The override is sealed so that hashing stays consistent
  /// with the sealed Equals(object).
  /// </summary>
  public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// The tags must match before anything else, which guarantees that both casts inside the switch
  /// succeed. For Ok, the descriptor is compared first, and the NavObject is compared through comp
  /// only if the descriptors are equal.
  /// </summary>
  public bool Equals(ParsedObject obj, global::System.Collections.IEqualityComparer comp) {
    if (this is null) { return obj is null; }
    if (!(obj is null)) {
      ParsedObject parsedObject = this;
      int tag = parsedObject.Tag;
      ParsedObject parsedObject2 = obj;
      if (tag != parsedObject2.Tag) { return false; }
      ParsedObject parsedObject3 = this;
      switch (parsedObject3.Tag) {
        case 0: {
            Ok ok = (Ok)this;
            Ok ok2 = (Ok)obj;
            if (ok._descriptor.Equals((object)ok2._descriptor, comp)) {
              NavObject _object = ok._object;
              NavObject _object2 = ok2._object;
              return comp.Equals(_object, _object2);
            }
            return false;
          }
        case 1: {
            Unsupported unsupported = (Unsupported)this;
            Unsupported unsupported2 = (Unsupported)obj;
            return unsupported._descriptor.Equals((object)unsupported2._descriptor, comp);
          }
        default: {
            Failed failed = (Failed)this;
            Failed failed2 = (Failed)obj;
            LoadError item = failed.item;
            LoadError item2 = failed2.item;
            return item.Equals(item2, comp);
          }
      }
    }
    return false;
  }

  /// <summary>
  /// A null argument or a non-ParsedObject fails the type pattern, so the result is false.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) =>
    obj is ParsedObject obj2 && Equals(obj2, comp);

  /// <summary>
  /// Follows the same order as the comparer overload but calls each field's own Equals in place of
  /// the supplied comparer.
  /// </summary>
  public bool Equals(ParsedObject obj) {
    if (this is null) { return obj is null; }
    if (!(obj is null)) {
      ParsedObject parsedObject = this;
      int tag = parsedObject.Tag;
      ParsedObject parsedObject2 = obj;
      if (tag != parsedObject2.Tag) { return false; }
      ParsedObject parsedObject3 = this;
      switch (parsedObject3.Tag) {
        case 0: {
            Ok ok = (Ok)this;
            Ok ok2 = (Ok)obj;
            if (ok._descriptor.Equals(ok2._descriptor)) {
              return ok._object.Equals(ok2._object);
            }
            return false;
          }
        case 1: {
            Unsupported unsupported = (Unsupported)this;
            Unsupported unsupported2 = (Unsupported)obj;
            return unsupported._descriptor.Equals(unsupported2._descriptor);
          }
        default: {
            Failed failed = (Failed)this;
            Failed failed2 = (Failed)obj;
            return failed.item.Equals(failed2.item);
          }
      }
    }
    return false;
  }

  /// <summary>
  /// Sealed together with GetHashCode, so values that are equal always hash the same.
  /// </summary>
  public sealed override bool Equals(object obj) =>
    obj is ParsedObject obj2 && Equals(obj2);

  #endregion
}

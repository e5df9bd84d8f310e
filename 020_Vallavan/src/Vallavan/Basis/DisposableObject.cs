/*
 * Wraps either a synchronous or an asynchronous disposable in one of two cases, Sync and Async, so
 * callers can hold both kinds together and release them all through one DisposeAsync call. NewSync
 * and NewAsync are the public ways to build a case, and IsSync, IsAsync and Tag tell the cases
 * apart. Equality and hashing compare the case first and then the wrapped item, so one object
 * wrapped in both cases gives two unequal values. The two debug view types show the wrapped item
 * in the debugger in place of the raw fields.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using static Microsoft.FSharp.Core.OptimizedClosures;
namespace Vallavan.Basis
{
  [Microsoft.FSharp.Core.RequireQualifiedAccess]
  [System.Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract partial class DisposableObject : System.IEquatable<DisposableObject>,
    IStructuralEquatable, System.IAsyncDisposable
  {
    /// <summary>
    /// Internal, so code outside this assembly cannot derive from the class. DynamicDependency asks
    /// the trimmer to keep the listed members of DisposableObject when the program is trimmed.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Basis.DisposableObject))]
    [System.Diagnostics.DebuggerNonUserCode]
    internal DisposableObject() { }
    /// <summary>
    /// Builds the Sync case; its DisposeAsync calls the item's Dispose at once and returns an
    /// already completed task.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static DisposableObject NewSync(System.IDisposable item) { return (DisposableObject)new Vallavan.Basis.DisposableObject.Sync(item); }
    /// <summary>
    /// True only for the Sync case; a type test is used, so no stored tag can fall out of step with
    /// the actual case.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public bool IsSync { [System.Diagnostics.DebuggerNonUserCode] get { return this is Vallavan.Basis.DisposableObject.Sync; } }
    /// <summary>
    /// Builds the Async case; its DisposeAsync hands back the item's own ValueTask, so awaiting it
    /// waits for the item's real release.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static DisposableObject NewAsync(System.IAsyncDisposable item) { return (DisposableObject)new Vallavan.Basis.DisposableObject.Async(item); }
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public bool IsAsync { [System.Diagnostics.DebuggerNonUserCode] get { return this is Vallavan.Basis.DisposableObject.Async; } }
    /// <summary>
    /// Gives 1 for Async and 0 otherwise, matching the case numbers 0 and 1 in the
    /// CompilationMapping attributes on NewSync and NewAsync and the tag used in GetHashCode.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    public int Tag { [System.Diagnostics.DebuggerNonUserCode] get { return (this is Vallavan.Basis.DisposableObject.Async) ? (1) : (0); } }
    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class and its cases; the nq option shows the
    /// returned text without quotes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() { return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.DisposableObject, string>>(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.DisposableObject, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this); }
    /// <summary>
    /// Formats the value with the F# structured printer, which prints the case name followed by the
    /// wrapped item.
    /// </summary>
    public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.DisposableObject, string>>(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.DisposableObject, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Basis.DisposableObject>("%+A")).Invoke(this); }
    
    /// <summary>
    /// Mixes the case tag into a fixed seed and adds the item's hash taken with comp. For Sync the
    /// tag term (0 &lt;&lt; 6) + (0 &gt;&gt; 2) is 0, so the result is hash(item) - 1640531527; for
    /// Async it is (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, giving hash(item) - 1640531463. In the
    /// default unchecked context a large item hash makes the sum wrap around instead of throwing.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this is Vallavan.Basis.DisposableObject.Sync) {
        var _unionPayload = (Vallavan.Basis.DisposableObject.Sync)this;
        var tag = 0;
        var num = -1640531527;
        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _unionPayload.item) + (num + ((tag << 6) + (tag >> 2)));
        return num;
      } else {
        var _unionPayload = (Vallavan.Basis.DisposableObject.Async)this;
        var tag = 1;
        var num = -1640531527;
        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _unionPayload.item) + (num + ((tag << 6) + (tag >> 2)));
        return num;
      }
    }
    /// <summary>
    /// Uses the F# generic equality comparer, so the hash agrees with Equals(object,
    /// IEqualityComparer) called with that same comparer.
    /// </summary>
    public override sealed int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
    
    /// <summary>
    /// Equal only when both values are the same case and their items compare equal under comp; a
    /// null argument or a different case gives false, even when both wrap the very same object.
    /// </summary>
    public bool Equals(Vallavan.Basis.DisposableObject obj, IEqualityComparer comp) {
      if (this is Vallavan.Basis.DisposableObject.Sync) {
        if ((obj != null) && (obj is Vallavan.Basis.DisposableObject.Sync)) {
          var _unionPayload = (Vallavan.Basis.DisposableObject.Sync)this;
          var _unionPayload1 = (Vallavan.Basis.DisposableObject.Sync)obj;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _unionPayload.item, _unionPayload1.item);
        } else { return false; }
      } else {
        if ((obj != null) && (obj is Vallavan.Basis.DisposableObject.Async)) {
          var _unionPayload = (Vallavan.Basis.DisposableObject.Async)this;
          var _unionPayload1 = (Vallavan.Basis.DisposableObject.Async)obj;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _unionPayload.item, _unionPayload1.item);
        } else { return false; }
      }
    }
    /// <summary>
    /// Any argument that is not a DisposableObject, null included, gives false; otherwise it defers
    /// to the typed overload above.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      var _obj = obj as Vallavan.Basis.DisposableObject;
      if (_obj != null) { return Equals(_obj, comp); } else { return false; }
    }
    
    /// <summary>
    /// For Async the item's ValueTask is returned without awaiting it. For Sync, Dispose runs right
    /// away on the calling thread and a completed default ValueTask is returned, so an exception
    /// from Dispose is thrown by this call itself rather than being stored in the returned task.
    /// </summary>
    public System.Threading.Tasks.ValueTask DisposeAsync() {
      if (this is Vallavan.Basis.DisposableObject.Async asyncCase)
        return asyncCase.item.DisposeAsync();
      ((Vallavan.Basis.DisposableObject.Sync)this).item.Dispose();
      return default;
    }

    /// <summary>
    /// Explicit interface form; it forwards to the public method so both ways of calling take the
    /// same path.
    /// </summary>
    System.Threading.Tasks.ValueTask System.IAsyncDisposable.DisposeAsync() {
      var _this = this;
      return _this.DisposeAsync();
    }
    
    /// <summary>
    /// Same case-then-item rule as the comparer overload, but the items are compared with F#
    /// default equality instead of a supplied comparer.
    /// </summary>
    public bool Equals(Vallavan.Basis.DisposableObject obj) {
      if (this is Vallavan.Basis.DisposableObject.Sync) {
        if ((obj != null) && (obj is Vallavan.Basis.DisposableObject.Sync)) {
          var _unionPayload = (Vallavan.Basis.DisposableObject.Sync)this;
          var _unionPayload1 = (Vallavan.Basis.DisposableObject.Sync)obj;
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_unionPayload.item, _unionPayload1.item);
        } else { return false; }
      } else {
        if ((obj != null) && (obj is Vallavan.Basis.DisposableObject.Async)) {
          var _unionPayload = (Vallavan.Basis.DisposableObject.Async)this;
          var _unionPayload1 = (Vallavan.Basis.DisposableObject.Async)obj;
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_unionPayload.item, _unionPayload1.item);
        } else { return false; }
      }
    }
    /// <summary>
    /// Sealed so the cases cannot override it; null and objects that are not a DisposableObject
    /// give false.
    /// </summary>
    public sealed override bool Equals(object obj) {
      var _obj = obj as Vallavan.Basis.DisposableObject;
      if (_obj != null) { return Equals(_obj); } else { return false; }
    }
  
    // Case Sync
    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(Vallavan.Basis.DisposableObject.SyncDebugView))]
    [System.Runtime.CompilerServices.SpecialName]
    public class Sync : Vallavan.Basis.DisposableObject {
      /// <summary>
      /// Internal, so outside code must go through NewSync to get a Sync case.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Basis.DisposableObject))]
      [System.Diagnostics.DebuggerNonUserCode]
      internal Sync(System.IDisposable item) : base() { this.item = item; }
      /// <summary>
      /// Readonly, so the wrapped item is fixed at construction; it is hidden from the debugger,
      /// where SyncDebugView shows it as Item instead.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly System.IDisposable item;
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [System.Diagnostics.DebuggerNonUserCode]
      public System.IDisposable Item { [System.Diagnostics.DebuggerNonUserCode] get { return item; } }
    }
    
    // Case Async
    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(Vallavan.Basis.DisposableObject.AsyncDebugView))]
    [System.Runtime.CompilerServices.SpecialName]
    public class Async : Vallavan.Basis.DisposableObject {
      /// <summary>
      /// Internal, so outside code must go through NewAsync to get an Async case.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Basis.DisposableObject))]
      [System.Diagnostics.DebuggerNonUserCode]
      internal Async(System.IAsyncDisposable item) : base() { this.item = item; }
      /// <summary>
      /// Readonly and hidden from the debugger; AsyncDebugView shows it as Item.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly System.IAsyncDisposable item;
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCode]
      public System.IAsyncDisposable Item { [System.Diagnostics.DebuggerNonUserCode] get { return item; } }
    }
    // Auxiliary type for debugger display
    [System.Runtime.CompilerServices.SpecialName]
    internal class SyncDebugView {
      /// <summary>
      /// The debugger builds this proxy for a Sync value, named by the DebuggerTypeProxy attribute
      /// on Sync, and lists only its Item property.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Basis.DisposableObject))]
      [System.Diagnostics.DebuggerNonUserCode]
      public SyncDebugView(Vallavan.Basis.DisposableObject.Sync obj) { _obj = obj; }
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Vallavan.Basis.DisposableObject.Sync _obj;
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [System.Diagnostics.DebuggerNonUserCode]
      public System.IDisposable Item { [System.Diagnostics.DebuggerNonUserCode] get { return _obj.item; } }
    }
    // Auxiliary type for debugger display
    [System.Runtime.CompilerServices.SpecialName]
    internal class AsyncDebugView {
      /// <summary>
      /// The debugger builds this proxy for an Async value and lists only its Item property.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Basis.DisposableObject))]
      [System.Diagnostics.DebuggerNonUserCode]
      public AsyncDebugView(Vallavan.Basis.DisposableObject.Async obj) { _obj = obj; }
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Vallavan.Basis.DisposableObject.Async _obj;
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCode]
      public System.IAsyncDisposable Item { [System.Diagnostics.DebuggerNonUserCode] get { return _obj.item; } }
    }
  }
}

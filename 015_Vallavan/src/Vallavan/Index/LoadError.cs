/*
 * Describes why an object could not be loaded into the index and turns that description into an
 * exception. LoadErrorKind has three cases: Unsupported and Duplicate are shared singletons with
 * no data, while Failed carries the LoadPhase in which loading stopped and the exception raised
 * there. LoadError pairs an ObjectDescriptor with one of these kinds, and its Exception property
 * maps the kind to an exception a caller can throw or report. Both types implement structural
 * equality and hashing that compare the case first and then the case fields, so equal errors also
 * hash alike.
 */
#pragma warning disable 1182
namespace Vallavan.Index {

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Base of the three error cases, told apart by runtime subclass; Tag, the Is properties and
/// equality all depend on that subclass test.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class LoadErrorKind : IEquatable<LoadErrorKind>, System.Collections.IStructuralEquatable {
  /// <summary>
  /// The constructor is internal, so code outside this assembly obtains cases only through
  /// Unsupported, Duplicate and NewFailed. The DynamicDependency attribute keeps the listed members
  /// when the assembly is trimmed.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadErrorKind))]
  [DebuggerNonUserCode]
  internal LoadErrorKind() { }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly LoadErrorKind _unique_Unsupported = new _Unsupported();
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static LoadErrorKind Unsupported { get { return _unique_Unsupported; } }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsUnsupported {
    get {
      // The test is by subclass, not by reference to the singleton, so any _Unsupported instance
      // counts.
      return ((object)this) is _Unsupported;
    }
  }
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(_Unsupported_DebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _Unsupported : LoadErrorKind {
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadErrorKind))]
    [DebuggerNonUserCode]
    internal _Unsupported() {
    }
  }
  /// <summary>
  /// Gives the debugger a view of an _Unsupported value; it holds the object but exposes nothing,
  /// since the case has no fields.
  /// </summary>
  [SpecialName]
  internal class _Unsupported_DebugTypeProxy {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LoadErrorKind._Unsupported _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadErrorKind))]
    [DebuggerNonUserCode]
    public _Unsupported_DebugTypeProxy(LoadErrorKind._Unsupported obj) {
      _obj = obj;
    }
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly LoadErrorKind _unique_Duplicate = new _Duplicate();
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  public static LoadErrorKind Duplicate { get { return _unique_Duplicate; } }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDuplicate {
    get {
      return ((object)this) is _Duplicate;
    }
  }
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(_Duplicate_DebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _Duplicate : LoadErrorKind {
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadErrorKind))]
    [DebuggerNonUserCode]
    internal _Duplicate() {
    }
  }
  [SpecialName]
  internal class _Duplicate_DebugTypeProxy {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LoadErrorKind._Duplicate _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadErrorKind))]
    [DebuggerNonUserCode]
    public _Duplicate_DebugTypeProxy(LoadErrorKind._Duplicate obj) {
      _obj = obj;
    }
  }
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  public static LoadErrorKind NewFailed(LoadPhase _phase, Exception _error) { return new Failed(_phase, _error); }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsFailed {
    get {
      return ((object)this) is Failed;
    }
  }
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(Failed_DebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Failed : LoadErrorKind {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly LoadPhase _phase;
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public LoadPhase phase {
      [DebuggerNonUserCode]
      get { return _phase; }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Exception _error;
    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
    [DebuggerNonUserCode]
    public Exception error {
      [DebuggerNonUserCode]
      get { return _error; }
    }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadErrorKind))]
    [DebuggerNonUserCode]
    internal Failed(LoadPhase _phase, Exception _error) {
      this._phase = _phase;
      this._error = _error;
    }
  }
  /// <summary>
  /// Debugger view of a Failed value that shows phase and error by reading the wrapped object's
  /// fields directly.
  /// </summary>
  [SpecialName]
  internal class Failed_DebugTypeProxy {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LoadErrorKind.Failed _obj;
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public LoadPhase phase {
      [DebuggerNonUserCode]
      get { return _obj._phase; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
    [DebuggerNonUserCode]
    public Exception error {
      [DebuggerNonUserCode]
      get { return _obj._error; }
    }
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadErrorKind))]
    [DebuggerNonUserCode]
    public Failed_DebugTypeProxy(LoadErrorKind.Failed obj) {
      _obj = obj;
    }
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag {
    [DebuggerNonUserCode]
    get { return
       ((((object)this) is Failed) ? (2) :
       ((((object)this) is _Duplicate) ? (1) :
       (0)));
    }
  }
  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoadErrorKind, string>>(new PrintfFormat<FSharpFunc<LoadErrorKind, string>,Unit,string,string,string>("%+0.8A")).Invoke(this);
  }
  public override string ToString() {
    // Structured "%+A" text of the case, for example the case name alone for Unsupported.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoadErrorKind, string>>(new PrintfFormat<FSharpFunc<LoadErrorKind, string>,Unit,string,string,LoadErrorKind>("%+A")).Invoke(this);
  }
  [DebuggerNonUserCode]
  public int GetHashCode(System.Collections.IEqualityComparer comp) {
    if(this == null) return 0;
    else if(this is Failed) {
      Failed buf_5 = (Failed)this;
      int acc = 2;
      // Worked start for Failed: acc is 2, so (2 << 6) + (2 >> 2) is 128 + 0 = 128, and the
      // error's hash plus 128 plus the constant becomes the new acc, which the phase step then
      // mixes again.
      acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, buf_5._error) + ((acc << 6) + (acc >> 2)));
      acc = -1640531527 + (buf_5._phase.GetHashCode(comp) + ((acc << 6) + (acc >> 2)));
      return acc;
    }
    else return this.Tag;
  }
  [DebuggerNonUserCode]
  public sealed override int GetHashCode() {
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }
  [DebuggerNonUserCode]
  public bool Equals(LoadErrorKind obj) {
    // Equality that uses the default comparers; the overload at 200 passes a caller-supplied
    // comparer down to the fields instead.
    if(this == null) return obj == null;
    else if(obj==null) return false;
    else if(this.Tag != obj.Tag) return false;
    else if(this is Failed) {
      Failed buf_5 = (Failed)this;
      Failed buf_6 = (Failed)obj;
      // Phase is compared first; the exceptions are compared only when the phases match, using
      // FSharp.Core generic equality.
      return ((buf_5._phase).Equals((LoadPhase) buf_6._phase)
             && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(buf_5._error, buf_6._error));
    }
    else return true;
  }
  [DebuggerNonUserCode]
  public sealed override bool Equals(object obj) {
    // A null or non-LoadErrorKind argument fails the pattern and yields false without calling the
    // typed overload.
    return obj is LoadErrorKind y && this.Equals(y);
  }
  [DebuggerNonUserCode]
  public bool Equals(LoadErrorKind obj, System.Collections.IEqualityComparer comp) {
    if(this == null) return obj == null;
    else if(obj==null) return false;
    else if(this.Tag != obj.Tag) return false;
    else if(this is Failed) {
      Failed buf_5 = (Failed)this;
      Failed buf_6 = (Failed)obj;
      return ((buf_5._phase).Equals((LoadPhase) buf_6._phase, comp)
             && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, buf_5._error, buf_6._error));
    }
    else return true;
  }
  [DebuggerNonUserCode]
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
    return obj is LoadErrorKind y && this.Equals(y, comp);
  }
}


/// <summary>
/// Immutable-looking record of which object failed and why; equality and hashing cover both fields.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class LoadError : IEquatable<LoadError>, System.Collections.IStructuralEquatable {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal Vallavan.Syntax.ObjectDescriptor _descriptor;
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  [DebuggerNonUserCode]
  public Vallavan.Syntax.ObjectDescriptor Descriptor {
    [DebuggerNonUserCode]
    get { return _descriptor; }
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal LoadErrorKind _kind;
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  [DebuggerNonUserCode]
  public LoadErrorKind Kind {
    [DebuggerNonUserCode]
    get { return _kind; }
  }
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadError))]
  public LoadError(Vallavan.Syntax.ObjectDescriptor descriptor, LoadErrorKind kind) {
    this._descriptor = descriptor;
    this._kind = kind;
  }
  /// <summary>
  /// Maps the kind by Tag to an exception. The Duplicate and Unsupported cases create a new
  /// exception on every read, so two reads never return the same instance.
  /// </summary>
  public Exception Exception {
    get {
      var arg00 = this.Kind;
      switch (arg00.Tag) {
        case 1: return ((Func<Exception>)(() => { return new Exception("Object already indexed"); }))();
        // Returns the exception stored in Failed itself, so repeated reads yield the same object.
        case 2: return ((Func<Exception>)(() => { var _arg1 = ((LoadErrorKind.Failed)arg00); return _arg1._error; }))();
        // Tag 0 (Unsupported) lands here, as would any tag other than 1 or 2.
        default: return ((Func<Exception>)(() => { return new Exception("Unsupported object type"); }))();
      }
    }
  }
  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoadError, string>>(new PrintfFormat<FSharpFunc<LoadError, string>,Unit,string,string,LoadError>("%+A")).Invoke(this);
  }
  [DebuggerNonUserCode]
  public int GetHashCode(System.Collections.IEqualityComparer comp) {
    if(this == null) return 0;
    int acc = 0;
    acc = -1640531527 + (this._kind.GetHashCode(comp) + ((acc << 6) + (acc >> 2)));
    acc = -1640531527 + (this._descriptor.GetHashCode(comp) + ((acc << 6) + (acc >> 2)));
    return acc;
  }

  [DebuggerNonUserCode]
  public sealed override int GetHashCode() {
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }
  [DebuggerNonUserCode]
  public bool Equals(LoadError obj) {
    if(this == null) return obj == null;
    else if(obj==null) return false;
    else return (this._descriptor.Equals((Vallavan.Syntax.ObjectDescriptor) obj._descriptor)
           && this._kind.Equals((LoadErrorKind) obj._kind));
  }
  [DebuggerNonUserCode]
  public sealed override bool Equals(object obj) {
    return obj is LoadError y && this.Equals(y);
  }
  [DebuggerNonUserCode]
  public bool Equals(LoadError obj, System.Collections.IEqualityComparer comp) {
    // Comparer-aware form: the descriptor is compared as an object through the comparer, and the
    // kind uses its own comparer overload.
    if(this == null) return obj == null;
    else if(obj==null) return false;
    else return (this._descriptor.Equals((object) obj._descriptor, comp)
           && this._kind.Equals((LoadErrorKind) obj._kind, comp));
  }
  [DebuggerNonUserCode]
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
    return obj is LoadError y && this.Equals(y, comp);
  }
}
}

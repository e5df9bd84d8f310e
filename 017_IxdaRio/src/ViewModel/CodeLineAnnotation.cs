/*
 * Represents a code line view model together with its place in a selection, as a five-case union:
 * Unselected, Single, First, Between and Last. Each case is a nested subclass that holds one
 * CodeLineViewModel and passes a fixed integer tag to the base constructor. Every case test and
 * derived property in the base reads that tag rather than checking the runtime type. Because the
 * constructors are internal, code outside the assembly obtains values through the static New*
 * factories. Equality and hashing combine the tag with the wrapped line, and debugger display and
 * ToString use F# structured printing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel{
/// <summary>
/// The type is declared as an F# sum type with no comparison support, and its cases must be
/// referred to by qualified name; the debugger shows each value through __DebugDisplay.
/// </summary>
[Serializable]
[NoComparison]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CodeLineAnnotation: IEquatable<CodeLineAnnotation>, IStructuralEquatable {
 /// <summary>
 /// These integer tags are the values stored in _tag. They match the case indices in the
 /// CompilationMapping attributes and the numbers that MarkingType returns.
 /// </summary>
 internal static class Tags {
  public const int Unselected=0;
  public const int Single=1;
  public const int First=2;
  public const int Between=3;
  public const int Last=4;
 }
 [DebuggerBrowsable(DebuggerBrowsableState.Never)]
 internal readonly int _tag;
 [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
 [global::System.Diagnostics.DebuggerNonUserCode]
 internal CodeLineAnnotation(int _tag) {
  this._tag=_tag;
 }
 [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
 public static CodeLineAnnotation NewUnselected(CodeLineViewModel item) {
  return new CodeLineAnnotation.Unselected(item);
 }
 /// <summary>Get the tag corresponding to this union case.</summary>
 [DebuggerNonUserCode]
 [DebuggerBrowsable(DebuggerBrowsableState.Never)]
 public int Tag {
  [DebuggerNonUserCode]
  get {
   // Callers can switch on this number instead of testing the Is* properties one by one.
   return this._tag;
  }
 }
 /// <summary>Check if this value was constructed using <c>Unselected</c>.</summary>
 [DebuggerNonUserCode]
 [DebuggerBrowsable(DebuggerBrowsableState.Never)]
 public bool IsUnselected {
  [DebuggerNonUserCode]
  get {
   return this.Tag==CodeLineAnnotation.Tags.Unselected;
  }
 }
 [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
 public static CodeLineAnnotation NewSingle(CodeLineViewModel item) {
  // Marks a line as the only selected line, kept apart from a range that spans several lines.
  return new CodeLineAnnotation.Single(item);
 }
 /// <summary>Check if this value was constructed using <c>Single</c>.</summary>
 [DebuggerNonUserCode]
 [DebuggerBrowsable(DebuggerBrowsableState.Never)]
 public bool IsSingle {
  [DebuggerNonUserCode]
  get {
   return this.Tag==CodeLineAnnotation.Tags.Single;
  }
 }
 [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
 public static CodeLineAnnotation NewFirst(CodeLineViewModel item) {
  // Marks the line that opens a multi-line range.
  return new CodeLineAnnotation.First(item);
 }
 /// <summary>Check if this value was constructed using <c>First</c>.</summary>
 [DebuggerNonUserCode]
 [DebuggerBrowsable(DebuggerBrowsableState.Never)]
 public bool IsFirst {
  [DebuggerNonUserCode]
  get {
   return this.Tag==CodeLineAnnotation.Tags.First;
  }
 }
 [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
 public static CodeLineAnnotation NewBetween(CodeLineViewModel item) {
  // Marks a line inside a range, strictly between its First and Last lines.
  return new CodeLineAnnotation.Between(item);
 }
 /// <summary>Check if this value was constructed using <c>Between</c>.</summary>
 [DebuggerNonUserCode]
 [DebuggerBrowsable(DebuggerBrowsableState.Never)]
 public bool IsBetween {
  [DebuggerNonUserCode]
  get {
   return this.Tag==CodeLineAnnotation.Tags.Between;
  }
 }
 [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
 public static CodeLineAnnotation NewLast(CodeLineViewModel item) {
  // Marks the line that closes a multi-line range.
  return new CodeLineAnnotation.Last(item);
 }
 /// <summary>Check if this value was constructed using <c>Last</c>.</summary>
 [DebuggerNonUserCode]
 [DebuggerBrowsable(DebuggerBrowsableState.Never)]
 public bool IsLast {
  [DebuggerNonUserCode]
  get {
   return this.Tag==CodeLineAnnotation.Tags.Last;
  }
 }
 [SpecialName]
 [DebuggerNonUserCode]
 internal object __DebugDisplay() {
  // The debugger shows this string, produced by F# "%+A"-style structured formatting of the whole
  // value.
  return PrintFormatToString<FSharpFunc<CodeLineAnnotation, string>>(new PrintfFormat<FSharpFunc<CodeLineAnnotation, string>, Unit, string, string>("%+0.8A")).Invoke(this);
 }
 public override string ToString() {
  // Prints the case name and its item using F# "%+A" formatting, so the result depends on how
  // CodeLineViewModel prints.
  return PrintFormatToString<FSharpFunc<CodeLineAnnotation, string>>(new PrintfFormat<FSharpFunc<CodeLineAnnotation, string>, Unit, string, string, CodeLineAnnotation>("%+A")).Invoke(this);
 }
 public int GetHashCode(IEqualityComparer comp) {
  // Multiplies the tag by 397 and XORs it with the line's hash under the given comparer. For
  // example, Single (tag 1) over a line with hash h gives 397 ^ h, while Unselected (tag 0) gives
  // h itself, since 0 * 397 is 0.
  return (this._tag*397) ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CodeLineViewModel>(comp, this.CodeLine);
 }
 public sealed override int GetHashCode() {
  // Uses the F# generic equality comparer, so two values that are equal under Equals(object) hash
  // the same.
  return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
 }
 public bool Equals(object obj, IEqualityComparer comp) {
  CodeLineAnnotation codeLineAnnotation=obj as CodeLineAnnotation;
  // Requires the same tag and lines that are equal under the comparer, so Single and First
  // wrapping the same line are not equal. Returns false when obj is null or not a
  // CodeLineAnnotation.
  return codeLineAnnotation!=null && this._tag==codeLineAnnotation._tag && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CodeLineViewModel>(comp, this.CodeLine, codeLineAnnotation.CodeLine);
 }
 public CodeLineViewModel CodeLine {
  get {
   // Tests the tags in the order Single, First, Between, Last and falls back to the Unselected
   // cast. That cast is valid because tag 0 is set only by the Unselected constructor.
   return (this.Tag==CodeLineAnnotation.Tags.Single)? ((CodeLineAnnotation.Single)this).item : ((this.Tag==CodeLineAnnotation.Tags.First)? ((CodeLineAnnotation.First)this).item : ((this.Tag==CodeLineAnnotation.Tags.Between)? ((CodeLineAnnotation.Between)this).item : ((this.Tag==CodeLineAnnotation.Tags.Last)? ((CodeLineAnnotation.Last)this).item : ((CodeLineAnnotation.Unselected)this).item)));
  }
 }
 public bool IsSelected {
  get {
   // True for tags 1 to 4, that is, for every case except Unselected.
   return this.Tag!=CodeLineAnnotation.Tags.Unselected;
  }
 }
 public bool IsMarked {
  get {
   // True for Single, First and Last. Between counts as selected but not as marked, so only the
   // ends of a range and lone lines are marked.
   return this.Tag!=CodeLineAnnotation.Tags.Unselected && this.Tag!=CodeLineAnnotation.Tags.Between;
  }
 }
 public int MarkingType {
  get {
   // Returns the same number as the tag: Unselected gives 0, Single 1, First 2 and Between 3. Any
   // other tag falls through to 4, which is Last.
   return (this.Tag==CodeLineAnnotation.Tags.Unselected)? 0 : ((this.Tag==CodeLineAnnotation.Tags.Single)? 1 : ((this.Tag==CodeLineAnnotation.Tags.First)? 2 : ((this.Tag==CodeLineAnnotation.Tags.Between)? 3 : 4)));
  }
 }
 public bool Equals(CodeLineAnnotation obj) {
  // Compares the lines with F# equivalence-relation structural equality. This typed overload
  // serves IEquatable and is the one Equals(object) calls.
  return obj!=null && this._tag==obj._tag && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CodeLineViewModel>(this.CodeLine, obj.CodeLine);
 }
 public sealed override bool Equals(object obj) {
  CodeLineAnnotation codeLineAnnotation = obj as CodeLineAnnotation;
  // A failed cast yields null, so non-annotations and null compare unequal without throwing.
  return codeLineAnnotation!=null && this.Equals(codeLineAnnotation);
 }
 /// <summary>Represents the union case for <c>Unselected</c>.</summary>
 [Serializable]
 [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
 [DebuggerTypeProxy(typeof(CodeLineAnnotation.UnselectedDebugView))]
 public class Unselected: CodeLineAnnotation {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly CodeLineViewModel item;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  internal Unselected(CodeLineViewModel item): base(CodeLineAnnotation.Tags.Unselected) {
   this.item=item;
  }
  /// <summary>Return the contents of the record case.</summary>
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this.item;
   }
  }
 }
 /// <summary>Represents the union case for <c>Single</c>.</summary>
 [Serializable]
 [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
 [DebuggerTypeProxy(typeof(CodeLineAnnotation.SingleDebugView))]
 public class Single: CodeLineAnnotation {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly CodeLineViewModel item;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  internal Single(CodeLineViewModel item): base(CodeLineAnnotation.Tags.Single) {
   this.item=item;
  }
  /// <summary>Return the contents of the record case.</summary>
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this.item;
   }
  }
 }
 /// <summary>Represents the union case for <c>First</c>.</summary>
 [Serializable]
 [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
 [DebuggerTypeProxy(typeof(CodeLineAnnotation.FirstDebugView))]
 public class First: CodeLineAnnotation {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly CodeLineViewModel item;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  internal First(CodeLineViewModel item): base(CodeLineAnnotation.Tags.First) {
   this.item=item;
  }
  /// <summary>Return the contents of the record case.</summary>
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this.item;
   }
  }
 }
 /// <summary>Represents the union case for <c>Between</c>.</summary>
 [Serializable]
 [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
 [DebuggerTypeProxy(typeof(CodeLineAnnotation.BetweenDebugView))]
 public class Between: CodeLineAnnotation {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly CodeLineViewModel item;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  internal Between(CodeLineViewModel item): base(CodeLineAnnotation.Tags.Between) {
   this.item=item;
  }
  /// <summary>Return the contents of the record case.</summary>
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this.item;
   }
  }
 }
 /// <summary>Represents the union case for <c>Last</c>.</summary>
 [Serializable]
 [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
 [DebuggerTypeProxy(typeof(CodeLineAnnotation.LastDebugView))]
 public class Last: CodeLineAnnotation {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly CodeLineViewModel item;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  internal Last(CodeLineViewModel item): base(CodeLineAnnotation.Tags.Last) {
   this.item=item;
  }
  /// <summary>Return the contents of the record case.</summary>
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this.item;
   }
  }
 }
 [SpecialName]
 internal class UnselectedDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal CodeLineAnnotation.Unselected _obj;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  public UnselectedDebugView(CodeLineAnnotation.Unselected obj) {
   this._obj=obj;
  }
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this._obj.item;
   }
  }
 }
 [SpecialName]
 internal class SingleDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal CodeLineAnnotation.Single _obj;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  public SingleDebugView(CodeLineAnnotation.Single obj) {
   this._obj=obj;
  }
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this._obj.item;
   }
  }
 }
 [SpecialName]
 internal class FirstDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal CodeLineAnnotation.First _obj;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  public FirstDebugView(CodeLineAnnotation.First obj) {
   this._obj=obj;
  }
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this._obj.item;
   }
  }
 }
 [SpecialName]
 internal class BetweenDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal CodeLineAnnotation.Between _obj;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  public BetweenDebugView(CodeLineAnnotation.Between obj) {
   this._obj=obj;
  }
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    return this._obj.item;
   }
  }
 }
 [SpecialName]
 internal class LastDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal CodeLineAnnotation.Last _obj;
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeLineAnnotation))]
  [DebuggerNonUserCode]
  public LastDebugView(CodeLineAnnotation.Last obj) {
   this._obj=obj;
  }
  [DebuggerNonUserCode]
  [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
  public CodeLineViewModel Item {
   [DebuggerNonUserCode]
   get {
    // Reads the case's internal field directly, which the nested proxy can do because it is
    // declared inside CodeLineAnnotation.
    return this._obj.item;
   }
  }
 }
}
}

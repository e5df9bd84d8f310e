namespace Vallavan.Services.WorkspaceQuery {
  /// <summary>
  /// Immutable record that pairs a queried object with a matched location inside it and the source
  /// text for that location. The object is described by its reference, type, name, optional numeric
  /// id and path. Equality and hashing compare all ten fields by value, so two results built from
  /// the same inputs are interchangeable in sets and dictionaries. It is marked serializable, and
  /// the record mapping lets F# reflection recover the field order.
  /// </summary>
  [global::System.Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class SourceQueryResult : global::System.IEquatable<global::Vallavan.Services.WorkspaceQuery.SourceQueryResult>, global::System.Collections.IStructuralEquatable {
    /// <summary>
    /// Each backing field is readonly and hidden from the debugger, so inspection shows only the
    /// public properties; nothing changes them after the constructor runs.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Vallavan.Syntax.ObjectReference objectReference;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Vallavan.Syntax.ObjectType objectType;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::System.String objectName;

    /// <summary>
    /// None when the object carries no numeric id; equality tells None from Some, so two results
    /// for the same object differ if only one has an id.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32> objectId;

    /// <summary>
    /// Both paths take part in equality and hashing, so results for the same object at different
    /// paths are distinct.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Vallavan.Syntax.PrismPath objectPrismPath;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Vallavan.Syntax.PrismPath prismPath;

    /// <summary>
    /// Member kind and member name are separate options that the constructor does not check against
    /// each other; one can be Some while the other is None.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> memberKind;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Microsoft.FSharp.Core.FSharpOption<global::System.String> memberName;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Vallavan.Services.WorkspaceQuery.SourceRange range;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::System.String source;

    /// <summary>
    /// The Field index on each property gives the record's declared field order, 0 to 9, which
    /// matches the constructor's parameter order.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::Vallavan.Syntax.ObjectReference ObjectReference {
      get {
        return this.objectReference;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public global::Vallavan.Syntax.ObjectType ObjectType {
      get {
        return this.objectType;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public global::System.String ObjectName {
      get {
        return this.objectName;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32> ObjectId {
      get {
        return this.objectId;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public global::Vallavan.Syntax.PrismPath ObjectPrismPath {
      get {
        return this.objectPrismPath;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public global::Vallavan.Syntax.PrismPath PrismPath {
      get {
        return this.prismPath;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> MemberKind {
      get {
        return this.memberKind;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public global::Microsoft.FSharp.Core.FSharpOption<global::System.String> MemberName {
      get {
        return this.memberName;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public global::Vallavan.Services.WorkspaceQuery.SourceRange Range {
      get {
        return this.range;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public global::System.String Source {
      get {
        return this.source;
      }
    }

    /// <summary>
    /// The dynamic-dependency attribute tells the .NET trimmer to keep every public and non-public
    /// field and property of this type whenever the constructor is kept, so reflection-based
    /// formatting and serialization can still find them. Arguments are stored as given, with no
    /// null or consistency checks.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.SourceQueryResult))]
    public SourceQueryResult(global::Vallavan.Syntax.ObjectReference objectReference, global::Vallavan.Syntax.ObjectType objectType, global::System.String objectName, global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32> objectId, global::Vallavan.Syntax.PrismPath objectPrismPath, global::Vallavan.Syntax.PrismPath prismPath, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> memberKind, global::Microsoft.FSharp.Core.FSharpOption<global::System.String> memberName, global::Vallavan.Services.WorkspaceQuery.SourceRange range, global::System.String source) {
      this.objectReference = objectReference;
      this.objectType = objectType;
      this.objectName = objectName;
      this.objectId = objectId;
      this.objectPrismPath = objectPrismPath;
      this.prismPath = prismPath;
      this.memberKind = memberKind;
      this.memberName = memberName;
      this.range = range;
      this.source = source;
    }

    /// <summary>
    /// Renders the whole record with F# structured "%+A" formatting; a new format object is built
    /// on each call, so this suits diagnostics more than hot paths.
    /// </summary>
    public override global::System.String ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.SourceQueryResult, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.SourceQueryResult, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Vallavan.Services.WorkspaceQuery.SourceQueryResult>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Mixes one field hash into the running value by adding the previous hash shifted left by 6,
    /// the previous hash shifted right by 2 (an arithmetic shift, so the sign is kept), the new
    /// value and a fixed constant. Example: hash 0 and value 5 give -1640531527 + 5 = -1640531522.
    /// Sums can exceed the Int32 range; in an unchecked context they wrap rather than throw.
    /// </summary>
    private static global::System.Int32 CombineHash(global::System.Int32 hash, global::System.Int32 value) {
      return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }

    /// <summary>
    /// Folds the field hashes in reverse declaration order, starting with source and ending with
    /// objectReference. Reordering these steps changes every hash value but not whether equal
    /// records hash alike. Strings use their own GetHashCode rather than comp, with null mapped to
    /// 0, while options and paths go through the F# generic hasher with comp.
    /// </summary>
    public global::System.Int32 GetHashCode(global::System.Collections.IEqualityComparer comp) {
      global::System.Int32 hash = 0;
      hash = CombineHash(hash, this.source == null ? 0 : this.source.GetHashCode());
      // The range is hashed through its own comparer-aware GetHashCode, so SourceRange must hash
      // equal ranges alike for this record's hash to stay consistent with Equals.
      hash = CombineHash(hash, this.range.GetHashCode(comp));
      hash = CombineHash(hash, global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.String>>(comp, this.memberName));
      hash = CombineHash(hash, global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind>>(comp, this.memberKind));
      hash = CombineHash(hash, global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Vallavan.Syntax.PrismPath>(comp, this.prismPath));
      hash = CombineHash(hash, global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Vallavan.Syntax.PrismPath>(comp, this.objectPrismPath));
      hash = CombineHash(hash, global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32>>(comp, this.objectId));
      hash = CombineHash(hash, this.objectName == null ? 0 : this.objectName.GetHashCode());
      // The object type adds its integer value directly, with no further hashing.
      hash = CombineHash(hash, (global::System.Int32)this.objectType);
      hash = CombineHash(hash, this.objectReference.GetHashCode(comp));
      return hash;
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so the hash agrees with Equals(SourceQueryResult) for
    /// records that compare equal.
    /// </summary>
    public override global::System.Int32 GetHashCode() {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Comparer-aware structural equality. It returns false for null; otherwise every field must
    /// match, checked in declaration order and stopping at the first mismatch.
    /// </summary>
    public global::System.Boolean Equals(global::Vallavan.Services.WorkspaceQuery.SourceQueryResult obj, global::System.Collections.IEqualityComparer comp) {
      if (obj == null) {
        return false;
      }
      // Names and source are compared with the static String.Equals, which is ordinal and
      // case-sensitive and treats two nulls as equal. The remaining fields defer to their own
      // equality using comp.
      return this.objectReference.Equals((global::System.Object)obj.objectReference, comp)
        && this.objectType == obj.objectType
        && global::System.String.Equals(this.objectName, obj.objectName)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32>>(comp, this.objectId, obj.objectId)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Vallavan.Syntax.PrismPath>(comp, this.objectPrismPath, obj.objectPrismPath)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Vallavan.Syntax.PrismPath>(comp, this.prismPath, obj.prismPath)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind>>(comp, this.memberKind, obj.memberKind)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.String>>(comp, this.memberName, obj.memberName)
        && this.range.Equals(obj.range, comp)
        && global::System.String.Equals(this.source, obj.source);
    }

    /// <summary>
    /// Anything that is not a SourceQueryResult, including null, is simply unequal; no exception is
    /// thrown.
    /// </summary>
    public global::System.Boolean Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp) {
      global::Vallavan.Services.WorkspaceQuery.SourceQueryResult other = obj as global::Vallavan.Services.WorkspaceQuery.SourceQueryResult;
      return other != null && this.Equals(other, comp);
    }

    /// <summary>
    /// Performs the same field-by-field check without a comparer. Nested options and paths use F#
    /// equivalence-relation generic equality, under which a value always equals itself.
    /// </summary>
    public global::System.Boolean Equals(global::Vallavan.Services.WorkspaceQuery.SourceQueryResult obj) {
      if (obj == null) {
        return false;
      }
      return this.objectReference.Equals(obj.objectReference)
        && this.objectType == obj.objectType
        && global::System.String.Equals(this.objectName, obj.objectName)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.Int32>>(this.objectId, obj.objectId)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Vallavan.Syntax.PrismPath>(this.objectPrismPath, obj.objectPrismPath)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Vallavan.Syntax.PrismPath>(this.prismPath, obj.prismPath)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind>>(this.memberKind, obj.memberKind)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.String>>(this.memberName, obj.memberName)
        && this.range.Equals(obj.range)
        && global::System.String.Equals(this.source, obj.source);
    }

    /// <summary>
    /// Object-level override that delegates to the typed overload, so Equals and GetHashCode() stay
    /// consistent when the record is used as a key in hashed collections.
    /// </summary>
    public override global::System.Boolean Equals(global::System.Object obj) {
      global::Vallavan.Services.WorkspaceQuery.SourceQueryResult other = obj as global::Vallavan.Services.WorkspaceQuery.SourceQueryResult;
      return other != null && this.Equals(other);
    }
  }

  /// <summary>
  /// Records one call site: the declaration being called, the call's position, the line's number
  /// and text, and an object reference kept as its source object. It is marked NoEquality and
  /// NoComparison and overrides neither Equals nor GetHashCode, so comparison falls back to
  /// reference identity. Two sites with identical field values are therefore unequal.
  /// </summary>
  [global::System.Serializable, global::Microsoft.FSharp.Core.NoEquality, global::Microsoft.FSharp.Core.NoComparison, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class CalleeSite {
    /// <summary>
    /// The fields are readonly and hidden from the debugger, as in SourceQueryResult.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference calleeDeclaration;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Vallavan.Syntax.Position callPosition;

    /// <summary>
    /// The line number and line text are stored separately from callPosition; the constructor does
    /// not check that they agree.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::System.Int32 callLineNo;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::System.String callLineText;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly global::Vallavan.Syntax.ObjectReference sourceObject;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference CalleeDeclaration {
      get {
        return this.calleeDeclaration;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public global::Vallavan.Syntax.Position CallPosition {
      get {
        return this.callPosition;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public global::System.Int32 CallLineNo {
      get {
        return this.callLineNo;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public global::System.String CallLineText {
      get {
        return this.callLineText;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public global::Vallavan.Syntax.ObjectReference SourceObject {
      get {
        return this.sourceObject;
      }
    }

    /// <summary>
    /// As with SourceQueryResult, the attribute keeps this type's fields and properties from being
    /// trimmed, and the values are stored without checks.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.CalleeSite))]
    public CalleeSite(global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference calleeDeclaration, global::Vallavan.Syntax.Position callPosition, global::System.Int32 callLineNo, global::System.String callLineText, global::Vallavan.Syntax.ObjectReference sourceObject) {
      this.calleeDeclaration = calleeDeclaration;
      this.callPosition = callPosition;
      this.callLineNo = callLineNo;
      this.callLineText = callLineText;
      this.sourceObject = sourceObject;
    }

    /// <summary>
    /// Uses the same structured "%+A" rendering as SourceQueryResult.ToString, which also prints
    /// the nested declaration reference and position.
    /// </summary>
    public override global::System.String ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CalleeSite, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CalleeSite, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Vallavan.Services.WorkspaceQuery.CalleeSite>("%+A")).Invoke(this);
    }
  }
}

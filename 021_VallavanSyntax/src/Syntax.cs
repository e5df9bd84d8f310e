/*
 * Gives typed, read-only views over the cases of TypeDefinition and defines two small record
 * structs that pair an Identifier with a type. Each nested Case class holds one case object in a
 * readonly _obj field, and its public property reads straight through to a field of that object on
 * every access. So a view never keeps its own copy of the payload. Most views expose an
 * ImmutableArray<Position> named Item, while GenericCase exposes a string named genericName.
 * TypedIdentifier always carries a TypeDefinition, while OptionallyTypedIdentifier carries it as
 * an FSharpValueOption that may be ValueNone.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using FParsec;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Syntax;

namespace Vallavan.Syntax {
  public partial class TypeDefinition {
    internal partial class DefaultLayoutCase {
      /// <summary>
      /// Item reads this._obj.item each time it is called. DebuggerNonUserCode on both the property
      /// and its getter makes the debugger step over this one-line accessor instead of stopping
      /// inside it.
      /// </summary>
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    /// <summary>
    /// A view over a TypeSecurityFilter case. Because it is a class, each construction allocates a
    /// new view object, even when the same case is wrapped twice.
    /// </summary>
    internal class SecurityFilterCase {
      /// <summary>
      /// Hidden in debugger windows, so only the Item property is shown when a view is inspected.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeSecurityFilter _obj;
      /// <summary>
      /// Tells the trimmer to keep every public and non-public field and property of TypeDefinition
      /// whenever it keeps this constructor. Item reaches into the case object's fields, so
      /// trimming them away would break the view.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public SecurityFilterCase(TypeDefinition.TypeSecurityFilter obj) {
        // _obj is assigned only here and is readonly, so a view stays bound to one case object for
        // its whole lifetime.
        this._obj = obj;
      }
      /// <summary>
      /// Returns the case's ImmutableArray as it is. Since that array cannot be changed, callers
      /// cannot alter the case's positions through the view.
      /// </summary>
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    /// <summary>
    /// Unlike its sibling views, this one exposes a name string taken from a TypeGeneric case
    /// rather than a list of positions.
    /// </summary>
    internal class GenericCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeGeneric _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public GenericCase(TypeDefinition.TypeGeneric obj) {
        this._obj = obj;
      }
      /// <summary>
      /// Reads the case's _genericName field. The lower-case property name is kept as it stands, so
      /// callers must spell it exactly that way.
      /// </summary>
      [DebuggerNonUserCode]
      public string genericName { [DebuggerNonUserCode] get => this._obj._genericName; }
    }
    /// <summary>
    /// Same read-through shape as SecurityFilterCase, here bound to a TypeDataScope case.
    /// </summary>
    internal class DataScopeCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeDataScope _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public DataScopeCase(TypeDefinition.TypeDataScope obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    /// <summary>
    /// This view and every view after it down to ReportLayoutTypeCase repeat the SecurityFilterCase
    /// pattern, each bound to its own case type. A change to one, such as a new attribute or a
    /// different payload property, must be applied to each of them to keep them alike.
    /// </summary>
    internal class ErrorInfoCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeErrorInfo _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public ErrorInfoCase(TypeDefinition.TypeErrorInfo obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    /// <summary>
    /// Wraps a TypeErrorType case; Item reads that case's item field.
    /// </summary>
    internal class ErrorTypeCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeErrorType _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public ErrorTypeCase(TypeDefinition.TypeErrorType obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class ExecutionContextCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeExecutionContext _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public ExecutionContextCase(TypeDefinition.TypeExecutionContext obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    /// <summary>
    /// Wraps a TypeFieldClass case; its constructor carries the same DynamicDependency, so trimming
    /// keeps TypeDefinition's fields for this view too.
    /// </summary>
    internal class FieldClassCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeFieldClass _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public FieldClassCase(TypeDefinition.TypeFieldClass obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class FieldTypeCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeFieldType _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public FieldTypeCase(TypeDefinition.TypeFieldType obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    /// <summary>
    /// Wraps a TypePageBackgroundTaskErrorLevel case and exposes its positions through Item.
    /// </summary>
    internal class PageBackgroundTaskErrorLevelCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypePageBackgroundTaskErrorLevel _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public PageBackgroundTaskErrorLevelCase(TypeDefinition.TypePageBackgroundTaskErrorLevel obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class TransactionModelCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeTransactionModel _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public TransactionModelCase(TypeDefinition.TypeTransactionModel obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class TelemetryScopeCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeTelemetryScope _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public TelemetryScopeCase(TypeDefinition.TypeTelemetryScope obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class DataTransferCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeDataTransfer _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public DataTransferCase(TypeDefinition.TypeDataTransfer obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    /// <summary>
    /// Wraps a TypeIsolationLevel case; like the others, it only reads and never writes through
    /// _obj.
    /// </summary>
    internal class IsolationLevelCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeIsolationLevel _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public IsolationLevelCase(TypeDefinition.TypeIsolationLevel obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class PromptModeCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypePromptMode _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public PromptModeCase(TypeDefinition.TypePromptMode obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class FileUploadCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeFileUpload _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public FileUploadCase(TypeDefinition.TypeFileUpload obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class CookieCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeCookie _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public CookieCase(TypeDefinition.TypeCookie obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    internal class PageStyleCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypePageStyle _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public PageStyleCase(TypeDefinition.TypePageStyle obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
    /// <summary>
    /// Last of the views: it wraps a TypeReportLayoutType case and follows the same read-through
    /// pattern.
    /// </summary>
    internal class ReportLayoutTypeCase {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TypeDefinition.TypeReportLayoutType _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
      [DebuggerNonUserCode]
      public ReportLayoutTypeCase(TypeDefinition.TypeReportLayoutType obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode]
      public ImmutableArray<Position> Item { [DebuggerNonUserCode] get => this._obj.item; }
    }
  }

  /// <summary>
  /// Serializable lets the runtime serialize both fields. Struct marks this as an F# struct record.
  /// NoEquality and NoComparison stop F# code from using = or compare on it. No Equals override is
  /// declared, so C# callers get ValueType.Equals.
  /// </summary>
  [Serializable]
  [Struct]
  [NoEquality, NoComparison]
  [DebuggerDisplay("{Identifier}: {Type}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public readonly struct TypedIdentifier {
    /// <summary>
    /// Both backing fields are readonly in a readonly struct, so they are set only by the
    /// constructor and hidden from the debugger in favour of the properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Vallavan.Syntax.Identifier IdentifierValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Vallavan.Syntax.TypeDefinition TypeValue;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Vallavan.Syntax.Identifier Identifier { [DebuggerNonUserCode] get => this.IdentifierValue; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Vallavan.Syntax.TypeDefinition Type { [DebuggerNonUserCode] get => this.TypeValue; }
    /// <summary>
    /// Keeps this struct's fields and properties when trimming. ToString relies on them because
    /// F#'s %A formatting reads them through reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Syntax.TypedIdentifier))]
    public TypedIdentifier(Vallavan.Syntax.Identifier identifier, Vallavan.Syntax.TypeDefinition type) {
      // Arguments are stored as given, with no checks. TypeDefinition is a class, so a null type
      // is accepted, and default(TypedIdentifier) also has a null Type.
      this.IdentifierValue = identifier;
      this.TypeValue = type;
    }
    /// <summary>
    /// Builds a new PrintfFormat for "%+A" on every call. It turns that format into a function from
    /// TypedIdentifier to string and applies it to this, which gives F#'s structured record text.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypedIdentifier, string>>(new PrintfFormat<FSharpFunc<TypedIdentifier, string>, Unit, string, string, TypedIdentifier>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Same layout and attributes as TypedIdentifier, except that the type part is optional.
  /// </summary>
  [Serializable]
  [Struct]
  [NoEquality, NoComparison]
  [DebuggerDisplay("{Identifier}: {Type}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public readonly struct OptionallyTypedIdentifier {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Vallavan.Syntax.Identifier IdentifierValue;
    /// <summary>
    /// FSharpValueOption is a struct, so a missing type is ValueNone with no heap allocation. A
    /// default OptionallyTypedIdentifier has Type equal to ValueNone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Vallavan.Syntax.TypeDefinition> TypeValue;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Vallavan.Syntax.Identifier Identifier { [DebuggerNonUserCode] get => this.IdentifierValue; }
    /// <summary>
    /// Callers should test IsSome before reading Value, because reading Value on ValueNone throws.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<Vallavan.Syntax.TypeDefinition> Type { [DebuggerNonUserCode] get => this.TypeValue; }
    /// <summary>
    /// As in TypedIdentifier, this keeps the fields and properties that the reflection-based
    /// formatting in ToString reads.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Syntax.OptionallyTypedIdentifier))]
    public OptionallyTypedIdentifier(Vallavan.Syntax.Identifier identifier, FSharpValueOption<Vallavan.Syntax.TypeDefinition> type) {
      // Stored without checks. A missing type must be passed as ValueNone, not as a null
      // TypeDefinition wrapped in ValueSome.
      this.IdentifierValue = identifier;
      this.TypeValue = type;
    }
    /// <summary>
    /// Uses the same per-call "%+A" formatting as TypedIdentifier, so an absent type is printed as
    /// ValueNone inside the record text.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OptionallyTypedIdentifier, string>>(new PrintfFormat<FSharpFunc<OptionallyTypedIdentifier, string>, Unit, string, string, OptionallyTypedIdentifier>("%+A")).Invoke(this);
  }

}

/*
 * Defines DeclarationReference as a set of sealed nested case classes, one for each kind of thing
 * a name in source can refer to. Each case's Tag returns its constant from Tags, and the base
 * offers a NewX factory and an IsX type test for every case. Cases with data keep it in internal
 * readonly fields that only the constructor sets, expose them as ItemN properties, and repeat the
 * first field as Item. Data-free cases are built once into a static XValue property that their
 * factory returns. SyntaxType, TryGetTypeDefinition and DisplayName switch on Tag or on the case
 * type and read these fields directly.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    [Serializable]
    public abstract partial class DeclarationReference
    {
      /// <summary>
      /// The constructor is internal, so only code in this assembly can add cases. Every case below
      /// is sealed and nested, and its fields are fixed once it is built.
      /// </summary>
      internal DeclarationReference() { }
      /// <summary>
      /// Each case returns its own Tags constant from a computed property, so no tag is stored per
      /// value. SyntaxType switches on Tag to give fixed words for every tag from 3 through 18.
      /// </summary>
      public abstract int Tag { get; }

      /// <summary>
      /// Values run from 0 to 97 with no gap and no repeat, one per case in declaration order.
      /// Cases refer to their constant by name rather than by number, so a renumbering stays in
      /// step. Two equal values, however, would leave a switch on Tag unable to tell those cases
      /// apart.
      /// </summary>
      public static class Tags
      {
        public const int ExternalReference = 0;
        public const int ObjectReference = 1;
        public const int ObjectDeclarationReference = 2;
        public const int ProcedureDeclarationReference = 3;
        public const int TriggerDeclarationReference = 4;
        public const int EventDeclarationReference = 5;
        public const int VariableDeclarationReference = 6;
        public const int ParameterDeclarationReference = 7;
        public const int ReturnDeclarationReference = 8;
        public const int FieldDeclarationReference = 9;
        public const int PropertyDeclarationReference = 10;
        public const int PropertyStepDeclarationReference = 11;
        public const int KeyDeclarationReference = 12;
        public const int FieldGroupDeclarationReference = 13;
        public const int FieldGroupModificationDeclarationReference = 14;
        public const int EnumValueDeclarationReference = 15;
        public const int OptionDeclarationReference = 16;
        public const int SystemFunctionDeclarationReference = 17;
        public const int BuiltInFunctionDeclarationReference = 18;
        public const int UnresolvableReference = 19;
        public const int PositionDeclarationReference = 20;
        public const int LabelDeclarationReference = 21;
        public const int MenuNodeDeclarationReference = 22;
        public const int FormControlDeclarationReference = 23;
        public const int PageControlDeclarationReference = 24;
        public const int PageControlChangeDeclarationReference = 25;
        public const int PageActionDeclarationReference = 26;
        public const int PageActionChangeDeclarationReference = 27;
        public const int PageViewDeclarationReference = 28;
        public const int PageViewChangeDeclarationReference = 29;
        public const int RequestPageDeclarationReference = 30;
        public const int ReportDataItemDeclarationReference = 31;
        public const int QueryDataItemDeclarationReference = 32;
        public const int DataportDataItemDeclarationReference = 33;
        public const int ReportColumnDeclarationReference = 34;
        public const int QueryColumnDeclarationReference = 35;
        public const int QueryFilterDeclarationReference = 36;
        public const int ReportLayoutDeclarationReference = 37;
        public const int ReportLabelDeclarationReference = 38;
        public const int ReportAddColumnsDeclarationReference = 39;
        public const int ReportAddDataItemsDeclarationReference = 40;
        public const int SectionDeclarationReference = 41;
        public const int SectionControlDeclarationReference = 42;
        public const int XmlPortElementDeclarationReference = 43;
        public const int XmlPortTableElementDeclarationReference = 44;
        public const int XmlPortTextElementDeclarationReference = 45;
        public const int XmlPortTextAttributeDeclarationReference = 46;
        public const int XmlPortFieldElementDeclarationReference = 47;
        public const int XmlPortFieldAttributeDeclarationReference = 48;
        /// <summary>
        /// Tags 49 and 50 are the only cases whose names end in 'Ref' alone. SyntaxType's fallback
        /// strips that suffix and gives 'request page' and 'request form'.
        /// </summary>
        public const int RequestPageRef = 49;
        public const int RequestFormRef = 50;
        public const int TupleDeclarationReference = 51;
        public const int GlobalEventCallDeclarationReference = 52;
        public const int GlobalDotnetTypeDeclarationReference = 53;
        public const int GlobalDotnetPackageTypeDeclarationReference = 54;
        public const int GlobalDotnetAssemblyCallDeclarationReference = 55;
        public const int DatabaseTriggerEventDeclarationReference = 56;
        public const int PageTriggerEventDeclarationReference = 57;
        public const int PageTriggerDeclarationReference = 58;
        public const int PageDeclarationReference = 59;
        public const int PageDeclarationReferenceForTable = 60;
        public const int TextTypeDeclarationReference = 61;
        public const int IntegerTypeDeclarationReference = 62;
        public const int DecimalTypeDeclarationReference = 63;
        public const int BooleanTypeDeclarationReference = 64;
        public const int BinaryTypeDeclarationReference = 65;
        public const int PageVariableTypeDeclarationReference = 66;
        public const int PageTypeDeclarationReference = 67;
        public const int PageSourceFieldTypeDeclarationReference = 68;
        public const int PageParameterTypeDeclarationReference = 69;
        public const int PageLookupDatasetDeclarationReference = 70;
        public const int PageListPartDatasetDeclarationReference = 71;
        public const int PageLabelDeclarationReference = 72;
        public const int PageFieldDeclarationReference = 73;
        public const int PageDocumentDatasetDeclarationReference = 74;
        public const int PageBasicDatasetDeclarationReference = 75;
        public const int PageArgumentDeclarationReference = 76;
        public const int PageActionbarLikeTypeDeclarationReference = 77;
        public const int PageActionTypeDeclarationReference = 78;
        public const int PageActionSwitchDeclarationReference = 79;
        public const int PageActionLikeTypeDeclarationReference = 80;
        public const int PageActionGroupTypeDeclarationReference = 81;
        public const int PageActionGroupLikeTypeDeclarationReference = 82;
        public const int PageActionGroupDeclarationReference = 83;
        public const int PageActionBarTypeDeclarationReference = 84;
        public const int PageActionBarDeclarationReference = 85;
        public const int PageWithRunModalTypeDeclarationReference = 86;
        public const int PageWithRunModalPageModalModeDeclarationReference = 87;
        public const int PageWithRunModalPageModalDeclarationReference = 88;
        public const int PageWithRunModalPageLookupModalModeDeclarationReference = 89;
        public const int PageWithRunModalPageLookupModalDeclarationReference = 90;
        public const int PageWithRunModalModeTypeDeclarationReference = 91;
        public const int PageWithPageModalDeclarationReference = 92;
        public const int PageWithPageLookupModalDeclarationReference = 93;
        public const int PageWithOtherModalTypeDeclarationReference = 94;
        public const int PageWithOtherModalPageModalDeclarationReference = 95;
        public const int PageWithOtherModalPageLookupModalDeclarationReference = 96;
        public const int PageWithOtherLookupModalDeclarationReference = 97;
      }

      /// <summary>
      /// Pairs the qualified object in item1 with a reference in item2 that lies inside it. Because
      /// item2 is itself a DeclarationReference, another ExternalReference can sit inside it. If
      /// SyntaxType's fallback sees this case, it strips 'Reference' and shows 'external'.
      /// </summary>
      public static DeclarationReference NewExternalReference(Vallavan.Workspace.QualifiedObjectReference item1, DeclarationReference item2) => new ExternalReference(item1, item2);
      /// <summary>
      /// IsX tests this value's own type, not Tag and not Localize, so it is false for a case
      /// wrapped inside an ExternalReference. IsObjectRef and IsUnresolvable in the display members
      /// test the result of Localize instead, so the two families of tests can disagree.
      /// </summary>
      public bool IsExternalReference => this is ExternalReference;
      [Serializable] public sealed class ExternalReference : DeclarationReference
      {
        internal readonly Vallavan.Workspace.QualifiedObjectReference item1; internal readonly DeclarationReference item2;
        public ExternalReference(Vallavan.Workspace.QualifiedObjectReference item1, DeclarationReference item2) { this.item1 = item1; this.item2 = item2; }
        /// <summary>
        /// Item returns the same field as Item1, the qualified object. This first-field alias holds
        /// for every case with two or more fields, so the wrapped reference is reachable only
        /// through Item2.
        /// </summary>
        public Vallavan.Workspace.QualifiedObjectReference Item1 => item1; public DeclarationReference Item2 => item2; public Vallavan.Workspace.QualifiedObjectReference Item => item1;
        public override int Tag => Tags.ExternalReference;
      }

      /// <summary>
      /// Names an object itself. SyntaxType shows the object's type from item.Object.Type instead
      /// of a fixed word. DisplayName formats item through the index in Composite format, or falls
      /// back to item.Object.ToString() when the index is null.
      /// </summary>
      public static DeclarationReference NewObjectReference(Vallavan.Workspace.QualifiedObjectReference item) => new ObjectReference(item);
      public bool IsObjectReference => this is ObjectReference;
      [Serializable] public sealed class ObjectReference : DeclarationReference
      {
        /// <summary>
        /// This field is a Vallavan.Workspace.QualifiedObjectReference. Inside DeclarationReference
        /// the bare name ObjectReference means this nested case, which is why the data-item,
        /// query-column and XmlPort cases spell out Vallavan.Syntax.ObjectReference in full.
        /// </summary>
        internal readonly Vallavan.Workspace.QualifiedObjectReference item;
        public ObjectReference(Vallavan.Workspace.QualifiedObjectReference item) { this.item = item; }
        public Vallavan.Workspace.QualifiedObjectReference Item => item;
        public override int Tag => Tags.ObjectReference;
      }

      /// <summary>
      /// Built once, during the static initialisation of DeclarationReference.
      /// NewObjectDeclarationReference returns this same instance on every call, so every value the
      /// factory makes is one shared object. SyntaxType's fallback strips 'DeclarationReference'
      /// and shows 'object'.
      /// </summary>
      public static DeclarationReference ObjectDeclarationReferenceValue { get; } = new ObjectDeclarationReference();
      public static DeclarationReference NewObjectDeclarationReference() => ObjectDeclarationReferenceValue;
      public bool IsObjectDeclarationReference => this is ObjectDeclarationReference;
      [Serializable] public sealed class ObjectDeclarationReference : DeclarationReference { public override int Tag => Tags.ObjectDeclarationReference; }

      /// <summary>
      /// A procedure named by its identifier. Tag 3 is the lowest tag that SyntaxType maps to a
      /// fixed word, here 'procedure'.
      /// </summary>
      public static DeclarationReference NewProcedureDeclarationReference(Identifier item) => new ProcedureDeclarationReference(item);
      public bool IsProcedureDeclarationReference => this is ProcedureDeclarationReference;
      [Serializable] public sealed class ProcedureDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public ProcedureDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ProcedureDeclarationReference;
      }

      /// <summary>
      /// The first field is the TriggerType and the identifier comes second. So Item, which mirrors
      /// Item1, gives the trigger type rather than a name, and the name must be read as Item2.
      /// SyntaxType shows 'trigger'.
      /// </summary>
      public static DeclarationReference NewTriggerDeclarationReference(TriggerType item1, Identifier item2) => new TriggerDeclarationReference(item1, item2);
      public bool IsTriggerDeclarationReference => this is TriggerDeclarationReference;
      [Serializable] public sealed class TriggerDeclarationReference : DeclarationReference
      {
        internal readonly TriggerType item1; internal readonly Identifier item2;
        public TriggerDeclarationReference(TriggerType item1, Identifier item2) { this.item1 = item1; this.item2 = item2; }
        public TriggerType Item1 => item1; public Identifier Item2 => item2; public TriggerType Item => item1;
        public override int Tag => Tags.TriggerDeclarationReference;
      }

      /// <summary>
      /// Holds two identifiers. Item mirrors the first, so code that needs the second must use
      /// Item2. SyntaxType shows 'event'.
      /// </summary>
      public static DeclarationReference NewEventDeclarationReference(Identifier item1, Identifier item2) => new EventDeclarationReference(item1, item2);
      public bool IsEventDeclarationReference => this is EventDeclarationReference;
      [Serializable] public sealed class EventDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item1; internal readonly Identifier item2;
        public EventDeclarationReference(Identifier item1, Identifier item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public Identifier Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.EventDeclarationReference;
      }

      /// <summary>
      /// TryGetTypeDefinition reads the declared type from item1.Type, and item2 holds the
      /// VariableScope. SyntaxType shows 'var'.
      /// </summary>
      public static DeclarationReference NewVariableDeclarationReference(TypedIdentifier item1, VariableScope item2) => new VariableDeclarationReference(item1, item2);
      public bool IsVariableDeclarationReference => this is VariableDeclarationReference;
      [Serializable] public sealed class VariableDeclarationReference : DeclarationReference
      {
        internal readonly TypedIdentifier item1; internal readonly VariableScope item2;
        public VariableDeclarationReference(TypedIdentifier item1, VariableScope item2) { this.item1 = item1; this.item2 = item2; }
        public TypedIdentifier Item1 => item1; public VariableScope Item2 => item2; public TypedIdentifier Item => item1;
        public override int Tag => Tags.VariableDeclarationReference;
      }

      /// <summary>
      /// Same shape as the variable case, with a ParameterEvaluation in place of the scope.
      /// TryGetTypeDefinition reads item1.Type, and SyntaxType shows 'parameter'.
      /// </summary>
      public static DeclarationReference NewParameterDeclarationReference(TypedIdentifier item1, ParameterEvaluation item2) => new ParameterDeclarationReference(item1, item2);
      public bool IsParameterDeclarationReference => this is ParameterDeclarationReference;
      [Serializable] public sealed class ParameterDeclarationReference : DeclarationReference
      {
        internal readonly TypedIdentifier item1; internal readonly ParameterEvaluation item2;
        public ParameterDeclarationReference(TypedIdentifier item1, ParameterEvaluation item2) { this.item1 = item1; this.item2 = item2; }
        public TypedIdentifier Item1 => item1; public ParameterEvaluation Item2 => item2; public TypedIdentifier Item => item1;
        public override int Tag => Tags.ParameterDeclarationReference;
      }

      /// <summary>
      /// TryGetTypeDefinition reads item.Type. SyntaxType shows 'return value', the only one of its
      /// fixed words that is two words long.
      /// </summary>
      public static DeclarationReference NewReturnDeclarationReference(TypedIdentifier item) => new ReturnDeclarationReference(item);
      public bool IsReturnDeclarationReference => this is ReturnDeclarationReference;
      [Serializable] public sealed class ReturnDeclarationReference : DeclarationReference
      {
        internal readonly TypedIdentifier item;
        public ReturnDeclarationReference(TypedIdentifier item) { this.item = item; }
        public TypedIdentifier Item => item;
        public override int Tag => Tags.ReturnDeclarationReference;
      }

      /// <summary>
      /// A typed identifier. TryGetTypeDefinition reads item.Type, and SyntaxType shows 'field'.
      /// </summary>
      public static DeclarationReference NewFieldDeclarationReference(TypedIdentifier item) => new FieldDeclarationReference(item);
      public bool IsFieldDeclarationReference => this is FieldDeclarationReference;
      [Serializable] public sealed class FieldDeclarationReference : DeclarationReference
      {
        internal readonly TypedIdentifier item;
        public FieldDeclarationReference(TypedIdentifier item) { this.item = item; }
        public TypedIdentifier Item => item;
        public override int Tag => Tags.FieldDeclarationReference;
      }

      /// <summary>
      /// TryGetTypeDefinition reads item.Type. SyntaxType shows 'property', the same word it uses
      /// for tag 11.
      /// </summary>
      public static DeclarationReference NewPropertyDeclarationReference(TypedIdentifier item) => new PropertyDeclarationReference(item);
      public bool IsPropertyDeclarationReference => this is PropertyDeclarationReference;
      [Serializable] public sealed class PropertyDeclarationReference : DeclarationReference
      {
        internal readonly TypedIdentifier item;
        public PropertyDeclarationReference(TypedIdentifier item) { this.item = item; }
        public TypedIdentifier Item => item;
        public override int Tag => Tags.PropertyDeclarationReference;
      }

      /// <summary>
      /// Holds a Property rather than a TypedIdentifier, so TryGetTypeDefinition has no arm for it
      /// and gives None. SyntaxType still shows 'property', exactly as for
      /// PropertyDeclarationReference.
      /// </summary>
      public static DeclarationReference NewPropertyStepDeclarationReference(Property item) => new PropertyStepDeclarationReference(item);
      public bool IsPropertyStepDeclarationReference => this is PropertyStepDeclarationReference;
      [Serializable] public sealed class PropertyStepDeclarationReference : DeclarationReference
      {
        internal readonly Property item;
        public PropertyStepDeclarationReference(Property item) { this.item = item; }
        public Property Item => item;
        public override int Tag => Tags.PropertyStepDeclarationReference;
      }

      /// <summary>
      /// A key named by its identifier. SyntaxType shows 'key'.
      /// </summary>
      public static DeclarationReference NewKeyDeclarationReference(Identifier item) => new KeyDeclarationReference(item);
      public bool IsKeyDeclarationReference => this is KeyDeclarationReference;
      [Serializable] public sealed class KeyDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public KeyDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.KeyDeclarationReference;
      }

      /// <summary>
      /// FieldGroupDeclarationReference and FieldGroupModificationDeclarationReference hold the
      /// same Identifier type, and SyntaxType shows 'fieldgroup' for both. Only the case type and
      /// the tag, 13 against 14, tell them apart.
      /// </summary>
      public static DeclarationReference NewFieldGroupDeclarationReference(Identifier item) => new FieldGroupDeclarationReference(item);
      public bool IsFieldGroupDeclarationReference => this is FieldGroupDeclarationReference;
      [Serializable] public sealed class FieldGroupDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public FieldGroupDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.FieldGroupDeclarationReference;
      }

      public static DeclarationReference NewFieldGroupModificationDeclarationReference(Identifier item) => new FieldGroupModificationDeclarationReference(item);
      public bool IsFieldGroupModificationDeclarationReference => this is FieldGroupModificationDeclarationReference;
      [Serializable] public sealed class FieldGroupModificationDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public FieldGroupModificationDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.FieldGroupModificationDeclarationReference;
      }

      /// <summary>
      /// An enum value named by its identifier. SyntaxType shows 'value'.
      /// </summary>
      public static DeclarationReference NewEnumValueDeclarationReference(Identifier item) => new EnumValueDeclarationReference(item);
      public bool IsEnumValueDeclarationReference => this is EnumValueDeclarationReference;
      [Serializable] public sealed class EnumValueDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public EnumValueDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.EnumValueDeclarationReference;
      }

      /// <summary>
      /// Option carries no data, so NewOptionDeclarationReference returns the single shared
      /// OptionDeclarationReferenceValue. Every option made through the factory is that one object,
      /// and SyntaxType shows 'option'.
      /// </summary>
      public static DeclarationReference OptionDeclarationReferenceValue { get; } = new OptionDeclarationReference();
      public static DeclarationReference NewOptionDeclarationReference() => OptionDeclarationReferenceValue;
      public bool IsOptionDeclarationReference => this is OptionDeclarationReference;
      [Serializable] public sealed class OptionDeclarationReference : DeclarationReference { public override int Tag => Tags.OptionDeclarationReference; }

      /// <summary>
      /// Holds a built-in function definition and an optional Scope. The display members read item1
      /// directly: TryGetTypeDefinition returns item1.ReturnType and DisplayName returns
      /// item1.Name. DocumentationLink returns item1.Parameters unless it is null or whitespace.
      /// SyntaxType shows 'method'.
      /// </summary>
      public static DeclarationReference NewSystemFunctionDeclarationReference(BuiltInFunctionDefinition item1, FSharpOption<ScopeModule.Scope> item2) => new SystemFunctionDeclarationReference(item1, item2);
      public bool IsSystemFunctionDeclarationReference => this is SystemFunctionDeclarationReference;
      [Serializable] public sealed class SystemFunctionDeclarationReference : DeclarationReference
      {
        internal readonly BuiltInFunctionDefinition item1; internal readonly FSharpOption<ScopeModule.Scope> item2;
        public SystemFunctionDeclarationReference(BuiltInFunctionDefinition item1, FSharpOption<ScopeModule.Scope> item2) { this.item1 = item1; this.item2 = item2; }
        public BuiltInFunctionDefinition Item1 => item1; public FSharpOption<ScopeModule.Scope> Item2 => item2; public BuiltInFunctionDefinition Item => item1;
        public override int Tag => Tags.SystemFunctionDeclarationReference;
      }

      /// <summary>
      /// Has the same fields as SystemFunctionDeclarationReference, and every display member treats
      /// the two alike, down to the word 'method'. Only the case type and the tag, 18 against 17,
      /// separate them.
      /// </summary>
      public static DeclarationReference NewBuiltInFunctionDeclarationReference(BuiltInFunctionDefinition item1, FSharpOption<ScopeModule.Scope> item2) => new BuiltInFunctionDeclarationReference(item1, item2);
      public bool IsBuiltInFunctionDeclarationReference => this is BuiltInFunctionDeclarationReference;
      [Serializable] public sealed class BuiltInFunctionDeclarationReference : DeclarationReference
      {
        internal readonly BuiltInFunctionDefinition item1; internal readonly FSharpOption<ScopeModule.Scope> item2;
        public BuiltInFunctionDeclarationReference(BuiltInFunctionDefinition item1, FSharpOption<ScopeModule.Scope> item2) { this.item1 = item1; this.item2 = item2; }
        public BuiltInFunctionDefinition Item1 => item1; public FSharpOption<ScopeModule.Scope> Item2 => item2; public BuiltInFunctionDefinition Item => item1;
        public override int Tag => Tags.BuiltInFunctionDeclarationReference;
      }

      /// <summary>
      /// An identifier that resolved to no declaration, with an optional Scope. SyntaxType tests
      /// for this case by type before it looks at Tag and returns an empty string, so tag 19 never
      /// reaches its word table.
      /// </summary>
      public static DeclarationReference NewUnresolvableReference(Identifier item1, FSharpOption<ScopeModule.Scope> item2) => new UnresolvableReference(item1, item2);
      public bool IsUnresolvableReference => this is UnresolvableReference;
      [Serializable] public sealed class UnresolvableReference : DeclarationReference
      {
        internal readonly Identifier item1; internal readonly FSharpOption<ScopeModule.Scope> item2;
        public UnresolvableReference(Identifier item1, FSharpOption<ScopeModule.Scope> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpOption<ScopeModule.Scope> Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.UnresolvableReference;
      }

      /// <summary>
      /// rn in PrismPathResolution builds this case from a name and the first position of a range,
      /// or Position.Empty when the range is empty. When Localize yields this case,
      /// ReferencesDeclaration returns false even though the reference resolved. SyntaxType's
      /// fallback shows 'position'.
      /// </summary>
      public static DeclarationReference NewPositionDeclarationReference(Identifier item) => new PositionDeclarationReference(item);
      public bool IsPositionDeclarationReference => this is PositionDeclarationReference;
      [Serializable] public sealed class PositionDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public PositionDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PositionDeclarationReference;
      }

      /// <summary>
      /// Holds a plain string rather than an Identifier. Unlike the Identifier-based cases, it
      /// keeps no source position. Fallback word: 'label'.
      /// </summary>
      public static DeclarationReference NewLabelDeclarationReference(string item) => new LabelDeclarationReference(item);
      public bool IsLabelDeclarationReference => this is LabelDeclarationReference;
      [Serializable] public sealed class LabelDeclarationReference : DeclarationReference
      {
        internal readonly string item;
        public LabelDeclarationReference(string item) { this.item = item; }
        public string Item => item;
        public override int Tag => Tags.LabelDeclarationReference;
      }

      /// <summary>
      /// A string paired with a Guid. Item mirrors the string, so the Guid is reachable only as
      /// Item2. Fallback word: 'menu node'.
      /// </summary>
      public static DeclarationReference NewMenuNodeDeclarationReference(string item1, Guid item2) => new MenuNodeDeclarationReference(item1, item2);
      public bool IsMenuNodeDeclarationReference => this is MenuNodeDeclarationReference;
      [Serializable] public sealed class MenuNodeDeclarationReference : DeclarationReference
      {
        internal readonly string item1; internal readonly Guid item2;
        public MenuNodeDeclarationReference(string item1, Guid item2) { this.item1 = item1; this.item2 = item2; }
        public string Item1 => item1; public Guid Item2 => item2; public string Item => item1;
        public override int Tag => Tags.MenuNodeDeclarationReference;
      }

      /// <summary>
      /// Holds the FormControlNode itself rather than a name. SyntaxType's fallback shows 'form
      /// control'.
      /// </summary>
      public static DeclarationReference NewFormControlDeclarationReference(FormControlNode item) => new FormControlDeclarationReference(item);
      public bool IsFormControlDeclarationReference => this is FormControlDeclarationReference;
      [Serializable] public sealed class FormControlDeclarationReference : DeclarationReference
      {
        internal readonly FormControlNode item;
        public FormControlDeclarationReference(FormControlNode item) { this.item = item; }
        public FormControlNode Item => item;
        public override int Tag => Tags.FormControlDeclarationReference;
      }

      /// <summary>
      /// This case and PageControlChangeDeclarationReference wrap the same PageControlNode type.
      /// Only the case type and the tag, 24 against 25, separate them, and their fallback words are
      /// 'page control' and 'page control change'.
      /// </summary>
      public static DeclarationReference NewPageControlDeclarationReference(PageControlNode item) => new PageControlDeclarationReference(item);
      public bool IsPageControlDeclarationReference => this is PageControlDeclarationReference;
      [Serializable] public sealed class PageControlDeclarationReference : DeclarationReference
      {
        internal readonly PageControlNode item;
        public PageControlDeclarationReference(PageControlNode item) { this.item = item; }
        public PageControlNode Item => item;
        public override int Tag => Tags.PageControlDeclarationReference;
      }

      public static DeclarationReference NewPageControlChangeDeclarationReference(PageControlNode item) => new PageControlChangeDeclarationReference(item);
      public bool IsPageControlChangeDeclarationReference => this is PageControlChangeDeclarationReference;
      [Serializable] public sealed class PageControlChangeDeclarationReference : DeclarationReference
      {
        internal readonly PageControlNode item;
        public PageControlChangeDeclarationReference(PageControlNode item) { this.item = item; }
        public PageControlNode Item => item;
        public override int Tag => Tags.PageControlChangeDeclarationReference;
      }

      /// <summary>
      /// The change case below takes a PageActionOrAreaNode rather than a PageActionNode. So the
      /// two cases differ in the node type they hold as well as in tag, 26 against 27.
      /// </summary>
      public static DeclarationReference NewPageActionDeclarationReference(PageActionNode item) => new PageActionDeclarationReference(item);
      public bool IsPageActionDeclarationReference => this is PageActionDeclarationReference;
      [Serializable] public sealed class PageActionDeclarationReference : DeclarationReference
      {
        internal readonly PageActionNode item;
        public PageActionDeclarationReference(PageActionNode item) { this.item = item; }
        public PageActionNode Item => item;
        public override int Tag => Tags.PageActionDeclarationReference;
      }

      public static DeclarationReference NewPageActionChangeDeclarationReference(PageActionOrAreaNode item) => new PageActionChangeDeclarationReference(item);
      public bool IsPageActionChangeDeclarationReference => this is PageActionChangeDeclarationReference;
      [Serializable] public sealed class PageActionChangeDeclarationReference : DeclarationReference
      {
        internal readonly PageActionOrAreaNode item;
        public PageActionChangeDeclarationReference(PageActionOrAreaNode item) { this.item = item; }
        public PageActionOrAreaNode Item => item;
        public override int Tag => Tags.PageActionChangeDeclarationReference;
      }

      /// <summary>
      /// Page views and page view changes both hold a bare Identifier. They are told apart only by
      /// case type and by tag, 28 against 29.
      /// </summary>
      public static DeclarationReference NewPageViewDeclarationReference(Identifier item) => new PageViewDeclarationReference(item);
      public bool IsPageViewDeclarationReference => this is PageViewDeclarationReference;
      [Serializable] public sealed class PageViewDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public PageViewDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageViewDeclarationReference;
      }

      public static DeclarationReference NewPageViewChangeDeclarationReference(Identifier item) => new PageViewChangeDeclarationReference(item);
      public bool IsPageViewChangeDeclarationReference => this is PageViewChangeDeclarationReference;
      [Serializable] public sealed class PageViewChangeDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public PageViewChangeDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageViewChangeDeclarationReference;
      }

      /// <summary>
      /// Carries an identifier. RequestPageRef (tag 49) carries nothing, yet SyntaxType's fallback
      /// shows 'request page' for both, so that word alone cannot tell them apart.
      /// </summary>
      public static DeclarationReference NewRequestPageDeclarationReference(Identifier item) => new RequestPageDeclarationReference(item);
      public bool IsRequestPageDeclarationReference => this is RequestPageDeclarationReference;
      [Serializable] public sealed class RequestPageDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public RequestPageDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.RequestPageDeclarationReference;
      }

      /// <summary>
      /// Both fields may be None: an optional name in item1 and an optional syntax-level object in
      /// item2. Item mirrors the name, so it too must be tested before use.
      /// </summary>
      public static DeclarationReference NewReportDataItemDeclarationReference(FSharpOption<string> item1, FSharpOption<Vallavan.Syntax.ObjectReference> item2) => new ReportDataItemDeclarationReference(item1, item2);
      public bool IsReportDataItemDeclarationReference => this is ReportDataItemDeclarationReference;
      [Serializable] public sealed class ReportDataItemDeclarationReference : DeclarationReference
      {
        internal readonly FSharpOption<string> item1; internal readonly FSharpOption<Vallavan.Syntax.ObjectReference> item2;
        public ReportDataItemDeclarationReference(FSharpOption<string> item1, FSharpOption<Vallavan.Syntax.ObjectReference> item2) { this.item1 = item1; this.item2 = item2; }
        public FSharpOption<string> Item1 => item1; public FSharpOption<Vallavan.Syntax.ObjectReference> Item2 => item2; public FSharpOption<string> Item => item1;
        public override int Tag => Tags.ReportDataItemDeclarationReference;
      }

      /// <summary>
      /// Same shape as the report data-item case, an optional name and an optional syntax object,
      /// and distinct only by type and tag 32. Fallback: 'query data item'.
      /// </summary>
      public static DeclarationReference NewQueryDataItemDeclarationReference(FSharpOption<string> item1, FSharpOption<Vallavan.Syntax.ObjectReference> item2) => new QueryDataItemDeclarationReference(item1, item2);
      public bool IsQueryDataItemDeclarationReference => this is QueryDataItemDeclarationReference;
      [Serializable] public sealed class QueryDataItemDeclarationReference : DeclarationReference
      {
        internal readonly FSharpOption<string> item1; internal readonly FSharpOption<Vallavan.Syntax.ObjectReference> item2;
        public QueryDataItemDeclarationReference(FSharpOption<string> item1, FSharpOption<Vallavan.Syntax.ObjectReference> item2) { this.item1 = item1; this.item2 = item2; }
        public FSharpOption<string> Item1 => item1; public FSharpOption<Vallavan.Syntax.ObjectReference> Item2 => item2; public FSharpOption<string> Item => item1;
        public override int Tag => Tags.QueryDataItemDeclarationReference;
      }

      /// <summary>
      /// The third case of that shape, tag 33. Fallback: 'dataport data item'.
      /// </summary>
      public static DeclarationReference NewDataportDataItemDeclarationReference(FSharpOption<string> item1, FSharpOption<Vallavan.Syntax.ObjectReference> item2) => new DataportDataItemDeclarationReference(item1, item2);
      public bool IsDataportDataItemDeclarationReference => this is DataportDataItemDeclarationReference;
      [Serializable] public sealed class DataportDataItemDeclarationReference : DeclarationReference
      {
        internal readonly FSharpOption<string> item1; internal readonly FSharpOption<Vallavan.Syntax.ObjectReference> item2;
        public DataportDataItemDeclarationReference(FSharpOption<string> item1, FSharpOption<Vallavan.Syntax.ObjectReference> item2) { this.item1 = item1; this.item2 = item2; }
        public FSharpOption<string> Item1 => item1; public FSharpOption<Vallavan.Syntax.ObjectReference> Item2 => item2; public FSharpOption<string> Item => item1;
        public override int Tag => Tags.DataportDataItemDeclarationReference;
      }

      /// <summary>
      /// Unlike QueryColumnDeclarationReference, a report column carries only its optional name and
      /// no object.
      /// </summary>
      public static DeclarationReference NewReportColumnDeclarationReference(FSharpOption<string> item) => new ReportColumnDeclarationReference(item);
      public bool IsReportColumnDeclarationReference => this is ReportColumnDeclarationReference;
      [Serializable] public sealed class ReportColumnDeclarationReference : DeclarationReference
      {
        internal readonly FSharpOption<string> item;
        public ReportColumnDeclarationReference(FSharpOption<string> item) { this.item = item; }
        public FSharpOption<string> Item => item;
        public override int Tag => Tags.ReportColumnDeclarationReference;
      }

      /// <summary>
      /// Holds an optional name and an optional syntax-level object, the same pair the data-item
      /// cases hold. Item mirrors the name.
      /// </summary>
      public static DeclarationReference NewQueryColumnDeclarationReference(FSharpOption<string> item1, FSharpOption<Vallavan.Syntax.ObjectReference> item2) => new QueryColumnDeclarationReference(item1, item2);
      public bool IsQueryColumnDeclarationReference => this is QueryColumnDeclarationReference;
      [Serializable] public sealed class QueryColumnDeclarationReference : DeclarationReference
      {
        internal readonly FSharpOption<string> item1; internal readonly FSharpOption<Vallavan.Syntax.ObjectReference> item2;
        public QueryColumnDeclarationReference(FSharpOption<string> item1, FSharpOption<Vallavan.Syntax.ObjectReference> item2) { this.item1 = item1; this.item2 = item2; }
        public FSharpOption<string> Item1 => item1; public FSharpOption<Vallavan.Syntax.ObjectReference> Item2 => item2; public FSharpOption<string> Item => item1;
        public override int Tag => Tags.QueryColumnDeclarationReference;
      }

      /// <summary>
      /// A query filter named by its identifier. Fallback: 'query filter'.
      /// </summary>
      public static DeclarationReference NewQueryFilterDeclarationReference(Identifier item) => new QueryFilterDeclarationReference(item);
      public bool IsQueryFilterDeclarationReference => this is QueryFilterDeclarationReference;
      [Serializable] public sealed class QueryFilterDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public QueryFilterDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.QueryFilterDeclarationReference;
      }

      /// <summary>
      /// Report layouts and report labels each hold an Identifier. Fallback words: 'report layout'
      /// and 'report label'.
      /// </summary>
      public static DeclarationReference NewReportLayoutDeclarationReference(Identifier item) => new ReportLayoutDeclarationReference(item);
      public bool IsReportLayoutDeclarationReference => this is ReportLayoutDeclarationReference;
      [Serializable] public sealed class ReportLayoutDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public ReportLayoutDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ReportLayoutDeclarationReference;
      }

      public static DeclarationReference NewReportLabelDeclarationReference(Identifier item) => new ReportLabelDeclarationReference(item);
      public bool IsReportLabelDeclarationReference => this is ReportLabelDeclarationReference;
      [Serializable] public sealed class ReportLabelDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public ReportLabelDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ReportLabelDeclarationReference;
      }

      /// <summary>
      /// Wraps a whole ReportAddColumnsStep, and the add-data-items case below does the same with a
      /// ReportAddDataItemsStep. Fallback words: 'report add columns' and 'report add data items'.
      /// </summary>
      public static DeclarationReference NewReportAddColumnsDeclarationReference(ReportAddColumnsStep item) => new ReportAddColumnsDeclarationReference(item);
      public bool IsReportAddColumnsDeclarationReference => this is ReportAddColumnsDeclarationReference;
      [Serializable] public sealed class ReportAddColumnsDeclarationReference : DeclarationReference
      {
        internal readonly ReportAddColumnsStep item;
        public ReportAddColumnsDeclarationReference(ReportAddColumnsStep item) { this.item = item; }
        public ReportAddColumnsStep Item => item;
        public override int Tag => Tags.ReportAddColumnsDeclarationReference;
      }

      public static DeclarationReference NewReportAddDataItemsDeclarationReference(ReportAddDataItemsStep item) => new ReportAddDataItemsDeclarationReference(item);
      public bool IsReportAddDataItemsDeclarationReference => this is ReportAddDataItemsDeclarationReference;
      [Serializable] public sealed class ReportAddDataItemsDeclarationReference : DeclarationReference
      {
        internal readonly ReportAddDataItemsStep item;
        public ReportAddDataItemsDeclarationReference(ReportAddDataItemsStep item) { this.item = item; }
        public ReportAddDataItemsStep Item => item;
        public override int Tag => Tags.ReportAddDataItemsDeclarationReference;
      }

      /// <summary>
      /// An int paired with a QualifiedStepName. Item mirrors the int, so the step name is
      /// reachable only as Item2. Fallback: 'section'.
      /// </summary>
      public static DeclarationReference NewSectionDeclarationReference(int item1, QualifiedStepName item2) => new SectionDeclarationReference(item1, item2);
      public bool IsSectionDeclarationReference => this is SectionDeclarationReference;
      [Serializable] public sealed class SectionDeclarationReference : DeclarationReference
      {
        internal readonly int item1; internal readonly QualifiedStepName item2;
        public SectionDeclarationReference(int item1, QualifiedStepName item2) { this.item1 = item1; this.item2 = item2; }
        public int Item1 => item1; public QualifiedStepName Item2 => item2; public int Item => item1;
        public override int Tag => Tags.SectionDeclarationReference;
      }

      /// <summary>
      /// Two ints come before the step name. Item and Item1 give the first int and Item2 the
      /// second, so the step name is Item3. Fallback: 'section control'.
      /// </summary>
      public static DeclarationReference NewSectionControlDeclarationReference(int item1, int item2, QualifiedStepName item3) => new SectionControlDeclarationReference(item1, item2, item3);
      public bool IsSectionControlDeclarationReference => this is SectionControlDeclarationReference;
      [Serializable] public sealed class SectionControlDeclarationReference : DeclarationReference
      {
        internal readonly int item1; internal readonly int item2; internal readonly QualifiedStepName item3;
        public SectionControlDeclarationReference(int item1, int item2, QualifiedStepName item3) { this.item1 = item1; this.item2 = item2; this.item3 = item3; }
        public int Item1 => item1; public int Item2 => item2; public QualifiedStepName Item3 => item3; public int Item => item1;
        public override int Tag => Tags.SectionControlDeclarationReference;
      }

      /// <summary>
      /// Carries an element kind, a source kind, an optional syntax-level object and a step name.
      /// tryXmlPortStepKind turns the kind pair into a path step kind: (Element, Table) gives
      /// TableElement and (Attribute, Field) gives FieldAttribute. (Attribute, Table) matches no
      /// arm and gives None. Item mirrors the element kind.
      /// </summary>
      public static DeclarationReference NewXmlPortElementDeclarationReference(XmlPortElementKind item1, XmlPortSourceKind item2, FSharpOption<Vallavan.Syntax.ObjectReference> item3, QualifiedStepName item4) => new XmlPortElementDeclarationReference(item1, item2, item3, item4);
      public bool IsXmlPortElementDeclarationReference => this is XmlPortElementDeclarationReference;
      [Serializable] public sealed class XmlPortElementDeclarationReference : DeclarationReference
      {
        internal readonly XmlPortElementKind item1; internal readonly XmlPortSourceKind item2; internal readonly FSharpOption<Vallavan.Syntax.ObjectReference> item3; internal readonly QualifiedStepName item4;
        public XmlPortElementDeclarationReference(XmlPortElementKind item1, XmlPortSourceKind item2, FSharpOption<Vallavan.Syntax.ObjectReference> item3, QualifiedStepName item4) { this.item1 = item1; this.item2 = item2; this.item3 = item3; this.item4 = item4; }
        public XmlPortElementKind Item1 => item1; public XmlPortSourceKind Item2 => item2; public FSharpOption<Vallavan.Syntax.ObjectReference> Item3 => item3; public QualifiedStepName Item4 => item4; public XmlPortElementKind Item => item1;
        public override int Tag => Tags.XmlPortElementDeclarationReference;
      }

      /// <summary>
      /// Holds a whole XmlPortTableElementStep. The four cases after it hold only an Identifier.
      /// </summary>
      public static DeclarationReference NewXmlPortTableElementDeclarationReference(XmlPortTableElementStep item) => new XmlPortTableElementDeclarationReference(item);
      public bool IsXmlPortTableElementDeclarationReference => this is XmlPortTableElementDeclarationReference;
      [Serializable] public sealed class XmlPortTableElementDeclarationReference : DeclarationReference
      {
        internal readonly XmlPortTableElementStep item;
        public XmlPortTableElementDeclarationReference(XmlPortTableElementStep item) { this.item = item; }
        public XmlPortTableElementStep Item => item;
        public override int Tag => Tags.XmlPortTableElementDeclarationReference;
      }

      /// <summary>
      /// The text element, text attribute, field element and field attribute cases each hold an
      /// Identifier. Together with the table-element case, their names match the five step kinds
      /// that tryXmlPortStepKind can return.
      /// </summary>
      public static DeclarationReference NewXmlPortTextElementDeclarationReference(Identifier item) => new XmlPortTextElementDeclarationReference(item);
      public bool IsXmlPortTextElementDeclarationReference => this is XmlPortTextElementDeclarationReference;
      [Serializable] public sealed class XmlPortTextElementDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public XmlPortTextElementDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortTextElementDeclarationReference;
      }

      public static DeclarationReference NewXmlPortTextAttributeDeclarationReference(Identifier item) => new XmlPortTextAttributeDeclarationReference(item);
      public bool IsXmlPortTextAttributeDeclarationReference => this is XmlPortTextAttributeDeclarationReference;
      [Serializable] public sealed class XmlPortTextAttributeDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public XmlPortTextAttributeDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortTextAttributeDeclarationReference;
      }

      public static DeclarationReference NewXmlPortFieldElementDeclarationReference(Identifier item) => new XmlPortFieldElementDeclarationReference(item);
      public bool IsXmlPortFieldElementDeclarationReference => this is XmlPortFieldElementDeclarationReference;
      [Serializable] public sealed class XmlPortFieldElementDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public XmlPortFieldElementDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortFieldElementDeclarationReference;
      }

      public static DeclarationReference NewXmlPortFieldAttributeDeclarationReference(Identifier item) => new XmlPortFieldAttributeDeclarationReference(item);
      public bool IsXmlPortFieldAttributeDeclarationReference => this is XmlPortFieldAttributeDeclarationReference;
      [Serializable] public sealed class XmlPortFieldAttributeDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public XmlPortFieldAttributeDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortFieldAttributeDeclarationReference;
      }

      /// <summary>
      /// NewRequestPageRef always returns RequestPageRefValue, and NewRequestFormRef below always
      /// returns RequestFormRefValue. So every value either factory makes is that one shared
      /// object.
      /// </summary>
      public static DeclarationReference RequestPageRefValue { get; } = new RequestPageRef();
      public static DeclarationReference NewRequestPageRef() => RequestPageRefValue;
      public bool IsRequestPageRef => this is RequestPageRef;
      [Serializable] public sealed class RequestPageRef : DeclarationReference { public override int Tag => Tags.RequestPageRef; }

      public static DeclarationReference RequestFormRefValue { get; } = new RequestFormRef();
      public static DeclarationReference NewRequestFormRef() => RequestFormRefValue;
      public bool IsRequestFormRef => this is RequestFormRef;
      [Serializable] public sealed class RequestFormRef : DeclarationReference { public override int Tag => Tags.RequestFormRef; }

      /// <summary>
      /// Groups several references in one F# list. The list may be empty and may hold further
      /// tuples or any other case, and Item is that list. Fallback: 'tuple'.
      /// </summary>
      public static DeclarationReference NewTupleDeclarationReference(FSharpList<DeclarationReference> item) => new TupleDeclarationReference(item);
      public bool IsTupleDeclarationReference => this is TupleDeclarationReference;
      [Serializable] public sealed class TupleDeclarationReference : DeclarationReference
      {
        internal readonly FSharpList<DeclarationReference> item;
        public TupleDeclarationReference(FSharpList<DeclarationReference> item) { this.item = item; }
        public FSharpList<DeclarationReference> Item => item;
        public override int Tag => Tags.TupleDeclarationReference;
      }

      /// <summary>
      /// The four Global cases each hold only an Identifier. They differ by type and by tags 52 to
      /// 55, with fallback words such as 'global dotnet assembly call'.
      /// </summary>
      public static DeclarationReference NewGlobalEventCallDeclarationReference(Identifier item) => new GlobalEventCallDeclarationReference(item);
      public bool IsGlobalEventCallDeclarationReference => this is GlobalEventCallDeclarationReference;
      [Serializable] public sealed class GlobalEventCallDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public GlobalEventCallDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.GlobalEventCallDeclarationReference;
      }

      public static DeclarationReference NewGlobalDotnetTypeDeclarationReference(Identifier item) => new GlobalDotnetTypeDeclarationReference(item);
      public bool IsGlobalDotnetTypeDeclarationReference => this is GlobalDotnetTypeDeclarationReference;
      [Serializable] public sealed class GlobalDotnetTypeDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public GlobalDotnetTypeDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.GlobalDotnetTypeDeclarationReference;
      }

      public static DeclarationReference NewGlobalDotnetPackageTypeDeclarationReference(Identifier item) => new GlobalDotnetPackageTypeDeclarationReference(item);
      public bool IsGlobalDotnetPackageTypeDeclarationReference => this is GlobalDotnetPackageTypeDeclarationReference;
      [Serializable] public sealed class GlobalDotnetPackageTypeDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public GlobalDotnetPackageTypeDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.GlobalDotnetPackageTypeDeclarationReference;
      }

      public static DeclarationReference NewGlobalDotnetAssemblyCallDeclarationReference(Identifier item) => new GlobalDotnetAssemblyCallDeclarationReference(item);
      public bool IsGlobalDotnetAssemblyCallDeclarationReference => this is GlobalDotnetAssemblyCallDeclarationReference;
      [Serializable] public sealed class GlobalDotnetAssemblyCallDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public GlobalDotnetAssemblyCallDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.GlobalDotnetAssemblyCallDeclarationReference;
      }

      /// <summary>
      /// The TableTrigger comes first and an optional Identifier second. So Item gives the trigger,
      /// and the name may be None.
      /// </summary>
      public static DeclarationReference NewDatabaseTriggerEventDeclarationReference(TableTrigger item1, FSharpOption<Identifier> item2) => new DatabaseTriggerEventDeclarationReference(item1, item2);
      public bool IsDatabaseTriggerEventDeclarationReference => this is DatabaseTriggerEventDeclarationReference;
      [Serializable] public sealed class DatabaseTriggerEventDeclarationReference : DeclarationReference
      {
        internal readonly TableTrigger item1; internal readonly FSharpOption<Identifier> item2;
        public DatabaseTriggerEventDeclarationReference(TableTrigger item1, FSharpOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public TableTrigger Item1 => item1; public FSharpOption<Identifier> Item2 => item2; public TableTrigger Item => item1;
        public override int Tag => Tags.DatabaseTriggerEventDeclarationReference;
      }

      /// <summary>
      /// Two identifiers, the second of them optional. Item mirrors the first, and the second must
      /// be tested for None before use.
      /// </summary>
      public static DeclarationReference NewPageTriggerEventDeclarationReference(Identifier item1, FSharpOption<Identifier> item2) => new PageTriggerEventDeclarationReference(item1, item2);
      public bool IsPageTriggerEventDeclarationReference => this is PageTriggerEventDeclarationReference;
      [Serializable] public sealed class PageTriggerEventDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item1; internal readonly FSharpOption<Identifier> item2;
        public PageTriggerEventDeclarationReference(Identifier item1, FSharpOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpOption<Identifier> Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.PageTriggerEventDeclarationReference;
      }

      /// <summary>
      /// A page trigger named by its identifier. Fallback: 'page trigger', against 'page trigger
      /// event' for tag 57.
      /// </summary>
      public static DeclarationReference NewPageTriggerDeclarationReference(Identifier item) => new PageTriggerDeclarationReference(item);
      public bool IsPageTriggerDeclarationReference => this is PageTriggerDeclarationReference;
      [Serializable] public sealed class PageTriggerDeclarationReference : DeclarationReference
      {
        internal readonly Identifier item;
        public PageTriggerDeclarationReference(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageTriggerDeclarationReference;
      }

      /// <summary>
      /// From this case to the end, every case carries no data. Each has one static instance, built
      /// during the static initialisation of DeclarationReference, and its factory returns that
      /// instance. This case shows as 'page'.
      /// </summary>
      public static DeclarationReference PageDeclarationReferenceValue { get; } = new PageDeclarationReference();
      public static DeclarationReference NewPageDeclarationReference() => PageDeclarationReferenceValue;
      public bool IsPageDeclarationReference => this is PageDeclarationReference;
      [Serializable] public sealed class PageDeclarationReference : DeclarationReference { public override int Tag => Tags.PageDeclarationReference; }

      /// <summary>
      /// The only case name that ends in none of the suffixes SyntaxType strips, so its fallback
      /// keeps every word: 'page declaration reference for table'.
      /// </summary>
      public static DeclarationReference PageDeclarationReferenceForTableValue { get; } = new PageDeclarationReferenceForTable();
      public static DeclarationReference NewPageDeclarationReferenceForTable() => PageDeclarationReferenceForTableValue;
      public bool IsPageDeclarationReferenceForTable => this is PageDeclarationReferenceForTable;
      [Serializable] public sealed class PageDeclarationReferenceForTable : DeclarationReference { public override int Tag => Tags.PageDeclarationReferenceForTable; }

      /// <summary>
      /// The five type cases, tags 61 to 65, show as 'text type', 'integer type', 'decimal type',
      /// 'boolean type' and 'binary type'.
      /// </summary>
      public static DeclarationReference TextTypeDeclarationReferenceValue { get; } = new TextTypeDeclarationReference();
      public static DeclarationReference NewTextTypeDeclarationReference() => TextTypeDeclarationReferenceValue;
      public bool IsTextTypeDeclarationReference => this is TextTypeDeclarationReference;
      [Serializable] public sealed class TextTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.TextTypeDeclarationReference; }

      public static DeclarationReference IntegerTypeDeclarationReferenceValue { get; } = new IntegerTypeDeclarationReference();
      public static DeclarationReference NewIntegerTypeDeclarationReference() => IntegerTypeDeclarationReferenceValue;
      public bool IsIntegerTypeDeclarationReference => this is IntegerTypeDeclarationReference;
      [Serializable] public sealed class IntegerTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.IntegerTypeDeclarationReference; }

      public static DeclarationReference DecimalTypeDeclarationReferenceValue { get; } = new DecimalTypeDeclarationReference();
      public static DeclarationReference NewDecimalTypeDeclarationReference() => DecimalTypeDeclarationReferenceValue;
      public bool IsDecimalTypeDeclarationReference => this is DecimalTypeDeclarationReference;
      [Serializable] public sealed class DecimalTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.DecimalTypeDeclarationReference; }

      public static DeclarationReference BooleanTypeDeclarationReferenceValue { get; } = new BooleanTypeDeclarationReference();
      public static DeclarationReference NewBooleanTypeDeclarationReference() => BooleanTypeDeclarationReferenceValue;
      public bool IsBooleanTypeDeclarationReference => this is BooleanTypeDeclarationReference;
      [Serializable] public sealed class BooleanTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.BooleanTypeDeclarationReference; }

      public static DeclarationReference BinaryTypeDeclarationReferenceValue { get; } = new BinaryTypeDeclarationReference();
      public static DeclarationReference NewBinaryTypeDeclarationReference() => BinaryTypeDeclarationReferenceValue;
      public bool IsBinaryTypeDeclarationReference => this is BinaryTypeDeclarationReference;
      [Serializable] public sealed class BinaryTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.BinaryTypeDeclarationReference; }

      /// <summary>
      /// Tags 66 to 69 show as 'page variable type', 'page type', 'page source field type' and
      /// 'page parameter type'.
      /// </summary>
      public static DeclarationReference PageVariableTypeDeclarationReferenceValue { get; } = new PageVariableTypeDeclarationReference();
      public static DeclarationReference NewPageVariableTypeDeclarationReference() => PageVariableTypeDeclarationReferenceValue;
      public bool IsPageVariableTypeDeclarationReference => this is PageVariableTypeDeclarationReference;
      [Serializable] public sealed class PageVariableTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageVariableTypeDeclarationReference; }

      public static DeclarationReference PageTypeDeclarationReferenceValue { get; } = new PageTypeDeclarationReference();
      public static DeclarationReference NewPageTypeDeclarationReference() => PageTypeDeclarationReferenceValue;
      public bool IsPageTypeDeclarationReference => this is PageTypeDeclarationReference;
      [Serializable] public sealed class PageTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageTypeDeclarationReference; }

      public static DeclarationReference PageSourceFieldTypeDeclarationReferenceValue { get; } = new PageSourceFieldTypeDeclarationReference();
      public static DeclarationReference NewPageSourceFieldTypeDeclarationReference() => PageSourceFieldTypeDeclarationReferenceValue;
      public bool IsPageSourceFieldTypeDeclarationReference => this is PageSourceFieldTypeDeclarationReference;
      [Serializable] public sealed class PageSourceFieldTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageSourceFieldTypeDeclarationReference; }

      public static DeclarationReference PageParameterTypeDeclarationReferenceValue { get; } = new PageParameterTypeDeclarationReference();
      public static DeclarationReference NewPageParameterTypeDeclarationReference() => PageParameterTypeDeclarationReferenceValue;
      public bool IsPageParameterTypeDeclarationReference => this is PageParameterTypeDeclarationReference;
      [Serializable] public sealed class PageParameterTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageParameterTypeDeclarationReference; }

      /// <summary>
      /// The lookup, list part, document and basic dataset cases are four separate shared values,
      /// with tags 70, 71, 74 and 75. Each fallback word ends in 'dataset', as in 'page list part
      /// dataset'.
      /// </summary>
      public static DeclarationReference PageLookupDatasetDeclarationReferenceValue { get; } = new PageLookupDatasetDeclarationReference();
      public static DeclarationReference NewPageLookupDatasetDeclarationReference() => PageLookupDatasetDeclarationReferenceValue;
      public bool IsPageLookupDatasetDeclarationReference => this is PageLookupDatasetDeclarationReference;
      [Serializable] public sealed class PageLookupDatasetDeclarationReference : DeclarationReference { public override int Tag => Tags.PageLookupDatasetDeclarationReference; }

      public static DeclarationReference PageListPartDatasetDeclarationReferenceValue { get; } = new PageListPartDatasetDeclarationReference();
      public static DeclarationReference NewPageListPartDatasetDeclarationReference() => PageListPartDatasetDeclarationReferenceValue;
      public bool IsPageListPartDatasetDeclarationReference => this is PageListPartDatasetDeclarationReference;
      [Serializable] public sealed class PageListPartDatasetDeclarationReference : DeclarationReference { public override int Tag => Tags.PageListPartDatasetDeclarationReference; }

      /// <summary>
      /// Page label and page field (tags 72 and 73) carry no text at all, unlike
      /// LabelDeclarationReference, which carries its string.
      /// </summary>
      public static DeclarationReference PageLabelDeclarationReferenceValue { get; } = new PageLabelDeclarationReference();
      public static DeclarationReference NewPageLabelDeclarationReference() => PageLabelDeclarationReferenceValue;
      public bool IsPageLabelDeclarationReference => this is PageLabelDeclarationReference;
      [Serializable] public sealed class PageLabelDeclarationReference : DeclarationReference { public override int Tag => Tags.PageLabelDeclarationReference; }

      public static DeclarationReference PageFieldDeclarationReferenceValue { get; } = new PageFieldDeclarationReference();
      public static DeclarationReference NewPageFieldDeclarationReference() => PageFieldDeclarationReferenceValue;
      public bool IsPageFieldDeclarationReference => this is PageFieldDeclarationReference;
      [Serializable] public sealed class PageFieldDeclarationReference : DeclarationReference { public override int Tag => Tags.PageFieldDeclarationReference; }

      public static DeclarationReference PageDocumentDatasetDeclarationReferenceValue { get; } = new PageDocumentDatasetDeclarationReference();
      public static DeclarationReference NewPageDocumentDatasetDeclarationReference() => PageDocumentDatasetDeclarationReferenceValue;
      public bool IsPageDocumentDatasetDeclarationReference => this is PageDocumentDatasetDeclarationReference;
      [Serializable] public sealed class PageDocumentDatasetDeclarationReference : DeclarationReference { public override int Tag => Tags.PageDocumentDatasetDeclarationReference; }

      public static DeclarationReference PageBasicDatasetDeclarationReferenceValue { get; } = new PageBasicDatasetDeclarationReference();
      public static DeclarationReference NewPageBasicDatasetDeclarationReference() => PageBasicDatasetDeclarationReferenceValue;
      public bool IsPageBasicDatasetDeclarationReference => this is PageBasicDatasetDeclarationReference;
      [Serializable] public sealed class PageBasicDatasetDeclarationReference : DeclarationReference { public override int Tag => Tags.PageBasicDatasetDeclarationReference; }

      public static DeclarationReference PageArgumentDeclarationReferenceValue { get; } = new PageArgumentDeclarationReference();
      public static DeclarationReference NewPageArgumentDeclarationReference() => PageArgumentDeclarationReferenceValue;
      public bool IsPageArgumentDeclarationReference => this is PageArgumentDeclarationReference;
      [Serializable] public sealed class PageArgumentDeclarationReference : DeclarationReference { public override int Tag => Tags.PageArgumentDeclarationReference; }

      /// <summary>
      /// The lowercase b in 'Actionbar' means no space is inserted there. So this case shows as
      /// 'page actionbar like type', while PageActionBarTypeDeclarationReference (tag 84) shows as
      /// 'page action bar type'.
      /// </summary>
      public static DeclarationReference PageActionbarLikeTypeDeclarationReferenceValue { get; } = new PageActionbarLikeTypeDeclarationReference();
      public static DeclarationReference NewPageActionbarLikeTypeDeclarationReference() => PageActionbarLikeTypeDeclarationReferenceValue;
      public bool IsPageActionbarLikeTypeDeclarationReference => this is PageActionbarLikeTypeDeclarationReference;
      [Serializable] public sealed class PageActionbarLikeTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionbarLikeTypeDeclarationReference; }

      /// <summary>
      /// Tags 78 to 80 show as 'page action type', 'page action switch' and 'page action like
      /// type'.
      /// </summary>
      public static DeclarationReference PageActionTypeDeclarationReferenceValue { get; } = new PageActionTypeDeclarationReference();
      public static DeclarationReference NewPageActionTypeDeclarationReference() => PageActionTypeDeclarationReferenceValue;
      public bool IsPageActionTypeDeclarationReference => this is PageActionTypeDeclarationReference;
      [Serializable] public sealed class PageActionTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionTypeDeclarationReference; }

      public static DeclarationReference PageActionSwitchDeclarationReferenceValue { get; } = new PageActionSwitchDeclarationReference();
      public static DeclarationReference NewPageActionSwitchDeclarationReference() => PageActionSwitchDeclarationReferenceValue;
      public bool IsPageActionSwitchDeclarationReference => this is PageActionSwitchDeclarationReference;
      [Serializable] public sealed class PageActionSwitchDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionSwitchDeclarationReference; }

      public static DeclarationReference PageActionLikeTypeDeclarationReferenceValue { get; } = new PageActionLikeTypeDeclarationReference();
      public static DeclarationReference NewPageActionLikeTypeDeclarationReference() => PageActionLikeTypeDeclarationReferenceValue;
      public bool IsPageActionLikeTypeDeclarationReference => this is PageActionLikeTypeDeclarationReference;
      [Serializable] public sealed class PageActionLikeTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionLikeTypeDeclarationReference; }

      /// <summary>
      /// The action group cases, tags 81 to 83, follow the same pattern: 'page action group type',
      /// 'page action group like type' and 'page action group'.
      /// </summary>
      public static DeclarationReference PageActionGroupTypeDeclarationReferenceValue { get; } = new PageActionGroupTypeDeclarationReference();
      public static DeclarationReference NewPageActionGroupTypeDeclarationReference() => PageActionGroupTypeDeclarationReferenceValue;
      public bool IsPageActionGroupTypeDeclarationReference => this is PageActionGroupTypeDeclarationReference;
      [Serializable] public sealed class PageActionGroupTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionGroupTypeDeclarationReference; }

      public static DeclarationReference PageActionGroupLikeTypeDeclarationReferenceValue { get; } = new PageActionGroupLikeTypeDeclarationReference();
      public static DeclarationReference NewPageActionGroupLikeTypeDeclarationReference() => PageActionGroupLikeTypeDeclarationReferenceValue;
      public bool IsPageActionGroupLikeTypeDeclarationReference => this is PageActionGroupLikeTypeDeclarationReference;
      [Serializable] public sealed class PageActionGroupLikeTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionGroupLikeTypeDeclarationReference; }

      public static DeclarationReference PageActionGroupDeclarationReferenceValue { get; } = new PageActionGroupDeclarationReference();
      public static DeclarationReference NewPageActionGroupDeclarationReference() => PageActionGroupDeclarationReferenceValue;
      public bool IsPageActionGroupDeclarationReference => this is PageActionGroupDeclarationReference;
      [Serializable] public sealed class PageActionGroupDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionGroupDeclarationReference; }

      /// <summary>
      /// Tags 84 and 85 show as 'page action bar type' and 'page action bar'.
      /// </summary>
      public static DeclarationReference PageActionBarTypeDeclarationReferenceValue { get; } = new PageActionBarTypeDeclarationReference();
      public static DeclarationReference NewPageActionBarTypeDeclarationReference() => PageActionBarTypeDeclarationReferenceValue;
      public bool IsPageActionBarTypeDeclarationReference => this is PageActionBarTypeDeclarationReference;
      [Serializable] public sealed class PageActionBarTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionBarTypeDeclarationReference; }

      public static DeclarationReference PageActionBarDeclarationReferenceValue { get; } = new PageActionBarDeclarationReference();
      public static DeclarationReference NewPageActionBarDeclarationReference() => PageActionBarDeclarationReferenceValue;
      public bool IsPageActionBarDeclarationReference => this is PageActionBarDeclarationReference;
      [Serializable] public sealed class PageActionBarDeclarationReference : DeclarationReference { public override int Tag => Tags.PageActionBarDeclarationReference; }

      /// <summary>
      /// The run-modal family takes tags 86 to 91. The fallback puts a space before each capital
      /// and lowercases it, so PageWithRunModalPageLookupModalModeDeclarationReference shows as
      /// 'page with run modal page lookup modal mode'.
      /// </summary>
      public static DeclarationReference PageWithRunModalTypeDeclarationReferenceValue { get; } = new PageWithRunModalTypeDeclarationReference();
      public static DeclarationReference NewPageWithRunModalTypeDeclarationReference() => PageWithRunModalTypeDeclarationReferenceValue;
      public bool IsPageWithRunModalTypeDeclarationReference => this is PageWithRunModalTypeDeclarationReference;
      [Serializable] public sealed class PageWithRunModalTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithRunModalTypeDeclarationReference; }

      public static DeclarationReference PageWithRunModalPageModalModeDeclarationReferenceValue { get; } = new PageWithRunModalPageModalModeDeclarationReference();
      public static DeclarationReference NewPageWithRunModalPageModalModeDeclarationReference() => PageWithRunModalPageModalModeDeclarationReferenceValue;
      public bool IsPageWithRunModalPageModalModeDeclarationReference => this is PageWithRunModalPageModalModeDeclarationReference;
      [Serializable] public sealed class PageWithRunModalPageModalModeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithRunModalPageModalModeDeclarationReference; }

      public static DeclarationReference PageWithRunModalPageModalDeclarationReferenceValue { get; } = new PageWithRunModalPageModalDeclarationReference();
      public static DeclarationReference NewPageWithRunModalPageModalDeclarationReference() => PageWithRunModalPageModalDeclarationReferenceValue;
      public bool IsPageWithRunModalPageModalDeclarationReference => this is PageWithRunModalPageModalDeclarationReference;
      [Serializable] public sealed class PageWithRunModalPageModalDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithRunModalPageModalDeclarationReference; }

      public static DeclarationReference PageWithRunModalPageLookupModalModeDeclarationReferenceValue { get; } = new PageWithRunModalPageLookupModalModeDeclarationReference();
      public static DeclarationReference NewPageWithRunModalPageLookupModalModeDeclarationReference() => PageWithRunModalPageLookupModalModeDeclarationReferenceValue;
      public bool IsPageWithRunModalPageLookupModalModeDeclarationReference => this is PageWithRunModalPageLookupModalModeDeclarationReference;
      [Serializable] public sealed class PageWithRunModalPageLookupModalModeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithRunModalPageLookupModalModeDeclarationReference; }

      public static DeclarationReference PageWithRunModalPageLookupModalDeclarationReferenceValue { get; } = new PageWithRunModalPageLookupModalDeclarationReference();
      public static DeclarationReference NewPageWithRunModalPageLookupModalDeclarationReference() => PageWithRunModalPageLookupModalDeclarationReferenceValue;
      public bool IsPageWithRunModalPageLookupModalDeclarationReference => this is PageWithRunModalPageLookupModalDeclarationReference;
      [Serializable] public sealed class PageWithRunModalPageLookupModalDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithRunModalPageLookupModalDeclarationReference; }

      public static DeclarationReference PageWithRunModalModeTypeDeclarationReferenceValue { get; } = new PageWithRunModalModeTypeDeclarationReference();
      public static DeclarationReference NewPageWithRunModalModeTypeDeclarationReference() => PageWithRunModalModeTypeDeclarationReferenceValue;
      public bool IsPageWithRunModalModeTypeDeclarationReference => this is PageWithRunModalModeTypeDeclarationReference;
      [Serializable] public sealed class PageWithRunModalModeTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithRunModalModeTypeDeclarationReference; }

      /// <summary>
      /// Tags 92 and 93 show as 'page with page modal' and 'page with page lookup modal'.
      /// </summary>
      public static DeclarationReference PageWithPageModalDeclarationReferenceValue { get; } = new PageWithPageModalDeclarationReference();
      public static DeclarationReference NewPageWithPageModalDeclarationReference() => PageWithPageModalDeclarationReferenceValue;
      public bool IsPageWithPageModalDeclarationReference => this is PageWithPageModalDeclarationReference;
      [Serializable] public sealed class PageWithPageModalDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithPageModalDeclarationReference; }

      public static DeclarationReference PageWithPageLookupModalDeclarationReferenceValue { get; } = new PageWithPageLookupModalDeclarationReference();
      public static DeclarationReference NewPageWithPageLookupModalDeclarationReference() => PageWithPageLookupModalDeclarationReferenceValue;
      public bool IsPageWithPageLookupModalDeclarationReference => this is PageWithPageLookupModalDeclarationReference;
      [Serializable] public sealed class PageWithPageLookupModalDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithPageLookupModalDeclarationReference; }

      /// <summary>
      /// The other-modal family, tags 94 to 97, closes the list. Its last case,
      /// PageWithOtherLookupModalDeclarationReference, has 97, the highest value in Tags.
      /// </summary>
      public static DeclarationReference PageWithOtherModalTypeDeclarationReferenceValue { get; } = new PageWithOtherModalTypeDeclarationReference();
      public static DeclarationReference NewPageWithOtherModalTypeDeclarationReference() => PageWithOtherModalTypeDeclarationReferenceValue;
      public bool IsPageWithOtherModalTypeDeclarationReference => this is PageWithOtherModalTypeDeclarationReference;
      [Serializable] public sealed class PageWithOtherModalTypeDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithOtherModalTypeDeclarationReference; }

      public static DeclarationReference PageWithOtherModalPageModalDeclarationReferenceValue { get; } = new PageWithOtherModalPageModalDeclarationReference();
      public static DeclarationReference NewPageWithOtherModalPageModalDeclarationReference() => PageWithOtherModalPageModalDeclarationReferenceValue;
      public bool IsPageWithOtherModalPageModalDeclarationReference => this is PageWithOtherModalPageModalDeclarationReference;
      [Serializable] public sealed class PageWithOtherModalPageModalDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithOtherModalPageModalDeclarationReference; }

      public static DeclarationReference PageWithOtherModalPageLookupModalDeclarationReferenceValue { get; } = new PageWithOtherModalPageLookupModalDeclarationReference();
      public static DeclarationReference NewPageWithOtherModalPageLookupModalDeclarationReference() => PageWithOtherModalPageLookupModalDeclarationReferenceValue;
      public bool IsPageWithOtherModalPageLookupModalDeclarationReference => this is PageWithOtherModalPageLookupModalDeclarationReference;
      [Serializable] public sealed class PageWithOtherModalPageLookupModalDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithOtherModalPageLookupModalDeclarationReference; }

      public static DeclarationReference PageWithOtherLookupModalDeclarationReferenceValue { get; } = new PageWithOtherLookupModalDeclarationReference();
      public static DeclarationReference NewPageWithOtherLookupModalDeclarationReference() => PageWithOtherLookupModalDeclarationReferenceValue;
      public bool IsPageWithOtherLookupModalDeclarationReference => this is PageWithOtherLookupModalDeclarationReference;
      [Serializable] public sealed class PageWithOtherLookupModalDeclarationReference : DeclarationReference { public override int Tag => Tags.PageWithOtherLookupModalDeclarationReference; }


    }
  }
}

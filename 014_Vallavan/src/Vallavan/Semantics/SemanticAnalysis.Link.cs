/*
 * Defines Link as a closed set of fifty cases, each a sealed nested class holding the identifier,
 * reference or position that the link points at. Every case comes with three members on Link: a
 * static NewX factory that builds the case and returns it typed as the base, an IsX property that
 * tests the runtime type, and a Tag override that returns the case's number from Tags. Callers can
 * branch either by switching on Tag or by type pattern, and both give the same answer because each
 * case class returns only its own constant. ExternalReferenceLink, for one, gains Item1 and Item2
 * in the ExternalReferenceLink file, and the Access file adds IsAbsolute, IsProperty and IsKey on
 * top of these cases.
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
    public abstract partial class Link
    {
      /// <summary>
      /// The constructor is internal, so only types in this assembly can derive from Link. Since
      /// every case below is also sealed, code outside the assembly sees a fixed set of cases,
      /// which is what lets a switch over Tag cover all of them.
      /// </summary>
      internal Link() { }
      /// <summary>
      /// Tag is abstract, so each new case class must override it or the class will not compile.
      /// Every shown case returns the Tags constant with the same name as its class, so comparing
      /// Tag to a constant and testing the type agree for every case.
      /// </summary>
      public abstract int Tag { get; }

      /// <summary>
      /// The numbers run from 0 to 49 in the same order as the case classes below, one per case
      /// with no gaps or repeats. These are const fields, so any code compiled against them copies
      /// the numbers in. Renumbering an existing case therefore means rebuilding every caller that
      /// switches on them, and a new case in the middle would shift every number after it.
      /// </summary>
      public static class Tags
      {
        /// <summary>
        /// The first two tags belong to the two cases that IsAbsolute in the Access file reports as
        /// true. Every other case reads as not absolute there.
        /// </summary>
        public const int ExternalReferenceLink = 0;
        public const int ExternalObjectLink = 1;
        public const int CodeLineLink = 2;
        public const int AnnotationLink = 3;
        public const int FieldLink = 4;
        public const int FieldModificationLink = 5;
        public const int FieldGroupLink = 6;
        public const int FieldGroupModificationLink = 7;
        public const int KeyLink = 8;
        public const int TriggerLink = 9;
        public const int DatabaseTriggerEventLink = 10;
        public const int PageTriggerEventLink = 11;
        public const int VariableLink = 12;
        public const int ParameterLink = 13;
        public const int ReturnLink = 14;
        public const int ProcedureLink = 15;
        public const int EventLink = 16;
        public const int EnumValueLink = 17;
        public const int PropertyLink = 18;
        public const int TableRelationLink = 19;
        public const int ConditionLink = 20;
        public const int PageControlLink = 21;
        public const int PageControlAreaLink = 22;
        public const int PageControlChangeLink = 23;
        public const int PageActionLink = 24;
        public const int PageActionAreaLink = 25;
        public const int PageActionChangeLink = 26;
        public const int PageViewLink = 27;
        public const int PageViewChangeLink = 28;
        public const int RequestPageLink = 29;
        public const int ReportDataItemLink = 30;
        public const int ReportColumnLink = 31;
        public const int ReportLayoutLink = 32;
        public const int ReportLabelLink = 33;
        public const int ReportAddColumnsLink = 34;
        public const int ReportAddDataItemsLink = 35;
        public const int ReportModifyDataSetLink = 36;
        public const int QueryDataItemLink = 37;
        public const int QueryColumnLink = 38;
        public const int QueryFilterLink = 39;
        public const int XmlPortTableElementLink = 40;
        public const int XmlPortTextElementLink = 41;
        public const int XmlPortTextAttributeLink = 42;
        public const int XmlPortFieldElementLink = 43;
        public const int XmlPortFieldAttributeLink = 44;
        public const int SystemDefinedVariableLink = 45;
        public const int DataTypeLink = 46;
        public const int BuiltInFunctionLink = 47;
        public const int DotNetTypeLink = 48;
        /// <summary>
        /// This is the highest tag, and 0 is the lowest, so there are fifty cases in all. For
        /// example, an array indexed by Tag needs fifty slots.
        /// </summary>
        public const int DotNetAssemblyLink = 49;
      }

      /// <summary>
      /// The factory wraps a LinkInfo and returns it typed as Link, so it can be stored alongside
      /// any other case. The LinkInfo carries what Item1 and Item2 in the ExternalReferenceLink
      /// file read: item.eux.Object for the object and item.DeclarationReferences for the
      /// declaration chain.
      /// </summary>
      public static Link NewExternalReferenceLink(LinkInfo item) => new ExternalReferenceLink(item);
      /// <summary>
      /// This tests the runtime type rather than comparing Tag. The two agree because this class
      /// returns Tags.ExternalReferenceLink.
      /// </summary>
      public bool IsExternalReferenceLink => this is ExternalReferenceLink;
      [Serializable] public sealed partial class ExternalReferenceLink : Link
      {
        /// <summary>
        /// The field is internal so that members on Link in this assembly can reach the wrapped
        /// LinkInfo directly. TryGetCodeUsageMetadata does this when it reads item.euy and
        /// item.eve.
        /// </summary>
        internal readonly LinkInfo item;
        /// <summary>
        /// The constructor is public, so a caller can also build this case without
        /// NewExternalReferenceLink. In that case the result is typed as ExternalReferenceLink
        /// rather than Link.
        /// </summary>
        public ExternalReferenceLink(LinkInfo item) { this.item = item; }
        /// <summary>
        /// The field is readonly, so a case never changes which LinkInfo it wraps after
        /// construction. This holds only for the reference: whatever that LinkInfo itself holds is
        /// not covered by it.
        /// </summary>
        public LinkInfo Item => item;
        public override int Tag => Tags.ExternalReferenceLink;
      }

      /// <summary>
      /// An external object link pairs a qualified object reference with optional usage metadata.
      /// item2 is a value option, so having no metadata is the struct's ValueNone rather than a
      /// null reference.
      /// </summary>
      public static Link NewExternalObjectLink(Vallavan.Workspace.QualifiedObjectReference item1, FSharpValueOption<ObjectUsageMetadata> item2) => new ExternalObjectLink(item1, item2);
      public bool IsExternalObjectLink => this is ExternalObjectLink;
      [Serializable] public sealed class ExternalObjectLink : Link
      {
        /// <summary>
        /// TryGetCodeUsageMetadata returns None for this case even when item2 holds metadata,
        /// because it only answers for an ExternalReferenceLink that wraps a CodeLineLink. Read
        /// item2 directly to get the object usage metadata.
        /// </summary>
        internal readonly Vallavan.Workspace.QualifiedObjectReference item1; internal readonly FSharpValueOption<ObjectUsageMetadata> item2;
        public ExternalObjectLink(Vallavan.Workspace.QualifiedObjectReference item1, FSharpValueOption<ObjectUsageMetadata> item2) { this.item1 = item1; this.item2 = item2; }
        /// <summary>
        /// Item1 and Item both return item1, so code written against either name sees the same
        /// reference. Item2 returns the optional metadata unchanged.
        /// </summary>
        public Vallavan.Workspace.QualifiedObjectReference Item1 => item1; public FSharpValueOption<ObjectUsageMetadata> Item2 => item2; public Vallavan.Workspace.QualifiedObjectReference Item => item1;
        /// <summary>
        /// objectRef is a third name for item1. All three accessors read the same single field.
        /// </summary>
        public Vallavan.Workspace.QualifiedObjectReference objectRef => item1;
        public override int Tag => Tags.ExternalObjectLink;
      }

      /// <summary>
      /// For example, NewCodeLineLink(42) gives a link whose Tag is 2, whose IsCodeLineLink is true
      /// and whose Item is 42. When an ExternalReferenceLink's item.euy is a CodeLineLink,
      /// TryGetCodeUsageMetadata builds metadata where only the assignment-target flag is taken
      /// from item.eve.
      /// </summary>
      public static Link NewCodeLineLink(int item) => new CodeLineLink(item);
      public bool IsCodeLineLink => this is CodeLineLink;
      [Serializable] public sealed class CodeLineLink : Link
      {
        /// <summary>
        /// The value is a plain int with no range check. Zero and negative numbers are stored
        /// exactly as given.
        /// </summary>
        internal readonly int item;
        public CodeLineLink(int item) { this.item = item; }
        public int Item => item;
        public override int Tag => Tags.CodeLineLink;
      }

      /// <summary>
      /// This and each later case that takes one Identifier follows the same pattern: a factory, a
      /// type-testing IsX, a readonly item field, an Item accessor and a Tag override. Such cases
      /// differ only in their class and Tag.
      /// </summary>
      public static Link NewAnnotationLink(Identifier item) => new AnnotationLink(item);
      public bool IsAnnotationLink => this is AnnotationLink;
      [Serializable] public sealed class AnnotationLink : Link
      {
        internal readonly Identifier item;
        public AnnotationLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.AnnotationLink;
      }

      /// <summary>
      /// FieldLink and FieldModificationLink have identical layouts. Only the class, and so the Tag
      /// (4 versus 5), tells a field apart from a modification of one, so code that handles either
      /// must check which case it has.
      /// </summary>
      public static Link NewFieldLink(Identifier item) => new FieldLink(item);
      public bool IsFieldLink => this is FieldLink;
      [Serializable] public sealed class FieldLink : Link
      {
        internal readonly Identifier item;
        public FieldLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.FieldLink;
      }

      /// <summary>
      /// This holds the same single identifier as FieldLink. Code that matches only FieldLink will
      /// not see field modifications.
      /// </summary>
      public static Link NewFieldModificationLink(Identifier item) => new FieldModificationLink(item);
      public bool IsFieldModificationLink => this is FieldModificationLink;
      [Serializable] public sealed class FieldModificationLink : Link
      {
        internal readonly Identifier item;
        public FieldModificationLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.FieldModificationLink;
      }

      /// <summary>
      /// Field groups repeat the field pattern: FieldGroupLink at 6 and FieldGroupModificationLink
      /// at 7 hold the same single identifier and differ only by case.
      /// </summary>
      public static Link NewFieldGroupLink(Identifier item) => new FieldGroupLink(item);
      public bool IsFieldGroupLink => this is FieldGroupLink;
      [Serializable] public sealed class FieldGroupLink : Link
      {
        internal readonly Identifier item;
        public FieldGroupLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.FieldGroupLink;
      }

      public static Link NewFieldGroupModificationLink(Identifier item) => new FieldGroupModificationLink(item);
      public bool IsFieldGroupModificationLink => this is FieldGroupModificationLink;
      [Serializable] public sealed class FieldGroupModificationLink : Link
      {
        internal readonly Identifier item;
        public FieldGroupModificationLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.FieldGroupModificationLink;
      }

      /// <summary>
      /// IsKey in the Access file is true when Localize is a KeyLink. It tests this type rather
      /// than Tag 8.
      /// </summary>
      public static Link NewKeyLink(Identifier item) => new KeyLink(item);
      public bool IsKeyLink => this is KeyLink;
      [Serializable] public sealed class KeyLink : Link
      {
        internal readonly Identifier item;
        public KeyLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.KeyLink;
      }

      /// <summary>
      /// A trigger link carries a required identifier in item1 and an optional second identifier in
      /// item2. Item returns item1, so reading Item alone gives the first identifier and ignores
      /// item2.
      /// </summary>
      public static Link NewTriggerLink(Identifier item1, FSharpValueOption<Identifier> item2) => new TriggerLink(item1, item2);
      public bool IsTriggerLink => this is TriggerLink;
      [Serializable] public sealed class TriggerLink : Link
      {
        /// <summary>
        /// item2 is a value option whose empty state is the default struct value, not null. The two
        /// trigger event cases below use the reference option FSharpOption instead.
        /// </summary>
        internal readonly Identifier item1; internal readonly FSharpValueOption<Identifier> item2;
        /// <summary>
        /// Both fields are set once here and are readonly afterwards.
        /// </summary>
        public TriggerLink(Identifier item1, FSharpValueOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpValueOption<Identifier> Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.TriggerLink;
      }

      /// <summary>
      /// Database trigger events hold their optional identifier as FSharpOption, whose None is
      /// represented by null. Code reading item2 must therefore allow for null, unlike the
      /// value-option second identifier of the trigger, procedure, property and page cases.
      /// </summary>
      public static Link NewDatabaseTriggerEventLink(Vallavan.Index.DatabaseTriggerEvent item1, FSharpOption<Identifier> item2) => new DatabaseTriggerEventLink(item1, item2);
      public bool IsDatabaseTriggerEventLink => this is DatabaseTriggerEventLink;
      [Serializable] public sealed class DatabaseTriggerEventLink : Link
      {
        /// <summary>
        /// item1 holds the event and item2 holds the optional identifier. Item1 and Item both
        /// return the event.
        /// </summary>
        internal readonly Vallavan.Index.DatabaseTriggerEvent item1; internal readonly FSharpOption<Identifier> item2;
        public DatabaseTriggerEventLink(Vallavan.Index.DatabaseTriggerEvent item1, FSharpOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Vallavan.Index.DatabaseTriggerEvent Item1 => item1; public FSharpOption<Identifier> Item2 => item2; public Vallavan.Index.DatabaseTriggerEvent Item => item1;
        /// <summary>
        /// fieldOpt is another name for item2, the optional identifier. The event itself is read
        /// through Item or Item1.
        /// </summary>
        public FSharpOption<Identifier> fieldOpt => item2;
        public override int Tag => Tags.DatabaseTriggerEventLink;
      }

      /// <summary>
      /// This case has the same shape as DatabaseTriggerEventLink but holds a PageTriggerEvent,
      /// giving Tag 11 instead of 10.
      /// </summary>
      public static Link NewPageTriggerEventLink(Vallavan.Index.PageTriggerEvent item1, FSharpOption<Identifier> item2) => new PageTriggerEventLink(item1, item2);
      public bool IsPageTriggerEventLink => this is PageTriggerEventLink;
      [Serializable] public sealed class PageTriggerEventLink : Link
      {
        internal readonly Vallavan.Index.PageTriggerEvent item1; internal readonly FSharpOption<Identifier> item2;
        public PageTriggerEventLink(Vallavan.Index.PageTriggerEvent item1, FSharpOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Vallavan.Index.PageTriggerEvent Item1 => item1; public FSharpOption<Identifier> Item2 => item2; public Vallavan.Index.PageTriggerEvent Item => item1;
        /// <summary>
        /// fieldOpt reads item2 here too, so it may be null when there is no identifier.
        /// </summary>
        public FSharpOption<Identifier> fieldOpt => item2;
        public override int Tag => Tags.PageTriggerEventLink;
      }

      /// <summary>
      /// Variable and parameter links each hold one identifier, and Tag 12 versus 13 is the only
      /// difference between them. SystemDefinedVariableLink at 45 is a third, separate
      /// variable-like case.
      /// </summary>
      public static Link NewVariableLink(Identifier item) => new VariableLink(item);
      public bool IsVariableLink => this is VariableLink;
      [Serializable] public sealed class VariableLink : Link
      {
        internal readonly Identifier item;
        public VariableLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.VariableLink;
      }

      public static Link NewParameterLink(Identifier item) => new ParameterLink(item);
      public bool IsParameterLink => this is ParameterLink;
      [Serializable] public sealed class ParameterLink : Link
      {
        internal readonly Identifier item;
        public ParameterLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ParameterLink;
      }

      /// <summary>
      /// A return link pairs the identifier with a ReturnKind. This is the only case whose second
      /// value is neither an identifier nor an option, so the kind is always present.
      /// </summary>
      public static Link NewReturnLink(Identifier item1, ReturnKind item2) => new ReturnLink(item1, item2);
      public bool IsReturnLink => this is ReturnLink;
      [Serializable] public sealed class ReturnLink : Link
      {
        /// <summary>
        /// Item1 and Item return the identifier, and Item2 returns the ReturnKind.
        /// </summary>
        internal readonly Identifier item1; internal readonly ReturnKind item2;
        public ReturnLink(Identifier item1, ReturnKind item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public ReturnKind Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.ReturnLink;
      }

      /// <summary>
      /// Procedure links have the same layout as trigger links, an identifier plus an optional
      /// value-option identifier. Only Tag 15 versus 9 tells them apart.
      /// </summary>
      public static Link NewProcedureLink(Identifier item1, FSharpValueOption<Identifier> item2) => new ProcedureLink(item1, item2);
      public bool IsProcedureLink => this is ProcedureLink;
      [Serializable] public sealed class ProcedureLink : Link
      {
        internal readonly Identifier item1; internal readonly FSharpValueOption<Identifier> item2;
        public ProcedureLink(Identifier item1, FSharpValueOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpValueOption<Identifier> Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.ProcedureLink;
      }

      /// <summary>
      /// Event links take two required identifiers. Unlike the other two-value cases, item2 is
      /// never optional here. Item still returns only item1.
      /// </summary>
      public static Link NewEventLink(Identifier item1, Identifier item2) => new EventLink(item1, item2);
      public bool IsEventLink => this is EventLink;
      [Serializable] public sealed class EventLink : Link
      {
        internal readonly Identifier item1; internal readonly Identifier item2;
        public EventLink(Identifier item1, Identifier item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public Identifier Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.EventLink;
      }

      /// <summary>
      /// An enum value link holds one identifier at Tag 17 and follows the single-identifier
      /// pattern.
      /// </summary>
      public static Link NewEnumValueLink(Identifier item) => new EnumValueLink(item);
      public bool IsEnumValueLink => this is EnumValueLink;
      [Serializable] public sealed class EnumValueLink : Link
      {
        internal readonly Identifier item;
        public EnumValueLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.EnumValueLink;
      }

      /// <summary>
      /// IsProperty in the Access file tests Localize for this type. Property links hold a required
      /// identifier plus an optional value-option identifier.
      /// </summary>
      public static Link NewPropertyLink(Identifier item1, FSharpValueOption<Identifier> item2) => new PropertyLink(item1, item2);
      public bool IsPropertyLink => this is PropertyLink;
      [Serializable] public sealed partial class PropertyLink : Link
      {
        /// <summary>
        /// Like the other value-option cases, an empty item2 is ValueNone, so it can be checked
        /// without a null test.
        /// </summary>
        internal readonly Identifier item1; internal readonly FSharpValueOption<Identifier> item2;
        public PropertyLink(Identifier item1, FSharpValueOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpValueOption<Identifier> Item2 => item2; public Identifier Item => item1;
        /// <summary>
        /// declarationIdentifier is a third name for item1. PageControlLink, PageActionLink and
        /// ReportColumnLink expose the same alias, while TableRelationLink, ConditionLink,
        /// TriggerLink and ProcedureLink have the same fields but no such alias.
        /// </summary>
        public Identifier declarationIdentifier => item1;
        public override int Tag => Tags.PropertyLink;
      }

      /// <summary>
      /// Table relation links share the property layout of an identifier plus an optional
      /// identifier, at Tag 19.
      /// </summary>
      public static Link NewTableRelationLink(Identifier item1, FSharpValueOption<Identifier> item2) => new TableRelationLink(item1, item2);
      public bool IsTableRelationLink => this is TableRelationLink;
      [Serializable] public sealed partial class TableRelationLink : Link
      {
        internal readonly Identifier item1; internal readonly FSharpValueOption<Identifier> item2;
        public TableRelationLink(Identifier item1, FSharpValueOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpValueOption<Identifier> Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.TableRelationLink;
      }

      /// <summary>
      /// Condition links share the same layout at Tag 20. Apart from the missing
      /// declarationIdentifier, they differ from PropertyLink only by class and Tag.
      /// </summary>
      public static Link NewConditionLink(Identifier item1, FSharpValueOption<Identifier> item2) => new ConditionLink(item1, item2);
      public bool IsConditionLink => this is ConditionLink;
      [Serializable] public sealed partial class ConditionLink : Link
      {
        internal readonly Identifier item1; internal readonly FSharpValueOption<Identifier> item2;
        public ConditionLink(Identifier item1, FSharpValueOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpValueOption<Identifier> Item2 => item2; public Identifier Item => item1;
        public override int Tag => Tags.ConditionLink;
      }

      /// <summary>
      /// A page control link holds a required identifier and an optional value-option identifier.
      /// Its declarationIdentifier returns item1, as on PropertyLink.
      /// </summary>
      public static Link NewPageControlLink(Identifier item1, FSharpValueOption<Identifier> item2) => new PageControlLink(item1, item2);
      public bool IsPageControlLink => this is PageControlLink;
      [Serializable] public sealed partial class PageControlLink : Link
      {
        internal readonly Identifier item1; internal readonly FSharpValueOption<Identifier> item2;
        public PageControlLink(Identifier item1, FSharpValueOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpValueOption<Identifier> Item2 => item2; public Identifier Item => item1;
        public Identifier declarationIdentifier => item1;
        public override int Tag => Tags.PageControlLink;
      }

      /// <summary>
      /// Page controls and page actions each have an area case and a change case, and page views
      /// have a change case. Each of these holds one identifier and is told apart only by class and
      /// Tag.
      /// </summary>
      public static Link NewPageControlAreaLink(Identifier item) => new PageControlAreaLink(item);
      public bool IsPageControlAreaLink => this is PageControlAreaLink;
      [Serializable] public sealed class PageControlAreaLink : Link
      {
        internal readonly Identifier item;
        public PageControlAreaLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageControlAreaLink;
      }

      /// <summary>
      /// A page control change at 23 holds only one identifier. It does not carry the optional
      /// second identifier that PageControlLink has.
      /// </summary>
      public static Link NewPageControlChangeLink(Identifier item) => new PageControlChangeLink(item);
      public bool IsPageControlChangeLink => this is PageControlChangeLink;
      [Serializable] public sealed class PageControlChangeLink : Link
      {
        internal readonly Identifier item;
        public PageControlChangeLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageControlChangeLink;
      }

      /// <summary>
      /// A page action link mirrors PageControlLink field for field, including
      /// declarationIdentifier. Only Tag 24 versus 21 separates them.
      /// </summary>
      public static Link NewPageActionLink(Identifier item1, FSharpValueOption<Identifier> item2) => new PageActionLink(item1, item2);
      public bool IsPageActionLink => this is PageActionLink;
      [Serializable] public sealed class PageActionLink : Link
      {
        internal readonly Identifier item1; internal readonly FSharpValueOption<Identifier> item2;
        public PageActionLink(Identifier item1, FSharpValueOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpValueOption<Identifier> Item2 => item2; public Identifier Item => item1;
        public Identifier declarationIdentifier => item1;
        public override int Tag => Tags.PageActionLink;
      }

      public static Link NewPageActionAreaLink(Identifier item) => new PageActionAreaLink(item);
      public bool IsPageActionAreaLink => this is PageActionAreaLink;
      [Serializable] public sealed class PageActionAreaLink : Link
      {
        internal readonly Identifier item;
        public PageActionAreaLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageActionAreaLink;
      }

      public static Link NewPageActionChangeLink(Identifier item) => new PageActionChangeLink(item);
      public bool IsPageActionChangeLink => this is PageActionChangeLink;
      [Serializable] public sealed class PageActionChangeLink : Link
      {
        internal readonly Identifier item;
        public PageActionChangeLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageActionChangeLink;
      }

      /// <summary>
      /// A page view link holds only one identifier, unlike page controls and page actions, which
      /// also carry an optional second one.
      /// </summary>
      public static Link NewPageViewLink(Identifier item) => new PageViewLink(item);
      public bool IsPageViewLink => this is PageViewLink;
      [Serializable] public sealed class PageViewLink : Link
      {
        internal readonly Identifier item;
        public PageViewLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageViewLink;
      }

      public static Link NewPageViewChangeLink(Identifier item) => new PageViewChangeLink(item);
      public bool IsPageViewChangeLink => this is PageViewChangeLink;
      [Serializable] public sealed class PageViewChangeLink : Link
      {
        internal readonly Identifier item;
        public PageViewChangeLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.PageViewChangeLink;
      }

      /// <summary>
      /// A request page link holds a single identifier at Tag 29.
      /// </summary>
      public static Link NewRequestPageLink(Identifier item) => new RequestPageLink(item);
      public bool IsRequestPageLink => this is RequestPageLink;
      [Serializable] public sealed class RequestPageLink : Link
      {
        internal readonly Identifier item;
        public RequestPageLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.RequestPageLink;
      }

      /// <summary>
      /// The report cases run from 30 to 36. Only ReportColumnLink takes a second, optional
      /// identifier; the rest each hold one.
      /// </summary>
      public static Link NewReportDataItemLink(Identifier item) => new ReportDataItemLink(item);
      public bool IsReportDataItemLink => this is ReportDataItemLink;
      [Serializable] public sealed class ReportDataItemLink : Link
      {
        internal readonly Identifier item;
        public ReportDataItemLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ReportDataItemLink;
      }

      /// <summary>
      /// A report column link is the report case with the two-value layout and the
      /// declarationIdentifier alias.
      /// </summary>
      public static Link NewReportColumnLink(Identifier item1, FSharpValueOption<Identifier> item2) => new ReportColumnLink(item1, item2);
      public bool IsReportColumnLink => this is ReportColumnLink;
      [Serializable] public sealed partial class ReportColumnLink : Link
      {
        internal readonly Identifier item1; internal readonly FSharpValueOption<Identifier> item2;
        public ReportColumnLink(Identifier item1, FSharpValueOption<Identifier> item2) { this.item1 = item1; this.item2 = item2; }
        public Identifier Item1 => item1; public FSharpValueOption<Identifier> Item2 => item2; public Identifier Item => item1;
        public Identifier declarationIdentifier => item1;
        public override int Tag => Tags.ReportColumnLink;
      }

      /// <summary>
      /// The layout, label, add-columns, add-data-items and modify-dataset cases each hold one
      /// identifier. None of them offers an alias beyond Item.
      /// </summary>
      public static Link NewReportLayoutLink(Identifier item) => new ReportLayoutLink(item);
      public bool IsReportLayoutLink => this is ReportLayoutLink;
      [Serializable] public sealed class ReportLayoutLink : Link
      {
        internal readonly Identifier item;
        public ReportLayoutLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ReportLayoutLink;
      }

      public static Link NewReportLabelLink(Identifier item) => new ReportLabelLink(item);
      public bool IsReportLabelLink => this is ReportLabelLink;
      [Serializable] public sealed class ReportLabelLink : Link
      {
        internal readonly Identifier item;
        public ReportLabelLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ReportLabelLink;
      }

      public static Link NewReportAddColumnsLink(Identifier item) => new ReportAddColumnsLink(item);
      public bool IsReportAddColumnsLink => this is ReportAddColumnsLink;
      [Serializable] public sealed class ReportAddColumnsLink : Link
      {
        internal readonly Identifier item;
        public ReportAddColumnsLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ReportAddColumnsLink;
      }

      public static Link NewReportAddDataItemsLink(Identifier item) => new ReportAddDataItemsLink(item);
      public bool IsReportAddDataItemsLink => this is ReportAddDataItemsLink;
      [Serializable] public sealed class ReportAddDataItemsLink : Link
      {
        internal readonly Identifier item;
        public ReportAddDataItemsLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ReportAddDataItemsLink;
      }

      public static Link NewReportModifyDataSetLink(Identifier item) => new ReportModifyDataSetLink(item);
      public bool IsReportModifyDataSetLink => this is ReportModifyDataSetLink;
      [Serializable] public sealed class ReportModifyDataSetLink : Link
      {
        internal readonly Identifier item;
        public ReportModifyDataSetLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.ReportModifyDataSetLink;
      }

      /// <summary>
      /// The query cases run from 37 to 39, and each holds a single identifier.
      /// </summary>
      public static Link NewQueryDataItemLink(Identifier item) => new QueryDataItemLink(item);
      public bool IsQueryDataItemLink => this is QueryDataItemLink;
      [Serializable] public sealed class QueryDataItemLink : Link
      {
        internal readonly Identifier item;
        public QueryDataItemLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.QueryDataItemLink;
      }

      public static Link NewQueryColumnLink(Identifier item) => new QueryColumnLink(item);
      public bool IsQueryColumnLink => this is QueryColumnLink;
      [Serializable] public sealed class QueryColumnLink : Link
      {
        internal readonly Identifier item;
        public QueryColumnLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.QueryColumnLink;
      }

      public static Link NewQueryFilterLink(Identifier item) => new QueryFilterLink(item);
      public bool IsQueryFilterLink => this is QueryFilterLink;
      [Serializable] public sealed class QueryFilterLink : Link
      {
        internal readonly Identifier item;
        public QueryFilterLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.QueryFilterLink;
      }

      /// <summary>
      /// The XmlPort cases run from 40 to 44 and each holds a single identifier. Element versus
      /// attribute, and table, text or field, are known only from the class and Tag.
      /// </summary>
      public static Link NewXmlPortTableElementLink(Identifier item) => new XmlPortTableElementLink(item);
      public bool IsXmlPortTableElementLink => this is XmlPortTableElementLink;
      [Serializable] public sealed class XmlPortTableElementLink : Link
      {
        internal readonly Identifier item;
        public XmlPortTableElementLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortTableElementLink;
      }

      public static Link NewXmlPortTextElementLink(Identifier item) => new XmlPortTextElementLink(item);
      public bool IsXmlPortTextElementLink => this is XmlPortTextElementLink;
      [Serializable] public sealed class XmlPortTextElementLink : Link
      {
        internal readonly Identifier item;
        public XmlPortTextElementLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortTextElementLink;
      }

      public static Link NewXmlPortTextAttributeLink(Identifier item) => new XmlPortTextAttributeLink(item);
      public bool IsXmlPortTextAttributeLink => this is XmlPortTextAttributeLink;
      [Serializable] public sealed class XmlPortTextAttributeLink : Link
      {
        internal readonly Identifier item;
        public XmlPortTextAttributeLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortTextAttributeLink;
      }

      public static Link NewXmlPortFieldElementLink(Identifier item) => new XmlPortFieldElementLink(item);
      public bool IsXmlPortFieldElementLink => this is XmlPortFieldElementLink;
      [Serializable] public sealed class XmlPortFieldElementLink : Link
      {
        internal readonly Identifier item;
        public XmlPortFieldElementLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortFieldElementLink;
      }

      public static Link NewXmlPortFieldAttributeLink(Identifier item) => new XmlPortFieldAttributeLink(item);
      public bool IsXmlPortFieldAttributeLink => this is XmlPortFieldAttributeLink;
      [Serializable] public sealed class XmlPortFieldAttributeLink : Link
      {
        internal readonly Identifier item;
        public XmlPortFieldAttributeLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.XmlPortFieldAttributeLink;
      }

      /// <summary>
      /// This case at 45 is separate from VariableLink at 12. Code that tests only IsVariableLink
      /// will not match it.
      /// </summary>
      public static Link NewSystemDefinedVariableLink(Identifier item) => new SystemDefinedVariableLink(item);
      public bool IsSystemDefinedVariableLink => this is SystemDefinedVariableLink;
      [Serializable] public sealed class SystemDefinedVariableLink : Link
      {
        internal readonly Identifier item;
        public SystemDefinedVariableLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.SystemDefinedVariableLink;
      }

      /// <summary>
      /// The last four cases, 46 to 49, each hold a single identifier. DataTypeLink,
      /// BuiltInFunctionLink and DotNetTypeLink are declared partial, so they can take members
      /// elsewhere; DotNetAssemblyLink is not.
      /// </summary>
      public static Link NewDataTypeLink(Identifier item) => new DataTypeLink(item);
      public bool IsDataTypeLink => this is DataTypeLink;
      [Serializable] public sealed partial class DataTypeLink : Link
      {
        internal readonly Identifier item;
        public DataTypeLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.DataTypeLink;
      }

      public static Link NewBuiltInFunctionLink(Identifier item) => new BuiltInFunctionLink(item);
      public bool IsBuiltInFunctionLink => this is BuiltInFunctionLink;
      [Serializable] public sealed partial class BuiltInFunctionLink : Link
      {
        internal readonly Identifier item;
        public BuiltInFunctionLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.BuiltInFunctionLink;
      }

      public static Link NewDotNetTypeLink(Identifier item) => new DotNetTypeLink(item);
      public bool IsDotNetTypeLink => this is DotNetTypeLink;
      [Serializable] public sealed partial class DotNetTypeLink : Link
      {
        internal readonly Identifier item;
        public DotNetTypeLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        public override int Tag => Tags.DotNetTypeLink;
      }

      public static Link NewDotNetAssemblyLink(Identifier item) => new DotNetAssemblyLink(item);
      public bool IsDotNetAssemblyLink => this is DotNetAssemblyLink;
      [Serializable] public sealed class DotNetAssemblyLink : Link
      {
        internal readonly Identifier item;
        public DotNetAssemblyLink(Identifier item) { this.item = item; }
        public Identifier Item => item;
        /// <summary>
        /// DotNetAssemblyLink takes the last tag, 49. A case added after it would take 50 and would
        /// need its own factory, IsX property, sealed class and Tag override in this same pattern.
        /// </summary>
        public override int Tag => Tags.DotNetAssemblyLink;
      }


    }
  }
}

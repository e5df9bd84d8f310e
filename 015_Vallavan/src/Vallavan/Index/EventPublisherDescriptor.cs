/*
 * Represents an event publisher as one of five cases, each a nested subclass holding a single
 * item. Three cases hold syntax annotations (business, external business and integration event)
 * and two hold index trigger values (database and page). An integer tag, set by each case's
 * constructor, drives the Is* properties, ordering, equality and hashing. Same-tag ordering and
 * comparer-based equality are handed to GraphTraversal.EventPublisherComparer, while the plain
 * Equals and GetHashCode compare items directly. OfAnnotation turns parsed annotations into
 * descriptors, and proxy classes limit the debugger view to each case's Item.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
namespace Vallavan.Index;

/// <summary>
/// Every constructor is internal, so instances come only from the New* factories. Callers branch on
/// Tag or an Is* property, then cast to the nested case class to read Item.
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class EventPublisherDescriptor : IEquatable<EventPublisherDescriptor>, System.IComparable<EventPublisherDescriptor>, System.IComparable, IStructuralEquatable, IStructuralComparable
{
    /// <summary>
    /// Case index fixed at construction by the nested class: BusinessEvent 0, ExternalBusinessEvent
    /// 1, IntegrationEvent 2, DatabaseTriggerEvent 3, PageTriggerEvent 4. Ordering, equality and
    /// hashing all read it, so renumbering a case changes sort order and hash values.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly int _tag;
    /// <summary>
    /// Tells the trimmer to keep this type's fields, properties and nested types, which the
    /// reflection-based %A printing in ToString and the debugger display reads.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
    [DebuggerNonUserCode]
    internal EventPublisherDescriptor(int _tag) { this._tag = _tag; }
    /// <summary>
    /// Each New* factory wraps its argument in the matching case class. No null check is made, so a
    /// null annotation is stored as given.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static EventPublisherDescriptor NewBusinessEvent(BusinessEventAnnotation item) { return new EventPublisherDescriptor.BusinessEvent(item); }
    /// <summary>
    /// Each Is* property only compares _tag with its case index and is hidden from the debugger's
    /// member list.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode] public bool IsBusinessEvent { [DebuggerNonUserCode] get { return (_tag == 0); } }
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static EventPublisherDescriptor NewExternalBusinessEvent(ExternalBusinessEventAnnotation item) { return new EventPublisherDescriptor.ExternalBusinessEvent(item); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode] public bool IsExternalBusinessEvent { [DebuggerNonUserCode] get { return (_tag == 1); } }
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static EventPublisherDescriptor NewIntegrationEvent(IntegrationEventAnnotation item) { return new EventPublisherDescriptor.IntegrationEvent(item); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode] public bool IsIntegrationEvent { [DebuggerNonUserCode] get { return (_tag == 2); } }
    /// <summary>
    /// The parameter is the namespace-level Vallavan.Index.DatabaseTriggerEvent, not the nested
    /// case class of the same name; only the full name tells them apart here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static EventPublisherDescriptor NewDatabaseTriggerEvent(Vallavan.Index.DatabaseTriggerEvent item) { return new EventPublisherDescriptor.DatabaseTriggerEvent(item); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode] public bool IsDatabaseTriggerEvent { [DebuggerNonUserCode] get { return (_tag == 3); } }
    /// <summary>
    /// As with the database case, the fully qualified name picks the namespace-level
    /// PageTriggerEvent type over the nested case class.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static EventPublisherDescriptor NewPageTriggerEvent(Vallavan.Index.PageTriggerEvent item) { return new EventPublisherDescriptor.PageTriggerEvent(item); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode] public bool IsPageTriggerEvent { [DebuggerNonUserCode] get { return (_tag == 4); } }
    /// <summary>
    /// Holds the same index the Is* properties test, for use in switch statements.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode] public int Tag { [DebuggerNonUserCode] get { return _tag; } }
    /// <summary>
    /// Feeds the DebuggerDisplay attributes through F# %A formatting with its own format flags,
    /// kept separate from ToString.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EventPublisherDescriptor, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }
    public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EventPublisherDescriptor, string>, Unit, string, string, EventPublisherDescriptor>("%+A")).Invoke(this); }
    /// <summary>
    /// Orders first by tag, so different cases compare by case index alone. For example,
    /// BusinessEvent (0) against PageTriggerEvent (4) returns 0 - 4 = -4, a negative value rather
    /// than exactly -1. Only equal tags reach
    /// EventPublisherComparer.CompareEventPublisherDescriptors to rank the items. A null argument
    /// gives 1, so null sorts before every instance.
    /// </summary>
    public int CompareTo(EventPublisherDescriptor obj) { if (this is EventPublisherDescriptor o) { if (obj is EventPublisherDescriptor obj_) { var index1 = this._tag; var index2 = obj_._tag; if (index1 == index2) return GraphTraversal.EventPublisherComparer.CompareEventPublisherDescriptors(o, obj_, null); else return index1 - index2; } else return 1; } else if (obj is EventPublisherDescriptor) return -1; else return 0; }
    /// <summary>
    /// The cast throws InvalidCastException for an object that is not an EventPublisherDescriptor.
    /// Null passes the cast and yields 1 through the typed overload.
    /// </summary>
    public int CompareTo(object obj) { return CompareTo((EventPublisherDescriptor)obj); }
    /// <summary>
    /// Unlike the typed overload, this one does no tag check of its own. It passes both sides and
    /// the supplied comparer straight to EventPublisherComparer.CompareWithComparer. A null obj
    /// gives 1, and a non-descriptor obj throws on the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) { EventPublisherDescriptor obj_ = (EventPublisherDescriptor)obj; if (this is EventPublisherDescriptor) { if ((EventPublisherDescriptor)obj is EventPublisherDescriptor) { var this_ = this; return GraphTraversal.EventPublisherComparer.CompareWithComparer(comp, this_, obj_, null); } else return 1; } else if ((EventPublisherDescriptor)obj is EventPublisherDescriptor) return -1; else return 0; }
    /// <summary>
    /// Seeds the hash with the tag, then mixes in the item once: -1640531527 + (tag &lt;&lt; 6) +
    /// (tag &gt;&gt; 2) + itemHash. For example, tag 3 with an item whose byte value is 5 gives 192
    /// + 0 + 5 = 197, plus the constant, for -1640531330. The annotation cases hash their item
    /// through comp, while the two trigger cases use the item's byte value and ignore comp. Tag 0
    /// falls to the default branch.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) { if (this is EventPublisherDescriptor) { var hash = 0; switch (this.Tag) { case 1: { var i = (EventPublisherDescriptor.ExternalBusinessEvent)this; hash = 1; hash = (-1640531527 + ((hash << 6) + ((hash >> 2) + i.item.GetHashCode(comp)))); return hash; } case 2: { var i = (EventPublisherDescriptor.IntegrationEvent)this; hash = 2; hash = (-1640531527 + ((hash << 6) + ((hash >> 2) + i.item.GetHashCode(comp)))); return hash; } case 3: { var i = (EventPublisherDescriptor.DatabaseTriggerEvent)this; hash = 3; hash = (-1640531527 + ((hash << 6) + ((hash >> 2) + (byte)i.item))); return hash; } case 4: { var i = (EventPublisherDescriptor.PageTriggerEvent)this; hash = 4; hash = (-1640531527 + ((hash << 6) + ((hash >> 2) + (byte)i.item))); return hash; } default: { var i = (EventPublisherDescriptor.BusinessEvent)this; hash = 0; hash = (-1640531527 + ((hash << 6) + ((hash >> 2) + i.item.GetHashCode(comp)))); return hash; }; } } else return 0; }
    /// <summary>
    /// Routes through the comparer overload with LanguagePrimitives.GenericEqualityComparer, so
    /// both hash paths agree for that comparer.
    /// </summary>
    public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
    /// <summary>
    /// Equality under a caller-supplied comparer is delegated whole to
    /// EventPublisherComparer.AreDescriptorsEqual. A null obj returns false.
    /// </summary>
    public bool Equals(EventPublisherDescriptor obj, IEqualityComparer comp) { if (this is EventPublisherDescriptor) { if (obj is EventPublisherDescriptor) { var this_ = this; return GraphTraversal.EventPublisherComparer.AreDescriptorsEqual(this_, obj, comp, null); } else return false; } else return !(obj is EventPublisherDescriptor); }
    /// <summary>
    /// A null or non-descriptor obj fails the pattern and yields false without calling the typed
    /// overload.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) { return (obj as EventPublisherDescriptor is EventPublisherDescriptor x) && Equals(x, comp); }
    /// <summary>
    /// Tries the annotation patterns in a fixed order: business event, then external business
    /// event, then integration event. The first match is wrapped in Some, so if an annotation
    /// matched more than one pattern, the earlier case would win. Any other annotation yields null,
    /// which is the F# None value. Database and page trigger descriptors are never produced here.
    /// </summary>
    public static FSharpOption<EventPublisherDescriptor> OfAnnotation(Annotation annotation) { if (AnnotationActivePatterns.TryAsBusinessEvent(annotation) is FSharpOption<BusinessEventAnnotation> bea) { var a = bea.Value; return FSharpOption<EventPublisherDescriptor>.Some(EventPublisherDescriptor.NewBusinessEvent(a)); } if (AnnotationActivePatterns.TryAsExternalBusinessEvent(annotation) is FSharpOption<ExternalBusinessEventAnnotation> beae) { var a = beae.Value; return FSharpOption<EventPublisherDescriptor>.Some(EventPublisherDescriptor.NewExternalBusinessEvent(a)); } if (AnnotationActivePatterns.TryAsIntegrationEvent(annotation) is FSharpOption<IntegrationEventAnnotation> piea) { var a = piea.Value; return FSharpOption<EventPublisherDescriptor>.Some(EventPublisherDescriptor.NewIntegrationEvent(a)); } else return null; }
    /// <summary>
    /// Different tags return false before any item is compared. An equal tag means both sides are
    /// the same case class, so the casts of obj in the switch hold. Annotation items compare with
    /// Equals and trigger items with ==. A null obj gives false.
    /// </summary>
    public bool Equals(EventPublisherDescriptor obj) { if (this is EventPublisherDescriptor) { if (obj is EventPublisherDescriptor obj_) { var index1 = this._tag; var index2 = obj_._tag; if (index1 == index2) { switch (this.Tag) { case 1: { var x = (EventPublisherDescriptor.ExternalBusinessEvent)this; var y = (EventPublisherDescriptor.ExternalBusinessEvent)obj; return x.item.Equals(y.item); } case 2: { var x = (EventPublisherDescriptor.IntegrationEvent)this; var y = (EventPublisherDescriptor.IntegrationEvent)obj; return x.item.Equals(y.item); } case 3: { var x = (EventPublisherDescriptor.DatabaseTriggerEvent)this; var y = (EventPublisherDescriptor.DatabaseTriggerEvent)obj; return x.item == y.item; } case 4: { var x = (EventPublisherDescriptor.PageTriggerEvent)this; var y = (EventPublisherDescriptor.PageTriggerEvent)obj; return x.item == y.item; } default: { var x = (EventPublisherDescriptor.BusinessEvent)this; var y = (EventPublisherDescriptor.BusinessEvent)obj; return x.item.Equals(y.item); }; } } else return false; } else return false; } else return !(obj is EventPublisherDescriptor); }
    /// <summary>
    /// The as cast turns a non-descriptor into null, which the typed overload reports as unequal.
    /// </summary>
    public sealed override bool Equals(object obj) { return Equals(obj as EventPublisherDescriptor); }

    /// <summary>
    /// Case 0: the internal constructor passes tag 0 to the base, and Item returns the stored
    /// business event annotation.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(BusinessEventProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Runtime.CompilerServices.SpecialName]
    public class BusinessEvent : EventPublisherDescriptor
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Vallavan.Syntax.BusinessEventAnnotation item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        internal BusinessEvent(Vallavan.Syntax.BusinessEventAnnotation item) : base(0) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)] [DebuggerNonUserCode] public Vallavan.Syntax.BusinessEventAnnotation Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    /// <summary>
    /// Case 1, holding an external business event annotation. Its constructor passes tag 1.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(ExternalBusinessEventProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Runtime.CompilerServices.SpecialName]
    public class ExternalBusinessEvent : EventPublisherDescriptor
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Vallavan.Syntax.ExternalBusinessEventAnnotation item;
        [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        internal ExternalBusinessEvent(Vallavan.Syntax.ExternalBusinessEventAnnotation item) : base(1) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)] [DebuggerNonUserCode] public Vallavan.Syntax.ExternalBusinessEventAnnotation Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    /// <summary>
    /// Case 2, holding an integration event annotation. Its constructor passes tag 2.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(IntegrationEventProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Runtime.CompilerServices.SpecialName]
    public class IntegrationEvent : EventPublisherDescriptor
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Vallavan.Syntax.IntegrationEventAnnotation item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        internal IntegrationEvent(Vallavan.Syntax.IntegrationEventAnnotation item) : base(2) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)] [DebuggerNonUserCode] public Vallavan.Syntax.IntegrationEventAnnotation Item { [DebuggerNonUserCode] get { return this.item; } }
    }
    /// <summary>
    /// Case 3, whose item is the namespace-level DatabaseTriggerEvent value. That value is hashed
    /// by its byte value and compared with ==.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(DatabaseTriggerEventProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Runtime.CompilerServices.SpecialName]
    public class DatabaseTriggerEvent : EventPublisherDescriptor
    {
        /// <summary>
        /// The field's type is the namespace-level DatabaseTriggerEvent, not this enclosing class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Vallavan.Index.DatabaseTriggerEvent item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        internal DatabaseTriggerEvent(Vallavan.Index.DatabaseTriggerEvent item) : base(3) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)] [DebuggerNonUserCode] public Vallavan.Index.DatabaseTriggerEvent Item { [DebuggerNonUserCode] get { return this.item; } }
    }
    /// <summary>
    /// Case 4, mirroring case 3 for the namespace-level PageTriggerEvent value.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(PageTriggerEventProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Runtime.CompilerServices.SpecialName]
    public class PageTriggerEvent : EventPublisherDescriptor
    {
        /// <summary>
        /// The field's type is the namespace-level PageTriggerEvent, not this enclosing class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal readonly Vallavan.Index.PageTriggerEvent item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        internal PageTriggerEvent(Vallavan.Index.PageTriggerEvent item) : base(4) { this.item = item; }
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)] [DebuggerNonUserCode] public Vallavan.Index.PageTriggerEvent Item { [DebuggerNonUserCode] get { return this.item; } }
    }
    /// <summary>
    /// The debugger shows this proxy in place of a BusinessEvent, so only Item is listed. Item is
    /// read directly from the case's internal field.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName] internal class BusinessEventProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal BusinessEvent _obj;[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        public BusinessEventProxy(BusinessEvent obj) { this._obj = obj; } [CompilationMapping(SourceConstructFlags.Field, 0, 0)] [DebuggerNonUserCode] public Vallavan.Syntax.BusinessEventAnnotation Item { [DebuggerNonUserCode] get { return this._obj.item; } } }

    /// <summary>
    /// Debugger view for ExternalBusinessEvent, exposing only its Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName] internal class ExternalBusinessEventProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal ExternalBusinessEvent _obj;[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        public ExternalBusinessEventProxy(ExternalBusinessEvent obj) { this._obj = obj; } [CompilationMapping(SourceConstructFlags.Field, 1, 0)] [DebuggerNonUserCode] public Vallavan.Syntax.ExternalBusinessEventAnnotation Item { [DebuggerNonUserCode] get { return this._obj.item; } } }

    /// <summary>
    /// Debugger view for IntegrationEvent, exposing only its Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName] internal class IntegrationEventProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal IntegrationEvent _obj;[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        public IntegrationEventProxy(IntegrationEvent obj) { this._obj = obj; } [CompilationMapping(SourceConstructFlags.Field, 2, 0)] [DebuggerNonUserCode] public Vallavan.Syntax.IntegrationEventAnnotation Item { [DebuggerNonUserCode] get { return this._obj.item; } } }

    /// <summary>
    /// Debugger view for the DatabaseTriggerEvent case, exposing its trigger value as Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName] internal class DatabaseTriggerEventProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal DatabaseTriggerEvent _obj;[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        public DatabaseTriggerEventProxy(DatabaseTriggerEvent obj) { this._obj = obj; } [CompilationMapping(SourceConstructFlags.Field, 3, 0)] [DebuggerNonUserCode] public Vallavan.Index.DatabaseTriggerEvent Item { [DebuggerNonUserCode] get { return this._obj.item; } } }

    /// <summary>
    /// Debugger view for the PageTriggerEvent case, exposing its trigger value as Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName] internal class PageTriggerEventProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PageTriggerEvent _obj;[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EventPublisherDescriptor))]
        [DebuggerNonUserCode]
        public PageTriggerEventProxy(PageTriggerEvent obj) { this._obj = obj; } [CompilationMapping(SourceConstructFlags.Field, 4, 0)] [DebuggerNonUserCode] public Vallavan.Index.PageTriggerEvent Item { [DebuggerNonUserCode] get { return this._obj.item; } } }
}

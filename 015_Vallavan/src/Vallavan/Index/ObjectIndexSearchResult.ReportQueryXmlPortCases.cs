/*
 * Defines cases of the union ObjectIndexSearchResult<c>, each of which holds one index node for a
 * report, request page, query or XmlPort element, plus debugger view classes for four other cases.
 * Each case class keeps its node in a readonly internal field, which an internal constructor sets
 * once. That constructor also passes the base constructor a fixed case number between 25 and 39,
 * and the public Item property returns the field unchanged. The CompilationMapping attribute on
 * each Item repeats that number as the union case and field 0, so F# reflection can map the
 * property back to its case. The proxy classes wrap an existing case object and read its item
 * field for display.
 */
namespace Vallavan.Index {
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;


  public abstract partial class ObjectIndexSearchResult<c> : IEquatable<ObjectIndexSearchResult<c>>, IStructuralEquatable {
    public partial class PageViewChangeIndex : ObjectIndexSearchResult<c> {
      /// <summary>
      /// Marks Item as field 0 of union case 24, which is how F# reflection finds the payload of a
      /// PageViewChangeIndex. The field it returns is not declared in this part of the partial
      /// class.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 24, 0), DebuggerNonUserCode]
      public PageViewChangeIndexNode<c> Item {
        // DebuggerNonUserCode on the getter makes the debugger step over this trivial accessor
        // instead of stopping inside it.
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// The debugger shows this case through the proxy type RequestPageIndexCase, and its summary
    /// line is the result of __DebugDisplay() without quotes ("nq"). Serializable lets the case
    /// take part in binary serialization along with its node.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.RequestPageIndexCase)), SpecialName]
    public class RequestPageIndex : ObjectIndexSearchResult<c> {
      /// <summary>
      /// Hidden in the debugger so that the node appears only once, through Item or the proxy,
      /// rather than twice. It is readonly and set only by the constructor, so a case object never
      /// changes which node it holds.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly RequestPageIndexNode<c> item;

      /// <summary>
      /// DynamicDependency keeps the public and non-public fields and properties of
      /// ObjectIndexSearchResult&lt;&gt; when trimming keeps this constructor, so reflection over
      /// the union still finds them. The constructor is internal, so code outside the assembly
      /// cannot build the case directly.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal RequestPageIndex(RequestPageIndexNode<c> item) : base(25) {
        this.item = item;
      }

      /// <summary>
      /// Field 0 of case 25. This case has one payload value, so Item is the only mapped field.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 25, 0), DebuggerNonUserCode]
      public RequestPageIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Same layout as RequestPageIndex, except that the debugger view goes through
    /// ReportExtensionRequestPageIndexCase and the node type is
    /// ReportExtensionRequestPageIndexNode&lt;c&gt;.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.ReportExtensionRequestPageIndexCase)), SpecialName]
    public class ReportExtensionRequestPageIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly ReportExtensionRequestPageIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal ReportExtensionRequestPageIndex(ReportExtensionRequestPageIndexNode<c> item) : base(26) {
        this.item = item;
      }

      /// <summary>
      /// Maps Item to field 0 of case 26 and returns the stored node unchanged, with no copy or
      /// check.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 26, 0), DebuggerNonUserCode]
      public ReportExtensionRequestPageIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 27 holds a ReportDataItemIndexNode&lt;c&gt;. Unlike the two cases above, its debugger
    /// view type name ends in Wrapper rather than Case.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.ReportDataItemIndexWrapper)), SpecialName]
    public class ReportDataItemIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly ReportDataItemIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal ReportDataItemIndex(ReportDataItemIndexNode<c> item) : base(27) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 27, 0), DebuggerNonUserCode]
      public ReportDataItemIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 28 holds a ReportLayoutIndexNode&lt;c&gt; and follows the same construct-once,
    /// read-through-Item pattern as the other cases here.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.ReportLayoutIndexWrapper)), SpecialName]
    public class ReportLayoutIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly ReportLayoutIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal ReportLayoutIndex(ReportLayoutIndexNode<c> item) : base(28) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 28, 0), DebuggerNonUserCode]
      public ReportLayoutIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 29 holds a ReportLabelIndexNode&lt;c&gt;, with the debugger view
    /// ReportLabelIndexWrapper.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.ReportLabelIndexWrapper)), SpecialName]
    public class ReportLabelIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly ReportLabelIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal ReportLabelIndex(ReportLabelIndexNode<c> item) : base(29) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 29, 0), DebuggerNonUserCode]
      public ReportLabelIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 30 holds a ReportChangeIndexNode&lt;c&gt;. The hidden field and Item getter work the
    /// same way as in the other cases.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.ReportChangeIndexWrapper)), SpecialName]
    public class ReportChangeIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly ReportChangeIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal ReportChangeIndex(ReportChangeIndexNode<c> item) : base(30) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 30, 0), DebuggerNonUserCode]
      public ReportChangeIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 31 holds a ReportColumnIndexNode&lt;c&gt;, with the debugger view
    /// ReportColumnIndexWrapper.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.ReportColumnIndexWrapper)), SpecialName]
    public class ReportColumnIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly ReportColumnIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal ReportColumnIndex(ReportColumnIndexNode<c> item) : base(31) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 31, 0), DebuggerNonUserCode]
      public ReportColumnIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 32 holds a QueryDataItemIndexNode&lt;c&gt;. It is the first of the three query cases,
    /// which are numbered 32 to 34.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.QueryDataItemIndexWrapper)), SpecialName]
    public class QueryDataItemIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly QueryDataItemIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal QueryDataItemIndex(QueryDataItemIndexNode<c> item) : base(32) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 32, 0), DebuggerNonUserCode]
      public QueryDataItemIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 33 holds a QueryColumnIndexNode&lt;c&gt;, with the debugger view
    /// QueryColumnIndexWrapper.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.QueryColumnIndexWrapper)), SpecialName]
    public class QueryColumnIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly QueryColumnIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal QueryColumnIndex(QueryColumnIndexNode<c> item) : base(33) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 33, 0), DebuggerNonUserCode]
      public QueryColumnIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 34 holds a QueryFilterIndexNode&lt;c&gt;, the last of the query cases before the
    /// XmlPort cases that start at 35.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.QueryFilterIndexWrapper)), SpecialName]
    public class QueryFilterIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly QueryFilterIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal QueryFilterIndex(QueryFilterIndexNode<c> item) : base(34) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 34, 0), DebuggerNonUserCode]
      public QueryFilterIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Debugger view of a ProcedureIndex case: it holds the case object and exposes its node as
    /// Item, so the debugger shows the node rather than the case's hidden field.
    /// </summary>
    [SpecialName]
    internal class ProcedureIndexProxy {
      /// <summary>
      /// The case object being shown. It is hidden itself so that only Item appears in the debugger
      /// view.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ObjectIndexSearchResult<c>.ProcedureIndex _obj;

      /// <summary>
      /// Keeps a reference to the given case and copies nothing. Item reads through it each time it
      /// is asked.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      public ProcedureIndexProxy(ObjectIndexSearchResult<c>.ProcedureIndex obj) {
        this._obj = obj;
      }

      /// <summary>
      /// Field 0 of case 0, matching ProcedureIndex's place as case 0. It reads the case's internal
      /// item field directly, which works because the proxy is nested in the same union type.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
      public ProcedureIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view of an EventIndex case that exposes its node through Item, built in the same
    /// way as ProcedureIndexProxy.
    /// </summary>
    [SpecialName]
    internal class EventIndexProxy {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ObjectIndexSearchResult<c>.EventIndex _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      public EventIndexProxy(ObjectIndexSearchResult<c>.EventIndex obj) {
        this._obj = obj;
      }

      /// <summary>
      /// Mapped to field 0 of case 1. The getter forwards to the wrapped EventIndex's item field.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
      public EventIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view of an AnnotationIndex case: it stores the case object and reads its node on
    /// demand.
    /// </summary>
    [SpecialName]
    internal class AnnotationIndexProxy {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ObjectIndexSearchResult<c>.AnnotationIndex _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      public AnnotationIndexProxy(ObjectIndexSearchResult<c>.AnnotationIndex obj) {
        this._obj = obj;
      }

      /// <summary>
      /// Field 0 of case 2. It returns the AnnotationIndexNode&lt;c&gt; held by the wrapped case.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
      public AnnotationIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view of a TypeDefinitionIndex case that shows its node through Item.
    /// </summary>
    [SpecialName]
    internal class TypeDefinitionIndexProxy {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ObjectIndexSearchResult<c>.TypeDefinitionIndex _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      public TypeDefinitionIndexProxy(ObjectIndexSearchResult<c>.TypeDefinitionIndex obj) {
        this._obj = obj;
      }

      /// <summary>
      /// Field 0 of case 3. It reads the item field of the wrapped TypeDefinitionIndex each time it
      /// is called.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 3, 0), DebuggerNonUserCode]
      public TypeDefinitionIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Case 35 holds an XmlPortTableElementIndexNode&lt;c&gt;. It is the first of the five XmlPort
    /// cases, which are numbered 35 to 39.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.XmlPortTableElementIndexWrapper)), SpecialName]
    public class XmlPortTableElementIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly XmlPortTableElementIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal XmlPortTableElementIndex(XmlPortTableElementIndexNode<c> item) : base(35) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 35, 0), DebuggerNonUserCode]
      public XmlPortTableElementIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 36 holds an XmlPortTextElementIndexNode&lt;c&gt;, with the debugger view
    /// XmlPortTextElementIndexWrapper.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.XmlPortTextElementIndexWrapper)), SpecialName]
    public class XmlPortTextElementIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly XmlPortTextElementIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal XmlPortTextElementIndex(XmlPortTextElementIndexNode<c> item) : base(36) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 36, 0), DebuggerNonUserCode]
      public XmlPortTextElementIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 37 holds an XmlPortFieldElementIndexNode&lt;c&gt;. Element cases (35 to 37) and
    /// attribute cases (38 to 39) are separate cases with their own node types.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.XmlPortFieldElementIndexWrapper)), SpecialName]
    public class XmlPortFieldElementIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly XmlPortFieldElementIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal XmlPortFieldElementIndex(XmlPortFieldElementIndexNode<c> item) : base(37) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 37, 0), DebuggerNonUserCode]
      public XmlPortFieldElementIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 38 holds an XmlPortTextAttributeIndexNode&lt;c&gt;, with the debugger view
    /// XmlPortTextAttributeIndexWrapper.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.XmlPortTextAttributeIndexWrapper)), SpecialName]
    public class XmlPortTextAttributeIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly XmlPortTextAttributeIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal XmlPortTextAttributeIndex(XmlPortTextAttributeIndexNode<c> item) : base(38) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 38, 0), DebuggerNonUserCode]
      public XmlPortTextAttributeIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 39 holds an XmlPortFieldAttributeIndexNode&lt;c&gt;. It carries the highest case number
    /// of the cases defined here.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(ObjectIndexSearchResult<>.XmlPortFieldAttributeIndexWrapper)), SpecialName]
    public class XmlPortFieldAttributeIndex : ObjectIndexSearchResult<c> {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly XmlPortFieldAttributeIndexNode<c> item;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectIndexSearchResult<>)), DebuggerNonUserCode]
      internal XmlPortFieldAttributeIndex(XmlPortFieldAttributeIndexNode<c> item) : base(39) {
        this.item = item;
      }

      /// <summary>
      /// Field 0 of case 39. It returns the stored node unchanged, as every case's Item in this
      /// file does.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 39, 0), DebuggerNonUserCode]
      public XmlPortFieldAttributeIndexNode<c> Item {
        [DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }
  }
}

/*
 * Holds the function objects and lazy sequences that ObjectIndexNode uses to filter, read and link
 * its nodes: predicates on annotation and event nodes, readers of form control metadata, and an
 * attach function plus a Level function for each nested node kind. The index and parent index
 * readers take their data from a Lazy of parsed form control metadata, so each Lazy runs its parse
 * at most once however often they are invoked. AttachMenuNodesSequence links menu nodes to parents
 * found in a string-keyed map while it is being enumerated, and KeySearchSequence yields a result
 * for each key whose field names match. Both sequences track progress in a pc field: 0 not
 * started, 1 enumerator created, 2 item just yielded, 3 finished. Abandoning them early needs
 * Close so the inner enumerator is disposed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Index
{
  public static partial class ObjectIndexNode
  {
    /// <summary>
    /// match node with
    /// | :? AnnotationIndexNode(annotation) when annotation.Identifier.Name = "EventSubscriber" -&gt; true
    /// | _ -&gt; false
    /// </summary>
    internal sealed partial class IsEventSubscriberAnnotation<c> : FSharpFunc<AnnotationIndexNode<c>, bool>
    {
      /// <summary>
      /// Reads the annotation's identifier through SyntaxExtensions.__n9d3aebed79002da700a06ee0 and
      /// accepts the node only when that text is exactly "EventSubscriber".
      /// </summary>
      public override bool Invoke(AnnotationIndexNode<c> node)
      {
        global::Vallavan.Syntax.Annotation annotation = node.Annotation;
        string annotationName = SyntaxExtensions.__n9d3aebed79002da700a06ee0(annotation.Identifier);
        // string.Equals with two strings compares ordinally and case-sensitively, so
        // "eventSubscriber" gives false; the event name predicates below ignore case instead.
        return string.Equals(annotationName, "EventSubscriber");
      }
      /// <summary>
      /// The class holds no fields, so one shared instance per type argument serves every caller.
      /// </summary>
      internal static readonly IsEventSubscriberAnnotation<c> Instance = new IsEventSubscriberAnnotation<c>();
    }

    /// <summary>
    /// match node with
    /// | :? AnnotationIndexNode(annotation) -&gt; annotation |&gt; SyntaxExtensions.isFormControlInline
    /// | _ -&gt; false
    /// </summary>
    internal sealed class IsFormControlInlineAnnotation<c> : FSharpFunc<AnnotationIndexNode<c>, bool>
    {
      /// <summary>
      /// The whole decision is delegated to SyntaxExtensions.__nc800552ce54e35e86cc0d780 on the
      /// node's annotation; this class only adapts it to an FSharpFunc over annotation nodes.
      /// </summary>
      public override bool Invoke(AnnotationIndexNode<c> node)
      {
        global::Vallavan.Syntax.Annotation annotation = node.Annotation;
        return SyntaxExtensions.__nc800552ce54e35e86cc0d780(annotation);
      }
      internal static readonly IsFormControlInlineAnnotation<c> Instance = new IsFormControlInlineAnnotation<c>();
    }

    /// <summary>
    /// member meta = lazy(fun () -&gt; when node.IsSome then Some (node.Value |&gt; SyntaxExtensions.parseFormControlMeta) else None)
    /// </summary>
    internal sealed class FormControlMetaThunk<c> : FSharpFunc<Unit, FSharpOption<SyntaxExtensions.FormControlMeta>>
    {
      /// <summary>
      /// The owning form control node, set by the code that creates the thunk; Invoke reads its
      /// node option each time it runs.
      /// </summary>
      public ObjectIndexNode.FormControlIndexNode<c> @this;
      public override FSharpOption<SyntaxExtensions.FormControlMeta> Invoke(Unit unitVar)
      {
        // The node field is an F# option, and None is represented as null, so this test separates
        // Some from None.
        if (this.@this.node != null)
        {
          // Parses the wrapped value with SyntaxExtensions.__n762bb0a56ac3f5be6a424562 and wraps
          // the result in Some.
          return FSharpOption<SyntaxExtensions.FormControlMeta>.Some(SyntaxExtensions.__n762bb0a56ac3f5be6a424562(this.@this.node.Value));
        }
        // Null is the F# None, so a form control without a node yields no metadata rather than an
        // error.
        return null;
      }
    }

    /// <summary>
    /// match meta.Value with
    /// | Some meta -&gt; 
    ///     let header, _, _ = meta
    ///     let (index, _, _, _, _, _) = header
    ///     Some index
    /// | _ -&gt; None
    /// </summary>
    internal sealed class FormControlIndexThunk : FSharpFunc<Unit, FSharpOption<int>>
    {
      /// <summary>
      /// Shared lazy metadata; reading Value computes it on first use and caches it for later
      /// reads.
      /// </summary>
      public Lazy<FSharpOption<SyntaxExtensions.FormControlMeta>> meta;
      internal FormControlIndexThunk(Lazy<FSharpOption<SyntaxExtensions.FormControlMeta>> meta)
      {
        this.meta = meta;
      }
      public override FSharpOption<int> Invoke(Unit unitVar)
      {
        // Forces the Lazy; if computing the metadata throws, the exception passes to the caller of
        // Invoke.
        FSharpOption<SyntaxExtensions.FormControlMeta> metaOption = meta.Value;
        if (metaOption != null)
        {
          SyntaxExtensions.FormControlMeta formMeta = metaOption.Value;
          // Header is a six-part tuple, and only its first int part is used, as the control's
          // index.
          global::System.Tuple<int, string, string, string, string, string> tuple = formMeta.Header;
          int item = tuple.Item1;
          // For example, a header whose first part is 7 yields Some 7; a missing metadata value
          // yields None.
          return FSharpOption<int>.Some(item);
        }
        return null;
      }
    }

    /// <summary>
    /// match meta.Value with
    /// | Some meta -&gt; 
    ///     let _, property, _ = meta
    ///     
    ///     match property |&gt; List.tryFind (fun property -&gt; property.Name |&gt; Token.__name = "ParentControl") with
    ///     | Some (Property.IntProperty (_, index)) -&gt; Some index
    ///     | Some (Property.StringProperty (_, index)) -&gt; 
    /// 
    ///       match Int32.TryParse (index, NumberStyles.Integer, CultureInfo.InvariantCulture) with
    ///       | true, index -&gt; 
    /// 
    ///         Some index
    ///       | _ -&gt; None
    ///     | _ -&gt; None
    /// | _ -&gt; None
    /// </summary>
    internal sealed class FormControlParentIndexThunk : FSharpFunc<Unit, FSharpOption<int>>
    {
      /// <summary>
      /// Same Lazy metadata as the index thunk, so both read one parse result.
      /// </summary>
      public Lazy<FSharpOption<SyntaxExtensions.FormControlMeta>> meta;
      internal FormControlParentIndexThunk(Lazy<FSharpOption<SyntaxExtensions.FormControlMeta>> meta)
      {
        this.meta = meta;
      }
      /// <summary>
      /// Finds the "ParentControl" property and turns its value into an int, returning None at
      /// every step that finds nothing usable.
      /// </summary>
      public override FSharpOption<int> Invoke(Unit unitVar)
      {
        FSharpOption<SyntaxExtensions.FormControlMeta> metaOption = meta.Value;
        if (metaOption == null)
        {
          return null;
        }
        SyntaxExtensions.FormControlMeta formMeta = metaOption.Value;
        // SyntaxExtensions.__nf4fa50e693c63775a186101f looks up the property list with the name
        // "ParentControl"; a null result means no such property was found.
        FSharpOption<global::Vallavan.Syntax.Property> property = SyntaxExtensions.__nf4fa50e693c63775a186101f(formMeta.Property, "ParentControl");
        if (property != null)
        {
          global::Vallavan.Syntax.Property parentControl = property.Value;
          // The union Tag picks the case: an int value is taken as is, a string value must parse,
          // and any other property kind gives None.
          switch (parentControl.Tag)
          {
            case global::Vallavan.Syntax.Property.Tags.IntProperty:
              {
                // The property payload is a tuple whose second part is the value; its first part
                // is ignored.
                int index = ((global::Vallavan.Syntax.Property.IntProperty)parentControl).Item.Item2;
                return FSharpOption<int>.Some(index);
              }
            case global::Vallavan.Syntax.Property.Tags.StringProperty:
              {
                string text = ((global::Vallavan.Syntax.Property.StringProperty)parentControl).Item.Item2;
                int index = 0;
                // NumberStyles.Integer allows surrounding white space and a leading sign, so " -3
                // " parses to -3 and "12" to 12, while "12a" or "1,000" fail and yield None. The
                // invariant culture keeps this independent of the machine's locale.
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                {
                  int parentIndex = index;
                  return FSharpOption<int>.Some(parentIndex);
                }
                return null;
              }
            // Property kinds other than int and string carry no index this code can read.
            default:
              {
                return null;
              }
          }
        }
        return null;
      }
    }

    /// <summary>
    /// member collection1.AddDataItem (collection2)
    /// </summary>
    internal sealed class AddDataItemChild<c> : FSharpFunc<global::System.Tuple<ObjectIndexNode.DataItemIndexNode<c>, ObjectIndexNode.DataItemIndexNode<c>>, Unit>
    {
      /// <summary>
      /// Takes a (parent, child) tuple and calls AddDataItem on the first with the second;
      /// returning null is how F# unit is returned.
      /// </summary>
      public override Unit Invoke(global::System.Tuple<ObjectIndexNode.DataItemIndexNode<c>, ObjectIndexNode.DataItemIndexNode<c>> tupledArg)
      {
        tupledArg.Item1.AddDataItem(tupledArg.Item2);
        return null;
      }
      internal static readonly AddDataItemChild<c> Instance = new AddDataItemChild<c>();
    }

    /// <summary>
    /// level
    /// </summary>
    internal sealed class DataItemLevel<c> : FSharpFunc<ObjectIndexNode.DataItemIndexNode<c>, int>
    {
      /// <summary>
      /// Exposes the node's Level so code that takes a level function can read data item depth.
      /// </summary>
      public override int Invoke(ObjectIndexNode.DataItemIndexNode<c> x)
      {
        return x.Level;
      }
      internal static readonly DataItemLevel<c> Instance = new DataItemLevel<c>();
    }

    /// <summary>
    /// member collection1.AddDataSetItem (collection2)
    /// </summary>
    internal sealed class AddDataSetItemChild<c> : FSharpFunc<global::System.Tuple<ObjectIndexNode.DataSetItemIndexNode<c>, ObjectIndexNode.DataSetItemIndexNode<c>>, Unit>
    {
      /// <summary>
      /// Same tupled (parent, child) shape as the data item version, calling AddDataSetItem
      /// instead.
      /// </summary>
      public override Unit Invoke(global::System.Tuple<ObjectIndexNode.DataSetItemIndexNode<c>, ObjectIndexNode.DataSetItemIndexNode<c>> tupledArg)
      {
        tupledArg.Item1.AddDataSetItem(tupledArg.Item2);
        return null;
      }
      internal static readonly AddDataSetItemChild<c> Instance = new AddDataSetItemChild<c>();
    }

    /// <summary>
    /// level
    /// </summary>
    internal sealed class DataSetItemLevel<c> : FSharpFunc<ObjectIndexNode.DataSetItemIndexNode<c>, int>
    {
      public override int Invoke(ObjectIndexNode.DataSetItemIndexNode<c> x)
      {
        return x.Level;
      }
      internal static readonly DataSetItemLevel<c> Instance = new DataSetItemLevel<c>();
    }

    /// <summary>
    /// member collection1.AddElement (collection2)
    /// </summary>
    internal sealed class AddElementChild<c> : FSharpFunc<global::System.Tuple<ObjectIndexNode.ElementIndexNode<c>, ObjectIndexNode.ElementIndexNode<c>>, Unit>
    {
      /// <summary>
      /// Attaches the tuple's second element node to the first through AddElement.
      /// </summary>
      public override Unit Invoke(global::System.Tuple<ObjectIndexNode.ElementIndexNode<c>, ObjectIndexNode.ElementIndexNode<c>> tupledArg)
      {
        tupledArg.Item1.AddElement(tupledArg.Item2);
        return null;
      }
      internal static readonly AddElementChild<c> Instance = new AddElementChild<c>();
    }

    /// <summary>
    /// level
    /// </summary>
    internal sealed class ElementLevel<c> : FSharpFunc<ObjectIndexNode.ElementIndexNode<c>, int>
    {
      public override int Invoke(ObjectIndexNode.ElementIndexNode<c> x)
      {
        return x.Level;
      }
      internal static readonly ElementLevel<c> Instance = new ElementLevel<c>();
    }

    /// <summary>
    /// member collection1.AddElement (collection2)
    /// </summary>
    internal sealed class AddXmlPortElementChild<c> : FSharpFunc<global::System.Tuple<ObjectIndexNode.XmlPortElementIndexNode<c>, ObjectIndexNode.XmlPortElementIndexNode<c>>, Unit>
    {
      /// <summary>
      /// XML port element nodes are linked through their own AddElement method, with the same
      /// (parent, child) tuple shape as the other attach functions.
      /// </summary>
      public override Unit Invoke(global::System.Tuple<ObjectIndexNode.XmlPortElementIndexNode<c>, ObjectIndexNode.XmlPortElementIndexNode<c>> tupledArg)
      {
        tupledArg.Item1.AddElement(tupledArg.Item2);
        return null;
      }
      internal static readonly AddXmlPortElementChild<c> Instance = new AddXmlPortElementChild<c>();
    }

    /// <summary>
    /// level
    /// </summary>
    internal sealed class XmlPortElementLevel<c> : FSharpFunc<ObjectIndexNode.XmlPortElementIndexNode<c>, int>
    {
      public override int Invoke(ObjectIndexNode.XmlPortElementIndexNode<c> x)
      {
        return x.Level;
      }
      internal static readonly XmlPortElementLevel<c> Instance = new XmlPortElementLevel<c>();
    }

    /// <summary>
    /// member collection1.AddDataItem (collection2)
    /// </summary>
    internal sealed class AddDataportDataItemChild<c> : FSharpFunc<global::System.Tuple<ObjectIndexNode.DataportDataItemIndexNode<c>, ObjectIndexNode.DataportDataItemIndexNode<c>>, Unit>
    {
      /// <summary>
      /// Dataport data items use AddDataItem, like plain data items, but on
      /// DataportDataItemIndexNode.
      /// </summary>
      public override Unit Invoke(global::System.Tuple<ObjectIndexNode.DataportDataItemIndexNode<c>, ObjectIndexNode.DataportDataItemIndexNode<c>> tupledArg)
      {
        tupledArg.Item1.AddDataItem(tupledArg.Item2);
        return null;
      }
      internal static readonly AddDataportDataItemChild<c> Instance = new AddDataportDataItemChild<c>();
    }

    /// <summary>
    /// level
    /// </summary>
    internal sealed class DataportDataItemLevel<c> : FSharpFunc<ObjectIndexNode.DataportDataItemIndexNode<c>, int>
    {
      public override int Invoke(ObjectIndexNode.DataportDataItemIndexNode<c> x)
      {
        return x.Level;
      }
      internal static readonly DataportDataItemLevel<c> Instance = new DataportDataItemLevel<c>();
    }

    /// <summary>
    /// member collection1.AddAction (collection2)
    /// </summary>
    internal sealed class AddActionChild<c> : FSharpFunc<global::System.Tuple<ObjectIndexNode.ActionIndexNode<c>, ObjectIndexNode.ActionIndexNode<c>>, Unit>
    {
      /// <summary>
      /// Attaches the second action node of the tuple to the first through AddAction.
      /// </summary>
      public override Unit Invoke(global::System.Tuple<ObjectIndexNode.ActionIndexNode<c>, ObjectIndexNode.ActionIndexNode<c>> tupledArg)
      {
        tupledArg.Item1.AddAction(tupledArg.Item2);
        return null;
      }
      internal static readonly AddActionChild<c> Instance = new AddActionChild<c>();
    }

    /// <summary>
    /// level
    /// </summary>
    internal sealed class ActionLevel<c> : FSharpFunc<ObjectIndexNode.ActionIndexNode<c>, int>
    {
      public override int Invoke(ObjectIndexNode.ActionIndexNode<c> x)
      {
        return x.Level;
      }
      internal static readonly ActionLevel<c> Instance = new ActionLevel<c>();
    }

    /// <summary>
    /// Attaches each menu node to its parent and yields the nodes whose parent is not in the map.
    /// </summary>
    internal sealed class AttachMenuNodesSequence<c> : GeneratedSequenceBase<ObjectIndexNode.MenuNodeIndexNode<c>>
    {
      /// <summary>
      /// Source nodes, walked once per enumeration; a new enumeration starts over from the
      /// beginning.
      /// </summary>
      public IEnumerable<ObjectIndexNode.MenuNodeIndexNode<c>> nodes;
      /// <summary>
      /// Lookup from a parent node id to its node; a node whose parentNodeId is not a key here
      /// counts as a root.
      /// </summary>
      public Dictionary<string, ObjectIndexNode.MenuNodeIndexNode<c>> nodeMap;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<ObjectIndexNode.MenuNodeIndexNode<c>> @enum;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int pc;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ObjectIndexNode.MenuNodeIndexNode<c> current;
      public AttachMenuNodesSequence(IEnumerable<ObjectIndexNode.MenuNodeIndexNode<c>> nodes, Dictionary<string, ObjectIndexNode.MenuNodeIndexNode<c>> nodeMap, IEnumerator<ObjectIndexNode.MenuNodeIndexNode<c>> @enum, int pc, ObjectIndexNode.MenuNodeIndexNode<c> current)
      {
        this.nodes = nodes;
        this.nodeMap = nodeMap;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }
      /// <summary>
      /// Returns 1 when current holds a newly yielded root and 0 when the sequence is done; next is
      /// never assigned because no nested sequence is handed over.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ObjectIndexNode.MenuNodeIndexNode<c>> next)
      {
        // A finished sequence stays finished: further calls only clear current and report the end.
        if (pc == 3)
        {
          current = null;
          return 0;
        }
        if (pc != 1)
        {
          // Only a fresh state (pc 0) creates the enumerator; state 2 resumes the loop on the
          // existing enumerator.
          if (pc != 2)
          {
            @enum = nodes.GetEnumerator();
            pc = 1;
          }
          while (@enum.MoveNext())
          {
            ObjectIndexNode.MenuNodeIndexNode<c> node = @enum.Current;
            // For example, with a map holding "1" to A, and nodes A (parent "0") then B (parent
            // "1"), the first call yields A. The next call attaches B under A and then ends.
            FSharpOption<ObjectIndexNode.MenuNodeIndexNode<c>> parent = IDictionaryExtensions.TryFindOption(nodeMap, node.parentNodeId);
            if (parent == null)
            {
              pc = 2;
              this.current = node;
              // Yielding pauses here; the node is kept in current for LastGenerated, and pc 2
              // makes the next call continue the same loop.
              return 1;
            }
            ObjectIndexNode.MenuNodeIndexNode<c> parentNode = parent.Value;
            // Attaching is a side effect of enumeration, so child nodes are linked only as the
            // sequence is consumed, and again on each fresh enumeration.
            parentNode.AddMenuNode(node);
          }
        }
        // Reached when the source is exhausted; the enumerator is disposed and dropped so a later
        // call cannot touch it.
        pc = 3;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.MenuNodeIndexNode<c>>>(@enum);
        @enum = null;
        pc = 3;
        current = null;
        return 0;
      }

      /// <summary>
      /// Disposes the enumerator when enumeration stops early; an exception from Dispose is kept
      /// and rethrown after the loop ends.
      /// </summary>
      public override void Close()
      {
        Exception error = null;
        while (pc != 3)
        {
          try
          {
            if (pc != 0)
            {
              // pc is set to 3 before Dispose so that a throwing Dispose still ends the loop
              // instead of retrying forever.
              pc = 3;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.MenuNodeIndexNode<c>>>(@enum);
            }
            pc = 3;
            current = null;
          }
          catch (global::System.Exception ex)
          {
            // A RuntimeWrappedException is unwrapped so the stored error is the thrown object
            // itself.
            object unwrapped = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? wrapped.WrappedException : ex;
            error = (Exception)unwrapped;
          }
        }
        if (error != null)
        {
          throw error;
        }
      }

      /// <summary>
      /// True when an enumerator exists and may need disposing, that is in states 1 and 2; false
      /// before start and after finish.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (pc)
          {
            case 0:
            case 3:
              return false;
            case 1:
              return true;
            case 2:
              // State 2 falls through to the final true, the same answer as state 1.
              break;
          }
          return true;
        }
      }

      public override ObjectIndexNode.MenuNodeIndexNode<c> LastGenerated
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return current;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override IEnumerator<ObjectIndexNode.MenuNodeIndexNode<c>> GetFreshEnumerator()
      {
        // Each fresh enumerator gets its own state starting at pc 0 but shares the same node list
        // and map.
        return new AttachMenuNodesSequence<c>(nodes, nodeMap, null, 0, null);
      }
    }

    /// <summary>
    /// member collection1.AddSubControl (collection2)
    /// </summary>
    internal sealed class AddSubControlChild<c> : FSharpFunc<global::System.Tuple<ObjectIndexNode.PageControlIndexNode<c>, ObjectIndexNode.PageControlIndexNode<c>>, Unit>
    {
      public override Unit Invoke(global::System.Tuple<ObjectIndexNode.PageControlIndexNode<c>, ObjectIndexNode.PageControlIndexNode<c>> tupledArg)
      {
        tupledArg.Item1.AddSubControl(tupledArg.Item2);
        return null;
      }
      internal static readonly AddSubControlChild<c> Instance = new AddSubControlChild<c>();
    }

    /// <summary>
    /// level
    /// </summary>
    internal sealed class PageControlLevel<c> : FSharpFunc<ObjectIndexNode.PageControlIndexNode<c>, int>
    {
      public override int Invoke(ObjectIndexNode.PageControlIndexNode<c> x)
      {
        return x.Level;
      }
      internal static readonly PageControlLevel<c> Instance = new PageControlLevel<c>();
    }

    /// <summary>
    /// fun event -&gt; 
    ///               let (ObjectIndexNode.EventIndexNode id2) = event
    ///               
    ///               id2 
    ///               |&gt; SyntaxExtensions.__name 
    ///               |&gt; String.equals name StringComparison.OrdinalIgnoreCase
    /// </summary>
    internal sealed class EventNamePredicate<c> : FSharpFunc<ObjectIndexNode.EventIndexNode<c>, bool>
    {
      /// <summary>
      /// The searched event name, captured when the predicate is built.
      /// </summary>
      public string name;
      internal EventNamePredicate(string name)
      {
        this.name = name;
      }
      public override bool Invoke(ObjectIndexNode.EventIndexNode<c> @event)
      {
        global::Vallavan.Syntax.Identifier id2 = @event.id2;
        ReadOnlySpan<char> eventName = SyntaxExtensions.__n9d3aebed79002da700a06ee0(id2).AsSpan();
        ReadOnlySpan<char> searchedName = name.AsSpan();
        // Span equality with OrdinalIgnoreCase matches names that differ only in letter case, so
        // "OnOpen" matches "ONOPEN", with no culture rules applied.
        return eventName.Equals(searchedName, StringComparison.OrdinalIgnoreCase);
      }
    }

    /// <summary>
    /// fun event -&gt; 
    ///               let (ObjectIndexNode.EventIndexNode id2) = event
    ///               
    ///               id2 
    ///               |&gt; SyntaxExtensions.__name 
    ///               |&gt; String.equals name StringComparison.OrdinalIgnoreCase
    /// </summary>
    internal sealed class EventNameFilter<c> : FSharpFunc<ObjectIndexNode.EventIndexNode<c>, bool>
    {
      public string name;
      internal EventNameFilter(string name)
      {
        this.name = name;
      }
      /// <summary>
      /// Same comparison as EventNamePredicate: the event identifier's name text against the
      /// captured name, ignoring case.
      /// </summary>
      public override bool Invoke(ObjectIndexNode.EventIndexNode<c> @event)
      {
        global::Vallavan.Syntax.Identifier id2 = @event.id2;
        ReadOnlySpan<char> eventName = SyntaxExtensions.__n9d3aebed79002da700a06ee0(id2).AsSpan();
        ReadOnlySpan<char> searchedName = name.AsSpan();
        return eventName.Equals(searchedName, StringComparison.OrdinalIgnoreCase);
      }
    }

    internal sealed class EventsOfOptionTypeFunc : FSharpTypeFunc
    {
      /// <summary>
      /// Builds a new EventsOfOption for the requested element type on each call, passing this type
      /// function as its owner.
      /// </summary>
      public override object Specialize<T>()
      {
        return new EventsOfOption<T>(this);
      }
      internal static readonly EventsOfOptionTypeFunc Instance = new EventsOfOptionTypeFunc();
    }

    internal sealed class EventsOfOption<T> : FSharpFunc<FSharpOption<T>, IEnumerable<T>>
    {
      public EventsOfOptionTypeFunc owner;
      internal EventsOfOption(EventsOfOptionTypeFunc owner)
      {
        this.owner = owner;
      }
      /// <summary>
      /// Hands the option to ObjectIndexNode.OptionToSeq and returns the sequence it gives.
      /// </summary>
      public override IEnumerable<T> Invoke(FSharpOption<T> x)
      {
        return ObjectIndexNode.OptionToSeq<T>(x);
      }
    }

    /// <summary>
    /// name
    /// </summary>
    internal sealed class IdentifierName : FSharpFunc<Identifier, string>
    {
      /// <summary>
      /// Returns the text SyntaxExtensions.__n9d3aebed79002da700a06ee0 gives for the identifier; as
      /// with the other stateless functions, one shared instance is enough.
      /// </summary>
      public override string Invoke(global::Vallavan.Syntax.Identifier id)
      {
        return SyntaxExtensions.__n9d3aebed79002da700a06ee0(id);
      }
      internal static readonly IdentifierName Instance = new IdentifierName();
    }

    /// <summary>
    /// Yields every key whose field names match the searched fields.
    /// </summary>
    internal sealed partial class KeySearchSequence<c> : GeneratedSequenceBase<ObjectIndexNode.ObjectIndexSearchResult<c>>
    {
      /// <summary>
      /// The node whose keys collection is searched; it is read afresh on each enumeration.
      /// </summary>
      public ObjectIndexNode<c> @this;
      /// <summary>
      /// Turns each key field identifier into the string compared against searchFields.
      /// </summary>
      public FSharpFunc<global::Vallavan.Syntax.Identifier, string> name;
      /// <summary>
      /// The field names being searched for, given to FieldNamesEqual together with each key's
      /// mapped names.
      /// </summary>
      public FSharpList<string> searchFields;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<ObjectIndexNode.KeyIndexNode<c>> @enum;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int pc;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ObjectIndexNode.ObjectIndexSearchResult<c> current;

      /// <summary>
      /// Yields one key result per call: 1 means current holds a match, 0 means all keys have been
      /// checked.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ObjectIndexNode.ObjectIndexSearchResult<c>> next)
      {
        if (pc == 3)
        {
          current = null;
          return 0;
        }
        if (pc != 1)
        {
          if (pc != 2)
          {
            // Keys are cast to IEnumerable so the search walks them through a plain enumerator,
            // starting only on the first call from state 0.
            @enum = ((IEnumerable<ObjectIndexNode.KeyIndexNode<c>>)this.@this.keys).GetEnumerator();
            pc = 1;
          }
          while (@enum.MoveNext())
          {
            ObjectIndexNode.KeyIndexNode<c> key = @enum.Current;
            // Builds the list of field name strings for this key with the name function and lets
            // FieldNamesEqual decide the match; keys that fail are skipped without yielding.
            if (ObjectIndexNode.FieldNamesEqual(searchFields, ListModule.Map<global::Vallavan.Syntax.Identifier, string>(name, key.fields)))
            {
              pc = 2;
              // Each match is wrapped as a KeyIndex search result, and pc 2 makes the next call
              // resume after this key.
              this.current = ObjectIndexNode.ObjectIndexSearchResult<c>.NewKeyIndex(key);
              return 1;
            }
          }
        }
        pc = 3;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.KeyIndexNode<c>>>(@enum);
        @enum = null;
        pc = 3;
        current = null;
        return 0;
      }

      /// <summary>
      /// Same early-stop cleanup as the menu sequence: pc is set to 3 before Dispose so a throwing
      /// Dispose ends the loop, and the error is rethrown afterwards.
      /// </summary>
      public override void Close()
      {
        Exception error = null;
        while (pc != 3)
        {
          try
          {
            if (pc != 0)
            {
              pc = 3;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.KeyIndexNode<c>>>(@enum);
            }
            pc = 3;
            current = null;
          }
          catch (global::System.Exception ex)
          {
            object unwrapped = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? wrapped.WrappedException : ex;
            error = (Exception)unwrapped;
          }
        }
        if (error != null)
        {
          throw error;
        }
      }

      /// <summary>
      /// Reports whether Close still has an enumerator to dispose, which holds only in states 1 and
      /// 2.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (pc)
          {
            case 0:
            case 3:
              return false;
            case 1:
              return true;
            case 2:
              break;
          }
          return true;
        }
      }

      public override ObjectIndexNode.ObjectIndexSearchResult<c> LastGenerated
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return current;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> GetFreshEnumerator()
      {
        // A fresh enumerator reuses the searched node, name function and field list, so its
        // results match those of the first enumeration unless the keys have changed in between.
        return new KeySearchSequence<c>(@this, name, searchFields, null, 0, null);
      }
    }

    /// <summary>
    /// fun (Item : ObjectIndexNode.EventIndexNode) -&gt; ObjectIndexSearchResult&lt;'c&gt;.NewEventIndex (Item)
    /// </summary>
    internal sealed partial class ToEventIndexResult<c> : FSharpFunc<ObjectIndexNode.EventIndexNode<c>, ObjectIndexNode.ObjectIndexSearchResult<c>>
    {
      /// <summary>
      /// Wraps the event node in the EventIndex case so event matches can be returned alongside
      /// other search results.
      /// </summary>
      public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.EventIndexNode<c> Item)
      {
        return ObjectIndexNode.ObjectIndexSearchResult<c>.NewEventIndex(Item);
      }
    }
  }
}

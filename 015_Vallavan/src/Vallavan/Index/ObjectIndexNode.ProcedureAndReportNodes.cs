/*
 * Holds equality helpers and index node types for procedures and for report-style objects made of
 * data items, sections, section controls and data set items. The two list helpers walk a pair of
 * F# lists in step and stop at the first mismatch. SearchResultEquals picks a comparison from the
 * union case tag of its first argument. NextId hands out increasing integers from one shared
 * counter cell. The data item and data set item nodes build trees by appending children to
 * immutable lists, so each append replaces the list. Every node keeps its context and properties
 * in fields and exposes them through explicit interface members that the public properties forward
 * to.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

public static partial class ObjectIndexNode
{
    /// <summary>
    /// Compares two string lists element by element with ordinal, case-insensitive matching. It
    /// returns true only if both lists have the same length and every pair matches, so
    /// ["Sales";"Line"] against ["SALES";"line"] is true, while ["a"] against ["a";"b"] leaves ys
    /// non-empty after the loop and gives false.
    /// </summary>
    internal static bool ListEqualsIgnoreCase(FSharpList<string> xs, FSharpList<string> ys)
    {
        while (!xs.IsEmpty)
        {
            // An empty ys while xs still has items means ys is shorter, so the lists differ.
            // AsSpan on a null string gives an empty span, so a null element matches an empty
            // string here.
            if (ys.IsEmpty || !xs.Head.AsSpan().Equals(ys.Head.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            xs = xs.Tail;
            ys = ys.Tail;
        }
        // xs is used up, so the lists are equal only if ys is used up at the same point.
        return ys.IsEmpty;
    }
    
    /// <summary>
    /// Same lockstep walk as ListEqualsIgnoreCase, but each pair goes through F# generic structural
    /// equality instead of a string comparison.
    /// </summary>
    internal static bool ListEquals<T>(FSharpList<T> xs, FSharpList<T> ys)
    {
        while (!xs.IsEmpty)
        {
            // GenericEqualityIntrinsic uses F# generic equality, which uses the element type's own
            // equality where it defines one. Under these semantics a floating-point NaN does not
            // equal itself.
            if (ys.IsEmpty || !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(xs.Head, ys.Head))
            {
                return false;
            }
            xs = xs.Tail;
            ys = ys.Tail;
        }
        return ys.IsEmpty;
    }
    
    internal static bool SearchResultEquals<TContext>(ObjectIndexSearchResult<TContext> @this, ObjectIndexSearchResult<TContext> obj, Unit unitVar)
    {
        // Each case unwraps both payloads and compares them with F# equivalence-relation equality,
        // under which NaN does equal NaN.
        switch (@this.Tag)
        {
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<EventIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.EventIndex)@this).item, ((ObjectIndexSearchResult<TContext>.EventIndex)obj).item);
            
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<VariableIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.VariableIndex)@this).item, ((ObjectIndexSearchResult<TContext>.VariableIndex)obj).item);
            
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PropertyIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.PropertyIndex)@this).item, ((ObjectIndexSearchResult<TContext>.PropertyIndex)obj).item);
            
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TriggerIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.TriggerIndex)@this).item, ((ObjectIndexSearchResult<TContext>.TriggerIndex)obj).item);
            
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MenuItemIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.MenuItemIndex)@this).item, ((ObjectIndexSearchResult<TContext>.MenuItemIndex)obj).item);
            
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FieldIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.FieldIndex)@this).item, ((ObjectIndexSearchResult<TContext>.FieldIndex)obj).item);
            
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<KeyIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.KeyIndex)@this).item, ((ObjectIndexSearchResult<TContext>.KeyIndex)obj).item);
            
            case 8:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FormControlIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.FormControlIndex)@this).item, ((ObjectIndexSearchResult<TContext>.FormControlIndex)obj).item);
            
            case 9:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PageControlIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.PageControlIndex)@this).item, ((ObjectIndexSearchResult<TContext>.PageControlIndex)obj).item);
            
            case 10:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DataItemIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.DataItemIndex)@this).item, ((ObjectIndexSearchResult<TContext>.DataItemIndex)obj).item);
            
            case 11:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SectionIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.SectionIndex)@this).item, ((ObjectIndexSearchResult<TContext>.SectionIndex)obj).item);
            
            case 12:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SectionControlIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.SectionControlIndex)@this).item, ((ObjectIndexSearchResult<TContext>.SectionControlIndex)obj).item);
            
            case 13:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<RequestFormIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.RequestFormIndex)@this).item, ((ObjectIndexSearchResult<TContext>.RequestFormIndex)obj).item);
            
            case 14:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<RequestPageIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.RequestPageIndex)@this).item, ((ObjectIndexSearchResult<TContext>.RequestPageIndex)obj).item);
            
            case 15:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DataSetItemIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.DataSetItemIndex)@this).item, ((ObjectIndexSearchResult<TContext>.DataSetItemIndex)obj).item);
            
            case 16:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LabelItemIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.LabelItemIndex)@this).item, ((ObjectIndexSearchResult<TContext>.LabelItemIndex)obj).item);
            
            case 17:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ElementIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.ElementIndex)@this).item, ((ObjectIndexSearchResult<TContext>.ElementIndex)obj).item);
            
            case 18:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<XmlPortElementIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.XmlPortElementIndex)@this).item, ((ObjectIndexSearchResult<TContext>.XmlPortElementIndex)obj).item);
            
            case 19:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<XmlPortEventIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.XmlPortEventIndex)@this).item, ((ObjectIndexSearchResult<TContext>.XmlPortEventIndex)obj).item);
            
            case 20:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DataportDataItemIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.DataportDataItemIndex)@this).item, ((ObjectIndexSearchResult<TContext>.DataportDataItemIndex)obj).item);
            
            case 21:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DataportFieldIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.DataportFieldIndex)@this).item, ((ObjectIndexSearchResult<TContext>.DataportFieldIndex)obj).item);
            
            case 22:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ActionIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.ActionIndex)@this).item, ((ObjectIndexSearchResult<TContext>.ActionIndex)obj).item);
            
            case 23:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PermissionIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.PermissionIndex)@this).item, ((ObjectIndexSearchResult<TContext>.PermissionIndex)obj).item);
            
            case 24:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MenuNodeIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.MenuNodeIndex)@this).item, ((ObjectIndexSearchResult<TContext>.MenuNodeIndex)obj).item);
            
            case 25:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TriggerHostIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.TriggerHostIndex)@this).item, ((ObjectIndexSearchResult<TContext>.TriggerHostIndex)obj).item);
            
            // The default branch treats any tag not listed above, including tag 0, as a procedure
            // result. A value of any other case that reaches this branch would make the cast
            // throw.
            default:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ProcedureIndexNode<TContext>>(((ObjectIndexSearchResult<TContext>.ProcedureIndex)@this).item, ((ObjectIndexSearchResult<TContext>.ProcedureIndex)obj).item);
        }
    }
    
    /// <summary>
    /// Function object that serves as a shared id generator. Callers reuse the single Instance
    /// instead of creating new ones.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NextId : FSharpFunc<Unit, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NextId()
        {
        }
        
        /// <summary>
        /// Adds one to the shared counter cell and returns the new value, so a counter holding 4
        /// makes this call return 5 and the next one 6. Ids come from that one cell, so they
        /// increase across all callers and are never reused while the cell is only changed here.
        /// </summary>
        public override int Invoke(Unit unitVar0)
        {
            ObjectIndexNode.counterCell.contents = ObjectIndexNode.counterCell.contents + 1;
            return ObjectIndexNode.counterCell.contents;
        }
        
        /// <summary>
        /// Shared singleton. The class has no state of its own, and every call reads and writes
        /// ObjectIndexNode.counterCell.
        /// </summary>
        internal static readonly NextId Instance = new NextId();
    }
    
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class ProcedureIndexNode<TContext> : IDeclarationIndexNode<TContext>, IIndexNode<TContext>
    {
        /// <summary>
        /// Parameter nodes of the procedure, kept as an F# list in declaration order.
        /// </summary>
        internal FSharpList<ParameterIndexNode<TContext>> parameters;
        
        /// <summary>
        /// Source declaration the node was built from. It may be None, so code that reads it must
        /// check for a value first.
        /// </summary>
        internal FSharpOption<ProcedureDeclaration> node;
        
        internal Identifier identifier;
        
        /// <summary>
        /// Parts of the procedure header held as one tuple: annotations, scope, name, parameter
        /// declaration, an optional return type and a list of positions.
        /// </summary>
        internal Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, FSharpList<Position>> header;
        
        /// <summary>
        /// Optional context value of the caller's TContext type. None means no context was
        /// attached.
        /// </summary>
        internal FSharpOption<TContext> context;
        
        internal FSharpList<AnnotationIndexNode<TContext>> annotations;
        
        /// <summary>
        /// True when at least one annotation satisfies the event-subscriber test. A procedure with
        /// no annotations gives false.
        /// </summary>
        public bool IsEventSubscriber
        {
            get
            {
                // ListModule.Exists stops at the first annotation that matches, so the order of
                // annotations does not change the result.
                return ListModule.Exists<AnnotationIndexNode<TContext>>(IsEventSubscriberFunc<TContext>.Instance, annotations);
            }
        }
        
        public bool IsEventPublisher
        {
            get
            {
                // Same scan as IsEventSubscriber, using the publisher predicate instead.
                return ListModule.Exists<AnnotationIndexNode<TContext>>(IsEventPublisherFunc<TContext>.Instance, annotations);
            }
        }
        internal FSharpList<VariableIndexNode<TContext>> variables;
        
        /// <summary>
        /// Scope, optional return type and optional return identifier, stored on their own next to
        /// the header tuple.
        /// </summary>
        internal ProcedureScope scope;
        internal FSharpOption<TypeDefinition> returntyp;
        internal FSharpOption<Identifier> returnid;
        
    }
    
    /// <summary>
    /// Node for a data item that can hold triggers, sections, properties and nested data items, so
    /// a tree of data items can be built from these nodes.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class DataItemIndexNode<TContext> : IContainerIndexNode<TContext>
    {
        internal FSharpList<TriggerIndexNode<TContext>> triggers;
        
        internal FSharpList<SectionIndexNode<TContext>> sections;
        
        internal FSharpList<PropertyIndexNode<TContext>> properties;
        
        /// <summary>
        /// Nesting level. It may be None, in which case Level reports 0.
        /// </summary>
        internal FSharpOption<int> level;
        
        internal FSharpOption<TContext> context;
        
        /// <summary>
        /// Child data items, kept in the order they were added through AddDataItem.
        /// </summary>
        internal FSharpList<DataItemIndexNode<TContext>> subitems;
        
        internal int id;
        
        /// <summary>
        /// Forwards to the explicit IIndexNode implementation, so the context can be read from a
        /// concrete reference and through the interface with the same result.
        /// </summary>
        public FSharpOption<TContext> Context
        {
            get
            {
                return ((IIndexNode<TContext>)this).Context;
            }
        }
        
        public int Level
        {
            get
            {
                // An FSharpOption holding None is a null reference, so the null check picks out
                // the None case.
                FSharpOption<int> a = level;
                if (a != null)
                {
                }
                else
                {
                    return 0;
                }
                return a.Value;
            }
        }
        
        public int Id
        {
            get
            {
                return id;
            }
        }
        
        /// <summary>
        /// Goes through the explicit IContainerIndexNode member, which returns the properties
        /// field.
        /// </summary>
        public FSharpList<PropertyIndexNode<TContext>> Properties
        {
            get
            {
                return ((IContainerIndexNode<TContext>)this).Properties;
            }
        }
        
        public FSharpList<TriggerIndexNode<TContext>> Triggers
        {
            get
            {
                return triggers;
            }
        }
        
        public FSharpList<DataItemIndexNode<TContext>> DataItems
        {
            get
            {
                return subitems;
            }
        }
        
        public FSharpList<SectionIndexNode<TContext>> Sections
        {
            get
            {
                return sections;
            }
        }
        
        FSharpOption<TContext> IIndexNode<TContext>.Context
        {
            get
            {
                return context;
            }
        }
        
        FSharpList<PropertyIndexNode<TContext>> IContainerIndexNode<TContext>.Properties
        {
            get
            {
                return properties;
            }
        }
        
        /// <summary>
        /// Appends item at the end of the children. The list is rebuilt, so for subitems [a;b],
        /// adding c sets subitems to a new list [a;b;c], and any list a caller got earlier from
        /// DataItems stays [a;b].
        /// </summary>
        public void AddDataItem(DataItemIndexNode<TContext> item)
        {
            // op_Append copies the existing list to put one element on the end, so each call takes
            // time linear in the number of children already present.
            subitems = global::Microsoft.FSharp.Core.Operators.op_Append<DataItemIndexNode<TContext>>(subitems, FSharpList<DataItemIndexNode<TContext>>.Cons(item, FSharpList<DataItemIndexNode<TContext>>.Empty));
        }
    }
    
    /// <summary>
    /// Section node that groups triggers, properties and the section's controls. Unlike the data
    /// item node it has no children of its own kind and no level.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class SectionIndexNode<TContext> : IContainerIndexNode<TContext>
    {
        internal FSharpList<TriggerIndexNode<TContext>> triggers;
        internal FSharpList<PropertyIndexNode<TContext>> properties;
        /// <summary>
        /// Controls placed in the section, exposed through Controls as the same list object.
        /// </summary>
        internal FSharpList<SectionControlIndexNode<TContext>> controls;
        internal FSharpOption<TContext> context;
        internal int id;
        /// <summary>
        /// Forwards to the explicit interface member so both access paths read the same context
        /// field.
        /// </summary>
        public FSharpOption<TContext> Context
        {
            get
            {
                return ((IIndexNode<TContext>)this).Context;
            }
        }
        public FSharpList<PropertyIndexNode<TContext>> Properties
        {
            get
            {
                return ((IContainerIndexNode<TContext>)this).Properties;
            }
        }
        public FSharpList<TriggerIndexNode<TContext>> Triggers
        {
            get
            {
                return triggers;
            }
        }
        public FSharpList<SectionControlIndexNode<TContext>> Controls
        {
            get
            {
                return controls;
            }
        }
        public int Id
        {
            get
            {
                return id;
            }
        }
        FSharpOption<TContext> IIndexNode<TContext>.Context
        {
            get
            {
                return context;
            }
        }
        FSharpList<PropertyIndexNode<TContext>> IContainerIndexNode<TContext>.Properties
        {
            get
            {
                return properties;
            }
        }
    }
    
    /// <summary>
    /// Control inside a section. It carries a control type name and its position and size as
    /// strings next to its properties.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class SectionControlIndexNode<TContext> : IContainerIndexNode<TContext>
    {
        /// <summary>
        /// Position and size are stored and returned as strings exactly as given. No parsing or
        /// range check happens here.
        /// </summary>
        internal string y;
        internal string x;
        internal string w;
        internal FSharpList<PropertyIndexNode<TContext>> properties;
        internal string h;
        /// <summary>
        /// Type name of the control, returned without change by ControlTypeName.
        /// </summary>
        internal string ctypename;
        internal FSharpOption<TContext> context;
        internal int id;
        public FSharpOption<TContext> Context
        {
            get
            {
                return ((IIndexNode<TContext>)this).Context;
            }
        }
        /// <summary>
        /// Same forwarding to the explicit IContainerIndexNode member as in the other nodes.
        /// </summary>
        public FSharpList<PropertyIndexNode<TContext>> Properties
        {
            get
            {
                return ((IContainerIndexNode<TContext>)this).Properties;
            }
        }
        public int Id
        {
            get
            {
                return id;
            }
        }
        /// <summary>
        /// Returns the stored type name. It may be null, since nothing here sets a default.
        /// </summary>
        public string ControlTypeName
        {
            get
            {
                return ctypename;
            }
        }
        public string X
        {
            get
            {
                return x;
            }
        }
        public string Y
        {
            get
            {
                return y;
            }
        }
        /// <summary>
        /// Width and Height map to the fields w and h, which keep whatever string was stored,
        /// including null.
        /// </summary>
        public string Width
        {
            get
            {
                return w;
            }
        }
        public string Height
        {
            get
            {
                return h;
            }
        }
        FSharpOption<TContext> IIndexNode<TContext>.Context
        {
            get
            {
                return context;
            }
        }
        FSharpList<PropertyIndexNode<TContext>> IContainerIndexNode<TContext>.Properties
        {
            get
            {
                return properties;
            }
        }
    }
    
    /// <summary>
    /// Data set item node that supports nesting through subitems and carries a name, a kind, a key
    /// and an id next to the usual triggers, properties and context.
    /// </summary>
    [global::System.Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class DataSetItemIndexNode<TContext> : IContainerIndexNode<TContext>, IIndexNode<TContext>
    {
        internal FSharpList<TriggerIndexNode<TContext>> triggers;
        internal FSharpList<PropertyIndexNode<TContext>> properties;
        /// <summary>
        /// Optional name, returned through Name as the raw option and not unwrapped.
        /// </summary>
        internal FSharpOption<Identifier> name;
        /// <summary>
        /// Optional nesting level. Level returns 0 when it is None.
        /// </summary>
        internal FSharpOption<int> level;
        internal string kind;
        internal int id;
        internal FSharpOption<TContext> context;
        /// <summary>
        /// Key is a separate integer from id, and both are exposed through their own getters.
        /// </summary>
        internal int key;
        internal FSharpList<DataSetItemIndexNode<TContext>> subitems;
        public FSharpOption<TContext> Context
        {
            get
            {
                return ((IIndexNode<TContext>)this).Context;
            }
        }
        public FSharpList<PropertyIndexNode<TContext>> Properties
        {
            get
            {
                return ((IContainerIndexNode<TContext>)this).Properties;
            }
        }
        public FSharpList<TriggerIndexNode<TContext>> Triggers
        {
            get
            {
                return triggers;
            }
        }
        
        /// <summary>
        /// Child data set items, in the order they were appended.
        /// </summary>
        public FSharpList<DataSetItemIndexNode<TContext>> DataSetItems
        {
            get
            {
                return subitems;
            }
        }
        
        /// <summary>
        /// Returns the stored key without change. The value is not checked against id.
        /// </summary>
        public int Key
        {
            get
            {
                return key;
            }
        }
        public int Id
        {
            get
            {
                return id;
            }
        }
        
        /// <summary>
        /// None is represented by null, so a missing level gives 0. A level of Some 3 gives 3.
        /// </summary>
        public int Level
        {
            get
            {
                FSharpOption<int> a = level;
                if (a != null)
                {
                }
                else
                {
                    return 0;
                }
                return a.Value;
            }
        }
        
        /// <summary>
        /// Kind string, returned as stored. It may be null.
        /// </summary>
        public string Kind
        {
            get
            {
                return kind;
            }
        }
        
        public FSharpOption<Identifier> Name
        {
            get
            {
                return name;
            }
        }
        
        FSharpOption<TContext> IIndexNode<TContext>.Context
        {
            get
            {
                return context;
            }
        }
        
        FSharpList<PropertyIndexNode<TContext>> IContainerIndexNode<TContext>.Properties
        {
            get
            {
                return properties;
            }
        }
        
        /// <summary>
        /// Adds item after the existing children by building a new list, so lists returned earlier
        /// by DataSetItems are not changed.
        /// </summary>
        public void AddDataSetItem(DataSetItemIndexNode<TContext> item)
        {
            // Same append pattern as AddDataItem: the cost grows with the number of existing
            // children, and the insertion order is kept.
            subitems = global::Microsoft.FSharp.Core.Operators.op_Append<DataSetItemIndexNode<TContext>>(subitems, FSharpList<DataSetItemIndexNode<TContext>>.Cons(item, FSharpList<DataSetItemIndexNode<TContext>>.Empty));
        }
    }
}

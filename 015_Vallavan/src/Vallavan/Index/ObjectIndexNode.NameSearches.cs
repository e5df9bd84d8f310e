/*
 * Supplies the function objects and lazy sequences that ObjectIndexNode uses to look up members by
 * name. The ToSearchResult classes turn an index node of one kind into an ObjectIndexSearchResult.
 * The three Named classes are predicates that compare a node's identifier string with a stored
 * name, ignoring case. MembersNamedSequence and GlobalMembersNamedSequence are
 * GeneratedSequenceBase state machines over one ObjectIndexNode: each runs a fixed chain of Search
 * calls for one name, yields every result of one search before opening the next, and ends by
 * handing the form-control search back as a tail. In each machine, pc is the state shared by
 * GenerateNext, Close and CheckClose, and it records which stage enumerator, if any, is open.
 */
namespace Vallavan.Index;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using Vallavan.Syntax.Extensions;

public static partial class ObjectIndexNode
{
    internal sealed partial class EventToSearchResult<c> : FSharpFunc<EventIndexNode<c>, ObjectIndexSearchResult<c>>
    {
        /// <summary>
        /// Shared instance that callers can pass wherever an EventIndexNode-to-result mapping is
        /// needed, so no function object is allocated per use.
        /// </summary>
        internal static readonly ObjectIndexNode.EventToSearchResult<c> Instance = new ObjectIndexNode.EventToSearchResult<c>();
    }

    /// <summary>
    /// Predicate that matches an event node by name; the name is captured once at construction and
    /// used by every Invoke.
    /// </summary>
    [Serializable]
    internal sealed class EventNamed<c>(string name) : FSharpFunc<EventIndexNode<c>, bool>
    {
        /// <summary>
        /// Public and writable, so assigning it after construction changes what later Invoke calls
        /// match.
        /// </summary>
        public string name = name;

        /// <summary>
        /// Takes the string that SyntaxExtensions.__n9d3aebed79002da700a06ee0 returns for the
        /// event's id2 and tests it against name with an ordinal, case-insensitive comparison, so
        /// "OnInsert" matches "ONINSERT" but "OnInsert" does not match "OnInserted".
        /// </summary>
        public override bool Invoke(ObjectIndexNode.EventIndexNode<c> @event)
        {
            string identifierName = SyntaxExtensions.__n9d3aebed79002da700a06ee0(@event.id2);
            // Span comparison with OrdinalIgnoreCase compares char by char after case folding,
            // with no culture rules; strings of different length are never equal.
            bool result = identifierName.AsSpan().Equals(this.name.AsSpan(), StringComparison.OrdinalIgnoreCase);
            return result;
        }
    }

    /// <summary>
    /// Stateless mapping from a page control node to the PageControlIndex case of
    /// ObjectIndexSearchResult.
    /// </summary>
    [Serializable]
    internal sealed class PageControlToSearchResult<c> : FSharpFunc<PageControlIndexNode<c>, ObjectIndexSearchResult<c>>
    {
        /// <summary>
        /// The node is passed to NewPageControlIndex unchanged; nothing else is read from it.
        /// </summary>
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.PageControlIndexNode<c> Item)
        {
            ObjectIndexNode.PageControlIndexNode<c> pageControl = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewPageControlIndex(pageControl);
            return result;
        }

        /// <summary>
        /// One shared instance is enough because Invoke reads no state of its own.
        /// </summary>
        internal static readonly ObjectIndexNode.PageControlToSearchResult<c> Instance = new ObjectIndexNode.PageControlToSearchResult<c>();
    }

    /// <summary>
    /// Predicate that matches page controls by name, using the same case-insensitive rule as
    /// EventNamed.
    /// </summary>
    [Serializable]
    internal sealed class PageControlNamed<c>(string name) : FSharpFunc<PageControlIndexNode<c>, bool>
    {
        public string name = name;

        public override bool Invoke(ObjectIndexNode.PageControlIndexNode<c> x)
        {
            // Identifier is read through the IDeclarationIndexNode<c> interface rather than
            // through a field of the node, unlike EventNamed, which reads id2.
            string identifierName = SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<c>)x).Identifier);
            bool result = identifierName.AsSpan().Equals(this.name.AsSpan(), StringComparison.OrdinalIgnoreCase);
            return result;
        }
    }

    /// <summary>
    /// Stateless mapping from a form control node to the FormControlIndex case of
    /// ObjectIndexSearchResult.
    /// </summary>
    [Serializable]
    internal sealed class FormControlToSearchResult<c> : FSharpFunc<FormControlIndexNode<c>, ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.FormControlIndexNode<c> Item)
        {
            ObjectIndexNode.FormControlIndexNode<c> formControl = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewFormControlIndex(formControl);
            return result;
        }

        /// <summary>
        /// Shared, allocation-free instance for callers that map form control nodes.
        /// </summary>
        internal static readonly ObjectIndexNode.FormControlToSearchResult<c> Instance = new ObjectIndexNode.FormControlToSearchResult<c>();
    }

    /// <summary>
    /// Predicate that matches form controls by name; its Invoke follows the same steps as
    /// PageControlNamed.
    /// </summary>
    [Serializable]
    internal sealed class FormControlNamed<c>(string name) : FSharpFunc<FormControlIndexNode<c>, bool>
    {
        /// <summary>
        /// Name to match against; writable, like the name field of the other Named predicates.
        /// </summary>
        public string name = name;

        public override bool Invoke(ObjectIndexNode.FormControlIndexNode<c> x)
        {
            // Identifier is reached through IDeclarationIndexNode<c> and compared ordinally
            // ignoring case, so "Customer No." matches "CUSTOMER NO." exactly and nothing else.
            string identifierName = SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<c>)x).Identifier);
            bool result = identifierName.AsSpan().Equals(this.name.AsSpan(), StringComparison.OrdinalIgnoreCase);
            return result;
        }
    }

    /// <summary>
    /// Stateless mapping from an action node to the ActionIndex case of ObjectIndexSearchResult.
    /// </summary>
    [Serializable]
    internal sealed class ActionToSearchResult<c> : FSharpFunc<ActionIndexNode<c>, ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.ActionIndexNode<c> Item)
        {
            ObjectIndexNode.ActionIndexNode<c> action = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewActionIndex(action);
            return result;
        }

        /// <summary>
        /// Single reusable instance; the class has no per-call state.
        /// </summary>
        internal static readonly ObjectIndexNode.ActionToSearchResult<c> Instance = new ObjectIndexNode.ActionToSearchResult<c>();
    }

    /// <summary>
    /// Stateless mapping from a permission node to the PermissionIndex case of
    /// ObjectIndexSearchResult.
    /// </summary>
    [Serializable]
    internal sealed class PermissionToSearchResult<c> : FSharpFunc<PermissionIndexNode<c>, 
    ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.PermissionIndexNode<c> Item)
        {
            ObjectIndexNode.PermissionIndexNode<c> permission = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewPermissionIndex(permission);
            return result;
        }

        /// <summary>
        /// Single reusable instance of the permission mapping.
        /// </summary>
        internal static readonly ObjectIndexNode.PermissionToSearchResult<c> Instance = new ObjectIndexNode.PermissionToSearchResult<c>();
    }

    /// <summary>
    /// Stateless mapping from a data item node to the DataItemIndex case of
    /// ObjectIndexSearchResult.
    /// </summary>
    [Serializable]
    internal sealed class DataItemToSearchResult<c> : FSharpFunc<DataItemIndexNode<c>, 
    ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.DataItemIndexNode<c> Item)
        {
            ObjectIndexNode.DataItemIndexNode<c> item = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewDataItemIndex(item);
            return result;
        }

        internal static readonly ObjectIndexNode.DataItemToSearchResult<c> Instance = new ObjectIndexNode.DataItemToSearchResult<c>();
    }

    /// <summary>
    /// Stateless mapping from a data set item node to the DataSetItemIndex case; kept separate from
    /// DataItemToSearchResult because the two node types and result cases differ.
    /// </summary>
    [Serializable]
    internal sealed class DataSetItemToSearchResult<c> : FSharpFunc<DataSetItemIndexNode<c>, 
    ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.DataSetItemIndexNode<c> Item)
        {
            ObjectIndexNode.DataSetItemIndexNode<c> item = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewDataSetItemIndex(item);
            return result;
        }

        internal static readonly ObjectIndexNode.DataSetItemToSearchResult<c> Instance = new ObjectIndexNode.DataSetItemToSearchResult<c>();
    }

    /// <summary>
    /// Stateless mapping from an element node to the ElementIndex case of ObjectIndexSearchResult.
    /// </summary>
    [Serializable]
    internal sealed class ElementToSearchResult<c> : FSharpFunc<ElementIndexNode<c>, 
    ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.ElementIndexNode<c> Item)
        {
            ObjectIndexNode.ElementIndexNode<c> element = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewElementIndex(element);
            return result;
        }

        internal static readonly ObjectIndexNode.ElementToSearchResult<c> Instance = new ObjectIndexNode.ElementToSearchResult<c>();
    }

    /// <summary>
    /// Stateless mapping from an XmlPort element node to the XmlPortElementIndex case, distinct
    /// from ElementToSearchResult.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortElementToSearchResult<c> : FSharpFunc<XmlPortElementIndexNode<c>, ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.XmlPortElementIndexNode<c> Item)
        {
            ObjectIndexNode.XmlPortElementIndexNode<c> element = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewXmlPortElementIndex(element);
            return result;
        }

        internal static readonly ObjectIndexNode.XmlPortElementToSearchResult<c> Instance = new ObjectIndexNode.XmlPortElementToSearchResult<c>();
    }

    /// <summary>
    /// Stateless mapping from an XmlPort event node to the XmlPortEventIndex case.
    /// </summary>
    [Serializable]
    internal sealed class XmlPortEventToSearchResult<c> : FSharpFunc<XmlPortEventIndexNode<c>, ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.XmlPortEventIndexNode<c> Item)
        {
            ObjectIndexNode.XmlPortEventIndexNode<c> @event = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewXmlPortEventIndex(@event);
            return result;
        }

        internal static readonly ObjectIndexNode.XmlPortEventToSearchResult<c> Instance = new ObjectIndexNode.XmlPortEventToSearchResult<c>();
    }

    /// <summary>
    /// Stateless mapping from a dataport data item node to the DataportDataItemIndex case.
    /// </summary>
    [Serializable]
    internal sealed class DataportDataItemToSearchResult<c> : FSharpFunc<DataportDataItemIndexNode<c>, ObjectIndexSearchResult<c>>
    {
        public override ObjectIndexNode.ObjectIndexSearchResult<c> Invoke(ObjectIndexNode.DataportDataItemIndexNode<c> Item)
        {
            ObjectIndexNode.DataportDataItemIndexNode<c> dataItem = Item;
            ObjectIndexNode.ObjectIndexSearchResult<c> result = ObjectIndexNode.ObjectIndexSearchResult<c>.NewDataportDataItemIndex(dataItem);
            return result;
        }

        /// <summary>
        /// Single reusable instance of the dataport data item mapping.
        /// </summary>
        internal static readonly ObjectIndexNode.DataportDataItemToSearchResult<c> Instance = new ObjectIndexNode.DataportDataItemToSearchResult<c>();
    }

    [Serializable]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed partial class MembersNamedSequence<c> : GeneratedSequenceBase<ObjectIndexNode.ObjectIndexSearchResult<c>>
    {
        /// <summary>
        /// Node whose Search method every stage calls; GetFreshEnumerator carries it into each new
        /// machine.
        /// </summary>
        public ObjectIndexNode<c> @this;

        /// <summary>
        /// Name passed unchanged to every search in the chain.
        /// </summary>
        public string name;

        /// <summary>
        /// Variable search enumerator, open while pc is 1 or 2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> @enum;

        /// <summary>
        /// Procedure search enumerator, open while pc is 3 or 4.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> enum0;

        /// <summary>
        /// Event search enumerator, open while pc is 5 or 6.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> enum1;

        /// <summary>
        /// Property search enumerator, open while pc is 7 or 8.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> enum2;

        /// <summary>
        /// Trigger search enumerator, open while pc is 9 or 10.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> enum3;

        /// <summary>
        /// Field search enumerator, open while pc is 11 or 12.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> enum4;

        /// <summary>
        /// Page control search enumerator, open while pc is 13 or 14.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> enum5;

        /// <summary>
        /// Resume point: 0 is not started; odd values 1 to 13 mean a stage enumerator is open but
        /// has not yielded yet; even values 2 to 14 mean that enumerator has just yielded; 15 means
        /// the form-control tail was handed out; 16 means finished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        /// <summary>
        /// Value that LastGenerated reports after GenerateNext returns 1; cleared when the machine
        /// finishes or is closed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ObjectIndexNode.ObjectIndexSearchResult<c> current;

        /// <summary>
        /// Advances the chain and returns 1 after storing a result in current, 2 after placing the
        /// form-control search in next, or 0 when finished. The loop lets one call pass through
        /// several stages, so empty searches cost no extra calls: if the variable search finds
        /// nothing, the first call opens, exhausts and disposes it, then yields the first procedure
        /// result.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ObjectIndexNode.ObjectIndexSearchResult<c>> next)
        {
            // The switch dispatches on the local step; pc is written before each return and around
            // each stage change, so a later call resumes at the right case.
            int step = this.pc;
            while (true)
            {
                switch (step)
                {
                    case 2:
                        // A result from the variable search is yielded, and pc stays 2 so the next
                        // call asks the same enumerator for more.
                        if (this.@enum.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.@enum.Current;
                            this.pc = 2;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        // Variable search exhausted; case 1 closes it and opens the next stage.
                        step = 1;
                        break;
                    case 1:
                        // pc is set to the finished value before Dispose, so if Dispose or the
                        // following Search throws, Close sees nothing open and does not dispose
                        // this enumerator a second time.
                        this.pc = 16;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.@enum);
                        // Dropping the reference keeps the disposed enumerator from being reached
                        // again.
                        this.@enum = null;
                        // Procedures are searched with scope All here; the narrower sequence in GlobalMembersNamedSequence
                        // uses Global instead.
                        this.enum0 = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewProcedureSearch(this.name, ProcedureSearchScope.All)).GetEnumerator();
                        // pc 3 marks enum0 as open before its first MoveNext, so Close disposes it
                        // if that MoveNext throws.
                        this.pc = 3;
                        step = 4;
                        break;
                    case 4:
                        if (this.enum0.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.enum0.Current;
                            this.pc = 4;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 3;
                        break;
                    case 3:
                        this.pc = 16;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum0);
                        this.enum0 = null;
                        // Third stage: event results for the name.
                        this.enum1 = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewEventSearch(this.name)).GetEnumerator();
                        this.pc = 5;
                        step = 6;
                        break;
                    case 6:
                        if (this.enum1.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.enum1.Current;
                            this.pc = 6;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 5;
                        break;
                    case 5:
                        this.pc = 16;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum1);
                        this.enum1 = null;
                        // Fourth stage: property results for the name.
                        this.enum2 = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewPropertySearch(this.name)).GetEnumerator();
                        this.pc = 7;
                        step = 8;
                        break;
                    case 8:
                        if (this.enum2.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.enum2.Current;
                            this.pc = 8;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 7;
                        break;
                    case 7:
                        this.pc = 16;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum2);
                        this.enum2 = null;
                        // Fifth stage: trigger results for the name.
                        this.enum3 = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewTriggerSearch(this.name)).GetEnumerator();
                        this.pc = 9;
                        step = 10;
                        break;
                    case 10:
                        if (this.enum3.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.enum3.Current;
                            this.pc = 10;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 9;
                        break;
                    case 9:
                        this.pc = 16;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum3);
                        this.enum3 = null;
                        // Sixth stage: field results for the name.
                        this.enum4 = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewFieldSearch(this.name)).GetEnumerator();
                        this.pc = 11;
                        step = 12;
                        break;
                    case 12:
                        if (this.enum4.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.enum4.Current;
                            this.pc = 12;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 11;
                        break;
                    case 11:
                        this.pc = 16;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum4);
                        this.enum4 = null;
                        // Seventh stage: page control results for the name, the last stage
                        // enumerated here.
                        this.enum5 = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewPageControlSearch(this.name)).GetEnumerator();
                        this.pc = 13;
                        step = 14;
                        break;
                    case 14:
                        if (this.enum5.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.enum5.Current;
                            this.pc = 14;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 13;
                        break;
                    case 13:
                        this.pc = 16;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum5);
                        this.enum5 = null;
                        // pc 15 is set before returning 2, so a call that comes back after the
                        // tail is drained goes straight to the finished state.
                        this.pc = 15;
                        // Form controls are not enumerated by this machine; the search is handed
                        // over as next, and the caller continues with it in place of this
                        // sequence.
                        next = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewFormControlSearch(this.name));
                        return 2;
                    case 15:
                        this.pc = 16;
                        step = 16;
                        break;
                    case 16:
                        // Finished: current is cleared and 0 tells the caller there are no more
                        // values; further calls keep returning 0.
                        this.current = null;
                        return 0;
                    default:
                        // Entered on the first call, when pc is 0, and opens the variable search;
                        // any pc value outside 1 to 16 would also land here and restart the chain.
                        this.@enum = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewVariableSearch(this.name)).GetEnumerator();
                        this.pc = 1;
                        step = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Disposes the stage enumerator that pc marks as open, then marks the machine finished.
        /// Because each case sets pc to 16 before Dispose, the loop body runs once even if Dispose
        /// throws; the exception is kept and rethrown after the loop, when the state is already
        /// final.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (this.pc != 16)
            {
                try
                {
                    switch (this.pc)
                    {
                        // 13 means enum5 is open before its first MoveNext and 14 means it has
                        // just yielded; both need the same disposal.
                        case 13:
                        case 14:
                            this.pc = 16;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum5);
                            break;
                        case 11:
                        case 12:
                            this.pc = 16;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum4);
                            break;
                        case 9:
                        case 10:
                            this.pc = 16;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum3);
                            break;
                        case 7:
                        case 8:
                            this.pc = 16;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum2);
                            break;
                        case 5:
                        case 6:
                            this.pc = 16;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum1);
                            break;
                        case 3:
                        case 4:
                            this.pc = 16;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum0);
                            break;
                        case 1:
                        case 2:
                            this.pc = 16;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.@enum);
                            break;
                    }
                    // Also reached for states with no open enumerator, such as 0 and 15, which
                    // simply become finished.
                    this.pc = 16;
                    this.current = null;
                }
                catch (Exception ex1)
                {
                    ex = ex1;
                }
            }
            // A failure inside Dispose is rethrown only after pc and current have been reset.
            if (ex == null)
                return;
            throw ex;
        }

        /// <summary>
        /// Tells GeneratedSequenceBase whether Close has anything to release: true only for states
        /// 1 to 14, where one stage enumerator is open. State 0 has opened nothing, 15 has handed
        /// out the tail and holds no enumerator, and 16 is finished.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.pc)
                {
                    case 0:
                    case 16:
                        return false;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Read after GenerateNext returns 1 to get the value just yielded.
        /// </summary>
        [DebuggerNonUserCode]
        public override ObjectIndexNode.ObjectIndexSearchResult<c> LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Builds a new machine with the same node and name, no open enumerators and pc 0, so each
        /// enumeration reruns every search from the start instead of sharing position with this
        /// instance.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> GetFreshEnumerator()
        {
            return new ObjectIndexNode.MembersNamedSequence<c>(this.@this, this.name, default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), 0, default(ObjectIndexNode.ObjectIndexSearchResult<c>));
        }
    }

    [Serializable]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed partial class GlobalMembersNamedSequence<c> : GeneratedSequenceBase<ObjectIndexNode.ObjectIndexSearchResult<c>>
    {
        /// <summary>
        /// Node searched by every stage of the global chain.
        /// </summary>
        public ObjectIndexNode<c> @this;

        /// <summary>
        /// Name passed unchanged to every search in the global chain.
        /// </summary>
        public string name;

        /// <summary>
        /// Global procedure search enumerator, open while pc is 1 or 2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> @enum;

        /// <summary>
        /// Field search enumerator, open while pc is 3 or 4.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> enum0;

        /// <summary>
        /// Page control search enumerator, open while pc is 5 or 6.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> enum1;

        /// <summary>
        /// Resume point: 0 is not started, 1 to 6 belong to the three stage enumerators, 7 means
        /// the tail was handed out, and 8 means finished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        /// <summary>
        /// Value reported by LastGenerated after a yield; cleared at the end or on Close.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ObjectIndexNode.ObjectIndexSearchResult<c> current;

        /// <summary>
        /// Works the same way as MembersNamedSequence but chains fewer stages: global procedures, then fields, then
        /// page controls, then form controls as a tail. The finished state is 8.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ObjectIndexNode.ObjectIndexSearchResult<c>> next)
        {
            int step = this.pc;
            while (true)
            {
                switch (step)
                {
                    case 2:
                        // Yield the next global procedure, keeping pc at 2 so the next call
                        // resumes here.
                        if (this.@enum.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.@enum.Current;
                            this.pc = 2;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 1;
                        break;
                    case 1:
                        // Marked finished before Dispose, so a throw from Dispose or the field
                        // Search leaves Close nothing to dispose twice.
                        this.pc = 8;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.@enum);
                        this.@enum = null;
                        // Second stage: field results for the name.
                        this.enum0 = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewFieldSearch(this.name)).GetEnumerator();
                        this.pc = 3;
                        step = 4;
                        break;
                    case 4:
                        if (this.enum0.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.enum0.Current;
                            this.pc = 4;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 3;
                        break;
                    case 3:
                        this.pc = 8;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum0);
                        this.enum0 = null;
                        // Third stage: page control results for the name.
                        this.enum1 = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewPageControlSearch(this.name)).GetEnumerator();
                        this.pc = 5;
                        step = 6;
                        break;
                    case 6:
                        if (this.enum1.MoveNext())
                        {
                            ObjectIndexNode.ObjectIndexSearchResult<c> objectIndexSearchResult = this.enum1.Current;
                            this.pc = 6;
                            this.current = objectIndexSearchResult;
                            return 1;
                        }
                        step = 5;
                        break;
                    case 5:
                        this.pc = 8;
                        IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum1);
                        this.enum1 = null;
                        // As in MembersNamedSequence, form controls are returned as the tail sequence, and the
                        // machine resumes at state 7.
                        this.pc = 7;
                        next = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewFormControlSearch(this.name));
                        return 2;
                    case 7:
                        // Reached when the caller returns after the form-control tail; the machine
                        // only moves to finished.
                        this.pc = 8;
                        step = 8;
                        break;
                    case 8:
                        // No more values; later calls keep returning 0.
                        this.current = null;
                        return 0;
                    default:
                        // First call, with pc 0: procedures are searched with
                        // ProcedureSearchScope.Global here, so procedures outside that scope are
                        // not yielded by this chain.
                        this.@enum = this.@this.Search(ObjectIndexNode.ObjectIndexSearch.NewProcedureSearch(this.name, ProcedureSearchScope.Global)).GetEnumerator();
                        this.pc = 1;
                        step = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Same scheme as MembersNamedSequence.Close with 8 as the finished state: pc is set before
        /// Dispose, so the loop body runs once, and any exception is rethrown only after pc and
        /// current are reset.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (this.pc != 8)
            {
                try
                {
                    switch (this.pc)
                    {
                        case 5:
                        case 6:
                            this.pc = 8;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum1);
                            break;
                        case 3:
                        case 4:
                            this.pc = 8;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.enum0);
                            break;
                        case 1:
                        case 2:
                            this.pc = 8;
                            IntrinsicFunctions.Dispose<IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>>(this.@enum);
                            break;
                    }
                    // States 0 and 7 hold no enumerator and fall through to here.
                    this.pc = 8;
                    this.current = null;
                }
                catch (Exception ex1)
                {
                    ex = ex1;
                }
            }
            if (ex == null)
                return;
            throw ex;
        }

        /// <summary>
        /// True only for states 1 to 6, where one of the three stage enumerators is open; 0, 7 and
        /// 8 have nothing for Close to release.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.pc)
                {
                    case 0:
                    case 8:
                        return false;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Value just yielded, read after GenerateNext returns 1.
        /// </summary>
        [DebuggerNonUserCode]
        public override ObjectIndexNode.ObjectIndexSearchResult<c> LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Returns an unstarted machine over the same node and name, so each enumeration runs the
        /// global searches again.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>> GetFreshEnumerator()
        {
            return new ObjectIndexNode.GlobalMembersNamedSequence<c>(this.@this, this.name, default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), default(IEnumerator<ObjectIndexNode.ObjectIndexSearchResult<c>>), 0, default(ObjectIndexNode.ObjectIndexSearchResult<c>));
        }
    }
}

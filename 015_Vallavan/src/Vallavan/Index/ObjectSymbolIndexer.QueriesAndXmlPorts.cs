/*
 * Builds lazy search-result sequences for query filter elements and for three kinds of XmlPort
 * element: table, text and field. Each sequence is a small state machine on FSharp.Core's
 * GeneratedSequenceBase. It first yields one index node built from the element's name and
 * options.context. It then yields the child results it captured, in a fixed order, and passes the
 * folded property results on as its tail. The matching FSharpFunc classes take the fold arguments,
 * drop the ones they do not use, and return a fresh sequence. Nothing runs until the sequence is
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Folder;

namespace Vallavan.Index
{
    public static partial class ObjectSymbolIndexer
    {
        /// <summary>
        /// Yields exactly one QueryFilterIndex node and then ends. It never reads field.Result, so
        /// results already folded for the field are not part of the output.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        internal sealed class QueryFilterSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;

            public Identifier name;

            /// <summary>
            /// Only field.Source is read, and it is stored in the yielded node.
            /// </summary>
            public Folded<Identifier, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> field;

            /// <summary>
            /// State for GenerateNext. 0 means not started, 1 means the node has been yielded, and
            /// 2 means finished. Close and GetFreshEnumerator depend on these values.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// The item last yielded, exposed through LastGenerated. It is reset to null once the
            /// sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectIndexSearchResult<SymbolContext> current;

            public QueryFilterSequence(ObjectSymbolIndexOptions options, Identifier name, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> field, int pc, ObjectIndexSearchResult<SymbolContext> current)
            {
                this.options = options;
                this.name = name;
                this.field = field;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Under the GeneratedSequenceBase contract, returning 1 yields current and returning 0
            /// ends the sequence. This class never returns 2, the code that hands off to another
            /// sequence, so the parameter next is never assigned.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                switch (pc)
                {
                    case 1:
                        // The second call moves to the finished state. Execution then falls
                        // through to the shared end-of-sequence code.
                        pc = 2;
                        break;
                    case 2:
                        break;
                    default:
                        // pc is set before returning, so the next call takes case 1 rather than
                        // building the node again.
                        pc = 1;
                        // The node always gets options.context wrapped in Some and an empty
                        // property list, whatever properties were folded for this element.
                        current = ObjectIndexSearchResult<SymbolContext>.NewQueryFilterIndex(new QueryFilterIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), FSharpList<PropertyIndexNode<SymbolContext>>.Empty, name, field.Source));
                        return 1;
                }
                // Clearing current keeps the last node from outliving the enumeration through
                // LastGenerated.
                current = null;
                return 0;
            }

            /// <summary>
            /// No enumerator is held at any point, so closing only has to mark the sequence
            /// finished.
            /// </summary>
            public override void Close()
            {
                pc = 2;
            }

            /// <summary>
            /// False tells the base class there is nothing to dispose, in every state.
            /// </summary>
            public override bool CheckClose => false;

            [DebuggerNonUserCode]
            public override ObjectIndexSearchResult<SymbolContext> LastGenerated => current;

            /// <summary>
            /// Each new enumeration starts again at state 0 with no current item. All enumerations
            /// share the same captured options, name and field.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
            {
                return new QueryFilterSequence(options, name, field, 0, null);
            }
        }

        /// <summary>
        /// Fold callback for query element fields. It takes five curried arguments and passes only
        /// options, name and field on to the sequence.
        /// </summary>
        [Serializable]
        internal sealed class QueryElementFieldIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            [DebuggerNonUserCode]
            internal QueryElementFieldIndexer(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            /// <summary>
            /// ctx, pacc and p are ignored, so positions and property results collected for the
            /// field never reach the output.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier name, Folded<Identifier, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> field, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, System.Collections.Immutable.ImmutableArray<Position> p)
            {
                return new QueryFilterSequence(options, name, field, 0, null);
            }
        }

        /// <summary>
        /// Yields a table element node first, then each result in nacc.Result, then continues with
        /// pacc.Result. The node's property list holds only the properties that pass the
        /// UseTemporary name filter.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        internal sealed class XmlPortTableSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;

            public Identifier name;

            public ObjectReference tref;

            /// <summary>
            /// Folded child-node results. Result is enumerated after the table node has been
            /// yielded.
            /// </summary>
            public Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc;

            /// <summary>
            /// Folded property results, read twice: once for the UseTemporary filter in the head
            /// node, and once as the tail sequence.
            /// </summary>
            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            /// <summary>
            /// Enumerator over nacc.Result. It is live only in states 2 and 3, and it is disposed
            /// and nulled before the tail is handed over.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum;

            /// <summary>
            /// 0 means not started and 1 means the head has been yielded. 2 and 3 mean child nodes
            /// are being walked. 4 means the tail has been handed over, and 5 means done.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectIndexSearchResult<SymbolContext> current;

            public XmlPortTableSequence(ObjectSymbolIndexOptions options, Identifier name, ObjectReference tref, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum, int pc, ObjectIndexSearchResult<SymbolContext> current)
            {
                this.options = options;
                this.name = name;
                this.tref = tref;
                this.nacc = nacc;
                this.pacc = pacc;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 to yield current, 2 to continue with the sequence placed in next, and 0 to
            /// stop. The private helpers carry out the steps between these returns.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                switch (pc)
                {
                    case 1:
                        // The enumerator is opened only after the head node has been consumed. If
                        // nothing enumerates past the first item, nacc.Result is never enumerated.
                        @enum = nacc.Result.GetEnumerator();
                        pc = 2;
                        return YieldNextNode(ref next);
                    case 2:
                        // State 2 is set just before the first MoveNext. If GenerateNext finds the
                        // machine in this state, it goes straight to cleanup and the tail.
                        return FinishNodes(ref next);
                    case 3:
                        return YieldNextNode(ref next);
                    case 4:
                        // Reached when GenerateNext is called again after the tail has been handed
                        // over. It moves to the final state and ends the sequence.
                        pc = 5;
                        break;
                    case 5:
                        break;
                    default:
                        // pacc.Result is read here only to build the filtered property list for
                        // the head node.
                        var source = pacc.Result;
                        var tic = ObjectSymbolIndexer.FilterPropertiesByName("UseTemporary").Invoke(source);
                        pc = 1;
                        // The head node has no triggers and no children of its own, since child
                        // results follow as separate items. It carries name and tref as given.
                        current = ObjectIndexSearchResult<SymbolContext>.NewXmlPortTableElementIndex(new XmlPortTableElementIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), tic, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, name, tref, FSharpList<IAbstractXmlPortIndexNode<SymbolContext>>.Empty));
                        return 1;
                }
                current = null;
                return 0;
            }

            /// <summary>
            /// Yields the next child result and records state 3 so the following call resumes here.
            /// When the children run out, it goes on to FinishNodes.
            /// </summary>
            private int YieldNextNode(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                if (@enum.MoveNext())
                {
                    var val = @enum.Current;
                    pc = 3;
                    current = val;
                    return 1;
                }
                return FinishNodes(ref next);
            }

            /// <summary>
            /// Setting pc to 5 before Dispose means that if Dispose throws, Close finds the machine
            /// finished and does not dispose the enumerator a second time.
            /// </summary>
            private int FinishNodes(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                pc = 5;
                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                @enum = null;
                pc = 4;
                // Return code 2 hands pacc.Result to the base class as the rest of the sequence.
                // For example, two child results and three property results give six items: the
                // head, the two children, then the three properties.
                next = pacc.Result;
                return 2;
            }

            /// <summary>
            /// Disposes the child enumerator if enumeration stopped while it was open, in state 2
            /// or 3. The loop ends only when pc reaches 5, which every path sets before any call
            /// that can throw.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (pc != 5)
                {
                    try
                    {
                        switch (pc)
                        {
                            case 2:
                            case 3:
                                pc = 5;
                                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                                break;
                        }
                        pc = 5;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        // Exceptions thrown as non-Exception objects arrive wrapped in
                        // RuntimeWrappedException. The inner object is unwrapped so that the inner
                        // error is the one rethrown.
                        error = e is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : e;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only while the child enumerator is open. This tells the base class that Close
            /// has something to release.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return pc switch
                    {
                        1 => false,
                        2 => true,
                        3 => true,
                        _ => false,
                    };
                }
            }

            [DebuggerNonUserCode]
            public override ObjectIndexSearchResult<SymbolContext> LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
            {
                // A fresh enumerator starts at state 0 with no open child enumerator. The captured
                // folded values are shared between enumerations, not copied.
                return new XmlPortTableSequence(options, name, tref, nacc, pacc, null, 0, null);
            }
        }

        /// <summary>
        /// Fold callback for table-backed XmlPort nodes. It ignores ctx and passes name, tref and
        /// both accumulators to a new table sequence.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortNodeIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, ObjectReference, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            [DebuggerNonUserCode]
            internal XmlPortNodeIndexer(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier name, ObjectReference tref, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                return new XmlPortTableSequence(options, name, tref, nacc, pacc, null, 0, null);
            }
        }

        /// <summary>
        /// Has the same state layout and order as XmlPortTableSequence: head node, then the
        /// nacc.Result items, then the pacc.Result tail. The head here is a text element with no
        /// table reference and an empty property list.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        internal sealed class XmlPortTextSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;

            public Identifier name;

            public Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc;

            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectIndexSearchResult<SymbolContext> current;

            public XmlPortTextSequence(ObjectSymbolIndexOptions options, Identifier name, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum, int pc, ObjectIndexSearchResult<SymbolContext> current)
            {
                this.options = options;
                this.name = name;
                this.nacc = nacc;
                this.pacc = pacc;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                switch (pc)
                {
                    case 1:
                        @enum = nacc.Result.GetEnumerator();
                        pc = 2;
                        return YieldNextNode(ref next);
                    case 2:
                        return FinishNodes(ref next);
                    case 3:
                        return YieldNextNode(ref next);
                    case 4:
                        pc = 5;
                        break;
                    case 5:
                        break;
                    default:
                        pc = 1;
                        // Unlike the table sequence, pacc.Result is not read for the head node.
                        // The properties appear only through the tail handed over in FinishNodes.
                        current = ObjectIndexSearchResult<SymbolContext>.NewXmlPortTextElementIndex(new XmlPortTextElementIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, name, FSharpList<IAbstractXmlPortIndexNode<SymbolContext>>.Empty));
                        return 1;
                }
                current = null;
                return 0;
            }

            private int YieldNextNode(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                if (@enum.MoveNext())
                {
                    var val = @enum.Current;
                    pc = 3;
                    current = val;
                    return 1;
                }
                return FinishNodes(ref next);
            }

            private int FinishNodes(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                pc = 5;
                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                @enum = null;
                pc = 4;
                next = pacc.Result;
                return 2;
            }

            public override void Close()
            {
                Exception error = null;
                while (pc != 5)
                {
                    try
                    {
                        switch (pc)
                        {
                            case 2:
                            case 3:
                                pc = 5;
                                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                                break;
                        }
                        pc = 5;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        error = e is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : e;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            public override bool CheckClose
            {
                get
                {
                    return pc switch
                    {
                        1 => false,
                        2 => true,
                        3 => true,
                        _ => false,
                    };
                }
            }

            [DebuggerNonUserCode]
            public override ObjectIndexSearchResult<SymbolContext> LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
            {
                return new XmlPortTextSequence(options, name, nacc, pacc, null, 0, null);
            }
        }

        /// <summary>
        /// Fold callback for text XmlPort nodes. It ignores ctx and builds a text sequence from
        /// name, nacc and pacc.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortNodeNameIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            [DebuggerNonUserCode]
            internal XmlPortNodeNameIndexer(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier name, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                return new XmlPortTextSequence(options, name, nacc, pacc, null, 0, null);
            }
        }

        /// <summary>
        /// Yields a field element node, then every item of eacc.Result, then every item of
        /// nacc.Result, then continues with pacc.Result. Two enumerators are used one after the
        /// other, so at most one is open at any time.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        internal sealed class PositionSearchSequence : GeneratedSequenceBase<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;

            public Identifier name;

            /// <summary>
            /// Folded expression results. Source goes into the head node, and Result supplies the
            /// first group of yielded items.
            /// </summary>
            public Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc;

            public Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc;

            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            /// <summary>
            /// The position is stored in the head node, and it is kept so that GetFreshEnumerator
            /// can rebuild the same sequence.
            /// </summary>
            public Position Position;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum;

            /// <summary>
            /// Enumerator over nacc.Result. It is opened only after the expression enumerator has
            /// been disposed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<ObjectIndexSearchResult<SymbolContext>> enum0;

            /// <summary>
            /// 0 means not started and 1 means the head has been yielded. 2 and 3 walk expressions,
            /// and 4 and 5 walk nodes. 6 means the tail has been handed over, and 7 means done.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectIndexSearchResult<SymbolContext> current;

            public PositionSearchSequence(ObjectSymbolIndexOptions options, Identifier name, Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, Position p, IEnumerator<ObjectIndexSearchResult<SymbolContext>> @enum, IEnumerator<ObjectIndexSearchResult<SymbolContext>> enum0, int pc, ObjectIndexSearchResult<SymbolContext> current)
            {
                this.options = options;
                this.name = name;
                this.eacc = eacc;
                this.nacc = nacc;
                this.pacc = pacc;
                this.Position = p;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// For example, with one expression result, two node results and one property result,
            /// the items come out as the head, the expression, the two nodes, then the property
            /// from the tail.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                switch (pc)
                {
                    case 1:
                        @enum = eacc.Result.GetEnumerator();
                        pc = 2;
                        return YieldNextExpression(ref next);
                    case 2:
                        return StartNodes(ref next);
                    case 3:
                        return YieldNextExpression(ref next);
                    case 4:
                        return FinishNodes(ref next);
                    case 5:
                        return YieldNextNode(ref next);
                    case 6:
                        pc = 7;
                        break;
                    case 7:
                        break;
                    default:
                        pc = 1;
                        // The head node carries eacc.Source and Position. Properties, triggers and
                        // children are empty; those results follow as separate items.
                        current = ObjectIndexSearchResult<SymbolContext>.NewXmlPortFieldElementIndex(new XmlPortFieldElementIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, name, eacc.Source, Position, FSharpList<IAbstractXmlPortIndexNode<SymbolContext>>.Empty));
                        return 1;
                }
                current = null;
                return 0;
            }

            /// <summary>
            /// Yields the next expression result under state 3. When the expressions run out, it
            /// switches to the node phase.
            /// </summary>
            private int YieldNextExpression(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                if (@enum.MoveNext())
                {
                    var val = @enum.Current;
                    pc = 3;
                    current = val;
                    return 1;
                }
                return StartNodes(ref next);
            }

            /// <summary>
            /// pc is set to 7 around the Dispose so that a throwing Dispose leaves nothing for
            /// Close to release. pc becomes 4 only after enum0 has been opened.
            /// </summary>
            private int StartNodes(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                pc = 7;
                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                @enum = null;
                enum0 = nacc.Result.GetEnumerator();
                pc = 4;
                return YieldNextNode(ref next);
            }

            private int YieldNextNode(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                if (enum0.MoveNext())
                {
                    var val = enum0.Current;
                    pc = 5;
                    current = val;
                    return 1;
                }
                return FinishNodes(ref next);
            }

            /// <summary>
            /// Has the same disposal order as StartNodes, then hands pacc.Result over as the tail
            /// with return code 2.
            /// </summary>
            private int FinishNodes(ref IEnumerable<ObjectIndexSearchResult<SymbolContext>> next)
            {
                pc = 7;
                LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                enum0 = null;
                pc = 6;
                next = pacc.Result;
                return 2;
            }

            public override void Close()
            {
                Exception error = null;
                while (pc != 7)
                {
                    try
                    {
                        switch (pc)
                        {
                            case 2:
                            case 3:
                                pc = 7;
                                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                                break;
                            case 4:
                            case 5:
                                pc = 7;
                                LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                                break;
                        }
                        pc = 7;
                        current = null;
                    }
                    catch (Exception e)
                    {
                        error = e is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : e;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True while either enumerator is open, in states 2 to 5.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return pc switch
                    {
                        1 => false,
                        2 => true,
                        3 => true,
                        4 => true,
                        5 => true,
                        _ => false,
                    };
                }
            }

            [DebuggerNonUserCode]
            public override ObjectIndexSearchResult<SymbolContext> LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetFreshEnumerator()
            {
                return new PositionSearchSequence(options, name, eacc, nacc, pacc, Position, null, null, 0, null);
            }
        }

        /// <summary>
        /// Fold callback for XmlPort field elements. Its result is a function of Position rather
        /// than a sequence, so the position is supplied as a separate, later argument.
        /// </summary>
        [Serializable]
        internal sealed class IndexSearchState : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<Position, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>
        {
            public ObjectSymbolIndexOptions options;

            [DebuggerNonUserCode]
            internal IndexSearchState(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<Position, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> Invoke(ContainerLevel ctx, Identifier name, Folded<Expression, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> eacc, Folded<XmlPortNode, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> nacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                // Passes itself, ctx and every accumulator to PositionSearchFunc. No sequence is
                // created until that function is applied to a Position.
                return new PositionSearchFunc(options, this, ctx, name, eacc, nacc, pacc);
            }
        }
    }
}

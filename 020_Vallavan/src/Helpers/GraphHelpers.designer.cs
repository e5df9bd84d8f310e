using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Helpers;

internal static class GraphHelpers
{
    internal static bool
        ApplyFilter<Node, Prop>(
            FSharpFunc<Tuple<Node, Prop, Node>, bool> filter,
            Node o,
            Prop p,
            Node s
        ) =>
        filter.Invoke(new Tuple<Node, Prop, Node>(s, p, o));

    internal static result
        ApplyMap<Node, Prop, result>(
            FSharpFunc<Tuple<Node, Prop, Node>, result> map,
            Node o,
            Prop p,
            Node s
        ) =>
        map.Invoke(new Tuple<Node, Prop, Node>(s, p, o));

    internal static FSharpFunc<T, string>
        PrettyPrintFunc<T>() =>
        PrintfToString<T>.Instance;

    internal static void
        AppendTripleLine<Node, Prop>(
            FSharpFunc<Node, string> nodeSerializer,
            FSharpFunc<Prop, string> propSerializer,
            FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> format,
            StringBuilder sb,
            Vallavan.Basis.Graph.ValueTriple<Node, Prop> triple
        )
    {
        string subject =
            nodeSerializer.Invoke(triple.subjectNode);

        string property =
            propSerializer.Invoke(triple.propertyValue);

        string obj =
            nodeSerializer.Invoke(triple.objectNode);

        StringBuilder result =
            sb.AppendLine(FSharpFunc<string, string>.InvokeFast<string, string>(format, subject, property, obj));
    }

    internal static void AddNode<Node>(HashSet<Node> set, Node node)
    {
        bool result = set.Add(node);
    }

    internal static void RemoveNode<Node>(HashSet<Node> set, Node node)
    {
        bool result = set.Remove(node);
    }

    internal static void
        AddEdge<Node, Prop>(
            Vallavan.Basis.Graph.MutableDirectedLabeledGraph<Node, Prop> @this,
            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph,
            Node source,
            Prop prop,
            Node target
        )
    {
        if (graph.ContainsKey(source))
        {
            Dictionary<Prop, HashSet<Node>> db =
                graph[source];

            if (db.ContainsKey(prop))
            {
                db[prop].Add(target);
                return;
            }

            HashSet<Node> item =
                new HashSet<Node>(@this.nodeEq);

            item.Add(target);

            db[prop] = item;
            return;
        }

        HashSet<Node> item2 =
            new HashSet<Node>(@this.nodeEq);

        item2.Add(target);

        Dictionary<Prop, HashSet<Node>> item3 =
            new Dictionary<Prop, HashSet<Node>>(@this.propEq);

        item3[prop] = item2;
        graph[source] = item3;
    }

    [Serializable]
    internal sealed class TripleReverser<Node, Prop> : FSharpFunc<Vallavan.Basis.Graph.Triple<Node, Prop>, Vallavan.Basis.Graph.Triple<Node, Prop>>
    {
        [DebuggerNonUserCode]
        internal TripleReverser()
        {
        }

        public override Vallavan.Basis.Graph.Triple<Node, Prop> Invoke(Vallavan.Basis.Graph.Triple<Node, Prop> triple) =>
            new Vallavan.Basis.Graph.Triple<Node, Prop>(triple.objectNode, triple.propertyValue, triple.subjectNode);

        internal static readonly TripleReverser<Node, Prop> Identity =
            new TripleReverser<Node, Prop>();
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class NodeMembershipTest<Node>
    {
        public Node target;

        public NodeMembershipTest(Node target)
        {
            this.target = target;
        }

        internal bool Invoke(HashSet<Node> x) =>
            x.Contains(target);
    }

    [Serializable]
    internal sealed class TruePredicateFactory : FSharpTypeFunc
    {
        [DebuggerNonUserCode]
        internal TruePredicateFactory()
        {
        }

        [DebuggerNonUserCode]
        public override object Specialize<T>() =>
            new TruePredicate<T>(this);

        internal static readonly TruePredicateFactory Singleton =
            new TruePredicateFactory();
    }

    [Serializable]
    internal sealed class TruePredicate<T> : FSharpFunc<T, bool>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TruePredicateFactory Factory;

        [DebuggerNonUserCode]
        internal TruePredicate(TruePredicateFactory factory)
        {
            Factory = factory;
        }

        public override bool Invoke(T value) =>
            true;
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class OutboundTriples<Node, Prop> : GeneratedSequenceBase<Vallavan.Basis.Graph.Triple<Node, Prop>>
    {
        public Node source;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Prop prop;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<Prop, HashSet<Node>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Node> enum0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Vallavan.Basis.Graph.Triple<Node, Prop> current;

        public OutboundTriples(
            Node source,
            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph,
            Prop prop,
            IEnumerator<KeyValuePair<Prop, HashSet<Node>>> @enum,
            IEnumerator<Node> enum0,
            int pc,
            Vallavan.Basis.Graph.Triple<Node, Prop> current
        )
        {
            this.source = source;
            this.graph = graph;
            this.prop = prop;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.pc = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Vallavan.Basis.Graph.Triple<Node, Prop>> next)
        {
            const int AdvanceOuter = 0;
            const int CloseOuter = 1;
            const int CloseInner = 2;
            const int AdvanceInner = 3;
            const int Finished = 4;

            int step = pc;

            if (step < CloseOuter || step > Finished)
            {
                if (graph.TryGetValue(source, out Dictionary<Prop, HashSet<Node>> props))
                {
                    @enum = ((IEnumerable<KeyValuePair<Prop, HashSet<Node>>>)props)
                        .GetEnumerator();

                    pc = 1;
                    step = AdvanceOuter;
                }
                else
                {
                    step = Finished;
                }
            }

            while (true)
            {
                switch (step)
                {
                    case AdvanceOuter:
                        if (((IEnumerator)@enum).MoveNext())
                        {
                            KeyValuePair<Prop, HashSet<Node>> keyValuePair =
                                @enum.Current;

                            prop = keyValuePair.Key;

                            enum0 = ((IEnumerable<Node>)keyValuePair.Value)
                                .GetEnumerator();

                            pc = 2;
                            step = AdvanceInner;
                        }
                        else
                        {
                            step = CloseOuter;
                        }

                        break;

                    case AdvanceInner:
                        if (((IEnumerator)enum0).MoveNext())
                        {
                            Node target =
                                enum0.Current;

                            pc = 3;
                            current = new Vallavan.Basis.Graph.Triple<Node, Prop>(
                                source,
                                prop,
                                target
                            );

                            return 1;
                        }

                        step = CloseInner;
                        break;

                    case CloseInner:
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);

                        enum0 = null;
                        prop = default(Prop);
                        step = AdvanceOuter;
                        break;

                    case CloseOuter:
                        pc = 4;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);

                        @enum = null;
                        step = Finished;
                        break;

                    default:
                        pc = 4;
                        current = null;

                        return 0;
                }
            }
        }

        public override void Close()
        {
            Exception ex =
                null;

            while (pc != 4)
            {
                try
                {
                    if (pc == 2 || pc == 3)
                    {
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                    }

                    if (pc == 1)
                    {
                        pc = 4;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    pc = 4;

                    current = null;
                }
                catch (Exception ex2)
                {
                    object obj =
                        ex2 is RuntimeWrappedException
                            ? ((RuntimeWrappedException)ex2).WrappedException
                            : ex2;

                    ex =
                        (Exception)obj;
                }
            }

            if (ex is null)
            {
                return;
            }

            throw ex;
        }

        public override bool CheckClose =>
            pc switch
            {
                1 => true,
                2 => true,
                3 => true,
                _ => false
            };

        public override Vallavan.Basis.Graph.Triple<Node, Prop> LastGenerated =>
            current;

        [DebuggerNonUserCode]
        public override IEnumerator<Vallavan.Basis.Graph.Triple<Node, Prop>> GetFreshEnumerator()
        {
            Node item = source;

            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> item1 =
                graph;

            Prop prop = default(Prop);

            return new OutboundTriples<Node, Prop>(
                item,
                item1,
                prop,
                null,
                null,
                0,
                null
            );
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FilteredOutbound<Node, Prop, result> : GeneratedSequenceBase<result>
    {
        public Node source;

        public FSharpFunc<Tuple<Node, Prop, Node>, bool> filter;

        public FSharpFunc<Tuple<Node, Prop, Node>, result> map;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Prop prop;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<Prop, HashSet<Node>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Node> enum0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public result current;

        public FilteredOutbound(
            Node source,
            FSharpFunc<Tuple<Node, Prop, Node>, bool> filter,
            FSharpFunc<Tuple<Node, Prop, Node>, result> map,
            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph,
            Prop prop,
            IEnumerator<KeyValuePair<Prop, HashSet<Node>>> @enum,
            IEnumerator<Node> enum0,
            int pc,
            result current
        )
        {
            this.source = source;
            this.filter = filter;
            this.map = map;
            this.graph = graph;
            this.prop = prop;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.pc = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<result> next)
        {
            const int AdvanceOuter = 0;
            const int CloseOuter = 1;
            const int CloseInner = 2;
            const int AdvanceInner = 3;
            const int Finished = 4;

            int step = pc;

            if (step < CloseOuter || step > Finished)
            {
                if (graph.TryGetValue(source, out Dictionary<Prop, HashSet<Node>> props))
                {
                    @enum = ((IEnumerable<KeyValuePair<Prop, HashSet<Node>>>)props)
                        .GetEnumerator();

                    pc = 1;
                    step = AdvanceOuter;
                }
                else
                {
                    step = Finished;
                }
            }

            while (true)
            {
                switch (step)
                {
                    case AdvanceOuter:
                        if (((IEnumerator)@enum).MoveNext())
                        {
                            KeyValuePair<Prop, HashSet<Node>> keyValuePair =
                                @enum.Current;

                            prop = keyValuePair.Key;

                            enum0 = ((IEnumerable<Node>)keyValuePair.Value)
                                .GetEnumerator();

                            pc = 2;
                            step = AdvanceInner;
                        }
                        else
                        {
                            step = CloseOuter;
                        }

                        break;

                    case AdvanceInner:
                        if (((IEnumerator)enum0).MoveNext())
                        {
                            Node target =
                                enum0.Current;

                            if (filter.Invoke(new Tuple<Node, Prop, Node>(source, prop, target)))
                            {
                                pc = 3;
                                current = map.Invoke(new Tuple<Node, Prop, Node>(source, prop, target));
                                return 1;
                            }
                        }
                        else
                        {
                            step = CloseInner;
                        }

                        break;

                    case CloseInner:
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);

                        enum0 = null;
                        prop = default(Prop);
                        step = AdvanceOuter;
                        break;

                    case CloseOuter:
                        pc = 4;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);

                        @enum = null;
                        step = Finished;
                        break;

                    default:
                        pc = 4;
                        current = default(result);

                        return 0;
                }
            }
        }

        public override void Close()
        {
            Exception ex =
                null;

            while (pc != 4)
            {
                try
                {
                    if (pc == 2 || pc == 3)
                    {
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                    }

                    if (pc == 1)
                    {
                        pc = 4;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    pc = 4;

                    current = default(result);
                }
                catch (Exception ex2)
                {
                    object obj =
                        ex2 is RuntimeWrappedException
                            ? ((RuntimeWrappedException)ex2).WrappedException
                            : ex2;

                    ex =
                        (Exception)obj;
                }
            }

            if (ex is null)
            {
                return;
            }

            throw ex;
        }

        public override bool CheckClose =>
            pc switch
            {
                1 => true,
                2 => true,
                3 => true,
                _ => false
            };

        public override result LastGenerated =>
            current;

        [DebuggerNonUserCode]
        public override IEnumerator<result> GetFreshEnumerator()
        {
            Node item = source;

            FSharpFunc<Tuple<Node, Prop, Node>, bool> item1 =
                filter;

            FSharpFunc<Tuple<Node, Prop, Node>, result> item2 =
                map;

            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> item3 =
                graph;

            Prop prop = default(Prop);

            result current = default(result);

            return new FilteredOutbound<Node, Prop, result>(
                item,
                item1,
                item2,
                item3,
                prop,
                null,
                null,
                0,
                current
            );
        }
    }

    [Serializable]
    internal sealed class ComparerFunc<result> : OptimizedClosures.FSharpFunc<result, result, int>
    {
        public IComparer<result> comparer;

        [DebuggerNonUserCode]
        internal ComparerFunc(IComparer<result> comparer)
        {
            this.comparer = comparer;
        }

        public override int Invoke(result a, result b) =>
            comparer.Compare(a, b);
    }

    [Serializable]
    internal sealed class AcceptAllFactory : FSharpTypeFunc
    {
        [DebuggerNonUserCode]
        internal AcceptAllFactory()
        {
        }

        [DebuggerNonUserCode]
        public override object Specialize<T>() =>
            new AcceptAll<T>(this);

        internal static readonly AcceptAllFactory Singleton =
            new AcceptAllFactory();
    }

    [Serializable]
    internal sealed class AcceptAll<T> : FSharpFunc<T, bool>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AcceptAllFactory Factory;

        [DebuggerNonUserCode]
        internal AcceptAll(AcceptAllFactory factory)
        {
            Factory = factory;
        }

        public override bool Invoke(T value) =>
            true;
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class InboundTriples<Node, Prop> : GeneratedSequenceBase<Vallavan.Basis.Graph.Triple<Node, Prop>>
    {
        public Node target;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Prop prop;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<Prop, HashSet<Node>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Node> enum0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Vallavan.Basis.Graph.Triple<Node, Prop> current;

        public InboundTriples(
            Node target,
            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph,
            Prop prop,
            IEnumerator<KeyValuePair<Prop, HashSet<Node>>> @enum,
            IEnumerator<Node> enum0,
            int pc,
            Vallavan.Basis.Graph.Triple<Node, Prop> current
        )
        {
            this.target = target;
            this.graph = graph;
            this.prop = prop;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.pc = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Vallavan.Basis.Graph.Triple<Node, Prop>> next)
        {
            const int AdvanceOuter = 0;
            const int CloseOuter = 1;
            const int CloseInner = 2;
            const int AdvanceInner = 3;
            const int Finished = 4;

            int step = pc;

            if (step < CloseOuter || step > Finished)
            {
                if (graph.TryGetValue(target, out Dictionary<Prop, HashSet<Node>> props))
                {
                    @enum = ((IEnumerable<KeyValuePair<Prop, HashSet<Node>>>)props)
                        .GetEnumerator();

                    pc = 1;
                    step = AdvanceOuter;
                }
                else
                {
                    step = Finished;
                }
            }

            while (true)
            {
                switch (step)
                {
                    case AdvanceOuter:
                        if (((IEnumerator)@enum).MoveNext())
                        {
                            KeyValuePair<Prop, HashSet<Node>> keyValuePair =
                                @enum.Current;

                            prop = keyValuePair.Key;

                            enum0 = ((IEnumerable<Node>)keyValuePair.Value)
                                .GetEnumerator();

                            pc = 2;
                            step = AdvanceInner;
                        }
                        else
                        {
                            step = CloseOuter;
                        }

                        break;

                    case AdvanceInner:
                        if (((IEnumerator)enum0).MoveNext())
                        {
                            Node neighbour =
                                enum0.Current;

                            pc = 3;
                            current = new Vallavan.Basis.Graph.Triple<Node, Prop>(
                                neighbour,
                                prop,
                                target
                            );

                            return 1;
                        }

                        step = CloseInner;
                        break;

                    case CloseInner:
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);

                        enum0 = null;
                        prop = default(Prop);
                        step = AdvanceOuter;
                        break;

                    case CloseOuter:
                        pc = 4;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);

                        @enum = null;
                        step = Finished;
                        break;

                    default:
                        pc = 4;
                        current = null;

                        return 0;
                }
            }
        }

        public override void Close()
        {
            Exception ex =
                null;

            while (pc != 4)
            {
                try
                {
                    if (pc == 2 || pc == 3)
                    {
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                    }

                    if (pc == 1)
                    {
                        pc = 4;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    pc = 4;

                    current = null;
                }
                catch (Exception ex2)
                {
                    object obj =
                        ex2 is RuntimeWrappedException
                            ? ((RuntimeWrappedException)ex2).WrappedException
                            : ex2;

                    ex =
                        (Exception)obj;
                }
            }

            if (ex is null)
            {
                return;
            }

            throw ex;
        }

        public override bool CheckClose =>
            pc switch
            {
                1 => true,
                2 => true,
                3 => true,
                _ => false
            };

        public override Vallavan.Basis.Graph.Triple<Node, Prop> LastGenerated =>
            current;

        [DebuggerNonUserCode]
        public override IEnumerator<Vallavan.Basis.Graph.Triple<Node, Prop>> GetFreshEnumerator()
        {
            Node item = target;

            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> item1 =
                graph;

            Prop prop = default(Prop);

            return new InboundTriples<Node, Prop>(
                item,
                item1,
                prop,
                null,
                null,
                0,
                null
            );
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FilteredInbound<Node, Prop, result> : GeneratedSequenceBase<result>
    {
        public Node target;

        public FSharpFunc<Tuple<Node, Prop, Node>, bool> filter;

        public FSharpFunc<Tuple<Node, Prop, Node>, result> map;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Prop prop;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<Prop, HashSet<Node>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Node> enum0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public result current;

        public FilteredInbound(
            Node target,
            FSharpFunc<Tuple<Node, Prop, Node>, bool> filter,
            FSharpFunc<Tuple<Node, Prop, Node>, result> map,
            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> graph,
            Prop prop,
            IEnumerator<KeyValuePair<Prop, HashSet<Node>>> @enum,
            IEnumerator<Node> enum0,
            int pc,
            result current
        )
        {
            this.target = target;
            this.filter = filter;
            this.map = map;
            this.graph = graph;
            this.prop = prop;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.pc = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<result> next)
        {
            const int AdvanceOuter = 0;
            const int CloseOuter = 1;
            const int CloseInner = 2;
            const int AdvanceInner = 3;
            const int Finished = 4;

            int step = pc;

            if (step < CloseOuter || step > Finished)
            {
                if (graph.TryGetValue(target, out Dictionary<Prop, HashSet<Node>> props))
                {
                    @enum = ((IEnumerable<KeyValuePair<Prop, HashSet<Node>>>)props)
                        .GetEnumerator();

                    pc = 1;
                    step = AdvanceOuter;
                }
                else
                {
                    step = Finished;
                }
            }

            while (true)
            {
                switch (step)
                {
                    case AdvanceOuter:
                        if (((IEnumerator)@enum).MoveNext())
                        {
                            KeyValuePair<Prop, HashSet<Node>> keyValuePair =
                                @enum.Current;

                            prop = keyValuePair.Key;

                            enum0 = ((IEnumerable<Node>)keyValuePair.Value)
                                .GetEnumerator();

                            pc = 2;
                            step = AdvanceInner;
                        }
                        else
                        {
                            step = CloseOuter;
                        }

                        break;

                    case AdvanceInner:
                        if (((IEnumerator)enum0).MoveNext())
                        {
                            Node neighbour =
                                enum0.Current;

                            if (GraphHelpers.ApplyFilter<Node, Prop>(filter, target, prop, neighbour))
                            {
                                pc = 3;
                                current = GraphHelpers.ApplyMap<Node, Prop, result>(map, target, prop, neighbour);
                                return 1;
                            }
                        }
                        else
                        {
                            step = CloseInner;
                        }

                        break;

                    case CloseInner:
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);

                        enum0 = null;
                        prop = default(Prop);
                        step = AdvanceOuter;
                        break;

                    case CloseOuter:
                        pc = 4;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);

                        @enum = null;
                        step = Finished;
                        break;

                    default:
                        pc = 4;
                        current = default(result);

                        return 0;
                }
            }
        }

        public override void Close()
        {
            Exception ex =
                null;

            while (pc != 4)
            {
                try
                {
                    if (pc == 2 || pc == 3)
                    {
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                    }

                    if (pc == 1)
                    {
                        pc = 4;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    pc = 4;

                    current = default(result);
                }
                catch (Exception ex2)
                {
                    object obj =
                        ex2 is RuntimeWrappedException
                            ? ((RuntimeWrappedException)ex2).WrappedException
                            : ex2;

                    ex =
                        (Exception)obj;
                }
            }

            if (ex is null)
            {
                return;
            }

            throw ex;
        }

        public override bool CheckClose =>
            pc switch
            {
                1 => true,
                2 => true,
                3 => true,
                _ => false
            };

        public override result LastGenerated =>
            current;

        [DebuggerNonUserCode]
        public override IEnumerator<result> GetFreshEnumerator()
        {
            Node item = target;

            FSharpFunc<Tuple<Node, Prop, Node>, bool> item1 =
                filter;

            FSharpFunc<Tuple<Node, Prop, Node>, result> item2 =
                map;

            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> item3 =
                graph;

            Prop prop = default(Prop);

            result current = default(result);

            return new FilteredInbound<Node, Prop, result>(
                item,
                item1,
                item2,
                item3,
                prop,
                null,
                null,
                0,
                current
            );
        }
    }

    [Serializable]
    internal sealed class ResultComparer<result> : OptimizedClosures.FSharpFunc<result, result, int>
    {
        public IComparer<result> comparer;

        [DebuggerNonUserCode]
        internal ResultComparer(IComparer<result> comparer)
        {
            this.comparer = comparer;
        }

        public override int Invoke(result a, result b) =>
            comparer.Compare(a, b);
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class AllTriples<Node, Prop> : GeneratedSequenceBase<Tuple<Node, Prop, Node>>
    {
        public Dictionary<Node, Dictionary<Prop, HashSet<Node>>> g;

        public Node source;

        public Prop prop;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<Node, Dictionary<Prop, HashSet<Node>>>> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<Prop, HashSet<Node>>> enum0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Node> enum1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int pc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<Node, Prop, Node> current;

        public AllTriples(
            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> g,
            Node source,
            Prop prop,
            IEnumerator<KeyValuePair<Node, Dictionary<Prop, HashSet<Node>>>> @enum,
            IEnumerator<KeyValuePair<Prop, HashSet<Node>>> enum0,
            IEnumerator<Node> enum1,
            int pc,
            Tuple<Node, Prop, Node> current
        )
        {
            this.g = g;
            this.source = source;
            this.prop = prop;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.enum1 = enum1;
            this.pc = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Tuple<Node, Prop, Node>> next)
        {
            const int AdvanceOuter = 0;
            const int CloseOuter = 1;
            const int CloseMiddle = 2;
            const int CloseInner = 3;
            const int AdvanceInner = 4;
            const int Finished = 5;
            const int AdvanceMiddle = 6;

            int step = pc;

            if (step < CloseOuter || step > Finished)
            {
                @enum = ((IEnumerable<KeyValuePair<Node, Dictionary<Prop, HashSet<Node>>>>)g)
                    .GetEnumerator();

                pc = 1;
                step = AdvanceOuter;
            }

            while (true)
            {
                switch (step)
                {
                    case AdvanceOuter:
                        if (((IEnumerator)@enum).MoveNext())
                        {
                            KeyValuePair<Node, Dictionary<Prop, HashSet<Node>>> keyValuePair =
                                @enum.Current;

                            source = keyValuePair.Key;

                            enum0 = ((IEnumerable<KeyValuePair<Prop, HashSet<Node>>>)keyValuePair.Value)
                                .GetEnumerator();

                            pc = 2;
                            step = AdvanceMiddle;
                        }
                        else
                        {
                            step = CloseOuter;
                        }

                        break;

                    case AdvanceMiddle:
                        if (((IEnumerator)enum0).MoveNext())
                        {
                            KeyValuePair<Prop, HashSet<Node>> keyValuePair2 =
                                enum0.Current;

                            prop = keyValuePair2.Key;

                            enum1 = ((IEnumerable<Node>)keyValuePair2.Value)
                                .GetEnumerator();

                            pc = 3;
                            step = AdvanceInner;
                        }
                        else
                        {
                            step = CloseMiddle;
                        }

                        break;

                    case AdvanceInner:
                        if (((IEnumerator)enum1).MoveNext())
                        {
                            Node target =
                                enum1.Current;

                            pc = 4;
                            current = new Tuple<Node, Prop, Node>(
                                source,
                                prop,
                                target
                            );

                            return 1;
                        }

                        step = CloseInner;
                        break;

                    case CloseInner:
                        pc = 2;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum1);

                        enum1 = null;
                        prop = default(Prop);
                        step = AdvanceMiddle;
                        break;

                    case CloseMiddle:
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);

                        enum0 = null;
                        source = default(Node);
                        step = AdvanceOuter;
                        break;

                    case CloseOuter:
                        pc = 5;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);

                        @enum = null;
                        step = Finished;
                        break;

                    default:
                        pc = 5;
                        current = null;

                        return 0;
                }
            }
        }

        public override void Close()
        {
            Exception ex =
                null;

            while (pc != 5)
            {
                try
                {
                    if (pc != 0 && pc != 1 && pc != 2)
                    {
                        pc = 2;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum1);
                    }

                    if (pc == 2)
                    {
                        pc = 1;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                    }

                    if (pc == 1)
                    {
                        pc = 5;

                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }

                    pc = 5;

                    current = null;
                }
                catch (Exception ex2)
                {
                    object obj =
                        ex2 is RuntimeWrappedException
                            ? ((RuntimeWrappedException)ex2).WrappedException
                            : ex2;

                    ex =
                        (Exception)obj;
                }
            }

            if (ex is null)
            {
                return;
            }

            throw ex;
        }

        public override bool CheckClose =>
            pc switch
            {
                0 => false,
                5 => false,
                _ => true
            };

        public override Tuple<Node, Prop, Node> LastGenerated =>
            current;

        [DebuggerNonUserCode]
        public override IEnumerator<Tuple<Node, Prop, Node>> GetFreshEnumerator()
        {
            Dictionary<Node, Dictionary<Prop, HashSet<Node>>> item =
                g;

            Node source = default(Node);

            Prop prop = default(Prop);

            return new AllTriples<Node, Prop>(
                item,
                source,
                prop,
                null,
                null,
                null,
                0,
                null
            );
        }
    }

    [Serializable]
    internal sealed class TupleToTriple<Node, Prop> : FSharpFunc<Tuple<Node, Prop, Node>, Vallavan.Basis.Graph.Triple<Node, Prop>>
    {
        [DebuggerNonUserCode]
        internal TupleToTriple()
        {
        }

        public override Vallavan.Basis.Graph.Triple<Node, Prop> Invoke(Tuple<Node, Prop, Node> tupledArg)
        {
            Node subject = tupledArg.Item1;

            Prop property = tupledArg.Item2;

            Node target = tupledArg.Item3;

            return new Vallavan.Basis.Graph.Triple<Node, Prop>(
                subject,
                property,
                target
            );
        }

        internal static readonly TupleToTriple<Node, Prop> Instance =
            new TupleToTriple<Node, Prop>();
    }

    [Serializable]
    internal sealed class AcceptAnyLabel<Prop> : FSharpFunc<Prop, bool>
    {
        [DebuggerNonUserCode]
        internal AcceptAnyLabel()
        {
        }

        public override bool Invoke(Prop value) =>
            true;

        internal static readonly AcceptAnyLabel<Prop> Instance =
            new AcceptAnyLabel<Prop>();
    }

    [Serializable]
    internal sealed class AcceptAllLabels<Prop> : FSharpFunc<Prop, bool>
    {
        [DebuggerNonUserCode]
        internal AcceptAllLabels()
        {
        }

        public override bool Invoke(Prop value) =>
            true;

        internal static readonly AcceptAllLabels<Prop> Instance =
            new AcceptAllLabels<Prop>();
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class LabelCounter<Node, Prop>
    {
        public FSharpFunc<Prop, bool> filter;

        public LabelCounter(FSharpFunc<Prop, bool> filter)
        {
            this.filter = filter;
        }

        internal int Invoke(KeyValuePair<Prop, HashSet<Node>> x) =>
            filter.Invoke(x.Key) ? x.Value.Count : 0;
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CountingLabelSelector<Node, Prop>
    {
        public FSharpFunc<Prop, bool> filter;

        public CountingLabelSelector(FSharpFunc<Prop, bool> filter)
        {
            this.filter = filter;
        }

        internal int Invoke(KeyValuePair<Prop, HashSet<Node>> x) =>
            filter.Invoke(x.Key) ? x.Value.Count : 0;
    }

    [Serializable]
    internal sealed class IncidentEdgeFilter<Node, Prop> : FSharpFunc<Tuple<Node, Prop, Node>, bool>
    {
        public Vallavan.Basis.Graph.MutableDirectedLabeledGraph<Node, Prop> @this;

        public Node node;

        public bool inbound;

        public bool outbound;

        public override bool Invoke(Tuple<Node, Prop, Node> tupledArg)
        {
            Node subject = tupledArg.Item1;

            Prop property = tupledArg.Item2;

            Node target = tupledArg.Item3;

            if (inbound && this.@this.nodeEq.Equals(target, node))
            {
                return true;
            }

            return outbound && this.@this.nodeEq.Equals(subject, node);
        }
    }

    [Serializable]
    internal sealed class LabelOnlyFilter<Node, Prop> : FSharpFunc<Tuple<Node, Prop, Node>, bool>
    {
        public FSharpFunc<Prop, bool> filter;

        [DebuggerNonUserCode]
        internal LabelOnlyFilter(FSharpFunc<Prop, bool> filter)
        {
            this.filter = filter;
        }

        public override bool Invoke(Tuple<Node, Prop, Node> tupledArg)
        {
            Node subject = tupledArg.Item1;

            Prop property = tupledArg.Item2;

            Node target = tupledArg.Item3;

            return filter.Invoke(property);
        }
    }

    [Serializable]
    internal sealed class PrintfToString<T> : FSharpFunc<T, string>
    {
        [DebuggerNonUserCode]
        internal PrintfToString()
        {
        }

        public override string Invoke(T x) =>
            PrintfModule.PrintFormatToStringThen<string>(
                new PrintfFormat<string, Unit, string, string, T>(
                    "%A%P()",
                    new object[1] { x },
                    new Type[1] { typeof(T) }
                )
            );

        internal static readonly PrintfToString<T> Instance =
            new PrintfToString<T>();
    }

    [Serializable]
    internal sealed class ComposedStringFunc : FSharpFunc<string, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, string> inner;

        [DebuggerNonUserCode]
        internal ComposedStringFunc(FSharpFunc<string, string> inner)
        {
            this.inner = inner;
        }

        public override string Invoke(string value) =>
            inner.Invoke(value);
    }

    [Serializable]
    internal sealed class CurriedStringFunc2 : FSharpFunc<string, FSharpFunc<string, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<string, string>> inner;

        [DebuggerNonUserCode]
        internal CurriedStringFunc2(FSharpFunc<string, FSharpFunc<string, string>> inner)
        {
            this.inner = inner;
        }

        public override FSharpFunc<string, string> Invoke(string value) =>
            new ComposedStringFunc(inner.Invoke(value));
    }

    [Serializable]
    internal sealed class CurriedStringFunc3 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> inner;

        [DebuggerNonUserCode]
        internal CurriedStringFunc3(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> inner)
        {
            this.inner = inner;
        }

        public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string value) =>
            new CurriedStringFunc2(inner.Invoke(value));
    }

    [Serializable]
    internal sealed class TupleToValueTriple<Node, Prop> : FSharpFunc<Tuple<Node, Prop, Node>, Vallavan.Basis.Graph.ValueTriple<Node, Prop>>
    {
        [DebuggerNonUserCode]
        internal TupleToValueTriple()
        {
        }

        public override Vallavan.Basis.Graph.ValueTriple<Node, Prop> Invoke(Tuple<Node, Prop, Node> tupledArg)
        {
            Node subject = tupledArg.Item1;

            Prop property = tupledArg.Item2;

            Node target = tupledArg.Item3;

            return new Vallavan.Basis.Graph.ValueTriple<Node, Prop>(
                subject,
                property,
                target
            );
        }

        internal static readonly TupleToValueTriple<Node, Prop> Instance =
            new TupleToValueTriple<Node, Prop>();
    }

    [Serializable]
    internal sealed class TupleToReversedValueTriple<Node, Prop> : FSharpFunc<Tuple<Node, Prop, Node>, Vallavan.Basis.Graph.ValueTriple<Node, Prop>>
    {
        [DebuggerNonUserCode]
        internal TupleToReversedValueTriple()
        {
        }

        public override Vallavan.Basis.Graph.ValueTriple<Node, Prop> Invoke(Tuple<Node, Prop, Node> tupledArg)
        {
            Node subject = tupledArg.Item1;

            Prop property = tupledArg.Item2;

            Node target = tupledArg.Item3;

            return new Vallavan.Basis.Graph.ValueTriple<Node, Prop>(
                target,
                property,
                subject
            );
        }

        internal static readonly TupleToReversedValueTriple<Node, Prop> Instance =
            new TupleToReversedValueTriple<Node, Prop>();
    }

    [Serializable]
    internal sealed class UnvisitedFilter<Node, Prop> : FSharpFunc<Tuple<Node, Prop, Node>, bool>
    {
        public HashSet<Node> visited;

        [DebuggerNonUserCode]
        internal UnvisitedFilter(HashSet<Node> visited)
        {
            this.visited = visited;
        }

        public override bool Invoke(Tuple<Node, Prop, Node> tupledArg)
        {
            Node subject = tupledArg.Item1;

            Prop property = tupledArg.Item2;

            Node target = tupledArg.Item3;

            return !visited.Contains(target);
        }
    }

    [Serializable]
    internal sealed class TupleTarget<Node, Prop> : FSharpFunc<Tuple<Node, Prop, Node>, Node>
    {
        [DebuggerNonUserCode]
        internal TupleTarget()
        {
        }

        public override Node Invoke(Tuple<Node, Prop, Node> tupledArg)
        {
            Node subject = tupledArg.Item1;

            Prop property = tupledArg.Item2;

            Node target = tupledArg.Item3;

            return target;
        }

        internal static readonly TupleTarget<Node, Prop> Instance =
            new TupleTarget<Node, Prop>();
    }

    [Serializable]
    internal sealed class NodeComparerFunc<Node> : OptimizedClosures.FSharpFunc<Node, Node, int>
    {
        public IComparer<Node> comparer;

        [DebuggerNonUserCode]
        internal NodeComparerFunc(IComparer<Node> comparer)
        {
            this.comparer = comparer;
        }

        public override int Invoke(Node x, Node y) =>
            comparer.Compare(x, y);
    }

    [Serializable]
    internal sealed class NodeSetMembership<Node> : FSharpFunc<Node, bool>
    {
        public HashSet<Node> nodesToSortAsSet;

        [DebuggerNonUserCode]
        internal NodeSetMembership(HashSet<Node> nodesToSortAsSet)
        {
            this.nodesToSortAsSet = nodesToSortAsSet;
        }

        public override bool Invoke(Node item) =>
            nodesToSortAsSet.Contains(item);
    }

    [Serializable]
    internal sealed class TripleHead<Node, Prop> : FSharpFunc<Vallavan.Basis.Graph.Triple<Node, Prop>, Node>
    {
        [DebuggerNonUserCode]
        internal TripleHead()
        {
        }

        public override Node Invoke(Vallavan.Basis.Graph.Triple<Node, Prop> triple) =>
            triple.objectNode;

        internal static readonly TripleHead<Node, Prop> Instance =
            new TripleHead<Node, Prop>();
    }

    [Serializable]
    internal sealed class SuccessorNodes<Node, Prop> : FSharpFunc<Node, IEnumerable<Node>>
    {
        public Vallavan.Basis.Graph.MutableDirectedLabeledGraph<Node, Prop> @this;

        public override IEnumerable<Node> Invoke(Node node) =>
            SeqModule.Map<Vallavan.Basis.Graph.Triple<Node, Prop>, Node>(
                TripleHead<Node, Prop>.Instance,
                this.@this.SequentialSearchFrom(node)
            );
    }
}

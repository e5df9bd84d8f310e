/*
 * Represents a node as a three-case union: an empty node, a pair of nodes in sequence, or an
 * AbstractXmlPortNode with its ImmutableArray of Position values. Because the constructors are
 * internal, callers build values only through XmlPortNodeEmpty, NewXmlPortNodeSequence and
 * NewXmlPortNode, and they read the case back through the Is properties or Tag. The
 * CompilationMapping attributes give each case its index and each field its case and slot, so
 * FSharp.Core reflection and %A printing treat the class as a union. ToString and the debugger
 * display both go through that printing.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.Syntax
{
    /// <summary>
    /// Equals and comparison are not overridden, so two nodes are equal only when they are the same
    /// instance, even if they hold the same items.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [NoComparison]
    [NoEquality]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class XmlPortNode
    {
        /// <summary>
        /// Case 1. Each instance holds two child nodes, so a run of nodes nests as a binary tree
        /// whose leaves may be the empty case or positioned nodes.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(XmlPortNode.SequenceDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class XmlPortNodeSequence : XmlPortNode
        {
            /// <summary>
            /// The field is hidden from the debugger because SequenceDebugView shows the same pair
            /// as Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly System.ValueTuple<XmlPortNode, XmlPortNode> item;

            /// <summary>
            /// The dependency keeps XmlPortNode's fields and properties when the assembly is
            /// trimmed, so reflection over the union still finds them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlPortNode))]
            [DebuggerNonUserCode]
            internal XmlPortNodeSequence(System.ValueTuple<XmlPortNode, XmlPortNode> item) : base() => this.item = item;

            /// <summary>
            /// The arguments 1, 0 map this property to field 0 of case 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public System.ValueTuple<XmlPortNode, XmlPortNode> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
        // reads the fields of case XmlPortNode from the union type.
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        internal (AbstractXmlPortNode, ImmutableArray<Position>) XmlPortNodeItem => ((XmlPortNodeWithPositions)this).Item;

        /// <summary>
        /// Case 2, exposed as the case NewXmlPortNode and IsXmlPortNode. The pair keeps an abstract
        /// node together with the positions it was found at.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(XmlPortNode.WithPositionsDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class XmlPortNodeWithPositions : XmlPortNode
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly System.ValueTuple<AbstractXmlPortNode, System.Collections.Immutable.ImmutableArray<Position>> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlPortNode))]
            [DebuggerNonUserCode]
            internal XmlPortNodeWithPositions(System.ValueTuple<AbstractXmlPortNode, ImmutableArray<Position>> item) : base() => this.item = item;

            /// <summary>
            /// This mapping matches the base-class XmlPortNodeItem, so field lookups by class or by
            /// union type resolve to the same pair.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public System.ValueTuple<AbstractXmlPortNode, System.Collections.Immutable.ImmutableArray<Position>> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 0 carries no data. The public static property hands out one shared instance of it.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(XmlPortNode.EmptyNodeDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _XmlPortNodeEmpty : XmlPortNode
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlPortNode))]
            [DebuggerNonUserCode]
            internal _XmlPortNodeEmpty() : base() { }
        }

        /// <summary>
        /// This shared instance is created once when the type initialises, and XmlPortNodeEmpty
        /// returns it every time.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly XmlPortNode _unique_XmlPortNodeEmpty = new _XmlPortNodeEmpty();

        /// <summary>
        /// Because the constructor is internal, other assemblies cannot derive new cases from this
        /// class.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlPortNode))]
        [DebuggerNonUserCode]
        internal XmlPortNode() : base() { }

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static XmlPortNode XmlPortNodeEmpty
        {
            // The getter is marked as union case 0, which is how FSharp.Core finds the empty case
            // on a field-less union.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get { return _unique_XmlPortNodeEmpty; }
        }
        /// <summary>
        /// The test is by type, not by reference to the shared instance, so an empty node built
        /// with the internal constructor also counts as empty.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsXmlPortNodeEmpty
        {
            [DebuggerNonUserCode]
            get { return this is _XmlPortNodeEmpty; }
        }

        /// <summary>
        /// The tuple is stored as given, and neither child is checked for null.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static XmlPortNode NewXmlPortNodeSequence(System.ValueTuple<XmlPortNode, XmlPortNode> item) => new XmlPortNodeSequence(item);
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsXmlPortNodeSequence
        {
            [DebuggerNonUserCode]
            get { return this is XmlPortNodeSequence; }
        }

        /// <summary>
        /// The case named XmlPortNode is backed by the nested class XmlPortNodeWithPositions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static XmlPortNode NewXmlPortNode(System.ValueTuple<AbstractXmlPortNode, System.Collections.Immutable.ImmutableArray<Position>> item) => new XmlPortNodeWithPositions(item);
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsXmlPortNode
        {
            [DebuggerNonUserCode]
            get { return this is XmlPortNodeWithPositions; }
        }

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Cases are tested from the highest tag down, and anything else falls to 0. For
                // example, NewXmlPortNodeSequence((a, b)).Tag fails the first test, passes the
                // second and returns 1, while XmlPortNodeEmpty returns 0.
                return this.IsXmlPortNode
                ? 2
                : this.IsXmlPortNodeSequence
                ? 1
                : 0;
            }
        }
        [SpecialName]
        [DebuggerNonUserCode]
        internal string __DebugDisplay()
        {
            // FSharp.Core's structured %A formatting prints the value for the DebuggerDisplay
            // attribute. The flag and precision shape that output, which differs from ToString's
            // plain %+A.
            return ExtraTopLevelOperators
            .PrintFormatToString(new PrintfFormat<FSharpFunc<XmlPortNode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// This gives the same answer as IsXmlPortNodeEmpty. A sequence whose two children are both
        /// empty is still not empty, because only the node's own case is checked.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return this is _XmlPortNodeEmpty
                ? true
                : false;
            }
        }

        /// <summary>
        /// A fresh format object is built on every call, and the %+A structured printer walks the
        /// whole tree, so cost grows with the size of the node.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<XmlPortNode, string>, Unit, string, string, XmlPortNode>("%+A")).Invoke(this);

        /// <summary>
        /// This is the debugger proxy for the empty case. It holds the node and has no fields to
        /// show.
        /// </summary>
        [SpecialName]
        internal class EmptyNodeDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal _XmlPortNodeEmpty _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlPortNode))]
            [DebuggerNonUserCode]
            public EmptyNodeDebugView(_XmlPortNodeEmpty obj) : base() => _obj = obj;
        }

        /// <summary>
        /// This debugger proxy shows the hidden pair of the sequence case as a single browsable
        /// Item.
        /// </summary>
        [SpecialName]
        internal class SequenceDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal XmlPortNodeSequence _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlPortNode))]
            [DebuggerNonUserCode]
            public SequenceDebugView(XmlPortNodeSequence obj) : base() => _obj = obj;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public System.ValueTuple<XmlPortNode, XmlPortNode> Item
            {
                [DebuggerNonUserCode]
                get => _obj.item;
            }
        }

        /// <summary>
        /// This debugger proxy shows the hidden abstract node and its positions as Item.
        /// </summary>
        [SpecialName]
        internal class WithPositionsDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal XmlPortNodeWithPositions _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
                | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlPortNode))]
            [DebuggerNonUserCode]
            public WithPositionsDebugView(XmlPortNodeWithPositions obj) : base() => _obj = obj;

            /// <summary>
            /// It carries the same case 2 field mapping as the property on
            /// XmlPortNodeWithPositions, so the proxy lines up with the case it views.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public System.ValueTuple<AbstractXmlPortNode, System.Collections.Immutable.ImmutableArray<Position>> Item
            {
                [DebuggerNonUserCode]
                get => _obj.item;
            }
        }
    }
}

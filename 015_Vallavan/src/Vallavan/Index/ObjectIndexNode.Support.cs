/*
 * Supplies shared helpers for the object index nodes: a counter cell starting at 0 with a function
 * object kept beside it, small list and option utilities, cached predicates that classify
 * procedure annotations, and methods that grow node trees by appending children. The search
 * sequence classes get constructors that take every captured argument, their open enumerators, a
 * program counter and the current result, so an iteration's whole state is set in one call. Child
 * lists may be null before the first append, and each append treats null as empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Index
{
    /// <summary>Startup values of the C/AL node module: the shared id counter and the function that advances it.</summary>
    internal static class ObjectIndexNodeCounter
    {
        /// <summary>
        /// Mutable cell shared by every reader of this class; it holds 0 when the type initializes.
        /// </summary>
        internal static readonly FSharpRef<int> Cell = new FSharpRef<int>(0);
        internal static readonly FSharpFunc<Unit, int> Next = Vallavan.Index.ObjectIndexNode.NextId.Instance;
    }
}

namespace Vallavan.Index
{
    public static partial class ObjectIndexNode
    {
        /// <summary>An option as a sequence of zero or one item.</summary>
        internal static IEnumerable<T> OptionToSeq<T>(FSharpOption<T> x) =>
            x == null ? Array.Empty<T>() : new[] { x.Value };

        /// <summary>True when the searched field names and the key's field names are the same list (names compare case-insensitively).</summary>
        internal static bool FieldNamesEqual(FSharpList<string> searchFields, FSharpList<string> keyFields)
        {
            // Walks both lists in step; for example ["No.", "Name"] against ["no.", "NAME"] passes
            // every head and returns true, while order counts, so ["Name", "No."] against ["No.",
            // "Name"] fails on the first pair.
            var a = searchFields;
            var b = keyFields;
            while (!a.IsEmpty && !b.IsEmpty)
            {
                if (!string.Equals(a.Head, b.Head, StringComparison.OrdinalIgnoreCase))
                    return false;
                a = a.Tail;
                b = b.Tail;
            }
            // Both lists must run out together: ["No."] against ["No.", "Name"] leaves b non-empty
            // and gives false, while two empty lists give true.
            return a.IsEmpty && b.IsEmpty;
        }

        /// <summary>
        /// Holds one shared predicate per type argument, taken from the annotation class's static
        /// instance.
        /// </summary>
        internal static class IsEventSubscriberFunc<T>
        {
            internal static readonly FSharpFunc<AnnotationIndexNode<T>, bool> Instance = IsEventSubscriberAnnotation<T>.Instance;
        }

        internal static class IsEventPublisherFunc<T>
        {
            internal static readonly FSharpFunc<AnnotationIndexNode<T>, bool> Instance = IsEventPublisherAnnotation<T>.Instance;
        }

        /// <summary>[IntegrationEvent] and [BusinessEvent] (C/AL: [Integration] and [Business]) make a procedure an event publisher.</summary>
        internal sealed class IsEventPublisherAnnotation<c> : FSharpFunc<AnnotationIndexNode<c>, bool>
        {
            public override bool Invoke(AnnotationIndexNode<c> node)
            {
                // The identifier is turned into the compared text by
                // SyntaxExtensions.__n9d3aebed79002da700a06ee0.
                string name = SyntaxExtensions.__n9d3aebed79002da700a06ee0(node.Annotation.Identifier);
                // Any other name, such as "EventSubscriber", returns false; matching ignores case,
                // so "businessevent" counts.
                return string.Equals(name, "IntegrationEvent", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(name, "BusinessEvent", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(name, "Integration", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(name, "Business", StringComparison.OrdinalIgnoreCase);
            }
            /// <summary>
            /// The predicate keeps no state, so one instance per type argument serves every call.
            /// </summary>
            internal static readonly IsEventPublisherAnnotation<c> Instance = new IsEventPublisherAnnotation<c>();
        }

        public partial class AnnotationIndexNode<c>
        {
            public Annotation Annotation => annotation;
        }

        public partial class ActionIndexNode<c>
        {
            /// <summary>A missing level counts as 0.</summary>
            public int Level => level == null ? 0 : level.Value;
            /// <summary>Hangs an action one level deeper under this one, keeping source order.</summary>
            public void AddAction(ActionIndexNode<c> child) => subactions = ListModule.Append(subactions ?? FSharpList<ActionIndexNode<c>>.Empty, FSharpList<ActionIndexNode<c>>.Cons(child, FSharpList<ActionIndexNode<c>>.Empty));
        }

        public partial class PageControlIndexNode<c>
        {
            /// <summary>A missing level counts as 0.</summary>
            public int Level => level == null ? 0 : level.Value;
            /// <summary>
            /// Appends at the end to keep source order; ListModule.Append copies the existing list,
            /// so adding n children one by one costs time quadratic in n.
            /// </summary>
            public void AddSubControl(PageControlIndexNode<c> child) => subitems = ListModule.Append(subitems ?? FSharpList<PageControlIndexNode<c>>.Empty, FSharpList<PageControlIndexNode<c>>.Cons(child, FSharpList<PageControlIndexNode<c>>.Empty));
        }

        public partial class MenuNodeIndexNode<c>
        {
            /// <summary>
            /// Same append rule as for sub-controls: a null list becomes empty first, and the child
            /// goes last.
            /// </summary>
            public void AddMenuNode(MenuNodeIndexNode<c> child) => subitems = ListModule.Append(subitems ?? FSharpList<MenuNodeIndexNode<c>>.Empty, FSharpList<MenuNodeIndexNode<c>>.Cons(child, FSharpList<MenuNodeIndexNode<c>>.Empty));
        }

        public partial class FormControlIndexNode<c>
        {
            /// <summary>The control's source text, when it was kept.</summary>
            internal FSharpOption<string> node;
        }

        internal sealed partial class KeySearchSequence<c>
        {
            /// <summary>
            /// Stores the node, name function, field list, key enumerator, program counter and
            /// current result exactly as passed; nothing is checked or reset here.
            /// </summary>
            public KeySearchSequence(ObjectIndexNode<c> @this, FSharpFunc<Identifier, string> name, FSharpList<string> searchFields, IEnumerator<KeyIndexNode<c>> @enum, int pc, ObjectIndexSearchResult<c> current)
            {
                this.@this = @this;
                this.name = name;
                this.searchFields = searchFields;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }
        }

        internal sealed partial class MembersNamedSequence<c>
        {
            /// <summary>
            /// Same storing pattern with seven result enumerators; the fields are set in parameter
            /// order.
            /// </summary>
            public MembersNamedSequence(ObjectIndexNode<c> @this, string name, IEnumerator<ObjectIndexSearchResult<c>> @enum, IEnumerator<ObjectIndexSearchResult<c>> enum0, IEnumerator<ObjectIndexSearchResult<c>> enum1, IEnumerator<ObjectIndexSearchResult<c>> enum2, IEnumerator<ObjectIndexSearchResult<c>> enum3, IEnumerator<ObjectIndexSearchResult<c>> enum4, IEnumerator<ObjectIndexSearchResult<c>> enum5, int pc, ObjectIndexSearchResult<c> current)
            {
                this.@this = @this; this.name = name; this.@enum = @enum; this.enum0 = enum0; this.enum1 = enum1; this.enum2 = enum2;
                this.enum3 = enum3; this.enum4 = enum4; this.enum5 = enum5; this.pc = pc; this.current = current;
            }
        }

        internal sealed partial class GlobalMembersNamedSequence<c>
        {
            /// <summary>
            /// The global variant carries three enumerators instead of seven.
            /// </summary>
            public GlobalMembersNamedSequence(ObjectIndexNode<c> @this, string name, IEnumerator<ObjectIndexSearchResult<c>> @enum, IEnumerator<ObjectIndexSearchResult<c>> enum0, IEnumerator<ObjectIndexSearchResult<c>> enum1, int pc, ObjectIndexSearchResult<c> current)
            {
                this.@this = @this; this.name = name; this.@enum = @enum; this.enum0 = enum0; this.enum1 = enum1; this.pc = pc; this.current = current;
            }
        }
    }
}

/*
 * Tracks nesting while walking a JSON symbol file, using a stack of frames that each hold a
 * nesting depth, an optional section and an object container. The depth properties and the start
 * and end checks compare a reader's token type and depth against the top frame, so they need a
 * non-empty stack, where `Peek` throws; `TryPeek` is the non-throwing probe. `PushNext` opens a
 * child frame two levels deeper with no section and an empty container. `SetSection` labels the
 * top frame, `AddObject` records an object in its container, and `Pop` hands back a finished
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Index
{
    [Serializable]
    internal class StateStack
    {
        internal Stack<StateStackFrame> stack;
        /// <summary>
        /// For a top frame at depth 2, `TypeDepth`, `ObjectOrNamespaceDepth` and
        /// `ObjectPropertyDepth` give 2, 3 and 4.
        /// </summary>
        internal int TypeDepth => this.stack.Peek().nestingDepth;

        internal int ObjectOrNamespaceDepth
        {
            get
            {
                return this.stack.Peek().nestingDepth + 1;
            }
        }

        internal int ObjectPropertyDepth
        {
            get
            {
                return this.stack.Peek().nestingDepth + 2;
            }
        }

        internal bool IsNamespaces
        {
            get
            {
                var section = this.stack.Peek().sectionValue;
                return section.IsValueSome && section.Item is Section._Namespaces;
            }
        }

        internal bool IsObjectType
        {
            get
            {
                var section = this.stack.Peek().sectionValue;
                return section.IsValueSome && section.Item is Section.ObjectType;
            }
        }

        internal bool IsNamespaceStart(JsonTokenType tokenType, int depth)
        {
            // With the top frame at depth 2 and a namespaces section set, a `StartObject` at depth
            // 3 matches, while one at depth 4 does not.
            return (tokenType == JsonTokenType.StartObject && this.IsNamespaces && depth == this.stack.Peek().nestingDepth + 1);
        }

        internal bool IsNamespaceEnd(JsonTokenType tokenType, int depth)
        {
            // No section is checked here. A frame at depth 4 matches `EndObject` at depth 3, which
            // is the depth where a parent at 2 accepts a namespace `StartObject`, since `PushNext`
            // adds 2.
            return (tokenType == JsonTokenType.EndObject && depth == this.stack.Peek().nestingDepth + 1 - 2);
        }

        internal bool IsObjectStart(JsonTokenType tokenType, int depth)
        {
            return (tokenType == JsonTokenType.StartObject && this.IsObjectType && depth == this.stack.Peek().nestingDepth + 1);
        }

        internal bool IsObjectEnd(JsonTokenType tokenType, int depth)
        {
            // `Utf8JsonReader` reports an `EndObject` at the same depth as its `StartObject`, so
            // this mirrors `IsObjectStart`.
            return (tokenType == JsonTokenType.EndObject && this.IsObjectType && depth == this.stack.Peek().nestingDepth + 1);
        }
        internal FSharpValueOption<Vallavan.Syntax.ObjectType> TryObjectType
        {
            get
            {
                var f = this.stack.Peek().sectionValue;
                // Both an unset section and a non-object-type section yield `ValueNone`.
                if (f.IsValueNone)
                {
                    return FSharpValueOption<Vallavan.Syntax.ObjectType>.ValueNone;
                }
                if (f.Item is Section.ObjectType o)
                {
                    return FSharpValueOption<Vallavan.Syntax.ObjectType>.NewValueSome(o.item);
                }
                else
                {
                    return FSharpValueOption<Vallavan.Syntax.ObjectType>.ValueNone;
                }
            }
        }
        internal void PushNext()
        {
            // Child container keys compare ordinal-ignore-case, so names differing only in letter
            // case share one entry.
            this.stack.Push(new StateStackFrame(this.stack.Peek().nestingDepth + 2, FSharpValueOption<Section>.ValueNone, new ObjectContainer(new List<Tuple<ObjectReference, JsonPosition>>(), new Dictionary<string, ObjectContainer>(StringComparer.OrdinalIgnoreCase))));
        }

        internal StateStackFrame Pop()
        {
            return this.stack.Pop();
        }

        internal FSharpValueOption<StateStackFrame> TryPeek()
        {
            StateStackFrame x = null;

            if (stack.TryPeek(out x))
            {
                return FSharpValueOption<StateStackFrame>.NewValueSome(x);
            }
            else
            {
                return FSharpValueOption<StateStackFrame>.ValueNone;
            }
        }

        internal StateStackFrame Peek()
        {
            return stack.Peek();
        }

        internal void AddObject(ObjectReference oref, JsonPosition position)
        {
            var top = stack.Peek();
            // Appends without any duplicate check, keeping insertion order.
            top.containerValue.objectList.Add(new Tuple<ObjectReference, JsonPosition>(oref, position));
        }

        internal void SetSection(Section section)
        {
            // Replaces any section the top frame already had.
            stack.Peek().Section = FSharpValueOption<Section>.NewValueSome(section);
        }
    }

}

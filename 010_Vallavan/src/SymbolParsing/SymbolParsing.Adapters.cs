/*
 * Small helpers for symbol parsing. Two singleton function objects project control and action
 * choices into a partition choice for Seq.partition. PermissionString formats a permission bitmask
 * as letters. ObjectInfoSequence lazily walks an object container tree, depth first.
 * FailInvalidChangeKind throws for unknown change kind codes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.SymbolReference;
using Vallavan.SymbolReference.Index;

namespace SymbolParsing
{
    /// <summary>Projections that Seq.partition uses to split control choices into controls and areas.</summary>
    internal static class ControlChoiceAdapters
    {
        /// <summary>
        /// Stateless, so the shared Instance can be passed anywhere a projection is needed.
        /// </summary>
        [Serializable]
        internal sealed class ControlOrAreaSelector : FSharpFunc<ControlChoice, PartitionChoice<PageControl, PageControlArea>>
        {
            internal static readonly ControlOrAreaSelector Instance = new ControlOrAreaSelector();

            /// <summary>
            /// Only returns the choice's own ControlOrArea value; the partition itself happens in
            /// Seq.partition.
            /// </summary>
            public override PartitionChoice<PageControl, PageControlArea> Invoke(ControlChoice choice) => choice.ControlOrArea;
        }
    }

    /// <summary>Projections that Seq.partition uses to split action choices into actions and areas.</summary>
    internal static class ActionChoiceAdapters
    {
        /// <summary>
        /// Like the control selector, it holds no state and is used through Instance.
        /// </summary>
        [Serializable]
        internal sealed class ActionOrAreaSelector : FSharpFunc<ActionChoice, PartitionChoice<PageAction, PageActionArea>>
        {
            internal static readonly ActionOrAreaSelector Instance = new ActionOrAreaSelector();

            public override PartitionChoice<PageAction, PageActionArea> Invoke(ActionChoice choice) => choice.ActionOrArea;
        }
    }

    /// <summary>
    /// The permission letters of a permission value: bits 0-4 grant Read, Insert, Modify, Delete and
    /// Execute directly (upper case), bits 5-9 the same indirectly (lower case); "" when none is set.
    /// </summary>
    internal static class PermissionString
    {
        /// <summary>
        /// For each letter i, the direct bit i is tested before the indirect bit i+5, so a letter
        /// appears at most once. For example, 34 sets bits 1 and 5 and gives "rI", while 33 sets
        /// bits 0 and 5 and gives just "R".
        /// </summary>
        internal static string Build(int value)
        {
            const string letters = "RIMDX";
            var builder = new StringBuilder(letters.Length);
            for (var i = 0; i < letters.Length; i++)
            {
                if ((value & (1 << i)) != 0)
                    builder.Append(letters[i]);
                else if ((value & (1 << (i + letters.Length))) != 0)
                    builder.Append(char.ToLowerInvariant(letters[i]));
            }
            return builder.ToString();
        }
    }

    internal static class ObjectIndexing
    {
        /// <summary>
        /// The objects of a container tree, depth first: a container's own objects (with
        /// owningNamespace) before those of its child namespaces, whose names are dotted onto it.
        /// </summary>
        [Serializable]
        internal sealed class ObjectInfoSequence : GeneratedSequenceBase<SymbolIndexObjectInfo>
        {
            /// <summary>
            /// Together with owningNamespace, this is all a fresh enumerator needs. The enumerator
            /// fields below are made lazily by GenerateNext.
            /// </summary>
            public ObjectContainer container;
            public FSharpValueOption<string> owningNamespace;
            public IEnumerator<Tuple<ObjectReference, JsonPosition>> objects;
            public IEnumerator<KeyValuePair<string, ObjectContainer>> namespaces;
            public SymbolIndexObjectInfo current;
            public int pc;

            public ObjectInfoSequence(ObjectContainer container, FSharpValueOption<string> owningNamespace,
                IEnumerator<Tuple<ObjectReference, JsonPosition>> objects, IEnumerator<KeyValuePair<string, ObjectContainer>> namespaces,
                SymbolIndexObjectInfo current, int pc, IEnumerable<SymbolIndexObjectInfo> _)
            {
                this.container = container;
                this.owningNamespace = owningNamespace;
                this.objects = objects;
                this.namespaces = namespaces;
                this.current = current;
                this.pc = pc;
            }

            /// <summary>pc: 0 not started, 1 in own objects, 2 in child namespaces, 3 done.</summary>
            public override int GenerateNext(ref IEnumerable<SymbolIndexObjectInfo> next)
            {
                if (pc == 0)
                {
                    // Own objects are enumerated first, so they come before any child namespace's
                    // objects.
                    objects = container.objectList.GetEnumerator();
                    pc = 1;
                }
                if (pc == 1)
                {
                    if (objects.MoveNext())
                    {
                        current = new SymbolIndexObjectInfo(objects.Current.Item1, objects.Current.Item2, owningNamespace);
                        return 1;
                    }
                    // The object enumerator is released before namespaces opens, so at most one of
                    // the two is live at a time.
                    objects.Dispose();
                    objects = null;
                    namespaces = container.namespaceMap.GetEnumerator();
                    pc = 2;
                }
                if (pc == 2)
                {
                    if (namespaces.MoveNext())
                    {
                        var child = namespaces.Current;
                        // A child "B" under owningNamespace "A" gets "A.B"; at the root, where
                        // owningNamespace is absent, it is just "B".
                        var childNamespace = owningNamespace.IsSome ? owningNamespace.Item + "." + child.Key : child.Key;
                        next = child.Value.AllObjects(FSharpValueOption<string>.NewValueSome(childNamespace));
                        // pc stays 2, so once the child sequence is used up, the next call goes on
                        // to the following namespace.
                        return 2;
                    }
                    // Close sets pc to 3, and execution then falls through to report the end with
                    // 0.
                    Close();
                }
                current = null;
                return 0;
            }

            public override void Close()
            {
                objects?.Dispose();
                namespaces?.Dispose();
                objects = null;
                namespaces = null;
                current = null;
                pc = 3;
            }

            /// <summary>
            /// True only while an enumerator may be open, which tells the sequence machinery that
            /// Close has work to do.
            /// </summary>
            public override bool CheckClose => pc == 1 || pc == 2;

            public override SymbolIndexObjectInfo LastGenerated => current;

            /// <summary>
            /// Starts again from pc 0 with the same container and prefix, so each enumeration walks
            /// the whole tree independently.
            /// </summary>
            public override IEnumerator<SymbolIndexObjectInfo> GetFreshEnumerator() =>
                new ObjectInfoSequence(container, owningNamespace, null, null, null, 0, null);
        }
    }
}

namespace Vallavan.SymbolReference
{
    public static partial class ChangeKindExtensions
    {
        /// <summary>
        /// Never returns; the ChangeKind return type only lets it stand where a change kind value
        /// is expected.
        /// </summary>
        internal static ChangeKind FailInvalidChangeKind(int value, Unit _) =>
            throw new ArgumentOutOfRangeException(nameof(value), value, "Unknown change kind code.");
    }
}

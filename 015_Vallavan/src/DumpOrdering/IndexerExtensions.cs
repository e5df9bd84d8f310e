/*
 * Supplies the comparison functions and small helpers that put dump output in a fixed order. Most
 * comparers are two-argument F# closures: each runs both operands through a shared DumpWriter's
 * Format and compares the resulting strings with AL.Comparer, so the order follows the printed
 * text rather than the raw values. A few comparers hold no writer; they compare raw names or Guids
 * and are shared through a static Instance. DependencyTupleCurry and DependencyTupleSorter build
 * the same kind of comparison one argument at a time, and the last types undo an indent level or
 * test index nodes.
 */
namespace DumpOrdering
{
    using System;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;
    using Vallavan.Basis.Graph;
    using Vallavan.FileSystem;
    using Vallavan.Index;
    using Vallavan.Syntax;
    using Vallavan.Workspace;

    internal static partial class DumpComparers
    {
        /// <summary>
        /// Deriving from OptimizedClosures.FSharpFunc lets F# callers pass both arguments in one
        /// Invoke call instead of going through a chain of one-argument closures.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceSorter : OptimizedClosures.FSharpFunc<ObjectReference, ObjectReference, int>
        {
            /// <summary>
            /// Must be assigned before Invoke runs, since a null writer makes every comparison
            /// throw NullReferenceException. The resulting order depends entirely on how this
            /// writer formats each reference.
            /// </summary>
            public DumpWriter writer;

            public override int Invoke(ObjectReference x, ObjectReference y)
            {
                // References that format to identical text compare as 0, so their relative order
                // is left to whatever sort routine calls this.
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class ObjectReferenceOrderer : OptimizedClosures.FSharpFunc<ObjectReference, ObjectReference, int>
        {
            public DumpWriter writer;

            public override int Invoke(ObjectReference x, ObjectReference y)
            {
                // Compares in the same way as ObjectReferenceSorter: format both references, then
                // compare the two strings.
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class StringSorter : OptimizedClosures.FSharpFunc<string, string, int>
        {
            public DumpWriter writer;

            public override int Invoke(string x, string y)
            {
                // Even plain strings pass through Format first, so the order reflects their
                // printed form rather than their raw characters.
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class GuidSorter : OptimizedClosures.FSharpFunc<Guid, Guid, int>
        {
            public DumpWriter writer;

            public override int Invoke(Guid x, Guid y)
            {
                // Guids are ordered by their formatted text, not by Guid.CompareTo;
                // GuidOrdinalSorter below compares the Guid values themselves.
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class QualifiedReferenceSorter : OptimizedClosures.FSharpFunc<QualifiedObjectReference, QualifiedObjectReference, int>
        {
            public DumpWriter writer;

            public override int Invoke(QualifiedObjectReference x, QualifiedObjectReference y)
            {
                // Each qualified reference is formatted as a whole, so every part that Format
                // prints takes part in the comparison.
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class ObjectReferenceComparer : OptimizedClosures.FSharpFunc<ObjectReference, ObjectReference, int>
        {
            public DumpWriter writer;

            public override int Invoke(ObjectReference x, ObjectReference y)
            {
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class ObjectSymbolNodeSorter : OptimizedClosures.FSharpFunc<ObjectSymbolIndexNode, ObjectSymbolIndexNode, int>
        {
            public DumpWriter writer;

            public override int Invoke(ObjectSymbolIndexNode x, ObjectSymbolIndexNode y)
            {
                // Nodes are compared only through their formatted text, and nodes that print alike
                // compare as 0.
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class QualifiableDependencySorter : OptimizedClosures.FSharpFunc<Triple<QualifiableObjectReference, ObjectDependencyType>, Triple<QualifiableObjectReference, ObjectDependencyType>, int>
        {
            public DumpWriter writer;

            public override int Invoke(Triple<QualifiableObjectReference, ObjectDependencyType> x, Triple<QualifiableObjectReference, ObjectDependencyType> y)
            {
                // The reference and the dependency type are formatted together as one triple
                // string and compared once, not field by field.
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class GuidStringTripleSorter : OptimizedClosures.FSharpFunc<Triple<Guid, string>, Triple<Guid, string>, int>
        {
            public DumpWriter writer;

            public override int Invoke(Triple<Guid, string> x, Triple<Guid, string> y)
            {
                // Compares field by field, in priority order: Subject first, then Property, then
                // Object. A later field is consulted only when every earlier field has formatted
                // to equal text.
                int bySubject = AL.Comparer.Compare(writer.Format(x.Subject), writer.Format(y.Subject));
                if (bySubject != 0)
                {
                    return bySubject;
                }

                // Example: if both Subjects format to the same text and the Properties format to
                // "a" and "b", this returns a negative value and Object is never formatted.
                int byProperty = AL.Comparer.Compare(writer.Format(x.Property), writer.Format(y.Property));
                if (byProperty != 0)
                {
                    return byProperty;
                }

                // Reached only when Subject and Property are both tied, so Object decides the
                // final result.
                return AL.Comparer.Compare(writer.Format(x.Object), writer.Format(y.Object));
            }
        }

        [Serializable]
        internal sealed class GuidOrderer : OptimizedClosures.FSharpFunc<Guid, Guid, int>
        {
            public DumpWriter writer;

            public override int Invoke(Guid x, Guid y)
            {
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class ObjectReferenceRanker : OptimizedClosures.FSharpFunc<ObjectReference, ObjectReference, int>
        {
            public DumpWriter writer;

            public override int Invoke(ObjectReference x, ObjectReference y)
            {
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed partial class DependencyTupleSorter : FSharpFunc<Tuple<string, ObjectDependencyType>, int>
        {
            /// <summary>
            /// The curried wrapper sets these three fields to the left operand, and the tuple
            /// passed to Invoke supplies the right operand.
            /// </summary>
            public DumpWriter writer;
            public string leftName;
            public ObjectDependencyType leftType;

            public override int Invoke(Tuple<string, ObjectDependencyType> tupledArg)
            {
                string rightName = tupledArg.Item1;
                ObjectDependencyType rightType = tupledArg.Item2;

                // The names are formatted before they are compared, so the name order matches the
                // dump text.
                int byName = AL.Comparer.Compare(writer.Format(leftName), writer.Format(rightName));
                if (byName != 0)
                {
                    return byName;
                }

                // Ties on name fall back to the enum's underlying integers. For example, left 1
                // against right 2 gives -1, and equal types give 0.
                return ((int)leftType).CompareTo((int)rightType);
            }
        }

        [Serializable]
        internal sealed class DependencyTupleCurry : FSharpFunc<Tuple<string, ObjectDependencyType>, FSharpFunc<Tuple<string, ObjectDependencyType>, int>>
        {
            public DumpWriter writer;

            /// <summary>
            /// Takes the left tuple and returns a closure that waits for the right tuple, which is
            /// the curried two-argument form built by hand.
            /// </summary>
            public override FSharpFunc<Tuple<string, ObjectDependencyType>, int> Invoke(Tuple<string, ObjectDependencyType> tupledArg)
            {
                string name = tupledArg.Item1;
                ObjectDependencyType type = tupledArg.Item2;
                // A new sorter is created on every call, carrying this writer together with the
                // left name and type.
                return new DependencyTupleSorter(writer, name, type);
            }
        }

        [Serializable]
        internal sealed class GuidRanker : OptimizedClosures.FSharpFunc<Guid, Guid, int>
        {
            public DumpWriter writer;

            public override int Invoke(Guid x, Guid y)
            {
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class ObjectSymbolEntrySorter : OptimizedClosures.FSharpFunc<KeyValuePair<QualifiedObjectReference, ObjectSymbolIndexNode>, KeyValuePair<QualifiedObjectReference, ObjectSymbolIndexNode>, int>
        {
            public DumpWriter writer;

            public override int Invoke(KeyValuePair<QualifiedObjectReference, ObjectSymbolIndexNode> x, KeyValuePair<QualifiedObjectReference, ObjectSymbolIndexNode> y)
            {
                // Only the keys decide the order; the ObjectSymbolIndexNode values are never
                // examined, so entries with equally formatted keys tie.
                return AL.Comparer.Compare(writer.Format(x.Key), writer.Format(y.Key));
            }
        }

        [Serializable]
        internal sealed class QualifiableSymbolEntrySorter : OptimizedClosures.FSharpFunc<KeyValuePair<QualifiableObjectReference, ObjectSymbolIndexNode>, KeyValuePair<QualifiableObjectReference, ObjectSymbolIndexNode>, int>
        {
            public DumpWriter writer;

            public override int Invoke(KeyValuePair<QualifiableObjectReference, ObjectSymbolIndexNode> x, KeyValuePair<QualifiableObjectReference, ObjectSymbolIndexNode> y)
            {
                // Same key-only ordering as ObjectSymbolEntrySorter, applied to qualifiable keys.
                return AL.Comparer.Compare(writer.Format(x.Key), writer.Format(y.Key));
            }
        }

        [Serializable]
        internal sealed class GuidSequencer : OptimizedClosures.FSharpFunc<Guid, Guid, int>
        {
            public DumpWriter writer;

            public override int Invoke(Guid x, Guid y)
            {
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class StringOrdinalSorter : OptimizedClosures.FSharpFunc<string, string, int>
        {
            /// <summary>
            /// The sorter holds no state, so every caller can share this single instance.
            /// </summary>
            internal static readonly StringOrdinalSorter Instance = new StringOrdinalSorter();

            internal StringOrdinalSorter()
            {
            }

            public override int Invoke(string x, string y)
            {
                // Raw strings are compared with no writer involved, so formatting has no effect on
                // this order.
                return AL.Comparer.Compare(x, y);
            }
        }

        [Serializable]
        internal sealed class GuidOrdinalSorter : OptimizedClosures.FSharpFunc<Guid, Guid, int>
        {
            internal static readonly GuidOrdinalSorter Instance = new GuidOrdinalSorter();

            internal GuidOrdinalSorter()
            {
            }

            public override int Invoke(Guid x, Guid y)
            {
                // Boxing sends the call to StringComparer.Compare(object, object). Because the
                // operands are not strings, that overload falls back to IComparable, so the order
                // is Guid.CompareTo's value order and not any text form.
                return AL.Comparer.Compare((object)x, (object)y);
            }
        }

        [Serializable]
        internal sealed class GuidFormatSorter : OptimizedClosures.FSharpFunc<Guid, Guid, int>
        {
            public DumpWriter writer;

            public override int Invoke(Guid x, Guid y)
            {
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class ObjectReferenceFormatSorter : OptimizedClosures.FSharpFunc<ObjectReference, ObjectReference, int>
        {
            public DumpWriter writer;

            public override int Invoke(ObjectReference x, ObjectReference y)
            {
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class CompilationUnitSorter : OptimizedClosures.FSharpFunc<CompilationUnitInfo, CompilationUnitInfo, int>
        {
            public DumpWriter writer;

            public override int Invoke(CompilationUnitInfo x, CompilationUnitInfo y)
            {
                // The comparer is read once here and used for the single comparison below.
                StringComparer comparer = AL.Comparer;
                FilePath leftPath = x.Filestamp.Path;
                // Only the Name of each unit's Filestamp path is compared. Units whose path Names
                // format alike compare equal regardless of the rest of the path.
                string leftName = writer.Format(leftPath.Name);
                FilePath rightPath = y.Filestamp.Path;
                return comparer.Compare(leftName, writer.Format(rightPath.Name));
            }
        }

        [Serializable]
        internal sealed class QualifiableReferenceSorter : OptimizedClosures.FSharpFunc<QualifiableObjectReference, QualifiableObjectReference, int>
        {
            public DumpWriter writer;

            public override int Invoke(QualifiableObjectReference x, QualifiableObjectReference y)
            {
                return AL.Comparer.Compare(writer.Format(x), writer.Format(y));
            }
        }

        [Serializable]
        internal sealed class NavObjectNameSorter : OptimizedClosures.FSharpFunc<NavObjectInfo, NavObjectInfo, int>
        {
            public DumpWriter writer;

            public override int Invoke(NavObjectInfo x, NavObjectInfo y)
            {
                // Objects are ordered by their formatted NameReference alone; no other field of
                // NavObjectInfo affects the result.
                return AL.Comparer.Compare(writer.Format(x.NameReference), writer.Format(y.NameReference));
            }
        }

        [Serializable]
        internal sealed class FilePathNameSorter : OptimizedClosures.FSharpFunc<FilePath, FilePath, int>
        {
            internal static readonly FilePathNameSorter Instance = new FilePathNameSorter();

            internal FilePathNameSorter()
            {
            }

            public override int Invoke(FilePath x, FilePath y)
            {
                // Compares the raw Name strings without formatting them. FilePathNameSorterAlt and
                // FilePathNameSorterOther below apply the same rule.
                return AL.Comparer.Compare(x.Name, y.Name);
            }
        }

        [Serializable]
        internal sealed class FilePathNameSorterAlt : OptimizedClosures.FSharpFunc<FilePath, FilePath, int>
        {
            internal static readonly FilePathNameSorterAlt Instance = new FilePathNameSorterAlt();

            internal FilePathNameSorterAlt()
            {
            }

            public override int Invoke(FilePath x, FilePath y)
            {
                return AL.Comparer.Compare(x.Name, y.Name);
            }
        }

        [Serializable]
        internal sealed class FilePathNameSorterOther : OptimizedClosures.FSharpFunc<FilePath, FilePath, int>
        {
            internal static readonly FilePathNameSorterOther Instance = new FilePathNameSorterOther();

            internal FilePathNameSorterOther()
            {
            }

            public override int Invoke(FilePath x, FilePath y)
            {
                return AL.Comparer.Compare(x.Name, y.Name);
            }
        }

        [Serializable]
        internal sealed class DumpIndentScope : IDisposable
        {
            /// <summary>
            /// Must be set before disposal; the scope calls only this writer's indent.
            /// </summary>
            public DumpWriter writer;

            void IDisposable.Dispose()
            {
                // Disposing lowers the indent by one level. A using block therefore ends one level
                // shallower than where the writer stood at disposal.
                writer.indent(-1);
            }
        }
    }

    internal static class ObjectSymbolPredicates
    {
        [Serializable]
        internal sealed class NodeMatchPredicate : FSharpFunc<ObjectSymbolIndexNode, bool>
        {
            /// <summary>
            /// The node that later candidates are matched against by identity.
            /// </summary>
            public ObjectSymbolIndexNode node;

            internal NodeMatchPredicate(ObjectSymbolIndexNode node)
            {
                this.node = node;
            }

            public override bool Invoke(ObjectSymbolIndexNode existingNode)
            {
                // Uses reference identity, so a distinct node with equal contents does not match;
                // only this exact instance does.
                return ReferenceEquals(node, existingNode);
            }
        }

        [Serializable]
        internal sealed class ModuleIdPredicate : FSharpFunc<ObjectSymbolIndexNode, bool>
        {
            /// <summary>
            /// The Guid that each node's options value is tested against.
            /// </summary>
            public Guid moduleId;

            internal ModuleIdPredicate(Guid moduleId)
            {
                this.moduleId = moduleId;
            }

            public override bool Invoke(ObjectSymbolIndexNode node)
            {
                // Reads the Guid from the node's options; a node matches when that Guid equals
                // moduleId.
                Guid nodeModuleId = node.options.anu;
                return nodeModuleId.Equals(moduleId);
            }
        }
    }
}

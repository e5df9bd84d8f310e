/*
 * Supplies the two-argument comparison functions a DumpWriter passes to F# sorting, so each
 * collection it dumps comes out in a fixed order, plus a disposable that steps indentation back.
 * Most comparers hold the writer in @this, run both values through one of its Format overloads and
 * compare the two strings with StringComparer.OrdinalIgnoreCase, so items are ordered by the text
 * they print as rather than by their own equality. A few stateless comparers compare raw strings
 * or FilePath names and are shared through a static Instance. DependencyTupleCurry splits one
 * tuple comparison into two calls, returning a DependencyTupleComparer that holds the first tuple.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Basis.Graph;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Workspace;

namespace DependencyClosures {
    /// <summary>
    /// Each nested class is an F# function value; the two-argument ones derive from
    /// OptimizedClosures.FSharpFunc so F# code can call Invoke(x, y) in one step instead of
    /// applying one argument at a time.
    /// </summary>
    internal static class DumpComparers {
        internal sealed class ObjectReferenceComparer : OptimizedClosures.FSharpFunc<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference, int> {
            /// <summary>
            /// The writer whose Format output decides the order; it must be assigned before Invoke
            /// runs, because Invoke dereferences it.
            /// </summary>
            public DumpWriter @this;

            /// <summary>
            /// Case is ignored but no culture rules apply, so "Sales" and "sales" compare as 0, and
            /// "apple" sorts before "Banana" even though a case-sensitive ordinal comparison would
            /// put 'B' (66) ahead of 'a' (97).
            /// </summary>
            public override int Invoke (Vallavan.Syntax.ObjectReference x, Vallavan.Syntax.ObjectReference y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class ObjectReferenceSorter : OptimizedClosures.FSharpFunc<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference, int> {
            public DumpWriter @this;

            public override int Invoke (Vallavan.Syntax.ObjectReference x, Vallavan.Syntax.ObjectReference y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class StringFormatComparer : OptimizedClosures.FSharpFunc<string, string, int> {
            public DumpWriter @this;

            public override int Invoke (string x, string y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class GuidFormatComparer : OptimizedClosures.FSharpFunc<Guid, Guid, int> {
            public DumpWriter @this;

            public override int Invoke (Guid x, Guid y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class QualifiedReferenceComparer : OptimizedClosures.FSharpFunc<QualifiedObjectReference, QualifiedObjectReference, int> {
            public DumpWriter @this;

            public override int Invoke (QualifiedObjectReference x, QualifiedObjectReference y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class ObjectReferenceKeyComparer : OptimizedClosures.FSharpFunc<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference, int> {
            public DumpWriter @this;

            public override int Invoke (Vallavan.Syntax.ObjectReference x, Vallavan.Syntax.ObjectReference y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class SymbolNodeComparer : OptimizedClosures.FSharpFunc<ObjectSymbolIndexNode, ObjectSymbolIndexNode, int> {
            public DumpWriter @this;

            public override int Invoke (ObjectSymbolIndexNode x, ObjectSymbolIndexNode y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class DependencyTripleComparer : OptimizedClosures.FSharpFunc<Triple<QualifiableObjectReference, ObjectDependencyType>, Triple<QualifiableObjectReference, ObjectDependencyType>, int> {
            public DumpWriter @this;

            public override int Invoke (Triple<QualifiableObjectReference, ObjectDependencyType> x, Triple<QualifiableObjectReference, ObjectDependencyType> y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class SubjectPropertyObjectComparer : OptimizedClosures.FSharpFunc<Triple<Guid, string>, Triple<Guid, string>, int> {
            public DumpWriter @this;

            /// <summary>
            /// Orders lexicographically: Subject first, Property only when the subjects tie, and
            /// Object only when both tie. For example, if the subjects format equal and the
            /// properties are "Name" and "name", those also tie, so the result comes from comparing
            /// the formatted Object values.
            /// </summary>
            public override int Invoke (Triple<Guid, string> x, Triple<Guid, string> y) {
                var subjectOrder = StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x.Subject), this.@this.Format(y.Subject));

                return subjectOrder switch {
                    0 => StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x.Property), this.@this.Format(y.Property)) switch {
                        0 => StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x.Object), this.@this.Format(y.Object)),
                        var propertyOrder => propertyOrder,
                    },
                    _ => subjectOrder,
                };
            }
        }

        internal sealed class GuidOrderComparer : OptimizedClosures.FSharpFunc<Guid, Guid, int> {
            public DumpWriter @this;

            public override int Invoke (Guid x, Guid y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class ReferenceOrderComparer : OptimizedClosures.FSharpFunc<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference, int> {
            public DumpWriter @this;

            public override int Invoke (Vallavan.Syntax.ObjectReference x, Vallavan.Syntax.ObjectReference y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed partial class DependencyTupleComparer : FSharpFunc<Tuple<string, ObjectDependencyType>, int> {
            public DumpWriter @this;
            public string Name;
            public ObjectDependencyType DependencyType;

            /// <summary>
            /// Compares the captured tuple (Name, DependencyType) against the argument tuple, so
            /// the sign matches comparing the first tuple to the second as DependencyTupleCurry
            /// received them; names decide first, on formatted text with case ignored.
            /// </summary>
            public override int Invoke (Tuple<string, ObjectDependencyType> tupledArg) {
                var name = tupledArg.Item1;
                var dependencyType = tupledArg.Item2;
                var nameOrder = StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(this.Name), this.@this.Format(name));

                if (nameOrder != 0) {
                    return nameOrder;
                }

                // Only equal names reach this tie-break on the enum's underlying integers, so for
                // "Item" and "ITEM" an entry whose type has value 1 sorts before one with value 3.
                return ((int)this.DependencyType).CompareTo((int)dependencyType);
            }
        }

        internal sealed class DependencyTupleCurry : FSharpFunc<Tuple<string, ObjectDependencyType>, FSharpFunc<Tuple<string, ObjectDependencyType>, int>> {
            public DumpWriter @this;

            /// <summary>
            /// Applying the first tuple yields a comparer holding it, and applying that comparer to
            /// the second tuple gives the int, so a curried call f a b equals comparing a to b.
            /// </summary>
            public override FSharpFunc<Tuple<string, ObjectDependencyType>, int> Invoke (Tuple<string, ObjectDependencyType> tupledArg) =>
                new DependencyTupleComparer(this.@this, tupledArg.Item1, tupledArg.Item2);
        }

        internal sealed class GuidSortComparer : OptimizedClosures.FSharpFunc<Guid, Guid, int> {
            public DumpWriter @this;

            public override int Invoke (Guid x, Guid y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class NodeEntryComparer : OptimizedClosures.FSharpFunc<KeyValuePair<QualifiedObjectReference, ObjectSymbolIndexNode>, KeyValuePair<QualifiedObjectReference, ObjectSymbolIndexNode>, int> {
            public DumpWriter @this;

            /// <summary>
            /// Only the keys are formatted and compared; the ObjectSymbolIndexNode values play no
            /// part, so entries whose keys print the same compare as 0 whatever their nodes.
            /// </summary>
            public override int Invoke (KeyValuePair<QualifiedObjectReference, ObjectSymbolIndexNode> x, KeyValuePair<QualifiedObjectReference, ObjectSymbolIndexNode> y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x.Key), this.@this.Format(y.Key));
        }

        internal sealed class QualifiableNodeEntryComparer : OptimizedClosures.FSharpFunc<KeyValuePair<QualifiableObjectReference, ObjectSymbolIndexNode>, KeyValuePair<QualifiableObjectReference, ObjectSymbolIndexNode>, int> {
            public DumpWriter @this;

            public override int Invoke (KeyValuePair<QualifiableObjectReference, ObjectSymbolIndexNode> x, KeyValuePair<QualifiableObjectReference, ObjectSymbolIndexNode> y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x.Key), this.@this.Format(y.Key));
        }

        internal sealed class GuidOrderer : OptimizedClosures.FSharpFunc<Guid, Guid, int> {
            public DumpWriter @this;

            public override int Invoke (Guid x, Guid y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class OrdinalStringComparer : OptimizedClosures.FSharpFunc<string, string, int> {
            internal OrdinalStringComparer () {
            }

            public override int Invoke (string x, string y) =>
                StringComparer.OrdinalIgnoreCase.Compare(x, y);

            internal static readonly OrdinalStringComparer Instance = new OrdinalStringComparer();
        }

        internal sealed class GuidOrdinalComparer : OptimizedClosures.FSharpFunc<Guid, Guid, int> {
            internal GuidOrdinalComparer () {
            }

            /// <summary>
            /// The Guids reach the object overload of Compare, since no Guid overload exists, and
            /// are not turned into text first, unlike the Format-based Guid comparers above.
            /// </summary>
            public override int Invoke (Guid x, Guid y) =>
                StringComparer.OrdinalIgnoreCase.Compare(x, y);

            internal static readonly GuidOrdinalComparer Instance = new GuidOrdinalComparer();
        }

        internal sealed class GuidFormatSorter : OptimizedClosures.FSharpFunc<Guid, Guid, int> {
            public DumpWriter @this;

            public override int Invoke (Guid x, Guid y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class ReferenceSorter : OptimizedClosures.FSharpFunc<Vallavan.Syntax.ObjectReference, Vallavan.Syntax.ObjectReference, int> {
            public DumpWriter @this;

            public override int Invoke (Vallavan.Syntax.ObjectReference x, Vallavan.Syntax.ObjectReference y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class CompilationUnitNameComparer : OptimizedClosures.FSharpFunc<CompilationUnitInfo, CompilationUnitInfo, int> {
            public DumpWriter @this;

            /// <summary>
            /// Units are ordered by the formatted Filestamp.Path.Name alone, so two units whose
            /// path names format the same compare as 0.
            /// </summary>
            public override int Invoke (CompilationUnitInfo x, CompilationUnitInfo y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x.Filestamp.Path.Name), this.@this.Format(y.Filestamp.Path.Name));
        }

        internal sealed class QualifiableReferenceComparer : OptimizedClosures.FSharpFunc<QualifiableObjectReference, QualifiableObjectReference, int> {
            public DumpWriter @this;

            public override int Invoke (QualifiableObjectReference x, QualifiableObjectReference y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x), this.@this.Format(y));
        }

        internal sealed class AlObjectNameComparer : OptimizedClosures.FSharpFunc<AlObjectInfo, AlObjectInfo, int> {
            public DumpWriter @this;

            /// <summary>
            /// Objects are ordered by their formatted NameReference only; no other AlObjectInfo
            /// field breaks ties.
            /// </summary>
            public override int Invoke (AlObjectInfo x, AlObjectInfo y) =>
                StringComparer.OrdinalIgnoreCase.Compare(this.@this.Format(x.NameReference), this.@this.Format(y.NameReference));
        }

        internal sealed class FileNameComparer : OptimizedClosures.FSharpFunc<FilePath, FilePath, int> {
            internal FileNameComparer () {
            }

            /// <summary>
            /// FilePath values are compared by their Name text directly, without Format, ignoring
            /// case; the three file-name comparers behave identically and each keeps its own
            /// Instance.
            /// </summary>
            public override int Invoke (FilePath x, FilePath y) =>
                StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);

            internal static readonly FileNameComparer Instance = new FileNameComparer();
        }

        internal sealed class FileNameSorter : OptimizedClosures.FSharpFunc<FilePath, FilePath, int> {
            internal FileNameSorter () {
            }

            public override int Invoke (FilePath x, FilePath y) =>
                StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);

            internal static readonly FileNameSorter Instance = new FileNameSorter();
        }

        internal sealed class FileNameOrderer : OptimizedClosures.FSharpFunc<FilePath, FilePath, int> {
            internal FileNameOrderer () {
            }

            public override int Invoke (FilePath x, FilePath y) =>
                StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);

            internal static readonly FileNameOrderer Instance = new FileNameOrderer();
        }

        /// <summary>
        /// Disposing this object, as at the end of a using block, calls the writer's indent with
        /// -1.
        /// </summary>
        internal sealed class IndentScope : IDisposable {
            /// <summary>
            /// Kept out of debugger variable windows, so inspecting the scope does not expand the
            /// writer behind it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DumpWriter @this;

            /// <summary>
            /// Implemented explicitly, so Dispose is reachable only through IDisposable, which is
            /// how a using statement calls it; disposing twice passes -1 twice.
            /// </summary>
            void IDisposable.Dispose () => this.@this.indent(-1);
        }
    }
}

/*
 * Builds the descriptor stream for a PrioritizedUnionObjectStore scan out of F# closures.
 * UnionScanner scans store1 and routes each descriptor through IntrinsicReferenceRemover, which
 * emits it unchanged but strikes table references from a shared HashSet. Once that scan ends,
 * IntrinsicReferenceSeq turns whatever references remain in the set into descriptors.
 * IntrinsicReferenceCollector adds references to a set of the same kind. Every closure given the
 * same set works on that one instance, so the order of adding, removing and enumerating decides
 * what the trailing part of the stream contains.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace MirrorSupport {
    static class ScanPipelineClosures {
        [Serializable]
        internal sealed class IntrinsicReferenceCollector : FSharpFunc<Vallavan.Syntax.ObjectDescriptor, Unit> {
            public HashSet<ObjectReference> intrinsicTableReferences;

            [DebuggerNonUserCode]
            internal IntrinsicReferenceCollector(HashSet<ObjectReference> intrinsicTableReferences) {
                this.intrinsicTableReferences = intrinsicTableReferences;
            }

            /// <summary>
            /// HashSet.Add ignores a reference already present, so repeated descriptors leave a
            /// single entry.
            /// </summary>
            public override Unit Invoke(Vallavan.Syntax.ObjectDescriptor x) {
                intrinsicTableReferences.Add(x.Reference);
                // F# represents the unit value as null, so returning null is the unit result.
                return null;
            }
        }

        [Serializable]
        internal sealed class SingletonDescriptorSeq : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor>> {
            public Vallavan.Syntax.ObjectDescriptor odesc;

            [DebuggerNonUserCode]
            internal SingletonDescriptorSeq(Vallavan.Syntax.ObjectDescriptor odesc) {
                this.odesc = odesc;
            }

            /// <summary>
            /// Runs only when the enclosing Delay is started, so the one-element sequence is
            /// created only once the combined stream reaches this point.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Invoke(Unit unitVar) {
                return AsyncSeq.singleton<Vallavan.Syntax.ObjectDescriptor>(odesc);
            }
        }

        [Serializable]
        internal sealed class IntrinsicReferenceRemover : FSharpFunc<Vallavan.Syntax.ObjectDescriptor, FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor>> {
            public HashSet<ObjectReference> intrinsicTableReferences;

            [DebuggerNonUserCode]
            internal IntrinsicReferenceRemover(HashSet<ObjectReference> intrinsicTableReferences) {
                this.intrinsicTableReferences = intrinsicTableReferences;
            }

            /// <summary>
            /// Both branches start from an empty sequence and then append the descriptor itself, so
            /// the output always equals the input. The branch's only effect is the removal from the
            /// shared set.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Invoke(Vallavan.Syntax.ObjectDescriptor odesc) {
                var builder = AsyncSeqExtensions.asyncSeq;
                FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> head;
                // A table reference may also be built in; dropping it from the set
                // keeps it from being listed a second time.
                if (odesc.Reference.Type == ObjectType.Table) {
                    intrinsicTableReferences.Remove(odesc.Reference);
                    head = AsyncSeq.empty<Vallavan.Syntax.ObjectDescriptor>();
                }
                else {
                    head = AsyncSeq.empty<Vallavan.Syntax.ObjectDescriptor>();
                }

                return builder.Combine<Vallavan.Syntax.ObjectDescriptor>(head, AsyncSeqExtensions.asyncSeq.Delay<Vallavan.Syntax.ObjectDescriptor>(new SingletonDescriptorSeq(odesc)));
            }
        }

        [Serializable]
        internal sealed class ReferenceToDescriptor : FSharpFunc<ObjectReference, FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor>> {
            [DebuggerNonUserCode]
            internal ReferenceToDescriptor() {
            }

            public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Invoke(ObjectReference oref) {
                // Only a reference is available for these entries, so the descriptor is built with
                // an empty name.
                return AsyncSeq.singleton<Vallavan.Syntax.ObjectDescriptor>(new Vallavan.Syntax.ObjectDescriptor(oref, ""));
            }

            internal static readonly ReferenceToDescriptor Instance = new ReferenceToDescriptor();
        }

        [Serializable]
        internal sealed class IntrinsicReferenceSeq : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor>> {
            public HashSet<ObjectReference> intrinsicTableReferences;

            [DebuggerNonUserCode]
            internal IntrinsicReferenceSeq(HashSet<ObjectReference> intrinsicTableReferences) {
                this.intrinsicTableReferences = intrinsicTableReferences;
            }

            public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Invoke(Unit unitVar) {
                // The set is enumerated when the delayed sequence starts, not when this closure is
                // created, so removals made during the earlier scan are already reflected.
                return AsyncSeqExtensions.asyncSeq.For<ObjectReference, Vallavan.Syntax.ObjectDescriptor>(intrinsicTableReferences, ReferenceToDescriptor.Instance);
            }
        }

        [Serializable]
        internal sealed class UnionScanner : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor>> {
            public Vallavan.Workspace.PrioritizedUnionObjectStore @this;
            public HashSet<ObjectReference> intrinsicTableReferences;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnionScanner(Vallavan.Workspace.PrioritizedUnionObjectStore @this, HashSet<ObjectReference> intrinsicTableReferences)
            {
                this.@this = @this;
                this.intrinsicTableReferences = intrinsicTableReferences;
            }

            public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Invoke(Unit unitVar) {
                // collect flattens the one-element sequences produced by the remover back into a
                // single stream of descriptors, keeping store1's order.
                var scanned = AsyncSeq.collect<Vallavan.Syntax.ObjectDescriptor, Vallavan.Syntax.ObjectDescriptor>(new IntrinsicReferenceRemover(intrinsicTableReferences), this.@this.store1.Scan());
                // Delay postpones building the intrinsic tail until every store1 descriptor has
                // been consumed. Reading the set any earlier would run before any table reference
                // had been removed, so such tables would be listed twice.
                return AsyncSeqExtensions.asyncSeq.Combine<Vallavan.Syntax.ObjectDescriptor>(scanned, AsyncSeqExtensions.asyncSeq.Delay<Vallavan.Syntax.ObjectDescriptor>(new IntrinsicReferenceSeq(intrinsicTableReferences)));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace MirrorSupport {
    /// <summary>
    /// Closures that merge the prioritized store's scan with built-in table references.
    /// </summary>
    static class ScanPipelineClosures {
        [Serializable]
        internal sealed class IntrinsicReferenceCollector : FSharpFunc<ObjectDescriptor, Unit> {
            public HashSet<ObjectReference> intrinsicTableReferences;

            [DebuggerNonUserCode]
            internal IntrinsicReferenceCollector(HashSet<ObjectReference> intrinsicTableReferences) {
                this.intrinsicTableReferences = intrinsicTableReferences;
            }

            public override Unit Invoke(ObjectDescriptor x) {
                intrinsicTableReferences.Add(x.Reference);
                return null;
            }
        }

        [Serializable]
        internal sealed class SingletonDescriptorSeq : FSharpFunc<Unit, IAsyncEnumerable<ObjectDescriptor>> {
            public ObjectDescriptor odesc;

            [DebuggerNonUserCode]
            internal SingletonDescriptorSeq(ObjectDescriptor odesc) {
                this.odesc = odesc;
            }

            public override IAsyncEnumerable<ObjectDescriptor> Invoke(Unit unitVar) {
                return AsyncSeq.singleton<ObjectDescriptor>(odesc);
            }
        }

        [Serializable]
        internal sealed class IntrinsicReferenceRemover : FSharpFunc<ObjectDescriptor, IAsyncEnumerable<ObjectDescriptor>> {
            public HashSet<ObjectReference> intrinsicTableReferences;

            [DebuggerNonUserCode]
            internal IntrinsicReferenceRemover(HashSet<ObjectReference> intrinsicTableReferences) {
                this.intrinsicTableReferences = intrinsicTableReferences;
            }

            public override IAsyncEnumerable<ObjectDescriptor> Invoke(ObjectDescriptor odesc) {
                var builder = AsyncSeqExtensions.asyncSeq;
                IAsyncEnumerable<ObjectDescriptor> head;
                // Tag 0 marks a reference that may also be built in; dropping it from the set
                // keeps it from being listed a second time.
                if (odesc.Reference.Tag == 0) {
                    intrinsicTableReferences.Remove(odesc.Reference);
                    head = AsyncSeq.empty<ObjectDescriptor>();
                }
                else {
                    head = AsyncSeq.empty<ObjectDescriptor>();
                }

                // The descriptor itself is always emitted, whatever its tag.
                return builder.Combine<ObjectDescriptor>(head, AsyncSeq.delay<ObjectDescriptor>(new SingletonDescriptorSeq(odesc)));
            }
        }

        [Serializable]
        internal sealed class ReferenceToDescriptor : FSharpFunc<ObjectReference, IAsyncEnumerable<ObjectDescriptor>> {
            [DebuggerNonUserCode]
            internal ReferenceToDescriptor() {
            }

            public override IAsyncEnumerable<ObjectDescriptor> Invoke(ObjectReference oref) {
                // Built-in references carry no name, so an empty one is given.
                return AsyncSeq.singleton<ObjectDescriptor>(new ObjectDescriptor(oref, ""));
            }

            internal static readonly ReferenceToDescriptor Instance = new ReferenceToDescriptor();
        }

        [Serializable]
        internal sealed class IntrinsicReferenceSeq : FSharpFunc<Unit, IAsyncEnumerable<ObjectDescriptor>> {
            public HashSet<ObjectReference> intrinsicTableReferences;

            [DebuggerNonUserCode]
            internal IntrinsicReferenceSeq(HashSet<ObjectReference> intrinsicTableReferences) {
                this.intrinsicTableReferences = intrinsicTableReferences;
            }

            public override IAsyncEnumerable<ObjectDescriptor> Invoke(Unit unitVar) {
                return AsyncSeqExtensions.asyncSeq.For<ObjectReference, ObjectDescriptor>(intrinsicTableReferences, ReferenceToDescriptor.Instance);
            }
        }

        [Serializable]
        internal sealed class UnionScanner : FSharpFunc<Unit, IAsyncEnumerable<ObjectDescriptor>> {
            public Vallavan.Workspace.PrioritizedUnionObjectStore @this;
            public HashSet<ObjectReference> intrinsicTableReferences;

            public override IAsyncEnumerable<ObjectDescriptor> Invoke(Unit unitVar) {
                var scanned = AsyncSeq.collect<ObjectDescriptor, ObjectDescriptor>(new IntrinsicReferenceRemover(intrinsicTableReferences), this.@this.store1.Scan());
                // Delay defers reading the set until the scan ahead of it has emptied out
                // duplicates; evaluating it eagerly would repeat them.
                return AsyncSeqExtensions.asyncSeq.Combine<ObjectDescriptor>(scanned, AsyncSeq.delay<ObjectDescriptor>(new IntrinsicReferenceSeq(intrinsicTableReferences)));
            }
        }
    }
}

/*
 * Wraps object-store operations as F# function values so they can be handed to F# pipelines.
 * BasisLoader binds one BasisObjectStore and forwards each reference to its Load, while
 * DescriptorToReference projects a descriptor onto its reference.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace MirrorSupport {
    static class BasisLoaders {
        [Serializable]
        internal sealed class BasisLoader : FSharpFunc<ObjectReference, NavObject> {
            public Vallavan.Workspace.BasisObjectStore @this;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BasisLoader(Vallavan.Workspace.BasisObjectStore @this)
            {
                this.@this = @this;
            }

            public override NavObject Invoke(ObjectReference arg00) {
                return @this.Load(arg00);
            }
        }

        [Serializable]
        internal sealed class DescriptorToReference : FSharpFunc<Vallavan.Syntax.ObjectDescriptor, ObjectReference> {
            [DebuggerNonUserCode]
            internal DescriptorToReference() {
            }

            public override ObjectReference Invoke(Vallavan.Syntax.ObjectDescriptor odesc) {
                return odesc.Reference;
            }

            /// <summary>
            /// Holds no state, so one shared instance serves every caller instead of allocating a
            /// new closure for each use.
            /// </summary>
            internal static readonly FSharpFunc<Vallavan.Syntax.ObjectDescriptor, ObjectReference> Instance = new DescriptorToReference();
        }
    }
}

using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace MirrorSupport {
    static class BasisLoaders {
        [Serializable]
        internal sealed class BasisLoader : FSharpFunc<ObjectReference, NavObject> {
            public Vallavan.Workspace.BasisObjectStore @this;

            public override NavObject Invoke(ObjectReference arg00) {
                return @this.Load(arg00);
            }
        }

        [Serializable]
        internal sealed class DescriptorToReference : FSharpFunc<ObjectDescriptor, ObjectReference> {
            [DebuggerNonUserCode]
            internal DescriptorToReference() {
            }

            public override ObjectReference Invoke(ObjectDescriptor odesc) {
                return odesc.Reference;
            }

            /// <summary>
            /// One shared instance serves every caller, since the function holds no state.
            /// </summary>
            internal static readonly FSharpFunc<ObjectDescriptor, ObjectReference> Instance = new DescriptorToReference();
        }
    }
}

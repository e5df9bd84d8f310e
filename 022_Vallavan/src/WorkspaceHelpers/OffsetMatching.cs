/*
 * Tests whether an offset lies within a NavObjectInfo's start and stop indexes.
 */
using Microsoft.FSharp.Core;
using System;

namespace WorkspaceHelpers
{
    internal static class OffsetMatching
    {
        [global::System.Serializable]
        internal sealed class OffsetMatcher : FSharpFunc<global::Vallavan.Workspace.NavObjectInfo, bool>
        {
            public int offset;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal OffsetMatcher(int offset)
            {
                this.offset = offset;
            }
            public override sealed bool Invoke(global::Vallavan.Workspace.NavObjectInfo o)
            {
                // Both ends are inclusive: with StartIndex 10 and StopIndex 20, offsets 10 and 20
                // match, while 9 and 21 do not.
                if (o.start.StartIndex <= offset)
                {
                    return o.stop.StopIndex >= offset;
                }
                return false;
            }
        }
    }
}

/*
 * Holds one reusable function object that turns a TranslationNodeSourceId into a TranslationNodeId
 * by keeping its kind value and hashing its canonical name.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax.Xliff;

namespace Vallavan.Syntax.StartupCode;

internal static class NodeIdMappers
{
    [Serializable]
    internal sealed class CanonicalNodeIdMapper : FSharpFunc<TranslationNodeSourceId, TranslationNodeId>
    {
        [DebuggerNonUserCode]
        internal CanonicalNodeIdMapper()
        {
        }

        public override TranslationNodeId Invoke(TranslationNodeSourceId x)
        {
            // Equal canonical names of the same kind always yield equal ids.
            return new TranslationNodeId(x.kindValue, TranslationNodeHash.Of(x.CanonicalName.AsSpan()));
        }

        internal static readonly CanonicalNodeIdMapper Instance = new CanonicalNodeIdMapper();
    }

}

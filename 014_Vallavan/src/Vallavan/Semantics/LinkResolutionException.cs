/*
 * Sealed exception type that carries a SemanticAnalysis.Link in an internal field.
 */
using System;

namespace Vallavan.Semantics
{
    [Serializable]
    public sealed class LinkResolutionException : Exception
    {
        /// <summary>
        /// Internal, so only code in this assembly can set or read it.
        /// </summary>
        internal SemanticAnalysis.Link searchLink;
    }
} 

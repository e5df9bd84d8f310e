/*
 * Bundles a Link kept as Search with two PositionalNode values, Root and Local, into an immutable
 * value whose fields are set only by the constructor and read back through get-only properties;
 * ToString prints it with FSharp.Core's %+A formatter.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

#nullable disable

namespace Vallavan.Semantics
{
    /// <summary>
    /// No Equals or GetHashCode override is declared, so equality is by reference even when all
    /// three fields match.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class PositionalLinkResolution
    {
        /// <summary>
        /// Hidden from the debugger so each value appears once, under its property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Semantics.SemanticAnalysis.Link _search;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PositionalNode _root;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PositionalNode _local;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public global::Vallavan.Semantics.SemanticAnalysis.Link Search { [DebuggerNonUserCode] get { return _search; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public PositionalNode Root { [DebuggerNonUserCode] get { return _root; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public PositionalNode Local { [DebuggerNonUserCode] get { return _local; } }

        /// <summary>
        /// Accepts any values, null included, without checks; DynamicDependency keeps fields and
        /// properties available to the reflection that %+A formatting relies on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PositionalLinkResolution))]
        public PositionalLinkResolution(global::Vallavan.Semantics.SemanticAnalysis.Link search, PositionalNode root, PositionalNode local)
        {
            this._search = search;
            this._root = root;
            this._local = local;
        }

        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PositionalLinkResolution, string>>(new PrintfFormat<FSharpFunc<PositionalLinkResolution, string>, Unit, string, string, PositionalLinkResolution>("%+A")).Invoke(this);
        }
    }
}

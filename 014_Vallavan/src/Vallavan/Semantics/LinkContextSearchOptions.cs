/*
 * Holds, as one immutable value, what a link context search works from: a list of links, a source
 * module Guid, a source AlObject with an int symbol, a workspace symbol index and a Serilog
 * logger. The constructor is the only place the backing fields are set, and each property just
 * reads one back, so an instance never changes after it is built. ToString renders the whole value
 * through FSharp.Core's %+A formatter.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

#nullable disable

namespace Vallavan.Semantics
{
    /// <summary>
    /// Carries the F# record mapping, yet no Equals or GetHashCode is overridden here, so two
    /// instances with identical fields still compare by reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class LinkContextSearchOptions
    {
        /// <summary>
        /// The backing fields are hidden from the debugger so each value shows up once, through its
        /// property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<global::Vallavan.Semantics.SemanticAnalysis.Link> _links;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid _sourceModuleId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Syntax.AlObject _sourceObject;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _sourceObjectSymbol;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Index.WorkspaceSymbolIndex _symbolIndex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Serilog.ILogger _logger;
        /// <summary>
        /// The index in each CompilationMapping attribute gives the field's position in the record,
        /// matching the constructor's parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<global::Vallavan.Semantics.SemanticAnalysis.Link> Links { [DebuggerNonUserCode] get { return _links; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Guid SourceModuleId { [DebuggerNonUserCode] get { return _sourceModuleId; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public global::Vallavan.Syntax.AlObject SourceObject { [DebuggerNonUserCode] get { return _sourceObject; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int SourceObjectSymbol { [DebuggerNonUserCode] get { return _sourceObjectSymbol; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public global::Vallavan.Index.WorkspaceSymbolIndex SymbolIndex { [DebuggerNonUserCode] get { return _symbolIndex; } }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public global::Serilog.ILogger Logger { [DebuggerNonUserCode] get { return _logger; } }

        /// <summary>
        /// Stores each argument as given, with no null or range checks. DynamicDependency keeps the
        /// fields and properties from being trimmed, since %+A formatting reads them by reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LinkContextSearchOptions))]
        public LinkContextSearchOptions(FSharpList<global::Vallavan.Semantics.SemanticAnalysis.Link> links, Guid sourceModuleId, global::Vallavan.Syntax.AlObject sourceObject, int sourceObjectSymbol, global::Vallavan.Index.WorkspaceSymbolIndex symbolIndex, global::Serilog.ILogger logger)
        {
            this._links = links;
            this._sourceModuleId = sourceModuleId;
            this._sourceObject = sourceObject;
            this._sourceObjectSymbol = sourceObjectSymbol;
            this._symbolIndex = symbolIndex;
            this._logger = logger;
        }

        /// <summary>
        /// Prints every field with its name, so the output includes the whole links list and
        /// whatever the symbol index and logger render as.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LinkContextSearchOptions, string>>(new PrintfFormat<FSharpFunc<LinkContextSearchOptions, string>, Unit, string, string, LinkContextSearchOptions>("%+A")).Invoke(this);
        }
    }
}

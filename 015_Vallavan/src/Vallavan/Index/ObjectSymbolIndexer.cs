/*
 * Exposes static helpers over the object symbol index. Two properties hand out context builders
 * over ContainerLevel. Two search methods build enumerables of
 * ObjectIndexSearchResult<SymbolContext> for a property node and identifier. The remaining helpers
 * take such a result sequence and pull typed index nodes from it: procedures, parameters, type
 * definitions, return types, or properties filtered by name. Results go either into F# lists, into
 * a single head element, or into curried functions that run later, so one search's output can be
 * passed to several of these converters.
 */
using Vallavan;
using Vallavan.Folder;
using static Vallavan.Folder.ContextBuilder;
using Vallavan.Syntax;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Index
{
  [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class ObjectSymbolIndexer
  {
    /// <summary>
    /// Reads GraphTraversal.DefaultContextBuilder.ConfiguredBuilder on every access and keeps no
    /// copy here, so callers see whatever that member returns at the time of the call.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Vallavan.Folder.ContextBuilder.SyntaxFolder<global::Vallavan.Index.ContainerLevel> ContainerLevelContextBuilder { get { return global::GraphTraversal.DefaultContextBuilder.ConfiguredBuilder; } }
    /// <summary>
    /// Same shape as the public property, but it reads IdentityBuilder rather than
    /// ConfiguredBuilder, so internal code gets a different builder from the one exposed publicly.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static global::Vallavan.Folder.ContextBuilder.SyntaxFolder<global::Vallavan.Index.ContainerLevel> ContainerLevelContextBuilderInternal { get { return global::GraphTraversal.DefaultContextBuilder.IdentityBuilder; } }
    /// <summary>
    /// Builds a PropertyIndexSearchGenerator from options, ctx, node and k, starting it with 0 and
    /// null; each call returns a new enumerable object.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> SearchPropertyInContext(global::Vallavan.Index.ObjectSymbolIndexOptions options, global::Vallavan.Index.ContainerLevel ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) { return new global::Vallavan.Index.ObjectSymbolIndexer.PropertyIndexSearchGenerator(options, ctx, node, k, 0, null); }
    /// <summary>
    /// Differs from SearchPropertyInContext in the object it returns: a
    /// PropertyIndexSingleGenerator built from options, node and k, started with 0 and null.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> SearchProperty(global::Vallavan.Index.ObjectSymbolIndexOptions options, global::Vallavan.Index.ContainerLevel ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) { return new global::Vallavan.Index.ObjectSymbolIndexer.PropertyIndexSingleGenerator(options, node, k, 0, null); }
    /// <summary>
    /// Maps each result through ProcedureNodeSelector to a value option, passes that mapped
    /// sequence to ProcedureNodeFlattenGenerator, and then copies everything into an F# list with
    /// SeqModule.ToList. The whole input is therefore enumerated before the method returns.
    /// </summary>
    internal static global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Index.ProcedureIndexNode<global::Vallavan.Index.SymbolContext>> ToProcedureNodes(global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> xs) { return global::Microsoft.FSharp.Collections.SeqModule.ToList<global::Vallavan.Index.ProcedureIndexNode<global::Vallavan.Index.SymbolContext>>(new global::Vallavan.Index.ObjectSymbolIndexer.ProcedureNodeFlattenGenerator(global::Microsoft.FSharp.Collections.SeqModule.Map<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Index.ProcedureIndexNode<global::Vallavan.Index.SymbolContext>>>(global::Vallavan.Index.ObjectSymbolIndexer.ProcedureNodeSelector.Instance, xs), null, 0, null)); }
    /// <summary>
    /// Returns a PropertyNameFilter closed over name as an F# function. No results are read until
    /// that function is applied to a result sequence, and it then yields a list of property nodes.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Index.PropertyIndexNode<global::Vallavan.Index.SymbolContext>>> FilterPropertiesByName(string name) { return new global::Vallavan.Index.ObjectSymbolIndexer.PropertyNameFilter(name); }
    /// <summary>
    /// Works like FilterPropertiesByName, but the returned PropertyNamesFilter captures a whole F#
    /// list of names, not a single one.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Index.PropertyIndexNode<global::Vallavan.Index.SymbolContext>>> FilterPropertiesByNames(global::Microsoft.FSharp.Collections.FSharpList<string> names) { return new global::Vallavan.Index.ObjectSymbolIndexer.PropertyNamesFilter(names); }
    /// <summary>
    /// Follows the same pipeline as ToProcedureNodes: results are mapped by ParameterNodeSelector
    /// to value options, fed to ParameterNodeList, and collected eagerly into an F# list.
    /// </summary>
    internal static global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Index.ParameterIndexNode<global::Vallavan.Index.SymbolContext>> ToParameterNodes(global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> xs) { return global::Microsoft.FSharp.Collections.SeqModule.ToList<global::Vallavan.Index.ParameterIndexNode<global::Vallavan.Index.SymbolContext>>(new global::Vallavan.Index.ObjectSymbolIndexer.ParameterNodeList(global::Microsoft.FSharp.Collections.SeqModule.Map<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Index.ParameterIndexNode<global::Vallavan.Index.SymbolContext>>>(global::Vallavan.Index.ObjectSymbolIndexer.ParameterNodeSelector.Instance, xs), null, 0, null)); }
    /// <summary>
    /// Maps results via TypeDefinitionNodeSelector, passes them to TypeDefinitionNodeList, and
    /// takes the head with SeqModule.Head. That call throws ArgumentException when the sequence is
    /// empty, so callers must expect at least one type definition node.
    /// </summary>
    internal static global::Vallavan.Index.TypeDefinitionIndexNode<global::Vallavan.Index.SymbolContext> FirstTypeDefinitionNode(global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> xs) { return global::Microsoft.FSharp.Collections.SeqModule.Head<global::Vallavan.Index.TypeDefinitionIndexNode<global::Vallavan.Index.SymbolContext>>(new global::Vallavan.Index.ObjectSymbolIndexer.TypeDefinitionNodeList(global::Microsoft.FSharp.Collections.SeqModule.Map<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Index.TypeDefinitionIndexNode<global::Vallavan.Index.SymbolContext>>>(global::Vallavan.Index.ObjectSymbolIndexer.TypeDefinitionNodeSelector.Instance, xs), null, 0, null)); }
    /// <summary>
    /// The first return type node among the results (a procedure's parameters come before it); None
    /// when there is none.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.ReturnTypeIndexNode<global::Vallavan.Index.SymbolContext>> TryFirstReturnTypeNode(global::System.Collections.Generic.IEnumerable<global::Vallavan.Index.ObjectIndexSearchResult<global::Vallavan.Index.SymbolContext>> xs) { return global::Microsoft.FSharp.Collections.SeqModule.TryPick(global::Vallavan.Index.ObjectSymbolIndexer.ReturnTypeNodeSelector.Instance, xs); }
  }

}

/*
 * Helpers around the workspace symbol index. Two recursive iterators walk the extension relation
 * depth first, one in each direction, and share a caller-supplied set that lets each symbol appear
 * only once. A group of F# function objects and a Lazy-backed reference class build formattable
 * object references whose module, name and id come from the index only when first read. The dump
 * function writes the dump info and then each object symbol in sorted order, and the last helpers
 * hash and compare index data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace GraphTraversal;

/// <summary>Helpers of the AL WorkspaceSymbolIndex: formatting, transitive walks, dumps and data equality.</summary>
internal static class WorkspaceIndexHelpers
{
    /// <summary>
    /// This method never returns; its int return type only lets the call stand where an int is
    /// expected.
    /// </summary>
    internal static int ThrowObjectSymbolNotFound(object objectRef, Unit unitVar) =>
        throw new KeyNotFoundException($"No unique object symbol for {objectRef}");

    /// <summary>The extensions of the object, then theirs, each once.</summary>
    internal static IEnumerable<int> YieldObjectSymbols(WorkspaceSymbolIndex index, int root, HashSet<int> returns, int current)
    {
        // The walk is depth first and pre-order. For root A with extensions B and C, where D
        // extends B, the order is B, D, C. The shared set stops repeats and cycles, and skipping
        // root keeps a cycle back to it out of the output. The set fills as items are produced, so
        // enumerating again with the same set yields nothing.
        foreach (var ext in index.FindObjectExtensions(current))
            if (ext != root && returns.Add(ext))
            {
                yield return ext;
                foreach (var more in YieldObjectSymbols(index, root, returns, ext))
                    yield return more;
            }
    }

    /// <summary>The objects the object extends, then the ones those extend, each once.</summary>
    internal static IEnumerable<int> YieldObjectSymbolsFromNodes(WorkspaceSymbolIndex index, int root, HashSet<int> returns, int current)
    {
        // This is the same walk in the other direction. Only symbolic nodes carry a symbol id, so
        // other node kinds are skipped and not followed.
        foreach (var node in index.ExtendedBy(current))
            if (node is ObjectGraphNode.Symbolic s && s.item != root && returns.Add(s.item))
            {
                yield return s.item;
                foreach (var more in YieldObjectSymbolsFromNodes(index, root, returns, s.item))
                    yield return more;
            }
    }

    /// <summary>
    /// Reads the module definition's id, name, publisher and version at each access.
    /// </summary>
    internal sealed class ModuleReferenceFormatter : IFormattableModuleReference
    {
        internal readonly ModuleDefinition module;
        internal ModuleReferenceFormatter(ModuleDefinition module) { this.module = module; }
        public Guid Id => module.Id;
        public string Name => module.Name;
        public string Publisher => module.Publisher;
        public string Version => module.Version;
    }

    internal sealed class ModuleReferenceResolver : FSharpFunc<Unit, FSharpValueOption<IFormattableModuleReference>>
    {
        internal readonly WorkspaceSymbolIndex index;
        internal readonly QualifiableObjectReference oref;
        internal ModuleReferenceResolver(WorkspaceSymbolIndex index, QualifiableObjectReference oref) { this.index = index; this.oref = oref; }
        public override FSharpValueOption<IFormattableModuleReference> Invoke(Unit unitVar)
        {
            // A reference without a module qualifier has nothing to look up. A None from the index
            // also becomes ValueNone.
            if (oref.Module.IsNone) return FSharpValueOption<IFormattableModuleReference>.ValueNone;
            var m = index.Formattable(oref.Module.Item);
            return m == null ? FSharpValueOption<IFormattableModuleReference>.ValueNone : FSharpValueOption<IFormattableModuleReference>.NewValueSome(m.Value);
        }
    }

    internal sealed class ObjectSymbolOptionThunk : FSharpFunc<Unit, FSharpOption<ObjectSymbolIndexNode>>
    {
        internal readonly WorkspaceSymbolIndex index;
        internal readonly QualifiableObjectReference oref;
        internal ObjectSymbolOptionThunk(WorkspaceSymbolIndex index, QualifiableObjectReference oref) { this.index = index; this.oref = oref; }
        public override FSharpOption<ObjectSymbolIndexNode> Invoke(Unit unitVar)
        {
            var s = index.TryContextFreeObjectSymbol(oref);
            // Turns the index's symbol option into the node option that the resolvers read lazily.
            // The F# None is null here.
            return s.IsSome ? FSharpOption<ObjectSymbolIndexNode>.Some(index.Object(s.Item)) : null;
        }
    }

    /// <summary>The name as written, or (precise, or when the reference is an id) the indexed object's name.</summary>
    internal sealed class ObjectNameResolver : FSharpFunc<Unit, FSharpValueOption<string>>
    {
        internal readonly QualifiableObjectReference oref;
        internal readonly FSharpOption<bool> precise;
        internal readonly Lazy<FSharpOption<ObjectSymbolIndexNode>> node;
        internal ObjectNameResolver(QualifiableObjectReference oref, FSharpOption<bool> precise, Lazy<FSharpOption<ObjectSymbolIndexNode>> node) { this.oref = oref; this.precise = precise; this.node = node; }
        public override FSharpValueOption<string> Invoke(Unit unitVar)
        {
            var written = oref.Object.Reference.TryGetName();
            // Unless precise is true, a written name wins and the node is never forced. Otherwise,
            // or when no name is written, the node's name is used. If no node resolves, the
            // written name, possibly none, is returned.
            if (written.IsSome && !(precise != null && precise.Value)) return written;
            var n = node.Value;
            return n != null ? FSharpValueOption<string>.NewValueSome(n.Value.Name) : written;
        }
    }

    internal sealed class ObjectIdResolver : FSharpFunc<Unit, FSharpValueOption<int>>
    {
        internal readonly QualifiableObjectReference oref;
        internal readonly FSharpOption<bool> precise;
        internal readonly Lazy<FSharpOption<ObjectSymbolIndexNode>> node;
        internal ObjectIdResolver(QualifiableObjectReference oref, FSharpOption<bool> precise, Lazy<FSharpOption<ObjectSymbolIndexNode>> node) { this.oref = oref; this.precise = precise; this.node = node; }
        public override FSharpValueOption<int> Invoke(Unit unitVar)
        {
            // This mirrors the name rule. An id reference gives its id directly unless precise is
            // true; otherwise the node's id is used, or none when no node resolves.
            if (oref.Object.Reference is Reference.IdReference idRef && !(precise != null && precise.Value))
                return FSharpValueOption<int>.NewValueSome(idRef.item);
            var n = node.Value;
            return n != null ? n.Value.Id : FSharpValueOption<int>.ValueNone;
        }
    }

    /// <summary>
    /// Type, qualified name and text come straight from the reference. Id, name and module go
    /// through Lazy values, so each lookup runs at most once per instance and only when read.
    /// </summary>
    internal sealed class FormattableQualifiableObjectReference : IFormattableObjectReference
    {
        internal readonly QualifiableObjectReference oref;
        internal readonly Lazy<FSharpValueOption<IFormattableModuleReference>> module;
        internal readonly Lazy<FSharpValueOption<string>> name;
        internal readonly Lazy<FSharpValueOption<int>> id;
        internal FormattableQualifiableObjectReference(QualifiableObjectReference oref, Lazy<FSharpValueOption<IFormattableModuleReference>> module, Lazy<FSharpValueOption<string>> name, Lazy<FSharpValueOption<int>> id)
        { this.oref = oref; this.module = module; this.name = name; this.id = id; }
        public ObjectType Type => oref.Object.Type;
        public FSharpValueOption<int> Id => id.Value;
        public FSharpValueOption<string> Name => name.Value;
        public FSharpValueOption<QualifiedName> QualifiedName => oref.Object.Reference.TryQualifiedName();
        public FSharpValueOption<IFormattableModuleReference> Module => module.Value;
        public override string ToString() => oref.ToString();
    }

    /// <summary>
    /// The symbol is first turned into its qualifiable reference, which is then handed to the
    /// index's formatter.
    /// </summary>
    internal static IFormattableObjectReference SymbolicNodeFormattable(WorkspaceSymbolIndex index, FSharpOption<bool> precise, int symbol) =>
        index.Formattable(index.QualifiableObjectReference(symbol), FSharpOption<bool>.Some(true));

    internal static IFormattableObjectReference CreateFormattableObjectReference(FSharpOption<bool> precise, ObjectReference oref)
    {
        // There is no module, and the node always resolves to null, so name and id fall back to
        // the reference itself. For a name reference with precise true, Name is the written name
        // and Id is none.
        var q = new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, oref);
        var none = new Lazy<FSharpOption<ObjectSymbolIndexNode>>(() => null);
        return new FormattableQualifiableObjectReference(q,
            new Lazy<FSharpValueOption<IFormattableModuleReference>>(() => FSharpValueOption<IFormattableModuleReference>.ValueNone),
            new Lazy<FSharpValueOption<string>>(() => new ObjectNameResolver(q, precise, none).Invoke(null)),
            new Lazy<FSharpValueOption<int>>(() => new ObjectIdResolver(q, precise, none).Invoke(null)));
    }

    /// <summary>Writes the index's objects to info.filePath, reporting one step per object.</summary>
    internal sealed class DumpSymbolIndexAsync : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        internal readonly WorkspaceSymbolIndex index;
        internal readonly WorkspaceSymbolIndexDumpInfo info;
        internal readonly IProgress<ProgressInfo> progress;
        internal DumpSymbolIndexAsync(WorkspaceSymbolIndex index, WorkspaceSymbolIndexDumpInfo info, IProgress<ProgressInfo> progress)
        { this.index = index; this.info = info; this.progress = progress; }
        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            // The path is made absolute first, so a relative file name lands under the current
            // directory. The writer then receives a folder and a bare file name.
            var folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(info.filePath));
            // The using block disposes the writer even when a dump step throws.
            using (var dump = index.CreateDumpWriter(folder, System.IO.Path.GetFileName(info.filePath)))
            {
                dump.Dump(info);
                // Sorting makes the output order independent of the index's storage order. The
                // list also gives the total used for progress.
                var symbols = index.ObjectSymbols.OrderBy(s => s).ToList();
                uint i = 0;
                foreach (var symbol in symbols)
                {
                    dump.Dump(symbol);
                    i++;
                    // There is one report per symbol, made after it is written. With three symbols
                    // the steps are 1 of 3, 2 of 3 and 3 of 3. A null progress sink skips
                    // reporting.
                    progress?.Report(new ProgressInfo("Dumping symbol index", new ProgressIndex(i, FSharpValueOption<uint>.NewValueSome((uint)symbols.Count))));
                }
            }
            // All writing happens while Invoke runs; the returned computation only yields unit.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<Unit>(null);
        }
    }

    /// <summary>
    /// Only the three collection sizes feed the hash, and a null collection counts as zero.
    /// </summary>
    internal static int GetIndexDataHash(System.Collections.IEqualityComparer comp, WorkspaceSymbolIndexData data, Unit unitVar) =>
        HashCode.Combine(data.objectNodes?.Count ?? 0, data.modulesByGuid?.Count ?? 0, data.compilationUnitsByFilePath?.Count ?? 0);

    /// <summary>
    /// Four collections go through the given comparer. The object graph must be the very same
    /// instance, so two graphs with equal content still make the data unequal.
    /// </summary>
    internal static bool AreIndexDataEqual(WorkspaceSymbolIndexData a, WorkspaceSymbolIndexData b, System.Collections.IEqualityComparer comp, Unit unitVar) =>
        comp.Equals(a.moduleScopes, b.moduleScopes) && comp.Equals(a.modulesByGuid, b.modulesByGuid)
        && comp.Equals(a.objectNodes, b.objectNodes) && comp.Equals(a.objectTopologyMap, b.objectTopologyMap)
        && ReferenceEquals(a.objectGraph, b.objectGraph);

    /// <summary>
    /// These are the same checks, but each field's own Equals replaces the comparer. Two null
    /// fields count as equal.
    /// </summary>
    internal static bool AreModuleDataEqualStrict(WorkspaceSymbolIndexData a, WorkspaceSymbolIndexData b, Unit unitVar) =>
        Equals(a.moduleScopes, b.moduleScopes) && Equals(a.modulesByGuid, b.modulesByGuid)
        && Equals(a.objectNodes, b.objectNodes) && Equals(a.objectTopologyMap, b.objectTopologyMap)
        && ReferenceEquals(a.objectGraph, b.objectGraph);
}

/*
 * Loads the C/AL sample workspace into a symbol index and checks what a symbol search picks and
 * what a direct lookup of a codeunit holds.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

public class IndexNodeTests
{
    [Fact]
    public void Symbol_search_finds_the_fields_key_and_trigger_of_the_table_picked_by_its_version_list()
    {
        var root = new ObjectStorePath(ObjectStoreTests.CalWorkspace);
        var store = Storage.openStore(Storage.directory(root, Encoding.UTF8, null));
        var options = new WorkspaceLoadOptions(store, root, new IndexControl(true, false), 2, 2, 64);
        var index = FSharpAsync.RunSynchronously(WorkspaceLoader.loadAsync(options, new Progress<LoadProgress>()), null, null).Index;
        // The name pattern is empty, so the table is picked by the last pattern, ^TEST1, which the
        // test name ties to the version list.
        var query = new SymbolsQuery.SymbolsQueryOptions(index, new Regex(""), FSharpList<SymbolKind>.Empty, null,
            FSharpList<Tuple<FSharpOption<int>, FSharpOption<int>>>.Empty, FSharpOption<Regex>.Some(new Regex("^TEST1")));
        // The expected paths are in order: the table itself first, then its fields, its key and
        // its trigger. Each is a path under prism:table/Test%20Customer, with the space
        // URI-escaped.
        Assert.Equal(new[] { "", "/field/No.", "/field/Name", "/field/Balance", "/key/Key1", "/trigger/OnInsert" }.Select(p => "prism:table/Test%20Customer" + p),
            SymbolsQuery.run(query).Select(r => r.Path.CanonicalUriString));
        // TryCreate and Lookup both return options, so .Value throws if codeunit 50001 is not in
        // the index.
        var codeunit = index.Lookup(ObjectReference.TryCreate("codeunit", 50001).Value).Value;
        Assert.Equal("OnRun", codeunit.Triggers.Single().Identifier.Name);
    }
}

/*
 * Loads a workspace folder into a store and index with Load, then runs prism path resolution and
 * find-usages on the result. The test resolves a procedure from its prism URI and searches the
 * calls to that declaration. It also checks that a missing procedure and a missing object give
 * different error cases. Load is internal static, so other test classes can reuse the same
 * loading.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Control;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

public class SemanticsTests
{
    internal static WorkspaceLoadResult Load(string folder)
    {
        var root = new ObjectStorePath(folder);
        // The folder store reads text as UTF-8.
        var store = Storage.openStore(Storage.directory(root, Encoding.UTF8, null));
        var options = new WorkspaceLoadOptions(store, root, new IndexControl(true, false), 2, 2, 64);
        // The load runs synchronously, with no timeout and no cancellation token (both null).
        return FSharpAsync.RunSynchronously(WorkspaceLoader.loadAsync(options, new Progress<LoadProgress>()), null, null);
    }

    [Fact]
    public void A_prism_path_resolves_to_its_procedure_and_the_calls_to_it_are_found()
    {
        var loaded = Load(ObjectStoreTests.CalWorkspace);
        var store = new ObjectIndexStore(loaded.Store, loaded.Index);
        // %20 is the escaped space in the object name Test Mgt.
        var path = PrismPathModule.parseUriString("prism:Codeunit/Test%20Mgt./Procedure/Rounded", true);
        var resolved = PrismPathResolution.resolveWithRange(path, store, loaded.Index);
        Assert.True(resolved.IsOk, resolved.ToString());
        var (declaration, range) = resolved.ResultValue.Value;
        Assert.Equal("Rounded", declaration.TryIdentifier.Item.Name);
        Assert.Equal(22, range.Head.Line);

        var codeunit = ObjectReference.TryCreate("codeunit", 50001).Value;
        // Globalize ties the procedure declaration to codeunit 50001. The search gets that
        // codeunit as loaded from the store, together with the index.
        var target = declaration.Globalize(Guid.Empty, codeunit);
        var search = new FindUsages.FindUsageOptions(default, DeclarationSearch.NewSingle(target), store.Load(codeunit), 0, Guid.Empty, loaded.Index);
        // The one call, in AddBalance (FindUsagesList's links are not formatted here: their ToString recurses).
        var usages = FindUsages.FindUsagesList(search).ToList();
        Assert.Equal(1, usages.Count);
        var call = Assert.IsType<SemanticAnalysis.Link.ExternalReferenceLink>(usages[0]).Item;
        Assert.Equal(("AddBalance", 18), (call.codeProcedure.Value, call.typeIdentifier.Value.Position.Line));

        // The two failures are told apart: an unknown procedure in an existing object gives
        // DeclarationNotFound, and an unknown object gives ObjectNotFound.
        var missing = PrismPathResolution.resolve(PrismPathModule.parseUriString("prism:Codeunit/Test%20Mgt./Procedure/Missing", true), store, loaded.Index);
        Assert.True(missing.IsError && missing.ErrorValue.IsDeclarationNotFound);
        var noObject = PrismPathResolution.resolve(PrismPathModule.parseUriString("prism:Codeunit/Nothing/Procedure/Rounded", true), store, loaded.Index);
        Assert.True(noObject.IsError && noObject.ErrorValue.IsObjectNotFound);
    }
}

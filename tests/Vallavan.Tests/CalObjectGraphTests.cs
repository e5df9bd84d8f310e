using System;
using System.Linq;
using System.Threading;
using Vallavan.Index;
using Vallavan.PrismCmd;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Xunit;

namespace Vallavan.Tests;

/// <summary>The object graph of a C/AL workspace (Data/CalSections) holds its table relations, read as the desktop's
/// table-relations explorer (the triples) and the Objects page's Dependencies (usings and usages of an object's symbol) read it.</summary>
public class CalObjectGraphTests
{
    [Fact]
    public void The_object_graph_of_a_cal_workspace_holds_a_table_relation_both_ways()
    {
        var symbols = HeadlessLoader.loadAsync(HeadlessLoader.LoadSettings.Default, CalObjectSectionsTests.Workspace).Invoke(CancellationToken.None).Result.UnderlyingIndex;
        string Name(int symbol) => symbols.FormatWithoutTypeName(symbols.QualifiedObjectReference(symbol).Object);
        Assert.Contains(("Probe Customer", "Probe Entry"), symbols.ObjectGraph.Triples
            .Where(t => t.Dependency == ObjectDependencyType.ObjectDependencyTypeTableRelationProperty && t.Target.Symbol.IsSome)
            .Select(t => (Name(t.Source), Name(t.Target.Symbol.Value))));

        int Symbol(int id) => symbols.TryExactlyOneObjectSymbol(new QualifiedObjectReference(Guid.Empty, new ObjectReference(ObjectType.Table, Reference.NewIdReference(id)))).Value;
        Assert.Contains(symbols.ObjectGraph.Usings(Symbol(50100)), u => u.Type == ObjectDependencyType.TableRelationProperty && u.Target.Symbol.Value == Symbol(50101));
        Assert.Contains(symbols.ObjectGraph.Usages(ObjectGraphNode.NewSymbolic(Symbol(50101))), u => u.Type == ObjectDependencyType.TableRelationProperty && u.Source == Symbol(50100));
    }
}

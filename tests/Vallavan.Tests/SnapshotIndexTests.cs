using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.ALParser;
using Vallavan.ALParser.Common;
using Vallavan.FileSystem;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
using Xunit;

namespace Vallavan.Tests;

public class SnapshotIndexTests
{
    const string Source = """
        table 50100 "Test Customer"
        {
            Caption = 'Test Customer';
            fields
            {
                field(1; "No."; Code[20]) { Caption = 'No.'; }
                field(2; Balance; Decimal)
                {
                    trigger OnValidate()
                    var
                        Limit: Decimal;
                    begin
                        if Balance < Limit then
                            Error('negative');
                    end;
                }
            }
            keys
            {
                key(PK; "No.") { Clustered = true; }
            }
            trigger OnInsert()
            begin
            end;

            procedure Total(Factor: Integer): Decimal
            var
                i: Integer;
            begin
                exit(Balance * Factor);
            end;

            var
                Counter: Integer;
        }
        """;

    [Fact]
    public void A_table_snapshot_lists_its_fields_keys_triggers_procedures_and_variables()
    {
        var parsed = AlParser.Parse(Source, FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));
        var table = Assert.IsType<AlObject.Table>(Assert.IsType<ParseResult.Success>(parsed).Item.Objects.Single());
        var options = new WorkspaceSnapshotContextIndexOptions<Unit>(null, null, ContextBuilder.IdentityContextBuilder<Unit>());

        var snapshot = ObjectSnapshotIndexing.IndexSnapshot(Guid.Empty, table, FilePath.Empty, options);

        Assert.True(snapshot.ParseError == null);
        Assert.Equal("Test Customer", snapshot.Name);
        Assert.Equal(50100, snapshot.Id.Value);
        Assert.Equal(new[] { "No.", "Balance" }, snapshot.Fields.Select(f => f.Name).ToArray());
        Assert.Equal(new[] { 1, 2 }, snapshot.Fields.Select(f => f.Number).ToArray());
        Assert.Equal("Caption", Assert.Single(snapshot.Fields[0].Properties).Identifier.Name);
        var validate = Assert.Single(snapshot.Fields[1].Triggers);
        Assert.Equal("OnValidate", validate.Name);
        Assert.Equal("Limit", Assert.Single(validate.Variables).Identifier.Name);
        var key = Assert.Single(snapshot.Keys);
        Assert.Equal("PK", key.Identifier.Name);
        Assert.Equal(new[] { "No." }, key.Fields.Select(f => f.Name).ToArray());
        Assert.Same(key, snapshot.PrimaryKey.Value);
        Assert.Equal("OnInsert", Assert.Single(snapshot.Triggers).Name);
        var total = Assert.Single(snapshot.Procedures);
        Assert.Equal("Total", total.Identifier.Name);
        Assert.Equal("Factor", Assert.Single(total.Parameters).Identifier.Name);
        Assert.Equal("i", Assert.Single(total.Variables).Identifier.Name);
        Assert.Equal("Counter", Assert.Single(snapshot.Variables).Identifier.Name);
        Assert.True(snapshot.PropertyMap.ContainsKey("caption"));
    }
}

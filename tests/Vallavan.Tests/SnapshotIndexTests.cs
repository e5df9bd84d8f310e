/*
 * Parses small AL and C/AL sources and turns each object into a snapshot with
 * ObjectSnapshotIndexing.IndexSnapshot, then asserts on the snapshot's members. The AL tests go
 * through AlParser.Parse and unwrap ParseResult.Success. The cue group test parses C/AL text with
 * ObjectParser.Parser.ParseObjectSource. Every test builds the same options with an identity
 * context builder over Unit. In the page extension tests, page and extension are indexed
 * separately. ApplyExtensionChanges then rewrites the page snapshot's control tree, which the
 * asserts read afterwards. Each control the extension touched records the change applied to it.
 */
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
using Parser = Vallavan.ObjectParser.Parser;

namespace Vallavan.Tests;

public class SnapshotIndexTests
{
    /// <summary>
    /// One table with each member kind the first test reads. It has two fields, one with an
    /// OnValidate trigger and a local variable, and a clustered key. It also has a table trigger, a
    /// procedure with a parameter and a local, and a global variable.
    /// </summary>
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
        // The two optional arguments are None, and the parse state is created with 0.
        var parsed = AlParser.Parse(Source, FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));
        // Single requires the source to yield exactly one object, and the cast requires it to be a
        // table.
        var table = Assert.IsType<AlObject.Table>(Assert.IsType<ParseResult.Success>(parsed).Item.Objects.Single());
        var options = new WorkspaceSnapshotContextIndexOptions<Unit>(null, null, ContextBuilder.IdentityContextBuilder<Unit>());

        var snapshot = ObjectSnapshotIndexing.IndexSnapshot(Guid.Empty, table, FilePath.Empty, options);

        Assert.True(snapshot.ParseError == null);
        Assert.Equal("Test Customer", snapshot.Name);
        Assert.Equal(50100, snapshot.Id.Value);
        // Fields keep source order together with their numbers. Only No. has a property, its
        // Caption, because Balance declares only a trigger.
        Assert.Equal(new[] { "No.", "Balance" }, snapshot.Fields.Select(f => f.Name).ToArray());
        Assert.Equal(new[] { 1, 2 }, snapshot.Fields.Select(f => f.Number).ToArray());
        Assert.Equal("Caption", Assert.Single(snapshot.Fields[0].Properties).Identifier.Name);
        // The field trigger and its local Limit are listed on the field, not among the table's
        // triggers, which hold only OnInsert.
        var validate = Assert.Single(snapshot.Fields[1].Triggers);
        Assert.Equal("OnValidate", validate.Name);
        Assert.Equal("Limit", Assert.Single(validate.Variables).Identifier.Name);
        var key = Assert.Single(snapshot.Keys);
        Assert.Equal("PK", key.Identifier.Name);
        Assert.Equal(new[] { "No." }, key.Fields.Select(f => f.Name).ToArray());
        // Assert.Same shows that PrimaryKey is the very object held as the one entry in Keys.
        Assert.Same(key, snapshot.PrimaryKey.Value);
        Assert.Equal("OnInsert", Assert.Single(snapshot.Triggers).Name);
        // The procedure keeps its parameter and its local variable apart. The table-level var
        // section gives the snapshot's one variable, Counter.
        var total = Assert.Single(snapshot.Procedures);
        Assert.Equal("Total", total.Identifier.Name);
        Assert.Equal("Factor", Assert.Single(total.Parameters).Identifier.Name);
        Assert.Equal("i", Assert.Single(total.Variables).Identifier.Name);
        Assert.Equal("Counter", Assert.Single(snapshot.Variables).Identifier.Name);
        // The lookup with lower-case caption finds the table's Caption property.
        Assert.True(snapshot.PropertyMap.ContainsKey("caption"));
    }

    /// <summary>
    /// A page with No. then Name in group General, and an extension that adds Balance after Name
    /// and then moves No. after Balance.
    /// </summary>
    const string PageSource = """
        page 50100 "Test Card"
        {
            layout
            {
                area(Content)
                {
                    group(General)
                    {
                        field("No."; Rec."No.") { }
                        field(Name; Rec.Name) { }
                    }
                }
            }
        }
        pageextension 50101 "Test Card Ext" extends "Test Card"
        {
            layout
            {
                addafter(Name)
                {
                    field(Balance; Rec.Balance) { }
                }
                moveafter(Balance; "No.")
            }
        }
        """;

    [Fact]
    public void A_page_extension_adds_and_moves_controls_of_the_page_with_the_move_recorded_on_the_moved_control()
    {
        var parsed = AlParser.Parse(PageSource, FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));
        var objects = Assert.IsType<ParseResult.Success>(parsed).Item.Objects.ToArray();
        var options = new WorkspaceSnapshotContextIndexOptions<Unit>(null, null, ContextBuilder.IdentityContextBuilder<Unit>());
        var page = ObjectSnapshotIndexing.IndexSnapshot(Guid.Empty, objects[0], FilePath.Empty, options);
        var extension = ObjectSnapshotIndexing.IndexSnapshot(Guid.Empty, objects[1], FilePath.Empty, options);

        // The page snapshot is changed in place; nothing returned is used.
        ObjectSnapshotIndexing.ApplyExtensionChanges(page, new[] { extension });

        var general = Assert.IsType<PageControlIndexNode<Unit>.Group>(Assert.Single(Assert.Single(page.PageControlAreas).Controls)).Item;
        // Trace: the group starts as No., Name. addafter(Name) gives No., Name, Balance.
        // moveafter(Balance; No.) takes No. out and puts it after Balance, giving Name, Balance,
        // No.
        Assert.Equal(new[] { "Name", "Balance", "No." }, general.Controls.Select(x => x.Identifier.Name).ToArray());
        // Balance records one Add. No. records a Move whose identifier is its anchor Balance, with
        // After positioning. Name stayed in place and records nothing.
        Assert.True(Assert.Single(general.Controls[1].AppliedChanges).IsAdd);
        var move = Assert.IsType<PageControlChangeIndexNode<Unit>.Move>(Assert.Single(general.Controls[2].AppliedChanges));
        Assert.Equal("Balance", move.Item.Identifier.Name);
        Assert.True(move.Item.Positioning.IsAfter);
        Assert.Empty(general.Controls[0].AppliedChanges);
    }

    /// <summary>
    /// The same page, but the extension moves Name after a control Missing that the page lacks.
    /// </summary>
    const string MissingAnchorSource = """
        page 50100 "Test Card"
        {
            layout
            {
                area(Content)
                {
                    group(General)
                    {
                        field("No."; Rec."No.") { }
                        field(Name; Rec.Name) { }
                    }
                }
            }
        }
        pageextension 50101 "Test Card Ext" extends "Test Card"
        {
            layout
            {
                moveafter(Missing; Name)
            }
        }
        """;

    [Fact]
    public void A_page_extension_moving_a_control_after_an_anchor_the_page_lacks_leaves_the_page_unchanged()
    {
        var parsed = AlParser.Parse(MissingAnchorSource, FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));
        var objects = Assert.IsType<ParseResult.Success>(parsed).Item.Objects.ToArray();
        var options = new WorkspaceSnapshotContextIndexOptions<Unit>(null, null, ContextBuilder.IdentityContextBuilder<Unit>());
        var page = ObjectSnapshotIndexing.IndexSnapshot(Guid.Empty, objects[0], FilePath.Empty, options);
        var extension = ObjectSnapshotIndexing.IndexSnapshot(Guid.Empty, objects[1], FilePath.Empty, options);

        ObjectSnapshotIndexing.ApplyExtensionChanges(page, new[] { extension });

        var general = Assert.IsType<PageControlIndexNode<Unit>.Group>(Assert.Single(Assert.Single(page.PageControlAreas).Controls)).Item;
        // The move is dropped as a whole: Name keeps its place instead of vanishing, and no
        // control records a change.
        Assert.Equal(new[] { "No.", "Name" }, general.Controls.Select(x => x.Identifier.Name).ToArray());
        Assert.All(general.Controls, x => Assert.Empty(x.AppliedChanges));
    }

    [Fact]
    public void A_table_extension_snapshot_lists_the_triggers_of_a_field_it_modifies()
    {
        // The table extension is parsed and indexed alone, without its base table in the source.
        var parsed = AlParser.Parse("""
            tableextension 50101 "Test Customer Ext" extends "Test Customer"
            {
                fields
                {
                    modify(Balance)
                    {
                        Caption = 'Amount';
                        trigger OnAfterValidate()
                        begin
                        end;
                    }
                }
            }
            """, FSharpOption<string>.None, FSharpOption<int>.None, ParserHelper.AlParseState.Create(0));
        var extension = Assert.IsType<ParseResult.Success>(parsed).Item.Objects.Single();
        var options = new WorkspaceSnapshotContextIndexOptions<Unit>(null, null, ContextBuilder.IdentityContextBuilder<Unit>());

        // The one modify block yields exactly one field modification.
        var modification = Assert.Single(ObjectSnapshotIndexing.IndexSnapshot(Guid.Empty, extension, FilePath.Empty, options).FieldModifications);

        // The cast to IContainerIndexNode exposes the modification's triggers, and the trigger
        // declared inside modify(Balance) is listed there.
        Assert.Equal("OnAfterValidate", Assert.Single(((IContainerIndexNode<Unit>)modification).Triggers).Name);
    }

    [Fact]
    public void A_cal_cue_group_snapshot_lists_the_actions_of_its_action_list()
    {
        // C/AL page text. Control 1 is the content area. Control 2, one level below it, is a cue
        // group whose ActionList property holds the action NewEntry.
        var page = Parser.ParseObjectSource("""
            OBJECT Page 50110 Probe Activities
            {
              PROPERTIES
              {
                PageType=CardPart;
              }
              CONTROLS
              {
                { 1   ;0   ;Container ;
                            ContainerType=ContentArea }

                { 2   ;1   ;Group     ;
                            GroupType=CueGroup;
                            ActionList=ACTIONS
                            {
                              { 3       ;    ;Action    ;
                                              Name=NewEntry;
                                              RunObject=Page 50102 }
                            }
                             }

              }
              CODE
              {
                BEGIN
                END.
              }
            }
            """);
        var options = new WorkspaceSnapshotContextIndexOptions<Unit>(null, null, ContextBuilder.IdentityContextBuilder<Unit>());

        var snapshot = ObjectSnapshotIndexing.IndexSnapshot(Guid.Empty, page, FilePath.Empty, options);

        // The area holds the cue group as its one control. The action from the group's ActionList
        // is listed on the group.
        var cues = Assert.IsType<PageControlIndexNode<Unit>.Group>(Assert.Single(Assert.Single(snapshot.PageControlAreas).Controls)).Item;
        Assert.Equal("NewEntry", Assert.Single(cues.Actions).Identifier.Name);
        // The same action can also be found through the page-wide PageActionsByName lookup.
        Assert.True(snapshot.PageActionsByName.ContainsKey("NewEntry"));
    }
}

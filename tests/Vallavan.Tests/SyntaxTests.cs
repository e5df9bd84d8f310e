/*
 * Builds syntax values by hand and checks three readers: the property lookup on an object body,
 * prism path parsing and printing, and IdNameFilter parsing. NoPos and NoMembers fill the position
 * lists and member slots the constructors require, so the hand-built codeunit holds only its
 * properties.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using Xunit;

namespace Vallavan.Tests;

public class SyntaxTreeTests
{
    static readonly ImmutableArray<Position> NoPos = ImmutableArray<Position>.Empty;
    /// <summary>
    /// The member part of a codeunit body left empty: no variable declarations, null for procedures
    /// and events, and no positions.
    /// </summary>
    static readonly System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>> NoMembers =
        System.Tuple.Create(FSharpList<VariableDeclarations>.Empty, (ProcedureDeclaration)null, (EventDeclaration)null, NoPos);

    [Fact]
    public void An_object_built_from_the_tree_types_reads_back_its_properties()
    {
        // Properties nest as a sequence: Caption, then a further sequence of Subtype and
        // SingleInstance. The lookup must search the nested sequence to reach the last two.
        var properties = Property.NewPropertySequence((
            Property.NewStringProperty((new Identifier("Caption"), "Sales Post", NoPos)),
            Property.NewPropertySequence((
                Property.NewEnumLiteralProperty((new Identifier("Subtype"), "Test", NoPos)),
                Property.NewBooleanProperty((new Identifier("SingleInstance"), true, NoPos)),
                NoPos)),
            NoPos));
        var codeunit = AlObject.NewCodeunit(50100, "Sales Post", FSharpList<ObjectReference>.Empty,
            System.Tuple.Create(properties, NoMembers), NoPos);

        var body = Assert.IsType<AlObject.Codeunit>(codeunit).Item4.Item1;
        // The name is given in lower case yet finds the Subtype property. A name the body lacks,
        // Permissions, gives null, the None option.
        var subtype = SyntaxExtensions.__nf4fa50e693c63775a186101f(body, "subtype");
        Assert.Equal("Test", Assert.IsType<Property.EnumLiteralProperty>(subtype.Value).Item.Item2);
        Assert.True(SyntaxExtensions.__nf4fa50e693c63775a186101f(body, "SingleInstance").Value.IsBooleanProperty);
        Assert.Null(SyntaxExtensions.__nf4fa50e693c63775a186101f(body, "Permissions"));
    }

    [Fact]
    public void Prism_paths_round_trip_through_their_uri_and_reject_bad_ones()
    {
        var path = PrismPathModule.parseUriString("prism:codeunit/sales%20post/procedure/run", true);
        // Printing the parsed path as a URI and parsing its OriginalString again yields an equal
        // path.
        Assert.Equal(path, PrismPathModule.parseUriString(PrismPathModule.toUri(path).OriginalString, true));
        // tryParse gives null for a path that names a codeunit inside a codeunit, and for text
        // without the prism: scheme.
        Assert.Null(PrismPathModule.tryParse("prism:codeunit/a/codeunit/b"));
        Assert.Null(PrismPathModule.tryParse("codeunit/a"));
    }

    [Fact]
    public void An_id_name_filter_reads_an_alternative_that_starts_with_digits_as_a_name()
    {
        // Alternatives are split on |. 5abc starts with digits but is not a number, so it matches
        // by name. Id 1 with name 5abc passes, while id 5 with name x fails, so the leading 5 is
        // not taken as an id. 7 is an id alternative, so id 7 passes whatever the name.
        var filter = IdNameFilter.Parse("5abc|7", Vallavan.Basis.TextSearchKind.SubstringWithWildcards, null, null);
        Assert.True(filter.Accept(1, "5abc"));
        Assert.False(filter.Accept(5, "x"));
        Assert.True(filter.Accept(7, "x"));
    }
}

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels {

    /// creates view models for a statement that is constructed by a keyword exit
    public static System.Collections.Generic.IEnumerable<Container> exit(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
        // This is an iterator, so p[0] is read only when the result is enumerated. An empty p
        // throws at that point, not at the call.
        yield return Container.NewKeywordContainer(p[0]);
    }

    /// creates view models for a statement that is constructed by a keyword exit with a parenthesized value exit($expression)
    public static System.Collections.Generic.IEnumerable<Container> exitPar(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Container>> eacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
        yield return Container.NewKeywordContainer(p[0]);
        // The yield order is the display order, so the contained expression must sit between the
        // two brackets. The positions are read as p[1] for the opening bracket and p[2] for the
        // closing one.
        yield return Container.NewBracketContainer(p[1]);
        foreach (var container in eacc.Result) {
            yield return container;
        }
        yield return Container.NewBracketContainer(p[2]);
    }

    /// creates view models for an expression that is constructed by a keyword break
    public static System.Collections.Generic.IEnumerable<Container> break_(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
        yield return Container.NewKeywordContainer(p[0]);
    }

    /// creates view models for a statement that is constructed by an assert-error assert-error $statement
    public static System.Collections.Generic.IEnumerable<Container> assertError(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Statement, System.Collections.Generic.IEnumerable<Container>> sacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
        yield return Container.NewKeywordContainer(p[0]);
        // The nested statement's containers follow the keyword unchanged. They are enumerated
        // again each time the result is enumerated.
        foreach (var container in sacc.Result) {
            yield return container;
        }
    }

    /// creates view models for an expression that is constructed by a comma $expression, $expression
    public static System.Collections.Generic.IEnumerable<Container> comma(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Container>> e1acc, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Container>> e2acc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
        foreach (var container in e1acc.Result) {
            yield return container;
        }
        // The separator's position is p[0], because the comma form has no keyword. Left operand,
        // comma and right operand are emitted in source order.
        yield return Container.NewCommaContainer(p[0]);
        foreach (var container in e2acc.Result) {
            yield return container;
        }
    }

    /// creates view models for an expression that is constructed by an identifier x
    public static System.Collections.Generic.IEnumerable<Container> var(Vallavan.Index.WorkspaceSymbolIndex index, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id) {
        // Exactly one container is produced for each identifier.
        yield return IdentifierOrBreakContainer(index, ctx, id);
    }

    /// creates view models for an expression that is constructed by a big-int literal such as -4 or 4
    public static System.Collections.Generic.IEnumerable<Container> bigInt(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string n, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) {
        // The element is built from its position alone, so a literal such as -4 gives one
        // container whatever its text.
        yield return Container.NewNumericLiteralContainer(p[0]);
    }
}

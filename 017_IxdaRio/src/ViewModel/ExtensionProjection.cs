/*
 * Turns index nodes for properties, table relations and triggers into view models. Each public
 * method wraps a local iterator in SeqModule.Cache, so projection is deferred until the first
 * enumeration and later enumerations reuse the results already produced. Properties are grouped by
 * name, ignoring case, and within each group only the last one counts as active. Table relations
 * carry a flag telling whether an unconditional relation came before them.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Index;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.ViewModel;

public static class ExtensionProjection
{
    public static IEnumerable<PropertyViewModel> CreateProperties(ProjectionContextViewModel context, IEnumerable<PropertyIndexNode<NodePath>> properties)
    {
        return SeqModule.Cache(Generate());

        IEnumerable<PropertyViewModel> Generate()
        {
            // GroupBy keeps source order inside each group, and the later steps rely on that order
            // to decide which property wins.
            var groupedByName = properties.GroupBy(property => property.Identifier.Name.ToLower());

            foreach (var g in groupedByName)
            {
                var countdown = g.Count();

                foreach (var property in g)
                {
                    countdown = countdown - 1;

                    // Example: "Caption", "caption" and "CAPTION" give countdown values 2, 1 and
                    // 0, so the first two are Overwritten and the third is Active.
                    var syntaxView = countdown == 0 ? SyntaxView.Active : SyntaxView.Overwritten;

                    yield return ViewModelProjection.ProjectProperty(context, property, syntaxView);
                }
            }
        }
    }

    public static IEnumerable<TableRelationViewModel> CreateTableRelations(ProjectionContextViewModel context, IEnumerable<PropertyIndexNode<NodePath>> properties)
    {
        return SeqModule.Cache(Generate());

        IEnumerable<TableRelationViewModel> Generate()
        {
            var tableRelations = properties.SelectMany(p => p.TableRelations);

            var unconditionalFound = false;

            foreach (var tableRelation in tableRelations)
            {
                var table = new ObjectReference(ObjectType.Table, Reference.NewNameReference(tableRelation.Table.Name));

                // The flag is set only after the yield, so the first unconditional relation still
                // receives true. Example: conditional, unconditional, conditional gives true,
                // true, false.
                yield return new ViewModelProjection.TableRelationViewModelFactory(tableRelation, SyntaxView.Active, !unconditionalFound, context).Invoke(null);
                if (tableRelation.Conditions.Length == 0)
                {
                    unconditionalFound = true;
                }
            }
        }
    }

    public static IEnumerable<TriggerViewModel> CreateTriggers(ProjectionContextViewModel context, IEnumerable<TriggerIndexNode<NodePath>> triggers)
    {
        return SeqModule.Cache(Generate());

        IEnumerable<TriggerViewModel> Generate()
        {
            foreach (var trigger in triggers)
            {
                yield return ViewModelProjection.ProjectTrigger(context, trigger);
            }
        }
    }
}

/*
 * Turns index nodes into view models for the projection view. Properties are grouped by name
 * without regard to case, and within each group only the last declaration is marked active; the
 * earlier ones are marked overwritten. Triggers map one to one. Both results are lazy sequences
 * cached with F#'s Seq.cache, so the view models are built once, on first enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    public static class Projection
    {
        public static System.Collections.Generic.IEnumerable<PropertyViewModel> CreateProperties(ProjectionContextViewModel context, System.Collections.Generic.IEnumerable<Vallavan.Index.PropertyIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath>> properties)
        {
            // Without the cache, each enumeration would rerun the generator and create new view
            // model instances.
            return Microsoft.FSharp.Collections.SeqModule.Cache<PropertyViewModel>(GenerateProperties());

            System.Collections.Generic.IEnumerable<PropertyViewModel> GenerateProperties()
            {
                System.Collections.Generic.IEnumerable<System.Linq.IGrouping<string,Vallavan.Index.PropertyIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath>>> groups;
                // LINQ GroupBy keeps keys in the order of their first appearance and keeps each
                // group's elements in source order, so "last in the group" means the last
                // declaration in the input.
                groups = properties.GroupBy(node => ((Vallavan.Index.AbstractDeclarationIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath>)node).Identifier.Name.ToLower());
                foreach (System.Linq.IGrouping<string,Vallavan.Index.PropertyIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath>> item in groups)
                {
                    int countdown;
                    countdown = System.Linq.Enumerable.Count<Vallavan.Index.PropertyIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath>>(item);
                    foreach (Vallavan.Index.PropertyIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath> property in item)
                    {
                        // Worked example: a group of three starts at 3 and counts 2, 1, 0 across
                        // its items, giving Overwritten, Overwritten, Active.
                        countdown = countdown - 1;
                        Vallavan.Index.PropertyIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath> arg0;
                        arg0 = property;
                        SyntaxView arg1;
                        SyntaxView arg2;
                        arg2 = countdown == 0?SyntaxView.Active:SyntaxView.Overwritten;
                        arg1 = arg2;
                        yield return IxdaRio.ViewModel.ViewModelProjection.createPropertyViewModel(context, arg0, arg1);
                    }
                }
            }
        }

        public static System.Collections.Generic.IEnumerable<TriggerViewModel> CreateTriggers(ProjectionContextViewModel context, System.Collections.Generic.IEnumerable<Vallavan.Index.TriggerIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath>> triggers)
        {
            // Triggers are not grouped, so each trigger node produces exactly one view model.
            return Microsoft.FSharp.Collections.SeqModule.Cache<TriggerViewModel>(GenerateTriggers());

            System.Collections.Generic.IEnumerable<TriggerViewModel> GenerateTriggers()
            {
                foreach (Vallavan.Index.TriggerIndexNode<Vallavan.Semantics.SemanticAnalysis.NodePath> item in triggers)
                {
                    yield return IxdaRio.ViewModel.ViewModelProjection.createTriggerViewModel(context, item);
                }
            }
        }
    }
}

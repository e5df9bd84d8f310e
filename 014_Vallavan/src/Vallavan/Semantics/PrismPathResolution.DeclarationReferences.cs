using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    [RequireQualifiedAccess]
    public static partial class PrismPathResolution
    {
        /// <summary>
        /// Returns every declaration reference found in one object, each tied to the NodePath where
        /// it was seen; symbols are resolved against the workspace index. The declarations come in
        /// source order, each with the source range of its declaration.
        /// </summary>
        public static IEnumerable<DeclarationInObject> enumerateDeclarationReferences(
            NavObject no,
            WorkspaceSymbolIndex index)
        {
            // The fold starts at the top of the object; every nested path is derived from this
            // root. The object is named by its symbol in the index when the index knows it.
            var symbol = index == null ? FSharpValueOption<int>.ValueNone : index.TryContextFreeObjectSymbol(no.NameReference).TryExactlyOne;
            var moduleId = symbol.IsValueSome ? index.QualifiedObjectReference(symbol.Item).Module : System.Guid.Empty;
            SemanticAnalysis.NodePath initial = SemanticAnalysis.NodePath.NewTop(new SemanticAnalysis.ObjectMetadataStep(moduleId, symbol.IsValueSome ? symbol.Item : 0));
            // The combiners only walk the tree: every declaration is met as a context step, which
            // the context builder reports through its callback, in source order.
            Combiners<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>> declarationReferencesCombiners =
                SuperCombiner.ContextSeqCombiners<SemanticAnalysis.NodePath, DeclarationInObject>(initial);
            var found = new List<DeclarationInObject>();
            var onNodePath = FSharpFunc<SemanticAnalysis.NodePath, Unit>.FromConverter(nodePath =>
            {
                var declaration = nodePath.TryStepDeclarationReference(index);
                var range = StepPositions(nodePath, declaration);
                if (declaration != null && !range.IsEmpty)
                {
                    found.Add(rm(nodePath, declaration, range));
                }
                return null;
            });
            var options = new NodePathContextBuilder.NodePathContextBuilderOptions(
                false, true, true, false,
                index == null ? null : FSharpOption<WorkspaceSymbolIndex>.Some(index),
                FSharpOption<FSharpFunc<SemanticAnalysis.NodePath, Unit>>.Some(onNodePath));
            // NoCal keeps the walk out of statements and expressions: declarations are never
            // inside code.
            Vallavan.Folder.Folder.Fold<SemanticAnalysis.NodePath, IEnumerable<DeclarationInObject>>(
                no,
                initial,
                NodePathContextBuilder.Build(options),
                RecursionControl.NoCal<SemanticAnalysis.NodePath>(),
                SeqModule.Empty<DeclarationInObject>(),
                declarationReferencesCombiners);
            IEnumerable<DeclarationInObject> declarationReferencesFolded = found;
            return declarationReferencesFolded;
        }

        /// <summary>
        /// The source range of the declaration a step stands for: the whole declaration for
        /// procedures, triggers, fields and keys, the name for the other kinds; empty when it has no position.
        /// </summary>
        internal static FSharpList<Position> StepPositions(SemanticAnalysis.NodePath nodePath, SemanticAnalysis.DeclarationReference declaration)
        {
            switch (nodePath)
            {
                case SemanticAnalysis.NodePath.ProcedureStep p when p.Item.Node is ProcedureDeclaration.ProcedureDefinition definition:
                    return ListModule.OfSeq(definition.Item.Item3);
                case SemanticAnalysis.NodePath.TriggerStep t when !t.Item.Node.Positions.IsDefaultOrEmpty:
                    return ListModule.OfSeq(t.Item.Node.Positions);
                case SemanticAnalysis.NodePath.FieldStep f when !f.Item.Positions.IsDefaultOrEmpty:
                    return ListModule.OfSeq(f.Item.Positions);
                case SemanticAnalysis.NodePath.KeyStep k when !k.Item.Positions.IsDefaultOrEmpty:
                    return ListModule.OfSeq(k.Item.Positions);
            }
            if (declaration == null)
                return FSharpList<Position>.Empty;
            var key = tryDeclarationPositionKey(declaration);
            if (key.IsValueNone)
                return FSharpList<Position>.Empty;
            var (name, start) = key.Item;
            return FSharpList<Position>.Cons(new Position(0, 0, start, start + System.Math.Max(0, name.Length - 1)), FSharpList<Position>.Empty);
        }
    }
}

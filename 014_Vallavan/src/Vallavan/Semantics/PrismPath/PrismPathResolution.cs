using System;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using static Vallavan.Semantics.NodePathContextBuilder;
using static Vallavan.Folder.Folder;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using ObjectMetadataStep = Vallavan.Semantics.SemanticAnalysis.ObjectMetadataStep;

namespace Vallavan.Semantics.PrismPath
{
    public static partial class PrismPathResolution
    {
        /// <summary>
        /// This walks one parsed object and passes the path of each syntax node it visits to the
        /// action. The walk runs in traversal order, starting at the object's metadata. The method
        /// returns nothing and keeps no state between calls. The moduleId and objectSymbol only
        /// shape the root path step. They are not checked against the object.
        /// </summary>
        public static void IterNodePath(FSharpFunc<NodePath, Unit> action, AlObject alObject, Guid moduleId, int objectSymbol)
        {
            // The arguments are positional and follow the field order read back below. No root
            // property step is injected, all properties and all declarations get steps, semantic
            // details are off and there is no symbol index. The last slot stays empty here. The
            // callback is added only in the copy that follows.
            var options = new NodePathContextBuilderOptions(false, true, true, false, null, null);

            // This copies every field of the first options value unchanged and fills only the last
            // slot, which receives the callback. The first value has that slot empty. The copy
            // reads its fields by name from the first value, so a default has to be changed in the
            // first value. Changing it here would break the one-to-one copy.
            var options1 = new NodePathContextBuilderOptions
            (
                options.InjectRootPropertyStep,
                options.IncludeAllProperties,
                options.IncludeAllDeclarations,
                options.IncludeSemanticDetails,
                options.SymbolIndex,
                FSharpOption<FSharpFunc<NodePath, Unit>>.Some(action)
            );

            // The builder must be created from the copy that holds the callback. Built from the
            // first options value, it would get an empty callback slot, and the walk would run
            // without reporting a single path.
            var contextBuilder = nodePathContextBuilder(options1);

            // Every path the walk reports grows from this top entry. It pairs the module id with
            // the object symbol, so two objects with the same symbol in different modules start
            // from different roots.
            var nodePathStack = NodePath.NewTop(new ObjectMetadataStep(moduleId, objectSymbol));

            // Every group is built with result type Unit, so no combiner can carry a value up the
            // tree: the walk combines nothing, and every path leaves through the callback.
            var combiners = SuperCombiner.CreateCombiners<NodePath, Unit>(
                nodePathStack, null, FSharpFunc<Unit, FSharpFunc<Unit, Unit>>.FromConverter(_ => FSharpFunc<Unit, Unit>.FromConverter(__ => null)));

            // The NoCal recursion control keeps the fold out of procedure bodies, so no statement
            // inside a procedure is ever handed to the callback. The starting accumulator is the
            // F# unit value, which .NET represents as null, so the cast only selects the type. The
            // fold returns unit as well, so nothing is kept from the call. All output leaves
            // through the callback in the options.
            Vallavan.Folder.Folder.Fold(
                alObject,
                nodePathStack,
                contextBuilder,
                RecursionControl.NoCal<NodePath>(),
                (Unit)null,
                combiners
            );
        }
    }
}

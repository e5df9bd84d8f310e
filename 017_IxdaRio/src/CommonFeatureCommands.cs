/*
 * Builds a feature command that opens an object's source location in Visual Studio Code, pairing a
 * navigation action with an enablement check. Both closures capture the same workspace context and
 * object reference. The check needs exactly one compilation unit and exactly one object node for
 * the reference, and a file path whose first name is "workspace". If any of these fails, it
 * returns a condition failure with a message. The action reads the compilation unit without
 * testing for it, so it depends on that unit resolving, as the check requires.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.License;
using Vallavan.Syntax;

namespace IxdaRio
{
    using Microsoft.FSharp.Collections;

    /// <summary>
    /// Factories for common commands.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    [RequireQualifiedAccess]
    public static class CommonFeatureCommands
    {
        /// <summary>
        /// The command argument is ignored; the status depends only on the captured context and
        /// reference, tested in order so the first failing condition sets the message.
        /// </summary>
        static FSharpFunc<a, CommandArgumentStatus> checkCodeLensFunc<a>(IAppWorkspace context, Vallavan.Workspace.QualifiedObjectReference objRef) => FSharpFunc<a, CommandArgumentStatus>.FromConverter(_arg1 =>
        {
            var cu = context.SymbolIndex.TryExactlyOneCompilationUnit(objRef);
            if (cu == null)
            {
                return CommandArgumentStatus.NewConditionFailure("Cannot resolve compilation unit");
            }
            var cu2 = cu.Value;
            // The object must be found exactly once when qualified by the reference's own module.
            if(!context.SymbolIndex.ContainsExactlyOneObjectNode(new Vallavan.Workspace.QualifiableObjectReference(FSharpValueOption<System.Guid>.Some(objRef.Module), objRef.Object)))
            {
                return CommandArgumentStatus.NewConditionFailure("Cannot resolve object");
            }
            // Compares with the workspace file provider's comparison.
            var inWorkspace = cu2.Filestamp.Path.HasFirstName("workspace", ((Vallavan.Workspace.IWorkspaceFileScope)context.Workspace).FileProvider.Comparison);
            if (!inWorkspace)
            {
                return CommandArgumentStatus.NewConditionFailure("Outside workspace");
            }
            return CommandArgumentStatus.Enabled;
        });

        private static FSharpFunc<a, Microsoft.FSharp.Core.Unit> GotoLineInVSCodeCommand<a>(SourceLocation sourceLocation, IAppWorkspace context, Vallavan.Workspace.QualifiedObjectReference objRef) => FSharpFunc<a, Microsoft.FSharp.Core.Unit>.FromConverter(_arg2 =>
        {
            var objInfos =
                context.SymbolIndex.TryExactlyOneCompilationUnit(objRef).Value.ALObjects;
            var result = SeqModule.TryFind<Vallavan.Workspace.AlObjectInfo>(FSharpFunc<Vallavan.Workspace.AlObjectInfo, bool>.FromConverter(ni =>
            {
                var areEquivalent = context.SymbolIndex.AreEquivalent(ni.NameReference, objRef.Object);
                return areEquivalent;
            }), objInfos);
            if (result != null)
            {
                var path = result.Value.Filestamp.PhysicalPath;
                if (path != null)
                {
                    var line = 1 + result.Value.StartPosition.Line + sourceLocation.Position.Line;
                    context.GotoLineInVSCode(path.Value.Name, line);
                    // Null stands for the F# unit result.
                    return null;
                }

                throw new System.Exception("File path not found");
            }
            throw new System.Exception("Nav object info not found");
        });

        /// <summary>
        /// Create a command that navigates to the source location
        /// in Visual Studio Code's editor.
        /// </summary>
        public static FeatureCommand GotoLineInVSCodeCommand(
            IAppWorkspace context, SourceLocation sourceLocation)
        {
            var objRef = sourceLocation.Object;
            return FeatureCommand.New(
                PrismFeature.GoToLineInVisualStudioCode,
                null,
                FSharpOption<FSharpFunc<object, Microsoft.FSharp.Core.Unit>>.Some(GotoLineInVSCodeCommand<object>(sourceLocation, context, objRef)),
                FSharpOption<FSharpFunc<object, CommandArgumentStatus>>.Some(checkCodeLensFunc<object>(context, objRef)),
                null);
        }
    }
}

/*
 * Shows one object's info as a leaf node in a file tree. Id and Name come from the info record,
 * with null when a value is absent. GoToObjectCommand resolves the module behind the stored
 * reference in the workspace and dispatches an open-object command for it. CopyToClipboardCommand
 * writes that reference to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public class NavObjectInfoViewModel : FileTreeNodeViewModel
    {
        internal AlObjectInfo info;
        internal IAppWorkspace context;
        internal QualifiableObjectReference qualifiableObjectRef;

        public NavObjectInfoViewModel(AlObjectInfo info, IAppWorkspace context, QualifiableObjectReference qualifiableObjectRef)
        {
            this.info = info;
            this.context = context;
            this.qualifiableObjectRef = qualifiableObjectRef;
        }

        public string Id
        {
            get
            {
                var idReference = info.IdReference;
                // Returns null when there is no id reference or its Id option is None; otherwise
                // the number is formatted with the invariant culture, so 50000 becomes "50000"
                // whatever the user's locale.
                if (idReference == null)
                    return null;
                var id = idReference.Value.Id;
                return id.IsSome ? id.Value.ToString(CultureInfo.InvariantCulture) : null;
            }
        }

        /// <summary>
        /// The name is a ValueOption; ValueNone gives null rather than an empty string.
        /// </summary>
        public string Name => ValueOption.DefaultValue<string>(null, info.NameReference.Reference.Name);

        public ICommand GoToObjectCommand =>
            FuncCommand.New(FuncConvert.FromFunc<object, FSharpAsync<Unit>>(_ =>
                context.Run(WorkspaceFunctions.withModule(qualifiableObjectRef.Lib, qualifiableObjectRef.ModuleName,
                    FuncConvert.FromAction<FSharpOption<ModuleReference>>(module =>
                    {
                        // A null option is F# None, meaning the library and module name did not
                        // resolve; throwing here fails the async run before any command is
                        // dispatched.
                        if (module == null)
                            throw new Exception("Module not resolved.");
                        var moduleRef = module.Value;
                        // Builds the module's ressources from the library GUID, the resolved
                        // module and the workspace ressources, because the open-object command
                        // needs them along with the module.
                        var moduleRessources = VersionedRessources.toModuleRessources(qualifiableObjectRef.Lib.GUID, moduleRef, context.Ressources);

                        context.DispatchCommand(RessourceCommand.NewOpenObject(qualifiableObjectRef.ObjectReference, ReferenceBias.Name, moduleRef, moduleRessources));
                    })))));

        /// <summary>
        /// The first function is the can-execute test and always returns true. Delay puts off the
        /// clipboard write until the returned async actually runs, rather than doing it when the
        /// command builds the workflow.
        /// </summary>
        public ICommand CopyToClipboardCommand =>
            FuncCommand.New(
                FuncConvert.FromFunc<object, bool>(_ => true),
                FuncConvert.FromFunc<object, FSharpAsync<Unit>>(_ =>
                {
                    var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                    return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Unit>>(__ =>
                    {
                        Clipboard.SetData(DataFormats.Serializable, qualifiableObjectRef);
                        return builder.Zero();
                    }));
                }));

        /// <summary>
        /// Always returns the empty list, so the node never expands.
        /// </summary>
        public override IEnumerable<FileTreeNodeViewModel> GenerateChildren() => FSharpList<FileTreeNodeViewModel>.Empty;
    }
}

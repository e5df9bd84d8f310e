namespace IxdaRio.Reporting.Developer {
    using System;
    using Microsoft.FSharp.Core;
    using Vallavan.Workspace;

    public static partial class ModuleScopesReport {
        /// <summary>
        /// The descriptor of a module of the index; a module the index does not hold keeps its id
        /// with no name and version.
        /// </summary>
        internal static ModuleDescriptor ToModuleDescriptor(Options options, Guid moduleId) {
            FSharpOption<ModuleDefinition> module = options.symbolIndex.TryGetModule(moduleId);
            return module == null
                ? new ModuleDescriptor(moduleId, null, null)
                : new ModuleDescriptor(module.Value.Id, module.Value.Name, module.Value.Version);
        }
    }
}

/*
 * Builds the module view model from a module definition: it keeps the workspace, definition and
 * source type, and copies the id ranges, dependencies and internals-visible-to entries into arrays
 * of child view models once, at construction.
 */
using System.Linq;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    public partial class ModuleDefinitionViewModel
    {
        public ModuleDefinitionViewModel(IAppWorkspace context, ModuleDefinition moduleDefinition, ModuleSourceType sourceType)
        {
            this.context = context;
            this.moduleDefinition = moduleDefinition;
            this.sourceType = sourceType;
            this.idRanges = moduleDefinition.IdRanges.ToArray();
            this.dependencies = moduleDefinition.Dependencies.Select(d => new ModuleDependencyViewModel(d)).ToArray();
            this.internalsVisibleTo = moduleDefinition.InternalsVisibleTo.Select(v => new ModuleVisibilityViewModel(v)).ToArray();
            // A definition without an exposure policy leaves this field null instead of getting a
            // wrapper.
            this.resourceExposurePolicy = moduleDefinition.ResourceExposurePolicy == null
                ? null
                : new ResourceExposurePolicyViewModel { policy = moduleDefinition.ResourceExposurePolicy.Value };
        }
    }
}

using Vallavan.Syntax;

namespace IxdaRio.Reporting.Developer
{
    /// <summary>
    /// Interface defining functions for module scope information writer
    /// </summary>
    public interface IModuleScopeDeveloperWriter : IDeveloperWriter
    {
        /// <summary>
        /// Start of the file, usually written in the Init function above the main parent object of the target type
        /// </summary>
        /// <param name="descriptor">Module descriptor, source file name and app file dependencies</param>
        void WriteModuleStart(ModuleDescriptor descriptor);
        /// <summary>
        /// Start block writing dependent modules
        /// </summary>
        void WriteDependentModulesStart();
        /// <summary>
        /// Writes information about a dependent module.
        /// </summary>
        /// <param name="descriptor">
        /// Module descriptor, source file name and app file dependencies of the module the scope belongs to
        /// </param>
        void WriteDependentModule(ModuleDescriptor descriptor);
        /// <summary>
        /// Stop block writing dependent modules
        /// </summary>
        void WriteDependentModulesStop();
        /// <summary>
        /// Start block writing dependent in scope objects
        /// </summary>
        void WriteInScopeObjectsStart();
        /// <summary>
        /// Writes information about an in scope object.
        /// </summary>
        /// <param name="inScopeObject">Object reference of in scope object</param>
        /// <param name="descriptor">
        /// Module descriptor, source file name and app file dependencies of the module the scope belongs to
        /// </param>
        void WriteInScopeObject(ObjectReference inScopeObject, ModuleDescriptor descriptor);
        /// <summary>
        /// Stop block writing dependent in scope objects
        /// </summary>
        void WriteInScopeObjectsStop();
        /// <summary>
        /// End of the file, usually written in the Close function above the main parent object of the target type
        /// </summary>
        void WriteModuleStop();
    }
}

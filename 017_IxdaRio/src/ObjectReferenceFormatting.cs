using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.FileSystem;
namespace IxdaRio
{
    [Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
    public static class ObjectReferenceFormatting
    {
        /// <summary>
        /// A status text about the presence of the object in the index, or null if it was parsed without errors.
        /// </summary>
        public static string? GetStatusText(QualifiableObjectReference qoref, WorkspaceSymbolIndex index)
        {
            // Unsupported object types are never looked up in the index, since only their raw
            // source text can be shown.
            if (ObjectReferenceExtensions.IsSupportedObjectType(qoref.Object))
            {
                // The checks run from weakest to strongest: present, then unique, then parsed
                // cleanly, and the first failure decides the message.
                if (!index.ContainsObjectNode(qoref))
                    return "Object not found.";

                if (!index.ContainsExactlyOneObjectNode(qoref))
                    return "More than one matching object found; could not resolve ambiguity.";

                // An object without a module cannot form a qualified reference, so it is reported
                // as "Parse error" even if its source would parse.
                if (qoref.Module.IsSome
                    && index.IsParsedOk(new QualifiedObjectReference(qoref.Module.Value, qoref.Object)))
                    return null;
                return "Parse error";
            }
            else
                return "Unsupported object type (can only show raw source text)";
        }



        /// <summary>
        /// This function returns a descriptor giving the path to the unit.
        /// </summary>
        /// <summary>The object's descriptor text, as the symbol index formats it.</summary>
        public static string Descriptor(QualifiedObjectReference qoref, WorkspaceSymbolIndex index) =>
            index.FormatObjectReference(qoref, ObjectReferenceFormat.Descriptor);

        /// <summary>The module's descriptor line (publisher, name, version); None for a module the index does not hold.</summary>
        public static FSharpOption<string>? TryModuleDescriptor(System.Guid moduleId, Vallavan.Index.WorkspaceSymbolIndex index) =>
            index.ContainsModule(moduleId) ? FSharpOption<string>.Some(index.ModuleDescriptor(moduleId)) : null;

        public static FSharpOption<string>? TryCompilationUnitDescriptor(Vallavan.Workspace.QualifiableObjectReference qoref, bool resolvePath, Vallavan.Index.WorkspaceSymbolIndex index)
        {
            // Yields null unless exactly one compilation unit matches, so missing and ambiguous
            // objects both give no descriptor.
            var iunit = index.TryExactlyOneCompilationUnit(Vallavan.Workspace.QualifiableObjectReferenceExtensions.ToQualifiedReference(qoref));
            if (iunit is not null)
            {}
            else
                return null;

            FSharpOption<Vallavan.Workspace.CompilationUnitInfo> iunitV = iunit;

            var vunit = iunitV.Value;

            string text;
            // When true the file is resolved through the workspace file provider to a full path;
            // otherwise only the file name is shown.
            if (resolvePath)
            {
                var absoluteFilePath = Vallavan.FileSystem.IFileProviderExtensions.Resolve(((IWorkspaceFileScope)index.Workspace).FileProvider, FileName.NewFile(vunit.Filestamp.Path));
                text = $"Compilation Unit: {absoluteFilePath}";
            }
            else
                text = $"Compilation Unit: {vunit.Filestamp.Path.Name}";

            return Microsoft.FSharp.Core.FSharpOption<string>.Some(text);
        }
    }
}

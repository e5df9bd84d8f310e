/*
 * Builds file providers that show a physical folder through a composite provider. One method
 * creates a complete explorer view model titled "File Explorer" for a folder path. The other adds
 * a folder to a composite the caller already holds, under a virtual parent path. Both build the
 * physical provider with the same options: every file name is accepted, a token grants Read and
 * Write keyed on the root folder's name, and logging goes to the app's logger.
 */
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Remoting;

namespace IxdaRio.ViewModel
{
    public static class FileExplorer
    {
        public static ExploreFileProviderViewModel CreatePhysicalFileExplorerViewModel(IApp app, string physicalFilePath)
        {
            // The composite accepts every file name, and the physical provider added below
            // supplies its entries.
            CompositeFileProvider result = new CompositeFileProvider(FileNameFilter.Accept, new System.Uri("urn:PhysicalPath"));
            // Value is read straight from the result of FilePath.Make, so the string must be a
            // path that call accepts.
            FilePath fileRootPath = FilePath.Make(physicalFilePath).Value;
            PhysicalFileProviderOptions fileOptions = new PhysicalFileProviderOptions(fileRootPath, false, FileNameFilter.Accept, null, null, Vallavan.Basis.AccessControlToken.GrantAccessTo(fileRootPath.Name, new Vallavan.Basis.AccessControl[] { Vallavan.Basis.AccessControl.Read, Vallavan.Basis.AccessControl.Write }), app.Logger);
            result.AddProvider(new PhysicalFileProvider(fileOptions));
            // The explorer opens at FileName.EmptyDirectory inside the composite, with a context
            // built from the app.
            ExploreFileProviderViewModel result2 = new ExploreFileProviderViewModel(ExploreFileProviderContext.NewApp(app), result, FileName.EmptyDirectory);
            result2.WindowTitle = "File Explorer";
            return result2;
        }

		/// <summary>
		/// Unlike the method above, this adds to a caller-owned composite, so repeated calls can
		/// place several folders in one composite.
		/// </summary>
		internal static void AddPhysicalProvider(IApp app, CompositeFileProvider fileProvider, FilePath physicalRootPath, FilePath virtualParentPath)
		{
			var fileOptions = new PhysicalFileProviderOptions(physicalRootPath, false, FileNameFilter.Accept, null, null,
				AccessControlToken.GrantAccessTo(physicalRootPath.Name, new AccessControl[] { AccessControl.Read, AccessControl.Write }),
				app.Logger);
			var physicalProvider = new PhysicalFileProvider(fileOptions);
			// Mounting makes the folder's entries appear beneath virtualParentPath, not
			// at the composite's root.
			fileProvider.AddProvider(physicalProvider, virtualParentPath);
		}
    }
}

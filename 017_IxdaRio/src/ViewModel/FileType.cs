namespace IxdaRio.ViewModel;

/// <summary>
/// The kind of an entry in the file explorer, as FileViewModel classifies it by name.
/// </summary>
public enum FileType
{
    Other = 0,
    Directory = 1,
    CompilationUnit = 2,
    Module = 3,
    Package = 4,
    PackageManifest = 5,
    PackageCacheCommit = 6,
}

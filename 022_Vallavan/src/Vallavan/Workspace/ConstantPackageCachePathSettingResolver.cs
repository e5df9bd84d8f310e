using Vallavan.FileSystem;

namespace Vallavan.Workspace;

/// <summary>
/// A setting resolver that gives the same setting for every module.
/// </summary>
public sealed class ConstantPackageCachePathSettingResolver : IPackageCachePathSettingResolver
{
    readonly PackagePathSettingResolution setting;

    ConstantPackageCachePathSettingResolver(PackagePathSettingResolution setting)
    {
        this.setting = setting;
    }

    public static IPackageCachePathSettingResolver New(PackagePathSettingResolution setting) =>
        new ConstantPackageCachePathSettingResolver(setting);

    public PackagePathSettingResolution ResolveSetting(FilePath modulePath) => setting;
}

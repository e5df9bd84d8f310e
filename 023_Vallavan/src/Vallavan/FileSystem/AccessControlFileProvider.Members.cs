using System;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.FileSystem;

public sealed partial class AccessControlFileProvider
{
    public AccessControlFileProvider(IFileProvider impl, IAccessControlToken accessToken)
    {
        this.impl = impl;
        this.accessToken = accessToken;
    }

    Uri IFileProvider.Address => impl.Address;

    PathComparison IFileProvider.Comparison => impl.Comparison;

    FSharpOption<IFileProvider> IFileProvider.TryAlias(FileName fileName)
    {
        accessToken.CheckControl(AccessControl.Read, fileName.Name);
        // The alias keeps the same token, so it grants no more than this provider.
        return impl.TryAlias(fileName) is { Value: var alias }
            ? FSharpOption<IFileProvider>.Some(new AccessControlFileProvider(alias, accessToken))
            : null;
    }

    void IDisposable.Dispose() => impl.Dispose();
}

internal static class AccessControlCallbacks
{
    /// <summary>
    /// Lets an event through only when the token grants read access; errors always pass.
    /// </summary>
    internal sealed class ReadAccessEventFilter(AccessControlFileProvider provider) : FSharpFunc<FileProviderEvent, bool>
    {
        public override bool Invoke(FileProviderEvent ev) => ev.IsError || provider.accessToken.Allows(AccessControl.Read);
    }
}

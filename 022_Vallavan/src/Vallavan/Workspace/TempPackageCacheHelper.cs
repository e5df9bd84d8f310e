using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

partial class TempPackageCacheHelper
{
    public FSharpAsync<IPackageCacheModuleAgent> AddPackage(FilePath physicalPath)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>>.FromConverter(unitVar =>
        {
            IFileAccessor fileAccessor;
            var token = AccessControlToken.ReadAccessTo(physicalPath.Name);
            fileAccessor = new PhysicalFileAccessor(physicalPath, token);

            FSharpList<AccessControl> additionalAccess;
            // Write access is granted only when the token lacks it, so the later revoke never
            // removes a write permission that existed beforehand.
            if (acl.Token.Allows(AccessControl.Write))
            {
                additionalAccess = FSharpList<AccessControl>.Empty;
            }
            else
            {
                additionalAccess =
                    FSharpList<AccessControl>.Cons(AccessControl.Write, FSharpList<AccessControl>.Empty);
            }

            // Access is widened before the agent reads the package, so the grant covers the whole
            // add.
            acl.Grant(additionalAccess);
            return builder.Bind(
                agent.GetOrAddAsync(fileAccessor, null, null),
                FSharpFunc<IPackageCacheModuleAgent, FSharpAsync<IPackageCacheModuleAgent>>.FromConverter(added =>
                    builder.Bind(
                        FSharpAsync.Ignore(FSharpAsync.AwaitTask(added.Completion)),
                        FSharpFunc<Unit, FSharpAsync<IPackageCacheModuleAgent>>.FromConverter(completed =>
                        {
                            // Revocation runs only after the agent's Completion finishes; if the
                            // add or completion faults, this step is skipped and the extra access
                            // stays granted.
                            acl.Revoke(additionalAccess);
                            return builder.Return(added);
                        }))));
        }));
    }

    void OnEvent(PackageCacheAgentEvent ev)
    {
        options.cmt
            .Verbose("TempPackageCacheHelper.OnEvent: {event}", ev);
    }

    public FSharpAsync<Unit> StartMonitoringAsync()
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
        {
            // A non-null logger means a subscription already exists, so repeated calls do not
            // subscribe twice.
            if (logger is not null) return builder.Zero();

            return builder.Bind(
                agent.OnEvent.Subscribe(FSharpFunc<PackageCacheAgentEvent, Unit>.FromConverter(ev =>
                {
                    OnEvent(ev);
                    // The F# unit value is null in .NET, so returning null satisfies the Unit
                    // result.
                    return null!;
                })),
                FSharpFunc<System.IDisposable, FSharpAsync<Unit>>.FromConverter(sub =>
                {
                    // The subscription is kept in logger, which both marks monitoring as started
                    // and holds the disposable.
                    logger = sub;
                    return builder.Zero();
                }));
        }));
    }
}

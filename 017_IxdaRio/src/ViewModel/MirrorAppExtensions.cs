using System.IO;
using System.Runtime.CompilerServices;
using Vallavan.Basis;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>The C/AL mirror list of the application: one JSON file under the local data folder, loaded once per app.</summary>
public static class MirrorAppExtensions
{
    private static readonly ConditionalWeakTable<IApp, MirrorManager> managers = new();

    extension(IApp app)
    {
        public MirrorManager MirrorManager =>
            managers.GetValue(app, _ => new MirrorManager(Path.Combine(PrismEnv.LocalDataPath, "Mirrors", "mirrors.json")));
    }
}

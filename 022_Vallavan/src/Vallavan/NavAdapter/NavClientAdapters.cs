// Stand-in for the NAV 2013 and NAV 2015 client adapters. The real adapters drive the NAV
// development client (finsql.exe) against the mirror's SQL database and service tier; that server
// software is not part of this build. These stand-ins read the mirror's objects from an object text
// file exported beforehand: <LocalDataPath>/Mirrors/<DbServer>/<DbName>.txt.
using System.IO;
using Vallavan.Basis;
using Vallavan.IO.FS;
using Vallavan.Workspace;

namespace Vallavan.NavAdapter
{
    public class Nav2013Adapter : NavTestAdapter
    {
        public Nav2013Adapter(NavEnvironment environment) : base(ExportedObjects.Store(environment))
        {
        }
    }

    public class Nav2015Adapter : NavTestAdapter
    {
        public Nav2015Adapter(NavEnvironment environment) : base(ExportedObjects.Store(environment))
        {
        }
    }

    internal static class ExportedObjects
    {
        internal static string TextFile(NavEnvironment environment) =>
            Path.Combine(PrismEnv.LocalDataPath, "Mirrors", environment.Mirror.DbServer, environment.Mirror.DbName + ".txt");

        internal static ObjectStore Store(NavEnvironment environment)
        {
            var parser = new Vallavan.ObjectParser.Parser.ObjectParser(Text.OemCodePage);
            var textFileSystem = new ObjectTextFileSystem(NativeFileSystemModule.FromFileInfo(new FileInfo(TextFile(environment))), parser);
            return new FileSystemObjectStore(textFileSystem, parser);
        }
    }
}

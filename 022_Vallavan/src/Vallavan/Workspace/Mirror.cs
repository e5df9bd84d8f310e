using System;
using System.Diagnostics;
using System.IO;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.NavAdapter;

namespace Vallavan.Workspace
{
    /// <summary>
    /// An id range of objects a mirror copies, written "From..To" as in an object filter.
    /// </summary>
    [Serializable]
    public sealed class MirrorObjectRange : IEquatable<MirrorObjectRange>
    {
        internal int from;
        internal int to;

        public MirrorObjectRange(int from, int to)
        {
            this.from = from;
            this.to = to;
        }

        public int From => from;
        public int To => to;

        public bool Equals(MirrorObjectRange other) => other is not null && other.from == from && other.to == to;
        public override bool Equals(object obj) => obj is MirrorObjectRange o && Equals(o);
        public override int GetHashCode() => HashCode.Combine(from, to);
        public override string ToString() => from == to ? from.ToString() : $"{from}..{to}";
    }

    /// <summary>
    /// One NAV database (with its development client and service tier) whose objects are copied
    /// into a local store. Immutable: the With* members return changed copies.
    /// </summary>
    [Serializable]
    public sealed class Mirror
    {
        internal Guid guid;
        internal bool importing;
        internal string name;
        internal string finSqlPath;
        internal string dbServer;
        internal string dbName;
        internal string dbUserId;
        internal string dbPassword;
        internal string navServerName;
        internal string navServerInstance;
        internal int navServerManagementPort;
        internal string navAdapter;
        internal bool synchronizationEnabled;
        internal FSharpList<MirrorObjectRange> objectRanges;
        internal FSharpList<string> versionExclusions;
        internal NavEnvironment navEnvironment;

        public Mirror(Guid guid, bool importing, string name, string finSqlPath, string dbServer, string dbName, string dbUserId, string dbPassword,
            string navServerName, string navServerInstance, int navServerManagementPort, string navAdapter, bool synchronizationEnabled,
            FSharpList<MirrorObjectRange> objectRanges, FSharpList<string> versionExclusions)
        {
            this.guid = guid;
            this.importing = importing;
            this.name = name ?? "";
            this.finSqlPath = finSqlPath ?? "";
            this.dbServer = dbServer ?? "";
            this.dbName = dbName ?? "";
            this.dbUserId = dbUserId ?? "";
            this.dbPassword = dbPassword ?? "";
            this.navServerName = navServerName ?? "";
            this.navServerInstance = navServerInstance ?? "";
            this.navServerManagementPort = navServerManagementPort;
            this.navAdapter = navAdapter ?? "";
            this.synchronizationEnabled = synchronizationEnabled;
            this.objectRanges = objectRanges ?? FSharpList<MirrorObjectRange>.Empty;
            this.versionExclusions = versionExclusions ?? FSharpList<string>.Empty;
            this.navEnvironment = new NavEnvironment(this);
        }

        public Guid Guid => guid;
        public bool Importing => importing;
        public string Name => name;
        public string FinSqlPath => finSqlPath;
        public string DbServer => dbServer;
        public string DbName => dbName;
        public string DbUserId => dbUserId;
        public string DbPassword => dbPassword;
        public string NavServerName => navServerName;
        public string NavServerInstance => navServerInstance;
        public int NavServerManagementPort => navServerManagementPort;
        public string NavAdapter => navAdapter;
        public bool SynchronizationEnabled => synchronizationEnabled;
        public FSharpList<MirrorObjectRange> ObjectRanges => objectRanges;
        public FSharpList<string> VersionExclusions => versionExclusions;

        /// <summary>
        /// Connection settings shared by every adapter built for this mirror.
        /// </summary>
        public NavEnvironment NavEnvironment => navEnvironment;

        Mirror With(Action<Mirror> change)
        {
            var copy = (Mirror)MemberwiseClone();
            change(copy);
            copy.navEnvironment = new NavEnvironment(copy) { DbConnectionTimeout = navEnvironment.DbConnectionTimeout };
            return copy;
        }

        public Mirror WithName(string value) => With(m => m.name = value ?? "");
        public Mirror WithFinSqlPath(string value) => With(m => m.finSqlPath = value ?? "");
        public Mirror WithDbServer(string value) => With(m => m.dbServer = value ?? "");
        public Mirror WithDbName(string value) => With(m => m.dbName = value ?? "");
        public Mirror WithDbUserId(string value) => With(m => m.dbUserId = value ?? "");
        public Mirror WithDbPassword(string value) => With(m => m.dbPassword = value ?? "");
        public Mirror WithNavServerName(string value) => With(m => m.navServerName = value ?? "");
        public Mirror WithNavServerInstance(string value) => With(m => m.navServerInstance = value ?? "");
        public Mirror WithNavServerManagementPort(int value) => With(m => m.navServerManagementPort = value);
        public Mirror WithNavAdapter(string value) => With(m => m.navAdapter = value ?? "");
        public Mirror WithSynchronizationEnabled(bool value) => With(m => m.synchronizationEnabled = value);
        public Mirror WithObjectRanges(FSharpList<MirrorObjectRange> value) => With(m => m.objectRanges = value ?? FSharpList<MirrorObjectRange>.Empty);
        public Mirror WithVersionExclusions(FSharpList<string> value) => With(m => m.versionExclusions = value ?? FSharpList<string>.Empty);

        public override string ToString() => $"Mirror {guid} {name} ({dbServer}.{dbName}, {navAdapter})";
    }

    /// <summary>
    /// A NAV adapter by the name a mirror stores.
    /// </summary>
    [Serializable]
    public sealed class NavAdapterKind
    {
        public static readonly NavAdapterKind Nav2013 = new NavAdapterKind("Nav2013Adapter");
        public static readonly NavAdapterKind Nav2015 = new NavAdapterKind("Nav2015Adapter");
        public static readonly NavAdapterKind Test = new NavAdapterKind("TestAdapter");

        internal NavAdapterKind(string name) => Name = name;

        public string Name { get; }

        /// <summary>
        /// The known adapter of that name, else a kind carrying the name as stored.
        /// </summary>
        public static NavAdapterKind OfName(string name) =>
            name == Nav2013.Name ? Nav2013 : name == Nav2015.Name ? Nav2015 : name == Test.Name ? Test : new NavAdapterKind(name ?? "");

        public override string ToString() => Name;
    }

    /// <summary>
    /// The version of a NAV development client (finsql.exe), read from its file version.
    /// </summary>
    [Serializable]
    public sealed class NavVersion
    {
        public readonly string productVersion;
        internal readonly Version version;

        internal NavVersion(string productVersion, Version version)
        {
            this.productVersion = productVersion;
            this.version = version;
        }

        /// <summary>
        /// NAV 2013 (7.0) and 2013 R2 (7.1) use the 2013 adapter, NAV 2015 (8.0) and later the 2015
        /// adapter; older clients have none.
        /// </summary>
        public FSharpOption<NavAdapterKind> DefaultNavAdapter =>
            version.Major == 7 ? FSharpOption<NavAdapterKind>.Some(NavAdapterKind.Nav2013)
            : version.Major >= 8 ? FSharpOption<NavAdapterKind>.Some(NavAdapterKind.Nav2015)
            : null;

        /// <summary>
        /// From NAV 2013 R2 (7.1) on, the development client takes a service tier for schema
        /// synchronization.
        /// </summary>
        public bool SupportsServiceTier => version >= new Version(7, 1);

        /// <summary>
        /// None when the file is missing or carries no file version.
        /// </summary>
        public static FSharpOption<NavVersion> OfFinSqlPath(string finSqlPath)
        {
            if (string.IsNullOrWhiteSpace(finSqlPath) || !File.Exists(finSqlPath))
                return null;
            var info = FileVersionInfo.GetVersionInfo(finSqlPath);
            if (info.FileMajorPart == 0 && info.FileMinorPart == 0)
                return null;
            var v = new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
            return FSharpOption<NavVersion>.Some(new NavVersion(info.ProductVersion ?? v.ToString(), v));
        }

        public override string ToString() => productVersion;
    }

    /// <summary>
    /// A NAV service tier instance as its management service lists it.
    /// </summary>
    [Serializable]
    public sealed class NavServiceTier
    {
        public NavServiceTier(string serverName, string serverInstance, int managementServicesPort)
        {
            ServerName = serverName;
            ServerInstance = serverInstance;
            ManagementServicesPort = managementServicesPort;
        }

        public string ServerName { get; }
        public string ServerInstance { get; }
        public int ManagementServicesPort { get; }

        public override string ToString() => $"{ServerName}/{ServerInstance}:{ManagementServicesPort}";
    }
}

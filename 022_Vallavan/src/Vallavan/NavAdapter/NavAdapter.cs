using System;
using System.Collections.Generic;
using Vallavan.Syntax;

namespace Vallavan.NavAdapter
{
    /// <summary>
    /// Reads the objects of one NAV database: their metadata rows and their text.
    /// </summary>
    public interface INavAdapter
    {
        /// <summary>
        /// One metadata row per object, as the database's object table lists them.
        /// </summary>
        HashSet<NavObjectMetadata> ObjectMetadata();

        /// <summary>
        /// Appends the text of every object to the file.
        /// </summary>
        void ExportObjects(string filePath);
    }

    /// <summary>
    /// Key of a row in the object table: the object type number and the object id.
    /// </summary>
    [Serializable]
    public sealed class NavObjectReference : IEquatable<NavObjectReference>
    {
        internal int tag;
        internal int id;

        public NavObjectReference(int tag, int id)
        {
            this.tag = tag;
            this.id = id;
        }

        public int Tag => tag;
        public int Id => id;

        public bool Equals(NavObjectReference other) => other is not null && other.tag == tag && other.id == id;
        public override bool Equals(object obj) => obj is NavObjectReference o && Equals(o);
        public override int GetHashCode() => HashCode.Combine(tag, id);
        public override string ToString() => $"{tag}:{id}";
    }

    /// <summary>
    /// One row of the object table without the object's text.
    /// </summary>
    [Serializable]
    public sealed class NavObjectMetadata : IEquatable<NavObjectMetadata>
    {
        public NavObjectReference ObjectReference { get; set; }
        public string Name { get; set; }
        public DateTime Time { get; set; }
        public string VersionList { get; set; }
        public string RowVersion { get; set; }
        public int BlobSize { get; set; }

        public bool Equals(NavObjectMetadata other) =>
            other is not null && Equals(ObjectReference, other.ObjectReference) && string.Equals(Name, other.Name) && Time == other.Time
            && string.Equals(VersionList, other.VersionList) && string.Equals(RowVersion, other.RowVersion) && BlobSize == other.BlobSize;

        public override bool Equals(object obj) => obj is NavObjectMetadata o && Equals(o);
        public override int GetHashCode() => HashCode.Combine(ObjectReference, Name, Time, VersionList, RowVersion, BlobSize);
    }

    public static class NavAdapterUtil
    {
        /// <summary>
        /// The object table's type number of an object: Table 1, Form 2, Report 3, Dataport 4,
        /// Codeunit 5, XMLport 6, MenuSuite 7, Page 8, Query 9.
        /// </summary>
        public static int encodeTag(ObjectReference oref) => oref.Type switch
        {
            ObjectType.Table => 1,
            ObjectType.Form => 2,
            ObjectType.Report => 3,
            ObjectType.Dataport => 4,
            ObjectType.Codeunit => 5,
            ObjectType.XmlPort => 6,
            ObjectType.MenuSuite => 7,
            ObjectType.Page => 8,
            ObjectType.Query => 9,
            _ => throw new ArgumentException($"No NAV object type for {oref.Type}", nameof(oref)),
        };
    }
}

namespace Vallavan.NavAdapter
{
    /// <summary>
    /// Connection settings of one mirror, shared by the adapters built for it.
    /// </summary>
    [Serializable]
    public sealed class NavEnvironment
    {
        public NavEnvironment(Vallavan.Workspace.Mirror mirror)
        {
            Mirror = mirror;
            DbConnectionTimeout = TimeSpan.FromSeconds(8);
        }

        public Vallavan.Workspace.Mirror Mirror { get; }

        public TimeSpan DbConnectionTimeout { get; set; }
    }
}

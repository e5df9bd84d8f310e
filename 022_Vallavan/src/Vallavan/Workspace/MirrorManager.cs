using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace
{
    /// <summary>
    /// The error of a failed synchronization, as shown to the user.
    /// </summary>
    [Serializable]
    public sealed class MirrorError
    {
        public MirrorError(string message, string details, string stackTrace)
        {
            Message = message;
            Details = details;
            StackTrace = stackTrace;
        }

        public string Message { get; }
        public string Details { get; }
        public string StackTrace { get; }

        public static MirrorError OfException(Exception e) =>
            new MirrorError(e.Message, e.InnerException?.ToString() ?? "", e.StackTrace ?? "");
    }

    /// <summary>
    /// Synchronization state of a mirror: never synchronized, last synchronized at a time, or failed
    /// at a time.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class MirrorStatus
    {
        public static class Tags
        {
            public const int Uninitialized = 0;
            public const int Ok = 1;
            public const int Error = 2;
        }

        internal readonly int _tag;

        internal MirrorStatus(int tag) => _tag = tag;

        public int Tag => _tag;
        public bool IsUninitialized => _tag == Tags.Uninitialized;
        public bool IsOk => _tag == Tags.Ok;
        public bool IsError => _tag == Tags.Error;

        internal static readonly MirrorStatus _unique_Uninitialized = new Uninitialized();

        public static MirrorStatus NewUninitialized => _unique_Uninitialized;
        public static MirrorStatus NewOk(DateTime item) => new Ok(item);
        public static MirrorStatus NewError(DateTime item1, MirrorError item2) => new Error(item1, item2);

        [Serializable]
        public sealed class Uninitialized : MirrorStatus
        {
            internal Uninitialized() : base(Tags.Uninitialized) { }
        }

        [Serializable]
        public sealed class Ok : MirrorStatus
        {
            internal Ok(DateTime item) : base(Tags.Ok) => Item = item;

            public DateTime Item { get; }
        }

        [Serializable]
        public sealed class Error : MirrorStatus
        {
            internal Error(DateTime item1, MirrorError item2) : base(Tags.Error)
            {
                Item1 = item1;
                Item2 = item2;
            }

            public DateTime Item1 { get; }
            public MirrorError Item2 { get; }
        }
    }

    /// <summary>
    /// The stored mirrors and their synchronization states, kept in one JSON file. Passwords are not
    /// written to the file.
    /// </summary>
    public sealed class MirrorManager
    {
        internal readonly string filePath;
        internal readonly Mirrors mirrors;
        internal readonly Dictionary<Guid, MirrorStatus> statuses;

        public MirrorManager(string filePath)
        {
            this.filePath = filePath;
            mirrors = new Mirrors { _Mirrors = new Dictionary<Guid, Mirror>() };
            statuses = new Dictionary<Guid, MirrorStatus>();
            foreach (var m in Load(filePath))
            {
                mirrors._Mirrors[m.Guid] = m;
                statuses[m.Guid] = MirrorStatus.NewUninitialized;
            }
        }

        public Mirrors Mirrors => mirrors;

        /// <summary>
        /// Stores a new mirror under a fresh Guid (or its own, when it has one) and returns the
        /// stored copy, no longer marked as importing.
        /// </summary>
        public Mirror Add(Mirror mirror)
        {
            var guid = mirror.Guid == Guid.Empty ? Guid.NewGuid() : mirror.Guid;
            var stored = new Mirror(guid, false, mirror.Name, mirror.FinSqlPath, mirror.DbServer, mirror.DbName, mirror.DbUserId, mirror.DbPassword,
                mirror.NavServerName, mirror.NavServerInstance, mirror.NavServerManagementPort, mirror.NavAdapter, mirror.SynchronizationEnabled,
                mirror.ObjectRanges, mirror.VersionExclusions);
            mirrors._Mirrors[guid] = stored;
            statuses[guid] = MirrorStatus.NewUninitialized;
            Save();
            return stored;
        }

        public void Update(Mirror mirror)
        {
            if (!mirrors._Mirrors.ContainsKey(mirror.Guid))
                throw new KeyNotFoundException($"No stored mirror {mirror.Guid}");
            mirrors._Mirrors[mirror.Guid] = mirror;
            Save();
        }

        public void Delete(Mirror mirror)
        {
            mirrors._Mirrors.Remove(mirror.Guid);
            statuses.Remove(mirror.Guid);
            Save();
        }

        /// <summary>
        /// Puts back the copy of the mirror as the file holds it; a mirror the file does not hold is
        /// dropped.
        /// </summary>
        public void Revert(Mirror mirror)
        {
            var saved = Load(filePath).FirstOrDefault(m => m.Guid == mirror.Guid);
            if (saved == null)
            {
                mirrors._Mirrors.Remove(mirror.Guid);
                statuses.Remove(mirror.Guid);
            }
            else
                mirrors._Mirrors[mirror.Guid] = saved.WithDbPassword(mirrors._Mirrors.TryGetValue(mirror.Guid, out var m) ? m.DbPassword : "");
        }

        /// <summary>
        /// None for a mirror that is not stored.
        /// </summary>
        public FSharpOption<MirrorStatus> Status(Mirror mirror) =>
            statuses.TryGetValue(mirror.Guid, out var status) ? FSharpOption<MirrorStatus>.Some(status) : null;

        /// <summary>
        /// Records the outcome of a synchronization of a stored mirror.
        /// </summary>
        public void SetStatus(Mirror mirror, MirrorStatus status)
        {
            if (mirrors._Mirrors.ContainsKey(mirror.Guid))
                statuses[mirror.Guid] = status;
        }

        internal sealed class StoredMirror
        {
            public Guid Guid { get; set; }
            public string Name { get; set; }
            public string FinSqlPath { get; set; }
            public string DbServer { get; set; }
            public string DbName { get; set; }
            public string DbUserId { get; set; }
            public string NavServerName { get; set; }
            public string NavServerInstance { get; set; }
            public int NavServerManagementPort { get; set; }
            public string NavAdapter { get; set; }
            public bool SynchronizationEnabled { get; set; }
            public List<int[]> ObjectRanges { get; set; }
            public List<string> VersionExclusions { get; set; }
        }

        static IEnumerable<Mirror> Load(string filePath)
        {
            if (!File.Exists(filePath))
                return Array.Empty<Mirror>();
            var stored = JsonSerializer.Deserialize<List<StoredMirror>>(File.ReadAllText(filePath)) ?? new List<StoredMirror>();
            return stored.Select(s => new Mirror(s.Guid, false, s.Name, s.FinSqlPath, s.DbServer, s.DbName, s.DbUserId, "", s.NavServerName,
                s.NavServerInstance, s.NavServerManagementPort, s.NavAdapter, s.SynchronizationEnabled,
                ListModule.OfSeq((s.ObjectRanges ?? new List<int[]>()).Select(r => new MirrorObjectRange(r[0], r[1]))),
                ListModule.OfSeq(s.VersionExclusions ?? new List<string>()))).ToList();
        }

        void Save()
        {
            var stored = mirrors._Mirrors.Values.Select(m => new StoredMirror
            {
                Guid = m.Guid, Name = m.Name, FinSqlPath = m.FinSqlPath, DbServer = m.DbServer, DbName = m.DbName, DbUserId = m.DbUserId,
                NavServerName = m.NavServerName, NavServerInstance = m.NavServerInstance, NavServerManagementPort = m.NavServerManagementPort,
                NavAdapter = m.NavAdapter, SynchronizationEnabled = m.SynchronizationEnabled,
                ObjectRanges = m.ObjectRanges.Select(r => new[] { r.From, r.To }).ToList(), VersionExclusions = m.VersionExclusions.ToList(),
            }).ToList();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllText(filePath, JsonSerializer.Serialize(stored, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}

/*
 * Decides whether a folder can serve as the package cache. RunAsync first checks for rejected
 * locations (temp, the Windows folder, a network path, or a non-empty folder) and returns
 * InvalidLocation. Otherwise it reads the drive's free space and times a probe file written into
 * the folder, giving IOProbe. Any exception from that probe becomes IOError instead of escaping.
 * The location check runs before the probe because the probe creates the directory.
 * SpecialLocation, IOProbe and Status carry value equality, ordering and hashing built on F#
 * LanguagePrimitives, so F# code can compare and match them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Vallavan.Basis;

using static Vallavan.Net.Network;


#nullable enable


namespace Vallavan.Workspace;


/// Triaging errors from the package cache.
[RequireQualifiedAccess]
public static partial class PackageCachePathCheck
{
    // Case notes:
    // 1. Windows 11 `%SystemRoot%` is "C:\WINDOWS" while `Environment::GetFolderPath SpecialFolder.Windows` is "C:\Windows"

    internal static FSharpOption<SpecialLocation> CheckSpecialLocation(string path, bool hasDeveloperFeatures)
    {
        // Prefix tests ignore case because the same folder can be spelled with different casing
        // (see case note 1), so "C:\WINDOWS\Temp\x" still matches "C:\Windows".
        if (path.StartsWith(Path.GetTempPath(), System.StringComparison.OrdinalIgnoreCase))
            return FSharpOption<SpecialLocation>.Some(SpecialLocation.Temp);

        var windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
        // GetFolderPath returns an empty string when the folder doesn't exist, and StartsWith("")
        // is true for every path, so the length guard keeps such systems from rejecting everything
        // as Windows.
        if (windowsFolder.Length > 0 && path.StartsWith(windowsFolder, System.StringComparison.OrdinalIgnoreCase))
            return FSharpOption<SpecialLocation>.Some(SpecialLocation.Windows);

        if (PathIsNetworkPath(path))
            return FSharpOption<SpecialLocation>.Some(SpecialLocation.Network);

        // Looking at the folder can throw, for example when access is denied.
        try
        {
            // The folder counts as NonEmpty only when it is an existing directory with entries and
            // developer features are off; with developer features on, this check never rejects a path.
            return !IOExtensions.isDirectory(path) || !Directory.EnumerateFileSystemEntries(path).Any() || hasDeveloperFeatures
                ? FSharpOption<SpecialLocation>.None
                : FSharpOption<SpecialLocation>.Some(SpecialLocation.NonEmpty);
        }
        catch (Exception)
        {
            // An unreadable folder is not rejected here; it goes on to the IO probe, where a real
            // failure turns into IOError.
            return FSharpOption<SpecialLocation>.None;
        }
    }

    /// <summary>
    /// Writes, reads back and deletes a small probe file in the folder, and gives the time that took.
    /// </summary>
    internal static System.Threading.Tasks.Task<TimeSpan> CheckIO(string path) =>
        System.Threading.Tasks.Task.Run(async () =>
        {
            // The stopwatch starts before CreateDirectory, so the measured time also covers
            // creating a missing folder.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Directory.CreateDirectory(path);
            // The "N" format gives 32 hex digits with no dashes, so probes running at once in the
            // same folder use different file names.
            var probe = Path.Combine(path, $".prism-probe-{Guid.NewGuid():N}");
            // A 64 KiB buffer of random bytes, so the write and read do real work rather than a
            // zero-length touch.
            var data = new byte[64 * 1024];
            Random.Shared.NextBytes(data);
            try
            {
                await File.WriteAllBytesAsync(probe, data);
                var back = await File.ReadAllBytesAsync(probe);
                // Only the length is compared, not the bytes themselves.
                if (back.Length != data.Length)
                    throw new IOException($"The probe file {probe} did not read back whole");
            }
            finally
            {
                // Runs even when the write or read throws; File.Delete does not throw for a file
                // that was never created. The original exception then faults the task.
                File.Delete(probe);
            }
            return watch.Elapsed;
        });

    internal static FSharpOption<long> AvailableFreeSpace(string path)
    {
        try
        {
            // FullName resolves a relative path against the current directory before the root is
            // taken, e.g. "D:\cache\pkgs" gives root "D:\", and the free bytes of drive D: are
            // returned.
            var root = Path.GetPathRoot(new FileInfo(path).FullName);
            var drive = new DriveInfo(root!);
            return FSharpOption<long>.Some(drive.AvailableFreeSpace);
        }
        catch (Exception)
        {
            // Covers an invalid path or a null root, which makes DriveInfo throw. Free space is
            // then unknown rather than an error.
            return FSharpOption<long>.None;
        }
    }

    /// <summary>
    /// Nothing runs until the returned async is started, and each start repeats the whole check. An
    /// exception from the location check itself is not caught here and reaches whoever runs the
    /// async.
    /// </summary>
    public static FSharpAsync<Status> RunAsync(string path, bool hasDeveloperFeatures)
    {
        var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Status>>(_ =>
        {
            var specialLocation = CheckSpecialLocation(path, hasDeveloperFeatures);
            // An F# None option is a null reference, so a non-null result means a rejected
            // location.
            if (specialLocation != null)
                return builder.Return(Status.NewInvalidLocation(specialLocation.Value));

            // Delaying the probe puts its whole body inside the TryWith below. This covers
            // starting CheckIO as well as awaiting it.
            var probe = builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<Status>>(__ =>
            {
                // Free space is read before the probe writes, so the 64 KiB probe file is not
                // counted against it.
                var availFreeSpace = AvailableFreeSpace(path);

                // performing a quick test to see the condition of the path obtained
                var ioDur = FSharpAsync.AwaitTask(CheckIO(path));

                return builder.Bind(ioDur, FuncConvert.FromFunc<TimeSpan, FSharpAsync<Status>>(duration =>
                    builder.Return(Status.NewIOProbe(new IOProbe(availFreeSpace, duration)))));
            }));

            // Every exception from the delayed probe, including IO failures raised inside CheckIO,
            // becomes an IOError status.
            return builder.TryWith(probe, FuncConvert.FromFunc<Exception, FSharpAsync<Status>>(ex =>
                builder.Return(Status.NewIOError(ex))));
        }));
    }

    /// <summary>
    /// A closed set of four cases, each a shared instance identified only by its tag. Equality,
    /// hashing and ordering all use that tag alone.
    /// </summary>
    public sealed class SpecialLocation : IEquatable<SpecialLocation>, IStructuralEquatable, IComparable<SpecialLocation>, IComparable, IStructuralComparable
    {
        internal readonly int tag;

        /// <summary>
        /// The tags 0 to 3 match the Is* properties and ToString below; adding a case means
        /// updating all of them together.
        /// </summary>
        private static readonly SpecialLocation network = new SpecialLocation(0);
        private static readonly SpecialLocation temp = new SpecialLocation(1);
        private static readonly SpecialLocation windows = new SpecialLocation(2);
        private static readonly SpecialLocation nonEmpty = new SpecialLocation(3);

        internal SpecialLocation(int tag)
        {
            this.tag = tag;
        }

        public static SpecialLocation Network => network;
        public bool IsNetwork => Tag == 0;

        public static SpecialLocation Temp => temp;
        public bool IsTemp => Tag == 1;

        public static SpecialLocation Windows => windows;
        public bool IsWindows => Tag == 2;

        public static SpecialLocation NonEmpty => nonEmpty;
        public bool IsNonEmpty => Tag == 3;

        public int Tag => tag;

        /// <summary>
        /// Any tag other than 0, 1 or 2 prints as "NonEmpty".
        /// </summary>
        public override string ToString() => Tag switch
        {
            0 => "Network",
            1 => "Temp",
            2 => "Windows",
            _ => "NonEmpty",
        };

        /// <summary>
        /// Orders by tag difference, e.g. Network (0) compared with NonEmpty (3) gives -3. Null
        /// sorts before every case because comparing against null returns 1.
        /// </summary>
        public int CompareTo(SpecialLocation? obj) => obj is null ? 1 : tag - obj.tag;

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a SpecialLocation.
        /// </summary>
        public int CompareTo(object? obj) => CompareTo((SpecialLocation?)obj);

        public int CompareTo(object? obj, IComparer comp) => CompareTo((SpecialLocation?)obj);

        public int GetHashCode(IEqualityComparer comp) => tag;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(SpecialLocation? obj, IEqualityComparer comp) => obj is not null && tag == obj.tag;

        public bool Equals(object? obj, IEqualityComparer comp) => obj is SpecialLocation other && Equals(other, comp);

        public bool Equals(SpecialLocation? obj) => obj is not null && tag == obj.tag;

        public override bool Equals(object? obj) => obj is SpecialLocation other && Equals(other);
    }

    /// This custom outcome will depict whether a caching solution can be constructed in the given scenario and if it does then it will time it incase that turns out slow or for the sake of complaining of a bug at least
    public sealed class IOProbe : IEquatable<IOProbe>, IStructuralEquatable, IComparable<IOProbe>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// None when the drive could not be queried.
        /// </summary>
        internal FSharpOption<long> availableFreeSpace;
        internal TimeSpan duration;

        public FSharpOption<long> AvailableFreeSpace => availableFreeSpace;   // system side check
        public TimeSpan Duration => duration;                                 // runtime side check

        public IOProbe(FSharpOption<long> availableFreeSpace, TimeSpan duration)
        {
            this.availableFreeSpace = availableFreeSpace;
            this.duration = duration;
        }

        public override string ToString() =>
            $"{{ AvailableFreeSpace = {(availableFreeSpace == null ? "None" : "Some " + availableFreeSpace.Value)}; Duration = {duration} }}";

        /// <summary>
        /// Orders by free space first and uses duration only to break ties. F# generic comparison
        /// places None before any Some.
        /// </summary>
        public int CompareTo(IOProbe? obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object? obj) => CompareTo((IOProbe?)obj);

        public int CompareTo(object? obj, IComparer comp)
        {
            var other = (IOProbe?)obj;
            if (other is null)
                return 1;
            int result = LanguagePrimitives.GenericComparisonWithComparer(comp, availableFreeSpace, other.availableFreeSpace);
            if (result != 0)
                return result;
            return LanguagePrimitives.GenericComparisonWithComparer(comp, duration, other.duration);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Folds duration first and then free space into the running hash, starting from 0. The
            // first step is therefore just the constant plus the duration's hash. Arithmetic wraps
            // silently on overflow.
            hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, duration) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, availableFreeSpace) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(IOProbe? obj, IEqualityComparer comp) =>
            obj is not null
            && LanguagePrimitives.GenericEqualityWithComparer(comp, availableFreeSpace, obj.availableFreeSpace)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, duration, obj.duration);

        public bool Equals(object? obj, IEqualityComparer comp) => obj is IOProbe other && Equals(other, comp);

        /// <summary>
        /// Without a comparer, the ER form of F# generic equality is used; the overload above uses
        /// the comparer it is given.
        /// </summary>
        public bool Equals(IOProbe? obj) =>
            obj is not null
            && LanguagePrimitives.GenericEqualityER(availableFreeSpace, obj.availableFreeSpace)
            && LanguagePrimitives.GenericEqualityER(duration, obj.duration);

        public override bool Equals(object? obj) => obj is IOProbe other && Equals(other);
    }

    /// <summary>
    /// A closed union of three outcomes. The internal constructor stops other assemblies from
    /// adding cases, and Tag, ToString, hashing and equality each switch over the three nested
    /// classes.
    /// </summary>
    public abstract class Status : IEquatable<Status>, IStructuralEquatable
    {
        internal Status()
        {
        }

        public static Status NewInvalidLocation(SpecialLocation item) => new InvalidLocation(item);
        public bool IsInvalidLocation => this is InvalidLocation;

        public static Status NewIOError(Exception item) => new IOError(item);
        public bool IsIOError => this is IOError;

        /// <summary>
        /// Inside Status the nested class IOProbe hides the outer record of the same name, so the
        /// record type has to be named in full.
        /// </summary>
        public static Status NewIOProbe(PackageCachePathCheck.IOProbe item) => new IOProbe(item);
        public bool IsIOProbe => this is IOProbe;

        /// <summary>
        /// InvalidLocation has no arm of its own and gets tag 0 from the default.
        /// </summary>
        public int Tag => this switch
        {
            IOProbe => 2,
            IOError => 1,
            _ => 0,
        };

        public override string ToString() => this switch
        {
            IOProbe probe => $"IOProbe {probe.item}",
            IOError error => $"IOError {error.item}",
            InvalidLocation location => $"InvalidLocation {location.item}",
            _ => base.ToString() ?? string.Empty,
        };

        public int GetHashCode(IEqualityComparer comp)
        {
            int tag = Tag;
            // Example: InvalidLocation Temp has tag 0 and item hash 1, giving -1640531527 + 1 =
            // -1640531526.
            int itemHash = this switch
            {
                IOProbe probe => probe.item.GetHashCode(comp),
                IOError error => LanguagePrimitives.GenericHashWithComparer(comp, error.item),
                InvalidLocation location => location.item.GetHashCode(comp),
                _ => 0,
            };
            return -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Tags are compared first so that different cases are unequal before any item is
        /// inspected. IOError items use generic equality, which for an exception that doesn't
        /// override Equals means the same instance.
        /// </summary>
        public bool Equals(Status? obj, IEqualityComparer comp) =>
            obj is not null && Tag == obj.Tag && (this, obj) switch
            {
                (InvalidLocation x, InvalidLocation y) => x.item.Equals(y.item, comp),
                (IOError x, IOError y) => LanguagePrimitives.GenericEqualityWithComparer(comp, x.item, y.item),
                (IOProbe x, IOProbe y) => x.item.Equals(y.item, comp),
                _ => false,
            };

        public bool Equals(object? obj, IEqualityComparer comp) => obj is Status other && Equals(other, comp);

        public bool Equals(Status? obj) =>
            obj is not null && Tag == obj.Tag && (this, obj) switch
            {
                (InvalidLocation x, InvalidLocation y) => x.item.Equals(y.item),
                (IOError x, IOError y) => LanguagePrimitives.GenericEqualityER(x.item, y.item),
                (IOProbe x, IOProbe y) => x.item.Equals(y.item),
                _ => false,
            };

        public override bool Equals(object? obj) => obj is Status other && Equals(other);

        // Path format ok, but in an unsupported location
        public class InvalidLocation : Status
        {
            internal readonly SpecialLocation item;

            internal InvalidLocation(SpecialLocation item)
            {
                this.item = item;
            }

            public SpecialLocation Item => item;
        }

        public class IOError : Status
        {
            internal readonly Exception item;

            internal IOError(Exception item)
            {
                this.item = item;
            }

            public Exception Item => item;
        }

        public class IOProbe : Status
        {
            internal readonly PackageCachePathCheck.IOProbe item;

            internal IOProbe(PackageCachePathCheck.IOProbe item)
            {
                this.item = item;
            }

            public PackageCachePathCheck.IOProbe Item => item;
        }
    }
}

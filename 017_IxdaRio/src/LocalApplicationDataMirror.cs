/*
 * Keeps copies of the config, licence and recent files in a mirror folder (targetPath), and copies
 * them back when the working copies are missing or will not load. MirrorCopy sets the direction:
 * Backup copies from the given folder into targetPath, and Restore copies from targetPath back
 * into that folder. Every handler goes through SafeCopy, which calls Copy and discards any
 * exception, so a failed copy never reaches the caller. isUsableFile decides whether a source may
 * be copied and whether an existing destination may be replaced. HandleStartup fills in missing
 * files and hooks licence activation, and the other Handle methods back up a file after it
 * changes.
 */
using System;
using Vallavan.Basis;
using Serilog;
using Vallavan.License;
using Microsoft.FSharp.Control;
using System.IO;
using System.Xml.Linq;

namespace IxdaRio;

/// <summary>
/// A direction type with two values, each a shared instance. Equality, hashing and ordering all use
/// only _tag, which is 0 for Backup and 1 for Restore.
/// </summary>
[System.Serializable()]
[Microsoft.FSharp.Core.RequireQualifiedAccess()]
public sealed class MirrorCopy : IEquatable<MirrorCopy>, System.Collections.IStructuralEquatable, IComparable<MirrorCopy>, IComparable, System.Collections.IStructuralComparable
{
    internal readonly int _tag;
    internal static readonly MirrorCopy backupCase = new MirrorCopy(0);
    internal static readonly MirrorCopy restoreCase = new MirrorCopy(1);

    internal MirrorCopy(int tag)
    {
        _tag = tag;
    }

    public static MirrorCopy Backup => backupCase;

    public bool IsBackup => Tag == 0;

    public static MirrorCopy Restore => restoreCase;

    public bool IsRestore => Tag == 1;

    public int Tag => _tag;

    public override string ToString()
    {
        return IsBackup ? "Backup" : "Restore";
    }

    /// <summary>
    /// A null argument gives 1. Otherwise the result is the tag difference, so
    /// Backup.CompareTo(Restore) is 0 - 1 = -1.
    /// </summary>
    public int CompareTo(MirrorCopy obj)
    {
        if (obj == null)
        {
            return 1;
        }

        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    /// <summary>
    /// A non-null argument that is not a MirrorCopy makes the cast throw InvalidCastException. The
    /// overload below ignores its comparer argument.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((MirrorCopy)obj);
    }

    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        return CompareTo((MirrorCopy)obj);
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        return _tag;
    }

    public override int GetHashCode()
    {
        return _tag;
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        return obj is MirrorCopy other && other._tag == _tag;
    }

    public bool Equals(MirrorCopy obj)
    {
        return obj != null && obj._tag == _tag;
    }

    public override bool Equals(object obj)
    {
        return obj is MirrorCopy other && Equals(other);
    }
}

[System.Serializable()]
public class LocalApplicationDataMirror
{
    internal string configPath;
    internal string localDataPath;
    internal ILogger _logger;
    /// <summary>
    /// The mirror folder. Backup writes here and Restore reads from here, using the same file name
    /// on both sides.
    /// </summary>
    internal string targetPath;

    internal static string localConfigPath = PrismEnv.ConfigFilePath;
    internal static string configFileName = PrismEnv.ConfigFileName;
    internal static string legacyConfigPath = PrismEnv.LegacyConfigFilePath;
    internal string licenseFileName;
    internal string recentFileName;

    /// <summary>
    /// Copies only when the source passes isUsableFile, so a missing or unparsable source is
    /// skipped without any log entry. File.Copy always replaces its destination, so overwrite only
    /// decides whether an existing destination is touched. If overwrite is not given, it counts as
    /// false.
    /// </summary>
    internal void Copy(string filePath, string fileName, MirrorCopy copy, [Microsoft.FSharp.Core.OptionalArgument()] Microsoft.FSharp.Core.FSharpOption<bool> overwrite)
    {
        LocalApplicationDataMirror mirror = this;

        string sourceFile = System.IO.Path.Join(filePath, fileName);
        string targetFile = System.IO.Path.Join(targetPath, fileName);

        string? action = null;
        string? sourcePath = null;
        string? destinationPath = null;

        if (copy.IsBackup)
        {
            action = "Mirrored";
            sourcePath = sourceFile;
            destinationPath = targetFile;
        }
        else
        {
            action = "Restored";
            sourcePath = targetFile;
            destinationPath = sourceFile;
        }

        if (mirror.isUsableFile(sourcePath) == true)
        {
            bool overwrite_ = overwrite?.Value ?? false;
            // This is checked before the copy. A missing destination also gives false here, but
            // the File.Exists test covers that case on its own.
            bool isUsableTarget = mirror.isUsableFile(destinationPath);

            try
            {
                // With overwrite false an existing destination is kept, unless it is unusable and
                // is not the licence file.
                if (!File.Exists(destinationPath) || overwrite_ || (!isUsableTarget && fileName != licenseFileName))
                {
                    File.Copy(sourcePath, destinationPath, true);
                    _logger.Debug("{Action} file {Source} into {Target} ({Overwrite})", action, sourcePath, destinationPath, overwrite_);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so each caller chooses whether to suppress
                // it.
                _logger.Error(ex, "Failed mirroring file ({Source} into {Target}) ({Overwrite})", sourcePath, destinationPath, overwrite_);
                throw;
            }
        }
    }

    /// <summary>
    /// Any exception from Copy is discarded, including the rethrown one. The error log is then the
    /// only trace of the failure.
    /// </summary>
    internal void SafeCopy(string filePath, string fileName, MirrorCopy target, [Microsoft.FSharp.Core.OptionalArgument()] Microsoft.FSharp.Core.FSharpOption<bool> overwrite)
    {
        LocalApplicationDataMirror mirror = this;
        try
        {
            mirror.Copy(filePath, fileName, target, overwrite);
        }
        catch (Exception ex)
        {
        }
    }

    public void HandleStartup(LicenseManager licenseManager)
    {
        LocalApplicationDataMirror mirror = this;
        try
        {
            // A failure to create the folder is ignored, and startup goes on to the restores.
            DirectoryInfo dataDir = Directory.CreateDirectory(PrismEnv.LocalApplicationDataMirrorPath);
        }
        catch (Exception e)
        {
        }

        // Restore without overwrite: only files missing from localDataPath, or an unusable recent
        // file, are filled in; the others are left as they are.
        mirror.SafeCopy(localDataPath, licenseFileName, MirrorCopy.Restore, Microsoft.FSharp.Core.FSharpOption<bool>.Some(false));
        mirror.SafeCopy(localDataPath, recentFileName, MirrorCopy.Restore, Microsoft.FSharp.Core.FSharpOption<bool>.Some(false));

        // After startup, each licence activation backs up the licence file with overwrite,
        // replacing the mirror copy.
        licenseManager.Activated += (sender, args) => mirror.HandleLicenseUpdated();

    }

    /// <summary>
    /// Backs up from configPath with overwrite, so the mirror copy is replaced whenever the source
    /// passes isUsableFile.
    /// </summary>
    public void HandleConfigUpdated()
    {
        LocalApplicationDataMirror mirror = this;
        string filePath = configPath;
        mirror.SafeCopy(filePath, configFileName, MirrorCopy.Backup, Microsoft.FSharp.Core.FSharpOption<bool>.Some(true));
    }

    public void HandleLicenseUpdated()
    {
        LocalApplicationDataMirror mirror = this;
        mirror.SafeCopy(localDataPath, licenseFileName, MirrorCopy.Backup, Microsoft.FSharp.Core.FSharpOption<bool>.Some(true));
    }

    public void HandleRecentUpdated()
    {
        LocalApplicationDataMirror mirror = this;
        mirror.SafeCopy(localDataPath, recentFileName, MirrorCopy.Backup, Microsoft.FSharp.Core.FSharpOption<bool>.Some(true));
    }

    /// <summary>
    /// The mirror copy is preferred. If it is unusable, the legacy file is first copied into the
    /// mirror and then restored from there, so both places end up with the legacy content. Both
    /// copies overwrite, so an existing file at configPath is replaced as well. If neither file is
    /// usable, nothing changes.
    /// </summary>
    public void TryRestoreConfig()
    {
        LocalApplicationDataMirror mirror = this;
        string mirrorConfigFilePath = System.IO.Path.Join(targetPath, configFileName);
        string legacyConfigFilePath = System.IO.Path.Join(legacyConfigPath, configFileName);

        if (mirror.isUsableFile(mirrorConfigFilePath) == true)
        {
            mirror.SafeCopy(configPath, configFileName, MirrorCopy.Restore, Microsoft.FSharp.Core.FSharpOption<bool>.Some(true));
        }
        else if (mirror.isUsableFile(legacyConfigFilePath) == true)
        {
            _logger.Debug("No mirror config found, restoring legacy config");
            mirror.SafeCopy(legacyConfigPath, configFileName, MirrorCopy.Backup, Microsoft.FSharp.Core.FSharpOption<bool>.Some(true));
            mirror.SafeCopy(configPath, configFileName, MirrorCopy.Restore, Microsoft.FSharp.Core.FSharpOption<bool>.Some(true));
        }
    }

    /// <summary>
    /// For any extension other than exactly ".xml", existence is enough. The comparison is ordinal
    /// and case-sensitive, so a ".XML" file is not parsed. An .xml file must also load as an
    /// XDocument. Any exception, such as a read or parse failure, gives false.
    /// </summary>
    internal bool isUsableFile(string fileName)
    {
        if (File.Exists(fileName) == true)
        {
            try
            {
                string ext = System.IO.Path.GetExtension(fileName);
                if (ext == ".xml")
                {
                    XDocument doc = XDocument.Load(fileName);
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        else
        {
            return false;
        }
    }
}

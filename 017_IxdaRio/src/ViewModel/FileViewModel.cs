/*
 * Represents one entry of a file provider as a node in an explorer tree. It builds child nodes
 * from the provider's listing, sorts the entry into a type by its name using shared static
 * predicates, and derives display text, brushes and folder glyphs from that type. Every node that
 * GenerateChildren creates gets this node's context, root and provider, with a level one deeper,
 * so a whole tree works against a single provider. Reading content first asks the provider for a
 * physical file name; without one, text comes through the provider and may be copied to a
 * timestamped temp file. The commands wrap these paths for Notepad, the shell's associated
 * program, the clipboard and revealing the file in Explorer, and temp copies are deleted when the
 * launched process exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.FileSystem;



#nullable disable
namespace IxdaRio.ViewModel
{
    [Serializable]
    public partial class FileViewModel : FileTreeNodeViewModel
    {
        /// <summary>
        /// Tree root handed unchanged to every child node and exposed through Root.
        /// </summary>
        internal ExploreFileProviderViewModel root;
        /// <summary>
        /// Provider that lists, reads and maps names to physical files; it is shared with all
        /// descendants, and every content and listing call goes through it.
        /// </summary>
        internal IFileProvider provider;
        /// <summary>
        /// Depth in the tree; GenerateChildren passes level + 1 to each child it builds.
        /// </summary>
        internal int level;
        internal FileName fileName;
        internal ExploreFileProviderContext context;
        /// <summary>
        /// Backing field for Version; Label reads it directly once the property has been checked
        /// for null.
        /// </summary>
        internal VersionInfoViewModel version;

        public FileViewModel(ExploreFileProviderContext context, ExploreFileProviderViewModel root, IFileProvider provider, FileName fileName, int level)
        {
            this.context = context;
            this.root = root;
            this.provider = provider;
            this.fileName = fileName;
            this.level = level;
        }

        /// <summary>
        /// The query is lazy, so the provider is asked only when the result is enumerated, and each
        /// enumeration builds new FileViewModel instances rather than reusing earlier ones.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<FileTreeNodeViewModel> GenerateChildren()
        {
            FileViewModel owner = this;
            {
              // Uses the same recursion depth argument as HasContents, so a directory that
              // HasContents reports non-empty yields at least one child here.
              return owner.provider.List(owner.fileName.Path, PathRecursionDepth.NewDownTo(0u))
                .Select(child => (FileTreeNodeViewModel)new FileViewModel(owner.context, owner.root, owner.provider, child, owner.level + 1));
            }
        }
        public ExploreFileProviderViewModel Root
        {
            get
            {
              return root;
            }
        }
        public Uri ProviderAddress
        {
            get
            {
              return provider.Address;
            }
        }
        /// <summary>
        /// Resolves the entry name against the provider address using Uri relative resolution, so
        /// if the base address has no trailing slash its last segment is replaced rather than
        /// extended.
        /// </summary>
        public Uri Address
        {
            get
            {
              return new Uri(provider.Address, fileName.Name);
            }
        }
        public string Name
        {
            get
            {
              return fileName.Name;
            }
        }
        public string LastName
        {
            get
            {
              return fileName.Path.LastName.ToString();
            }
        }
        /// <summary>
        /// Returns null when the provider has no physical file for this entry; F# None appears as
        /// null in C#, which is what the check below relies on.
        /// </summary>
        public string PhysicalFileName
        {
            get
            {
              Microsoft.FSharp.Core.FSharpOption<FileName> physicalFileName =
              provider.TryGetPhysicalFileName(fileName);
              if (physicalFileName != null)
              {
                Microsoft.FSharp.Core.FSharpOption<FileName> opt=physicalFileName;
                FileName physicalFileName2=opt.Value;

                    return physicalFileName2.Name;
              }
              else
              {
                return (string)null;
              }
            }
        }
        /// <summary>
        /// Falls back to the last path segment when there is no version info or the version carries
        /// no label, so the tree always has some text to show.
        /// </summary>
        public string Label
        {
            get
            {
              FileViewModel owner = this;
              if (owner.Version == null || owner.version.Label == null)
              {
                return owner.LastName;
              }
              else
              {
                return owner.version.Label;
              }
            }
        }
        public int Level
        {
            get
            {
              return level;
            }
        }
        /// <summary>
        /// The five Is* properties below each run one of the shared static predicates against the
        /// full entry name; FileType combines them in a fixed order.
        /// </summary>
        public bool IsModule
        {
            get
            {
              return isModule.Invoke(fileName.Name);
            }
        }
        public bool IsPackage
        {
            get
            {
              return isPackage.Invoke(fileName.Name);
            }
        }
        public bool IsPackageManifest
        {
            get
            {
              return isPackageManifest.Invoke(fileName.Name);
            }
        }
        public bool IsPackageCacheCommit
        {
            get
            {
              return isPackageCacheCommit.Invoke(fileName.Name);
            }
        }
        public bool IsCompilationUnit
        {
            get
            {
              return isCompilationUnit.Invoke(fileName.Name);
            }
        }
        /// <summary>
        /// Any Tag other than 0 counts as a directory; FileType, HasContents, ExpandByDefault and
        /// DirectoryCharacter all depend on this test.
        /// </summary>
        public bool IsDirectory
        {
            get
            {
              return fileName.Tag != 0;
            }
        }
        /// <summary>
        /// A directory whose last segment ends in ".git" matches, so "repo.git" counts as well as
        /// ".git"; the span comparison is ordinal and case-sensitive.
        /// </summary>
        public bool IsGitDirectory
        {
            get
            {
              FileViewModel owner = this;
              if (owner.IsDirectory)
              {
                if (fileName.Path.LastName.EndsWith(".git".AsSpan()))
                {
                  return true;
                }
                else
                {
                  // When the entry name is empty, the decision falls back to Label, which may come
                  // from Version rather than from the path.
                  if (string.Equals(owner.Name, ""))
                  {
                    return owner.Label.Equals(".git");
                  }
                  else
                  {
                    return false;
                  }
                }
              }
              else
              {
                return false;
              }
            }
        }
        /// <summary>
        /// The setter goes through the base Set helper with the property name, so a change is
        /// reported under "Version".
        /// </summary>
        public VersionInfoViewModel Version
        {
            get
            {
              return version;
            }
            set
            {
              Set<VersionInfoViewModel>(ref version, value, nameof(Version));
            }
        }
        /// <summary>
        /// Files always return true; directories return false when their last segment matches one
        /// of the eight listed names under the provider's own Comparison, so case handling follows
        /// the provider.
        /// </summary>
        public bool ExpandByDefault
        {
            get
            {
              FileViewModel owner = this;
              if (owner.IsDirectory)
              {
                if (!fileName.Path.HasLastName(".git", provider.Comparison))
                {
                  if (!fileName.Path.HasLastName(".vscode", provider.Comparison))
                  {
                    if (!fileName.Path.HasLastName(".alpackages", provider.Comparison))
                    {
                      if (!fileName.Path.HasLastName("addin", provider.Comparison))
                      {
                        if (!fileName.Path.HasLastName("layout", provider.Comparison))
                        {
                          if (!fileName.Path.HasLastName("logo", provider.Comparison))
                          {
                            if (!fileName.Path.HasLastName("translations", provider.Comparison))
                            {
                              return !fileName.Path.HasLastName("ProfileSymbolReferences", provider.Comparison);
                            }
                            else
                            {
                              return false;
                            }
                          }
                          else
                          {
                            return false;
                          }
                        }
                        else
                        {
                          return false;
                        }
                      }
                      else
                      {
                        return false;
                      }
                    }
                    else
                    {
                      return false;
                    }
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return true;
              }
            }
        }
        /// <summary>
        /// Calls provider.List on every read, and both colour properties and DirectoryCharacter
        /// read it, so a single render of a directory row can list that directory several times.
        /// </summary>
        public bool HasContents
        {
            get
            {
              FileViewModel owner = this;
              if (owner.IsDirectory)
              {
                return !SeqModule.IsEmpty<FileName>(owner.provider.List(owner.fileName.Path, PathRecursionDepth.NewDownTo(0u)));
              }
              else
              {
                return false;
              }
            }
        }
        /// <summary>
        /// The predicates are checked in order Module, Package, PackageManifest,
        /// PackageCacheCommit, CompilationUnit, then Directory, and the first match wins. A
        /// directory whose name satisfies isModule is therefore reported as Module, not Directory.
        /// </summary>
        public FileType FileType
        {
            get
            {
              FileViewModel owner = this;
              if (owner.IsModule)
              {
                return FileType.Module;
              }
              else
              {
                bool isPackage = owner.IsPackage;
                if (isPackage)
                {
                  return FileType.Package;
                }
                else
                {
                  bool isPackageManifest = owner.IsPackageManifest;
                  if (isPackageManifest)
                  {
                    return FileType.PackageManifest;
                  }
                  else
                  {
                    bool isPackageCacheCommit = owner.IsPackageCacheCommit;
                    if (isPackageCacheCommit)
                    {
                      return FileType.PackageCacheCommit;
                    }
                    else
                    {
                      bool isCompilationUnit = owner.IsCompilationUnit;
                      if (isCompilationUnit)
                      {
                        return FileType.CompilationUnit;
                      }
                      else
                      {
                        bool isDirectory = owner.IsDirectory;
                        if (isDirectory)
                        {
                          return FileType.Directory;
                        }
                        else
                        {
                          return FileType.Other;
                        }
                      }
                    }
                  }
                }
              }
            }
        }
        /// <summary>
        /// Colours the glyph column: blue for directories with entries, dim grey for empty ones,
        /// red for every package-related or source type, grey for anything else.
        /// </summary>
        public SolidColorBrush DirectoryCharacterColor
        {
            get
            {
              FileViewModel owner = this;
              FileType fileType=owner.FileType;

              System.Windows.Media.SolidColorBrush result;

                switch (fileType)
                {
                    case FileType.Other:
                    {
                      result = System.Windows.Media.Brushes.Gray;
                      break;
                    }
                    case FileType.Directory:
                    {
                      if (owner.HasContents)
                      {
                        result = System.Windows.Media.Brushes.Blue;
                      }
                      else
                      {
                        result = System.Windows.Media.Brushes.DimGray;
                      }
                      break;
                    }
                    case FileType.Module:
                    case FileType.Package:
                    case FileType.PackageManifest:
                    case FileType.PackageCacheCommit:
                    case FileType.CompilationUnit:
                    {
                      result = System.Windows.Media.Brushes.Red;
                        break;
                    }
                    default:
                    {
                      result = System.Windows.Media.Brushes.Gray;
                        break;
                    }
                }
                    return result;
            }
        }
        /// <summary>
        /// Unlike the glyph colour, this separates the package family: Module, Package and
        /// PackageManifest are green, PackageCacheCommit is grey and CompilationUnit is black.
        /// </summary>
        public SolidColorBrush FileNameColor
        {
            get
            {
              FileViewModel owner = this;
              FileType fileType=owner.FileType;

              System.Windows.Media.SolidColorBrush result;

                switch (fileType)
                {
                    case FileType.Other:
                    {
                      result = System.Windows.Media.Brushes.Gray;
                      break;
                    }
                    case FileType.Directory:
                    {
                      if (owner.HasContents)
                      {
                        result = System.Windows.Media.Brushes.Black;
                      }
                      else
                      {
                        result = System.Windows.Media.Brushes.DimGray;
                      }
                      break;
                    }
                    case FileType.Module:
                    case FileType.Package:
                    case FileType.PackageManifest:
                    {
                      result = System.Windows.Media.Brushes.Green;
                      break;
                    }
                    case FileType.PackageCacheCommit:
                    {
                      result = System.Windows.Media.Brushes.Gray;
                      break;
                    }
                    case FileType.CompilationUnit:
                    {
                      result = System.Windows.Media.Brushes.Black;
                        break;
                    }
                    default:
                    {
                      result = System.Windows.Media.Brushes.Gray;
                        break;
                    }
                }
                    return result;
            }
        }
        /// <summary>
        /// Maps each type to a readable label, with the empty string for Other and for any unlisted
        /// enum value.
        /// </summary>
        public string FileTypeName
        {
            get
            {
              FileViewModel owner = this;
              FileType fileType=owner.FileType;
                switch (fileType)
                {
                    case FileType.Other:
                    {
                      return "";
                    }
                    case FileType.Directory:
                    {
                      return "Directory";
                    }
                    case FileType.Module:
                    {
                      return "Module";
                    }
                    case FileType.Package:
                    {
                      return "Package";
                    }
                    case FileType.PackageManifest:
                    {
                      return "Package Manifest";
                    }
                    case FileType.PackageCacheCommit:
                    {
                      return "Package Cache Commit";
                    }
                    case FileType.CompilationUnit:
                    {
                      return "Compilation Unit";
                    }
                    default:
                    {
                      return "";
                    }
                }
            }
        }
        /// <summary>
        /// Shows the closed folder only when no children have been generated yet and the directory
        /// is known to have entries. Both an empty directory and an already-populated node show the
        /// open folder, and each glyph is followed by a space.
        /// </summary>
        public string DirectoryCharacter
        {
            get
            {
              FileViewModel owner = this;
              if (owner.IsDirectory)
              {
                // Checks Children.Count before HasContents, so a node that already has children
                // never triggers the provider listing here.
                if (((FileTreeNodeViewModel)owner).Children.Count == 0 && owner.HasContents)
                {
                  return owner.FileFolderCharacter + " ";
                }
                else
                {
                  return owner.OpenFileFolderCharacter + " ";
                }
              }
              else
              {
                return "";
              }
            }
        }
        /// <summary>
        /// Module and PackageManifest share "M", and PackageCacheCommit uses a three-letter code,
        /// so this column's width varies by type.
        /// </summary>
        public string FileCharacter
        {
            get
            {
              FileViewModel owner = this;
              FileType fileType=owner.FileType;
                switch (fileType)
                {
                    case FileType.Other:
                    {
                      return "?";
                    }
                    case FileType.Directory:
                    {
                      return "";
                    }
                    case FileType.Module:
                    {
                      return "M";
                    }
                    case FileType.Package:
                    {
                      return "P";
                    }
                    case FileType.PackageManifest:
                    {
                      return "M";
                    }
                    case FileType.PackageCacheCommit:
                    {
                      return "PCC";
                    }
                    case FileType.CompilationUnit:
                    {
                      return "U";
                    }
                    default:
                    {
                      return "";
                    }
                }
            }
        }
        public string FileFolderCharacter
        {
            get
            {
              return "📁";
            }
        }
        public string OpenFileFolderCharacter
        {
            get
            {
              return "📂";
            }
        }
        /// <summary>
        /// Decides which entries the Notepad and clipboard commands accept and whether ReadAllText
        /// uses the provider when no physical file exists.
        /// </summary>
        public bool IsTextFile
        {
            get
            {
              FileViewModel owner = this;
              FileType fileType=owner.FileType;
                switch (fileType)
                {
                    case FileType.Other:
                    {
                      // For untyped files, only these five extensions count as text. The string
                      // EndsWith overload is case-sensitive, so "NOTES.TXT" is not matched while
                      // "notes.txt" is.
                      if (!owner.fileName.Path.Name.EndsWith(".txt"))
                      {
                        if (!owner.fileName.Path.Name.EndsWith(".md"))
                        {
                          if (!owner.fileName.Path.Name.EndsWith(".json"))
                          {
                            if (!owner.fileName.Path.Name.EndsWith(".xml"))
                            {
                              return owner.fileName.Path.Name.EndsWith(".xslt");
                            }
                            else
                            {
                              return true;
                            }
                          }
                          else
                          {
                            return true;
                          }
                        }
                        else
                        {
                          return true;
                        }
                      }
                      else
                      {
                        return true;
                      }
                    }
                    case FileType.Directory:
                    {
                      return false;
                    }
                    // Every name-classified type except Package is treated as text.
                    case FileType.Module:
                    case FileType.PackageManifest:
                    case FileType.PackageCacheCommit:
                    case FileType.CompilationUnit:
                    {
                      return true;
                    }
                    case FileType.Package:
                    {
                      return false;
                    }
                    default:
                    {
                      return false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns null in two cases: when the physical name has Tag 1, and when there is no
        /// physical file and the entry is not a text file.
        /// </summary>
        public string ReadAllText()
        {
            FileViewModel owner = this;
            {
              Microsoft.FSharp.Core.FSharpOption<FileName> physicalFileName =
              owner.provider.TryGetPhysicalFileName(owner.fileName);
              {
                  // A physical file is read from disk with no IsTextFile check; only the provider
                  // fallback is limited to text files.
                  if (physicalFileName != null )
                  {
                    FileName physicalName=physicalFileName.Value;
                    if (physicalName.Tag != 1)
                    {
                      return File.ReadAllText(physicalName.filePath.Name);
                    }
                    else
                    {
                      return (string)null;
                    }
                  }
                  else
                  {
                    if (owner.IsTextFile)
                    {
                      return owner.provider.ReadAllText(owner.fileName.Path);
                    }
                    else
                    {
                      return (string)null;
                    }
                  }
              }
            }
        }
        /// <summary>
        /// Copies the provider's text to the system temp folder under a 14-digit local timestamp, a
        /// space and the source's last segment. For "notes.md" that gives the timestamp digits
        /// followed by " notes.md".
        /// </summary>
        public FilePath WriteToTempTextFilePath()
        {
            FileViewModel owner = this;
            {
              FilePath sourcePath = owner.fileName.Path;

              FilePath result;

                // The timestamp has one-second resolution, so two copies of the same last name
                // made within the same second get the same path, and the second write overwrites
                // the first.
                FilePath tempPath =
                FilePath.New(new string[] { Path.GetTempPath() }).Combine(new string[] { System.DateTime.Now.ToString("yyyyMMddHHmmss") + " " + sourcePath.LastName.ToString() });
                string content = owner.provider.ReadAllText(sourcePath);
                File.WriteAllText(tempPath.Name, content);
                result = tempPath;

                return result;
            }
        }
        /// <summary>
        /// Same naming as the text variant, but copies raw bytes through provider.Read, so non-text
        /// content survives unchanged.
        /// </summary>
        public FilePath WriteToTempFilePath()
        {
            FileViewModel owner = this;
            {
              FilePath sourcePath = owner.fileName.Path;

              FilePath result;

                FilePath tempPath =
                FilePath.New(new string[] { Path.GetTempPath() }).Combine(new string[] { System.DateTime.Now.ToString("yyyyMMddHHmmss") + " " + sourcePath.LastName.ToString() });
                byte[] content = owner.provider.Read(sourcePath);
                File.WriteAllBytes(tempPath.Name, content);
                result = tempPath;

                return result;
            }
        }
        /// <summary>
        /// Yields a path to open and whether it is a temp copy to delete afterwards. Some(true)
        /// always makes a temp text copy. Otherwise a physical name with Tag other than 1 is
        /// returned as-is with false. Tag 1 yields None. No physical name falls back to a temp text
        /// copy with true.
        /// </summary>
        public FSharpOption<Tuple<FilePath, bool>> TryAquireFileContents([OptionalArgument] FSharpOption<bool> forceTemp)
        {
            FileViewModel owner = this;
            {
              // An omitted optional argument arrives as null (None), so that case takes the
              // non-forced path, the same as Some(false).
              if (forceTemp != null && forceTemp.Value)
              {
                return FSharpOption<Tuple<FilePath, bool>>.Some(
                Tuple.Create((FilePath)owner.WriteToTempTextFilePath(), (bool)true)
                );
              }
              else
              {
                FSharpOption<FileName> result =
                owner.provider.TryGetPhysicalFileName(owner.fileName);

                FSharpOption<Tuple<FilePath, bool>> result2;

                  if (result != null)
                  {
                    FSharpOption<FileName> opt = result;

                    if (opt.Value.Tag != 1)
                    {
                      FileName physicalName=opt.Value;

                      result2 = FSharpOption<Tuple<FilePath, bool>>.Some(Tuple.Create(physicalName.filePath, false));
                    }
                    else
                    {
                      result2 = null;
                    }
                  }
                  else
                  {
                      // The fallback always uses the text copy, so an entry without a physical
                      // file is opened as text written through provider.ReadAllText.
                      result2 = FSharpOption<Tuple<FilePath, bool>>.Some(
                      Tuple.Create((FilePath)owner.WriteToTempTextFilePath(), (bool)true)
                      );
                  }

                  return result2;
              }
            }
        }
        /// <summary>
        /// Does nothing when onlyText is set and the entry is not text, or when
        /// TryAquireFileContents returns None. Otherwise it launches either the shell's associated
        /// program or Notepad on the acquired path.
        /// </summary>
        public void OpenFile(bool onlyText, bool useAssociatedProgram, [OptionalArgument] FSharpOption<bool> forceTemp)
        {
            FileViewModel owner = this;

              // Equivalent to !(onlyText && !IsTextFile). With onlyText false the body always
              // runs, which is how every command here calls it.
              if (!(onlyText ? !owner.IsTextFile : false))
              {
                FSharpOption<Tuple<FilePath, bool>> result = owner.TryAquireFileContents(forceTemp);
                if (result != null)
                {
                  FSharpOption<Tuple<FilePath, bool>> tmp=result;

                  bool isTemp = tmp.Value.Item2;

                    FilePath filePath = tmp.Value.Item1;

                    System.Diagnostics.Process process;

                      if (useAssociatedProgram)
                      {
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();

                            startInfo.FileName = filePath.Name;
                            // Uses the file's parent folder as the working directory; Option.get
                            // throws when the path has no parent.
                            startInfo.WorkingDirectory = OptionModule.GetValue<FilePath>(filePath.TryParent).Name;
                            startInfo.UseShellExecute = true;
                            startInfo.Verb = "Open";

                            process = System.Diagnostics.Process.Start(startInfo);
                      }
                      else
                      {
                        // ArgumentList passes the path as a single argument, so spaces from the
                        // timestamp prefix need no manual quoting.
                        System.Diagnostics.ProcessStartInfo notepadStartInfo = new System.Diagnostics.ProcessStartInfo("notepad");
                        notepadStartInfo.ArgumentList.Add(filePath.Name);
                        process = System.Diagnostics.Process.Start(notepadStartInfo);
                      }

                      // Only temp copies are cleaned up, so a physical file opened directly is
                      // never deleted.
                      if (isTemp)
                      {
                               // Runs when the launched process exits; it logs the temp path and
                               // then deletes the copy.
                               EventHandler handleProcessExited =
                               delegate(object sender, EventArgs args)
                               {
                                   Trace.WriteLine(filePath.Name);
                                   File.Delete(filePath.Name);
                               };

                                // Exited is raised only when EnableRaisingEvents is true, so
                                // without this line the temp copy would remain after the editor
                                // closes.
                                process.EnableRaisingEvents = true;
                                process.Exited += handleProcessExited;
                      }
                }
                else
                {
                  return;
                }
              }
        }
        /// <summary>
        /// Every read of this property and of the command properties below builds a new command
        /// object capturing this node.
        /// </summary>
        public ICommand RevealInExplorerCommand
        {
            get
            {
              FileViewModel owner = this;
              // Enabled only when the provider reports a physical path; execute then reads .Value
              // on the same lookup, so it depends on that check having passed.
              FSharpFunc<object, bool> canExecute = FSharpFunc<object, bool>.FromConverter(obj => owner.provider.TryGetPhysicalPath(owner.fileName) != null);
              FSharpFunc<object, Unit> execute = FSharpFunc<object, Unit>.FromConverter(delegate(object x)
              {
                  Vallavan.Basis.Shell.RevealInFileExplorer(owner.provider.TryGetPhysicalPath(
                  owner.fileName).Value.Name);
                    return null;
              });

                return new FuncCommand(canExecute, execute);
            }
        }
        public ICommand CopyToClipboardCommand
        {
            get
            {
              FileViewModel owner = this;
              // The enable test is IsTextFile, but ReadAllText still returns null when the
              // physical name has Tag 1.
              FSharpFunc<object, bool> canExecute = FSharpFunc<object, bool>.FromConverter(obj => owner.IsTextFile);
              FSharpFunc<object, Unit> execute = FSharpFunc<object, Unit>.FromConverter(new Converter<object, Unit>(delegate(object x)
              {
                  System.Windows.Clipboard.SetText(owner.ReadAllText());
                    return null;
              }));

                return new FuncCommand(canExecute, execute);
            }
        }
        public ICommand OpenInNotepadCommand
        {
            get
            {
              FileViewModel owner = this;
              FSharpFunc<object, bool> canExecute = FSharpFunc<object, bool>.FromConverter(obj => owner.IsTextFile);
              FSharpFunc<object, Unit> execute = FSharpFunc<object, Unit>.FromConverter(delegate(object x)
              {
                  // Some(false) lets a physical file open in place; only entries without a
                  // physical file get a temp copy, which is deleted when Notepad exits.
                  owner.OpenFile(false, false, FSharpOption<bool>.Some(false));
                    return null;
              });

                return new FuncCommand(canExecute, execute);
            }
        }
        public ICommand OpenInNotepadTempCommand
        {
            get
            {
              FileViewModel owner = this;
              FSharpFunc<object, bool> canExecute = FSharpFunc<object, bool>.FromConverter(obj => owner.IsTextFile);
              FSharpFunc<object, Unit> execute = FSharpFunc<object, Unit>.FromConverter(delegate(object x)
              {
                  // Some(true) always opens a fresh temp text copy, leaving any physical file
                  // untouched; the copy is deleted when Notepad exits.
                  owner.OpenFile(false, false, FSharpOption<bool>.Some(true));
                    return null;
              });

                return new FuncCommand(canExecute, execute);
            }
        }
        public ICommand CopyToTempCommand
        {
            get
            {
              FileViewModel owner = this;
              // default(bool) is false, so this command always reports itself as unavailable.
              FSharpFunc<object, bool> canExecute = FSharpFunc<object, bool>.FromConverter(obj => default(bool));
              FSharpFunc<object, Unit> execute = FSharpFunc<object, Unit>.FromConverter(delegate(object x)
              {
                  // Passes useAssociatedProgram true, so if run it opens the file with its shell
                  // association rather than Notepad.
                  owner.OpenFile(false, true, FSharpOption<bool>.Some(false));
                    return null;
              });

                return new FuncCommand(canExecute, execute);
            }
        }
        public ICommand OpenInAssociatedProgramCommand
        {
            get
            {
              FileViewModel owner = this;
              // Launches the physical file through the shell and does nothing when there is none.
              // It makes no temp copy and does not check Tag.
              FSharpFunc<object, Unit> execute = FSharpFunc<object, Unit>.FromConverter(new Converter<object, Unit>(delegate(object obj)
              {
                  Microsoft.FSharp.Core.FSharpOption<FileName> physicalFileName =
                  owner.provider.TryGetPhysicalFileName(owner.fileName);
                  if (physicalFileName != null )
                  {
                    Microsoft.FSharp.Core.FSharpOption<FileName> opt=physicalFileName;
                    FileName physicalName=opt.Value;

                        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                        startInfo.FileName = physicalName.filePath.Name;
                        startInfo.UseShellExecute = true;
                        System.Diagnostics.Process.Start(startInfo);
                  }

                        return null;
              }));

                // Built with FuncCommand.New from execute alone, with no enable test of its own.
                return FuncCommand.New(execute);
            }
        }
        /// <summary>
        /// Shared name predicates used by every node through the Is* properties; each takes the
        /// full entry name and returns whether it belongs to that type.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<string, bool> isCompilationUnit;
        internal static Microsoft.FSharp.Core.FSharpFunc<string, bool> isModule;
        internal static Microsoft.FSharp.Core.FSharpFunc<string, bool> isPackage;
        internal static Microsoft.FSharp.Core.FSharpFunc<string, bool> isPackageManifest;
        internal static Microsoft.FSharp.Core.FSharpFunc<string, bool> isPackageCacheCommit;
    }
}

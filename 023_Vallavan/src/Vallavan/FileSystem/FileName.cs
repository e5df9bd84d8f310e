/*
 * Holds a path tagged as either a file or a directory, as a two-case struct union where _tag picks
 * which of two FilePath fields carries the value. NewFile and NewDirectory set the tag, and
 * TryFile/TryDirectory check the text with FilePath.Make first. Most members branch on Tag to read
 * the matching field. When a member returns a new FileName, it rebuilds the same case. Equality
 * and ordering test the tag before the path, so a file and a directory with the same text never
 * compare equal. Path, Name and IsAncestorOf ignore the tag and work on the stored path text.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[Microsoft.FSharp.Core.Struct]
	[Microsoft.FSharp.Core.RequireQualifiedAccess]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
	public readonly partial struct FileName : System.IEquatable<FileName>, System.Collections.IStructuralEquatable, System.IComparable<FileName>, System.IComparable, System.Collections.IStructuralComparable
	{
		/// <summary>
		/// Set only for the file case (tag 0); a directory leaves it at default.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly FilePath _filePath;

		/// <summary>
		/// Set only for the directory case (tag 1); a file leaves it at default.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly FilePath _directoryPath;

		/// <summary>
		/// 0 marks a file and 1 a directory, the only values NewFile and NewDirectory pass.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly int _tag;

		private FileName(int tag, FilePath filePath, FilePath directoryPath)
		{
			_tag = tag;
			_filePath = filePath;
			_directoryPath = directoryPath;
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public static FileName NewFile(FilePath _filePath)
		{
			return new FileName(0, _filePath, default(FilePath));
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsFile
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return Tag == 0;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
		[System.Diagnostics.DebuggerNonUserCode]
		public static FileName NewDirectory(FilePath _directoryPath)
		{
			return new FileName(1, default(FilePath), _directoryPath);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsDirectory
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return Tag == 1;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public FilePath filePath
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _filePath;
			}
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public FilePath directoryPath
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _directoryPath;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int Tag
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _tag;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		[System.Diagnostics.DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			// The debugger view and ToString both render through F#'s structured %A printing, not
			// through Format or Mnemonic.
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FileName, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FileName, string>, Unit, string, string, FileName>("%+A")).Invoke(this);
		}

		public int CompareTo(FileName obj)
		{
			// Cases are ordered by tag first: a file against a directory gives 0 - 1 = -1, so
			// files sort before directories. Only values of the same case compare their paths,
			// using the generic comparer.
			int num = _tag;
			int num2 = obj._tag;
			if (num == num2)
			{
				if (Tag == 0)
				{
					return _filePath.CompareTo(obj._filePath, LanguagePrimitives.GenericComparer);
				}
				return _directoryPath.CompareTo(obj._directoryPath, LanguagePrimitives.GenericComparer);
			}
			return num - num2;
		}

		public int CompareTo(object obj)
		{
			// The cast has no type check, so a boxed value of another type throws
			// InvalidCastException and null throws NullReferenceException on unboxing.
			return CompareTo((FileName)obj);
		}

		/// <summary>
		/// Same ordering as CompareTo(FileName), but the caller's comparer is passed down to the
		/// path comparison.
		/// </summary>
		public int CompareTo(object obj, System.Collections.IComparer comp)
		{
			FileName obj2 = (FileName)obj;
			int num = _tag;
			int num2 = obj2._tag;
			if (num == num2)
			{
				if (Tag == 0)
				{
					return _filePath.CompareTo(obj2._filePath, comp);
				}
				return _directoryPath.CompareTo(obj2._directoryPath, comp);
			}
			return num - num2;
		}

		public int GetHashCode(System.Collections.IEqualityComparer comp)
		{
			// The tag seeds the mix, so one path hashes differently per case. With path hash h, a
			// file gives constant + h + (0<<6) + (0>>2) = constant + h. A directory starts from 1
			// and gives constant + h + 64 + 0, which is 64 more. Overflow wraps, since the
			// arithmetic is unchecked.
			int num = 0;
			if (Tag == 0)
			{
				num = 0;
				int num2 = -1640531527;
				FilePath filePath = _filePath;
				num = num2 + (filePath.GetHashCode(comp) + ((num << 6) + (num >> 2)));
			}
			else
			{
				num = 1;
				int num3 = -1640531527;
				FilePath directoryPath = _directoryPath;
				num = num3 + (directoryPath.GetHashCode(comp) + ((num << 6) + (num >> 2)));
			}
			return num;
		}

		public override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(FileName obj, System.Collections.IEqualityComparer comp)
		{
			int num = _tag;
			int num2 = obj._tag;
			if (num == num2)
			{
				if (Tag == 0)
				{
					// Compares the raw path strings ordinally with ==; comp is not consulted.
					return _filePath.item == obj._filePath.item;
				}
				return _directoryPath.item == obj._directoryPath.item;
			}
			return false;
		}

		public bool Equals(object obj, System.Collections.IEqualityComparer comp)
		{
			if (obj is FileName)
			{
				FileName other = (FileName)obj;
				return Equals(other, comp);
			}
			return false;
		}

		public FilePath Path
		{
			get
			{
				// Any tag other than 1 reads the file field, so default(FileName), whose tag is 0,
				// behaves as a file.
				if (Tag != 1)
				{
					return _filePath;
				}
				return _directoryPath;
			}
		}

		public string Name
		{
			get
			{
				if (Tag != 1)
				{
					return _filePath.item;
				}
				return _directoryPath.item;
			}
		}

		public FileName Combine(FilePath otherPath)
		{
			if (Tag == 0)
			{
				// TryCombine yields an option and GetValue throws when it is none. A combination
				// the path refuses therefore surfaces as an exception, not as a none result.
				return NewFile(OptionModule.GetValue(_filePath.TryCombine(otherPath)));
			}
			return NewDirectory(OptionModule.GetValue(_directoryPath.TryCombine(otherPath)));
		}

		public FileName Combine(string otherPath)
		{
			if (Tag == 0)
			{
				// Joins through FilePath.Combine on the string and rewraps the result in the
				// current case.
				return NewFile(_filePath.Combine(otherPath));
			}
			return NewDirectory(_directoryPath.Combine(otherPath));
		}

		public FileName AsFile
		{
			get
			{
				if (Tag != 1)
				{
					// A directory turns into a file with the same path; a file is rebuilt
					// unchanged.
					return NewFile(_filePath);
				}
				return NewFile(_directoryPath);
			}
		}

		public string Format
		{
			get
			{
				if (Tag != 1)
				{
					// For path a/b this gives File("a/b") or Directory("a/b"); Mnemonic gives the
					// shorter F "a/b" or D "a/b".
					return "File(\"" + _filePath.item + "\")";
				}
				return "Directory(\"" + _directoryPath.item + "\")";
			}
		}

		public bool HasWindowsName(string name)
		{
			return Path.HasWindowsName(name);
		}

		public bool HasFile => Tag == 0;

		/// <summary>
		/// Written as Tag != 0, so it agrees with IsDirectory for the two tags the factories
		/// produce.
		/// </summary>
		public bool HasDirectory => Tag != 0;

		public FileName With(FilePath path)
		{
			// Keeps the current case and replaces only the path.
			if (Tag != 0)
			{
				return NewDirectory(path);
			}
			return NewFile(path);
		}

		public FileName AsEmpty
		{
			get
			{
				// Returns an empty-path value of the same case as this one.
				if (Tag == 0)
				{
					return EmptyFile;
				}
				return EmptyDirectory;
			}
		}

		public FSharpOption<FileName> TryStripFirstName
		{
			get
			{
				if (Tag == 0)
				{
					// Strips the first name from the raw string, then passes the remainder back
					// through FilePath.Make. If Make refuses it the result is none; otherwise the
					// same case is rebuilt. ToCharArray copies the string into a new array for the
					// span.
					FSharpOption<FilePath> val = FilePath.Make(new System.ReadOnlySpan<char>(PathSyntax.StripFirstName(_filePath.item).ToCharArray()));
					if (val == null)
					{
						return null;
					}
					return FSharpOption<FileName>.Some(NewFile(val.Value));
				}
				FSharpOption<FilePath> val2 = FilePath.Make(new System.ReadOnlySpan<char>(PathSyntax.StripFirstName(_directoryPath.item).ToCharArray()));
				if (val2 == null)
				{
					return null;
				}
				return FSharpOption<FileName>.Some(NewDirectory(val2.Value));
			}
		}

		public FileName StripFromStart(int length)
		{
			if (Tag == 0)
			{
				// length counts characters of the raw path: "ab/cd" with 3 leaves "cd". A length
				// past the end throws ArgumentOutOfRangeException. A remainder that Make refuses
				// makes FromFileName or FromDirectoryName throw.
				return FromFileName(_filePath.item.Substring(length));
			}
			return FromDirectoryName(_directoryPath.item.Substring(length));
		}

		public bool IsAncestorOf(FileName that, PathComparison comparison)
		{
			// Works on Path alone, so the case of either value plays no part in the answer.
			FilePath path = Path;
			FilePath path2 = that.Path;
			return PathSyntax.IsAncestorOf(path.item, path2.item, comparison);
		}

		public string Mnemonic
		{
			get
			{
				if (Tag == 0)
				{
					return "F \"" + _filePath.item + "\"";
				}
				return "D \"" + _directoryPath.item + "\"";
			}
		}

		/// <summary>
		/// Both empty values wrap FilePath.NewFilePath("") directly, without going through Make.
		/// </summary>
		public static FileName EmptyFile => NewFile(FilePath.NewFilePath(""));

		public static FileName EmptyDirectory => NewDirectory(FilePath.NewFilePath(""));

		public static FSharpOption<FileName> TryFile(string name)
		{
			// Yields none when FilePath.Make refuses the text.
			FSharpOption<FilePath> val = FilePath.Make(new System.ReadOnlySpan<char>(name.ToCharArray()));
			if (val == null)
			{
				return null;
			}
			return FSharpOption<FileName>.Some(NewFile(val.Value));
		}

		public static FSharpOption<FileName> TryDirectory(string name)
		{
			FSharpOption<FilePath> val = FilePath.Make(new System.ReadOnlySpan<char>(name.ToCharArray()));
			if (val == null)
			{
				return null;
			}
			return FSharpOption<FileName>.Some(NewDirectory(val.Value));
		}

		public static FileName FromFileName(string name)
		{
			// Reads Value with no check. A refused name gives none, which F# represents as null,
			// so this throws NullReferenceException.
			return TryFile(name).Value;
		}

		public static FileName FromDirectoryName(string name)
		{
			return TryDirectory(name).Value;
		}

		public bool Equals(FileName obj)
		{
			// The tags must match first; then the path strings of that case are compared
			// ordinally.
			int num = _tag;
			int num2 = obj._tag;
			if (num == num2)
			{
				if (Tag == 0)
				{
					return _filePath.item == obj._filePath.item;
				}
				return _directoryPath.item == obj._directoryPath.item;
			}
			return false;
		}

		public override bool Equals(object obj)
		{
			// null and boxed values of any other type give false.
			if (obj is FileName)
			{
				FileName other = (FileName)obj;
				return Equals(other);
			}
			return false;
		}
	}
}

/*
 * Wraps a predicate over FileName in a single-case union and builds new filters by composing it;
 * item is readonly, so an existing filter never changes. Accepts runs the stored predicate. Map,
 * Combine, Not, Or and And each return a new filter whose predicate is a helper object from
 * FileSystemHelpers.FileFilters, wrapping this filter's predicate and, for Combine, the other
 * one's. The static members wrap fixed helper instances or a FilePathPattern.
 */
using FileProviderHelpers = FileSystemHelpers;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem
{
	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[Microsoft.FSharp.Core.RequireQualifiedAccess]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
	public sealed class FileNameFilter
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly FSharpFunc<FileName, bool> item;

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public static FileNameFilter NewFilter(FSharpFunc<FileName, bool> item)
		{
			return new FileNameFilter(item);
		}

		[System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FileNameFilter))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal FileNameFilter(FSharpFunc<FileName, bool> item)
		{
			this.item = item;
		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public FSharpFunc<FileName, bool> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return item;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int Tag
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				// Always 0, because the union has one case.
				return 0;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		[System.Diagnostics.DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FileNameFilter, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FileNameFilter, string>, Unit, string, string, FileNameFilter>("%+A")).Invoke(this);
		}

		public bool Accepts(FileName resource)
		{
			// Returns whatever the wrapped predicate returns for this name.
			return item.Invoke(resource);
		}

		public FSharpFunc<FileName, bool> Value => item;

		public FileNameFilter Map(FSharpFunc<FSharpFunc<FileName, bool>, FSharpFunc<FileName, bool>> mapping)
		{
			// The mapping runs once, here, on the current predicate, and the function it returns
			// becomes the new predicate.
			return NewFilter(mapping.Invoke(item));
		}

		public FileNameFilter Map(FSharpFunc<bool, bool> mapping)
		{
			FSharpFunc<FileName, bool> item = this.item;
			// The mapping takes a bool, so MappedFilter can only apply it to the predicate's
			// result, not to the name.
			return NewFilter(new FileProviderHelpers.FileFilters.MappedFilter(mapping, item));
		}

		public FileNameFilter Combine(FileNameFilter filter, FSharpFunc<bool, FSharpFunc<bool, bool>> merge)
		{
			FSharpFunc<FileName, bool> item = filter.item;
			FSharpFunc<FileName, bool> item2 = this.item;
			// CombinedFilter receives merge, then the argument filter's predicate, then this
			// filter's. Keep that order in mind when merge is not symmetric.
			return NewFilter(new FileProviderHelpers.FileFilters.CombinedFilter(merge, item, item2));
		}

		public FileNameFilter Not
		{
			get
			{
				FileNameFilter _arg1 = this;
				// A property, so each read builds a new filter by passing BoolNegation's Instance
				// to Map.
				return _arg1.Map(FileProviderHelpers.FileFilters.BoolNegation.Instance);
			}
		}

		public FileNameFilter Or(FileNameFilter filter)
		{
			FileNameFilter _arg = this;
			// Goes through Combine with BoolOr's Instance, so the argument filter's predicate is
			// passed first.
			return _arg.Combine(filter, FileProviderHelpers.FileFilters.BoolOr.Instance);
		}

		/// <summary>
		/// Accepts a name only when both filters accept it.
		/// </summary>
		public FileNameFilter And(FileNameFilter filter)
		{
			FileNameFilter _arg = this;
			return _arg.Combine(filter, FileProviderHelpers.FileFilters.BoolConjunction.Instance);
		}

		/// <summary>
		/// Each access builds a new FileNameFilter, though the wrapped helper is the shared
		/// Instance member.
		/// </summary>
		public static FileNameFilter Reject => NewFilter(FileProviderHelpers.FileFilters.AlwaysFalse.Instance);

		public static FileNameFilter Accept => NewFilter(FileProviderHelpers.FileFilters.AlwaysTrue.Instance);

		/// <summary>
		/// The pattern factories differ only in which helper type wraps the pattern. The pattern is
		/// stored in that helper, not checked here.
		/// </summary>
		public static FileNameFilter PathsWhere(FilePathPattern pattern)
		{
			return NewFilter(new FileProviderHelpers.FileFilters.PatternMatch(pattern));
		}

		public static FileNameFilter PathsExcept(FilePathPattern pattern)
		{
			return NewFilter(new FileProviderHelpers.FileFilters.PatternNotMatch(pattern));
		}

		public static FileNameFilter Files(FilePathPattern pattern)
		{
			return NewFilter(new FileProviderHelpers.FileFilters.FilePatternMatch(pattern));
		}

		/// <summary>
		/// Like its siblings, builds a new filter on every call and leaves the pattern's use to the
		/// helper.
		/// </summary>
		public static FileNameFilter FilesMust(FilePathPattern pattern)
		{
			return NewFilter(new FileProviderHelpers.FileFilters.DirectoriesOrMatchingFiles(pattern));
		}

		public static FileNameFilter FilesMustNot(FilePathPattern pattern)
		{
			return NewFilter(new FileProviderHelpers.FileFilters.DirectoriesOrNonMatchingFiles(pattern));
		}

		public static FileNameFilter DirectoriesMust(FilePathPattern pattern)
		{
			return NewFilter(new FileProviderHelpers.FileFilters.MatchingDirectoriesOrFiles(pattern));
		}

		public static FileNameFilter DirectoriesMustNot(FilePathPattern pattern)
		{
			return NewFilter(new FileProviderHelpers.FileFilters.NonMatchingDirectoriesOrFiles(pattern));
		}
	}
}

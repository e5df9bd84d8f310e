/*
 * Represents the outcome of matching a translation unit as one of six fixed cases: a clean match,
 * four kinds of duplicate translation id, and a source text mismatch. Each case is a shared
 * instance carrying an integer tag from 0 to 5, and every comparison, hash and equality check
 * looks only at that tag. Callers obtain cases through the static properties and test them with
 * the Is properties or Tag. Title turns a case into a display label, collapsing every non-match
 * into one word when several matches are shown to an end user.
 */
using System;
using System.Diagnostics;
using Vallavan.Index.Xliff;
using Vallavan.Syntax.Xliff;
using Vallavan.FileSystem;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

namespace Vallavan.Index.Xliff
{
	[Serializable]
	[RequireQualifiedAccess]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	public sealed class TranslationUnitMatch : IEquatable<TranslationUnitMatch?>, IStructuralEquatable, IComparable<TranslationUnitMatch?>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Tag values 0 to 5 follow the declaration order of the static cases below and decide
		/// equality, hashing and sort order.
		/// </summary>
		internal readonly int _tag;

		/// <summary>
		/// Each case is created once, so the static properties hand out the same object on every
		/// call.
		/// </summary>
		internal static readonly TranslationUnitMatch _unique_Match = new TranslationUnitMatch(0);

		internal static readonly TranslationUnitMatch _unique_DuplicateTranslationIdInOtherModuleWithLowerTopologicalOrder = new TranslationUnitMatch(1);

		internal static readonly TranslationUnitMatch _unique_DuplicateTranslationIdInOtherModule = new TranslationUnitMatch(2);

		internal static readonly TranslationUnitMatch _unique_DuplicateTranslationIdInDifferentFilesInSameModule = new TranslationUnitMatch(3);

		internal static readonly TranslationUnitMatch _unique_DuplicateTranslationIdInSameFile = new TranslationUnitMatch(4);

		internal static readonly TranslationUnitMatch _unique_SourceTextMismatch = new TranslationUnitMatch(5);

		/// <summary>
		/// Internal, so new instances can only come from this assembly; the six cases above are the
		/// intended values.
		/// </summary>
		internal TranslationUnitMatch(int tag)
		{
			_tag = tag;
		}

		public static TranslationUnitMatch Match
		{
			get
			{
				return _unique_Match;
			}
		}

		public bool IsMatch => Tag == 0;
		
		public static TranslationUnitMatch DuplicateTranslationIdInOtherModuleWithLowerTopologicalOrder
		{
			get
			{
				return _unique_DuplicateTranslationIdInOtherModuleWithLowerTopologicalOrder;
			}
		}

		public bool IsDuplicateTranslationIdInOtherModuleWithLowerTopologicalOrder => Tag == 1;
		
		public static TranslationUnitMatch DuplicateTranslationIdInOtherModule
		{
			get
			{
				return _unique_DuplicateTranslationIdInOtherModule;
			}
		}

		public bool IsDuplicateTranslationIdInOtherModule => Tag == 2;
		
		public static TranslationUnitMatch DuplicateTranslationIdInDifferentFilesInSameModule
		{
			get
			{
				return _unique_DuplicateTranslationIdInDifferentFilesInSameModule;
			}
		}

		public bool IsDuplicateTranslationIdInDifferentFilesInSameModule => Tag == 3;
		
		public static TranslationUnitMatch DuplicateTranslationIdInSameFile
		{
			get
			{
				return _unique_DuplicateTranslationIdInSameFile;
			}
		}

		public bool IsDuplicateTranslationIdInSameFile => Tag == 4;
		
		public static TranslationUnitMatch SourceTextMismatch
		{
			get
			{
				return _unique_SourceTextMismatch;
			}
		}

		public bool IsSourceTextMismatch => Tag == 5;
		
		public int Tag => _tag;

		[DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			// Debugger text uses F# structured printing with a width of 8.
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TranslationUnitMatch, string>>(new PrintfFormat<FSharpFunc<TranslationUnitMatch, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		public override string ToString()
		{
			// The default arm returns "SourceTextMismatch", so tag 5 and any tag outside 0 to 4
			// print the same.
			return Tag switch { 0 => "Match", 1 => "DuplicateTranslationIdInOtherModuleWithLowerTopologicalOrder", 2 => "DuplicateTranslationIdInOtherModule", 3 => "DuplicateTranslationIdInDifferentFilesInSameModule", 4 => "DuplicateTranslationIdInSameFile", _ => "SourceTextMismatch" };
		}

		public int CompareTo(TranslationUnitMatch? obj) {
			TranslationUnitMatch? obj2 = this;
			TranslationUnitMatch? translationUnitMatch = obj;
			if (obj2 != null)
			{
				if (translationUnitMatch != null)
				{
					int tag = obj2._tag;
					int tag2 = translationUnitMatch._tag;
					if (tag == tag2)
					{
						return 0;
					}
					// Returns the raw tag difference rather than -1 or 1, for example Match (0)
					// against SourceTextMismatch (5) gives -5; Match therefore sorts first and a
					// null sorts before any case.
					return tag - tag2;
				}
				return 1;
			}
			if (translationUnitMatch != null)
			{
				return -1;
			}
			return 0;
		}

		public int CompareTo(object obj)
		{
			// A non-null argument of another type makes this cast throw InvalidCastException; a
			// null argument becomes null and the method returns 1.
			TranslationUnitMatch tobj = (TranslationUnitMatch)obj;
			TranslationUnitMatch? obj2 = this;
			TranslationUnitMatch? translationUnitMatch = tobj;
			if (obj2 != null)
			{
				if (translationUnitMatch != null)
				{
					int tag = obj2._tag;
					int tag2 = translationUnitMatch._tag;
					if (tag == tag2)
					{
						return 0;
					}
					return tag - tag2;
				}
				return 1;
			}
			if (translationUnitMatch != null)
			{
				return -1;
			}
			return 0;
		}

		public int CompareTo(object obj, IComparer comp)
		{
			// The comparer argument is not used; ordering is by tag alone, same as the other
			// CompareTo overloads.
			TranslationUnitMatch tobj = (TranslationUnitMatch)obj;
			TranslationUnitMatch? obj2 = this;
			TranslationUnitMatch? translationUnitMatch = tobj;
			if (obj2 != null)
			{
				if (translationUnitMatch != null)
				{
					int tag = obj2._tag;
					int tag2 = translationUnitMatch._tag;
					if (tag == tag2)
					{
						return 0;
					}
					return tag - tag2;
				}
				return 1;
			}
			if (translationUnitMatch != null)
			{
				return -1;
			}
			return 0;
		}

		public int GetHashCode(IEqualityComparer comp) {
			if (this != null)
			{
				// The hash is the tag itself, so equal cases always hash alike and each of the six
				// cases has a distinct hash.
				return _tag;
			}
			return 0;
		}

		public sealed override int GetHashCode()
		{
			return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(TranslationUnitMatch? obj, IEqualityComparer comp) {
			TranslationUnitMatch? obj2 = this;
			TranslationUnitMatch? translationUnitMatch = obj;
			if (obj2 != null)
			{
				if (translationUnitMatch != null)
				{
					return obj2._tag == translationUnitMatch._tag;
				}
				return false;
			}
			return translationUnitMatch == null;
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			TranslationUnitMatch obj2 = this;
			TranslationUnitMatch y = obj as TranslationUnitMatch;
			if (y != null)
			{
				return obj2.Equals(y, comp);
			}
			return false;
		}

		/// <summary>
		/// isEndUserFacing with more than one match selects the short labels: tag 0 stays "Match"
		/// and tags 1 to 5 all become "Overshadowed". Otherwise each case gets its own label, for
		/// example DuplicateTranslationIdInSameFile gives "Overshadowed" for (true, false) but
		/// "Duplicate in same file" for (true, true) or (false, false). An unknown tag falls back
		/// to "Match" in both branches.
		/// </summary>
		public string Title(bool isEndUserFacing, bool hasSingleMatch)
		{
			return (((isEndUserFacing && !hasSingleMatch) ? true : false) ? this.Tag switch
			{
				0 => "Match", 
				1 => "Overshadowed", 
				2 => "Overshadowed", 
				3 => "Overshadowed", 
				4 => "Overshadowed", 
				5 => "Overshadowed", 
				_ => "Match", 
			} : this.Tag switch
			{
				0 => "Match", 
				1 => "Duplicate in other module with lower topological order", 
				2 => "Duplicate in other module", 
				3 => "Duplicate in same module", 
				4 => "Duplicate in same file", 
				5 => "Source text mismatch", 
				_ => "Match", 
			});
		}

		public bool Equals(TranslationUnitMatch? obj)
		{
			TranslationUnitMatch? obj2 = this;
			TranslationUnitMatch? translationUnitMatch = obj;
			if (obj2 != null)
			{
				if (translationUnitMatch != null)
				{
					// Two non-null values are equal exactly when their tags match; null equals
					// only null.
					return obj2._tag == translationUnitMatch._tag;
				}
				return false;
			}
			return translationUnitMatch == null;
		}

		public sealed override bool Equals(object? obj)
		{
			// Null or an object of another type yields false.
			TranslationUnitMatch? y = obj as TranslationUnitMatch;
			if (y != null)
			{
				return Equals(y);
			}
			return false;
		}
	}
}

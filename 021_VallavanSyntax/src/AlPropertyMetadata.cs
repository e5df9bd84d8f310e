/*
 * Holds a property's name, a specialized flag and a file name as a value whose equality, ordering
 * and hashing all look at those three fields. Equality and ordering compare the strings ordinally
 * and case-sensitively, and the hash mixes the same fields, so equal instances hash alike and the
 * type can key hashed or sorted collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace Vallavan.Syntax
{
	using Microsoft.FSharp.Core;

	/// <summary>
	/// Metadata of a property: its name, whether it is specialized and the file it is defined in.
	/// </summary>
	[DebuggerDisplay("{Name} at {FileName}")]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class AlPropertyMetadata : IEquatable<AlPropertyMetadata>, IStructuralEquatable, IComparable<AlPropertyMetadata>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Backing fields read through Name, Specialized and FileName; every comparison, hash and
		/// equality member below reads these fields directly.
		/// </summary>
		internal string NameValue;
		internal bool IsSpecialized;
		internal string FileNameValue;

		public AlPropertyMetadata(string name, bool specialized, string fileName)
		{
			NameValue = name;
			IsSpecialized = specialized;
			FileNameValue = fileName;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public string Name => NameValue;

		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public bool Specialized => IsSpecialized;

		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public string FileName => FileNameValue;

		public override string ToString() =>
			ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlPropertyMetadata, string>>(
				new PrintfFormat<FSharpFunc<AlPropertyMetadata, string>, Unit, string, string, AlPropertyMetadata>("%+A"))
				.Invoke(this);

		/// <summary>
		/// Passes F#'s generic comparer to the three-argument overload, which never consults it.
		/// </summary>
		public int CompareTo(AlPropertyMetadata obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

		public int CompareTo(object obj) => CompareTo((AlPropertyMetadata)obj);

		public int CompareTo(object obj, IComparer comp)
		{
			var other = (AlPropertyMetadata)obj;
			// Any instance sorts after null; an object of another type fails the cast above with
			// an InvalidCastException before reaching this check.
			if (other == null)
			{
				return 1;
			}

			// Ordinal comparison, so "B" sorts before "a", and a null name sorts before any
			// non-null one.
			int result = string.CompareOrdinal(NameValue, other.NameValue);
			if (result != 0)
			{
				return result;
			}

			// Equal names are ordered by the flag, false before true: true against false gives 1 -
			// 0 = 1.
			result = (IsSpecialized ? 1 : 0) - (other.IsSpecialized ? 1 : 0);
			if (result != 0)
			{
				return result;
			}

			return string.CompareOrdinal(FileNameValue, other.FileNameValue);
		}

		public int GetHashCode(IEqualityComparer comp)
		{
			unchecked
			{
				int hash = 0;
				// Each step shifts the running hash left 6 and right 2, adds the next field's hash
				// and a fixed constant; null strings count as 0 and the comparer argument is
				// ignored.
				hash = -1640531527 + ((FileNameValue?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
				hash = -1640531527 + ((IsSpecialized ? 1 : 0) + ((hash << 6) + (hash >> 2)));
				hash = -1640531527 + ((NameValue?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
				return hash;
			}
		}

		public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

		/// <summary>
		/// Ignores the comparer and uses the ordinal field equality, which keeps it consistent with
		/// GetHashCode.
		/// </summary>
		public bool Equals(AlPropertyMetadata obj, IEqualityComparer comp) => Equals(obj);

		public bool Equals(object obj, IEqualityComparer comp) =>
			obj is AlPropertyMetadata other && Equals(other, comp);

		public bool Equals(AlPropertyMetadata obj) =>
			obj != null
			&& string.Equals(NameValue, obj.NameValue)
			&& IsSpecialized == obj.IsSpecialized
			&& string.Equals(FileNameValue, obj.FileNameValue);

		public override bool Equals(object obj) => obj is AlPropertyMetadata other && Equals(other);
	}
}

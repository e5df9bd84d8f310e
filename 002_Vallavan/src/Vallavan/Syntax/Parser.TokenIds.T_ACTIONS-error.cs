/*
 * Part of the parser's token identifier type, which is laid out as an F# union whose cases carry
 * no data. Each case is an object held in a static field and returned by a static property, and it
 * is identified only by its integer Tag, which runs from 200 to 214 in this part. The
 * Is-properties, equality, hashing and ordering all compare that stored tag, so two tokenId values
 * are equal exactly when their tags match, and they sort by tag number. ToString and the debug
 * display both go through F# printf-style formatting. The file also declares the tag field of
 * nonTerminalId.
 */
namespace Vallavan.Syntax;

public static partial class Parser
{
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
	public sealed partial class tokenId : System.IEquatable<tokenId>, System.Collections.IStructuralEquatable, System.IComparable<tokenId>, System.IComparable, System.Collections.IStructuralComparable
	{
		/// <summary>
		/// Like every Is-property here, this is a single integer comparison against the stored tag,
		/// with no type test or allocation.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_ADD => Tag == 200;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_ACTIONS
		{
			// The UnionCase attribute's number (201) matches the tag that IsTOKEN_T_ACTIONS
			// checks. Keep the two in step if cases are renumbered, or F# pattern matching and
			// these C# checks will disagree.
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 201)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				// Returns the same stored object on every call. Because the case has no data,
				// comparing tags and comparing references give the same answer for values obtained
				// this way.
				return _unique_TOKEN_T_ACTIONS;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_ACTIONS => Tag == 201;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_ACTIONREF
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 202)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_ACTIONREF;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_ACTIONREF => Tag == 202;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_ACTION
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 203)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_ACTION;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_ACTION => Tag == 203;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_ID
		{
			// TOKEN_T_ID sits at 204, between the action cases and TOKEN_T_EOF. Its position
			// matters for CompareTo, which orders by tag.
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 204)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_ID;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_ID => Tag == 204;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_EOF
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 205)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_EOF;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_EOF => Tag == 205;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_DATETIME
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 206)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_DATETIME;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_DATETIME => Tag == 206;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_TIME
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 207)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_TIME;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_TIME => Tag == 207;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_DATE
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 208)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_DATE;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_DATE => Tag == 208;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_STRING
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 209)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_STRING;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_STRING => Tag == 209;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_BIGINT
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 210)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_BIGINT;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_BIGINT => Tag == 210;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_INT
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 211)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_INT;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_INT => Tag == 211;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_T_REAL
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 212)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_T_REAL;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_T_REAL => Tag == 212;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_end_of_input
		{
			// TOKEN_end_of_input (213) and TOKEN_error (214) close this run of numbers. They are
			// separate cases from TOKEN_T_EOF (205), so an Is-check for one never matches the
			// others.
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 213)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_end_of_input;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_end_of_input => Tag == 213;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static tokenId TOKEN_error
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 214)][System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _unique_TOKEN_error;
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsTOKEN_error => Tag == 214;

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

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Runtime.CompilerServices.SpecialName]
		internal object __DebugDisplay()
		{
			// Backs a debugger display string. It uses the same F# structured formatter as
			// ToString but a different format specifier, and it returns object rather than string.
			return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
				new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<tokenId, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		public override string ToString()
		{
			// Renders the value with F#'s %A printing, so the text comes from the union case
			// rather than from the C# type name.
			return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
				new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<tokenId, string>, Microsoft.FSharp.Core.Unit, string, string, tokenId>("%+A")).Invoke(this);
		}

		public int CompareTo(tokenId obj)
		{
			// Null handling puts a null reference before any non-null value and makes two nulls
			// equal. A null argument against a non-null instance gives 1.
			if (this == null)
			{
				if (obj == null)
				{
					return 0;
				}

				return -1;
			}

			if (obj == null)
			{
				return 1;
			}
			int tag = _tag;
			int tag2 = obj._tag;
			if (tag != tag2)
			{
				// The result is the tag difference, not just its sign. For example, TOKEN_T_ID
				// (204) compared with TOKEN_T_EOF (205) gives 204 - 205 = -1, so ID sorts first.
				// TOKEN_error (214) against TOKEN_T_ACTIONS (201) gives 13.
				return tag - tag2;
			}
			return 0;
		}

		public int CompareTo(object obj)
		{
			// The cast means that an argument of any other type throws InvalidCastException
			// instead of returning an ordering. A null argument passes the cast and reaches the
			// null branch, giving 1.
			return CompareTo((tokenId)obj);
		}

		public int CompareTo(object obj, System.Collections.IComparer comp)
		{
			// The comparer argument is never used. The result is the same as the strongly typed
			// CompareTo: null first, then tag difference.
			tokenId other = (tokenId)obj;
			if (this == null)
			{
				if ((object)other == null)
				{
					return 0;
				}

				return -1;
			}

			if ((object)other == null)
			{
				return 1;
			}
			int tag = _tag;
			int tag2 = other._tag;
			if (tag != tag2)
			{
				return tag - tag2;
			}
			return 0;
		}

		public int GetHashCode(System.Collections.IEqualityComparer comp)
		{
			// The comparer argument is ignored and the hash is the tag itself, so TOKEN_error
			// hashes to 214. This matches Equals, which also looks only at the tag, so equal
			// values always hash alike.
			if (this == null)
			{
				return 0;
			}
			return _tag;
		}

		public override sealed int GetHashCode()
		{
			// Goes through the structural overload with F#'s generic equality comparer. Since that
			// overload ignores the comparer, both routes return the tag.
			return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(tokenId obj, System.Collections.IEqualityComparer comp)
		{
			// Two nulls are equal, and null never equals a non-null value. Otherwise equality is
			// decided by tag alone.
			if (this == null)
			{
				return obj == null;
			}

			if (obj == null)
			{
				return false;
			}
			int tag = _tag;
			int tag2 = obj._tag;
			return tag == tag2;
		}

		public bool Equals(object obj, System.Collections.IEqualityComparer comp)
		{
			// An object of another type, or null, fails the `is` test and returns false before any
			// cast is attempted. This differs from CompareTo(object), which throws instead.
			if (!(obj is tokenId))
			{
				return false;
			}
			return Equals((tokenId)obj, comp);
		}

		/// <summary>
		/// Holds the same logic as the comparer overload above. This is the
		/// IEquatable&lt;tokenId&gt; entry point used by generic collections.
		/// </summary>
		public bool Equals(tokenId obj)
		{
			if (this == null)
			{
				return obj == null;
			}

			if (obj == null)
			{
				return false;
			}
			int tag = _tag;
			int tag2 = obj._tag;
			return tag == tag2;
		}

		public override sealed bool Equals(object obj)
		{
			// A non-tokenId argument, including null, returns false. Any other argument is
			// delegated to the typed Equals, so overriding this keeps object.Equals consistent
			// with GetHashCode.
			if (!(obj is tokenId))
			{
				return false;
			}
			return Equals((tokenId)obj);
		}
	}

	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
	public sealed partial class nonTerminalId : System.IEquatable<nonTerminalId>, System.Collections.IStructuralEquatable, System.IComparable<nonTerminalId>, System.IComparable, System.Collections.IStructuralComparable
	{
		/// <summary>
		/// Holds the nonTerminalId case number. It is readonly, so it is fixed once the object is
		/// constructed. DebuggerBrowsable(Never) keeps it out of the debugger's variable view.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly int _tag;
	}
}

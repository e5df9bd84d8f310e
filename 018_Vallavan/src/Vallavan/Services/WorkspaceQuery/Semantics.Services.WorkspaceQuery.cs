/*
 * Defines two types used when querying source in a workspace: a two-case error value and a source
 * span that holds character offsets plus line and column endpoints. Both expose read-only public
 * members and implement equality, hashing and ordering, so they can serve as dictionary keys or be
 * sorted. The error type reuses one shared instance per case and compares by an integer tag. The
 * span orders by start offset, then end offset, and passes any remaining tie to
 * SourceRangeComparer in ReloadWorkspaceTasks. Equality and hashing for the span use all six
 * fields, and both types produce their text through F#'s %+A formatter.
 */
namespace Vallavan.Services.WorkspaceQuery
{
	/// <summary>
	/// Error result with exactly two cases, ObjectNotFound (tag 0) and DeclarationNotFound (tag 1).
	/// It carries no data beyond the tag, so two values are equal exactly when their tags match.
	/// </summary>
	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	[Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
	[System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
	public sealed class SourceQueryError : System.IEquatable<SourceQueryError>, System.Collections.IStructuralEquatable, System.IComparable<SourceQueryError>, System.IComparable, System.Collections.IStructuralComparable
	{
		/// <summary>
		/// Case discriminator: 0 for ObjectNotFound and 1 for DeclarationNotFound. Equality,
		/// hashing and ordering all read only this field.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly int _tag;
		/// <summary>
		/// Shared instance returned by every read of ObjectNotFound, so the property never
		/// allocates.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal static readonly Vallavan.Services.WorkspaceQuery.SourceQueryError _unique_ObjectNotFound = new Vallavan.Services.WorkspaceQuery.SourceQueryError(0);
		/// <summary>
		/// Shared instance for DeclarationNotFound. Its tag of 1 makes it sort after
		/// ObjectNotFound.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal static readonly Vallavan.Services.WorkspaceQuery.SourceQueryError _unique_DeclarationNotFound = new Vallavan.Services.WorkspaceQuery.SourceQueryError(1);

		/// <summary>
		/// The constructor is internal, so outside the assembly values come only from the two
		/// static properties. A tag other than 0 or 1 would match neither Is* property.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Services.WorkspaceQuery.SourceQueryError))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal SourceQueryError(int _tag)
		{
			this._tag = _tag;
		}

		/// <summary>
		/// Returns the cached tag-0 instance. Callers may see reference-equal values, but Equals
		/// compares tags, so correctness does not depend on that.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static Vallavan.Services.WorkspaceQuery.SourceQueryError ObjectNotFound
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return Vallavan.Services.WorkspaceQuery.SourceQueryError._unique_ObjectNotFound;
			}

		}

		/// <summary>
		/// True only when the tag is 0. This is a tag check, not a reference comparison with the
		/// cached instance.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsObjectNotFound
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this.Tag == 0;
			}

		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static Vallavan.Services.WorkspaceQuery.SourceQueryError DeclarationNotFound
		{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return Vallavan.Services.WorkspaceQuery.SourceQueryError._unique_DeclarationNotFound;
			}

		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public bool IsDeclarationNotFound
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this.Tag == 1;
			}

		}

		/// <summary>
		/// The raw tag, useful for switching on the case. Its values match the numbers in the
		/// CompilationMapping attributes on the case getters.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int Tag
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this._tag;
			}

		}

		/// <summary>
		/// Called by the DebuggerDisplay attribute on the class. It formats with %+0.8A to produce
		/// a short rendering in debugger windows.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.Runtime.CompilerServices.SpecialName]
		internal object __DebugDisplay()
		{
			return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Services.WorkspaceQuery.SourceQueryError, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Services.WorkspaceQuery.SourceQueryError, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		/// <summary>
		/// Renders the value with F#'s structured %+A printer, so the output shows the case name.
		/// </summary>
		public override string ToString()
		{
			return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Services.WorkspaceQuery.SourceQueryError, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Services.WorkspaceQuery.SourceQueryError, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Services.WorkspaceQuery.SourceQueryError>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Orders by tag difference. ObjectNotFound compared with DeclarationNotFound gives 0 − 1 =
		/// −1, and the reverse gives 1. A null argument sorts before any instance.
		/// </summary>
		public int CompareTo(Vallavan.Services.WorkspaceQuery.SourceQueryError obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					Vallavan.Services.WorkspaceQuery.SourceQueryError obj0 = this;
					int i = obj0._tag;
					int j = obj._tag;
					if (i == j)
					{
						return 0;
					}
					// Tags are only 0 or 1, so this subtraction stays in the range −1 to 1 and
					// cannot overflow.
					return i - j;
				}
				return 1;
			}
			else
			{
				if (obj != null)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException when obj is some other non-null type, unlike
		/// Equals(object), which returns false in that case.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.CompareTo((Vallavan.Services.WorkspaceQuery.SourceQueryError)obj);
		}

		/// <summary>
		/// Same ordering as CompareTo(SourceQueryError). The comparer argument is ignored because
		/// the tag is a plain int.
		/// </summary>
		public int CompareTo(object obj, System.Collections.IComparer comp)
		{
			Vallavan.Services.WorkspaceQuery.SourceQueryError obj0 = (Vallavan.Services.WorkspaceQuery.SourceQueryError)obj;
			if (this != null)
			{
				if ((Vallavan.Services.WorkspaceQuery.SourceQueryError)obj != null)
				{
					Vallavan.Services.WorkspaceQuery.SourceQueryError _ = this;
					int i = _._tag;
					int j = obj0._tag;
					if (i == j)
					{
						return 0;
					}
					return i - j;
				}
				return 1;
			}
			else
			{
				if ((Vallavan.Services.WorkspaceQuery.SourceQueryError)obj != null)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// The hash is the tag itself, 0 or 1, which matches Equals because equal values share a
		/// tag. The comparer argument is not used.
		/// </summary>
		public int GetHashCode(System.Collections.IEqualityComparer comp)
		{
			if (this != null)
			{
				Vallavan.Services.WorkspaceQuery.SourceQueryError _ = this;
				return _._tag;
			}
			return 0;
		}

		/// <summary>
		/// Delegates to the structural overload with F#'s generic equality comparer, so both hash
		/// paths give the same result.
		/// </summary>
		public sealed override int GetHashCode()
		{
			return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Compares tags only. A null argument is unequal to any instance.
		/// </summary>
		public bool Equals(Vallavan.Services.WorkspaceQuery.SourceQueryError obj, System.Collections.IEqualityComparer comp)
		{
			if (this != null)
			{
				if (obj != null)
				{
					Vallavan.Services.WorkspaceQuery.SourceQueryError obj0 = this;
					int i = obj0._tag;
					int j = obj._tag;
					return i == j;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return obj == null;
			}
		}

		/// <summary>
		/// Uses an as-cast, so an argument of another type or a null argument returns false instead
		/// of throwing.
		/// </summary>
		public bool Equals(object obj, System.Collections.IEqualityComparer comp)
		{
			Vallavan.Services.WorkspaceQuery.SourceQueryError _ = this;
			Vallavan.Services.WorkspaceQuery.SourceQueryError obj0 = obj as Vallavan.Services.WorkspaceQuery.SourceQueryError;
			if (obj0 != null)
			{
				Vallavan.Services.WorkspaceQuery.SourceQueryError obj1 = obj0;
				return _.Equals(obj1, comp);
			}
			return false;
		}

		public bool Equals(Vallavan.Services.WorkspaceQuery.SourceQueryError obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					Vallavan.Services.WorkspaceQuery.SourceQueryError obj0 = this;
					int i = obj0._tag;
					int j = obj._tag;
					return i == j;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return obj == null;
			}
		}

		/// <summary>
		/// Like the structural overload, this returns false for a foreign type or null before
		/// comparing tags.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			Vallavan.Services.WorkspaceQuery.SourceQueryError _ = this;
			Vallavan.Services.WorkspaceQuery.SourceQueryError obj0 = obj as Vallavan.Services.WorkspaceQuery.SourceQueryError;
			if (obj0 != null)
			{
				Vallavan.Services.WorkspaceQuery.SourceQueryError obj1 = obj0;
				return _.Equals(obj1);
			}
			return false;
		}
	}
}

namespace Vallavan.Services.WorkspaceQuery
{
	/// <summary>
	/// A span of source text. Offsets give its character positions and lines and columns give its
	/// endpoints. The constructor does not validate the fields or check how they relate to each
	/// other.
	/// </summary>
	[System.Serializable]
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
	public sealed class SourceRange : System.IEquatable<Vallavan.Services.WorkspaceQuery.SourceRange>, System.Collections.IStructuralEquatable, System.IComparable<Vallavan.Services.WorkspaceQuery.SourceRange>, System.IComparable, System.Collections.IStructuralComparable
	{
		/// <summary>
		/// Backing fields have no public setters, but they are not readonly, so code inside the
		/// assembly could change them. Changing a field would alter the hash of a span already
		/// stored as a key.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal int startOffset;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal int endOffset;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal int startLine;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal int startColumn;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal int endLine;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal int endColumn;

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
		public int StartOffset
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this.startOffset;
			}

		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
		public int EndOffset
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this.endOffset;
			}

		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
		public int StartLine
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this.startLine;
			}

		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
		public int StartColumn
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this.startColumn;
			}

		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
		public int EndLine
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this.endLine;
			}

		}

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
		public int EndColumn
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return this.endColumn;
			}

		}

		/// <summary>
		/// Stores the six values exactly as given. A start after the end, or negative numbers, are
		/// accepted unchanged.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Vallavan.Services.WorkspaceQuery.SourceRange))]
		public SourceRange(int startOffset, int endOffset, int startLine, int startColumn, int endLine, int endColumn)
		{
			this.startOffset = startOffset;
			this.endOffset = endOffset;
			this.startLine = startLine;
			this.startColumn = startColumn;
			this.endLine = endLine;
			this.endColumn = endColumn;
		}

		/// <summary>
		/// Formats through F#'s %+A record printer, which lists each field with its name.
		/// </summary>
		public override string ToString()
		{
			return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Services.WorkspaceQuery.SourceRange, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Services.WorkspaceQuery.SourceRange, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Services.WorkspaceQuery.SourceRange>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Orders first by startOffset, then by endOffset. Spans starting at 4 and 10 compare as −1
		/// whatever their ends are. Spans 4–9 and 4–12 compare as −1 on the end offset.
		/// </summary>
		public int CompareTo(Vallavan.Services.WorkspaceQuery.SourceRange obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					Vallavan.Services.WorkspaceQuery.SourceRange _ = this;
					int i = 0;
					System.Collections.IComparer _1 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
					{
						int num1 = _.startOffset;
						int num2 = obj.startOffset;
						// (a > b) − (a < b) yields exactly −1, 0 or 1. For example, 10 vs 4 gives
						// 1 − 0 = 1. Plain subtraction could overflow for values of opposite sign.
						i = ((num1 > num2) ? 1 : 0) - ((num1 < num2) ? 1 : 0);
					}
					if (i < 0)
					{
						return i;
					}
					else if (i > 0)
					{
						return i;
					}
					else
					{
						_1 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
						{
							int num1 = _.endOffset;
							int num2 = obj.endOffset;
							i = ((num1 > num2) ? 1 : 0) - ((num1 < num2) ? 1 : 0);
						}
						if (i < 0)
						{
							return i;
						}
						else if (i > 0)
						{
							return i;
						}
						else
						{
							// Both offsets tie here, so the line and column fields have not been
							// compared yet. The final order for such spans is decided by
							// CompareRanges, which receives a null comparer.
							return global::ReloadWorkspaceTasks.SourceRangeComparer.CompareRanges(this, obj, null);
						}
					}
				}
				// A null argument sorts before any span.
				return 1;
			}
			else
			{
				if (obj != null)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// A direct cast, so a non-SourceRange argument throws InvalidCastException, and a null
		/// argument reaches the null branch and yields 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.CompareTo((Vallavan.Services.WorkspaceQuery.SourceRange)obj);
		}

		/// <summary>
		/// Follows the same two offset steps as CompareTo(SourceRange), but its tiebreak calls
		/// CompareRangeBounds rather than CompareRanges. The comp argument is not passed on.
		/// </summary>
		public int CompareTo(object obj, System.Collections.IComparer comp)
		{
			Vallavan.Services.WorkspaceQuery.SourceRange obj0 = (Vallavan.Services.WorkspaceQuery.SourceRange)obj;
			if (this != null)
			{
				if ((Vallavan.Services.WorkspaceQuery.SourceRange)obj != null)
				{
					Vallavan.Services.WorkspaceQuery.SourceRange _ = this;
					Vallavan.Services.WorkspaceQuery.SourceRange obj1 = obj0;
					int i = 0;
					{
						int num1 = _.startOffset;
						int num2 = obj1.startOffset;
						i = ((num1 > num2) ? 1 : 0) - ((num1 < num2) ? 1 : 0);
					}
					if (i < 0)
					{
						return i;
					}
					else if (i > 0)
					{
						return i;
					}
					else
					{
						{
							int num1 = _.endOffset;
							int num2 = obj1.endOffset;
							i = ((num1 > num2) ? 1 : 0) - ((num1 < num2) ? 1 : 0);
						}
						if (i < 0)
						{
							return i;
						}
						else if (i > 0)
						{
							return i;
						}
						else
						{
							return global::ReloadWorkspaceTasks.SourceRangeComparer.CompareRangeBounds(this, obj0, null);
						}
					}
				}
				return 1;
			}
			else
			{
				if ((Vallavan.Services.WorkspaceQuery.SourceRange)obj != null)
				{
					return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Folds all six fields into one int, starting from 0 and going from endColumn back to
		/// startOffset. Each step adds a fixed constant, the field, and a shifted mix of the
		/// running value. The arithmetic wraps on overflow in the default unchecked context.
		/// </summary>
		public int GetHashCode(System.Collections.IEqualityComparer comp)
		{
			if (this != null)
			{
				Vallavan.Services.WorkspaceQuery.SourceRange _ = this;
				int i = 0;
				{
					int num1 = i;
					int num2 = _.endColumn;
					// First step with endColumn 5: i is 0, so the shifts contribute 0 and i
					// becomes −1640531527 + 5 = −1640531522.
					i = -1640531527 + num2 + ((num1 << 6) + (num1 >> 2));
				}
				{
					int num1 = i;
					int num2 = _.endLine;
					i = -1640531527 + num2 + ((num1 << 6) + (num1 >> 2));
				}
				{
					int num1 = i;
					int num2 = _.startColumn;
					i = -1640531527 + num2 + ((num1 << 6) + (num1 >> 2));
				}
				{
					int num1 = i;
					int num2 = _.startLine;
					i = -1640531527 + num2 + ((num1 << 6) + (num1 >> 2));
				}
				{
					int num1 = i;
					int num2 = _.endOffset;
					i = -1640531527 + num2 + ((num1 << 6) + (num1 >> 2));
				}
				{
					int num1 = i;
					int num2 = _.startOffset;
					i = -1640531527 + num2 + ((num1 << 6) + (num1 >> 2));
				}
				// Every field used by Equals feeds this value, so equal spans always hash the
				// same. The comparer argument plays no part.
				return i;
			}
			return 0;
		}

		public sealed override int GetHashCode()
		{
			return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Equal only when all six fields match. Checks go in field order and stop at the first
		/// mismatch. A null argument is unequal to any span.
		/// </summary>
		public bool Equals(Vallavan.Services.WorkspaceQuery.SourceRange obj, System.Collections.IEqualityComparer comp)
		{
			if (this != null)
			{
				if (obj != null)
				{
					Vallavan.Services.WorkspaceQuery.SourceRange _ = this;
					if (_.startOffset == obj.startOffset)
					{
						if (_.endOffset == obj.endOffset)
						{
							if (_.startLine == obj.startLine)
							{
								if (_.startColumn == obj.startColumn)
								{
									if (_.endLine == obj.endLine)
									{
										return _.endColumn == obj.endColumn;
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
				return obj == null;
			}
		}

		/// <summary>
		/// Returns false for null or a non-SourceRange argument instead of throwing, then compares
		/// field by field.
		/// </summary>
		public bool Equals(object obj, System.Collections.IEqualityComparer comp)
		{
			Vallavan.Services.WorkspaceQuery.SourceRange _ = this;
			Vallavan.Services.WorkspaceQuery.SourceRange obj0 = obj as Vallavan.Services.WorkspaceQuery.SourceRange;
			if (obj0 != null)
			{
				Vallavan.Services.WorkspaceQuery.SourceRange obj1 = obj0;
				return _.Equals(obj1, comp);
			}
			return false;
		}

		/// <summary>
		/// Same field-by-field test as the structural overload, without a comparer argument.
		/// </summary>
		public bool Equals(Vallavan.Services.WorkspaceQuery.SourceRange obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					Vallavan.Services.WorkspaceQuery.SourceRange _ = this;
					if (_.startOffset == obj.startOffset)
					{
						if (_.endOffset == obj.endOffset)
						{
							if (_.startLine == obj.startLine)
							{
								if (_.startColumn == obj.startColumn)
								{
									if (_.endLine == obj.endLine)
									{
										return _.endColumn == obj.endColumn;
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
				return obj == null;
			}
		}

		/// <summary>
		/// A foreign type or null gives false. Otherwise it defers to Equals(SourceRange).
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			Vallavan.Services.WorkspaceQuery.SourceRange _ = this;
			Vallavan.Services.WorkspaceQuery.SourceRange obj0 = obj as Vallavan.Services.WorkspaceQuery.SourceRange;
			if (obj0 != null)
			{
				Vallavan.Services.WorkspaceQuery.SourceRange obj1 = obj0;
				return _.Equals(obj1);
			}
			return false;
		}
	}
}

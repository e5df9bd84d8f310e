/*
 * Defines the data carried over the wire for these tool calls: a generic Result union with Success
 * and Failure cases, the JSON converters for it, enum vocabularies and small mapping modules.
 * Result's equality, hashing and ordering members hand the case-specific work to the static
 * helpers at the top of McpData, which compare or fold Failure fields in one fixed order. When
 * serializing, the JsonConverter attribute on Result sends the serializer to
 * ResultJsonConverterFactory. The factory walks the type's base chain to find the constructed
 * Result<T> and builds a ResultJsonConverter<T> that writes and reads a flat object keyed on
 * "success". The remaining modules map workspace and syntax values onto the wire enums and expose
 * the error message strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Vallavan.Syntax;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol.Data
{
	[CompilationMapping(SourceConstructFlags.Module)]
	public static partial class McpData
	{
		/// <summary>
		/// Orders two failures whose _error strings CompareTo has already found equal, because
		/// CompareTo compares _error ordinally before calling here. The remaining fields are
		/// compared in this order: errorDetails, code, permanent, retryAfterSeconds, pollUri. The
		/// first nonzero result is returned. It always uses the F# GenericComparer, not a
		/// caller-supplied one.
		/// </summary>
		internal static int CompareFailures<T>(Result<T>.Failure thisCast, Result<T>.Failure objCast, Unit unitVar)
		{
			System.Collections.IComparer comp = LanguagePrimitives.GenericComparer;
			// For the option fields, a missing value (None, held as null) sorts before any present
			// one.
			Int32 res = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<String>>(comp, thisCast._errorDetails, objCast._errorDetails);
			if (res != 0)
			{
				return res;
			}
			Int32 thisCode = (Int32)thisCast._code;
			Int32 thatCode = (Int32)objCast._code;
			// Gives -1, 0 or 1 without subtracting the raw codes. For example, codes 3 and 7 give
			// 0 - 1 = -1.
			res = (thisCode > thatCode ? 1 : 0) - (thisCode < thatCode ? 1 : 0);
			if (res != 0)
			{
				return res;
			}
			// false sorts before true. For example, this=true and obj=false give 1 - 0 = 1.
			res = (thisCast._permanent ? 1 : 0) - (objCast._permanent ? 1 : 0);
			if (res != 0)
			{
				return res;
			}
			res = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Int32>>(comp, thisCast._retryAfterSeconds, objCast._retryAfterSeconds);
			if (res != 0)
			{
				return res;
			}
			// Reaching this line means the first four fields tied, so pollUri alone decides the
			// order. A result of 0 means all the compared fields match.
			return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<String>>(comp, thisCast._pollUri, objCast._pollUri);
		}

		/// <summary>
		/// Same field order and tie-breaking as CompareFailures. The caller's comparer is threaded
		/// into the option comparisons. CompareTo(Object, IComparer) reaches this after its own
		/// ordinal _error check.
		/// </summary>
		internal static int CompareFailuresWithComparer<T>(System.Collections.IComparer comp, Result<T>.Failure thisCast, Result<T>.Failure thatCast, Unit unitVar)
		{
			Int32 res = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<String>>(comp, thisCast._errorDetails, thatCast._errorDetails);
			if (res != 0)
			{
				return res;
			}
			Int32 thisCode = (Int32)thisCast._code;
			Int32 thatCode = (Int32)thatCast._code;
			res = (thisCode > thatCode ? 1 : 0) - (thisCode < thatCode ? 1 : 0);
			if (res != 0)
			{
				return res;
			}
			res = (thisCast._permanent ? 1 : 0) - (thatCast._permanent ? 1 : 0);
			if (res != 0)
			{
				return res;
			}
			res = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Int32>>(comp, thisCast._retryAfterSeconds, thatCast._retryAfterSeconds);
			if (res != 0)
			{
				return res;
			}
			return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<String>>(comp, thisCast._pollUri, thatCast._pollUri);
		}

		/// <summary>
		/// Success hashes only its data, seeded with 0. Failure starts from 1 and folds in all six
		/// fields, including _error, so every field the equality methods check also feeds the hash.
		/// Two values that compare equal field by field therefore get the same number.
		/// </summary>
		internal static int HashResult<T>(System.Collections.IEqualityComparer comp, Result<T> @this, Unit unitVar)
		{
			if (@this is Result<T>.Success success)
			{
				// Mix(0, h) reduces to -1640531527 + h, because both shifts of 0 are 0.
				return Mix(0, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, success._data));
			}
			Result<T>.Failure failure = (Result<T>.Failure)@this;
			// Seeding Failure with 1 rather than 0 keeps its fold apart from the Success seed.
			Int32 hash = 1;
			hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<String>>(comp, failure._pollUri));
			hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Int32>>(comp, failure._retryAfterSeconds));
			hash = Mix(hash, failure._permanent ? 1 : 0);
			hash = Mix(hash, (Int32)failure._code);
			hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<String>>(comp, failure._errorDetails));
			// _error is hashed with the string's own GetHashCode, and a null error counts as 0.
			// This matches the String.Equals check used for _error in the equality helpers.
			hash = Mix(hash, failure._error == null ? 0 : failure._error.GetHashCode());
			return hash;

			// Folds one value into the accumulator using shifts of the running total. For example,
			// Mix(1, 0) gives (1 << 6) + (1 >> 2) = 64 + 0 = 64, then -1640531527 + 64 =
			// -1640531463.
			static Int32 Mix(Int32 acc, Int32 value)
			{
				return -1640531527 + (value + ((acc << 6) + (acc >> 2)));
			}
		}

		/// <summary>
		/// Structural equality for two non-null results. Equals(Result&lt;T&gt;, IEqualityComparer)
		/// performs the null checks before calling here. The caller's comparer is used for data and
		/// the option fields, while _error uses ordinal String.Equals. The &amp;&amp; chain stops
		/// at the first field that differs.
		/// </summary>
		internal static bool EqualsResultWithComparer<T>(Result<T> @this, Result<T> obj, System.Collections.IEqualityComparer comp, Unit unitVar)
		{
			// Checking the tag first guarantees that the casts below target the same case on both
			// sides, so they cannot throw.
			if (@this.Tag != obj.Tag)
			{
				return false;
			}
			if (@this is Result<T>.Success thisSuccess)
			{
				Result<T>.Success thatSuccess = (Result<T>.Success)obj;
				return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, thisSuccess._data, thatSuccess._data);
			}
			Result<T>.Failure thisFailure = (Result<T>.Failure)@this;
			Result<T>.Failure thatFailure = (Result<T>.Failure)obj;
			// The static String.Equals treats two null errors as equal and a null error against a
			// non-null one as unequal.
			return String.Equals(thisFailure._error, thatFailure._error)
				&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<String>>(comp, thisFailure._errorDetails, thatFailure._errorDetails)
				&& thisFailure._code == thatFailure._code
				&& thisFailure._permanent == thatFailure._permanent
				&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Int32>>(comp, thisFailure._retryAfterSeconds, thatFailure._retryAfterSeconds)
				&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<String>>(comp, thisFailure._pollUri, thatFailure._pollUri);
		}

		/// <summary>
		/// Same rules as EqualsResultWithComparer, but uses the comparer-free F# generic equality
		/// for data and options.
		/// </summary>
		internal static bool EqualsResult<T>(Result<T> @this, Result<T> obj, Unit unitVar)
		{
			// Equals(Result<T>) passes obj through unchecked, so a null argument is rejected here.
			if (obj == null)
			{
				return false;
			}
			if (@this.Tag != obj.Tag)
			{
				return false;
			}
			if (@this is Result<T>.Success thisSuccess)
			{
				Result<T>.Success thatSuccess = (Result<T>.Success)obj;
				return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(thisSuccess._data, thatSuccess._data);
			}
			Result<T>.Failure thisFailure = (Result<T>.Failure)@this;
			Result<T>.Failure thatFailure = (Result<T>.Failure)obj;
			return String.Equals(thisFailure._error, thatFailure._error)
				&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<String>>(thisFailure._errorDetails, thatFailure._errorDetails)
				&& thisFailure._code == thatFailure._code
				&& thisFailure._permanent == thatFailure._permanent
				&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Int32>>(thisFailure._retryAfterSeconds, thatFailure._retryAfterSeconds)
				&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<String>>(thisFailure._pollUri, thatFailure._pollUri);
		}

		/// Either a successful result or a failure.
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[Description("Either a successful result or a failure.")]
		[System.Text.Json.Serialization.JsonConverter(typeof(ResultJsonConverterFactory))]
		[Serializable]
		public abstract class Result<T> : IEquatable<Result<T>>, IStructuralEquatable, IComparable<Result<T>>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// The constructor is internal, so the cases are built through NewSuccess and
			/// NewFailure. Tag and CompareTo treat anything that is not a Failure as tag 0.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Result<>))]
			[System.Diagnostics.DebuggerNonUserCode]
			internal Result(
			)
			{
			}

			/// <summary>
			/// Wraps any value, including null or default(T). Nothing is validated.
			/// </summary>
			[Description("Successful result carrying a value.")]
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			[System.Diagnostics.DebuggerNonUserCode]
			public static Result<T> NewSuccess(T _data)
			{
				return new Result<T>.Success(_data);
			}

			/// <summary>
			/// Type test on the concrete case. It is false for a Failure and true for a Success.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[System.Diagnostics.DebuggerNonUserCode]
			public Boolean IsSuccess
			{
				[System.Diagnostics.DebuggerNonUserCode]
				get
				{
					return this is Result<T>.Success;
				}
			}

			/// <summary>
			/// Builds a Failure from the six fields in the order they are stored. Pass null for an
			/// option to mean None. The error string is not checked for null or emptiness.
			/// </summary>
			[Description("Failure result. Branch on 'code', not on the prose in 'error'.")]
			[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			[System.Diagnostics.DebuggerNonUserCode]
			public static Result<T> NewFailure(String _error, FSharpOption<String> _errorDetails, ErrorCode _code, Boolean _permanent, FSharpOption<Int32> _retryAfterSeconds, FSharpOption<String> _pollUri)
			{
				return new Result<T>.Failure(_error, _errorDetails, _code, _permanent, _retryAfterSeconds, _pollUri);
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[System.Diagnostics.DebuggerNonUserCode]
			public Boolean IsFailure
			{
				[System.Diagnostics.DebuggerNonUserCode]
				get
				{
					return this is Result<T>.Failure;
				}
			}

			/// <summary>
			/// Returns 0 for Success and 1 for Failure. The equality helpers compare tags first to
			/// reject mixed cases, and CompareTo uses the same 0/1 split so Success sorts first.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			[System.Diagnostics.DebuggerNonUserCode]
			public Int32 Tag
			{
				[System.Diagnostics.DebuggerNonUserCode]
				get
				{
					return !(this is Result<T>.Failure)? (Int32)0 : (Int32)1;
				}
			}

			/// <summary>
			/// Text shown by the DebuggerDisplay attributes on Result, Success and Failure,
			/// produced with the F# printf pattern "%+0.8A".
			/// </summary>
			[System.Diagnostics.DebuggerNonUserCode]
			internal Object __DebugDisplay()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Result<T>, String>>(new PrintfFormat<FSharpFunc<Result<T>, String>, Unit, String, String, String>("%+0.8A")).Invoke(this);
			}

			/// <summary>
			/// Formats the value with F# structured printing ("%+A"), so the output comes from the
			/// union's fields, not a hand-written layout.
			/// </summary>
			public override String ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Result<T>, String>>(new PrintfFormat<FSharpFunc<Result<T>, String>, Unit, String, String, Result<T>>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Total order: null before non-null, then every Success before every Failure. Two
			/// Success values compare by data using the F# GenericComparer. Two Failures compare by
			/// _error ordinally, then by the fields in CompareFailures.
			/// </summary>
			public int CompareTo(Result<T> obj)
			{
				if ((Object)(this) == null)
				{
					if ((Object)(obj) == null)
					{
						return 0;
					}
					else {
						return -1;
					}
				}
				else {
					if ((Object)(obj) == null)
					{
						return 1;
					}
					else {
						Int32 thisTag;
						if (this is Failure)
						{
							thisTag = 1;
						}
						else {
							thisTag = 0;
						}
						Int32 thatTag;
						if (obj is Failure)
						{
							thatTag = 1;
						}
						else {
							thatTag = 0;
						}
						// Only same-case pairs reach the field comparisons. The casts inside rely
						// on both tags being equal.
						if (thisTag == thatTag)
						{
							System.Collections.IComparer comp;
							if (this is Success)
							{
								Result<T>.Success thisSuccess = (Result<T>.Success)this;
								Result<T>.Success thatSuccess = (Result<T>.Success)obj;
								comp = LanguagePrimitives.GenericComparer;
								T thisData = thisSuccess._data;
								T thatData = thatSuccess._data;
								return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, thisData, thatData);
							}
							else {
								Result<T>.Failure thisFailure = (Result<T>.Failure)this;
								Result<T>.Failure thatFailure = (Result<T>.Failure)obj;
								comp = LanguagePrimitives.GenericComparer;
								// Ordinal comparison orders by UTF-16 code units, so "B" sorts
								// before "a" (66 < 97). The value may be any negative or positive
								// number, so callers should test only its sign.
								Int32 res = String.CompareOrdinal(thisFailure._error, thatFailure._error);
								if (res < 0)
								{
									return res;
								}
								else {
									if (res > 0)
									{
										return res;
									}
									else {
										// The _error strings tie, so ordering falls to the
										// remaining fields.
										return McpData.CompareFailures<T>(thisFailure, thatFailure, null);
									}
								}
							}
						}
						else {
							// Mixed cases: a Success against a Failure gives 0 - 1 = -1, and the
							// reverse gives 1.
							return thisTag - thatTag;
						}
					}
				}
			}

			/// <summary>
			/// The explicit cast throws InvalidCastException for a non-Result argument. A null
			/// argument casts to null and takes the branch that returns 1.
			/// </summary>
			public int CompareTo(Object obj)
			{
				return this.CompareTo((Result<T>)(obj));
			}

			/// <summary>
			/// Same ordering as CompareTo(Result&lt;T&gt;), except the caller's comparer decides
			/// data and the option fields. _error is still compared ordinally. The cast throws for
			/// an argument that is not a Result&lt;T&gt;.
			/// </summary>
			public int CompareTo(Object obj, System.Collections.IComparer comp)
			{
				Result<T> that = (Result<T>)(obj);
				if ((Object)(this) == null)
				{
					if ((Object)(that) == null)
					{
						return 0;
					}
					else {
						return -1;
					}
				}
				else {
					if ((Object)(that) == null)
					{
						return 1;
					}
					else {
						Int32 thisTag;
						if (this is Failure)
						{
							thisTag = 1;
						}
						else {
							thisTag = 0;
						}
						Int32 thatTag;
						if (that is Failure)
						{
							thatTag = 1;
						}
						else {
							thatTag = 0;
						}
						if (thisTag == thatTag)
						{
							if (this is Success)
							{
								Result<T>.Success thisSuccess = (Result<T>.Success)this;
								Result<T>.Success thatSuccess = (Result<T>.Success)that;
								T thisData = thisSuccess._data;
								T thatData = thatSuccess._data;
								return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, thisData, thatData);
							}
							else {
								Result<T>.Failure thisFailure = (Result<T>.Failure)this;
								Result<T>.Failure thatFailure = (Result<T>.Failure)that;
								Int32 res = String.CompareOrdinal(thisFailure._error, thatFailure._error);
								if (res < 0)
								{
									return res;
								}
								else {
									if (res > 0)
									{
										return res;
									}
									else {
										return McpData.CompareFailuresWithComparer<T>(comp, thisFailure, thatFailure, null);
									}
								}
							}
						}
						else {
							return thisTag - thatTag;
						}
					}
				}
			}

			/// <summary>
			/// Delegates to HashResult with the caller's comparer, which is used for data and the
			/// option fields.
			/// </summary>
			public Int32 GetHashCode(System.Collections.IEqualityComparer comp)
			{
				if ((Object)(this) == null)
				{
					return 0;
				}
				else {
					return McpData.HashResult<T>(comp, this, null);
				}
			}

			/// <summary>
			/// Sealed, so the derived cases cannot replace the hash. It uses the F# generic
			/// equality comparer.
			/// </summary>
			public sealed override int GetHashCode()
			{
				return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Null handling happens here so that EqualsResultWithComparer only ever sees two
			/// non-null results.
			/// </summary>
			public Boolean Equals(Result<T> obj, System.Collections.IEqualityComparer comp)
			{
				if ((Object)(this) == null)
				{
					return (Object)(obj) == null;
				}
				else {
					if ((Object)(obj) == null)
					{
						return false;
					}
					else {
						return McpData.EqualsResultWithComparer<T>(this, obj, comp, null);
					}
				}
			}

			/// <summary>
			/// A null argument or one of another type returns false rather than throwing.
			/// </summary>
			public Boolean Equals(Object obj, System.Collections.IEqualityComparer comp)
			{
				Result<T> that = obj as Result<T>;
				if (that != null)
				{
					return this.Equals(that, comp);
				}
				else {
					return false;
				}
			}

			/// <summary>
			/// Forwards to EqualsResult, which rejects a null argument.
			/// </summary>
			public Boolean Equals(Result<T> obj)
			{
				if ((Object)(this) == null)
				{
					return (Object)(obj) == null;
				}
				else {
					return McpData.EqualsResult<T>(this, obj, null);
				}
			}

			/// <summary>
			/// Sealed, like GetHashCode. Any argument that is not a Result&lt;T&gt; is unequal.
			/// </summary>
			public sealed override Boolean Equals(Object obj)
			{
				Result<T> that = obj as Result<T>;
				if (that != null)
				{
					return this.Equals(that);
				}
				else {
					return false;
				}
			}

			/// <summary>
			/// The debugger proxy below exposes data in place of the hidden _data field.
			/// </summary>
			[DebuggerTypeProxy(typeof(Result<>.SuccessDebugView))]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			[Serializable]
			public class Success : Result<T>
			{
				/// <summary>
				/// Set once by the constructor and never changed afterwards.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly T _data;
				/// <summary>
				/// Reached through NewSuccess. The value is stored as given.
				/// </summary>
				[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Result<>))]
				[System.Diagnostics.DebuggerNonUserCode]
				internal Success(
					T _data
				)
					: base(
					)
				{
					this._data = _data;
				}

				/// <summary>
				/// The mapping marks this as field 0 of union case 0, so F# reflection sees the
				/// union's shape.
				/// </summary>
				[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
				[System.Diagnostics.DebuggerNonUserCode]
				public T data
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._data;
					}
				}
			}

			/// <summary>
			/// The debugger proxy shows the six fields by their public names instead of the hidden
			/// backing fields.
			/// </summary>
			[DebuggerTypeProxy(typeof(Result<>.FailureDebugView))]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			[Serializable]
			public class Failure : Result<T>
			{
				/// <summary>
				/// Prose message. Write sends it as "error", and Read replaces a missing or
				/// non-string value with an empty string.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly String _error;
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly FSharpOption<String> _errorDetails;
				/// <summary>
				/// Machine-readable failure kind. Write serializes it through ErrorCode's own
				/// JsonConverter attribute.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly ErrorCode _code;
				/// <summary>
				/// Compared and hashed as a plain bool, with false ordering first.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly Boolean _permanent;
				/// <summary>
				/// None is held as null. Write leaves the property out in that case, and Read only
				/// fills it from a JSON number.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly FSharpOption<Int32> _retryAfterSeconds;
				/// <summary>
				/// None is held as null. Write leaves the property out in that case, and Read only
				/// fills it from a JSON string.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly FSharpOption<String> _pollUri;
				/// <summary>
				/// Reached through NewFailure. It stores the arguments without checking them.
				/// </summary>
				[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Result<>))]
				[System.Diagnostics.DebuggerNonUserCode]
				internal Failure(
					String _error,
					FSharpOption<String> _errorDetails,
					ErrorCode _code,
					Boolean _permanent,
					FSharpOption<Int32> _retryAfterSeconds,
					FSharpOption<String> _pollUri
				)
					: base(
					)
				{
					this._error = _error;
					this._errorDetails = _errorDetails;
					this._code = _code;
					this._permanent = _permanent;
					this._retryAfterSeconds = _retryAfterSeconds;
					this._pollUri = _pollUri;
				}

				/// <summary>
				/// Field indices 0 to 5 of union case 1 follow the parameter order of NewFailure
				/// and the constructor.
				/// </summary>
				[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
				[System.Diagnostics.DebuggerNonUserCode]
				public String error
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._error;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 1)]
				[System.Diagnostics.DebuggerNonUserCode]
				public FSharpOption<String> errorDetails
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._errorDetails;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 2)]
				[System.Diagnostics.DebuggerNonUserCode]
				public ErrorCode code
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._code;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 3)]
				[System.Diagnostics.DebuggerNonUserCode]
				public Boolean permanent
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._permanent;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 4)]
				[System.Diagnostics.DebuggerNonUserCode]
				public FSharpOption<Int32> retryAfterSeconds
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._retryAfterSeconds;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 5)]
				[System.Diagnostics.DebuggerNonUserCode]
				public FSharpOption<String> pollUri
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._pollUri;
					}
				}
			}

			/// <summary>
			/// Debugger proxy for Success. It reads the hidden _data field through a property the
			/// debugger can browse.
			/// </summary>
			internal class SuccessDebugView
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal Result<T>.Success _obj;
				[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Result<>))]
				[System.Diagnostics.DebuggerNonUserCode]
				public SuccessDebugView(Result<T>.Success obj)
				{
					this._obj = obj;
				}

				[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
				[System.Diagnostics.DebuggerNonUserCode]
				public T data
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._obj._data;
					}
				}
			}

			/// <summary>
			/// Debugger proxy for Failure. It mirrors the six backing fields as browsable
			/// properties.
			/// </summary>
			internal class FailureDebugView
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal Result<T>.Failure _obj;
				[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Result<>))]
				[System.Diagnostics.DebuggerNonUserCode]
				public FailureDebugView(Result<T>.Failure obj)
				{
					this._obj = obj;
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
				[System.Diagnostics.DebuggerNonUserCode]
				public String error
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._obj._error;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 1)]
				[System.Diagnostics.DebuggerNonUserCode]
				public FSharpOption<String> errorDetails
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._obj._errorDetails;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 2)]
				[System.Diagnostics.DebuggerNonUserCode]
				public ErrorCode code
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._obj._code;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 3)]
				[System.Diagnostics.DebuggerNonUserCode]
				public Boolean permanent
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._obj._permanent;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 4)]
				[System.Diagnostics.DebuggerNonUserCode]
				public FSharpOption<Int32> retryAfterSeconds
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._obj._retryAfterSeconds;
					}
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 5)]
				[System.Diagnostics.DebuggerNonUserCode]
				public FSharpOption<String> pollUri
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return this._obj._pollUri;
					}
				}
			}
		}

		/// Writes a Result as {"success":true,"data":...} or {"success":false,"error":...,"code":...,"permanent":...}, optional
		/// fields left out when None; reads the same shape back.
		public class ResultJsonConverter<T> : JsonConverter<Result<T>>
		{
			/// <summary>
			/// Emits one JSON object. "success" comes first, and the remaining properties depend on
			/// the case.
			/// </summary>
			public override void Write(Utf8JsonWriter writer, Result<T> value, JsonSerializerOptions options)
			{
				writer.WriteStartObject();
				if (value is Result<T>.Success s)
				{
					writer.WriteBoolean("success", true);
					writer.WritePropertyName("data");
					// Data goes through the serializer with the same options, so converters
					// registered for T apply.
					JsonSerializer.Serialize(writer, s._data, options);
				}
				else
				{
					var f = (Result<T>.Failure)value;
					writer.WriteBoolean("success", false);
					// A Failure always writes error, code and permanent. The three optional fields
					// follow only when present.
					writer.WriteString("error", f._error);
					// A None option is null, so this check is how absent fields are left out of
					// the JSON.
					if (f._errorDetails != null) writer.WriteString("errorDetails", f._errorDetails.Value);
					writer.WritePropertyName("code");
					// Code is serialized through the options rather than written as a raw number,
					// so its enum converter picks the wire form.
					JsonSerializer.Serialize(writer, f._code, options);
					writer.WriteBoolean("permanent", f._permanent);
					if (f._retryAfterSeconds != null) writer.WriteNumber("retryAfterSeconds", f._retryAfterSeconds.Value);
					if (f._pollUri != null) writer.WriteString("pollUri", f._pollUri.Value);
				}
				writer.WriteEndObject();
			}

			/// <summary>
			/// Buffers the whole value into a JsonDocument, then picks properties by name, so
			/// property order in the input does not matter. TryGetProperty throws
			/// InvalidOperationException if the value is not a JSON object.
			/// </summary>
			public override Result<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
			{
				using JsonDocument doc = JsonDocument.ParseValue(ref reader);
				JsonElement root = doc.RootElement;
				// Only the literal true selects Success. A missing "success", false, or a string
				// such as "true" all fall through to the Failure branch. A Success with no "data"
				// carries default(T).
				if (root.TryGetProperty("success", out JsonElement ok) && ok.ValueKind == JsonValueKind.True)
					return Result<T>.NewSuccess(root.TryGetProperty("data", out JsonElement data) ? data.Deserialize<T>(options) : default);
				// Returns Some only for string-valued properties. A missing, null or non-string
				// property becomes None (null).
				FSharpOption<String> opt(string name) =>
					root.TryGetProperty(name, out JsonElement e) && e.ValueKind == JsonValueKind.String ? FSharpOption<String>.Some(e.GetString()) : null;
				// With no "code" property, the code is default(ErrorCode), which is 0,
				// UnknownError.
				ErrorCode code = root.TryGetProperty("code", out JsonElement c) ? c.Deserialize<ErrorCode>(options) : default;
				// Only the literal true gives a permanent failure. A missing property or any other
				// value gives false.
				bool permanent = root.TryGetProperty("permanent", out JsonElement p) && p.ValueKind == JsonValueKind.True;
				// Only a JSON number is read. GetInt32 throws FormatException for a number that is
				// not an Int32, such as 2.5 or 5000000000.
				FSharpOption<Int32> retry = root.TryGetProperty("retryAfterSeconds", out JsonElement r) && r.ValueKind == JsonValueKind.Number ? FSharpOption<Int32>.Some(r.GetInt32()) : null;
				// A missing or non-string "error" becomes an empty string, so a Failure read here
				// never carries a null error.
				return Result<T>.NewFailure(opt("error")?.Value ?? "", opt("errorDetails"), code, permanent, retry, opt("pollUri"));
			}
		}

		/// Defines the 'Result<theData>' JSON converter. Discovered dynamically via 'JsonConverterAttribute'.
		[CompilationMapping(SourceConstructFlags.ObjectType)]
		[Serializable]
		public class ResultJsonConverterFactory : JsonConverterFactory
		{
			/// <summary>
			/// True for Result&lt;T&gt; itself and for any type whose base chain reaches a
			/// constructed Result&lt;T&gt;, such as Result&lt;int&gt;.Success.
			/// </summary>
			public override bool CanConvert(Type t)
			{
				FSharpValueOption<Type> match = tryFindResultBase(t);
				return match.Tag == 1;
			}
			/// <summary>
			/// The converter is built for the Result&lt;T&gt; found in the base chain, not for the
			/// derived case type requested.
			/// </summary>
			public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions _options)
			{
				Type nullGuard;
				FSharpValueOption<Type> matchValue = ResultJsonConverterFactory.tryFindResultBase(typeToConvert);
				if (matchValue.Tag == 1)
				{
					nullGuard = matchValue.Item;
				}
				else {
					nullGuard = typeToConvert;
				}
				// Example: for Result<int>.Success, the walk stops at Result<int>, so innerType is
				// int and a ResultJsonConverter<int> is created.
				Type innerType = nullGuard.GetGenericArguments()[0];
				return (JsonConverter)(Activator.CreateInstance(typeof(ResultJsonConverter<>).GetGenericTypeDefinition().MakeGenericType((Type[])(new Type[] { innerType }))));
			}
			/// <summary>
			/// Walks from t up the BaseType chain until it finds a generic type whose definition is
			/// Result&lt;&gt;, or until the chain ends at null. Result&lt;int&gt;.Success is itself
			/// generic, but its definition is Result&lt;&gt;.Success, so the loop moves on to its
			/// base Result&lt;int&gt; and stops there.
			/// </summary>
			internal static FSharpValueOption<Type> tryFindResultBase(Type t)
			{
				Type current = t;
				FSharpValueOption<Type> res = FSharpValueOption<Type>.ValueNone;
				while (res.Tag == 0 && (Object)(current) != null)
				{
					if (current.IsGenericType && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(current.GetGenericTypeDefinition(), typeof(Result<>).GetGenericTypeDefinition()))
					{
						res = FSharpValueOption<Type>.NewValueSome(current);
					}
					else {
						current = current.BaseType;
					}
				}
				return res;
			}
		}

		[CompilationMapping(SourceConstructFlags.Module)]
		public static class PrismPathModule
		{
			/// <summary>
			/// Prefixes "prism:" to the path's own ToString text. A path whose ToString is "X"
			/// becomes "prism:X".
			/// </summary>
			public static String toData(PrismPath prismPath)
			{
				return "prism:" + prismPath.ToString();
			}
		}

		/// Maps the workspace availability onto the wire readiness vocabulary.
		[CompilationMapping(SourceConstructFlags.Module)]
		public static class ReadinessStatusModule
		{
			/// <summary>
			/// Only Loading and Failed are matched explicitly. Every other availability maps to
			/// Active, so this method never returns ReadinessStatus.Unknown.
			/// </summary>
			public static ReadinessStatus ofWorkspace(WorkspaceAvailability availability)
			{
				if (availability is WorkspaceAvailability.Loading)
				{
					return ReadinessStatus.Loading;
				}
				else {
					if (availability is WorkspaceAvailability.Failed)
					{
						return ReadinessStatus.Failed;
					}
					else {
						return ReadinessStatus.Active;
					}
				}
			}
		}

		[CompilationMapping(SourceConstructFlags.Module)]
		public static class McpObjectKindModule
		{
			/// Map the F# object type to its wire kind. Member kinds have no wire form and are unreachable here.
			public static McpObjectKind toData(ObjectType objectType)
			{
				// Each listed object type maps to the wire kind of the same name. Any value
				// outside these nine cases throws MatchFailureException.
				switch (objectType) {
					case ObjectType.Codeunit:
						return McpObjectKind.Codeunit;
					case ObjectType.Table:
						return McpObjectKind.Table;
					case ObjectType.Form:
						return McpObjectKind.Form;
					case ObjectType.Report:
						return McpObjectKind.Report;
					case ObjectType.MenuSuite:
						return McpObjectKind.MenuSuite;
					case ObjectType.Query:
						return McpObjectKind.Query;
					case ObjectType.XmlPort:
						return McpObjectKind.XmlPort;
					case ObjectType.Dataport:
						return McpObjectKind.Dataport;
					case ObjectType.Page:
						return McpObjectKind.Page;
					default:
						throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForCAL\\src\\Services\\ModelContextProtocol\\Data\\McpData.fs", 298, 18);
				}
			}
			/// Map a wire kind to the F# object type it stands for.
			public static ObjectType ofData(McpObjectKind kind)
			{
				// Inverse of toData for the nine kinds, so ofData(toData(x)) returns x for each
				// listed type. A value outside the declared members, such as one cast from 42,
				// throws MatchFailureException.
				switch (kind) {
					case McpObjectKind.Codeunit:
						return ObjectType.Codeunit;
					case McpObjectKind.Table:
						return ObjectType.Table;
					case McpObjectKind.Form:
						return ObjectType.Form;
					case McpObjectKind.Page:
						return ObjectType.Page;
					case McpObjectKind.Report:
						return ObjectType.Report;
					case McpObjectKind.MenuSuite:
						return ObjectType.MenuSuite;
					case McpObjectKind.Query:
						return ObjectType.Query;
					case McpObjectKind.XmlPort:
						return ObjectType.XmlPort;
					case McpObjectKind.Dataport:
						return ObjectType.Dataport;
					default:
						throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForCAL\\src\\Services\\ModelContextProtocol\\Data\\McpData.fs", 310, 18);
				}
			}
		}

		/// <summary>
		/// Each property reads its message from ErrorMessages on every access, and nothing is
		/// cached here. Several names differ from their sources: WorkspaceLoadFailed reads
		/// SymbolIndexLoadFailedMessage, and FeatureNotLicensed reads CapabilityNotLicensedMessage.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Module)]
		public static class ErrorModule
		{
			[CompilationMapping(SourceConstructFlags.Value)]
			public static String SourceFileNotFound
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.SourceFileNotFoundMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String UnknownError
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.UnexpectedErrorMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String InvalidPath
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.InvalidPathMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String CalObjectNotFound
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.ObjectNotFoundMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String MemberDeclarationNotFound
			{
				get
				{
					// MemberDeclarationNotFound reads DeclarationNotFoundMessage, which matches
					// the declaration_not_found wire code.
					return global::ReloadWorkspaceTasks.ErrorMessages.DeclarationNotFoundMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String MissingRequiredProperty
			{
				get
				{
					// MissingRequiredProperty reads MissingRequestPropertyMessage.
					return global::ReloadWorkspaceTasks.ErrorMessages.MissingRequestPropertyMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String WorkspaceReloading
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.WorkspaceReloadingMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String WorkspaceLoadFailed
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.SymbolIndexLoadFailedMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String InvalidRequest
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.InvalidRequestMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String FeatureNotLicensed
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.CapabilityNotLicensedMessage;
				}
			}

			[CompilationMapping(SourceConstructFlags.Value)]
			public static String InvalidPattern
			{
				get
				{
					return global::ReloadWorkspaceTasks.ErrorMessages.InvalidPatternMessage;
				}
			}
		}

		/// Wire-name attribute for a DU-valued field: 'fieldWireName' names the JSON property, 'caseWireName' the DU case written there.
		[CompilationMapping(SourceConstructFlags.ObjectType)]
		[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
		[Serializable]
		public class DuPrismPathFieldAttribute : Attribute
		{
			/// <summary>
			/// Plain internal fields with no constructor parameters. AllowMultiple lets one class
			/// carry an attribute instance for each such field.
			/// </summary>
			internal String fieldWireName;
			internal String caseWireName;
		}

		/// Stable identifier for the failure condition.
		[Description("Stable identifier for the failure condition.")]
		[System.Text.Json.Serialization.JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
		public enum ErrorCode
		{
			/// <summary>
			/// Zero is UnknownError, which is also what ResultJsonConverter.Read falls back to when
			/// "code" is missing. Renumbering these members would change that default.
			/// </summary>
			[Description("An unspecified or unexpected server-side failure.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("unknown_error")]
			UnknownError = 0,
			[Description("The referenced source file is not in the workspace.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("source_file_not_found")]
			SourceFileNotFound = 1,
			[Description("The supplied Prism Path is malformed or unparseable.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("invalid_path")]
			InvalidPath = 2,
			[Description("The path parsed but names no C/AL object the workspace declares.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("cal_object_not_found")]
			CalObjectNotFound = 3,
			[Description("The path parsed but names no declaration the object has.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("declaration_not_found")]
			DeclarationNotFound = 4,
			[Description("A property the input schema marks required was not sent.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("missing_required_property")]
			MissingRequiredProperty = 5,
			[Description("The workspace symbol index is loading or failed to load.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("workspace_reloading")]
			WorkspaceReloading = 6,
			[Description("The request did not satisfy the tool's contract.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("invalid_request")]
			InvalidRequest = 7,
			[Description("The current licence does not enable the tool's feature.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("feature_not_licensed")]
			FeatureNotLicensed = 8,
			[Description("The supplied pattern expression is not valid.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("invalid_pattern")]
			InvalidPattern = 9
		}
		/// Edge direction relative to the given object: 'out' follows edges away from it (what it depends on), 'in' follows edges toward it (what depends on it).
		[Description("Edge direction relative to the given object: 'out' follows edges away from it (what it depends on), 'in' follows edges toward it (what depends on it).")]
		[System.Text.Json.Serialization.JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
		public enum McpDirection
		{
			/// <summary>
			/// The wire strings are "in" and "out". The numeric values are 0 and 1, with In as the
			/// default.
			/// </summary>
			[Description("Inbound: follow edges toward the given object — what depends on it.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("in")]
			In = 0,
			[Description("Outbound: follow edges away from the given object — what it depends on.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("out")]
			Out = 1
		}
		/// Event role a C/AL procedure's annotations give it.
		[Description("Event role a C/AL procedure's annotations give it.")]
		[System.Text.Json.Serialization.JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
		public enum McpEventRole
		{
			/// <summary>
			/// The wire strings keep their capital letters, unlike the lowercase names in the other
			/// enums.
			/// </summary>
			[Description("Publisher: [Integration] or [Business].")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("Publisher")]
			Publisher = 0,
			[Description("Subscriber: [EventSubscriber].")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("Subscriber")]
			Subscriber = 1,
			[Description("Publisher or subscriber; other procedures excluded. Filter-only.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("Either")]
			Either = 2
		}
		/// C/AL object kind (object type only, no member kinds).
		[Description("C/AL object kind (object type only, no member kinds).")]
		[System.Text.Json.Serialization.JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
		public enum McpObjectKind
		{
			/// <summary>
			/// These numbers are one less than the same-named McpSymbolKind members (Table is 1
			/// here and 2 there), so values do not carry across by a numeric cast.
			/// McpObjectKindModule maps them by name.
			/// </summary>
			[Description("Codeunit object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("codeunit")]
			Codeunit = 0,
			[Description("Table object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("table")]
			Table = 1,
			[Description("Form object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("form")]
			Form = 2,
			[Description("Page object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("page")]
			Page = 3,
			[Description("Report object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("report")]
			Report = 4,
			[Description("MenuSuite object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("menusuite")]
			MenuSuite = 5,
			[Description("Query object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("query")]
			Query = 6,
			[Description("XMLPort object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("xmlport")]
			XmlPort = 7,
			[Description("Dataport object.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("dataport")]
			Dataport = 8
		}
		/// Readiness of the workspace symbol index. Tools that need it run only when it is 'active'; every other value says why they do not.
		[Description("Readiness of the workspace symbol index. Tools that need it run only when it is 'active'; every other value says why they do not.")]
		[System.Text.Json.Serialization.JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
		public enum ReadinessStatus
		{
			/// <summary>
			/// As the default value (0), Unknown is also what an uninitialized ReadinessStatus
			/// holds. ofWorkspace never produces it.
			/// </summary>
			[Description("Reserved value this server does not emit.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("unknown")]
			Unknown = 0,
			[Description("Built and ready. Tools that need the symbol index run.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("active")]
			Active = 1,
			[Description("Being built. Poll the status resource and retry once it reports 'active'.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("loading")]
			Loading = 2,
			[Description("The load failed. The status resource's message carries the detail; reload_workspace retries the load.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("failed")]
			Failed = 3
		}
		/// Kind of a symbol: either an object type or a member (declaration) kind.
		[Description("Kind of a symbol: either an object type or a member (declaration) kind.")]
		[System.Text.Json.Serialization.JsonConverter(typeof(ValidatingJsonStringEnumConverterFactory))]
		public enum McpSymbolKind
		{
			/// <summary>
			/// Any is 0, so an uninitialized McpSymbolKind means the wildcard.
			/// </summary>
			[Description("Any symbol kind — used as a wildcard in queries.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("any")]
			Any = 0,
			/// <summary>
			/// Object kinds use 1 to 9. Numbers 10 to 29 are unused, and member kinds start at 30.
			/// </summary>
			[Description("Codeunit object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("codeunit")]
			Codeunit = 1,
			[Description("Table object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("table")]
			Table = 2,
			[Description("Form object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("form")]
			Form = 3,
			[Description("Page object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("page")]
			Page = 4,
			[Description("Report object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("report")]
			Report = 5,
			[Description("MenuSuite object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("menusuite")]
			MenuSuite = 6,
			[Description("Query object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("query")]
			Query = 7,
			[Description("XMLPort object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("xmlport")]
			XmlPort = 8,
			[Description("Dataport object type.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("dataport")]
			Dataport = 9,
			/// <summary>
			/// Member kinds run from 30 to 51 with no gaps.
			/// </summary>
			[Description("Variable declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("variable")]
			Variable = 30,
			[Description("Parameter declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("parameter")]
			Parameter = 31,
			[Description("Procedure declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("procedure")]
			Procedure = 32,
			/// <summary>
			/// Covers only WITHEVENTS handlers. Event publishers and subscribers are reported as
			/// Procedure.
			/// </summary>
			[Description("C/AL EVENT declaration — the handler for a WITHEVENTS DotNet/Automation variable, written EVENT Var::Name(...). Event publishers ([Integration], [Business]) and subscribers ([EventSubscriber]) are Procedures — see 'eventRole'.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("event")]
			Event = 33,
			[Description("Trigger declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("trigger")]
			Trigger = 34,
			[Description("Field declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("field")]
			Field = 35,
			[Description("Key declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("key")]
			Key = 36,
			[Description("FieldGroup declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("fieldgroup")]
			FieldGroup = 37,
			[Description("Property declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("property")]
			Property = 38,
			[Description("RequestPage declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("requestpage")]
			RequestPage = 39,
			[Description("DataItem declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("dataitem")]
			DataItem = 40,
			[Description("Column declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("column")]
			Column = 41,
			[Description("Control declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("control")]
			Control = 42,
			[Description("Action declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("action")]
			Action = 43,
			[Description("Area declaration.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("area")]
			Area = 44,
			/// <summary>
			/// Section and RequestForm describe classic report and dataport parts.
			/// </summary>
			[Description("Classic report section (Header, Body, Footer, ...).")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("section")]
			Section = 45,
			[Description("Classic report or dataport request form.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("requestform")]
			RequestForm = 46,
			/// <summary>
			/// The five XMLport kinds that follow differ by node shape (element or attribute) and
			/// by source (table, text or field).
			/// </summary>
			[Description("XMLport element whose source is a table.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("tableelement")]
			TableElement = 47,
			[Description("XMLport element whose source is text.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("textelement")]
			TextElement = 48,
			[Description("XMLport element whose source is a field.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("fieldelement")]
			FieldElement = 49,
			[Description("XMLport attribute whose source is text.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("textattribute")]
			TextAttribute = 50,
			[Description("XMLport attribute whose source is a field.")]
			[System.Text.Json.Serialization.JsonStringEnumMemberName("fieldattribute")]
			FieldAttribute = 51
		}
	}
}

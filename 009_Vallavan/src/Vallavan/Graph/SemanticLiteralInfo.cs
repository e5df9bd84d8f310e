/*
 * Holds one literal as an immutable value: its typed value, a raw int, its text, two PropertyType
 * values and a SuperEdge. Equality, hashing and ordering all cover the six fields. The typed value
 * goes through F# generic comparison, equality and hashing, the text through ordinal string
 * operations, and the two PropertyType fields are compared through a byte cast. Ordering is
 * lexicographic in declaration order, while hashing folds the fields from last to first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;
	/// <summary>
	/// Being a struct, default(SemanticLiteralInfo&lt;T&gt;) has a null Literal and default field
	/// values. Hashing treats a null Literal as 0, and the string comparisons accept null.
	/// </summary>
	[Serializable]
	[Struct]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public readonly struct SemanticLiteralInfo<T> : IEquatable<SemanticLiteralInfo<T>>, System.Collections.IStructuralEquatable, IComparable<SemanticLiteralInfo<T>>, IComparable, System.Collections.IStructuralComparable {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly T typedValue;
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		[DebuggerNonUserCode]
		public T TypedValue {
			get { return this.typedValue; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly int rawValue;
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		[DebuggerNonUserCode]
		public int RawConstantValue {
			get { return this.rawValue; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string literalText;
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		[DebuggerNonUserCode]
		public string Literal {
			get { return this.literalText; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly Vallavan.Graph.PropertyType propertyType;
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		[DebuggerNonUserCode]
		public PropertyType PropertyType {
			get { return this.propertyType; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly Vallavan.Graph.PropertyType elementPropertyType;
		[CompilationMapping(SourceConstructFlags.Field, 4)]
		[DebuggerNonUserCode]
		public PropertyType ElementType {
			get { return this.elementPropertyType; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly Vallavan.Graph.SuperEdge superEdgeKind;
		[CompilationMapping(SourceConstructFlags.Field, 5)]
		[DebuggerNonUserCode]
		public SuperEdge SuperEdges {
			get { return this.superEdgeKind; }
		}
		/// <summary>
		/// Stores the six arguments exactly as given, with no checks.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Graph.SemanticLiteralInfo<>))]
		public SemanticLiteralInfo(T typedValue, int rawConstantValue, string literal, PropertyType propertyType, PropertyType elementType, SuperEdge superEdges) {
			this.typedValue = typedValue;
			this.rawValue = rawConstantValue;
			this.literalText = literal;
			this.propertyType = propertyType;
			this.elementPropertyType = elementType;
			this.superEdgeKind = superEdges;
		}

		public override string ToString() {
			return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SemanticLiteralInfo<T>, string>>(
				new PrintfFormat<FSharpFunc<SemanticLiteralInfo<T>, string>, Unit, string, string, SemanticLiteralInfo<T>>("%+A")
			).Invoke(this);
		}

		/// <inheritdoc/>
		public int CompareTo(SemanticLiteralInfo<T> obj) {
			int num;
			// This overload always uses the F# generic comparer for the typed value. The
			// comparer-taking overload below uses whatever comparer it is passed.
			num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(LanguagePrimitives.GenericComparer, this.typedValue, obj.typedValue); if (0 != (num)) { return num; }
			// The (a > b) - (a < b) form yields -1, 0 or 1 and cannot overflow. For int.MinValue
			// against 1 it gives 0 - 1 = -1, where plain subtraction would wrap to a positive
			// number.
			var c3 = this.rawValue; var d4 = obj.rawValue; int num3; num3 = (c3 > d4 ? 1 : 0) - (c3 < d4 ? 1 : 0); if (0 != (num3)) { return num3; }
			// Ordinal comparison may return any magnitude, not just ±1. A null Literal sorts
			// before any non-null text.
			var i6 = String.CompareOrdinal(this.literalText, obj.literalText); if (0 != (i6)) { return i6; }
			// Both values are cast to byte and then to uint before comparing, so only the low 8
			// bits of each PropertyType value take part.
			var c7 = this.propertyType; var d8 = obj.propertyType; int num7; num7 = (((uint)((byte)c7) > (uint)((byte)d8)) ? 1 : 0) - (((uint)((byte)c7) < (uint)((byte)d8)) ? 1 : 0); if (0 != (num7)) { return num7; }
			var c9 = this.elementPropertyType; var d10 = obj.elementPropertyType; int num9; num9 = (((uint)((byte)c9) > (uint)((byte)d10)) ? 1 : 0) - (((uint)((byte)c9) < (uint)((byte)d10)) ? 1 : 0); if (0 != (num9)) { return num9; }
			// SuperEdge values are compared directly by their enum value. This is the last
			// tie-break, so its -1, 0 or 1 is returned as is.
			var c11 = this.superEdgeKind; var d12 = obj.superEdgeKind; return (c11 > d12 ? 1 : 0) - (c11 < d12 ? 1 : 0);
		}

		/// <inheritdoc/>
		public int CompareTo(object obj) {
			// Unboxing throws NullReferenceException for null and InvalidCastException for a boxed
			// value of another type.
			return CompareTo((SemanticLiteralInfo<T>)obj);
		}

		/// <inheritdoc/>
		public int CompareTo(object obj, global::System.Collections.IComparer comp) {
			var objTyped = (SemanticLiteralInfo<T>)obj;
			int num;
			num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, this.typedValue, objTyped.typedValue); if (0 != (num)) { return num; }
			var c13 = this.rawValue; var d14 = objTyped.rawValue; int num13; num13 = (c13 > d14 ? 1 : 0) - (c13 < d14 ? 1 : 0); if (0 != (num13)) { return num13; }
			var i16 = String.CompareOrdinal(this.literalText, objTyped.literalText); if (0 != (i16)) { return i16; }
			var c17 = this.propertyType; var d18 = objTyped.propertyType; int num17; num17 = (((uint)((byte)c17) > (uint)((byte)d18)) ? 1 : 0) - (((uint)((byte)c17) < (uint)((byte)d18)) ? 1 : 0); if (0 != (num17)) { return num17; }
			var c19 = this.elementPropertyType; var d20 = objTyped.elementPropertyType; int num19; num19 = (((uint)((byte)c19) > (uint)((byte)d20)) ? 1 : 0) - (((uint)((byte)c19) < (uint)((byte)d20)) ? 1 : 0); if (0 != (num19)) { return num19; }
			var c21 = this.superEdgeKind; var d22 = objTyped.superEdgeKind; return (c21 > d22 ? 1 : 0) - (c21 < d22 ? 1 : 0);
		}

		/// <inheritdoc/>
		public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
			int hashDelta23 = 0;
			// Uses the same step as the options hash, feeding fields last to first: SuperEdges,
			// ElementType, PropertyType, Literal, RawConstantValue, then TypedValue.
			hashDelta23 = unchecked(-1640531527 + ((int)this.superEdgeKind + ((hashDelta23 << 6) + (hashDelta23 >> 2))));
			hashDelta23 = unchecked(-1640531527 + ((byte)this.elementPropertyType + ((hashDelta23 << 6) + (hashDelta23 >> 2))));
			hashDelta23 = unchecked(-1640531527 + ((byte)this.propertyType + ((hashDelta23 << 6) + (hashDelta23 >> 2))));
			// String.GetHashCode is randomized per process on modern .NET, so these hashes are not
			// stable across runs and should not be persisted.
			var x1 = ((object)this.literalText) == null ? 0 : ((object)this.literalText).GetHashCode(); hashDelta23 = unchecked(-1640531527 + (x1 + ((hashDelta23 << 6) + (hashDelta23 >> 2))));
			hashDelta23 = unchecked(-1640531527 + (this.rawValue + ((hashDelta23 << 6) + (hashDelta23 >> 2))));
			// The typed value is hashed with the passed comparer, so equal values under that
			// comparer must hash alike for dictionaries to work.
			var x0 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, this.typedValue); hashDelta23 = unchecked(-1640531527 + (x0 + ((hashDelta23 << 6) + (hashDelta23 >> 2))));
			return hashDelta23;
		}

		/// <inheritdoc/>
		public override int GetHashCode() {
			// Uses the F# generic equality comparer for the typed value, matching the
			// comparer-taking overload.
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <inheritdoc/>
		public bool Equals(SemanticLiteralInfo<T> obj, global::System.Collections.IEqualityComparer comp) {
			// Checks the typed value with the passed comparer and the text by ordinal equality,
			// returning false at the first field that differs.
			var x = this.typedValue; var y = obj.typedValue; if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, x, y)) {
				if (this.rawValue == obj.rawValue) {
					if (String.Equals(this.literalText, obj.literalText)) {
						if (this.propertyType == obj.propertyType) {
							if (this.elementPropertyType == obj.elementPropertyType) {
								return this.superEdgeKind == obj.superEdgeKind;
							} else {
								return false;
							}
						} else {
							return false;
						}
					} else {
						return false;
					}
				} else {
					return false;
				}
			} else {
				return false;
			}
		}

		/// <inheritdoc/>
		public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
			// A null argument or a boxed value of any other type returns false instead of
			// throwing.
			if (obj is SemanticLiteralInfo<T>) {
				return Equals((SemanticLiteralInfo<T>)obj, comp);
			} else {
				return false;
			}
		}

		/// <inheritdoc/>
		public bool Equals(SemanticLiteralInfo<T> obj) {
			// Uses F# equivalence-relation equality for the typed value rather than a passed
			// comparer, so the test is reflexive even for NaN floats.
			var x = this.typedValue; var y = obj.typedValue; if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(x, y)) {
				if (this.rawValue == obj.rawValue) {
					if (string.Equals(this.literalText, obj.literalText)) {
						if (this.propertyType == obj.propertyType) {
							if (this.elementPropertyType == obj.elementPropertyType) {
								return this.superEdgeKind == obj.superEdgeKind;
							} else {
								return false;
							}
						} else {
							return false;
						}
					} else {
						return false;
					}
				} else {
					return false;
				}
			} else {
				return false;
			}
		}

		/// <inheritdoc/>
		public override bool Equals(object obj) {
			// Non-matching or null objects compare unequal. A matching boxed value is unboxed and
			// checked field by field.
			if (obj is SemanticLiteralInfo<T>) {
				return Equals((SemanticLiteralInfo<T>)obj);
			} else {
				return false;
			}
		}	}

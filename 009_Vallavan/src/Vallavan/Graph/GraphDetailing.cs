/*
 * Defines a two-level flow detail setting (Procedural, Full) and a set of three graph-generation
 * flags that can be derived from it. FlowDetail carries only an integer tag, and its equality,
 * hashing and ordering all read that tag. The Procedural and Full properties each hand back one
 * cached instance per case. Contains and Limit cap a requested level at the level the receiver
 * allows. GraphDetailingOptions.Of then turns a level into one of the preset flag sets, and the
 * options compare, hash and test equality field by field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

[DebuggerDisplay("{__DebugDisplay(),nq}")]
[Serializable]
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class FlowDetail : IEquatable<FlowDetail>, System.Collections.IStructuralEquatable, IComparable<FlowDetail>, IComparable, System.Collections.IStructuralComparable {
        /// <summary>
        /// The only state: 0 for Procedural, 1 for Full. Every Is* check, comparison, hash and
        /// equality test reads it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// One cached instance per case, returned on every read of the Procedural property (and
        /// likewise for Full below), so repeated reads give the same reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Vallavan.Graph.FlowDetail _unique_Procedural = new Vallavan.Graph.FlowDetail(0);

			[DynamicDependency(
			  DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
			  typeof(Vallavan.Graph.FlowDetail))]
        [DebuggerNonUserCode]
        internal FlowDetail(int _tag) {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
        public static Vallavan.Graph.FlowDetail Procedural {
            [DebuggerNonUserCode]
            get {
                return _unique_Procedural;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
        public bool IsProcedural {
            [DebuggerNonUserCode]
            get {
                return this.Tag == 0;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Vallavan.Graph.FlowDetail _unique_Full = new Vallavan.Graph.FlowDetail(1);

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
        public static Vallavan.Graph.FlowDetail Full {
            [DebuggerNonUserCode]
            get {
                return _unique_Full;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[DebuggerNonUserCode]
        public bool IsFull {
            [DebuggerNonUserCode]
            get {
                return this.Tag == 1;
            }
        }

		[DebuggerNonUserCode]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Tag {
			[DebuggerNonUserCode]
			get { return _tag; }
		}

[SpecialName]
[DebuggerNonUserCode]
internal object __DebugDisplay() {
	return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FlowDetail, string>>(
		new PrintfFormat<FSharpFunc<FlowDetail, string>, Unit, string, string, string>("%+0.8A")
	).Invoke(this);
}

		public override string ToString() {
			return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FlowDetail, string>>(
				new PrintfFormat<FSharpFunc<FlowDetail, string>, Unit, string, string, FlowDetail>("%+A")
			).Invoke(this);
		}

		/// <inheritdoc/>
		public int CompareTo(FlowDetail obj) {
          if (this == null) { 
            return obj == null? 0 : -1; 
          } else { 
            if (obj == null) {
              return 1;
            }
            var x = this._tag;
            var y = obj._tag;
if (x == y) {
  return 0;
}
// Tags are only 0 or 1, so the result is -1, 0 or 1, and Procedural sorts before Full. For
// example, Procedural.CompareTo(Full) gives 0 - 1 = -1.
return x - y;

          }
            
		}

		/// <inheritdoc/>
		public int CompareTo(object obj) {
			// The cast throws InvalidCastException for an object of another type. A null argument
			// casts to null and the typed overload returns 1.
			return this.CompareTo((FlowDetail)obj);
		}

		/// <inheritdoc/>
		public int CompareTo(object obj, global::System.Collections.IComparer comp) {
			// The comparer argument is not used, so the order is the same as in the typed
			// CompareTo.
			var objTyped = (FlowDetail)obj;
          if (this == null) { 
            return objTyped == null? 0 : -1; 
          } else { 
            if (objTyped == null) {
              return 1;
            }


var x = this._tag;
var y = objTyped._tag;
if (x == y) {
  return 0;
}
return x - y;
          
          }
		}

		/// <inheritdoc/>
		public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            var this__ = this; 
			if (this__ == null) {
				return 0;
			} else {
                    // The hash is the tag itself, so it is only ever 0 or 1, and the comparer
                    // argument is ignored.
                    var hashDelta = this._tag;
                    return hashDelta;
			}
		}

		/// <inheritdoc/>
		public sealed override int GetHashCode() {
			// Routes through the structural overload with the F# generic equality comparer, so
			// both hash paths give the same value.
			return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(FlowDetail obj, global::System.Collections.IEqualityComparer comp) {
			if (this == null) { 
				return obj == null; 
			} else { 
				if (obj == null) { 
					return false; 
				} else { 
                    var x = this._tag;
                    var y = obj._tag;
                    return x == y;
				}
			}
		}

		/// <inheritdoc/>
		public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
			// The `as` cast yields null for a non-FlowDetail object, which makes the result false.
			return this.Equals(obj as FlowDetail, comp);
		}

        /// <summary>
        /// Full contains every level, and Procedural is contained in every level. The only false
        /// case is therefore Procedural.Contains(Full). A null argument throws only when the
        /// receiver is not Full, because the first test short-circuits otherwise.
        /// </summary>
        public bool Contains(FlowDetail other) {
            if (this.IsFull || other.IsProcedural) {
                return true;
            } else return false;
        }

        /// <summary>
        /// The result never exceeds the receiver's level. Full.Limit(x) returns x,
        /// Procedural.Limit(Full) returns Procedural, and Procedural.Limit(Procedural) returns the
        /// argument.
        /// </summary>
        public FlowDetail Limit(FlowDetail requested) =>
            (this.Contains(requested) ? requested : this);

		/// <inheritdoc/>
		public bool Equals(FlowDetail obj) {
			if (this == null) { 
				return obj == null; 
			} else { 
				if (obj == null) { 
					return false; 
				} else { 

                    var x = this._tag;
                    var y = obj._tag;
                    return x == y;
				}
			}
		}

		/// <inheritdoc/>
		public sealed override bool Equals(object obj) {
			// Any object that is not a FlowDetail, including null, compares unequal through the
			// `as` cast.
			return this.Equals(obj as FlowDetail);
		}		
	}

/// <summary>
/// An immutable record of three flags. Equality, ordering and hashing each use all three fields.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class GraphDetailingOptions : global::System.IEquatable<GraphDetailingOptions>, global::System.Collections.IStructuralEquatable, global::System.IComparable<GraphDetailingOptions>, global::System.IComparable, global::System.Collections.IStructuralComparable {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly bool flowEdgesEnabled;
[CompilationMapping(SourceConstructFlags.Field, 0)]
		[DebuggerNonUserCode]
public bool GenerateFlowEdges {
			[DebuggerNonUserCode]
			get { return this.flowEdgesEnabled; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly bool proceduralFlowEdgesEnabled;
[CompilationMapping(SourceConstructFlags.Field, 1)]
		[DebuggerNonUserCode]
public bool GenerateProceduralFlowEdges {
			[DebuggerNonUserCode]
			get { return this.proceduralFlowEdgesEnabled; }
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly bool detailedSyntaxEnabled;
[CompilationMapping(SourceConstructFlags.Field, 2)]
		[DebuggerNonUserCode]
public bool GenerateDetailedSyntax {
			[DebuggerNonUserCode]
			get { return this.detailedSyntaxEnabled; }
		}
[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Graph.GraphDetailingOptions))]
		public GraphDetailingOptions(bool generateFlowEdges, bool generateProceduralFlowEdges, bool generateDetailedSyntax) {
			this.flowEdgesEnabled = generateFlowEdges;
			this.proceduralFlowEdgesEnabled = generateProceduralFlowEdges;
			this.detailedSyntaxEnabled = generateDetailedSyntax;
		}

		public override string ToString() {
			return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GraphDetailingOptions, string>>(
				new PrintfFormat<FSharpFunc<GraphDetailingOptions, string>, Unit, string, string, GraphDetailingOptions>("%+A")
			).Invoke(this);
		}

		/// <inheritdoc/>
		public int CompareTo(GraphDetailingOptions obj) {
			if (this == null) { 
				return obj == null ? 0 :-1; 
			} else { 
				if (obj == null) { 
					return 1; 
				} else {
					int num;
				var objTyped9 = obj;
				// Compares the flags in declaration order (flow edges, procedural flow edges,
				// detailed syntax), with false before true, and returns at the first difference as
				// -1 or 1. Example: Compact (false, true, false) against Normal (true, false,
				// true) gives 0 - 1 = -1 at the first flag, so Compact sorts first.
				var c = this.flowEdgesEnabled; var d = objTyped9.flowEdgesEnabled; num = (c ? 1 : 0) - (d ? 1 : 0); if (0 != (num)) { return num; }
				var c10 = this.proceduralFlowEdgesEnabled; var d11 = objTyped9.proceduralFlowEdgesEnabled; int num10; num10 = (c10 ? 1 : 0) - (d11 ? 1 : 0); if (0 != (num10)) { return num10; }
				var c12 = this.detailedSyntaxEnabled; var d13 = objTyped9.detailedSyntaxEnabled; return (c12 ? 1 : 0) - (d13 ? 1 : 0);

				}
			}
		}

		/// <inheritdoc/>
		public int CompareTo(object obj) {
			return this.CompareTo((GraphDetailingOptions)obj);
		}

		/// <inheritdoc/>
		public int CompareTo(object obj, global::System.Collections.IComparer comp) {
			// The comparer is ignored. The cast throws InvalidCastException when the object is not
			// a GraphDetailingOptions.
			var objTyped = (GraphDetailingOptions)obj;
			if (this == null) { 
				return objTyped == null ? 0 : -1; 
			} else { 
				if (objTyped == null) { 
					return 1; 
				} else {
					int num;
				var c = this.flowEdgesEnabled; var d = objTyped.flowEdgesEnabled; num = (c ? 1 : 0) - (d ? 1 : 0); if (0 != (num)) { return num; }
				var c0 = this.proceduralFlowEdgesEnabled; var d1 = objTyped.proceduralFlowEdgesEnabled; int num0; num0 = (c0 ? 1 : 0) - (d1 ? 1 : 0); if (0 != (num0)) { return num0; }
				var c2 = this.detailedSyntaxEnabled; var d3 = objTyped.detailedSyntaxEnabled; return (c2 ? 1 : 0) - (d3 ? 1 : 0);

				}
			}
		}

		/// <inheritdoc/>
		public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
			var this__30 = this; 
			if (this__30 == null) {
				return 0;
			} else {
				int hashDelta12 = 0;
				// Folds the flags in reverse declaration order, starting from 0. Each step adds
				// the flag's 0 or 1 to the running value shifted left by 6 plus shifted right by
				// 2, then adds the constant. Unchecked lets this wrap on overflow. For Full, the
				// first step gives -1640531527 + (1 + 0) = -1640531526.
				hashDelta12 = unchecked(-1640531527 + ((this.detailedSyntaxEnabled ? 1 : 0) + ((hashDelta12 << 6) + (hashDelta12 >> 2))));
				hashDelta12 = unchecked(-1640531527 + ((this.proceduralFlowEdgesEnabled ? 1 : 0) + ((hashDelta12 << 6) + (hashDelta12 >> 2))));
				hashDelta12 = unchecked(-1640531527 + ((this.flowEdgesEnabled ? 1 : 0) + ((hashDelta12 << 6) + (hashDelta12 >> 2))));
				return hashDelta12;
			}
		}

		/// <inheritdoc/>
		public sealed override int GetHashCode() {
			return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(GraphDetailingOptions obj, global::System.Collections.IEqualityComparer comp) {
			if (this == null) { 
				return obj == null; 
			} else { 
				if (obj == null) { 
					return false; 
				} else { 
					// Returns false at the first flag that differs, so later flags are only read
					// when the earlier ones match.
					if (this.flowEdgesEnabled == obj.flowEdgesEnabled) { 
						if (this.proceduralFlowEdgesEnabled == obj.proceduralFlowEdgesEnabled) { 
							return this.detailedSyntaxEnabled == obj.detailedSyntaxEnabled;
						} else { 
							return false; 
						}
					} else { 
						return false; 
					}
				}
			}
		}

		/// <inheritdoc/>
		public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
			return this.Equals(obj as GraphDetailingOptions, comp);
		}

		/// <summary>
		/// Only a Full detail maps to the Full preset, and Procedural maps to Compact. Normal is
		/// never produced here. A null detail throws.
		/// </summary>
		public static GraphDetailingOptions Of(FlowDetail detail) =>
			detail.IsFull ? Full : Compact;
		
		/// <summary>
		/// Each preset property builds a new instance on every read, so presets must be compared
		/// with Equals rather than by reference.
		/// </summary>
		public static GraphDetailingOptions Full => new GraphDetailingOptions(generateFlowEdges:true, generateProceduralFlowEdges:true, generateDetailedSyntax:true);
		public static GraphDetailingOptions Compact => new GraphDetailingOptions(generateFlowEdges:false, generateProceduralFlowEdges:true, generateDetailedSyntax:false);
		public static GraphDetailingOptions Normal => new GraphDetailingOptions(generateFlowEdges:true, generateProceduralFlowEdges:false, generateDetailedSyntax:true);		

		/// <inheritdoc/>
		public bool Equals(GraphDetailingOptions obj) {
			if (this == null) { 
				return obj == null; 
			} else { 
				if (obj == null) { 
					return false; 
				} else { 
					if (this.flowEdgesEnabled == obj.flowEdgesEnabled) { 
						if (this.proceduralFlowEdgesEnabled == obj.proceduralFlowEdgesEnabled) { 
							return this.detailedSyntaxEnabled == obj.detailedSyntaxEnabled;
						} else { 
							return false; 
						}
					} else { 
						return false; 
					}
				}
			}
		}

		/// <inheritdoc/>
		public sealed override bool Equals(object obj) {
			return this.Equals(obj as GraphDetailingOptions);
		}
	}

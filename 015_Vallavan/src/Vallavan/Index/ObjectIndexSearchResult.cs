/*
 * Models one search hit from an object index as a closed set of 31 cases, numbered 0 to 30, each
 * carrying a single node of its own generic index-node type parameterised by c. Callers build a
 * value through a static New factory, which returns an instance of the matching nested case type
 * typed as this abstract base. They inspect it through the Is properties, each of which compares
 * Tag against that case's fixed number. The readonly _tag field is the only state, set once by the
 * internal constructor. The CompilationMapping attributes register the same numbers with
 * FSharp.Core, so FSharp.Reflection sees the same case order as the Is properties.
 */
using System;

namespace Vallavan.Index
{
    public abstract partial class ObjectIndexSearchResult<c> : System.IEquatable<ObjectIndexSearchResult<c>>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Readonly case number fixed at construction, so an instance cannot switch case
        /// afterwards. The Is properties below recognise only 0 through 30, and this attribute
        /// keeps the raw integer out of the debugger's variable windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// DynamicDependency tells the trimmer to keep the public and non-public fields, properties
        /// and nested types of the open generic ObjectIndexSearchResult&lt;&gt; whenever this
        /// constructor is kept. This protects members reached only through reflection, such as the
        /// nested case types, from being removed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Index.ObjectIndexSearchResult<>))]
        [System.Diagnostics.DebuggerNonUserCode()]
        internal ObjectIndexSearchResult(int _tag)
        {
            // The class is abstract and this constructor is internal, so concrete instances come
            // from subclasses in this assembly, such as the nested case types the factories
            // create. Whatever number arrives here becomes the case identity that every Is
            // property reads through Tag.
            this._tag = _tag;
        }

        /// <summary>
        /// Case 0 wraps a ProcedureIndexNode&lt;c&gt;. The number in CompilationMapping and the
        /// constant in IsProcedureIndex must stay equal; renumbering one without the other would
        /// make FSharp.Reflection and the Is properties disagree about which case a value is.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewProcedureIndex(Vallavan.Index.ProcedureIndexNode<c> item)
        {
            // Returns the nested case object typed as the abstract base, so callers reach the
            // wrapped node only after checking IsProcedureIndex or testing the runtime type.
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ProcedureIndex(item);
        }

        /// <summary>
        /// DebuggerBrowsable Never keeps this flag and the other 30 out of the debugger's variable
        /// view, where they would show as a long list with at most one true entry.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsProcedureIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Example: for a value whose Tag is 0, this returns true and every other Is
                // property returns false, because each compares against a distinct constant from 0
                // to 30.
                return Tag == 0;
            }
        }
        /// <summary>
        /// Case 1 wraps an EventIndexNode&lt;c&gt;; its registered number 1 is the one IsEventIndex
        /// tests below.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewEventIndex(Vallavan.Index.EventIndexNode<c> item)
        {
            // Each call allocates a new case object, so two calls with the same node give two
            // distinct references even when the payloads are identical.
            return new Vallavan.Index.ObjectIndexSearchResult<c>.EventIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEventIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only when Tag equals 1, the number registered for NewEventIndex.
                return Tag == 1;
            }
        }
        /// <summary>
        /// Case 2 wraps an AnnotationIndexNode&lt;c&gt;, following the same pairing of factory,
        /// nested type and Is property as every other case.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewAnnotationIndex(Vallavan.Index.AnnotationIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.AnnotationIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsAnnotationIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // With Tag 2, only this property of the 31 answers true.
                return Tag == 2;
            }
        }
        /// <summary>
        /// Case 3 wraps a TypeDefinitionIndexNode&lt;c&gt;; the factory's parameter type is the
        /// only thing that decides which payload type this case can hold.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewTypeDefinitionIndex(Vallavan.Index.TypeDefinitionIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.TypeDefinitionIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsTypeDefinitionIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 3. Because the cases are numbered consecutively, this matches
                // the position of NewTypeDefinitionIndex in the declaration order.
                return Tag == 3;
            }
        }
        /// <summary>
        /// Case 4 wraps a ReturnTypeIndexNode&lt;c&gt;, registered under number 4.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewReturnTypeIndex(Vallavan.Index.ReturnTypeIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ReturnTypeIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReturnTypeIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True exactly for values built by a factory whose nested case carries number 4.
                return Tag == 4;
            }
        }
        /// <summary>
        /// Case 5 wraps a VariableIndexNode&lt;c&gt;; the generic argument c is passed through
        /// unchanged from this class to the node type.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewVariableIndex(Vallavan.Index.VariableIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.VariableIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsVariableIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Example: a value with Tag 5 makes this true, while IsParameterIndex, which tests
                // 6, stays false.
                return Tag == 5;
            }
        }
        /// <summary>
        /// Case 6 wraps a ParameterIndexNode&lt;c&gt;, registered under number 6.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewParameterIndex(Vallavan.Index.ParameterIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ParameterIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsParameterIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Only Tag 6 satisfies this test; every other case number leaves it false.
                return Tag == 6;
            }
        }
        /// <summary>
        /// Case 7 wraps a PropertyIndexNode&lt;c&gt;; the factory returns the base type, so a
        /// caller that needs the node must first check IsPropertyIndex.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewPropertyIndex(Vallavan.Index.PropertyIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.PropertyIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPropertyIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 7, the number in the CompilationMapping attribute on
                // NewPropertyIndex.
                return Tag == 7;
            }
        }
        /// <summary>
        /// Case 8 wraps a ConditionIndexNode&lt;c&gt;, registered under number 8.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewConditionIndex(Vallavan.Index.ConditionIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ConditionIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsConditionIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // With Tag 8, this is the single Is property that returns true.
                return Tag == 8;
            }
        }
        /// <summary>
        /// Case 9 wraps a TableRelationIndexNode&lt;c&gt;; its number 9 must stay unique among the
        /// 31 cases for the Is checks to remain mutually exclusive.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewTableRelationIndex(Vallavan.Index.TableRelationIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.TableRelationIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsTableRelationIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only for Tag 9.
                return Tag == 9;
            }
        }
        /// <summary>
        /// Case 10 wraps a TriggerIndexNode&lt;c&gt;, registered under number 10.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewTriggerIndex(Vallavan.Index.TriggerIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.TriggerIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsTriggerIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 10; a value from NewTriggerIndex answers true here and false to
                // its neighbours 9 and 11.
                return Tag == 10;
            }
        }
        /// <summary>
        /// Case 11 wraps a FieldIndexNode&lt;c&gt;. It is distinct from case 12, which takes the
        /// separate FieldModificationIndexNode&lt;c&gt; payload type.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewFieldIndex(Vallavan.Index.FieldIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.FieldIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFieldIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only when Tag equals 11.
                return Tag == 11;
            }
        }
        /// <summary>
        /// Case 12 wraps a FieldModificationIndexNode&lt;c&gt;, registered under number 12.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewFieldModificationIndex(Vallavan.Index.FieldModificationIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.FieldModificationIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFieldModificationIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 12. A FieldIndex value with Tag 11 does not satisfy this test,
                // even though the names are similar.
                return Tag == 12;
            }
        }
        /// <summary>
        /// Case 13 wraps a FieldGroupIndexNode&lt;c&gt;, registered under number 13.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewFieldGroupIndex(Vallavan.Index.FieldGroupIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.FieldGroupIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFieldGroupIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only for Tag 13.
                return Tag == 13;
            }
        }
        /// <summary>
        /// Case 14 wraps a FieldGroupModificationIndexNode&lt;c&gt;; as with fields, the group and
        /// group-modification cases are separate numbers with separate payload types.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewFieldGroupModificationIndex(Vallavan.Index.FieldGroupModificationIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.FieldGroupModificationIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFieldGroupModificationIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 14.
                return Tag == 14;
            }
        }
        /// <summary>
        /// Case 15 wraps a KeyIndexNode&lt;c&gt;, registered under number 15.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewKeyIndex(Vallavan.Index.KeyIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.KeyIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsKeyIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // With Tag 15, only this property returns true.
                return Tag == 15;
            }
        }
        /// <summary>
        /// Case 16 wraps an EnumValueIndexNode&lt;c&gt;, registered under number 16.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewEnumValueIndex(Vallavan.Index.EnumValueIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.EnumValueIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEnumValueIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only when Tag equals 16.
                return Tag == 16;
            }
        }
        /// <summary>
        /// Case 17 wraps a DotNetAssemblyIndexNode&lt;c&gt;; the next case, 18, uses the separate
        /// DotNetTypeIndexNode&lt;c&gt; payload.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewDotNetAssemblyIndex(Vallavan.Index.DotNetAssemblyIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.DotNetAssemblyIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsDotNetAssemblyIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 17.
                return Tag == 17;
            }
        }
        /// <summary>
        /// Case 18 wraps a DotNetTypeIndexNode&lt;c&gt;, registered under number 18.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewDotNetTypeIndex(Vallavan.Index.DotNetTypeIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.DotNetTypeIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsDotNetTypeIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Example: a value built by NewDotNetTypeIndex with Tag 18 makes this true and
                // IsDotNetAssemblyIndex, which tests 17, false.
                return Tag == 18;
            }
        }
        /// <summary>
        /// Case 19 wraps a PageControlIndexNode&lt;c&gt;. Cases 19 to 24 form consecutive pairs,
        /// each a page element followed by its change variant.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewPageControlIndex(Vallavan.Index.PageControlIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.PageControlIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPageControlIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only for Tag 19.
                return Tag == 19;
            }
        }
        /// <summary>
        /// Case 20 wraps a PageControlChangeIndexNode&lt;c&gt;, the change counterpart to case 19.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 20)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewPageControlChangeIndex(Vallavan.Index.PageControlChangeIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.PageControlChangeIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPageControlChangeIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 20.
                return Tag == 20;
            }
        }
        /// <summary>
        /// Case 21 wraps a PageActionIndexNode&lt;c&gt;, registered under number 21.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 21)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewPageActionIndex(Vallavan.Index.PageActionIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.PageActionIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPageActionIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only when Tag equals 21.
                return Tag == 21;
            }
        }
        /// <summary>
        /// Case 22 wraps a PageActionChangeIndexNode&lt;c&gt;, the change counterpart to case 21.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 22)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewPageActionChangeIndex(Vallavan.Index.PageActionChangeIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.PageActionChangeIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPageActionChangeIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 22.
                return Tag == 22;
            }
        }
        /// <summary>
        /// Case 23 wraps a PageViewIndexNode&lt;c&gt;, registered under number 23.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 23)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewPageViewIndex(Vallavan.Index.PageViewIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.PageViewIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPageViewIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only for Tag 23.
                return Tag == 23;
            }
        }
        /// <summary>
        /// Case 24 wraps a PageViewChangeIndexNode&lt;c&gt;, the change counterpart to case 23.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 24)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewPageViewChangeIndex(Vallavan.Index.PageViewChangeIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.PageViewChangeIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPageViewChangeIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 24.
                return Tag == 24;
            }
        }
        /// <summary>
        /// Case 25 wraps a RequestPageIndexNode&lt;c&gt;. It is kept apart from case 26, whose
        /// payload is a ReportExtensionRequestPageIndexNode&lt;c&gt;.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 25)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewRequestPageIndex(Vallavan.Index.RequestPageIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.RequestPageIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsRequestPageIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only when Tag equals 25.
                return Tag == 25;
            }
        }
        /// <summary>
        /// Case 26 wraps a ReportExtensionRequestPageIndexNode&lt;c&gt;, registered under number
        /// 26.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 26)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewReportExtensionRequestPageIndex(Vallavan.Index.ReportExtensionRequestPageIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ReportExtensionRequestPageIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportExtensionRequestPageIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 26; a RequestPageIndex value with Tag 25 does not match here.
                return Tag == 26;
            }
        }
        /// <summary>
        /// Case 27 wraps a ReportDataItemIndexNode&lt;c&gt;. Cases 27 to 30 cover the
        /// report-related payload types in consecutive numbers.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 27)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewReportDataItemIndex(Vallavan.Index.ReportDataItemIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ReportDataItemIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportDataItemIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only for Tag 27.
                return Tag == 27;
            }
        }
        /// <summary>
        /// Case 28 wraps a ReportLayoutIndexNode&lt;c&gt;, registered under number 28.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 28)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewReportLayoutIndex(Vallavan.Index.ReportLayoutIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ReportLayoutIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportLayoutIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 28.
                return Tag == 28;
            }
        }
        /// <summary>
        /// Case 29 wraps a ReportLabelIndexNode&lt;c&gt;, registered under number 29.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 29)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewReportLabelIndex(Vallavan.Index.ReportLabelIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ReportLabelIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportLabelIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only when Tag equals 29.
                return Tag == 29;
            }
        }
        /// <summary>
        /// Case 30 wraps a ReportChangeIndexNode&lt;c&gt; and is the highest number in this file. A
        /// further case would need its own factory, nested type and Is property using 31, with the
        /// CompilationMapping number matching.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 30)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public static Vallavan.Index.ObjectIndexSearchResult<c> NewReportChangeIndex(Vallavan.Index.ReportChangeIndexNode<c> item)
        {
            return new Vallavan.Index.ObjectIndexSearchResult<c>.ReportChangeIndex(item);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsReportChangeIndex
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 30, the last constant tested. A Tag outside 0 to 30 would leave
                // all 31 Is properties false.
                return Tag == 30;
            }
        }
    }
}

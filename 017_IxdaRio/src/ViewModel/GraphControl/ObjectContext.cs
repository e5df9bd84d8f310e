/*
 * Tells whether an object sits in a graph context (Graph, tag 0) or a list context (List, tag 1),
 * using an F# union with no case data. Each context is one cached instance created in a static
 * field and returned by its static property. Equality, hashing and ordering compare only the tag,
 * so Graph orders before List. Because access is qualified, F# code has to name the cases through
 * the type.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace IxdaRio.ViewModel.GraphControl
{
    /// <summary>
    /// RequireQualifiedAccess makes F# callers write ObjectContext.Graph and ObjectContext.List, so
    /// the short case names, List in particular, cannot clash with other names in scope.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess()]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public sealed class ObjectContext : global::System.IEquatable<global::IxdaRio.ViewModel.GraphControl.ObjectContext>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::IxdaRio.ViewModel.GraphControl.ObjectContext>, global::System.IComparable, global::System.Collections.IStructuralComparable

    {
        /// <summary>
        /// Discriminator: 0 means Graph and 1 means List. It is the only per-instance state and
        /// drives IsGraph, IsList, Tag, comparison and hashing.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// The one Graph instance, created during type initialization and returned unchanged by the
        /// Graph property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::IxdaRio.ViewModel.GraphControl.ObjectContext _unique_Graph = new global::IxdaRio.ViewModel.GraphControl.ObjectContext(0);
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::IxdaRio.ViewModel.GraphControl.ObjectContext Graph
        {
            // UnionCase index 0 marks this getter as the first case for F# tooling, and it matches
            // tag 0 on the returned instance.
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            get
            {
                return global::IxdaRio.ViewModel.GraphControl.ObjectContext._unique_Graph;
            }
        }

        /// <summary>
        /// Keeps fields, properties and nested types of this type through trimming, because the %A
        /// formatting used by ToString and the debugger reads them by reflection.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.ObjectContext))]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal ObjectContext(int _tag)
        {
            // The value is stored unchecked. A tag outside 0 and 1 would leave both IsGraph and
            // IsList false.
            this._tag = _tag;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsGraph
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tag == 0;
            }
        }

        /// <summary>
        /// The one List instance, with tag 1, shared by every read of the List property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::IxdaRio.ViewModel.GraphControl.ObjectContext _unique_List = new global::IxdaRio.ViewModel.GraphControl.ObjectContext(1);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public static global::IxdaRio.ViewModel.GraphControl.ObjectContext List
        {
            // UnionCase index 1 ties this getter to the second case, in step with the tag 1 of
            // _unique_List.
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            get
            {
                return global::IxdaRio.ViewModel.GraphControl.ObjectContext._unique_List;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsList
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tag == 1;
            }
        }

        /// <summary>
        /// Raw tag for integer switches, for example 0 for Graph.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tag;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal object __DebugDisplay()
        {
            // Provides the text for the class-level DebuggerDisplay attribute, shown without
            // quotes because of nq.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.ObjectContext, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.ObjectContext, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // %+A structured formatting prints the bare case name, Graph or List, because neither
            // case has fields.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.ObjectContext, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.ObjectContext, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::IxdaRio.ViewModel.GraphControl.ObjectContext>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag with null lowest: Graph against List is 0 - 1 = -1, List against Graph is
        /// 1, an instance against null is 1, and two equal tags give 0.
        /// </summary>
        public int CompareTo(global::IxdaRio.ViewModel.GraphControl.ObjectContext obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }
                    // With only tags 0 and 1 defined, the result is -1 or 1. Test its sign, not
                    // its size.
                    return tag - tag2;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts first, so a non-ObjectContext argument throws InvalidCastException, while null
        /// gets through the cast and compares as smaller.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::IxdaRio.ViewModel.GraphControl.ObjectContext)obj);
        }

        /// <summary>
        /// The IComparer parameter is unused, so the result equals the typed CompareTo, including
        /// the exception for a wrong type.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            ObjectContext objectContext = (global::IxdaRio.ViewModel.GraphControl.ObjectContext)obj;
            if (this != null)
            {
                if ((global::IxdaRio.ViewModel.GraphControl.ObjectContext)obj != null)
                {
                    int tag = this._tag;
                    int tag2 = objectContext._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }
                    return tag - tag2;
                }
                return 1;
            }
            if ((global::IxdaRio.ViewModel.GraphControl.ObjectContext)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash equals the tag, 0 for Graph and 1 for List, regardless of the comparer,
        /// matching the tag-only equality.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                return this._tag;
            }
            return 0;
        }

        /// <summary>
        /// Goes through the comparer overload with F#'s generic equality comparer, so every hashing
        /// path gives the same value.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Gives false when obj is null or not an ObjectContext. Otherwise the result depends only
        /// on the two tags being equal.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                ObjectContext objectContext = obj as global::IxdaRio.ViewModel.GraphControl.ObjectContext;
                if (objectContext != null)
                {
                    int tag = this._tag;
                    int tag2 = objectContext._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(global::IxdaRio.ViewModel.GraphControl.ObjectContext obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Mismatched types and null return false here, unlike CompareTo(object), which throws for
        /// a mismatched type.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ObjectContext objectContext = obj as global::IxdaRio.ViewModel.GraphControl.ObjectContext;
            if (objectContext != null)
            {
                return this.Equals(objectContext);
            }
            return false;
        }
    }
}

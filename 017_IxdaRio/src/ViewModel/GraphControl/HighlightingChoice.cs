/*
 * Models a two-state highlighting flag as an F# union with no case data: Lowlighted (tag 0) or
 * Highlighted (tag 1). Each state is one shared instance held in a static field and returned by
 * its static property, and the internal constructor runs only to build those fields. Equality,
 * hashing and ordering all come down to the integer tag, so two values of the same case are
 * interchangeable and Lowlighted sorts before Highlighted. Text output, for ToString and for the
 * debugger, comes from F# printf formatting, not from the tag.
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
    /// These attributes let F# code treat the class as a sum type and make the debugger show the
    /// __DebugDisplay string instead of the raw field. Serializable covers _tag, the only instance
    /// field.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public sealed class HighlightingChoice : global::System.IEquatable<global::IxdaRio.ViewModel.GraphControl.HighlightingChoice>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::IxdaRio.ViewModel.GraphControl.HighlightingChoice>, global::System.IComparable, global::System.Collections.IStructuralComparable

    {
        /// <summary>
        /// The case discriminator: 0 for Lowlighted, 1 for Highlighted. Every comparison, hash and
        /// Is check reads it directly, so these numeric values fix the sort order and the hash
        /// codes.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// The single Lowlighted instance, created once when the type initializes. The Lowlighted
        /// property returns this same object on every call, so no per-call allocation takes place.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::IxdaRio.ViewModel.GraphControl.HighlightingChoice _unique_Lowlighted = new global::IxdaRio.ViewModel.GraphControl.HighlightingChoice(0);
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::IxdaRio.ViewModel.GraphControl.HighlightingChoice Lowlighted
        {
            // The UnionCase mapping with index 0 ties this getter to the first case for F# pattern
            // matching and reflection. The index has to match the tag of the instance the getter
            // returns.
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            get
            {
                return global::IxdaRio.ViewModel.GraphControl.HighlightingChoice._unique_Lowlighted;
            }
        }

        /// <summary>
        /// DynamicDependency keeps this type's fields, properties and nested types when the app is
        /// trimmed, as long as this constructor is kept. The reflection-driven %A formatting used
        /// below reads these members.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.HighlightingChoice))]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal HighlightingChoice(int _tag)
        {
            // The tag is stored without any check, so the static fields alone decide which values
            // exist. A tag other than 0 or 1 would make both IsLowlighted and IsHighlighted false.
            this._tag = _tag;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsLowlighted
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tag == 0;
            }
        }

        /// <summary>
        /// The single Highlighted instance, with tag 1. Because it is declared after
        /// _unique_Lowlighted, it is initialized after it, but neither field depends on the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::IxdaRio.ViewModel.GraphControl.HighlightingChoice _unique_Highlighted = new global::IxdaRio.ViewModel.GraphControl.HighlightingChoice(1);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public static global::IxdaRio.ViewModel.GraphControl.HighlightingChoice Highlighted
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            get
            {
                return global::IxdaRio.ViewModel.GraphControl.HighlightingChoice._unique_Highlighted;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsHighlighted
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tag == 1;
            }
        }

        /// <summary>
        /// Exposes the raw discriminator, for example 1 for Highlighted, to code that switches on
        /// integers instead of the Is properties.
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
            // Feeds the DebuggerDisplay attribute on the class, whose nq specifier drops the
            // quotes around the returned text.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.HighlightingChoice, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.HighlightingChoice, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Uses F# %+A structured printing. For a case without fields, this prints the case
            // name, such as Highlighted.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.HighlightingChoice, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.HighlightingChoice, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::IxdaRio.ViewModel.GraphControl.HighlightingChoice>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders values by tag, with null before any instance. Lowlighted against Highlighted
        /// gives 0 - 1 = -1, the reverse gives 1, and any instance against null gives 1.
        /// </summary>
        public int CompareTo(global::IxdaRio.ViewModel.GraphControl.HighlightingChoice obj)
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
                    // With tags 0 and 1 the difference is -1 or 1, so callers should test only the
                    // sign and not expect exact magnitudes.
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
        /// The cast throws InvalidCastException for an object of another type. A null argument
        /// passes the cast and yields 1 from the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::IxdaRio.ViewModel.GraphControl.HighlightingChoice)obj);
        }

        /// <summary>
        /// The comparer argument is never consulted, so the result is identical to the typed
        /// CompareTo, including the throw on a foreign type.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            HighlightingChoice highlightingChoice = (global::IxdaRio.ViewModel.GraphControl.HighlightingChoice)obj;
            if (this != null)
            {
                if ((global::IxdaRio.ViewModel.GraphControl.HighlightingChoice)obj != null)
                {
                    int tag = this._tag;
                    int tag2 = highlightingChoice._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }
                    return tag - tag2;
                }
                return 1;
            }
            if ((global::IxdaRio.ViewModel.GraphControl.HighlightingChoice)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag itself, 0 or 1, and the comparer is ignored. This agrees with
        /// Equals, which also looks only at tags.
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
        /// Delegates to the comparer overload with F#'s generic equality comparer, so both hash
        /// paths return the same number.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null and for any object that is not a HighlightingChoice; the comparer
        /// plays no part in the result.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                HighlightingChoice highlightingChoice = obj as global::IxdaRio.ViewModel.GraphControl.HighlightingChoice;
                if (highlightingChoice != null)
                {
                    int tag = this._tag;
                    int tag2 = highlightingChoice._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(global::IxdaRio.ViewModel.GraphControl.HighlightingChoice obj)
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
        /// Unlike CompareTo(object), an argument of the wrong type here yields false rather than an
        /// exception.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            HighlightingChoice highlightingChoice = obj as global::IxdaRio.ViewModel.GraphControl.HighlightingChoice;
            if (highlightingChoice != null)
            {
                return this.Equals(highlightingChoice);
            }
            return false;
        }
    }
}

/*
 * Models whether something is marked, as an F# union with two field-less cases: Unmarked (tag 0)
 * and Marked (tag 1). Callers reach each state through a static property that returns one cached
 * instance, so the type never needs a public constructor. Equality, hash codes and ordering use
 * only the tag, so Unmarked sorts before Marked. Opposite toggles between the two cached
 * instances, and text output goes through F# structured printing.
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
    /// With the SumType mapping, F# sees this class as a union; DebuggerDisplay routes the
    /// watch-window text to __DebugDisplay; Serializable applies to _tag, the single instance
    /// field.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public sealed class MarkingChoice : global::System.IEquatable<global::IxdaRio.ViewModel.GraphControl.MarkingChoice>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::IxdaRio.ViewModel.GraphControl.MarkingChoice>, global::System.IComparable, global::System.Collections.IStructuralComparable

    {
        /// <summary>
        /// Holds 0 for Unmarked and 1 for Marked. Comparison, hashing, Opposite and the Is checks
        /// all read this number, so changing the values would change the sort order and the toggle
        /// behaviour.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// The cached Unmarked value, built once during type initialization and shared by every
        /// caller of the Unmarked property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::IxdaRio.ViewModel.GraphControl.MarkingChoice _unique_Unmarked = new global::IxdaRio.ViewModel.GraphControl.MarkingChoice(0);
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::IxdaRio.ViewModel.GraphControl.MarkingChoice Unmarked
        {
            // Index 0 links this getter to the first union case for F# matching and reflection,
            // and it matches the tag of the instance that is returned.
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            get
            {
                return global::IxdaRio.ViewModel.GraphControl.MarkingChoice._unique_Unmarked;
            }
        }

        /// <summary>
        /// Keeps the listed member kinds of this type when the app is trimmed, because %A printing
        /// inspects the type through reflection.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.ViewModel.GraphControl.MarkingChoice))]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal MarkingChoice(int _tag)
        {
            // Nothing checks the tag range here. Only the two static fields call this constructor,
            // and they pass 0 and 1.
            this._tag = _tag;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsUnmarked
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tag == 0;
            }
        }

        /// <summary>
        /// The cached Marked value, with tag 1, which Opposite returns for every instance whose tag
        /// is not 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::IxdaRio.ViewModel.GraphControl.MarkingChoice _unique_Marked = new global::IxdaRio.ViewModel.GraphControl.MarkingChoice(1);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public static global::IxdaRio.ViewModel.GraphControl.MarkingChoice Marked
        {
            // Index 1 links this getter to the second union case, in step with the tag 1 stored in
            // _unique_Marked.
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            get
            {
                return global::IxdaRio.ViewModel.GraphControl.MarkingChoice._unique_Marked;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsMarked
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return this._tag == 1;
            }
        }

        /// <summary>
        /// The raw discriminator. Opposite tests this property, not _tag, and the two always hold
        /// the same value.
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

        /// <summary>
        /// Source of the DebuggerDisplay text; nq in the attribute keeps the debugger from quoting
        /// it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal object __DebugDisplay()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.MarkingChoice, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.MarkingChoice, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Prints with F# %+A formatting, which gives the case name, for example Unmarked, since
        /// neither case carries fields.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.MarkingChoice, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.GraphControl.MarkingChoice, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::IxdaRio.ViewModel.GraphControl.MarkingChoice>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Sorts by tag, and null comes first: Unmarked against Marked returns 0 - 1 = -1, Marked
        /// against Unmarked returns 1, and an instance against null returns 1.
        /// </summary>
        public int CompareTo(global::IxdaRio.ViewModel.GraphControl.MarkingChoice obj)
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
                    // The tags are 0 and 1, so this difference is only -1 or 1. Callers should
                    // rely on the sign alone.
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
        /// A null argument survives the cast and gives 1. An object of any other type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((global::IxdaRio.ViewModel.GraphControl.MarkingChoice)obj);
        }

        /// <summary>
        /// Behaves like the typed CompareTo; the IComparer is accepted but never used.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            MarkingChoice markingChoice = (global::IxdaRio.ViewModel.GraphControl.MarkingChoice)obj;
            if (this != null)
            {
                if ((global::IxdaRio.ViewModel.GraphControl.MarkingChoice)obj != null)
                {
                    int tag = this._tag;
                    int tag2 = markingChoice._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }
                    return tag - tag2;
                }
                return 1;
            }
            if ((global::IxdaRio.ViewModel.GraphControl.MarkingChoice)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns the tag as the hash, so Unmarked hashes to 0 and Marked to 1, consistent with
        /// the tag-only Equals.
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
        /// Passes F#'s generic equality comparer to the overload above, which ignores it, so both
        /// overloads give the same hash.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Yields false for null and for objects of other types. The comparer is ignored, and only
        /// the tags decide equality.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                MarkingChoice markingChoice = obj as global::IxdaRio.ViewModel.GraphControl.MarkingChoice;
                if (markingChoice != null)
                {
                    int tag = this._tag;
                    int tag2 = markingChoice._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Flips the mark: Unmarked (tag 0) gives Marked, and Marked (tag 1) gives Unmarked.
        /// Applying it twice to either case returns the starting singleton, and no new object is
        /// allocated.
        /// </summary>
        public global::IxdaRio.ViewModel.GraphControl.MarkingChoice Opposite
        {
            get
            {
                // The test is Tag != 1, so any tag other than 1, not only 0, maps to Marked.
                if (this.Tag != 1)
                {
                    return global::IxdaRio.ViewModel.GraphControl.MarkingChoice.Marked;
                }
                return global::IxdaRio.ViewModel.GraphControl.MarkingChoice.Unmarked;
            }
        }

        public bool Equals(global::IxdaRio.ViewModel.GraphControl.MarkingChoice obj)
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
        /// A non-MarkingChoice argument, including null, returns false here; CompareTo(object)
        /// would throw for a foreign type instead.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            MarkingChoice markingChoice = obj as global::IxdaRio.ViewModel.GraphControl.MarkingChoice;
            if (markingChoice != null)
            {
                return this.Equals(markingChoice);
            }
            return false;
        }
    }
}

/*
 * Holds a window's position and size as a comparable, hashable value, and tracks windows without
 * keeping them alive. WindowSnapshot orders by left first and hands the remaining fields to
 * WindowsAdjustment. It hashes all four fields in a fixed fold and tests equality either field by
 * field or through WindowsAdjustment.EqualsFields. WeakWindowsSet keeps weak references in an F#
 * list and reports membership only for windows that have not been collected.
 */
namespace IxdaRio.ViewModel
{
    using System;
    using System.Collections;
    using System.Windows;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    /// <summary>
    /// Position and size of a window.
    /// </summary>
    [Serializable()]
    public sealed class WindowSnapshot: global::System.IEquatable<global::IxdaRio.ViewModel.WindowSnapshot>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::IxdaRio.ViewModel.WindowSnapshot>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Added at every step of the GetHashCode fold; unchecked lets this hex literal, which
        /// exceeds int.MaxValue, be stored as an int.
        /// </summary>
        private const int HashSeed = unchecked((int)0x9E3779B9);

        internal double left;
        internal double top;
        internal double width;
        internal double height;

        /// <summary>
        /// Creates an instance of the type.
        /// </summary>
        public WindowSnapshot(double left, double top, double width, double height)
        {
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
        }

        public double Left
        {
            get
            {
                return this.left;
            }
        }

        public double Top
        {
            get
            {
                return this.top;
            }
        }

        public double Width
        {
            get
            {
                return this.width;
            }
        }

        public double Height
        {
            get
            {
                return this.height;
            }
        }

        /// <summary>
        /// A pretty printed representation of the record.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.WindowSnapshot, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.WindowSnapshot, string>, Unit, string, string, WindowSnapshot>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Direct comparisons settle ordinary numbers, for example 10 against 20 gives -1. Only
        /// when none of &lt;, &gt; or == holds, which happens when either value is NaN, does the
        /// given comparer decide.
        /// </summary>
        private static int CompareDoubles(double x, double y, IComparer comparer)
        {
            if (x < y)
            {
                return -1;
            }
            if (x > y)
            {
                return 1;
            }
            if (x == y)
            {
                return 0;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, x, y);
        }

        public int CompareTo(global::IxdaRio.ViewModel.WindowSnapshot obj)
        {
            // A null argument sorts before this instance, so any snapshot compares greater than
            // null.
            if (obj == null)
            {
                return 1;
            }
            // Left is the primary key: snapshots at left 10 and 20 order by that alone, and only
            // equal lefts fall through to WindowsAdjustment.
            int result = CompareDoubles(this.left, obj.left, LanguagePrimitives.GenericComparer);
            if (result != 0)
            {
                return result;
            }
            return WindowsAdjustment.CompareRemainingFields(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type, while null casts
            // fine and reaches the null check.
            return this.CompareTo((global::IxdaRio.ViewModel.WindowSnapshot) obj);
        }

        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            global::IxdaRio.ViewModel.WindowSnapshot x = (global::IxdaRio.ViewModel.WindowSnapshot) obj;
            if (x == null)
            {
                return 1;
            }
            // Same order as CompareTo, but the supplied comparer settles the NaN case and is
            // passed on for the remaining fields.
            int result = CompareDoubles(this.left, x.left, comp);
            if (result != 0)
            {
                return result;
            }
            return WindowsAdjustment.CompareRemainingFieldsWithComparer(comp, this, x, null);
        }

        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            int hash = 0;
            // Folds height, width, top, then left: each step adds the seed, the field's hash and
            // the previous hash shifted left by 6 and right by 2. Since hash starts at 0, the
            // first step gives just HashSeed plus the hash of height.
            hash = HashSeed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.height) + ((hash << 6) + (hash >> 2)));
            hash = HashSeed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.width) + ((hash << 6) + (hash >> 2)));
            hash = HashSeed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.top) + ((hash << 6) + (hash >> 2)));
            hash = HashSeed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.left) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            // Uses the F# generic equality comparer so that this hash follows the same per-field
            // hashing as the comparer overload.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            global::IxdaRio.ViewModel.WindowSnapshot x = obj as global::IxdaRio.ViewModel.WindowSnapshot;
            if (x == null)
            {
                return false;
            }
            // Compares the four fields with ==, so a field holding NaN makes two snapshots unequal
            // even when both carry NaN there.
            return this.left == x.left
                && this.top == x.top
                && this.width == x.width
                && this.height == x.height;
        }

        public bool Equals(global::IxdaRio.ViewModel.WindowSnapshot obj)
        {
            if (obj == null)
            {
                return false;
            }
            return WindowsAdjustment.EqualsFields(this, obj, null);
        }

        public override bool Equals(object obj)
        {
            global::IxdaRio.ViewModel.WindowSnapshot x = obj as global::IxdaRio.ViewModel.WindowSnapshot;
            if (x != null)
            {
                return this.Equals(x);
            }
            else
            {
                return false;
            }
        }
    }

    [Serializable()]
    public partial class WeakWindowsSet
    {
        /// <summary>
        /// Weak references let listed windows be collected; entries whose target is gone stay in
        /// the list but no longer match.
        /// </summary>
        internal FSharpList<global::System.WeakReference<global::System.Windows.Window>> windows;

        /// <summary>
        /// Indicates whether this set holds the supplied <see cref="T:System.Windows.Window" /> while it is still alive.
        /// </summary>
        public bool Contains(global::System.Windows.Window window)
        {
            foreach (global::System.WeakReference<global::System.Windows.Window> reference in this.windows)
            {
                // TryGetTarget fails for a collected window, so such entries are skipped. A live
                // target is never null, so object.Equals gives false for a null window, and a null
                // argument is never found.
                if (reference.TryGetTarget(out global::System.Windows.Window target) && object.Equals(target, window))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

/*
 * Defines the settings used for navigation and the items kept in a recent-items list.
 * NavigationErrorPolicy is a three-case value whose equality, hash and order all come from one
 * integer tag. NavigationOptions and NavigatorOptions are immutable bundles of a target link, a
 * reload policy and an error policy; the second also carries an optional source link. RecentItem
 * pairs a file path with a time and compares on both fields. The two comparer singletons give
 * looser views of RecentItem: one matches items by path alone, ignoring case, and the other orders
 * them by time alone.
 */
using Vallavan.FileSystem;
using static Vallavan.Semantics.SemanticAnalysis;

using Microsoft.FSharp.Core;

namespace IxdaRio
{
    /// The error handling policy of a navigation operation
    [System.Serializable]
    [Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class NavigationErrorPolicy : System.IEquatable<IxdaRio.NavigationErrorPolicy>, System.Collections.IStructuralEquatable, System.IComparable<IxdaRio.NavigationErrorPolicy>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The tag is 0 for Suppress, 1 for Fail and 2 for Dialog. Every member below reads only
        /// this field, so adding a case needs just a new tag value.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// The constructor is internal, so the three static properties are the only instances code
        /// outside this assembly can get. Equality goes by tag, so another instance with the same
        /// tag still equals the static one.
        /// </summary>
        internal NavigationErrorPolicy(int tag)
        {
            this._tag = tag;
        }

        /// Returns 'Link.None' and considers the navigation successful if it fails.
        public static NavigationErrorPolicy Suppress { get; } = new NavigationErrorPolicy(0);

        /// Returns 'Link.None' and considers the navigation unsuccessful if it fails.
        public static NavigationErrorPolicy Fail { get; } = new NavigationErrorPolicy(1);

        /// Returns 'Link.None', considers the navigation successful, and shows a dialog explaining the
        /// failure.
        public static NavigationErrorPolicy Dialog { get; } = new NavigationErrorPolicy(2);

        /// Returns 'true' if this is a 'Suppress'; returns 'false' otherwise
        public bool IsSuppress => this.Tag == 0;

        /// Returns 'true' if this is a 'Fail'; returns 'false' otherwise
        public bool IsFail => this.Tag == 1;

        /// Returns 'true' if this is a 'Dialog'; returns 'false' otherwise
        public bool IsDialog => this.Tag == 2;

        /// <summary>
        /// Lets callers branch on the case as an integer; the numbers match the Is* properties
        /// above.
        /// </summary>
        public int Tag => this._tag;

        /// <summary>
        /// Uses the %+A structured formatter, so the output names the union case rather than
        /// printing the tag number.
        /// </summary>
        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<IxdaRio.NavigationErrorPolicy, string>, Microsoft.FSharp.Core.Unit, string, string, IxdaRio.NavigationErrorPolicy>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by tag, so Suppress &lt; Fail &lt; Dialog, and a null argument sorts before any
        /// instance. The result is the raw difference: Suppress against Dialog gives 0 - 2 = -2, so
        /// callers should test only its sign.
        /// </summary>
        public int CompareTo(IxdaRio.NavigationErrorPolicy obj) {
            if (null == this) {
                if (null == obj) {
                    return 0;
                } else {
                    return -1;
                }
            } else if (null == obj) {
                return 1;
            } else {
                int tag = this._tag;
                int tag_1 = obj._tag;
                if (tag == tag_1) {
                    return 0;
                }
                return tag - tag_1;
            }
        }

        /// <summary>
        /// Casts directly, so a non-null argument of another type throws InvalidCastException
        /// instead of returning a result.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((IxdaRio.NavigationErrorPolicy)obj);

        /// <summary>
        /// Gives the same order as the typed overload. The comparer argument is never consulted
        /// because a bare tag has no nested values to compare.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            var localObj = (IxdaRio.NavigationErrorPolicy)obj;
            if (null == this) {
                if (null == localObj) {
                    return 0;
                } else {
                    return -1;
                }
            } else if (null == localObj) {
                return 1;
            } else {
                int tag = this._tag;
                int tag_1 = localObj._tag;
                if (tag == tag_1) {
                    return 0;
                }
                return tag - tag_1;
            }
        }

        /// <summary>
        /// The hash is the tag itself (0, 1 or 2), which keeps it consistent with tag equality. The
        /// comparer is unused.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            if (null == this) {
                return 0;
            }
            return this._tag;
        }

        public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Uses 'as', so an object of another type returns false rather than throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (null == this) {
                return null == obj;
            }
            var localObj = obj as IxdaRio.NavigationErrorPolicy;
            if (localObj == null) {
                return false;
            }
            return this._tag == localObj._tag;
        }

        public bool Equals(IxdaRio.NavigationErrorPolicy obj) {
            if (null == this) {
                return null == obj;
            } else if (null == obj) {
                return false;
            } else {
                return this._tag == obj._tag;
            }
        }

        /// <summary>
        /// Returns false for null or any other type before the typed Equals runs.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is IxdaRio.NavigationErrorPolicy other && Equals(other);
    }

    /// NavigationOptions {Target: Link; ReloadPolicy: ReloadPolicy; ErrorPolicy: NavigationErrorPolicy;}
    [System.Serializable]
    [Microsoft.FSharp.Core.NoEqualityAttribute]
    [Microsoft.FSharp.Core.NoComparisonAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class NavigationOptions
    {
        /// <summary>
        /// Stores the three values as given. The type defines no equality, so two instances with
        /// equal fields are still different objects to Equals and ==.
        /// </summary>
        public NavigationOptions(Link target, ReloadPolicy reloadPolicy, NavigationErrorPolicy errorPolicy)
        {
            Target = target;
            ReloadPolicy = reloadPolicy;
            ErrorPolicy = errorPolicy;
        }

        /// NavigationOptions.Target: Link
        public Link Target { get; }

        /// NavigationOptions.ReloadPolicy: ReloadPolicy
        public ReloadPolicy ReloadPolicy { get; }

        /// NavigationOptions.ErrorPolicy: NavigationErrorPolicy
        public NavigationErrorPolicy ErrorPolicy { get; }

        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<IxdaRio.NavigationOptions, string>, Microsoft.FSharp.Core.Unit, string, string, IxdaRio.NavigationOptions>("%+A")).Invoke(this);
    }

    /// NavigatorOptions {Target: Link; Source: Link option; ReloadPolicy: ReloadPolicy; ErrorPolicy:
    /// NavigationErrorPolicy;}
    [System.Serializable]
    [Microsoft.FSharp.Core.NoEqualityAttribute]
    [Microsoft.FSharp.Core.NoComparisonAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class NavigatorOptions
    {
        /// <summary>
        /// Has the same fields as NavigationOptions plus Source. Pass
        /// FSharpOption&lt;Link&gt;.None, which is null at run time, when there is no source link.
        /// </summary>
        public NavigatorOptions(Link target, FSharpOption<Link> source, ReloadPolicy reloadPolicy, NavigationErrorPolicy errorPolicy)
        {
            Target = target;
            Source = source;
            ReloadPolicy = reloadPolicy;
            ErrorPolicy = errorPolicy;
        }

        /// NavigatorOptions.Target: Link
        public Link Target { get; }

        /// NavigatorOptions.Source: Link option
        public FSharpOption<Link> Source { get; }

        /// NavigatorOptions.ReloadPolicy: ReloadPolicy
        public ReloadPolicy ReloadPolicy { get; }

        /// NavigatorOptions.ErrorPolicy: NavigationErrorPolicy
        public NavigationErrorPolicy ErrorPolicy { get; }

        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<IxdaRio.NavigatorOptions, string>, Microsoft.FSharp.Core.Unit, string, string, IxdaRio.NavigatorOptions>("%+A")).Invoke(this);
    }

    /// RecentItem : {Path: FilePath; Time: DateTime}
    [System.Serializable]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class RecentItem : System.IEquatable<IxdaRio.RecentItem>, System.Collections.IStructuralEquatable, System.IComparable<IxdaRio.RecentItem>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Path and Time are fixed at construction, so an item's hash and order stay stable while
        /// it sits in a set or a sorted list.
        /// </summary>
        public RecentItem(FilePath path, System.DateTime time)
        {
            Path = path;
            Time = time;
        }

        /// RecentItem.Path: FilePath
        public FilePath Path { get; }
        /// <summary>The compiled name of <see cref="Path"/>, under which the recent-list closures read it.</summary>
        internal FilePath eye => Path;

        /// RecentItem.Time: DateTime
        public System.DateTime Time { get; }

        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<IxdaRio.RecentItem, string>, Microsoft.FSharp.Core.Unit, string, string, IxdaRio.RecentItem>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by Path first, using FilePath's structural comparison with the generic comparer.
        /// Only when the paths tie does it compare Time, so within one path earlier times sort
        /// first.
        /// </summary>
        public int CompareTo(IxdaRio.RecentItem obj) {
            if (null == this) {
                if (null == obj) {
                    return 0;
                } else {
                    return -1;
                } 
            } else if (null == obj) {
                return 1;
            } else {
                int num;
                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                FilePath path = this.Path;
                FilePath path_1 = obj.Path;
                // Any nonzero result from the path comparison is returned unchanged. The two
                // branches only pass its sign through before falling back to Time.
                if ((num = path.CompareTo((object)path_1, genericComparer)) < 0) {
                    return num;
                } else if (num > 0) {
                    return num;
                } else {
                    return this.Time.CompareTo(obj.Time);
                }
            }
        }

        /// <summary>
        /// Casts directly, so an argument of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((IxdaRio.RecentItem)obj);

        /// <summary>
        /// Gives the same order as the typed overload, but passes the supplied comparer down to the
        /// path comparison; the time comparison does not use it.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            var localThis = this;
            var localObj = (IxdaRio.RecentItem)obj;
            if (null == localThis) {
                if (null == localObj) {
                    return 0;
                } else {
                    return -1;
                } 
            } else if (null == localObj) {
                return 1;
            } else {
                int num;
                FilePath path = localThis.Path;
                FilePath path_1 = localObj.Path;
                if ((num = path.CompareTo((object)path_1, comp)) < 0) {
                    return num;
                } else if (num > 0) {
                    return num;
                } else {
                    return localThis.Time.CompareTo(localObj.Time);
                }
            }
        }

        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            var localThis = this;
            if (null == localThis) {
                return 0;
            } else {
                int num = 0;
                // Starts from 0 and mixes in the Time hash, then the next line mixes in the Path
                // hash the same way. Each step adds a constant and shifted copies of the running
                // value, so the order in which the fields are mixed affects the result.
                num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTime>(comp, localThis.Time) + ((num << 6) + (num >> 2)));
                FilePath path = localThis.Path;
                return -1640531527 + (path.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
        }

        public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Structural equality requires the paths to be equal under the supplied comparer and the
        /// times to match with ==. The == check compares ticks and ignores DateTimeKind.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            var localThis = this;
            if (null == localThis) {
                return null == obj;
            } else if (!(obj is IxdaRio.RecentItem)) {
                return false;
            } else {
                var localObj = (IxdaRio.RecentItem)obj;
                FilePath path = localThis.Path;
                FilePath path_1 = localObj.Path;
                if (path.Equals((object)path_1, comp)) {
                    return localThis.Time == localObj.Time;
                } else {
                    return false;
                }
            }
        }

        /// <summary>
        /// Uses FilePath's own Equals rather than a comparer. As in the structural overload, the
        /// same path at a different time counts as a different item.
        /// </summary>
        public bool Equals(IxdaRio.RecentItem obj) {
            var localThis = this;
            if (null == localThis) {
                return null == obj;
            } else if (null == obj) {
                return false;
            } else {
                FilePath path = localThis.Path;
                if (path.Equals(obj.Path)) {
                    return localThis.Time == obj.Time;
                } else {
                    return false;
                }
            }
        }

        /// <summary>
        /// 'as' yields null for other types, and the typed Equals returns false for a null
        /// argument.
        /// </summary>
        public sealed override bool Equals(object obj) => Equals(obj as IxdaRio.RecentItem);
    }

    /// <summary>
    /// Treats two recent items as the same entry when their paths name the same file ignoring case,
    /// whatever their times. RecentItem.Equals, by contrast, also requires equal times. A set built
    /// with this comparer therefore keeps one item per path.
    /// </summary>
    [System.Serializable]
    [Microsoft.FSharp.Core.SealedAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public sealed class RecentItemEqualityComparer : System.Collections.Generic.EqualityComparer<IxdaRio.RecentItem>
    {
        /// <summary>
        /// Returns a shared singleton typed as the interface. The static initializer of the field
        /// below sets it before the first read.
        /// </summary>
        public static System.Collections.Generic.IEqualityComparer<IxdaRio.RecentItem> Instance => RecentItemEqualityComparer.instance;

        /// <summary>
        /// Delegates to FilePath.HasName with case-insensitive comparison and dereferences both
        /// arguments, so neither may be null.
        /// </summary>
        public override bool Equals(IxdaRio.RecentItem recentItem1, IxdaRio.RecentItem recentItem2) => recentItem1.Path.HasName(recentItem2.Path, Vallavan.FileSystem.PathComparison.CaseInsensitive);

        public override int GetHashCode(IxdaRio.RecentItem recentItem) {
            FilePath path = recentItem.Path;
            // The hash uses only Path and ignores Time, which fits Equals ignoring Time. It ignores
            // case like HasName, so two paths that differ only in case give the same hash.
            return System.StringComparer.InvariantCultureIgnoreCase.GetHashCode(path.Name ?? "");
        }

        internal static RecentItemEqualityComparer instance = new RecentItemEqualityComparer();
    }

    /// <summary>
    /// Orders recent items by Time alone, earliest first, and ignores Path. Two items with the same
    /// time compare as equal even when they name different files. For newest-first, reverse the
    /// result or the sorted list.
    /// </summary>
    [System.Serializable]
    [Microsoft.FSharp.Core.SealedAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public sealed class RecentItemComparer : System.Collections.Generic.Comparer<IxdaRio.RecentItem>
    {
        public static System.Collections.Generic.IComparer<IxdaRio.RecentItem> Instance => RecentItemComparer.instance;

        /// <summary>
        /// Dereferences both arguments, so neither may be null. This order differs from
        /// RecentItem.CompareTo, which sorts by path before time.
        /// </summary>
        public override int Compare(IxdaRio.RecentItem a, IxdaRio.RecentItem b) => a.Time.CompareTo(b.Time);

        /// <summary>
        /// The single shared instance handed out by Instance; the class keeps no state, so one
        /// instance serves every caller.
        /// </summary>
        internal static RecentItemComparer instance = new RecentItemComparer();
    }
}

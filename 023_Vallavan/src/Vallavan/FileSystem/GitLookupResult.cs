/*
 * Defines a three-case result type for a Git lookup: Context, NotFound, or a Path holding an array
 * of (name, GitRef) pairs. Context and NotFound are shared singletons, and Path is built through
 * NewPath, which wraps the caller's array. Tag and the Is* properties identify the case by runtime
 * subtype. Equality and hashing compare the case first and then, for Path, the pair arrays
 * structurally through F# generic equality. Accessors split a Path's pairs into the names, wrapped
 * as a FilePath, and the GitRef sequence, with option-returning variants that yield None for the
 * other cases.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Vallavan.FileSystem
{
    /// <summary>
    /// A closed union whose case is fixed by which nested subclass an instance is; each method
    /// below dispatches on that subtype rather than on a stored tag field.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class GitLookupResult : IEquatable<GitLookupResult>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// The one Context instance, so every use of the Context property returns this same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GitLookupResult _unique_Context = new _Context();
        /// <summary>
        /// The one NotFound instance, returned by the NotFound property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GitLookupResult _unique_NotFound = new _NotFound();

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot add new cases beyond
        /// the three nested subclasses.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitLookupResult))]
        [DebuggerNonUserCode]
        internal GitLookupResult()
        {
        }

        /// <summary>
        /// Case 0; returns the shared instance instead of allocating a new one on each access.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static GitLookupResult Context
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_Context;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsContext
        {
            [DebuggerNonUserCode]
            get
            {
                return this is _Context;
            }
        }

        /// <summary>
        /// Case 1; like Context, always returns the shared singleton.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static GitLookupResult NotFound
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_NotFound;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNotFound
        {
            [DebuggerNonUserCode]
            get
            {
                return this is _NotFound;
            }
        }

        /// <summary>
        /// Case 2; the Path constructor stores the given array reference directly, so later changes
        /// to that array show through this result and change its equality and hash.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static GitLookupResult NewPath(Tuple<string, GitRef>[] item)
        {
            return new Path(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPath
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Path;
            }
        }

        /// <summary>
        /// Numeric case index matching the union-case order: Path gives 2, NotFound gives 1, and
        /// anything else, which here can only be Context, gives 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                if (this is Path)
                {
                    return 2;
                }
                else if (this is _NotFound)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Supplies the debugger display string by formatting this value with F# structured
        /// printing, as named by the DebuggerDisplay attributes on the type and its cases.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GitLookupResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Renders the value with F# "%+A" structured formatting, so a Path shows its pairs and the
        /// other cases show their case name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GitLookupResult, string>, Unit, string, string, GitLookupResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Hashes by case: Context gives 0 and NotFound gives 1, while Path mixes its tag with a
        /// structural hash of its pair array taken through the given comparer.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            var obj = this;
            if (obj != null)
            {
                int res = 0;
                switch (this)
                {
                    case _Context _:
                        res = 0;
                        break;
                    case _NotFound _:
                        res = 1;
                        break;
                    case Path path:
                        res = 2;
                        // With res = 2, the shift term is (2 << 6) + (2 >> 2) = 128 + 0 = 128, so
                        // the result is -1640531527 + (h + 128), where h is the array's structural
                        // hash.
                        res = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, path.item) + ((res << 6) + (res >> 2)));
                        break;
                }
                return res;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so values that are equal under Equals(object) hash
        /// the same.
        /// </summary>
        public override sealed int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality through a supplied comparer: a null argument is unequal, differing
        /// cases are unequal, and two Paths are compared element by element with comp.
        /// </summary>
        public bool Equals(GitLookupResult obj, System.Collections.IEqualityComparer comp)
        {
            var obj2 = this;
            if (obj2 != null)
            {
                if (obj != null)
                {
                    // Each side is mapped to its case number (0, 1 or 2) so the case check is a
                    // single integer comparison.
                    int xt = 0;
                    switch (this)
                    {
                        case _Context _:
                            xt = 0;
                            break;
                        case _NotFound _:
                            xt = 1;
                            break;
                        case Path _:
                            xt = 2;
                            break;
                    }
                    int xd = 0;
                    switch (obj)
                    {
                        case _Context _:
                            xd = 0;
                            break;
                        case _NotFound _:
                            xd = 1;
                            break;
                        case Path _:
                            xd = 2;
                            break;
                    }
                    // Once the case numbers match, only Path carries data; the two singleton cases
                    // are equal without further checks.
                    if (xt == xd)
                    {
                        switch (this)
                        {
                            case Path path:
                                {
                                    // The cast cannot fail because matching case numbers mean obj
                                    // is also a Path.
                                    var yd = ((Path)obj);
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, path.item, yd.item);
                                }

                            default:
                                {
                                    return true;
                                }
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
        /// Any object that is not a GitLookupResult becomes null under the as cast and so compares
        /// unequal.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            return Equals(obj as GitLookupResult, comp);
        }

        /// <summary>
        /// For a Path, builds a FilePath from the name half of each pair, in order; for example
        /// [("src", r1), ("a.fs", r2)] gives FilePath.New(["src", "a.fs"]). Other cases return
        /// null, which F# treats as None.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpOption<FilePath> TryFilePath
        {
            get
            {
                if (this is Path path)
                {
                    Tuple<string, GitRef>[] arr = path.item;
                    // A Path built from a null array throws here rather than yielding an empty
                    // path.
                    if (arr is null)
                        throw new ArgumentNullException("array");
                    string[] target = new string[arr.Length];
                    int i = 0;
                    while (i < target.Length)
                    {
                        target[i] = arr[i].Item1;
                        i = i + 1;
                    }
                    return Microsoft.FSharp.Core.FSharpOption<FilePath>.Some(FilePath.New(target));
                }
                return null;
            }
        }

        /// <summary>
        /// Same walk as TryFilePath, but collects the GitRef half of each pair into a new array, so
        /// changing the result does not touch the stored pairs.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpOption<GitRef[]> TryPathRefs
        {
            get
            {
                if (this is Path path)
                {
                    Tuple<string, GitRef>[] arr = path.item;
                    if (arr is null)
                        throw new ArgumentNullException("array");
                    GitRef[] target = new GitRef[arr.Length];
                    int i = 0;
                    while (i < target.Length)
                    {
                        target[i] = arr[i].Item2;
                        i = i + 1;
                    }
                    return Microsoft.FSharp.Core.FSharpOption<GitRef[]>.Some(target);
                }
                return null;
            }
        }

        /// <summary>
        /// Unwraps TryFilePath; Option.get throws when this is not a Path, so callers must check
        /// IsPath first.
        /// </summary>
        public FilePath FilePath
        {
            get
            {
                GitLookupResult gitLookupResult = this;
                return OptionModule.GetValue(gitLookupResult.TryFilePath);
            }
        }

        /// <summary>
        /// Unwraps TryPathRefs and throws for Context and NotFound, as FilePath does.
        /// </summary>
        public GitRef[] PathRefs
        {
            get
            {
                GitLookupResult gitLookupResult = this;
                return OptionModule.GetValue(gitLookupResult.TryPathRefs);
            }
        }

        /// <summary>
        /// Returns the final GitRef of a Path; it throws for non-Path cases through Option.get, and
        /// for a Path with zero pairs through the empty-array check.
        /// </summary>
        public GitRef LastRef
        {
            get
            {
                GitLookupResult gitLookupResult = this;
                GitRef[] paths = OptionModule.GetValue(gitLookupResult.TryPathRefs);
                if (paths is null)
                    throw new ArgumentNullException("array");
                if (0 == paths.Length)
                    throw new ArgumentException(LanguagePrimitives.ErrorStrings.InputArrayEmptyString, "array");
                return paths[paths.Length - 1];
            }
        }

        /// <summary>
        /// Gives Some(last ref) for a Path and None for NotFound and Context; a Path with an empty
        /// array still throws, because it calls LastRef.
        /// </summary>
        public Microsoft.FSharp.Core.FSharpOption<GitRef> TryLast
        {
            get
            {
                GitLookupResult gitLookupResult = this;
                return gitLookupResult switch
                {
                    _NotFound => null,
                    Path => Microsoft.FSharp.Core.FSharpOption<GitRef>.Some(gitLookupResult.LastRef),
                    _ => null,
                };
            }
        }

        /// <summary>
        /// Same case-then-contents logic as the comparer overload, but the Path arrays are compared
        /// with F#'s equivalence-relation generic equality instead of a caller-supplied comparer.
        /// </summary>
        public bool Equals(GitLookupResult obj)
        {
            var obj2 = this;
            if (obj2 != null)
            {
                if (obj != null)
                {
                    int xt = 0;
                    switch (this)
                    {
                        case _Context _:
                            xt = 0;
                            break;
                        case _NotFound _:
                            xt = 1;
                            break;
                        case Path _:
                            xt = 2;
                            break;
                    }
                    int xd = 0;
                    switch (obj)
                    {
                        case _Context _:
                            xd = 0;
                            break;
                        case _NotFound _:
                            xd = 1;
                            break;
                        case Path _:
                            xd = 2;
                            break;
                    }
                    if (xt == xd)
                    {
                        switch (this)
                        {
                            case Path path:
                                {
                                    var yd = ((Path)obj);
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(path.item, yd.item);
                                }

                            default:
                                {
                                    return true;
                                }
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
        /// Routes through the typed overload; non-union objects fail the as cast, become null, and
        /// compare unequal.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
            return Equals(obj as GitLookupResult);
        }

        /// <summary>
        /// Marker subclass for case 0; it has no fields, so all instances are interchangeable, and
        /// the type exposes only one.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ContextDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Context : GitLookupResult
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitLookupResult))]
            [DebuggerNonUserCode]
            internal _Context()
            {
            }
        }

        /// <summary>
        /// Marker subclass for case 1; it also has no fields.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(NotFoundDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _NotFound : GitLookupResult
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitLookupResult))]
            [DebuggerNonUserCode]
            internal _NotFound()
            {
            }
        }

        /// <summary>
        /// The only data-carrying case and the only public subclass, so outside code can
        /// pattern-match on it and read Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PathDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Path : GitLookupResult
        {
            /// <summary>
            /// The ordered (name, GitRef) pairs; readonly fixes the array reference but not its
            /// elements.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<string, GitRef>[] item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitLookupResult))]
            [DebuggerNonUserCode]
            internal Path(Tuple<string, GitRef>[] item)
            {
                this.item = item;
            }

            /// <summary>
            /// Public read access to the stored array itself, so writes to its elements alter this
            /// value.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Tuple<string, GitRef>[] Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy types named by the DebuggerTypeProxy attributes; each holds the case
        /// instance and controls what the debugger shows for it.
        /// </summary>
        [SpecialName]
        internal class ContextDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal GitLookupResult._Context _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitLookupResult))]
            [DebuggerNonUserCode]
            public ContextDebugView(GitLookupResult._Context obj)
            {
                _obj = obj;
            }
        }

        [SpecialName]
        internal class NotFoundDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal GitLookupResult._NotFound _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitLookupResult))]
            [DebuggerNonUserCode]
            public NotFoundDebugView(GitLookupResult._NotFound obj)
            {
                _obj = obj;
            }
        }

        /// <summary>
        /// The Path proxy shows the pair array under Item, while the underlying field is hidden
        /// from the debugger.
        /// </summary>
        [SpecialName]
        internal class PathDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal GitLookupResult.Path _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GitLookupResult))]
            [DebuggerNonUserCode]
            public PathDebugView(GitLookupResult.Path obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Tuple<string, GitRef>[] Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }
}

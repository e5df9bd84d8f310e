/*
 * Holds one of five tagged cases recording which source supplied a package path setting, together
 * with the path or paths found there. Each case is a nested subclass whose constructor fixes an
 * integer tag from 0 to 4, and the static New* factories are the only way to create them from
 * outside the assembly. Result, Name, SearchDepth, Priority and PriorityString derive per-case
 * values by switching on the tag or the runtime type. Equality, hashing and ordering check tags
 * first and hand same-tag pairs to PackagePathSettingComparers, except
 * Equals(PackagePathSettingResolution), which compares fields directly.
 */
namespace Vallavan.Workspace
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using PackageCacheAsync;
    using Vallavan.FileSystem;

    [Serializable]
    [DebuggerDisplay("{Name}")]
    public abstract partial class PackagePathSettingResolution : IEquatable<PackagePathSettingResolution>, IStructuralEquatable, IComparable<PackagePathSettingResolution>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number, set only through base(n) in the nested constructors: 0 PrismSpecial, 1
        /// ModuleVSCodeSettings, 2 WorkspaceFile, 3 VSCodeUserSettings, 4 Default.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Internal, so code outside the assembly cannot add a sixth case; each nested class passes
        /// its fixed tag.
        /// </summary>
        internal PackagePathSettingResolution(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// item1 becomes the single element of Result, and item2 is what SearchDepth reports.
        /// </summary>
        public static PackagePathSettingResolution NewPrismSpecial(string item1, PathRecursionDepth item2)
        {
            return new PrismSpecial(item1, item2);
        }

        public bool IsPrismSpecial
        {
            get { return Tag == 0; }
        }

        /// <summary>
        /// The list is stored as given and returned unchanged by Result and Item.
        /// </summary>
        public static PackagePathSettingResolution NewModuleVSCodeSettings(FSharpList<string> item)
        {
            return new ModuleVSCodeSettings(item);
        }

        public bool IsModuleVSCodeSettings
        {
            get { return Tag == 1; }
        }

        public static PackagePathSettingResolution NewWorkspaceFile(FSharpList<string> item)
        {
            return new WorkspaceFile(item);
        }

        public bool IsWorkspaceFile
        {
            get { return Tag == 2; }
        }

        public static PackagePathSettingResolution NewVSCodeUserSettings(FSharpList<string> item)
        {
            return new VSCodeUserSettings(item);
        }

        public bool IsVSCodeUserSettings
        {
            get { return Tag == 3; }
        }

        public static PackagePathSettingResolution NewDefault(string item)
        {
            return new Default(item);
        }

        public bool IsDefault
        {
            get { return Tag == 4; }
        }

        public int Tag
        {
            get { return _tag; }
        }

        public override string ToString()
        {
            // The case name with its paths, for diagnostics. "%+A" cannot print this class (it has no
            // union metadata, so F# printing falls back to ToString and recurses without end).
            return $"{GetType().Name} [{string.Join("; ", Result)}]";
        }

        /// <summary>
        /// Different cases order by tag difference, so WorkspaceFile (2) against PrismSpecial (0)
        /// gives 2. Fields are compared only when the tags match. A null argument gives 1, which
        /// sorts null before every instance.
        /// </summary>
        public int CompareTo(PackagePathSettingResolution obj)
        {
            if (obj != null)
            {
                int thisTag = _tag;
                int otherTag = obj._tag;
                if (thisTag == otherTag)
                {
                    return PackagePathSettingComparers.CompareResolutions(this, obj, null);
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-resolution object; null passes the cast
        /// and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((PackagePathSettingResolution)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, but the caller's comparer is passed on for same-tag
        /// field comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (PackagePathSettingResolution)obj;
            if (other != null)
            {
                int thisTag = _tag;
                int otherTag = other._tag;
                if (thisTag == otherTag)
                {
                    return PackagePathSettingComparers.CompareResolutionsWithComparer(comp, this, other, null);
                }
                return thisTag - otherTag;
            }
            return 1;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return PackagePathSettingComparers.GetResolutionHashCode(comp, this, null);
        }

        /// <summary>
        /// Sealed so no case can change hashing; routes through the comparer overload with F#'s
        /// generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Differing tags return false without calling the comparer, and so does a null argument.
        /// </summary>
        public bool Equals(PackagePathSettingResolution obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                if (_tag == obj._tag)
                {
                    return PackagePathSettingComparers.ResolutionsEqual(this, obj, comp, null);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Uses an as-cast, so an object of another type gives false rather than throwing as
        /// CompareTo(object) does.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as PackagePathSettingResolution;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Builds a new PrismSpecial with an empty string and Bottom depth on every read. Two reads
        /// are distinct references but compare Equal, because Equals checks fields rather than
        /// identity.
        /// </summary>
        public static PackagePathSettingResolution TopDown
        {
            get { return NewPrismSpecial("", PathRecursionDepth.Bottom); }
        }

        public PackagePathSettingResolutionKind Kind
        {
            get
            {
                switch (Tag)
                {
                    case 0:
                        return PackagePathSettingResolutionKind.PrismSpecial;
                    case 2:
                        return PackagePathSettingResolutionKind.WorkspaceFile;
                    case 3:
                        return PackagePathSettingResolutionKind.VSCodeUserSettings;
                    case 4:
                        return PackagePathSettingResolutionKind.Default;
                    default:
                        return PackagePathSettingResolutionKind.VSCodeUserSettings;
                }
            }
        }

        /// <summary>
        /// The two single-string cases are wrapped in a one-element list, so NewDefault("x").Result
        /// is ["x"]. The list cases return their stored list itself. ModuleVSCodeSettings is
        /// reached through the final cast after the other four types have been matched.
        /// </summary>
        public FSharpList<string> Result
        {
            get
            {
                switch (this)
                {
                    case PrismSpecial prismSpecial:
                        return FSharpList<string>.Cons(prismSpecial.item1, FSharpList<string>.Empty);
                    case WorkspaceFile workspaceFile:
                        return workspaceFile.item;
                    case VSCodeUserSettings userSettings:
                        return userSettings.item;
                    case Default defaultResolution:
                        return FSharpList<string>.Cons(defaultResolution.item, FSharpList<string>.Empty);
                    default:
                        return ((ModuleVSCodeSettings)this).item;
                }
            }
        }

        /// <summary>
        /// Shown by DebuggerDisplay on the base and on every nested class; tag 0 takes the default
        /// branch.
        /// </summary>
        public string Name
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return "VSCode Settings";
                    case 2:
                        return "Workspace File";
                    case 3:
                        return "VSCode User Settings";
                    case 4:
                        return "Default";
                    default:
                        return "Prism Special";
                }
            }
        }

        /// <summary>
        /// Only PrismSpecial carries a depth; every other case reports Bottom.
        /// </summary>
        public PathRecursionDepth SearchDepth
        {
            get
            {
                if (this is PrismSpecial prismSpecial)
                {
                    return prismSpecial.item2;
                }
                return PathRecursionDepth.Bottom;
            }
        }

        /// <summary>
        /// Equals the tag for every case, from PrismSpecial 0 through Default 4.
        /// </summary>
        public int Priority
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return 1;
                    case 2:
                        return 2;
                    case 3:
                        return 3;
                    case 4:
                        return 4;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Priority written over 4, for example "2/4" for WorkspaceFile.
        /// </summary>
        public string PriorityString
        {
            get
            {
                switch (Tag)
                {
                    case 1:
                        return "1/4";
                    case 2:
                        return "2/4";
                    case 3:
                        return "3/4";
                    case 4:
                        return "4/4";
                    default:
                        return "0/4";
                }
            }
        }

        /// <summary>
        /// The tag check runs first, so the tuple switch only sees pairs of the same case.
        /// </summary>
        public bool Equals(PackagePathSettingResolution obj)
        {
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }

            // List fields use F# structural equality element by element. String fields use static
            // string.Equals, which is ordinal and treats two nulls as equal. PrismSpecial needs
            // both its string and its depth to match.
            switch ((this, obj))
            {
                case (PrismSpecial left, PrismSpecial right):
                    if (string.Equals(left.item1, right.item1))
                    {
                        return left.item2.Equals(right.item2);
                    }
                    return false;
                case (ModuleVSCodeSettings left, ModuleVSCodeSettings right):
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(left.item, right.item);
                case (WorkspaceFile left, WorkspaceFile right):
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(left.item, right.item);
                case (VSCodeUserSettings left, VSCodeUserSettings right):
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(left.item, right.item);
                case (Default left, Default right):
                    return string.Equals(left.item, right.item);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sealed and routed to the typed overload, so every case shares one equality rule.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var other = obj as PackagePathSettingResolution;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Tag 0; the only case with two fields and the only source of a non-Bottom SearchDepth.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{Name}")]
        public class PrismSpecial : PackagePathSettingResolution
        {
            /// <summary>
            /// Internal fields are read directly by the base-class switches; the public Item
            /// properties expose the same values.
            /// </summary>
            internal readonly string item1;
            internal readonly PathRecursionDepth item2;

            internal PrismSpecial(string item1, PathRecursionDepth item2) : base(0)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            public string Item1
            {
                get { return item1; }
            }

            public PathRecursionDepth Item2
            {
                get { return item2; }
            }
        }

        /// <summary>
        /// Tag 1; Result returns this list as stored.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{Name}")]
        public class ModuleVSCodeSettings : PackagePathSettingResolution
        {
            internal readonly FSharpList<string> item;

            internal ModuleVSCodeSettings(FSharpList<string> item) : base(1)
            {
                this.item = item;
            }

            public FSharpList<string> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Tag 2; holds a list of strings like the other list cases.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{Name}")]
        public class WorkspaceFile : PackagePathSettingResolution
        {
            internal readonly FSharpList<string> item;

            internal WorkspaceFile(FSharpList<string> item) : base(2)
            {
                this.item = item;
            }

            public FSharpList<string> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Tag 3; same shape as WorkspaceFile but a separate case that compares unequal to it even
        /// with the same list.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{Name}")]
        public class VSCodeUserSettings : PackagePathSettingResolution
        {
            internal readonly FSharpList<string> item;

            internal VSCodeUserSettings(FSharpList<string> item) : base(3)
            {
                this.item = item;
            }

            public FSharpList<string> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Tag 4; its single string is wrapped in a one-element list by Result.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{Name}")]
        public class Default : PackagePathSettingResolution
        {
            internal readonly string item;

            internal Default(string item) : base(4)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }
    }
}

/*
 * Holds one workspace folder as an immutable value: a display name, a path string and a resolved
 * FilePath, all set once by the constructor and read through properties. Equality, hashing and
 * ordering all use the same three fields, so folders with equal fields act as the same key in
 * dictionaries, sets and sorted collections. Ordering compares name, then path, then absolute
 * path, and stops at the first difference. The overloads that take a comparer hand it on to the
 * FilePath. The plain overloads use the F# generic comparers. ToString prints the whole record
 * with F# %+A formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
namespace Vallavan.Workspace {

    [Serializable()]
    [DebuggerDisplay("{Name} in {Path} => {AbsolutePath}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WorkspaceFolder : IEquatable<WorkspaceFolder>, IComparable<WorkspaceFolder>, IComparable, IStructuralEquatable, IStructuralComparable {
        /// <summary>
        /// The type itself never writes these fields after the constructor, so a folder keeps its
        /// values for its whole life.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string path;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FilePath absolutePath;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name {
            [DebuggerNonUserCode]
            get {
                return name;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Path {
            [DebuggerNonUserCode]
            get {
                return path;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FilePath AbsolutePath {
            [DebuggerNonUserCode]
            get {
                return absolutePath;
            }
        }

        /// <summary>
        /// Stores the three arguments exactly as given with no checks. Name and path may be null,
        /// and the comparison, equality and hash members below each handle a null string.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceFolder))]
        public WorkspaceFolder(string name, string path, FilePath absolutePath) {
            this.name = name;
            this.path = path;
            this.absolutePath = absolutePath;
        }

        /// <summary>
        /// %+A lists every field with its name, which makes the output longer than the
        /// DebuggerDisplay text.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceFolder, string>>(new PrintfFormat<FSharpFunc<WorkspaceFolder, string>, Unit, string, string, WorkspaceFolder>("%+A")).Invoke(this);
        }

        public int CompareTo(WorkspaceFolder obj) {
            if (this == null) return obj == null ? 0 : -1;
            else {
                if (obj == null) return 1;
                else {
                    // Ordinal comparison works on UTF-16 code units. "Src" sorts before "lib"
                    // because 'S' (83) is below 'l' (108), and a null name sorts before any
                    // non-null one.
                    int x = string.CompareOrdinal(name, obj.name);
                    if (x < 0) return x;
                    else if (x > 0) return x;
                    else {
                        // Reached only when the names match exactly. The path breaks the tie in
                        // the same ordinal way.
                        x = string.CompareOrdinal(path, obj.path);
                        if (x < 0) return x;
                        else if (x > 0) return x;
                        else {
                            // Only when name and path both match does the FilePath decide, using
                            // the F# generic comparer.
                            var b = LanguagePrimitives.GenericComparer;
                            return absolutePath.CompareTo((object)(obj.absolutePath), b);
                        }
                    }
                }
            }
        }
        public int CompareTo(object obj) {
            return CompareTo((WorkspaceFolder)obj);
        }
        /// <summary>
        /// Same order as CompareTo(WorkspaceFolder), except the caller's comparer decides the
        /// FilePath step. An argument of another type fails at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            var that = (WorkspaceFolder)obj;
            if (this == null) return obj == null ? 0 : -1;
            else {
                if ((object)(WorkspaceFolder)obj == null) return 1;
                else {
                    int x = string.CompareOrdinal(name, that.name);
                    if (x < 0) return x;
                    else if (x > 0) return x;
                    else {
                        x = string.CompareOrdinal(path, that.path);
                        if (x < 0) return x;
                        else if (x > 0) return x;
                        else return absolutePath.CompareTo((object)(that.absolutePath), comp);
                    }
                }
            }
        }

        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                var num = 0;
                // Mixes in absolute path, then path, then name. Each step adds the field's hash to
                // the running value shifted left 6 and right 2, plus the fixed constant. Starting
                // from 0, the first step gives constant + hash(absolutePath).
                num = -1640531527 + (absolutePath.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                var x = path;
                // A null path or name adds 0 instead of a string hash, so null fields still hash
                // without throwing.
                num = -1640531527 + ((x == null ? 0 : x.GetHashCode()) + ((num << 6) + (num >> 2)));
                x = name;
                num = -1640531527 + ((x == null ? 0 : x.GetHashCode()) + ((num << 6) + (num >> 2)));
                return num;
            }
            else return 0;
        }
        public override sealed int GetHashCode() {
            // Routes through the F# generic equality comparer so the plain hash agrees with
            // structural comparisons.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(WorkspaceFolder obj, IEqualityComparer comp) {
            if (this == null) return obj == null;
            else {
                if (obj == null) return false;
                else {
                    // Name and path must match ordinally before the FilePath is asked, and the
                    // first mismatch returns false.
                    if (string.Equals(name, obj.name)) {
                        if (string.Equals(path, obj.path)) {
                            return absolutePath.Equals((object)(obj.absolutePath), comp);
                        }
                        else return false;
                    }
                    else return false;
                }
            }
        }
        public bool Equals(object obj, IEqualityComparer comp) {
            // A null or a non-WorkspaceFolder argument becomes null here, and comparing against
            // null gives false.
            var found = obj as WorkspaceFolder;
            return this.Equals(found, comp);
        }
        public bool Equals(WorkspaceFolder obj) {
            if (this == null) return obj == null;
            else {
                if (obj == null) return false;
                else {
                    if (string.Equals(name, obj.name)) {
                        // The plain overload relies on FilePath's own Equals, not on a passed
                        // comparer.
                        if (string.Equals(path, obj.path)) return absolutePath.Equals(obj.absolutePath);
                        else return false;
                    }
                    else return false;
                }
            }
        }
        public override sealed bool Equals(object obj) {
            var found = obj as WorkspaceFolder;
            return this.Equals(found);
        }
    }
}

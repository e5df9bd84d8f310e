/*
 * Represents one value out of twelve alternatives, called cases, each identified by an integer tag
 * from 0 to 11 stored in the base class. Five cases carry no data and are exposed as shared static
 * instances. The other seven are nested subclasses that each wrap one payload object passed to a
 * static New factory. Case tests read the tag, and every equality, ordering and hashing member
 * first handles nulls, then compares tags, and only for matching tags passes both values to the
 * VersionInfoComparers helpers in FileSystemHelpers. ToString and the debugger produce text
 * through F# printf-style formatting, and debugger proxies expose each payload.
 */
namespace Vallavan.FileSystem
{
    using Microsoft.FSharp.Core;
    using System;
    
    /// <summary>
    /// Serializable lets the base class take part in .NET serialization, and each case subclass
    /// carries the attribute too. RequireQualifiedAccess makes F# callers write VersionInfo.Branch
    /// rather than a bare case name. The CompilationMapping SumType flag marks the class as a union
    /// for F# reflection, which then finds its cases through the UnionCase indexes on the members
    /// below.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public class VersionInfo : global::System.IEquatable<global::Vallavan.FileSystem.VersionInfo>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.FileSystem.VersionInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number, fixed at construction because the field is readonly. Every IsX property,
        /// Tag and all comparison members read it. The values assigned in this file run from 0
        /// through 11, one per case, and the numeric order of these tags is the order in which
        /// different cases sort.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        
        /// <summary>
        /// DynamicDependency asks the IL trimmer to keep VersionInfo's fields, properties and
        /// nested types whenever this constructor is kept, so reflection over the union still finds
        /// its cases after trimming. The constructor is internal, so code outside the assembly gets
        /// values only from the static properties and New factories.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal VersionInfo(int _tag)
        {
            // Only the tag is stored here. Any payload lives in the subclass that called this
            // constructor with its own fixed case number.
            this._tag = _tag;
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'Repository'
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static global::Vallavan.FileSystem.VersionInfo Repository { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)] get => _unique_Repository; }
        
        /// <summary>
        /// Single shared instance for the Repository case, created once during type initialization
        /// with tag 0. The Repository property returns this same object on every call, so using a
        /// payload-free case never allocates.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.FileSystem.VersionInfo _unique_Repository = new global::Vallavan.FileSystem.VersionInfo(0);
        
        /// <summary>
        /// Returns true if this instance is the 'Repository' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsRepository
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // True only for tag 0. Every subclass passes a nonzero tag to the base
                // constructor, so no subclass instance reports true here.
                return (this._tag == 0);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'Branch'
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static global::Vallavan.FileSystem.VersionInfo NewBranch(global::BranchData<string, string, string> item)
        {
            // Wraps the payload in a new Branch subclass whose constructor sets tag 1. Each call
            // allocates a fresh object. The class declares no == operator, so two Branch values
            // built from the same payload are different references under ==, and only Equals
            // compares their contents.
            return new Branch(item);
        }
        
        /// <summary>
        /// Returns true if this instance is the 'Branch' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsBranch
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag test only. A caller that gets true can cast to VersionInfo.Branch to read
                // Item.
                return (this._tag == 1);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'WorkTreee'
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static global::Vallavan.FileSystem.VersionInfo NewWorkTreee(global::WorkTreeData<bool, string, string> item)
        {
            // Allocates a WorkTreee wrapper with tag 2 around the given payload, which is stored
            // without inspection.
            return new WorkTreee(item);
        }
        
        /// <summary>
        /// Returns true if this instance is the 'WorkTreee' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsWorkTreee
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag 2 matches only WorkTreee instances, because the WorkTreee constructor is the
                // one place in this file that passes 2 to the base.
                return (this._tag == 2);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'Stash'
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        public static global::Vallavan.FileSystem.VersionInfo NewStash(global::StashData<string> item)
        {
            // Creates the tag-3 Stash case around the payload. Like every New factory here it
            // returns the base type, so callers must test IsStash or type-check the value before
            // they can reach Item.
            return new Stash(item);
        }
        
        /// <summary>
        /// Returns true if this instance is the 'Stash' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsStash
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Compares against 3, the number the Stash constructor passes to the base.
                return (this._tag == 3);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'Commit'
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        public static global::Vallavan.FileSystem.VersionInfo NewCommit(global::CommitData<global::Vallavan.FileSystem.VersionSignature, global::Vallavan.FileSystem.VersionSignature, string, string, string> item)
        {
            // Builds the tag-4 Commit case. Its payload type takes VersionSignature twice plus
            // three strings as type arguments, and the whole payload is held as one field.
            return new Commit(item);
        }
        
        /// <summary>
        /// Returns true if this instance is the 'Commit' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsCommit
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag 4 check. Reading the payload afterwards needs a cast to VersionInfo.Commit.
                return (this._tag == 4);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'Tree'
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        public static global::Vallavan.FileSystem.VersionInfo NewTree(global::TreeData<string> item)
        {
            // Returns a new Tree subclass that carries tag 5 and the given payload.
            return new Tree(item);
        }
        
        /// <summary>
        /// Returns true if this instance is the 'Tree' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsTree
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Only values built by NewTree, or by the internal Tree constructor, carry tag 5.
                return (this._tag == 5);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'File'
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        public static global::Vallavan.FileSystem.VersionInfo NewFile(global::FileData<string, string, string, string> item)
        {
            // Returns a new File case with tag 6. Inside VersionInfo, the name File refers to the
            // nested case class, which hides any outer type with the same name.
            return new File(item);
        }
        
        /// <summary>
        /// Returns true if this instance is the 'File' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsFile
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag 6 identifies the File case.
                return (this._tag == 6);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'OtherTreeEntry'
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
        public static global::Vallavan.FileSystem.VersionInfo NewOtherTreeEntry(global::OtherTreeData<string> item)
        {
            // Wraps the payload in the tag-7 OtherTreeEntry subclass. This is the last of the
            // seven cases that carry data.
            return new OtherTreeEntry(item);
        }
        
        /// <summary>
        /// Returns true if this instance is the 'OtherTreeEntry' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsOtherTreeEntry
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag 7 check. Higher tags belong only to payload-free cases.
                return (this._tag == 7);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'WorkTreeList'
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
        public static global::Vallavan.FileSystem.VersionInfo WorkTreeList { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)] get => _unique_WorkTreeList; }
        
        /// <summary>
        /// Shared instance for WorkTreeList with tag 8. Like the other payload-free cases it is a
        /// plain VersionInfo, not a subclass, so a type test against any nested case class is false
        /// for it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.FileSystem.VersionInfo _unique_WorkTreeList = new global::Vallavan.FileSystem.VersionInfo(8);
        
        /// <summary>
        /// Returns true if this instance is the 'WorkTreeList' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsWorkTreeList
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag 8 is the first tag after the seven payload cases. The payload-free cases are
                // not contiguous: Repository sits at 0 while the list cases take 8 to 11. That
                // placement decides where they fall when different cases are sorted.
                return (this._tag == 8);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'StashList'
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
        public static global::Vallavan.FileSystem.VersionInfo StashList { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)] get => _unique_StashList; }
        
        /// <summary>
        /// Shared StashList instance with tag 9. The property above returns it unchanged on every
        /// read.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.FileSystem.VersionInfo _unique_StashList = new global::Vallavan.FileSystem.VersionInfo(9);
        
        /// <summary>
        /// Returns true if this instance is the 'StashList' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsStashList
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag 9 matches only StashList.
                return (this._tag == 9);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'CommitList'
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
        public static global::Vallavan.FileSystem.VersionInfo CommitList { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)] get => _unique_CommitList; }
        
        /// <summary>
        /// Shared CommitList instance with tag 10. It is built at type initialization like the
        /// other payload-free singletons.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.FileSystem.VersionInfo _unique_CommitList = new global::Vallavan.FileSystem.VersionInfo(10);
        
        /// <summary>
        /// Returns true if this instance is the 'CommitList' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsCommitList
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag 10 identifies CommitList.
                return (this._tag == 10);
            }
        }
        
        /// <summary>
        /// This instance corresponds to the F# union case 'BranchList'
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
        public static global::Vallavan.FileSystem.VersionInfo BranchList { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)] get => _unique_BranchList; }
        
        /// <summary>
        /// Shared BranchList instance with tag 11, the highest tag assigned in this file. It
        /// therefore sorts after every other case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.FileSystem.VersionInfo _unique_BranchList = new global::Vallavan.FileSystem.VersionInfo(11);
        
        /// <summary>
        /// Returns true if this instance is the 'BranchList' case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public bool IsBranchList
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Tag 11 identifies BranchList.
                return (this._tag == 11);
            }
        }
        
        /// <summary>
        /// The value tag associated with this 'or' literal value
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                // Exposes the raw case number so callers can switch on one integer instead of
                // testing each IsX property. For example, a Commit yields 4 and BranchList yields
                // 11.
                return this._tag;
            }
        }
        
        /// <summary>
        /// Called through the DebuggerDisplay attribute on the class and on each case subclass. The
        /// nq specifier makes the debugger show the returned text without surrounding quotes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal object __DebugDisplay()
        {
            // The format string is turned into a function from VersionInfo to string, and Invoke
            // applies it to this instance. It uses a different format string from ToString, so the
            // debugger text and ToString output need not match.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.VersionInfo, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.VersionInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        
        /// <summary>
        /// Prints and stuff
        /// </summary>
        public override string ToString()
        {
            // Formats with F#'s %A structured printer and the + flag. The printer inspects the
            // value at run time, so the output follows the case name and the contents of Item
            // rather than any text stored in the object.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.VersionInfo, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.FileSystem.VersionInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.FileSystem.VersionInfo>("%+A")).Invoke(this);
        }
        
        /// <summary>
        /// Implements the contract for System.IComparable 1
        /// </summary>
        public int CompareTo(global::Vallavan.FileSystem.VersionInfo obj)
        {
            // Handles a null receiver first: two nulls compare equal (0), and null sorts before
            // any value (-1).
            if (this is null)
            {
                return (obj is null) ? 0 : -1;
            }
            // A non-null receiver sorts after a null argument and returns 1, so nulls collect at
            // the start of an ascending sort.
            if (obj is null)
            {
                return 1;
            }
            // Both tags are read so that the case order alone decides the result whenever the
            // cases differ.
            int num = this._tag;
            int num2;
            num2 = obj._tag;
            // For different cases the tag difference is returned. For example, Repository (0)
            // against Commit (4) gives 0 - 4 = -4, so Repository sorts first. With the tags used
            // here lying in 0..11, the difference stays between -11 and 11. For the same case,
            // payload ordering goes to CompareVersionInfo with null as its third argument.
            return (num == num2) ? global::FileSystemHelpers.VersionInfoComparers.CompareVersionInfo(this, obj, null) : num - num2;
        }
        
        /// <summary>
        /// Implements the contract for System.IComparable 2
        /// </summary>
        public int CompareTo(object obj)
        {
             // The cast passes a null argument on as a null VersionInfo, so a non-null receiver
             // returns 1. An object of any other type throws InvalidCastException before any
             // comparison happens.
             return this.CompareTo((global::Vallavan.FileSystem.VersionInfo) obj);
             }
        
        /// <summary>
        /// Implements the contract for System.Collections.IStructuralComparable
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // Same cast rule as CompareTo(object): null passes through, and other types throw
            // InvalidCastException.
            global::Vallavan.FileSystem.VersionInfo obj2 = (global::Vallavan.FileSystem.VersionInfo) obj;
            // Null handling matches the generic CompareTo, so both overloads put nulls in the same
            // place.
            if (this is null)
            {
                return (obj2 is null) ? 0 : -1;
            }
            if (obj2 is null)
            {
                return 1;
            }
            // Tags are read exactly as in the generic overload, so cross-case ordering is the same
            // whichever comparer is supplied.
            int num = this._tag;
            int num2;
            num2 = obj2._tag;
            // Equal tags go to CompareVersionInfoWith with the caller's comparer as the first
            // argument, so payload ordering can follow comp instead of the path used by the
            // one-argument overloads.
            return (num == num2) ? global::FileSystemHelpers.VersionInfoComparers.CompareVersionInfoWith(comp, this, obj2, null) : num - num2;
        }
        
        /// <summary>
        /// Implements the contract for System.Collections.IStructuralEquatable
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            // A null receiver hashes to 0. Otherwise hashing is passed to the helper with the
            // supplied comparer, and the helper decides how the tag and payload feed the result.
            return (this is null) ? 0 : global::FileSystemHelpers.VersionInfoComparers.GetVersionInfoHashCode(comp, this, null);
        }
        
        /// <summary>
        /// Implements the contract for System.Object
        /// </summary>
        public sealed override int GetHashCode()
        {
            // Object hashing reuses the comparer-based overload with F#'s generic equality
            // comparer. Dictionary and HashSet keys that use default equality therefore hash
            // through the same helper as structural hashing.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// Compares this instance with another VersionInfo for equality using the given comparer
        /// </summary>
        public bool Equals(global::Vallavan.FileSystem.VersionInfo obj, global::System.Collections.IEqualityComparer comp)
        {
            // Two nulls are equal; a null receiver never equals a non-null value.
            if (this is null)
            {
                return obj is null;
            }
            // A non-null receiver is never equal to null.
            if (obj is null)
            {
                return false;
            }
            // Tags are compared before any payload work.
            int num = this._tag;
            int num2;
            num2 = obj._tag;
            // Unequal tags end the check with false before the helper is called, so
            // EqualsVersionInfoWith only ever sees two values of the same case. Commit against
            // Tree (4 against 5) returns false at once.
            return (num == num2) && global::FileSystemHelpers.VersionInfoComparers.EqualsVersionInfoWith(this, obj, comp, null);
        }
        
        /// <summary>
        /// Implements the contract for System.Collections.IStructuralEquatable
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            // The pattern accepts VersionInfo and any nested case subclass. Null and unrelated
            // types fail the match.
            if (obj is global::Vallavan.FileSystem.VersionInfo obj2)
            {
                return this.Equals(obj2, comp);
            }
            else
            {
                // Values of other types, and null, are never equal to a VersionInfo here.
                return false;
            }
        }
        
        /// <summary>
        /// Implements the contract for System.Collections.Generic.IEquatable
        /// </summary>
        public bool Equals(global::Vallavan.FileSystem.VersionInfo obj)
        {
            // Same null rules as the comparer-based Equals.
            if (this is null)
            {
                return obj is null;
            }
            if (obj is null)
            {
                return false;
            }
            // The tag check again comes first, so a case mismatch costs one integer comparison.
            int num = this._tag;
            int num2;
            num2 = obj._tag;
            // Matching tags go to EqualsVersionInfoDefault, which gets no comparer. Payload
            // equality here follows that helper's own rules rather than a comparer chosen by the
            // caller.
            return (num == num2) && global::FileSystemHelpers.VersionInfoComparers.EqualsVersionInfoDefault(this, obj, null);
        }
        
        /// <summary>
        /// Implements the contract for System.Object
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            // This is the path that collections and object.Equals callers take. It narrows the
            // argument and reuses the typed Equals.
            if (obj is global::Vallavan.FileSystem.VersionInfo obj2)
            {
                return this.Equals(obj2);
            }
            else
            {
                // Null or a non-VersionInfo argument yields false rather than throwing, unlike the
                // CompareTo(object) cast.
                return false;
            }
        }
        
        /// <summary>
        /// VersionInfo.Branch
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(BranchDebugView))]
        [global::System.Serializable()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public class Branch : global::Vallavan.FileSystem.VersionInfo
        {
            /// <summary>
            /// Payload for the Branch case, set once in the constructor and read through Item and
            /// BranchDebugView. It is hidden from the debugger's field list because the proxy shows
            /// it instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::BranchData<string, string, string> item;
            
            /// <summary>
            /// Keeps VersionInfo's fields and properties during trimming whenever this constructor
            /// survives. The constructor is internal, so outside code reaches it only through
            /// VersionInfo.NewBranch.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Branch(global::BranchData<string, string, string> item) : 
                    base(1)
            {
                // base(1) has already set the tag before this assignment runs.
                this.item = item;
            }
            
            /// <summary>
            /// Field, 1, 0 marks this property as field 0 of case 1, which lets F# reflection read
            /// the payload when it takes a Branch apart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public global::BranchData<string, string, string> Item =>
                this.item;
        }
        
        /// <summary>
        /// VersionInfo.WorkTreee
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(WorkTreeeDebugView))]
        [global::System.Serializable()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public class WorkTreee : global::Vallavan.FileSystem.VersionInfo
        {
            /// <summary>
            /// Payload of the WorkTreee case, readonly after construction and shown in the debugger
            /// through WorkTreeeDebugView.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::WorkTreeData<bool, string, string> item;
            
            /// <summary>
            /// Trimming hint matching the one on the other case constructors. Outside code reaches
            /// this constructor only through NewWorkTreee.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal WorkTreee(global::WorkTreeData<bool, string, string> item) : 
                    base(2)
            {
                // Stores the payload after base(2) has fixed the tag.
                this.item = item;
            }
            
            /// <summary>
            /// Maps this property to field 0 of case 2 for F# reflection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            public global::WorkTreeData<bool, string, string> Item =>
                this.item;
        }
        
        /// <summary>
        /// VersionInfo.Stash
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(StashDebugView))]
        [global::System.Serializable()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public class Stash : global::Vallavan.FileSystem.VersionInfo
        {
            /// <summary>
            /// Payload of the Stash case, set once and exposed through Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::StashData<string> item;
            
            /// <summary>
            /// Same trimming hint as the other case constructors. Outside code reaches this
            /// constructor through NewStash.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Stash(global::StashData<string> item) : 
                    base(3)
            {
                // The tag is already 3 from base(3) when the payload is stored.
                this.item = item;
            }
            
            /// <summary>
            /// Field 0 of case 3 for F# reflection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            public global::StashData<string> Item =>
                this.item;
        }
        
        /// <summary>
        /// VersionInfo.Commit
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(CommitDebugView))]
        [global::System.Serializable()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public class Commit : global::Vallavan.FileSystem.VersionInfo
        {
            /// <summary>
            /// Payload of the Commit case. It holds every Commit detail as one object, so the
            /// comparison helpers are what look inside it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::CommitData<global::Vallavan.FileSystem.VersionSignature, global::Vallavan.FileSystem.VersionSignature, string, string, string> item;
            
            /// <summary>
            /// Trimming hint as on the other constructors. Outside code reaches this constructor
            /// only through NewCommit.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Commit(global::CommitData<global::Vallavan.FileSystem.VersionSignature, global::Vallavan.FileSystem.VersionSignature, string, string, string> item) : 
                    base(4)
            {
                // Stores the payload after base(4) has set the tag.
                this.item = item;
            }
            
            /// <summary>
            /// Field 0 of case 4 for F# reflection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            public global::CommitData<global::Vallavan.FileSystem.VersionSignature, global::Vallavan.FileSystem.VersionSignature, string, string, string> Item =>
                this.item;
        }
        
        /// <summary>
        /// VersionInfo.Tree
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(TreeDebugView))]
        [global::System.Serializable()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public class Tree : global::Vallavan.FileSystem.VersionInfo
        {
            /// <summary>
            /// Payload of the Tree case, readonly after construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::TreeData<string> item;
            
            /// <summary>
            /// Trimming hint as for the other cases. Outside code reaches this constructor through
            /// NewTree.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Tree(global::TreeData<string> item) : 
                    base(5)
            {
                // Stores the payload after base(5) has fixed the tag.
                this.item = item;
            }
            
            /// <summary>
            /// Field 0 of case 5 for F# reflection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            public global::TreeData<string> Item =>
                this.item;
        }
        
        /// <summary>
        /// VersionInfo.File
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(FileDebugView))]
        [global::System.Serializable()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public class File : global::Vallavan.FileSystem.VersionInfo
        {
            /// <summary>
            /// Payload of the File case, held as one readonly object.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::FileData<string, string, string, string> item;
            
            /// <summary>
            /// Trimming hint matching the other cases. Outside code reaches this constructor
            /// through NewFile.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal File(global::FileData<string, string, string, string> item) : 
                    base(6)
            {
                // The tag is already 6 when the payload is assigned.
                this.item = item;
            }
            
            /// <summary>
            /// Field 0 of case 6 for F# reflection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            public global::FileData<string, string, string, string> Item =>
                this.item;
        }
        
        /// <summary>
        /// VersionInfo.OtherTreeEntry
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(OtherTreeEntryDebugView))]
        [global::System.Serializable()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public class OtherTreeEntry : global::Vallavan.FileSystem.VersionInfo
        {
            /// <summary>
            /// Payload of the OtherTreeEntry case, set once and never replaced.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::OtherTreeData<string> item;
            
            /// <summary>
            /// Same trimming hint. Outside code reaches this constructor through NewOtherTreeEntry.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal OtherTreeEntry(global::OtherTreeData<string> item) : 
                    base(7)
            {
                // Stores the payload after base(7) has set the tag.
                this.item = item;
            }
            
            /// <summary>
            /// Field 0 of case 7 for F# reflection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
            public global::OtherTreeData<string> Item =>
                this.item;
        }
        
        /// <summary>
        /// Debugger proxy named by DebuggerTypeProxy on Branch. The debugger creates it with the
        /// Branch being inspected and shows the proxy's public members instead of the raw object.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal class BranchDebugView
        {
            /// <summary>
            /// Hidden so the expanded view shows only Item, not the wrapped object as well.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.VersionInfo.Branch _obj;
            
            /// <summary>
            /// Called by the debugger with the inspected Branch. It stores the reference and copies
            /// nothing out of it.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public BranchDebugView(global::Vallavan.FileSystem.VersionInfo.Branch obj)
            {
                this._obj = obj;
            }
            
            /// <summary>
            /// Reads the internal item field directly, so the debugger shows the payload even
            /// though the field itself is marked never browsable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public global::BranchData<string, string, string> Item =>
                this._obj.item;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal class WorkTreeeDebugView
        {
            /// <summary>
            /// Wrapped WorkTreee, hidden so only its payload appears in the expanded view.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.VersionInfo.WorkTreee _obj;
            
            /// <summary>
            /// The debugger calls this constructor with the inspected WorkTreee.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public WorkTreeeDebugView(global::Vallavan.FileSystem.VersionInfo.WorkTreee obj)
            {
                this._obj = obj;
            }
            
            /// <summary>
            /// Shows the WorkTreee payload under the name Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            public global::WorkTreeData<bool, string, string> Item =>
                this._obj.item;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal class StashDebugView
        {
            /// <summary>
            /// Wrapped Stash, hidden from the proxy's own view.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.VersionInfo.Stash _obj;
            
            /// <summary>
            /// Receives the Stash being inspected.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public StashDebugView(global::Vallavan.FileSystem.VersionInfo.Stash obj)
            {
                this._obj = obj;
            }
            
            /// <summary>
            /// Surfaces the Stash payload in the debugger.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            public global::StashData<string> Item =>
                this._obj.item;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal class CommitDebugView
        {
            /// <summary>
            /// Wrapped Commit, hidden so the view is not nested one level deeper.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.VersionInfo.Commit _obj;
            
            /// <summary>
            /// Receives the Commit being inspected.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public CommitDebugView(global::Vallavan.FileSystem.VersionInfo.Commit obj)
            {
                this._obj = obj;
            }
            
            /// <summary>
            /// Surfaces the Commit payload, with its signature and string parts, as one Item node.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            public global::CommitData<global::Vallavan.FileSystem.VersionSignature, global::Vallavan.FileSystem.VersionSignature, string, string, string> Item =>
                this._obj.item;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal class TreeDebugView
        {
            /// <summary>
            /// Wrapped Tree, hidden from the expanded view.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.VersionInfo.Tree _obj;
            
            /// <summary>
            /// Receives the Tree being inspected.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TreeDebugView(global::Vallavan.FileSystem.VersionInfo.Tree obj)
            {
                this._obj = obj;
            }
            
            /// <summary>
            /// Shows the Tree payload as Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            public global::TreeData<string> Item =>
                this._obj.item;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal class FileDebugView
        {
            /// <summary>
            /// Wrapped File, hidden from the expanded view.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.VersionInfo.File _obj;
            
            /// <summary>
            /// Receives the File being inspected.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FileDebugView(global::Vallavan.FileSystem.VersionInfo.File obj)
            {
                this._obj = obj;
            }
            
            /// <summary>
            /// Shows the File payload as Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            public global::FileData<string, string, string, string> Item =>
                this._obj.item;
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        internal class OtherTreeEntryDebugView
        {
            /// <summary>
            /// Wrapped OtherTreeEntry, hidden from the expanded view.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Vallavan.FileSystem.VersionInfo.OtherTreeEntry _obj;
            
            /// <summary>
            /// Receives the OtherTreeEntry being inspected. Payload-free cases have no proxy
            /// because there is nothing to expand.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.FileSystem.VersionInfo))]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public OtherTreeEntryDebugView(global::Vallavan.FileSystem.VersionInfo.OtherTreeEntry obj)
            {
                this._obj = obj;
            }
            
            /// <summary>
            /// Shows the OtherTreeEntry payload as Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
            public global::OtherTreeData<string> Item =>
                this._obj.item;
        }
    }
}

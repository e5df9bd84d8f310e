/*
 * Defines a small value type naming a fixed set of action areas plus an open-ended numbered
 * category, stored as an integer tag (0 to 10) with one integer payload. Ten static properties and
 * the NewIndexed factory build values, and the Is* properties and Tag read the case back.
 * Equality, hashing and ordering all test the tag first and look at the payload only for the
 * Indexed case. Index and AreaName turn a value into a numeric position and a display name, and
 * All exposes a sequence of values.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

/// <summary>
/// Tagged struct whose default value has tag 0, so default(KnownActionArea) and an uninitialised
/// field both read as Creation rather than as an empty or invalid value.
/// </summary>
[StructAttribute]
[CompilationMapping(SourceConstructFlags.SumType)]
[Serializable]
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
public struct KnownActionArea : IEquatable<KnownActionArea>, IStructuralEquatable, IComparable<KnownActionArea>, IComparable, System.Collections.IStructuralComparable
{
    /// <summary>
    /// Payload for the Indexed case (tag 10). The other cases never set it, so it stays 0 for them,
    /// and equality and hashing ignore it there.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int item;

    /// <summary>
    /// Case discriminator: 0 Creation, 1 Processing, 2 Navigation, 3 Reporting, 4 Promoted, 5
    /// Prompting, 6 PromptGuide, 7 New, 8 Process, 9 Report, 10 Indexed. Ordering follows these
    /// numbers.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int _tag;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea Creation
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            // Each payload-free case gets a fresh struct through the tag-only constructor, so two
            // Creation values are equal by value and share no identity.
            return new KnownActionArea(0);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsCreation
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 0;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea Processing
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(1);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsProcessing
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 1;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea Navigation
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(2);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsNavigation
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 2;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea Reporting
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(3);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsReporting
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 3;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea Promoted
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(4);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPromoted
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 4;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea Prompting
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(5);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPrompting
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 5;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea PromptGuide
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(6);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPromptGuide
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 6;
        }
    }
    
    /// <summary>
    /// The New, Process and Report cases keep their own tags 7 to 9, but Index maps them to
    /// positions 1 to 3.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea New
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(7);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsNew
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 7;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea Process
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(8);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsProcess
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 8;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static KnownActionArea Report
    {
        
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return new KnownActionArea(9);
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsReport
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 9;
        }
    }
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    public static KnownActionArea NewIndexed(int item)
    {
        // Starts from the default value so every field has a known value before the tag and
        // payload are set.
        KnownActionArea result = default(KnownActionArea);
        result._tag = 10;
        // No range check is made: zero, negative or very large numbers are all stored as given and
        // later appear unchanged in Index and AreaName.
        result.item = item;
        return result;
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsIndexed
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 10;
        }
    }
    
    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(KnownActionArea))]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal KnownActionArea(int _tag)
    {
        this._tag = _tag;
    }
    
    /// <summary>
    /// Returns the stored payload whatever the case, so for every case other than Indexed it reads
    /// 0. Check IsIndexed before trusting it.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
    public int Item
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this.item;
        }
    }
    
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Tag
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag;
        }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay()
    {
        // Backs the DebuggerDisplay attribute on the type, which calls this method by name, so
        // renaming it breaks the debugger view.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<KnownActionArea, string>>(new PrintfFormat<FSharpFunc<KnownActionArea, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    
    public override string ToString()
    {
        // Formats with the structured %+A printer, so the text shows the case name and, for
        // Indexed, its number. It is not the same as AreaName.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<KnownActionArea, string>>(new PrintfFormat<FSharpFunc<KnownActionArea, string>, Unit, string, string, KnownActionArea>("%+A")).Invoke(this);
    }
    
    public int CompareTo(KnownActionArea obj)
    {
        // Orders by tag first, so every value of a lower case sorts before every value of a higher
        // one. For example, Navigation (2) against New (7) returns 2 - 7 = -5. Subtracting cannot
        // overflow because tags stay between 0 and 10.
        int pairwise = this._tag;
        int x = obj._tag;
        if (pairwise == x)
        {
            switch (this.Tag)
            {
                case 10:
                    // Two Indexed values are ordered by payload. Indexed 3 against Indexed 5 gives
                    // a negative result, and equal payloads give 0.
                    return LanguagePrimitives.GenericComparer.Compare((object)this.item, (object)obj.item);
                default:
                    // Same payload-free case on both sides, so the values are equal.
                    return 0;
            }
        }
        else
        {
            return pairwise - x;
        }
    }
    
    public int CompareTo(object obj)
    {
        // Casts without a type check, so a null argument or a value of another type throws instead
        // of returning a result.
        return this.CompareTo((KnownActionArea)obj);
    }
    
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        // The supplied comparer is never consulted. Ordering is the same tag-then-payload rule as
        // the typed CompareTo.
        KnownActionArea obj2 = (KnownActionArea)obj;
        int thisTag = this._tag;
        int obj3 = obj2._tag;
        if (thisTag == obj3)
        {
            switch (this.Tag)
            {
                case 10:
                    // Gives exactly -1, 0 or 1 from two comparisons, which avoids overflow from
                    // subtracting payloads. For example, Indexed int.MinValue against Indexed 1
                    // yields 0 - 1 = -1.
                    return (this.item > obj2.item ? 1 : 0) - (this.item < obj2.item ? 1 : 0);
                default:
                    return 0;
            }
        }
        else
        {
            return thisTag - obj3;
        }
    }
    
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        // The comparer argument is unused, so the hash depends only on the tag and, for Indexed,
        // the payload.
        int num = 0;
        if (this.Tag == 10)
        {
            num = 10;
            // Mixes the tag into the payload: (10 << 6) + (10 >> 2) = 640 + 2 = 642, so for
            // payload 5 the hash is -1640531527 + 647 = -1640530880. Overflow simply wraps, since
            // the arithmetic is unchecked.
            num = -1640531527 + (this.item + ((num << 6) + (num >> 2)));
            return num;
        }
        else
        {
            // A payload-free case hashes to its own tag, for example Report to 9. This matches
            // Equals, which treats all values of such a case as equal.
            return this._tag;
        }
    }
    
    public override int GetHashCode()
    {
        // Delegates to the comparer overload so both hash entry points agree, which dictionaries
        // and sets depend on.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    public bool Equals(KnownActionArea obj, System.Collections.IEqualityComparer comp)
    {
        // Same rule as the typed Equals below: the tags must match, and the payload matters only
        // for Indexed. The comparer argument is ignored.
        int pairwise = this._tag;
        int x = obj._tag;
        if (pairwise == x)
        {
            switch (this.Tag)
            {
                case 10:
                    return this.item == obj.item;
                default:
                    return true;
            }
        }
        else
        {
            return false;
        }
    }
    
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        // A null argument or any other type fails the type test and yields false rather than
        // throwing, unlike CompareTo(object).
        if (obj is KnownActionArea)
        {
            KnownActionArea obj2 = (KnownActionArea)obj;
            return this.Equals(obj2, comp);
        }
        return false;
    }
    
    public static System.Collections.Generic.IEnumerable<KnownActionArea> All
    {
        get
        {
            // Seeds the sequence with the default value, which is Creation, together with two null
            // arguments and a zero count. What it enumerates is decided by the
            // KnownActionAreaSequence type.
            var output = default(KnownActionArea);
            return new GraphTraversal.AreaSequences.KnownActionAreaSequence(null, null, 0, output);
        }
    }
    
    public FSharpValueOption<int> Index
    {
        get
        {
            // Only New, Process, Report and Indexed have a position. New, Process and Report map
            // to 1, 2 and 3, and Indexed passes its payload through, so Indexed 4 gives ValueSome
            // 4.
            if (Tag is 7)
            {
                return FSharpValueOption<int>.NewValueSome(1);
            }
            else if (Tag is 8)
            {
                return FSharpValueOption<int>.NewValueSome(2);
            }
            else if (Tag is 9)
            {
                return FSharpValueOption<int>.NewValueSome(3);
            }
            else if (Tag is 10)
            {
                // Because New already maps to 1, Indexed 1 also yields ValueSome 1. Index alone
                // cannot tell the two apart, while Equals can.
                return FSharpValueOption<int>.NewValueSome(this.item);
            }
            else
            {
                // Creation and the five tags 1 to 6 have no position and return ValueNone instead
                // of a sentinel number.
                return FSharpValueOption<int>.ValueNone;
            }
        }
    }
    
    public string AreaName
    {
        get
        {
            // Tags 1 to 6 return their case names unchanged, while 7 to 9 gain a Category_ prefix.
            if (Tag is 1)
            {
                return "Processing";
            }
            else if (Tag is 2)
            {
                return "Navigation";
            }
            else if (Tag is 3)
            {
                return "Reporting";
            }
            else if (Tag is 4)
            {
                return "Promoted";
            }
            else if (Tag is 5)
            {
                return "Prompting";
            }
            else if (Tag is 6)
            {
                return "PromptGuide";
            }
            else if (Tag is 7)
            {
                return "Category_New";
            }
            else if (Tag is 8)
            {
                return "Category_Process";
            }
            else if (Tag is 9)
            {
                return "Category_Report";
            }
            else if (Tag is 10)
            {
                var idx = this.item;
                // Builds the name from the payload as written, so Indexed 12 gives
                // Category_Category12 and Indexed -3 gives Category_Category-3.
                return ($"Category_Category{idx}");
            }
            else
            {
                // Reached for tag 0, which is Creation and also the default struct value, and for
                // any tag outside 1 to 10.
                return "Creation";
            }
        }
    }
    
    public bool Equals(KnownActionArea obj)
    {
        // Matching tags decide equality for payload-free cases. Different tags are never equal,
        // even where Index gives the same number, as for New and Indexed 1.
        int pairwise = this._tag;
        int x = obj._tag;
        if (pairwise == x)
        {
            switch (this.Tag)
            {
                case 10:
                    // Indexed values are equal only when their payloads match, so Indexed 2
                    // differs from Indexed 3.
                    return this.item == obj.item;
                default:
                    return true;
            }
        }
        else
        {
            return false;
        }
    }
    
    public override bool Equals(object obj)
    {
        // Uses a type test before the unboxing cast so mismatched or null objects return false.
        // Combined with GetHashCode, this keeps equal values in the same hash bucket.
        if (obj is KnownActionArea)
        {
            return this.Equals((KnownActionArea)obj);
        }
        return false;
    }
}

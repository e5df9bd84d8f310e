/*
 * Defines two value-like types for reporting load progress. LoadPhase is a three-case union whose
 * cases are shared singletons told apart by an integer tag. LoadProgress is a record of a
 * LoadStage, a scan count and flag, parse and index ProgressIndex values, and a failure count.
 * Both types implement equality, hashing and ordering field by field through FSharp.Core
 * comparers, and both format themselves with F# printf patterns. LoadProgress starts from Initial
 * and folds its fields into one Fraction for display, and IsIndeterminate tells when that fraction
 * comes only from the stage.
 */
#pragma warning disable 1182

namespace Vallavan.Index
{
    using global::Microsoft.FSharp.Core;
    using global::Vallavan.Basis;
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    /// <summary>
    /// Three-case union in which each case is one static instance holding a tag of 0, 1 or 2.
    /// Equality, hashing and ordering all reduce to that tag, so two instances with the same tag
    /// behave as the same case even if they are different objects. The constructor is internal, so
    /// outside code can only obtain the three cached cases.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [RequireQualifiedAccess()]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public sealed class LoadPhase : IEquatable<LoadPhase>, IStructuralEquatable, IComparable<LoadPhase>, global::System.IComparable, IStructuralComparable
    {
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LoadPhase Loading
        {
            // Union case 0, returned as the cached instance so reading it never allocates.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]
            get
            {
                return _unique_Loading;
            }
        }
        
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLoading
        {
            [DebuggerNonUserCode]
            get
            {
                // Cases are recognised only through the tag, so this test stays correct even for
                // an instance that is not the cached singleton.
                return this.Tag == 0;
            }
        }
        
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LoadPhase Parsing
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1), DebuggerNonUserCode]
            get
            {
                return _unique_Parsing;
            }
        }
        
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsParsing
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }
        
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LoadPhase Indexing
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2), DebuggerNonUserCode]
            get
            {
                return _unique_Indexing;
            }
        }
        
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIndexing
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }
        
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Index.LoadPhase))]
        [DebuggerNonUserCode]
        internal LoadPhase(int _tag)
        {
            // The three static fields below create the instances with tags 0, 1 and 2. The tag
            // order set here is also the sort order that CompareTo uses.
            this._tag = _tag;
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LoadPhase _unique_Loading = new Vallavan.Index.LoadPhase(0);
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LoadPhase _unique_Parsing = new Vallavan.Index.LoadPhase(1);
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LoadPhase _unique_Indexing = new Vallavan.Index.LoadPhase(2);
        
        /// <summary>
        /// Exposes the raw case number. Callers can switch on it, as LoadProgress.Fraction does for
        /// LoadStage.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }
        
        /// <summary>
        /// Called through the DebuggerDisplay attribute, where ",nq" drops the quotes. The "%+0.8A"
        /// pattern limits how deeply the structured printer expands the value.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Index.LoadPhase, string
            >>(new PrintfFormat
            <FSharpFunc<Vallavan.Index.LoadPhase, string
            >, Unit, string, string, string
            >("%+0.8A")).Invoke(this);
        }
        
        /// <summary>
        /// Uses F# structured formatting, which for a case without fields prints the case name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Index.LoadPhase, string
            >>(new PrintfFormat
            <FSharpFunc<Vallavan.Index.LoadPhase, string
            >, Unit, string, string, LoadPhase
            >("%+A")).Invoke(this);
        }
        
        /// <summary>
        /// Orders cases by tag, so Loading &lt; Parsing &lt; Indexing. For example, Loading
        /// compared with Indexing returns 0 - 2 = -2, so callers should test only the sign. A null
        /// argument sorts before any instance, giving 1.
        /// </summary>
        public int CompareTo(LoadPhase obj)
        {
            if ((object)this == (object)obj)
            {
                return 0;
            }
            else if ((object)this == null)
            {
                return -1;
            }
            else if ((object)obj == null)
            {
                return 1;
            }
            else
            {
                int tag1 = this._tag;
                
                int tag2 = obj._tag;
                
                if (tag1 == tag2)
                {
                    return 0;
                }
                
                return tag1 - tag2;
            }
        }
        
        /// <summary>
        /// An argument that is not a LoadPhase fails the cast with InvalidCastException. A null
        /// argument casts to null and returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((LoadPhase)obj);
        }
        
        /// <summary>
        /// The comparer is never consulted because tags are plain ints, so this gives the same
        /// ordering as the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            LoadPhase loadPhase = (LoadPhase)obj;
            
            if ((object)this == (object)loadPhase)
            {
                return 0;
            }
            else if ((object)this == null)
            {
                return -1;
            }
            else if ((object)loadPhase == null)
            {
                return 1;
            }
            else
            {
                int tag1 = this._tag;
                
                int tag2 = loadPhase._tag;
                
                if (tag1 == tag2)
                {
                    return 0;
                }
                
                return tag1 - tag2;
            }
        }
        
        /// <summary>
        /// The hash is the tag itself (0, 1 or 2), which keeps it consistent with the tag-based
        /// Equals.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return this == null ? 0 : this._tag;
        }
        
        /// <summary>
        /// Routes through the FSharp.Core generic comparer so both hash paths give the same value.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// Equality by tag alone. The comparer is unused because the case carries no fields.
        /// </summary>
        public bool Equals(LoadPhase obj, IEqualityComparer comp)
        {
            if ((object)this == (object)obj)
            {
                return true;
            }
            else if ((object)this == null)
            {
                return false;
            }
            else if ((object)obj == null)
            {
                return false;
            }
            else
            {
                int tag1 = this._tag;
                
                int tag2 = obj._tag;
                
                return tag1 == tag2;
            }
        }
        
        /// <summary>
        /// An argument of another type, including null, returns false rather than throwing, unlike
        /// CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            LoadPhase left = this;
            LoadPhase right = obj as LoadPhase;
            return right == null ? false : left.Equals(right, comp);
        }
        
        public bool Equals(LoadPhase obj)
        {
            if ((object)this == (object)obj)
            {
                return true;
            }
            else if ((object)this == null)
            {
                return false;
            }
            else if ((object)obj == null)
            {
                return false;
            }
            else
            {
                int tag1 = this._tag;
                
                int tag2 = obj._tag;
                
                return tag1 == tag2;
            }
        }
        
        /// <summary>
        /// Uses "as" so that a foreign type or null returns false before the typed Equals runs.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            LoadPhase right = obj as LoadPhase;
            return right == null ? false : this.Equals(right);
        }
    }

    /// <summary>
    /// Record of six fields, readable only through the properties below. Equality, hashing and
    /// ordering all cover every field, so changing any one value changes the record's identity.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LoadProgress : IEquatable<LoadProgress>, IStructuralEquatable, IComparable<LoadProgress>, global::System.IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LoadStage stage;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int scanned;
        
        /// <summary>
        /// Drives both Fraction and IsIndeterminate. While it is false, Fraction is 0.0 unless the
        /// stage tag is 3 or 4.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool scanCompleted;
        
        /// <summary>
        /// The Percentage of this value and of indexed are averaged in Fraction, once the scan has
        /// completed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ProgressIndex parsed;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ProgressIndex indexed;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int failed;
        
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Index.LoadProgress))]
        public LoadProgress(LoadStage stage, int scanned, bool scanCompleted, ProgressIndex parsed, ProgressIndex indexed, int failed)
        {
            this.stage = stage;
            this.scanned = scanned;
            this.scanCompleted = scanCompleted;
            this.parsed = parsed;
            this.indexed = indexed;
            this.failed = failed;
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public LoadStage Stage
        {
            [DebuggerNonUserCode]
            get
            {
                return this.stage;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Scanned
        {
            [DebuggerNonUserCode]
            get
            {
                return this.scanned;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool ScanCompleted
        {
            [DebuggerNonUserCode]
            get
            {
                return this.scanCompleted;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public ProgressIndex Parsed
        {
            [DebuggerNonUserCode]
            get
            {
                return this.parsed;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public ProgressIndex Indexed
        {
            [DebuggerNonUserCode]
            get
            {
                return this.indexed;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int Failed
        {
            [DebuggerNonUserCode]
            get
            {
                return this.failed;
            }
        }
        
        /// <summary>
        /// Prints every field with the "%+A" structured format, which includes the field names.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoadProgress, string
            >>(new PrintfFormat
            <FSharpFunc<LoadProgress, string
            >, Unit, string, string, LoadProgress
            >("%+A")).Invoke(this);
        }
        
        /// <summary>
        /// Delegates to the comparer overload with the FSharp.Core generic comparer, so both paths
        /// share one ordering.
        /// </summary>
        public int CompareTo(LoadProgress obj)
        {
            return this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }
        
        public int CompareTo(object obj)
        {
            return CompareTo((LoadProgress)obj);
        }
        
        /// <summary>
        /// Compares lexicographically in field order: stage, scanned, scanCompleted, parsed,
        /// indexed, failed. The first nonzero result decides. For example, with equal stages and
        /// scanned values of 5 against 3, the result is 1 whatever the later fields hold.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            LoadProgress loadProgress = (LoadProgress)obj;
            
            if ((object)this == (object)loadProgress)
            {
                return 0;
            }
            else if ((object)this == null)
            {
                return -1;
            }
            else if ((object)loadProgress == null)
            {
                return 1;
            }
            else
            {
                LoadStage x = this.stage;
                
                LoadStage y = loadProgress.stage;
                
                // The stage is compared through its own structural CompareTo, and comp is passed
                // on so that nested comparisons use the same comparer.
                int num = x.CompareTo((object)y, comp);
                
                if (num < 0)
                {
                    return num;
                }
                else if (num > 0)
                {
                    return num;
                }
                else
                {
                    int num2 = this.scanned;
                    
                    int num3 = loadProgress.scanned;
                    
                    // The form (a > b) - (a < b) yields -1, 0 or 1 without subtracting the counts,
                    // so extreme values such as int.MinValue against 1 cannot overflow.
                    num = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
                    
                    if (num != 0)
                    {
                        return num;
                    }
                    
                    // Boolean ordering puts false before true, so a record whose scan is not
                    // complete sorts first when all earlier fields match.
                    num = this.scanCompleted.CompareTo(loadProgress.scanCompleted);
                    
                    if (num != 0)
                    {
                        return num;
                    }
                    
                    ProgressIndex parsedIndex = this.parsed;
                    
                    num = parsedIndex.CompareTo((object)loadProgress.parsed, comp);
                    
                    if (num != 0)
                    {
                        return num;
                    }
                    
                    ProgressIndex indexedIndex = this.indexed;
                    
                    num = indexedIndex.CompareTo((object)loadProgress.indexed, comp);
                    
                    if (num != 0)
                    {
                        return num;
                    }
                    
                    int num4 = this.failed;
                    
                    int num5 = loadProgress.failed;
                    
                    // Same overflow-free three-way comparison as for scanned, applied to the last
                    // field.
                    return ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
                }
            }
        }
        
        /// <summary>
        /// Folds the fields in reverse declaration order, failed first and stage last. Each step
        /// adds the fixed constant, the field's hash and a shifted mix of the running value, so
        /// field order matters to the result. Arithmetic wraps on overflow in C#'s default
        /// unchecked context.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            else
            {
                int num = 0;
                
                // The running value starts at 0, so this first step reduces to the constant plus
                // failed.
                num = -1640531527 + this.failed + ((num <<
                     6) + (num >> 2));
                
                num = -1640531527 + this.indexed.GetHashCode(comp) + ((num << 
                    6) + (num >> 2));
                
                num = -1640531527 + this.parsed.GetHashCode(comp) + ((num << 
                    6) + (num >> 2));
                
                // A boolean enters the hash as 1 or 0.
                num = -1640531527 + (this.scanCompleted ? 1 : 0) + ((num << 
                    6) + (num >> 2));
                
                num = -1640531527 + this.scanned + ((num << 6) + (num >> 2));
                
                return -1640531527 + this.stage.GetHashCode(comp) + ((num << 
                    6) + (num >> 2));
            }
        }
        
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// Requires all six fields to match. The stage, parsed and indexed fields are compared with
        /// comp, and the ints and the bool are compared directly.
        /// </summary>
        public bool Equals(LoadProgress obj, IEqualityComparer comp)
        {
            if ((object)this == (object)obj)
            {
                return true;
            }
            else if ((object)this == null)
            {
                return false;
            }
            else
            {
                return (obj == null) ? false : ((this.stage.Equals(obj.stage, comp) 
                    && this.scanned == obj.scanned 
                    && this.scanCompleted == obj.scanCompleted 
                    && this.parsed.Equals((object)obj.parsed, comp) 
                    && this.indexed.Equals((object)obj.indexed, comp)) 
                    && this.failed == obj.failed);
            }
        }
        
        /// <summary>
        /// An argument of another type, or null, returns false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            LoadProgress left = this;
            LoadProgress loadProgress = obj as LoadProgress;
            return (loadProgress != null) ? left.Equals(loadProgress, comp) : false;
        }
        
        /// <summary>
        /// Builds a new instance on each read: Scanning stage, zero counts, scan not completed, and
        /// both ProgressIndex values built from 0u with ValueNone.
        /// </summary>
        public static LoadProgress Initial
        {
            get
            {
                return new LoadProgress(LoadStage.Scanning, 0, false, new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone), new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone), 0);
            }
        }
        
        /// <summary>
        /// Maps the record to one number. Stage tag 4 gives 1.0 and tag 3 gives 0.9. For any other
        /// stage the result is 0.0 until the scan completes, and afterwards 0.1 plus 0.8 times the
        /// mean of the parse and index percentages.
        /// </summary>
        public double Fraction
        {
            get
            {
                switch (this.stage.Tag)
                {
                    case 4:
                    {
                        return 1.0;
                    }
                    case 3:
                    {
                        return 0.9;
                    }
                    default:
                    {
                        if (this.scanCompleted)
                        {
                            // Example: parsed at 0.5 and indexed at 0.3 average to 0.4, giving 0.1
                            // + 0.8 × 0.4 = 0.42. With both at 1.0 the result is 0.9, the same
                            // value stage tag 3 reports.
                            double num = (this.parsed.Percentage + this.indexed.Percentage) / 2.0;
                            return 0.1 + .8 * num;
                        }
                        
                        // An incomplete scan reports 0.0 here, and IsIndeterminate is true in the
                        // same state.
                        return 0.0;
                    }
                }
            }
        }
        
        /// <summary>
        /// Depends only on scanCompleted, not on the stage. A record at stage tag 4 with the flag
        /// still false therefore reports Fraction 1.0 while also being indeterminate.
        /// </summary>
        public bool IsIndeterminate
        {
            get
            {
                return !this.scanCompleted;
            }
        }
        
        /// <summary>
        /// Checks the same six fields as the comparer overload, but the nested values use their
        /// default Equals.
        /// </summary>
        public bool Equals(LoadProgress obj)
        {
            if ((object)this == (object)obj)
            {
                return true;
            }
            else if ((object)this == null)
            {
                return false;
            }
            else
            {
                return (obj == null) ? false : ((this.stage.Equals(obj.stage) 
                    && this.scanned == obj.scanned 
                    && this.scanCompleted == obj.scanCompleted 
                    && this.parsed.Equals(obj.parsed) 
                    && this.indexed.Equals(obj.indexed)) 
                    && this.failed == obj.failed);
            }
        }
        
        /// <summary>
        /// Another type or null gives false, matching the IEqualityComparer overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            LoadProgress loadProgress = obj as LoadProgress;
            return (loadProgress != null) ? this.Equals(loadProgress) : false;
        }
    }
}

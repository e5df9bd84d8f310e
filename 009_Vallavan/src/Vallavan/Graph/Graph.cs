/*
 * Declares four immutable result records for graph analysis, marked as F# record types, each built
 * once through its constructor and read through getter-only properties over internal fields. Each
 * type gives value semantics: equality checks every field, hash codes fold the same fields, and
 * ordering compares fields in declaration order, with a null argument ranking below any instance.
 * NodeAnalysisResult is the only type that leans on outside code: ties on its first field go to
 * Support.GraphResultComparers. In every type the object-typed overloads cast or test the argument
 * and then forward to the strongly typed overload, so changes to field rules belong in the typed
 * versions.
 */
using System;
using System.Diagnostics;

using Microsoft.FSharp.Core;

namespace Vallavan.Graph
{

/// <summary>
/// Record linking a procedural side (object symbol plus local key) to a discovery side (object
/// symbol, optional local key and a label); equality and hashing cover all five fields, while
/// ordering settles only the first field itself.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class NodeAnalysisResult :
    System.IEquatable<Vallavan.Graph.NodeAnalysisResult>,
    System.Collections.IStructuralEquatable,
    System.IComparable<Vallavan.Graph.NodeAnalysisResult>,
    System.IComparable,
    System.Collections.IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int proceduralObjectSymbol;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int proceduralLocalKey;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int discoveryObjectSymbol;
    /// <summary>
    /// Holds ValueNone when the discovery side has no local key, so equality and hashing must treat
    /// this field through F# value-option rules rather than as a plain int.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<int> discoveryLocalKey;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Vallavan.Graph.NodeLabel discoveryType;
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int ProceduralObjectSymbol { get { return this.proceduralObjectSymbol; } }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int ProceduralLocalKey { get { return this.proceduralLocalKey; } }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int DiscoveryObjectSymbol { get { return this.discoveryObjectSymbol; } }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpValueOption<int> DiscoveryLocalKey { get { return this.discoveryLocalKey; } }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public Vallavan.Graph.NodeLabel DiscoveryType { get { return this.discoveryType; } }
    /// <summary>
    /// Stores all five arguments as given with no range or consistency checks, so any int and any
    /// label value, including ValueNone for the key, produce a valid instance.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Graph.NodeAnalysisResult))]
    public NodeAnalysisResult(int proceduralObjectSymbol, int proceduralLocalKey, int discoveryObjectSymbol, FSharpValueOption<int> discoveryLocalKey, Vallavan.Graph.NodeLabel discoveryType)
    {
        this.proceduralObjectSymbol = proceduralObjectSymbol;
        this.proceduralLocalKey = proceduralLocalKey;
        this.discoveryObjectSymbol = discoveryObjectSymbol;
        this.discoveryLocalKey = discoveryLocalKey;
        this.discoveryType = discoveryType;
    }
    /// <summary>
    /// Formats the whole record with F# structured printing using the "%+A" pattern, so every field
    /// name and value appears in the text; changing fields changes this output too.
    /// </summary>
    public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Graph.NodeAnalysisResult, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.NodeAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Graph.NodeAnalysisResult>)(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.NodeAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Graph.NodeAnalysisResult>("%+A"))).Invoke(this); }
    /// <summary>
    /// Orders by proceduralObjectSymbol first; for example symbols 3 and 8 give a negative result
    /// at once, and only equal symbols reach the shared comparer.
    /// </summary>
    public int CompareTo(Vallavan.Graph.NodeAnalysisResult obj)
    {
        // Same reference returns 0 without touching any field, which also keeps comparing an
        // instance to itself cheap.
        if((object)this == obj)
        {
            return 0;
        }
        else
        {
            // A null argument sorts before every instance, so this method returns 1 for it instead
            // of throwing.
            if(!((object)obj == null))
            {
                var compareTo_ = this;
                int num;
                num = compareTo_.proceduralObjectSymbol.CompareTo(obj.proceduralObjectSymbol);
                if(num != 0)
                {
                    return num;
                }
                else
                {
                    // Ties on the first field are settled by the shared node comparer, given both
                    // records and null; whatever order it imposes on the remaining fields decides
                    // the final result.
                    return Support.GraphResultComparers.CompareNodeResults(this, obj, null);
                }
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// The cast throws InvalidCastException when obj is a non-null value of another type; a null
    /// obj casts to null and then yields 1 through the typed overload.
    /// </summary>
    public int CompareTo(object obj) { return this.CompareTo((Vallavan.Graph.NodeAnalysisResult)obj); }
    /// <summary>
    /// Same shape as the typed CompareTo, but ties go to the comparer-aware shared routine together
    /// with comp, so callers doing structural comparison can shape how the remaining fields are
    /// ordered.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        var objTmp = (Vallavan.Graph.NodeAnalysisResult)obj;
        if((object)this == objTmp)
        {
            return 0;
        }
        else
        {
            if(!((object)objTmp == null))
            {
                var compareTo_ = this;
                int num;
                num = compareTo_.proceduralObjectSymbol.CompareTo(objTmp.proceduralObjectSymbol);
                if(num != 0)
                {
                    return num;
                }
                else
                {
                    return Support.GraphResultComparers.CompareNodeResultsWithComparer(comp, this, objTmp, null);
                }
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// Folds the fields from last to first into one running value, each step adding a fixed
    /// constant, the field's value and the previous hash shifted left by 6 plus shifted right by 2;
    /// arithmetic wraps on overflow in the default unchecked context.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if((object)this == null)
        {
            return 0;
        }
        else
        {
            var gen_hash = 0;
            // With the running hash starting at 0, this first step is just the constant plus the
            // label's int value; a label value of 1 gives -1640531526.
            gen_hash = -1640531527 + ((int)this.discoveryType + (((gen_hash <<6) + (gen_hash >>2))));
            // The optional key is hashed through comp, so ValueNone and ValueSome values hash
            // according to the comparer the caller supplies.
            gen_hash = -1640531527 + (this.discoveryLocalKey.GetHashCode(comp) + (((gen_hash <<6) + (gen_hash >>2))));
            gen_hash = -1640531527 + (this.discoveryObjectSymbol + (((gen_hash <<6) + (gen_hash >>2))));
            gen_hash = -1640531527 + (this.proceduralLocalKey + (((gen_hash <<6) + (gen_hash >>2))));
            gen_hash = -1640531527 + (this.proceduralObjectSymbol + (((gen_hash <<6) + (gen_hash >>2))));
            return gen_hash;
        }
    }
    /// <summary>
    /// Uses the F# generic equality comparer so the plain hash agrees with the plain Equals for use
    /// as a dictionary or set key.
    /// </summary>
    public sealed override int GetHashCode() { return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
    /// <summary>
    /// Checks fields in declaration order and stops at the first mismatch; two records differing
    /// only in discoveryType still run all four earlier checks before returning false.
    /// </summary>
    public bool Equals(Vallavan.Graph.NodeAnalysisResult obj, System.Collections.IEqualityComparer comp)
    {
        if((object)this == obj)
        {
            return true;
        }
        else
        {
            if((object)this != null)
            {
                if((object)obj != null)
                {
                    var eq_ = this;
                    var eq__ = obj;
                    if(eq_.proceduralObjectSymbol == eq__.proceduralObjectSymbol)
                    {
                        if(eq_.proceduralLocalKey == eq__.proceduralLocalKey)
                        {
                            if(eq_.discoveryObjectSymbol == eq__.discoveryObjectSymbol)
                            {
                                // The optional key is the only field compared through comp,
                                // because it is the only non-primitive, non-label field; the ints
                                // and the label use ==.
                                if(eq_.discoveryLocalKey.Equals((object)eq__.discoveryLocalKey, comp))
                                {
                                    return eq_.discoveryType == eq__.discoveryType;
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
                    return false;
                }
            }
            else
            {
                return !((object)obj != null);
            }
        }
    }
    /// <summary>
    /// Uses an as-cast, so a null or a value of any other type, including the other result records
    /// in this namespace, returns false rather than throwing.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        var objTmp = obj as Vallavan.Graph.NodeAnalysisResult;
        if((object)objTmp != null)
        {
            return this.Equals(objTmp, comp);
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Same field order as the comparer overload, but the optional key goes through F# generic
    /// equality with equivalence-relation semantics instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals(Vallavan.Graph.NodeAnalysisResult obj)
    {
        if((object)this == obj)
        {
            return true;
        }
        else
        {
            if((object)this != null)
            {
                if((object)obj != null)
                {
                    var eq_ = this;
                    var eq__ = obj;
                    if(eq_.proceduralObjectSymbol == eq__.proceduralObjectSymbol)
                    {
                        if(eq_.proceduralLocalKey == eq__.proceduralLocalKey)
                        {
                            if(eq_.discoveryObjectSymbol == eq__.discoveryObjectSymbol)
                            {
                                if(Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<int>>(eq_.discoveryLocalKey, eq__.discoveryLocalKey))
                                {
                                    return eq_.discoveryType == eq__.discoveryType;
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
                    return false;
                }
            }
            else
            {
                return !((object)obj != null);
            }
        }
    }
    /// <summary>
    /// Overrides object equality so boxed or untyped collections see the same value semantics as
    /// the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        var objTmp = obj as Vallavan.Graph.NodeAnalysisResult;
        if((object)objTmp != null)
        {
            return this.Equals(objTmp);
        }
        else
        {
            return false;
        }
    }
}

/// <summary>
/// Pairs a 64-bit node identifier with a dispatch label; ordering, equality and hashing all use
/// just these two fields.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RimdingAnalysisResult :
    System.IEquatable<Vallavan.Graph.RimdingAnalysisResult>,
    System.Collections.IStructuralEquatable,
    System.IComparable<Vallavan.Graph.RimdingAnalysisResult>,
    System.IComparable,
    System.Collections.IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long node;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Vallavan.Graph.NodeLabel dispatchType;
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public long Node { get { return this.node; } }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Vallavan.Graph.NodeLabel DispatchType { get { return this.dispatchType; } }
    /// <summary>
    /// Accepts any long node and any label value without checks.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Graph.RimdingAnalysisResult))]
    public RimdingAnalysisResult(long node, Vallavan.Graph.NodeLabel dispatchType)
    {
        this.node = node;
        this.dispatchType = dispatchType;
    }
    public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Graph.RimdingAnalysisResult, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.RimdingAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Graph.RimdingAnalysisResult>)(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.RimdingAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Graph.RimdingAnalysisResult>("%+A"))).Invoke(this); }
    /// <summary>
    /// Orders by node, then by the label's int value; for example (5, label 2) sorts before (5,
    /// label 4) and after (4, label 9).
    /// </summary>
    public int CompareTo(Vallavan.Graph.RimdingAnalysisResult obj)
    {
        if((object)this == obj)
        {
            return 0;
        }
        else
        {
            // Null ranks below every instance here as in the other records, giving 1.
            if(!((object)obj == null))
            {
                var compareTo_ = this;
                int num;
                num = compareTo_.node.CompareTo(obj.node);
                if(num != 0)
                {
                    return num;
                }
                else
                {
                    // Comparing labels as ints ties the order to their numeric values, so
                    // reordering or renumbering the label values changes sort results.
                    return ((int)compareTo_.dispatchType).CompareTo((int)obj.dispatchType);
                }
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// A wrong-typed argument makes the cast throw; null goes through and returns 1.
    /// </summary>
    public int CompareTo(object obj) { return this.CompareTo((Vallavan.Graph.RimdingAnalysisResult)obj); }
    /// <summary>
    /// Ties on node fall back to the label's int value here too, so results match the typed
    /// CompareTo.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        var objTmp = (Vallavan.Graph.RimdingAnalysisResult)obj;
        if((object)this == objTmp)
        {
            return 0;
        }
        else
        {
            if(!((object)objTmp == null))
            {
                var compareTo_ = this;
                int num;
                num = compareTo_.node.CompareTo(objTmp.node);
                if(num != 0)
                {
                    return num;
                }
                else
                {
                    return ((int)compareTo_.dispatchType).CompareTo((int)objTmp.dispatchType);
                }
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// Folds dispatchType first and node second, mirroring the reverse-field order used by the
    /// other records.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if((object)this == null)
        {
            return 0;
        }
        else
        {
            var gen_hash = 0;
            gen_hash = -1640531527 + ((int)this.dispatchType + (((gen_hash <<6) + (gen_hash >>2))));
            // Squeezes the 64-bit node into 32 bits by XOR of its low and high halves; node
            // 4294967301 has low half 5 and high half 1, giving 4, and node -1 gives 0, so
            // distinct nodes can share a hash.
            gen_hash = -1640531527 + (((int)this.node ^ (int)(this.node >> 32)) + (((gen_hash <<6) + (gen_hash >>2))));
            return gen_hash;
        }
    }
    /// <summary>
    /// Delegates to the comparer overload with the F# generic equality comparer, keeping the plain
    /// hash in step with Equals.
    /// </summary>
    public sealed override int GetHashCode() { return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
    /// <summary>
    /// Both fields are plain values, so this overload compares with == and returns the same answer
    /// as the overload without a comparer.
    /// </summary>
    public bool Equals(Vallavan.Graph.RimdingAnalysisResult obj, System.Collections.IEqualityComparer comp)
    {
        if((object)this == obj)
        {
            return true;
        }
        else
        {
            if((object)this != null)
            {
                if((object)obj != null)
                {
                    var eq_ = this;
                    var eq__ = obj;
                    if(eq_.node == eq__.node)
                    {
                        return eq_.dispatchType == eq__.dispatchType;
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
                return !((object)obj != null);
            }
        }
    }
    /// <summary>
    /// Non-matching or null arguments return false through the as-cast rather than throwing.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        var objTmp = obj as Vallavan.Graph.RimdingAnalysisResult;
        if((object)objTmp != null)
        {
            return this.Equals(objTmp, comp);
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Node is checked before the label, so unequal nodes return false without reading
    /// dispatchType.
    /// </summary>
    public bool Equals(Vallavan.Graph.RimdingAnalysisResult obj)
    {
        if((object)this == obj)
        {
            return true;
        }
        else
        {
            if((object)this != null)
            {
                if((object)obj != null)
                {
                    var eq_ = this;
                    var eq__ = obj;
                    if(eq_.node == eq__.node)
                    {
                        return eq_.dispatchType == eq__.dispatchType;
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
                return !((object)obj != null);
            }
        }
    }
    /// <summary>
    /// Boxed callers get the same two-field comparison through the as-cast.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        var objTmp = obj as Vallavan.Graph.RimdingAnalysisResult;
        if((object)objTmp != null)
        {
            return this.Equals(objTmp);
        }
        else
        {
            return false;
        }
    }
}

/// <summary>
/// Pair of an object symbol and a declaration local key; field for field this matches
/// TriggerProceduralAnalysisResult, but the two types never compare equal to each other because
/// each Equals(object) casts to its own type.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ProcedureProceduralAnalysisResult :
    System.IEquatable<Vallavan.Graph.ProcedureProceduralAnalysisResult>,
    System.Collections.IStructuralEquatable,
    System.IComparable<Vallavan.Graph.ProcedureProceduralAnalysisResult>,
    System.IComparable,
    System.Collections.IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int objectSymbol;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int declarationLocalKey;
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int ObjectSymbol { get { return this.objectSymbol; } }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int DeclarationLocalKey { get { return this.declarationLocalKey; } }
    /// <summary>
    /// Stores both ints as given; no value is rejected.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Graph.ProcedureProceduralAnalysisResult))]
    public ProcedureProceduralAnalysisResult(int objectSymbol, int declarationLocalKey)
    {
        this.objectSymbol = objectSymbol;
        this.declarationLocalKey = declarationLocalKey;
    }
    public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Graph.ProcedureProceduralAnalysisResult, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.ProcedureProceduralAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Graph.ProcedureProceduralAnalysisResult>)(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.ProcedureProceduralAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Graph.ProcedureProceduralAnalysisResult>("%+A"))).Invoke(this); }
    /// <summary>
    /// Orders lexicographically by objectSymbol then declarationLocalKey; for example (3, 7) sorts
    /// before (3, 9), and (2, 100) before (3, 0).
    /// </summary>
    public int CompareTo(Vallavan.Graph.ProcedureProceduralAnalysisResult obj)
    {
        if((object)this == obj)
        {
            return 0;
        }
        else
        {
            if(!((object)obj == null))
            {
                var compareTo_ = this;
                int num;
                num = compareTo_.objectSymbol.CompareTo(obj.objectSymbol);
                if(num != 0)
                {
                    return num;
                }
                else
                {
                    // Reached only when objectSymbol ties, so the local key acts only as a
                    // tie-break.
                    num = compareTo_.declarationLocalKey.CompareTo(obj.declarationLocalKey);
                    if(num != 0)
                    {
                        return num;
                    }
                    else
                    {
                        // Both fields equal means the records are equal in order, which agrees
                        // with Equals returning true.
                        return 0;
                    }
                }
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// Casts first, so a record of another type, including the trigger record with the same fields,
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) { return this.CompareTo((Vallavan.Graph.ProcedureProceduralAnalysisResult)obj); }
    /// <summary>
    /// Gives the same two-step lexicographic order as the typed overload.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        var objTmp = (Vallavan.Graph.ProcedureProceduralAnalysisResult)obj;
        if((object)this == objTmp)
        {
            return 0;
        }
        else
        {
            if(!((object)objTmp == null))
            {
                var compareTo_ = this;
                int num;
                num = compareTo_.objectSymbol.CompareTo(objTmp.objectSymbol);
                if(num != 0)
                {
                    return num;
                }
                else
                {
                    num = compareTo_.declarationLocalKey.CompareTo(objTmp.declarationLocalKey);
                    if(num != 0)
                    {
                        return num;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// Hashes declarationLocalKey first and objectSymbol second, each through the same
    /// add-shift-and-constant step used across this namespace.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if((object)this == null)
        {
            return 0;
        }
        else
        {
            var gen_hash = 0;
            // From a zero start this step gives the constant plus the key, so a key of 0 leaves
            // exactly -1640531527 for the next step to mix.
            gen_hash = -1640531527 + (this.declarationLocalKey + (((gen_hash <<6) + (gen_hash >>2))));
            gen_hash = -1640531527 + (this.objectSymbol + (((gen_hash <<6) + (gen_hash >>2))));
            return gen_hash;
        }
    }
    /// <summary>
    /// Keeps the parameterless hash tied to the same field fold as the comparer overload.
    /// </summary>
    public sealed override int GetHashCode() { return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
    /// <summary>
    /// Both fields are ints, so equality is two == checks, with objectSymbol checked first.
    /// </summary>
    public bool Equals(Vallavan.Graph.ProcedureProceduralAnalysisResult obj, System.Collections.IEqualityComparer comp)
    {
        if((object)this == obj)
        {
            return true;
        }
        else
        {
            if((object)this != null)
            {
                if((object)obj != null)
                {
                    var eq_ = this;
                    var eq__ = obj;
                    if(eq_.objectSymbol == eq__.objectSymbol)
                    {
                        return eq_.declarationLocalKey == eq__.declarationLocalKey;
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
                return !((object)obj != null);
            }
        }
    }
    /// <summary>
    /// An as-cast makes any other type, or null, return false.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        var objTmp = obj as Vallavan.Graph.ProcedureProceduralAnalysisResult;
        if((object)objTmp != null)
        {
            return this.Equals(objTmp, comp);
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Matches the comparer overload field for field; a change to one overload needs the same
    /// change in the other to keep equality consistent.
    /// </summary>
    public bool Equals(Vallavan.Graph.ProcedureProceduralAnalysisResult obj)
    {
        if((object)this == obj)
        {
            return true;
        }
        else
        {
            if((object)this != null)
            {
                if((object)obj != null)
                {
                    var eq_ = this;
                    var eq__ = obj;
                    if(eq_.objectSymbol == eq__.objectSymbol)
                    {
                        return eq_.declarationLocalKey == eq__.declarationLocalKey;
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
                return !((object)obj != null);
            }
        }
    }
    /// <summary>
    /// Boxed equality forwards to the typed overload after the as-cast.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        var objTmp = obj as Vallavan.Graph.ProcedureProceduralAnalysisResult;
        if((object)objTmp != null)
        {
            return this.Equals(objTmp);
        }
        else
        {
            return false;
        }
    }
}

/// <summary>
/// Same two-field layout and rules as ProcedureProceduralAnalysisResult, kept as a distinct type so
/// trigger and procedure results never mix in equality, ordering or casts.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TriggerProceduralAnalysisResult :
    System.IEquatable<Vallavan.Graph.TriggerProceduralAnalysisResult>,
    System.Collections.IStructuralEquatable,
    System.IComparable<Vallavan.Graph.TriggerProceduralAnalysisResult>,
    System.IComparable,
    System.Collections.IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int objectSymbol;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int declarationLocalKey;
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int ObjectSymbol { get { return this.objectSymbol; } }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int DeclarationLocalKey { get { return this.declarationLocalKey; } }
    /// <summary>
    /// Takes both ints without validation, like the procedure record.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Graph.TriggerProceduralAnalysisResult))]
    public TriggerProceduralAnalysisResult(int objectSymbol, int declarationLocalKey)
    {
        this.objectSymbol = objectSymbol;
        this.declarationLocalKey = declarationLocalKey;
    }
    public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Vallavan.Graph.TriggerProceduralAnalysisResult, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.TriggerProceduralAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Graph.TriggerProceduralAnalysisResult>)(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.TriggerProceduralAnalysisResult, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Graph.TriggerProceduralAnalysisResult>("%+A"))).Invoke(this); }
    /// <summary>
    /// Orders by objectSymbol, then by declarationLocalKey only on a tie; for example (1, 5) sorts
    /// before (2, 0).
    /// </summary>
    public int CompareTo(Vallavan.Graph.TriggerProceduralAnalysisResult obj)
    {
        if((object)this == obj)
        {
            return 0;
        }
        else
        {
            if(!((object)obj == null))
            {
                var compareTo_ = this;
                int num;
                num = compareTo_.objectSymbol.CompareTo(obj.objectSymbol);
                if(num != 0)
                {
                    return num;
                }
                else
                {
                    num = compareTo_.declarationLocalKey.CompareTo(obj.declarationLocalKey);
                    if(num != 0)
                    {
                        return num;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                // Null sorts first, giving 1 rather than an exception.
                return 1;
            }
        }
    }
    /// <summary>
    /// The direct cast means a procedure record passed here throws, even though its fields look the
    /// same.
    /// </summary>
    public int CompareTo(object obj) { return this.CompareTo((Vallavan.Graph.TriggerProceduralAnalysisResult)obj); }
    /// <summary>
    /// Follows the typed CompareTo step for step, including the null rule.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        var objTmp = (Vallavan.Graph.TriggerProceduralAnalysisResult)obj;
        if((object)this == objTmp)
        {
            return 0;
        }
        else
        {
            if(!((object)objTmp == null))
            {
                var compareTo_ = this;
                int num;
                num = compareTo_.objectSymbol.CompareTo(objTmp.objectSymbol);
                if(num != 0)
                {
                    return num;
                }
                else
                {
                    num = compareTo_.declarationLocalKey.CompareTo(objTmp.declarationLocalKey);
                    if(num != 0)
                    {
                        return num;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// Same two-step fold as the procedure record, so equal field pairs in the two types produce
    /// equal hash codes even though the values never compare equal.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if((object)this == null)
        {
            return 0;
        }
        else
        {
            var gen_hash = 0;
            gen_hash = -1640531527 + (this.declarationLocalKey + (((gen_hash <<6) + (gen_hash >>2))));
            gen_hash = -1640531527 + (this.objectSymbol + (((gen_hash <<6) + (gen_hash >>2))));
            return gen_hash;
        }
    }
    public sealed override int GetHashCode() { return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
    /// <summary>
    /// Equal objectSymbol and declarationLocalKey are the whole test for equality.
    /// </summary>
    public bool Equals(Vallavan.Graph.TriggerProceduralAnalysisResult obj, System.Collections.IEqualityComparer comp)
    {
        if((object)this == obj)
        {
            return true;
        }
        else
        {
            if((object)this != null)
            {
                if((object)obj != null)
                {
                    var eq_ = this;
                    var eq__ = obj;
                    if(eq_.objectSymbol == eq__.objectSymbol)
                    {
                        return eq_.declarationLocalKey == eq__.declarationLocalKey;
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
                return !((object)obj != null);
            }
        }
    }
    /// <summary>
    /// Returns false for null or any other type, including the procedure record.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        var objTmp = obj as Vallavan.Graph.TriggerProceduralAnalysisResult;
        if((object)objTmp != null)
        {
            return this.Equals(objTmp, comp);
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// The comparer-free overload gives the same result because both fields are plain ints.
    /// </summary>
    public bool Equals(Vallavan.Graph.TriggerProceduralAnalysisResult obj)
    {
        if((object)this == obj)
        {
            return true;
        }
        else
        {
            if((object)this != null)
            {
                if((object)obj != null)
                {
                    var eq_ = this;
                    var eq__ = obj;
                    if(eq_.objectSymbol == eq__.objectSymbol)
                    {
                        return eq_.declarationLocalKey == eq__.declarationLocalKey;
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
                return !((object)obj != null);
            }
        }
    }
    /// <summary>
    /// Forwards boxed comparisons to the typed overload after an as-cast.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        var objTmp = obj as Vallavan.Graph.TriggerProceduralAnalysisResult;
        if((object)objTmp != null)
        {
            return this.Equals(objTmp);
        }
        else
        {
            return false;
        }
    }
}

}

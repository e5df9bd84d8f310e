/*
 * Pairs a parent GraphNode with a child GraphNode as a value type that has structural equality,
 * ordering and hashing. Comparison and equality both check Parent first and look at Child only
 * when the parents tie, so sorting pairs groups them by parent. The overloads that take a comparer
 * differ from the plain ones only in which comparer or equality they pass down to the two nodes.
 * The debugger shows a pair as "Parent › Child".
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using LT = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;


namespace Vallavan.Graph
{

[System.Serializable][global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)][System.Diagnostics.DebuggerDisplay("{Parent} › {Child}")]
[global::Microsoft.FSharp.Core.StructAttribute()]
public struct GraphNodePair:System.IEquatable<GraphNodePair>,System.Collections.IStructuralEquatable,System.IComparable<GraphNodePair>,System.IComparable,System.Collections.IStructuralComparable
{

/// <summary>
/// These backing fields are internal and not readonly, so code in the same assembly can reassign
/// them. Parent and Child only read them.
/// </summary>
[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal GraphNode parentNode;
	
[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal GraphNode childNode;



[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]

public readonly GraphNode Parent{	[System.Diagnostics.DebuggerNonUserCode()]	get{		GraphNode a;
		a = parentNode;
		return a;
}}

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]

public readonly GraphNode Child{	[System.Diagnostics.DebuggerNonUserCode()]	get{		GraphNode a;
		a = childNode;
		return a;
}}

[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNodePair))]
public GraphNodePair(GraphNode parent, GraphNode child){
	parentNode = parent;
	childNode = child;

}

/// <summary>
/// Formats the pair with F# structured printing ("%+A"), so both fields appear in the output.
/// </summary>
public override string ToString(){
	return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<GraphNodePair,string>>((PrintfFormat<FSharpFunc<GraphNodePair,string>,Unit,string,string>)new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.GraphNodePair,global::System.String>,global::Microsoft.FSharp.Core.Unit,global::System.String,global::System.String,global::Vallavan.Graph.GraphNodePair>("%+A")).Invoke(this);
}



/// <summary>
/// Orders pairs lexicographically. Parent decides unless it ties, and only then is Child compared.
/// For example, (A,B) against (A,C) ties on A and returns the child comparison B vs C, while (A,…)
/// against (D,…) returns without touching the children.
/// </summary>
public int CompareTo(GraphNodePair obj){
	int a;
	a = parentNode.CompareTo((object)obj.parentNode, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
	if(a < 0){
		return a;
	}
	else{
	if(a > 0){
		return a;
	}
	else{
		return childNode.CompareTo((object)obj.childNode, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
	}}
}
/// <summary>
/// The unboxing cast throws InvalidCastException for any object that is not a GraphNodePair, and
/// NullReferenceException for null.
/// </summary>
public int CompareTo(object obj){
	return CompareTo((GraphNodePair)obj);
}
/// <summary>
/// Follows the same parent-then-child order as the typed overload, but passes the caller's comparer
/// to both node comparisons instead of the F# generic comparer.
/// </summary>
public int CompareTo(object obj, System.Collections.IComparer comp){
	GraphNodePair a = (GraphNodePair)obj;
	int b;
	b = parentNode.CompareTo((object)a.parentNode, comp);
	if(b < 0){
		return b;
	}
	else{
	if(b > 0){
		return b;
	}
	else{
		return childNode.CompareTo((object)a.childNode, comp);
	}}
}

/// <summary>
/// Folds the child hash in first and the parent hash second, so swapping the two nodes normally
/// changes the hash. With the accumulator starting at 0, the first step gives the constant plus the
/// child hash. The second step adds the parent hash plus that value shifted left by 6 and right by
/// 2.
/// </summary>
public int GetHashCode(System.Collections.IEqualityComparer comp){
	int a;
	a = 0;
	a = -1640531527+(childNode.GetHashCode(comp)+((a<<6)+(a>>2)));
	a = -1640531527+(parentNode.GetHashCode(comp)+((a<<6)+(a>>2)));
	return a;
}

/// <summary>
/// Uses the F# generic equality comparer, so plain hashing matches the comparer-based overload.
/// </summary>
public override int GetHashCode(){
	return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>
/// Short-circuits: the children are compared only when the parents are equal under the given
/// comparer.
/// </summary>
public bool Equals(GraphNodePair obj, System.Collections.IEqualityComparer comp){
	return parentNode.Equals(obj.parentNode, comp)?childNode.Equals(obj.childNode, comp):false;
}

public bool Equals(object obj, System.Collections.IEqualityComparer comp){
	if(obj is global::Vallavan.Graph.GraphNodePair){
		GraphNodePair a = (GraphNodePair)obj;
		return this.Equals(a, comp);
	}
	else{
		return false;
	}
}
/// <summary>
/// Calls GraphNode's own Equals on each field, not an IEqualityComparer, and checks the child only
/// after the parent matches.
/// </summary>
public bool Equals(GraphNodePair obj){
	return parentNode.Equals(obj.parentNode)?childNode.Equals(obj.childNode):false;
}

/// <summary>
/// Any non-pair object, including null, is unequal rather than an error.
/// </summary>
public override bool Equals(object obj){
	if(obj is global::Vallavan.Graph.GraphNodePair){
		return this.Equals((global::Vallavan.Graph.GraphNodePair)obj);
	}
	else{
		return false;
	}
}
}
}

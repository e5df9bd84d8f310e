/*
 * Represents a path of graph nodes as one of two cases, TopDown or BottomUp, each wrapping an
 * ImmutableArray<GraphNode>. Callers create values only through NewTopDown and NewBottomUp and
 * test the case with IsTopDown, IsBottomUp or Tag. Equality, ordering and hashing all look at the
 * case first: paths of different cases are never equal, a TopDown sorts before a BottomUp, and
 * each case seeds the hash differently. Only within the same case do they defer to F# generic
 * comparison, equality or hashing of the node arrays. Length reads the array of whichever case is
 * present.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using LT = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using DU = Vallavan.Graph.GraphNodePath;


namespace Vallavan.Graph
{

[System.Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class GraphNodePath:System.IEquatable<GraphNodePath>,System.Collections.IStructuralEquatable,System.IComparable<GraphNodePath>,System.IComparable,System.Collections.IStructuralComparable
{

/// <summary>
/// TopDown case. Its constructor is internal, so code outside the assembly creates it through
/// NewTopDown.
/// </summary>
[System.Serializable][System.Runtime.CompilerServices.SpecialName][System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")][System.Diagnostics.DebuggerTypeProxy(typeof(GraphNodePath.TopDownDebugView))]

public class TopDown:global::Vallavan.Graph.GraphNodePath
{

	/// <summary>
	/// The wrapped nodes. Comparison, equality, hashing, Length and the debug view all read this
	/// field directly.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal readonly ImmutableArray<GraphNode> item;
	

	[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNodePath))]
	[System.Diagnostics.DebuggerNonUserCode()]
	internal TopDown(ImmutableArray<GraphNode> item){
		this.item = item;
	}



[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]

	[System.Diagnostics.DebuggerNonUserCode()]
	public ImmutableArray<GraphNode> Item{	[System.Diagnostics.DebuggerNonUserCode()]	get{		return this.item;
}	}
 }
/// <summary>
/// BottomUp case, shaped like TopDown. Tag, comparison and hashing tell the two apart only by type.
/// </summary>
[System.Serializable][System.Runtime.CompilerServices.SpecialName][System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")][System.Diagnostics.DebuggerTypeProxy(typeof(GraphNodePath.BottomUpDebugView))]

public class BottomUp:global::Vallavan.Graph.GraphNodePath
{

	[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal readonly ImmutableArray<GraphNode> item;
	

	[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNodePath))]
	[System.Diagnostics.DebuggerNonUserCode()]
	internal BottomUp(ImmutableArray<GraphNode> item){
		this.item = item;
	}



[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]

	[System.Diagnostics.DebuggerNonUserCode()]
	public ImmutableArray<GraphNode> Item{	[System.Diagnostics.DebuggerNonUserCode()]	get{		return this.item;
}	}
 }

/// <summary>
/// An internal base constructor keeps subclasses inside this assembly. Tag, Length and the
/// comparison methods rely on every instance being TopDown or BottomUp.
/// </summary>
[System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNodePath))]
[System.Diagnostics.DebuggerNonUserCode()]
internal GraphNodePath (){
}



[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]

[System.Diagnostics.DebuggerNonUserCode()]
public static GraphNodePath NewTopDown(ImmutableArray<GraphNode> item){
	return new DU.TopDown(item);
}


[System.Diagnostics.DebuggerNonUserCode()]
[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
public bool IsTopDown{	[System.Diagnostics.DebuggerNonUserCode()]	get{		return (object)this is global::Vallavan.Graph.GraphNodePath.TopDown;
}}

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]

[System.Diagnostics.DebuggerNonUserCode()]
public static GraphNodePath NewBottomUp(ImmutableArray<GraphNode> item){
	return new DU.BottomUp(item);
}


[System.Diagnostics.DebuggerNonUserCode()]
[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
public bool IsBottomUp{	[System.Diagnostics.DebuggerNonUserCode()]	get{		return (object)this is global::Vallavan.Graph.GraphNodePath.BottomUp;
}}

[System.Diagnostics.DebuggerNonUserCode()]
[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
public int Tag{	[System.Diagnostics.DebuggerNonUserCode()]	get{		int a;
		 if ((object)this is global::Vallavan.Graph.GraphNodePath.BottomUp) {
			a = 1;
		} else {
			a = 0;
		}
		return a;
}}


[System.Runtime.CompilerServices.SpecialName()]
[System.Diagnostics.DebuggerNonUserCode()]
internal object __DebugDisplay(){
	// Debugger text for the value. It uses the "%+0.8A" format, unlike ToString's "%+A".
	return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<GraphNodePath,string>>((PrintfFormat<FSharpFunc<GraphNodePath,string>,Unit,string,string>)new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.GraphNodePath,global::System.String>,global::Microsoft.FSharp.Core.Unit,global::System.String,global::System.String,global::System.String>("%+0.8A")).Invoke(this);
}



public override string ToString(){
	// F# structured printing shows the case name together with its array.
	return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<GraphNodePath,string>>((PrintfFormat<FSharpFunc<GraphNodePath,string>,Unit,string,string>)new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.GraphNodePath,global::System.String>,global::Microsoft.FSharp.Core.Unit,global::System.String,global::System.String,global::Vallavan.Graph.GraphNodePath>("%+A")).Invoke(this);
}



/// <summary>
/// Orders first by case and then by content. For example, TopDown [x] against BottomUp [] gives a =
/// 0 and c = 1, so it returns -1 without looking at the arrays. Two TopDown paths are ordered by F#
/// generic comparison of their arrays.
/// </summary>
public int CompareTo(GraphNodePath obj){
	if(this != null){
	if(obj != null){
		int a, c;
		GraphNodePath b = this;
		// Derives the same 0/1 case number that Tag returns, for both sides.
		a = (object)b is global::Vallavan.Graph.GraphNodePath.BottomUp ? 1 : 0;
		GraphNodePath d = obj;
		c = (object)d is global::Vallavan.Graph.GraphNodePath.BottomUp ? 1 : 0;
		
		if(a == c){
			if((object)this is global::Vallavan.Graph.GraphNodePath.TopDown){
				TopDown e, f;
				e = (TopDown)(object)this;
				f = (TopDown)(object)obj;
				// Both sides are known to be TopDown here, since a == c and this is TopDown, so
				// the cast of obj cannot fail.
				return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, e.item, f.item);}else {
// Otherwise both are BottomUp, because the case numbers matched.
BottomUp k, m;k = (BottomUp)(object)this;
m = (BottomUp)(object)obj;return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, k.item, m.item);}
		} else {
			// Only 0 and 1 occur, so this returns -1 when this is TopDown and 1 when it is
			// BottomUp.
			return a-c;
		}
	} else {
		// A non-null path sorts after null.
		return 1;
	}
	} else {
		// Null sorts before any path, and two nulls compare as 0.
		if(obj != null){
		return -1;
	} else {
		return 0;
	}
	}
}
/// <summary>
/// The cast throws InvalidCastException for objects that are not a GraphNodePath. Null passes
/// through and sorts first.
/// </summary>
public int CompareTo(object obj){
	return CompareTo((global::Vallavan.Graph.GraphNodePath)obj);
}
/// <summary>
/// Same case-then-array order as the typed overload, with the caller's comparer used for the
/// arrays.
/// </summary>
public int CompareTo(object obj, System.Collections.IComparer comp){
	GraphNodePath m = (GraphNodePath)obj;
	if(this != null){
	if((GraphNodePath)obj != null){
		int a, c;
		GraphNodePath b = this;
		a = (object)b is global::Vallavan.Graph.GraphNodePath.BottomUp ? 1 : 0;
		GraphNodePath d = m;
		c = (object)d is global::Vallavan.Graph.GraphNodePath.BottomUp ? 1 : 0;
		
		if(a == c){
			if((object)this is global::Vallavan.Graph.GraphNodePath.TopDown){
				TopDown e, f;
				e = (TopDown)(object)this;
				f = (TopDown)(object)m;
				return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(comp, e.item, f.item);}else {
BottomUp k, n;k = (BottomUp)(object)this;
n = (BottomUp)(object)m;return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(comp, k.item, n.item);}
		} else {
			return a-c;
		}
	} else {
		return 1;
	}
	} else {
		if((GraphNodePath)obj != null){
		return -1;
	} else {
		return 0;
	}
	}
}

/// <summary>
/// Seeds the accumulator with the case number, so equal arrays hash differently per case. Given an
/// array hash h, TopDown yields the constant plus h, while BottomUp yields the constant plus h plus
/// 64, since (1&lt;&lt;6)+(1&gt;&gt;2) is 64.
/// </summary>
public int GetHashCode(System.Collections.IEqualityComparer comp){
	if(this != null){
	int a0;
	a0 = 0;
	if((object)this is global::Vallavan.Graph.GraphNodePath.TopDown){
		TopDown b = (TopDown)(object)this;
		{
			a0 = 0;
			a0 = -1640531527+(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(comp, b.item)+((a0<<6)+(a0>>2)));
		}

		return a0;
	}
	else{
		BottomUp a = (BottomUp)(object)this;
		{
			a0 = 1;
			a0 = -1640531527+(global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(comp, a.item)+((a0<<6)+(a0>>2)));
		}

		return a0;
	}}else{

	// A null receiver hashes to 0.
	return 0;
}}

/// <summary>
/// Sealed, so neither case can change hashing away from the comparer-based version.
/// </summary>
public sealed override int GetHashCode(){
	return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>
/// Two paths are equal only when they share a case and their arrays are equal under comp. Unlike
/// CompareTo, a case mismatch returns false directly.
/// </summary>
public bool Equals(GraphNodePath obj, System.Collections.IEqualityComparer comp){
	if(this != null){
	if(obj != null){
		int a, c;
		GraphNodePath b = this;
		a = (object)b is global::Vallavan.Graph.GraphNodePath.BottomUp ? 1 : 0;
		GraphNodePath d = obj;
		c = (object)d is global::Vallavan.Graph.GraphNodePath.BottomUp ? 1 : 0;
		
		if(a == c){
			if((object)this is global::Vallavan.Graph.GraphNodePath.TopDown){
				TopDown e, f;
				e = (TopDown)(object)this;
				f = (TopDown)(object)obj;
				return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(comp, e.item, f.item);}else {
BottomUp k, m;k = (BottomUp)(object)this;
m = (BottomUp)(object)obj;return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(comp, k.item, m.item);}
		} else {
			return false;
		}
	} else {
		return false;
	}
	} else {
		// Two nulls count as equal.
		return obj==null;
	}
}

public bool Equals(object obj, System.Collections.IEqualityComparer comp){
	// "as" turns a non-path object into null, which the typed overload then treats as unequal.
	GraphNodePath a = obj as global::Vallavan.Graph.GraphNodePath;
	return this.Equals(a, comp);
}
/// <summary>
/// Node count of the path, whichever case holds it.
/// </summary>
public int Length{get{
	System.Collections.Immutable.ImmutableArray<global::Vallavan.Graph.GraphNode> a;
	// Anything that is not BottomUp is cast to TopDown, so this line assumes there are only the
	// two cases.
	a = (object)this is global::Vallavan.Graph.GraphNodePath.BottomUp ? ((global::Vallavan.Graph.GraphNodePath.BottomUp)(object)this).item : ((global::Vallavan.Graph.GraphNodePath.TopDown)(object)this).item;
	return a.Length;
}}
/// <summary>
/// Same case-then-array check as the comparer overload, but the arrays are compared with F# generic
/// equality and no supplied comparer.
/// </summary>
public bool Equals(GraphNodePath obj){
	if(this != null){
	if(obj != null){
		int a, c;
		GraphNodePath b = this;
		a = (object)b is global::Vallavan.Graph.GraphNodePath.BottomUp ? 1 : 0;
		GraphNodePath d = obj;
		c = (object)d is global::Vallavan.Graph.GraphNodePath.BottomUp ? 1 : 0;
		
		if(a == c){
			if((object)this is global::Vallavan.Graph.GraphNodePath.TopDown){
				TopDown e, f;
				e = (TopDown)(object)this;
				f = (TopDown)(object)obj;
				return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(e.item, f.item);}else {
BottomUp k, m;k = (BottomUp)(object)this;
m = (BottomUp)(object)obj;return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Collections.Immutable.ImmutableArray<Vallavan.Graph.GraphNode>>(k.item, m.item);}
		} else {
			return false;
		}
	} else {
		return false;
	}
	} else {
		return obj==null;
	}
}

/// <summary>
/// Sealed, and routes through the typed Equals so object and typed equality always agree.
/// </summary>
public sealed override bool Equals(object obj){
	GraphNodePath a = obj as global::Vallavan.Graph.GraphNodePath;
	return this.Equals(a);
}

/// <summary>
/// Debugger proxy for TopDown. It exposes the wrapped array as Item instead of the hidden field.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
internal class TopDownDebugView
{

	[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal GraphNodePath.TopDown _obj;


	[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNodePath))]
	[System.Diagnostics.DebuggerNonUserCode()]
	public TopDownDebugView(GraphNodePath.TopDown obj){
		_obj = obj;
	}



[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]

	[System.Diagnostics.DebuggerNonUserCode()]
	public ImmutableArray<GraphNode> Item{	[System.Diagnostics.DebuggerNonUserCode()]	get{		return _obj.item;
}	}
 }

/// <summary>
/// Debugger proxy for BottomUp, the counterpart of TopDownDebugView.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
internal class BottomUpDebugView
{

	[System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal GraphNodePath.BottomUp _obj;


	[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.GraphNodePath))]
	[System.Diagnostics.DebuggerNonUserCode()]
	public BottomUpDebugView(GraphNodePath.BottomUp obj){
		_obj = obj;
	}



[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]

	[System.Diagnostics.DebuggerNonUserCode()]
	public ImmutableArray<GraphNode> Item{	[System.Diagnostics.DebuggerNonUserCode()]	get{		return _obj.item;
}	}
 }
 }
}

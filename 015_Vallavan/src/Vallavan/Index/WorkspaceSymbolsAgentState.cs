/*
 * Models the lifecycle state of a workspace-symbols agent as a four-case tagged union selected by
 * an integer tag: Initial (0), Started (1), Resolve (2) and Stopped (3). Resolve is the only case
 * that carries data, a resolution phase held by the nested subclass, while the other three cases
 * are shared singleton instances. Equality, hashing and ordering all look at the tag first and
 * compare the carried phase only when both values are Resolve. CanProcess pairs each state with
 * the message tags it accepts.
 */
#nullable enable
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
namespace Vallavan.Index;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
[System.Serializable]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
internal class WorkspaceSymbolsAgentState : IEquatable<WorkspaceSymbolsAgentState>, IStructuralEquatable, IComparable<WorkspaceSymbolsAgentState>, IComparable, IStructuralComparable
{
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerNonUserCode]
	internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<
		Microsoft.FSharp.Core.FSharpFunc<WorkspaceSymbolsAgentState, string>,
		Microsoft.FSharp.Core.Unit,
		string,
		string,
		string>("%+0.8A")).Invoke(this);
	
	public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<
		Microsoft.FSharp.Core.FSharpFunc<WorkspaceSymbolsAgentState, string>>(new Microsoft.FSharp.Core.PrintfFormat<
		Microsoft.FSharp.Core.FSharpFunc<WorkspaceSymbolsAgentState, string>,
		Microsoft.FSharp.Core.Unit,
		string,
		string,
		WorkspaceSymbolsAgentState>("%+A")).Invoke(this);
	
	/// <summary>
	/// Orders values by tag, so Initial &lt; Started &lt; Resolve &lt; Stopped. Equal tags compare
	/// as 0 unless both are Resolve, in which case the phases are compared with the generic
	/// comparer. A null value sorts before any non-null one.
	/// </summary>
	public int CompareTo(WorkspaceSymbolsAgentState obj) {
		if (this != null) {
			if (obj != null) {
				var tag1 = _tag;
				var tag2 = obj._tag;
				// Different tags return their difference, so comparing Started (1) with Stopped
				// (3) gives 1 - 3 = -2. Only the sign carries meaning.
				return tag1 == tag2 ? (this.Tag == 2 ? ((Resolve) this).item.CompareTo((object) ((Resolve) obj).item, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer) : 0) : tag1 - tag2;
			} else {
				return 1;
			}
		} else {
			return (obj != null) ? -1 : 0;
		}
	}

	/// <summary>
	/// A non-null argument of another type makes the cast throw InvalidCastException. A null
	/// argument passes through and gives 1.
	/// </summary>
	public int CompareTo(object obj) => CompareTo((WorkspaceSymbolsAgentState) obj);
	
	/// <summary>
	/// Works like the typed CompareTo, except that the caller's comparer is handed on to the phase
	/// comparison.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		var other = (WorkspaceSymbolsAgentState) obj;
		if (this != null) {
			if (other != null) {
				var tag1 = _tag;
				var tag2 = other._tag;
				return tag1 == tag2
					? (Tag == 2 ? ((Resolve) this).item.CompareTo((object) ((Resolve) other).item, comp) : 0)
					: tag1 - tag2;
			} else {
				return 1;
			}
		} else {
			return (other != null) ? -1 : 0;
		}
	}

	/// <summary>
	/// A case without data hashes to its tag, which keeps those hashes distinct. For Resolve,
	/// hashPartialBase gives (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128, so the result is -1640531527 +
	/// (phaseHash + 128).
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		if (this == null)
		{
			return 0;
		}
		if (Tag != 2)
		{
			return _tag;
		}
		var resolveItem = (Resolve) this;
		var hashPartialBase = 2;
		return -1640531527 + (resolveItem.item.GetHashCode(comp) + ((hashPartialBase << 6) + (hashPartialBase >> 2)));
	}
	
	/// <summary>
	/// Routes through the generic equality comparer, so values that are equal under the structural
	/// Equals hash alike.
	/// </summary>
	public override sealed int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

	

	/// <summary>
	/// Two values are equal when their tags match and, for Resolve, when their phases are equal
	/// under comp. Two nulls also count as equal.
	/// </summary>
	internal bool Equals(WorkspaceSymbolsAgentState obj, IEqualityComparer comp)
	{
		// The casts rely on every tag-2 instance being a Resolve, the only type that passes 2 to
		// the base constructor here.
		return this != null ? obj != null && _tag == obj._tag && (Tag != 2 || ((Resolve) this).item.Equals(((Resolve) obj).item, comp)) : obj == null;
	}
	
	/// <summary>
	/// An object of any other type, or null, is reported as unequal rather than throwing.
	/// </summary>
	public bool Equals(object obj, IEqualityComparer comp) => obj is WorkspaceSymbolsAgentState other ? Equals(other, comp) : false;

	
	
	[System.Serializable]
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerTypeProxy(typeof(WorkspaceSymbolsAgentState.ResolveDebugView))]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	internal class Resolve : WorkspaceSymbolsAgentState
	{
		[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		internal WorkspaceSymbolIndexResolutionPhase Item => item;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly WorkspaceSymbolIndexResolutionPhase item;

		[System.Diagnostics.DebuggerNonUserCode]
		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSymbolsAgentState))]
		internal Resolve(WorkspaceSymbolIndexResolutionPhase item) : base(2)
		{
			this.item = item;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal class ResolveDebugView
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal Resolve _obj;

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSymbolsAgentState))]
		[System.Diagnostics.DebuggerNonUserCode]
		public ResolveDebugView(Resolve obj)
		{
			_obj = obj;
		}

		[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public WorkspaceSymbolIndexResolutionPhase Item => _obj.item;
	}

	[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceSymbolsAgentState))]
	[System.Diagnostics.DebuggerNonUserCode]
	internal WorkspaceSymbolsAgentState(int _tag)
	{
		this._tag = _tag;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal static WorkspaceSymbolsAgentState Initial
	{
		[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return WorkspaceSymbolsAgentState._unique_Initial;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal bool IsInitial
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return Tag == 0;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal static WorkspaceSymbolsAgentState Started
	{
		[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return WorkspaceSymbolsAgentState._unique_Started;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal bool IsStarted
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return Tag == 1;
		}
	}

	[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
	[System.Diagnostics.DebuggerNonUserCode]
	internal static WorkspaceSymbolsAgentState NewResolve(WorkspaceSymbolIndexResolutionPhase item)
	{
		return new WorkspaceSymbolsAgentState.Resolve(item);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal bool IsResolve
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return Tag == 2;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal static WorkspaceSymbolsAgentState Stopped
	{
		[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return WorkspaceSymbolsAgentState._unique_Stopped;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal bool IsStopped
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return Tag == 3;
		}
	}
	
	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal int Tag
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return _tag;
		}
	}

	

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal readonly int _tag;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal readonly static WorkspaceSymbolsAgentState _unique_Initial = new WorkspaceSymbolsAgentState(0);
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal readonly static WorkspaceSymbolsAgentState _unique_Started = new WorkspaceSymbolsAgentState(1);
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal readonly static WorkspaceSymbolsAgentState _unique_Stopped = new WorkspaceSymbolsAgentState(3);

	/// <summary>
	/// Through structural Equals this is true only for a tag-3 value. Resolve never counts as
	/// terminal.
	/// </summary>
	internal bool IsTerminal => this.Equals(WorkspaceSymbolsAgentState.Stopped, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
	
	/// <summary>
	/// Message tag 0 is accepted only in Initial, and tags 2, 3 and 4 only in Started. Any other
	/// message tag falls through and is accepted in every state except Stopped. For example, in
	/// Resolve a tag-1 message returns true and a tag-3 message returns false.
	/// </summary>
	internal bool CanProcess(WorkspaceSymbolsAgentMessage msg)
	{
		switch (msg.Tag)
		{
			case 0:
			{
				return Tag == 0;
			}
			case 3:
			{
				return Tag == 1;
			}
			case 4:
			{
				return Tag == 1;
			}
			case 2:
			{
				return Tag == 1;
			}
			
		}
		// This fallback is the only path on which a Resolve state accepts a message.
		return !this.Equals(WorkspaceSymbolsAgentState.Stopped, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// Same rule as the comparer overload, but the phases are compared with their own Equals.
	/// </summary>
	public bool Equals(WorkspaceSymbolsAgentState obj)
	{
		return this != null ? obj != null && _tag == obj._tag && (Tag != 2 || ((Resolve) this).item.Equals(((Resolve) obj).item)) : obj == null;
	}
	
	/// <summary>
	/// Reports false for null or any object of another type.
	/// </summary>
	public sealed override bool Equals(object obj) => obj is WorkspaceSymbolsAgentState other ? Equals(other) : false;
}

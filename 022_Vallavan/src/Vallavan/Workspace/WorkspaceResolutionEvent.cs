/*
 * Represents one event from workspace resolution as a closed set of four cases, each marked by an
 * integer tag: an intrinsic module, a dependency module, a DependencyMagic payload, or a Completed
 * marker with no data. Each case that carries data is a nested subclass holding one readonly item,
 * and Completed is one shared instance. Equality and hashing compare tags first and then defer to
 * the payload's own equality or hash. So two events match only when both their case and their item
 * match. Nested proxy classes show the payload in the debugger.
 */
namespace Vallavan.Workspace;

using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class WorkspaceResolutionEvent : IEquatable<WorkspaceResolutionEvent>, IStructuralEquatable
{
	/// <summary>
	/// Holds the case number, 0 to 3; the Is properties and the equality checks read this tag
	/// instead of testing the runtime type.
	/// </summary>
	internal readonly int _tag;

	/// <summary>
	/// Completed carries no data, so one shared instance with tag 3 serves every use.
	/// </summary>
	internal static readonly WorkspaceResolutionEvent _unique_Completed = new WorkspaceResolutionEvent(3);

	internal WorkspaceResolutionEvent(int _tag)
	{
		this._tag = _tag;
	}

	[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
	public static WorkspaceResolutionEvent NewIntrinsic(ResolvedModule item) => new Intrinsic(item);

	public bool IsIntrinsic => Tag == 0;

	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	public static WorkspaceResolutionEvent NewDependency(ResolvedModule item) => new Dependency(item);

	public bool IsDependency => Tag == 1;

	[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
	public static WorkspaceResolutionEvent NewDependencyMagic(Vallavan.Workspace.DependencyMagic item) => new DependencyMagic(item);

	public bool IsDependencyMagic => Tag == 2;

	public static WorkspaceResolutionEvent Completed { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_Completed; }

	public bool IsCompleted => Tag == 3;

	public int Tag => _tag;

	internal object __DebugDisplay()
	{
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceResolutionEvent, string>>(
			new PrintfFormat<FSharpFunc<WorkspaceResolutionEvent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceResolutionEvent, string>>(
			new PrintfFormat<FSharpFunc<WorkspaceResolutionEvent, string>, Unit, string, string, WorkspaceResolutionEvent>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Mixes the case tag into the payload hash so that equal items in different cases usually hash
	/// apart. For tag 1 and item hash 10: (1&lt;&lt;6)+(1&gt;&gt;2) is 64, adding 10 gives 74, and
	/// adding -1640531527 gives -1640531453.
	/// </summary>
	private static int CombineHash(int tag, int itemHash)
	{
		return -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		switch (this)
		{
			case Intrinsic intrinsic:
				return CombineHash(0, intrinsic.item.GetHashCode(comp));
			case Dependency dependency:
				return CombineHash(1, dependency.item.GetHashCode(comp));
			case DependencyMagic magic:
				return CombineHash(2, magic.item.GetHashCode(comp));
			// Only Completed reaches this branch, so its hash is just the tag, 3.
			default:
				return _tag;
		}
	}

	/// <summary>
	/// Routes through the generic equality comparer so that the plain hash agrees with the
	/// comparer-based overload.
	/// </summary>
	public sealed override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(WorkspaceResolutionEvent obj, IEqualityComparer comp)
	{
		// Differing tags mean different cases, which are never equal. The casts of obj below rely
		// on matching tags to mean the same nested case type.
		if (obj == null || _tag != obj._tag)
		{
			return false;
		}

		switch (this)
		{
			case Intrinsic intrinsic:
				return intrinsic.item.Equals(((Intrinsic)obj).item, comp);
			case Dependency dependency:
				return dependency.item.Equals(((Dependency)obj).item, comp);
			case DependencyMagic magic:
				return magic.item.Equals(((DependencyMagic)obj).item, comp);
			// Completed has no payload, so matching tags are enough.
			default:
				return true;
		}
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		return obj is WorkspaceResolutionEvent other && Equals(other, comp);
	}

	/// <summary>
	/// Works like the comparer overload, but uses the payload's own Equals without a comparer.
	/// </summary>
	public bool Equals(WorkspaceResolutionEvent obj)
	{
		if (obj == null || _tag != obj._tag)
		{
			return false;
		}

		switch (this)
		{
			case Intrinsic intrinsic:
				return intrinsic.item.Equals(((Intrinsic)obj).item);
			case Dependency dependency:
				return dependency.item.Equals(((Dependency)obj).item);
			case DependencyMagic magic:
				return magic.item.Equals(((DependencyMagic)obj).item);
			default:
				return true;
		}
	}

	public sealed override bool Equals(object obj)
	{
		return obj is WorkspaceResolutionEvent other && Equals(other);
	}

	[Serializable]
	[DebuggerTypeProxy(typeof(IntrinsicProxy))]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class Intrinsic : WorkspaceResolutionEvent
	{
		internal readonly ResolvedModule item;

		internal Intrinsic(ResolvedModule item) : base(0)
		{
			this.item = item;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
		public ResolvedModule Item => item;
	}

	[Serializable]
	[DebuggerTypeProxy(typeof(DependencyProxy))]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class Dependency : WorkspaceResolutionEvent
	{
		internal readonly ResolvedModule item;

		internal Dependency(ResolvedModule item) : base(1)
		{
			this.item = item;
		}

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		public ResolvedModule Item => item;
	}

	[Serializable]
	[DebuggerTypeProxy(typeof(DependencyMagicProxy))]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class DependencyMagic : WorkspaceResolutionEvent
	{
		internal readonly Vallavan.Workspace.DependencyMagic item;

		internal DependencyMagic(Vallavan.Workspace.DependencyMagic item) : base(2)
		{
			this.item = item;
		}

		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		public Vallavan.Workspace.DependencyMagic Item => item;
	}

	/// <summary>
	/// Debugger view that shows only the payload of an Intrinsic event; the other two proxies do
	/// the same for their cases.
	/// </summary>
	internal class IntrinsicProxy
	{
		internal Intrinsic _obj;

		public IntrinsicProxy(Intrinsic obj)
		{
			_obj = obj;
		}

		public ResolvedModule Item => _obj.item;
	}

	internal class DependencyProxy
	{
		internal Dependency _obj;

		public DependencyProxy(Dependency obj)
		{
			_obj = obj;
		}

		public ResolvedModule Item => _obj.item;
	}

	internal class DependencyMagicProxy
	{
		internal DependencyMagic _obj;

		public DependencyMagicProxy(DependencyMagic obj)
		{
			_obj = obj;
		}

		public Vallavan.Workspace.DependencyMagic Item => _obj.item;
	}
}

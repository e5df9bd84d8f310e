/*
 * Represents a workspace's readiness as one of three F# union cases: Available with no data,
 * Loading with a message and an optional progress percentage, and Failed with an error text.
 * Callers get values from the shared Available instance and the NewLoading and NewFailed
 * factories, because every constructor is internal, and they inspect values through the Is flags
 * or Tag. Equality, hashing and ordering first rank values by case number (Available 0, Loading 1,
 * Failed 2) and only then look at the case's fields. If a case or field is added, Tag, CompareTo,
 * Equals and GetHashCode must all change together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Tools;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class WorkspaceAvailability : System.IEquatable<WorkspaceAvailability>, System.Collections.IStructuralEquatable, System.IComparable<WorkspaceAvailability>, System.IComparable, System.Collections.IStructuralComparable
{
	/// <summary>
	/// Internal, so only the nested case classes in this assembly can derive; the tag logic below
	/// assumes these three cases are the whole set.
	/// </summary>
	internal WorkspaceAvailability()
	{
	}
	/// <summary>
	/// Available carries no fields, so this single instance is handed to every caller of the
	/// Available property.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly WorkspaceAvailability _unique_Available = new _Available();

	[Serializable]
	[SpecialName]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(AvailableDebugView))]
	internal class _Available : WorkspaceAvailability
	{
		internal _Available()
		{
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public static WorkspaceAvailability Available
	{
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		get
		{
			return _unique_Available;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsAvailable => this is _Available;

	/// <summary>
	/// progressPercent is an F# option, and None (null) means no percentage is known; nothing here
	/// checks the message or the range of the percentage.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	public static WorkspaceAvailability NewLoading(string _message, FSharpOption<double> _progressPercent)
	{
		return new Loading(_message, _progressPercent);
	}

	[Serializable]
	[SpecialName]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(LoadingDebugView))]
	public class Loading : WorkspaceAvailability
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string _message;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly FSharpOption<double> _progressPercent;

		internal Loading(string _message, FSharpOption<double> _progressPercent)
		{
			this._message = _message;
			this._progressPercent = _progressPercent;
		}

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		public string message => _message;

		[CompilationMapping(SourceConstructFlags.Field, 1, 1)]
		public FSharpOption<double> progressPercent => _progressPercent;
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsLoading => this is Loading;

	/// <summary>
	/// The error text is stored exactly as given, and a null error is still handled by the
	/// string.Equals and CompareOrdinal calls below.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
	public static WorkspaceAvailability NewFailed(string _error)
	{
		return new Failed(_error);
	}

	[Serializable]
	[SpecialName]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[DebuggerTypeProxy(typeof(FailedDebugView))]
	public class Failed : WorkspaceAvailability
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string _error;

		internal Failed(string _error)
		{
			this._error = _error;
		}

		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		public string error => _error;
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public bool IsFailed => this is Failed;

	/// <summary>
	/// Failed is 2, Loading is 1 and anything else (Available) is 0; CompareTo repeats this rule
	/// inline, so Available sorts before Loading, which sorts before Failed.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Tag => this is Failed ? ((int)2) : ((!(this is Loading)) ? 0 : 1);

	/// <summary>
	/// Debugger proxy types that show each case's fields under their public names while the backing
	/// fields stay hidden from the debugger.
	/// </summary>
	[SpecialName]
	internal class AvailableDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal _Available _obj;

		public AvailableDebugView(_Available obj)
		{
			_obj = obj;
		}
	}

	[SpecialName]
	internal class LoadingDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Loading _obj;

		public LoadingDebugView(Loading obj)
		{
			_obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		public string message => _obj._message;

		[CompilationMapping(SourceConstructFlags.Field, 1, 1)]
		public FSharpOption<double> progressPercent => _obj._progressPercent;
	}

	[SpecialName]
	internal class FailedDebugView
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Failed _obj;

		public FailedDebugView(Failed obj)
		{
			_obj = obj;
		}

		[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
		public string error => _obj._error;
	}

	/// <summary>
	/// Formats the whole value with F# structured %A printing; the DebuggerDisplay attributes on
	/// the class and on each case call it.
	/// </summary>
	[SpecialName]
	[DebuggerNonUserCode]
	internal object __DebugDisplay()
	{
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceAvailability, string>>(new PrintfFormat<FSharpFunc<WorkspaceAvailability, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	/// <summary>
	/// Renders the case name and its field values with the same F# structured printing, using a
	/// different format specifier.
	/// </summary>
	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkspaceAvailability, string>>(new PrintfFormat<FSharpFunc<WorkspaceAvailability, string>, Unit, string, string, WorkspaceAvailability>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders by case number first, then by fields: Failed by ordinal error text, and Loading by
	/// ordinal message, then by percentage under F# generic comparison, where None sorts before
	/// Some. For example, Available against Failed returns 0 - 2 = -2, and Loading("a", None)
	/// against Loading("b", Some 50.0) returns the negative ordinal result for "a" versus "b"
	/// without looking at progress.
	/// </summary>
	public int CompareTo(WorkspaceAvailability obj)
	{
		if (this == null)
		{
			return (obj == null) ? 0 : (-1);
		}
		if (obj == null)
		{
			return 1;
		}
		WorkspaceAvailability workspaceAvailability = this;
		int num = ((!(workspaceAvailability is Failed)) ? ((!(workspaceAvailability is Loading)) ? 0 : 1) : ((int)2));
		WorkspaceAvailability obj2 = obj;
		int num2 = ((!(obj2 is Failed)) ? ((!(obj2 is Loading)) ? 0 : 1) : ((int)2));
		if (num == num2)
		{
			WorkspaceAvailability workspaceAvailability2 = this;
			if (!(workspaceAvailability2 is Loading workspaceAvailability3))
			{
				if (!(workspaceAvailability2 is Failed))
				{
					return 0;
				}
				Failed failed = (Failed)this;
				Failed failed2 = (Failed)obj;
				return string.CompareOrdinal(failed._error, failed2._error);
			}
			// This cast holds because equal case numbers mean obj is a Loading too.
			Loading loading = (Loading)obj;
			int num3 = string.CompareOrdinal(workspaceAvailability3._message, loading._message);
			if (num3 != 0)
			{
				return num3;
			}
			return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, workspaceAvailability3._progressPercent, loading._progressPercent);
		}
		// The cases differ, so the result is the case-number difference: nonzero, and between -2
		// and 2.
		return num - num2;
	}

	/// <summary>
	/// An argument of another type throws InvalidCastException from the cast, while a null argument
	/// passes through and sorts after any non-null value.
	/// </summary>
	public int CompareTo(object obj)
	{
		return CompareTo((WorkspaceAvailability)obj);
	}

	/// <summary>
	/// Gives the same ordering as the typed overload, except that the progress percentage goes
	/// through the supplied comparer, as IStructuralComparable callers expect.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		WorkspaceAvailability workspaceAvailability = (WorkspaceAvailability)obj;
		if (this == null)
		{
			return (obj == null) ? 0 : (-1);
		}
		if (obj == null)
		{
			return 1;
		}
		WorkspaceAvailability workspaceAvailability2 = this;
		int num = ((!(workspaceAvailability2 is Failed)) ? ((!(workspaceAvailability2 is Loading)) ? 0 : 1) : ((int)2));
		WorkspaceAvailability workspaceAvailability3 = workspaceAvailability;
		int num2 = ((!(workspaceAvailability3 is Failed)) ? ((!(workspaceAvailability3 is Loading)) ? 0 : 1) : ((int)2));
		if (num == num2)
		{
			WorkspaceAvailability workspaceAvailability4 = this;
			if (!(workspaceAvailability4 is Loading workspaceAvailability5))
			{
				if (!(workspaceAvailability4 is Failed))
				{
					return 0;
				}
				Failed failed = (Failed)this;
				Failed failed2 = (Failed)workspaceAvailability;
				return string.CompareOrdinal(failed._error, failed2._error);
			}
			Loading loading = (Loading)workspaceAvailability;
			int num3 = string.CompareOrdinal(workspaceAvailability5._message, loading._message);
			if (num3 != 0)
			{
				return num3;
			}
			return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, workspaceAvailability5._progressPercent, loading._progressPercent);
		}
		return num - num2;
	}

	/// <summary>
	/// Mixes a per-case seed with field hashes using a fixed constant and shifts. For Failed, seed
	/// 2 adds (2&lt;&lt;6)+(2&gt;&gt;2) = 128, giving constant + errorHash + 128. Loading starts
	/// from seed 1 (which adds 64), folds in the progress hash through comp, then folds in the
	/// message hash the same way. Available hashes to 0, and strings use their own GetHashCode
	/// rather than comp.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		if (this != null)
		{
			int num = 0;
			if (this is Failed failed)
			{
				num = 2;
				num = -1640531527 + (((failed._error != null) ? failed._error.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				return num;
			}
			if (this is Loading loading)
			{
				num = 1;
				num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, loading._progressPercent) + ((num << 6) + (num >> 2)));
				return -1640531527 + (((loading._message != null) ? loading._message.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
			}
			return 0;
		}
		return 0;
	}

	/// <summary>
	/// Uses the F# generic equality comparer, so equal values under Equals(object) get equal
	/// hashes.
	/// </summary>
	public sealed override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// Different cases are never equal, and two Available values always are. Messages and errors
	/// compare with ordinal string.Equals, and only the progress percentage uses the supplied
	/// comparer.
	/// </summary>
	public bool Equals(WorkspaceAvailability obj, IEqualityComparer comp)
	{
		object obj2 = obj;
		if (this == null)
		{
			return obj == null;
		}
		if (obj == null)
		{
			return false;
		}
		WorkspaceAvailability workspaceAvailability = this;
		int num = ((!(workspaceAvailability is Failed)) ? ((!(workspaceAvailability is Loading)) ? 0 : 1) : ((int)2));
		WorkspaceAvailability workspaceAvailability2 = obj;
		int num2 = ((!(workspaceAvailability2 is Failed)) ? ((!(workspaceAvailability2 is Loading)) ? 0 : 1) : ((int)2));
		if (num == num2)
		{
			WorkspaceAvailability workspaceAvailability3 = this;
			if (!(workspaceAvailability3 is Loading workspaceAvailability4))
			{
				if (!(workspaceAvailability3 is Failed))
				{
					return true;
				}
				Failed failed = (Failed)this;
				Failed failed2 = (Failed)obj2;
				return string.Equals(failed._error, failed2._error);
			}
			// Equal case numbers guarantee obj2 is also a Loading, so this cast holds.
			Loading loading = (Loading)obj2;
			return string.Equals(workspaceAvailability4._message, loading._message) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, workspaceAvailability4._progressPercent, loading._progressPercent);
		}
		return false;
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		return (obj is WorkspaceAvailability workspaceAvailability) && Equals(workspaceAvailability, comp);
	}

	/// <summary>
	/// Same checks as the comparer overload, but progress uses F# equivalence-relation equality,
	/// under which a NaN percentage equals itself.
	/// </summary>
	public bool Equals(WorkspaceAvailability obj)
	{
		if (this == null)
		{
			return obj == null;
		}
		if (obj == null)
		{
			return false;
		}
		WorkspaceAvailability workspaceAvailability = this;
		int num = ((!(workspaceAvailability is Failed)) ? ((!(workspaceAvailability is Loading)) ? 0 : 1) : ((int)2));
		WorkspaceAvailability workspaceAvailability2 = obj;
		int num2 = ((!(workspaceAvailability2 is Failed)) ? ((!(workspaceAvailability2 is Loading)) ? 0 : 1) : ((int)2));
		if (num == num2)
		{
			WorkspaceAvailability workspaceAvailability3 = this;
			if (!(workspaceAvailability3 is Loading workspaceAvailability4))
			{
				if (!(workspaceAvailability3 is Failed))
				{
					return true;
				}
				Failed failed = (Failed)this;
				Failed failed2 = (Failed)obj;
				return string.Equals(failed._error, failed2._error);
			}
			Loading loading = (Loading)obj;
			return string.Equals(workspaceAvailability4._message, loading._message) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(workspaceAvailability4._progressPercent, loading._progressPercent);
		}
		return false;
	}

	/// <summary>
	/// Returns false, without throwing, for null or for an object of another type.
	/// </summary>
	public sealed override bool Equals(object obj)
	{
		return (obj is WorkspaceAvailability workspaceAvailability) && Equals(workspaceAvailability);
	}
}

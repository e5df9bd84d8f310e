/*
 * Models the two ways an object dependency query can fail: the object was not found, or the
 * request was invalid and carries a message. Every not-found value is one shared instance, while
 * each invalid request holds its own text, which Item exposes. Each comparison, equality and hash
 * method first gives a value a tag, 0 for not found and 1 for invalid request, and reads the
 * message only when both sides are invalid requests. Debugger display and ToString both use F#
 * structured formatting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.WorkspaceQuery;

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ObjectDependencyQueryError : IEquatable<ObjectDependencyQueryError>, IStructuralEquatable, IComparable<ObjectDependencyQueryError>, IComparable, IStructuralComparable
{
	/// <summary>
	/// Returns the same cached instance on every access, so two not-found errors are also the same
	/// reference.
	/// </summary>
	public static ObjectDependencyQueryError ObjectNotFound { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_ObjectNotFound; }

	public bool IsObjectNotFound => this is _ObjectNotFound;

	[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
	public static ObjectDependencyQueryError NewInvalidRequest(string item) => new InvalidRequest(item);

	public bool IsInvalidRequest => this is InvalidRequest;

	/// <summary>
	/// Any subclass other than InvalidRequest reports tag 0, and the other members rely on this
	/// test to recognise the not-found case.
	/// </summary>
	public int Tag => this is InvalidRequest ? 1 : 0;

	internal static readonly ObjectDependencyQueryError _unique_ObjectNotFound = new _ObjectNotFound();

	internal ObjectDependencyQueryError()
	{
	}

	internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectDependencyQueryError, string>>(
		new PrintfFormat<FSharpFunc<ObjectDependencyQueryError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

	public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectDependencyQueryError, string>>(
		new PrintfFormat<FSharpFunc<ObjectDependencyQueryError, string>, Unit, string, string, ObjectDependencyQueryError>("%+A")).Invoke(this);

	/// <summary>
	/// When the cases differ, the result is the tag difference, so not-found sorts first (0 - 1 =
	/// -1). Two invalid requests are ordered by an ordinal comparison of their messages, and two
	/// not-found values compare as equal.
	/// </summary>
	public int CompareTo(ObjectDependencyQueryError obj)
	{
		if (this is null) return obj is null ? 0 : -1;
		if (obj is null) return 1;
		var tag1 = this is InvalidRequest ? 1 : 0;
		var tag2 = obj is InvalidRequest ? 1 : 0;
		if (tag1 != tag2) return tag1 - tag2;
		return this is InvalidRequest a
			? string.CompareOrdinal(a.item, ((InvalidRequest)obj).item)
			: 0;
	}

	public int CompareTo(object obj) => CompareTo((ObjectDependencyQueryError)obj);

	/// <summary>
	/// The comparer argument plays no part here; messages are always compared ordinally.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		var y = (ObjectDependencyQueryError)obj;
		if (this is null) return y is null ? 0 : -1;
		if (y is null) return 1;
		var tag1 = this is InvalidRequest ? 1 : 0;
		var tag2 = y is InvalidRequest ? 1 : 0;
		if (tag1 != tag2) return tag1 - tag2;
		return this is InvalidRequest a
			? string.CompareOrdinal(a.item, ((InvalidRequest)y).item)
			: 0;
	}

	/// <summary>
	/// An invalid request starts the accumulator at its tag, 1, and mixes in the message's own
	/// string hash, counting a null message as 0. The comparer argument is not used for the
	/// message.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp)
	{
		if (this is null) return 0;
		if (this is InvalidRequest obj)
		{
			var hashAccumulator = 1;
			hashAccumulator = unchecked(-1640531527 + ((obj.item is not null ? obj.item.GetHashCode() : 0) + ((hashAccumulator << 6) + (hashAccumulator >> 2))));
			return hashAccumulator;
		}
		// Only the not-found case reaches this line, so it always yields 0.
		return this is InvalidRequest ? 1 : 0;
	}

	public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

	/// <summary>
	/// Two values are equal when their tags match and, for invalid requests, their messages are
	/// equal under ordinal string equality. Two null messages count as equal.
	/// </summary>
	public bool Equals(ObjectDependencyQueryError obj, IEqualityComparer comp)
	{
		if (this is null) return obj is null;
		if (obj is null) return false;
		var tag1 = this is InvalidRequest ? 1 : 0;
		var tag2 = obj is InvalidRequest ? 1 : 0;
		return tag1 == tag2
			&& (this is not InvalidRequest a || string.Equals(a.item, ((InvalidRequest)obj).item));
	}

	public bool Equals(object obj, IEqualityComparer comp) => this == obj || (obj is ObjectDependencyQueryError y && Equals(y, comp));

	public bool Equals(ObjectDependencyQueryError obj)
	{
		if (this is null) return obj is null;
		if (obj is null) return false;
		var tag1 = this is InvalidRequest ? 1 : 0;
		var tag2 = obj is InvalidRequest ? 1 : 0;
		return tag1 == tag2
			&& (this is not InvalidRequest a || string.Equals(a.item, ((InvalidRequest)obj).item));
	}

	public sealed override bool Equals(object obj) => Equals(obj as ObjectDependencyQueryError);

	/// <summary>
	/// The not-found case type. Its internal constructor stops code outside the assembly from
	/// making further instances beyond the shared one.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	internal class _ObjectNotFound : ObjectDependencyQueryError
	{
		internal _ObjectNotFound()
		{
		}
	}

	/// <summary>
	/// The invalid-request case. Instances come from NewInvalidRequest, which stores the message
	/// unchanged, including null.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	public class InvalidRequest : ObjectDependencyQueryError
	{
		internal readonly string item;

		internal InvalidRequest(string item)
		{
			this.item = item;
		}

		[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
		public string Item => item;
	}
}

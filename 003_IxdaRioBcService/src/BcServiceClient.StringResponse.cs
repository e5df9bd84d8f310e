/*
 * Defines two tagged unions used by the service client: the public ServiceError, with five error
 * cases, and the internal StringResponse, which holds either fetched text or the HTTP failure,
 * timeout or connection exception that stopped it. Each case is created through a factory or
 * constructor that fixes an integer tag. The Is… properties, Kind, and the equality, hashing and
 * comparison members all branch on that tag. ServiceError hands per-case comparison, hashing and
 * equality to static helpers on BcServiceClient and uses F# printf formatting for its text.
 * StringResponse computes its own hash and equality inline, casting to the subclass that matches
 * its tag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace IxdaRio.BcService
{
	public static partial class BcServiceClient
	{
		[Serializable]
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		[CompilationMapping(SourceConstructFlags.SumType)]
		public abstract partial class ServiceError : IEquatable<ServiceError>, IStructuralEquatable, IComparable<ServiceError>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Case index, set once by the constructor: 0 ConnectionError, 1 Timeout, 2 HttpError,
			/// 3 NotFound, 4 AuthenticationError. These match the UnionCase numbers on the
			/// factories, and every Is… property, Kind and CompareTo reads it, so a case's tag must
			/// not be renumbered alone.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly int _tag;

			/// <summary>
			/// Internal, so only types in this assembly can add cases; each case passes its fixed
			/// index here.
			/// </summary>
			[DebuggerNonUserCode]
			internal ServiceError(int _tag)
			{
				this._tag = _tag;
			}

			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			[DebuggerNonUserCode]
			public static ServiceError NewConnectionError(string item)
			{
				return new ServiceError.ConnectionError(item);
			}

			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool IsConnectionError
			{
				[DebuggerNonUserCode]
				get
				{
					return this.Tag == 0;
				}
			}

			[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			[DebuggerNonUserCode]
			public static ServiceError NewTimeout(string item)
			{
				return new ServiceError.Timeout(item);
			}

			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool IsTimeout
			{
				[DebuggerNonUserCode]
				get
				{
					return this.Tag == 1;
				}
			}

			/// <summary>
			/// HttpError is the one case with two payload values, the status code and the _prase
			/// text, and both go to the HttpError case.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			[DebuggerNonUserCode]
			public static ServiceError NewHttpError(HttpStatusCode _status, string _prase)
			{
				return new ServiceError.HttpError(_status, _prase);
			}

			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool IsHttpError
			{
				[DebuggerNonUserCode]
				get
				{
					return this.Tag == 2;
				}
			}

			[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			[DebuggerNonUserCode]
			public static ServiceError NewNotFound(string item)
			{
				return new ServiceError.NotFound(item);
			}

			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool IsNotFound
			{
				[DebuggerNonUserCode]
				get
				{
					return this.Tag == 3;
				}
			}

			[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
			[DebuggerNonUserCode]
			public static ServiceError NewAuthenticationError(string item)
			{
				return new ServiceError.AuthenticationError(item);
			}

			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool IsAuthenticationError
			{
				[DebuggerNonUserCode]
				get
				{
					return this.Tag == 4;
				}
			}

			/// <summary>
			/// Public read of the case index, for callers that would rather switch on one number
			/// than test each Is… property.
			/// </summary>
			[DebuggerNonUserCode]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public int Tag
			{
				[DebuggerNonUserCode]
				get
				{
					return this._tag;
				}
			}

			/// <summary>
			/// Backs the DebuggerDisplay attribute above, rendering the value through F# structured
			/// "%A" formatting.
			/// </summary>
			[DebuggerNonUserCode]
			internal object __DebugDisplay()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ServiceError, string>>(new PrintfFormat<FSharpFunc<ServiceError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
			}

			/// <summary>
			/// Uses the same F# "%A" structured formatting as the debugger text, but with a
			/// different format string, so the two outputs can differ.
			/// </summary>
			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ServiceError, string>>(new PrintfFormat<FSharpFunc<ServiceError, string>, Unit, string, string, ServiceError>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Orders first by case index, then by payload only within one case. For example,
			/// Timeout (1) against NotFound (3) gives 1 - 3 = -2. Indexes stay in 0..4, so the
			/// subtraction cannot overflow. Any instance sorts after null, which returns 1.
			/// </summary>
			public int CompareTo(ServiceError obj)
			{
				if (obj != null)
				{
					int tag = this._tag;
					int otherTag = obj._tag;
					if (tag == otherTag)
					{
						return BcServiceClient.CompareServiceErrorsWithComparer(this, obj, null);
					}
					return tag - otherTag;
				}
				return 1;
			}

			/// <summary>
			/// The cast throws InvalidCastException for an object that is not a ServiceError. A
			/// null argument passes the cast and yields 1.
			/// </summary>
			public int CompareTo(object obj)
			{
				return this.CompareTo((ServiceError)obj);
			}

			/// <summary>
			/// Same tag-first ordering as the typed overload, but same-case payloads go to
			/// CompareServiceErrors, and the comparer passed down is null rather than comp.
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				ServiceError other = (ServiceError)obj;
				if (other != null)
				{
					int tag = this._tag;
					int otherTag = other._tag;
					if (tag == otherTag)
					{
						return BcServiceClient.CompareServiceErrors(this, other, null);
					}
					return tag - otherTag;
				}
				return 1;
			}

			/// <summary>
			/// Hashing is done entirely by HashServiceError with a null comparer, so the result
			/// does not depend on comp.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				return BcServiceClient.HashServiceError(this, null);
			}

			/// <summary>
			/// Sealed so every case hashes through the same helper; this keeps hashing consistent
			/// with the equality helpers that case types share.
			/// </summary>
			public sealed override int GetHashCode()
			{
				return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Equality is decided by ServiceErrorsEqual with a null comparer, whatever comp is.
			/// </summary>
			public bool Equals(ServiceError obj, IEqualityComparer comp)
			{
				return BcServiceClient.ServiceErrorsEqual(this, obj, null);
			}

			/// <summary>
			/// Returns false for null or any non-ServiceError instead of throwing.
			/// </summary>
			public bool Equals(object other, IEqualityComparer comp)
			{
				ServiceError other2 = this;
				ServiceError other3 = other as ServiceError;
				if (other3 != null)
				{
					return other2.Equals(other3, comp);
				}
				return false;
			}

			/// <summary>
			/// Case name as a string, taken from the tag. Tag 0 reaches the default branch, and so
			/// would any index outside 1..4.
			/// </summary>
			public string Kind
			{
				get
				{
					switch (this.Tag)
					{
						case 1:
							return "Timeout";
						case 2:
							// The HttpError label is the case name alone, like the other kinds.
							return "HttpError";
						case 3:
							return "NotFound";
						case 4:
							return "AuthenticationError";
						default:
							return "ConnectionError";
					}
				}
			}
		}

		internal abstract partial class StringResponse : IEquatable<StringResponse>, IStructuralEquatable
		{
			/// <summary>
			/// Mixes a per-case offset into the payload hash: -1640531527 + (payloadHash + ((num
			/// &lt;&lt; 6) + (num &gt;&gt; 2))). For TimeoutFailure, num = 2 gives 128 + 0 = 128;
			/// ConnectionFailure gives 192; HttpFailure gives 64; Success gives 0. Addition wraps
			/// silently in the default unchecked context.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				int num;
				switch (this.Tag)
				{
					case 1:
					{
						HttpFailure httpFailure = (HttpFailure)this;
						num = 1;
						return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<HttpResponseMessage>(comp, httpFailure.item) + ((num << 6) + (num >> 2)));
					}
					case 2:
					{
						TimeoutFailure timeoutFailure = (TimeoutFailure)this;
						num = 2;
						return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TaskCanceledException>(comp, timeoutFailure.item) + ((num << 6) + (num >> 2)));
					}
					case 3:
					{
						ConnectionFailure connectionFailure = (ConnectionFailure)this;
						num = 3;
						return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<HttpRequestException>(comp, connectionFailure.item) + ((num << 6) + (num >> 2)));
					}
					default:
					{
						// Success is the default branch, so tag 0 and any unlisted tag are cast to
						// Success.
						Success success = (Success)this;
						num = 0;
						string text = success.item;
						// A null text hashes as 0 instead of throwing. This matches Equals, where
						// two null texts compare equal.
						int textHash = text == null ? 0 : text.GetHashCode();
						return -1640531527 + (textHash + ((num << 6) + (num >> 2)));
					}
				}
			}

			/// <summary>
			/// Sealed so every case uses the tag-switching hash above, with F#'s generic equality
			/// comparer for the exception and response payloads.
			/// </summary>
			public sealed override int GetHashCode()
			{
				return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Comparing tags first guarantees that both operands are the same subclass before the
			/// casts in the switch.
			/// </summary>
			internal bool Equals(StringResponse obj, IEqualityComparer comp)
			{
				if (obj != null)
				{
					if (this._tag != obj._tag)
					{
						return false;
					}
					switch (this.Tag)
					{
						case 1:
							return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<HttpResponseMessage>(comp, ((HttpFailure)this).item, ((HttpFailure)obj).item);
						case 2:
							return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TaskCanceledException>(comp, ((TimeoutFailure)this).item, ((TimeoutFailure)obj).item);
						case 3:
							return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<HttpRequestException>(comp, ((ConnectionFailure)this).item, ((ConnectionFailure)obj).item);
						default:
							// Static string.Equals compares ordinally and accepts nulls, and the
							// text does not pass through comp.
							return string.Equals(((Success)this).item, ((Success)obj).item);
					}
				}
				return false;
			}

			/// <summary>
			/// A null or non-StringResponse argument gives false.
			/// </summary>
			public bool Equals(object other, IEqualityComparer comp)
			{
				StringResponse obj = other as StringResponse;
				if (obj != null)
				{
					return this.Equals(obj, comp);
				}
				return false;
			}

			/// <summary>
			/// Same tag-then-payload check as the comparer overload, but the payloads go through
			/// the comparer-free F# equality intrinsic.
			/// </summary>
			public bool Equals(StringResponse obj)
			{
				if (obj != null)
				{
					if (this._tag != obj._tag)
					{
						return false;
					}
					switch (this.Tag)
					{
						case 1:
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<HttpResponseMessage>(((HttpFailure)this).item, ((HttpFailure)obj).item);
						case 2:
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TaskCanceledException>(((TimeoutFailure)this).item, ((TimeoutFailure)obj).item);
						case 3:
							return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<HttpRequestException>(((ConnectionFailure)this).item, ((ConnectionFailure)obj).item);
						default:
							return string.Equals(((Success)this).item, ((Success)obj).item);
					}
				}
				return false;
			}

			/// <summary>
			/// Routes to the typed Equals, so object equality and IEquatable agree, and they agree
			/// with the sealed GetHashCode.
			/// </summary>
			public sealed override bool Equals(object obj)
			{
				StringResponse other = obj as StringResponse;
				if (other != null)
				{
					return this.Equals(other);
				}
				return false;
			}

			[Serializable]
			[DebuggerTypeProxy(typeof(StringResponse.SuccessDebugView))]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			internal class Success : StringResponse
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly string item;

				[DebuggerNonUserCode]
				internal Success(string item) : base(0)
				{
					this.item = item;
				}

				[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
				[DebuggerNonUserCode]
				internal string Item
				{
					[DebuggerNonUserCode]
					get
					{
						return this.item;
					}
				}
			}

			[Serializable]
			[DebuggerTypeProxy(typeof(StringResponse.HttpFailureDebugView))]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			internal class HttpFailure : StringResponse
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly HttpResponseMessage item;

				[DebuggerNonUserCode]
				internal HttpFailure(HttpResponseMessage item) : base(1)
				{
					this.item = item;
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
				[DebuggerNonUserCode]
				internal HttpResponseMessage Item
				{
					[DebuggerNonUserCode]
					get
					{
						return this.item;
					}
				}
			}

			[Serializable]
			[DebuggerTypeProxy(typeof(StringResponse.TimeoutFailureDebugView))]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			internal class TimeoutFailure : StringResponse
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly TaskCanceledException item;

				[DebuggerNonUserCode]
				internal TimeoutFailure(TaskCanceledException item) : base(2)
				{
					this.item = item;
				}

				[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
				[DebuggerNonUserCode]
				internal TaskCanceledException Item
				{
					[DebuggerNonUserCode]
					get
					{
						return this.item;
					}
				}
			}

			[Serializable]
			[DebuggerTypeProxy(typeof(StringResponse.ConnectionFailureDebugView))]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			internal class ConnectionFailure : StringResponse
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal readonly HttpRequestException item;

				[DebuggerNonUserCode]
				internal ConnectionFailure(HttpRequestException item) : base(3)
				{
					this.item = item;
				}

				[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
				[DebuggerNonUserCode]
				internal HttpRequestException Item
				{
					[DebuggerNonUserCode]
					get
					{
						return this.item;
					}
				}
			}

			/// <summary>
			/// Named in the DebuggerTypeProxy on Success, so the debugger shows Item in place of
			/// the hidden field; the other three views do the same for their cases.
			/// </summary>
			internal class SuccessDebugView
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal StringResponse.Success _obj;

				[DebuggerNonUserCode]
				public SuccessDebugView(StringResponse.Success obj)
				{
					this._obj = obj;
				}

				[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
				[DebuggerNonUserCode]
				public string Item
				{
					[DebuggerNonUserCode]
					get
					{
						return this._obj.item;
					}
				}
			}

			/// <summary>
			/// Proxy for HttpFailure, exposing the held response message.
			/// </summary>
			internal class HttpFailureDebugView
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal StringResponse.HttpFailure _obj;

				[DebuggerNonUserCode]
				public HttpFailureDebugView(StringResponse.HttpFailure obj)
				{
					this._obj = obj;
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
				[DebuggerNonUserCode]
				public HttpResponseMessage Item
				{
					[DebuggerNonUserCode]
					get
					{
						return this._obj.item;
					}
				}
			}

			/// <summary>
			/// Proxy for TimeoutFailure, exposing the held cancellation exception.
			/// </summary>
			internal class TimeoutFailureDebugView
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal StringResponse.TimeoutFailure _obj;

				[DebuggerNonUserCode]
				public TimeoutFailureDebugView(StringResponse.TimeoutFailure obj)
				{
					this._obj = obj;
				}

				[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
				[DebuggerNonUserCode]
				public TaskCanceledException Item
				{
					[DebuggerNonUserCode]
					get
					{
						return this._obj.item;
					}
				}
			}

			/// <summary>
			/// Proxy for ConnectionFailure, exposing the held request exception.
			/// </summary>
			internal class ConnectionFailureDebugView
			{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal StringResponse.ConnectionFailure _obj;

				[DebuggerNonUserCode]
				public ConnectionFailureDebugView(StringResponse.ConnectionFailure obj)
				{
					this._obj = obj;
				}

				[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
				[DebuggerNonUserCode]
				public HttpRequestException Item
				{
					[DebuggerNonUserCode]
					get
					{
						return this._obj.item;
					}
				}
			}
		}
	}
}

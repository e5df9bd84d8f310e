/*
 * Models the results of an authorization call and of a file download. AuthorizeResponse is a
 * tagged union with five cases: one success case that carries credentials, and four failure cases
 * that each wrap a single HTTP, timeout, request or MSAL error object. Its equality checks the
 * integer tags first and only then compares the one payload. DownloadProgress is an immutable
 * record of a processed count, an expected total and a file name, with ordering, hashing and
 * equality over those three fields. MessageResponse is a second, internal tagged union whose
 * instances are built only through its New… factory methods and are tested with its Is…
 * properties.
 */
#nullable disable
#pragma warning disable 1591

namespace IxdaRio.BcService {

  using Microsoft.FSharp.Core;
  using System;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Net.Http;
  using System.Runtime.CompilerServices;
  using System.Threading.Tasks;
  using Microsoft.Identity.Client;


  public static partial class BcServiceClient {

    public abstract partial class AuthorizeResponse : global::System.IEquatable<BcServiceClient.AuthorizeResponse>, global::System.Collections.IStructuralEquatable {
      /// <summary>
      /// Compares two AuthorizeResponse values case by case. The stored integer tags must match
      /// first; only then are both sides cast to the same case class and their single payloads
      /// compared with F# generic equality. For example, a Success (tag 0) and an HttpFailure (tag
      /// 1) give false without either payload being read.
      /// </summary>
      public bool Equals(BcServiceClient.AuthorizeResponse obj) {
        // The null test on this matters only if the method is reached without an ordinary instance
        // call. In that situation two nulls compare equal, and null against an instance does not.
        if ((object)this != null) {
          if ((object)obj != null) {
            int num = this._tag;
            int num2 = obj._tag;
            if (num == num2) {
              // Both operands are cast to the case class picked here, which works only because
              // their tags were already found equal just above.
              switch (this.Tag) {
                case 0: {
                  BcServiceClient.AuthorizeResponse.Success success = (BcServiceClient.AuthorizeResponse.Success)this;
                  BcServiceClient.AuthorizeResponse.Success success2 = (BcServiceClient.AuthorizeResponse.Success)obj;
                  // GenericEqualityERIntrinsic treats two null payloads as equal; otherwise it
                  // defers to the Credentials type's own Equals.
                  return (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<BcServiceInfo.Credentials>(success.item, success2.item));
                }
                case 1: {
                  BcServiceClient.AuthorizeResponse.HttpFailure httpFailure = (BcServiceClient.AuthorizeResponse.HttpFailure)this;
                  BcServiceClient.AuthorizeResponse.HttpFailure httpFailure2 = (BcServiceClient.AuthorizeResponse.HttpFailure)obj;
                  // HttpResponseMessage does not override Equals, so two HttpFailure values are
                  // equal only when they wrap the very same response object.
                  return (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Net.Http.HttpResponseMessage>(httpFailure.item, httpFailure2.item));
                }
                case 2: {
                  BcServiceClient.AuthorizeResponse.TimeoutFailure timeoutFailure = (BcServiceClient.AuthorizeResponse.TimeoutFailure)this;
                  BcServiceClient.AuthorizeResponse.TimeoutFailure timeoutFailure2 = (BcServiceClient.AuthorizeResponse.TimeoutFailure)obj;
                  // Exceptions use reference equality, so two timeout failures match only if they
                  // hold the same TaskCanceledException instance.
                  return (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Threading.Tasks.TaskCanceledException>(timeoutFailure.item, timeoutFailure2.item));
                }
                case 3: {
                  BcServiceClient.AuthorizeResponse.RequestFailure requestFailure = (BcServiceClient.AuthorizeResponse.RequestFailure)this;
                  BcServiceClient.AuthorizeResponse.RequestFailure requestFailure2 = (BcServiceClient.AuthorizeResponse.RequestFailure)obj;
                  // As with the timeout case, two RequestFailure values are equal only when they
                  // share one HttpRequestException instance.
                  return (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Net.Http.HttpRequestException>(requestFailure.item, requestFailure2.item));
                }
                // Tag 4, passed by the MsalFailure constructor, is the only tag left after 0 to 3,
                // so that case is handled by default rather than by its own label.
                default: {
                  BcServiceClient.AuthorizeResponse.MsalFailure msalFailure = (BcServiceClient.AuthorizeResponse.MsalFailure)this;
                  BcServiceClient.AuthorizeResponse.MsalFailure msalFailure2 = (BcServiceClient.AuthorizeResponse.MsalFailure)obj;
                  return (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.Identity.Client.MsalServiceException>(msalFailure.item, msalFailure2.item));
                }
              }
            }
            else {
              // Values of different cases are never equal, whatever their payloads.
              return false;
            }
          }
          else {
            // A non-null instance is never equal to null.
            return false;
          }
        }
        else {
          return (object)obj == null;
        }
      }
      /// <summary>
      /// Any argument that is not an AuthorizeResponse, including null, makes the as-cast yield
      /// null and the result false. Otherwise the typed, tag-aware comparison above decides.
      /// </summary>
      public sealed override bool Equals(object obj) {
        BcServiceClient.AuthorizeResponse authorizeResponse = obj as BcServiceClient.AuthorizeResponse;
        if (authorizeResponse != null) {
          return this.Equals(authorizeResponse);
        }
        else {
          return false;
        }
      }
      /// <summary>
      /// Success case, tag 0, holding one BcServiceInfo.Credentials value. Its constructor is
      /// internal, so only this assembly can create instances.
      /// </summary>
      [Serializable()]
      [DebuggerTypeProxy(typeof(AuthorizeResponse.SuccessDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated()]
      public class Success : AuthorizeResponse {
        /// <summary>
        /// The raw field is hidden from the debugger; SuccessDebugView shows the same value through
        /// its Item property instead.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly BcServiceInfo.Credentials item;
        /// <summary>
        /// DynamicDependency keeps the base union's fields and properties from being trimmed when
        /// only this constructor is kept. Passing 0 to the base sets the tag that Equals switches
        /// on.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal Success(BcServiceInfo.Credentials item) : 
            base(0) {
          this.item = item;
        }
        /// <summary>
        /// CompilationMapping marks Item as field 0 of union case 0, so F# reflection and %A
        /// printing can locate the payload.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BcServiceInfo.Credentials Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this.item;
          }
        }
      }
      /// <summary>
      /// HttpFailure case, tag 1, holding an HttpResponseMessage.
      /// </summary>
      [Serializable()]
      [DebuggerTypeProxy(typeof(AuthorizeResponse.HttpFailureDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated()]
      public class HttpFailure : AuthorizeResponse {
        /// <summary>
        /// Hidden from the debugger; HttpFailureDebugView shows it through Item.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly HttpResponseMessage item;
        /// <summary>
        /// Passing 1 to the base constructor ties this class to case 1 in Equals.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal HttpFailure(HttpResponseMessage item) : 
            base(1) {
          this.item = item;
        }
        /// <summary>
        /// Maps Item to field 0 of union case 1 for F# reflection and printing.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public HttpResponseMessage Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this.item;
          }
        }
      }
      /// <summary>
      /// TimeoutFailure case, tag 2, holding a TaskCanceledException. HttpClient raises that
      /// exception both when its timeout expires and when a request is cancelled.
      /// </summary>
      [Serializable()]
      [DebuggerTypeProxy(typeof(AuthorizeResponse.TimeoutFailureDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated()]
      public class TimeoutFailure : AuthorizeResponse {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly TaskCanceledException item;
        /// <summary>
        /// Passing 2 to the base constructor ties this class to case 2 in Equals.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TimeoutFailure(TaskCanceledException item) : 
            base(2) {
          this.item = item;
        }
        /// <summary>
        /// Maps Item to field 0 of union case 2.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TaskCanceledException Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this.item;
          }
        }
      }
      /// <summary>
      /// RequestFailure case, tag 3, holding the HttpRequestException that HttpClient raises for
      /// transport-level errors.
      /// </summary>
      [Serializable()]
      [DebuggerTypeProxy(typeof(AuthorizeResponse.RequestFailureDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated()]
      public class RequestFailure : AuthorizeResponse {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly HttpRequestException item;
        /// <summary>
        /// Passing 3 to the base constructor ties this class to case 3 in Equals.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal RequestFailure(HttpRequestException item) : 
            base(3) {
          this.item = item;
        }
        /// <summary>
        /// Maps Item to field 0 of union case 3.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public HttpRequestException Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this.item;
          }
        }
      }
      /// <summary>
      /// MsalFailure case, tag 4, holding a MsalServiceException from Microsoft.Identity.Client.
      /// </summary>
      [Serializable()]
      [DebuggerTypeProxy(typeof(AuthorizeResponse.MsalFailureDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated()]
      public class MsalFailure : AuthorizeResponse {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly MsalServiceException item;
        /// <summary>
        /// Passing 4 to the base constructor sends this case to the default branch of Equals.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal MsalFailure(MsalServiceException item) : 
            base(4) {
          this.item = item;
        }
        /// <summary>
        /// Maps Item to field 0 of union case 4.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MsalServiceException Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy named in Success's DebuggerTypeProxy. When a Success value is inspected,
      /// the debugger builds this view around it and displays Item in place of the hidden field.
      /// </summary>
      [CompilerGenerated()]
      internal class SuccessDebugView {
        /// <summary>
        /// The inspected instance; it is hidden itself so that only Item appears in the debugger.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AuthorizeResponse.Success _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SuccessDebugView(AuthorizeResponse.Success obj) {
          this._obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BcServiceInfo.Credentials Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            // Reads the internal field directly, which works because the proxy is nested in the
            // same class.
            return this._obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for HttpFailure; it shows the wrapped response as Item.
      /// </summary>
      [CompilerGenerated()]
      internal class HttpFailureDebugView {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AuthorizeResponse.HttpFailure _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public HttpFailureDebugView(AuthorizeResponse.HttpFailure obj) {
          this._obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public HttpResponseMessage Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this._obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for TimeoutFailure; it shows the wrapped cancellation exception as Item.
      /// </summary>
      [CompilerGenerated()]
      internal class TimeoutFailureDebugView {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AuthorizeResponse.TimeoutFailure _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TimeoutFailureDebugView(AuthorizeResponse.TimeoutFailure obj) {
          this._obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TaskCanceledException Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this._obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for RequestFailure; it shows the wrapped HttpRequestException as Item.
      /// </summary>
      [CompilerGenerated()]
      internal class RequestFailureDebugView {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AuthorizeResponse.RequestFailure _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RequestFailureDebugView(AuthorizeResponse.RequestFailure obj) {
          this._obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public HttpRequestException Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this._obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for MsalFailure; it shows the wrapped MsalServiceException as Item.
      /// </summary>
      [CompilerGenerated()]
      internal class MsalFailureDebugView {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AuthorizeResponse.MsalFailure _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.AuthorizeResponse))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MsalFailureDebugView(AuthorizeResponse.MsalFailure obj) {
          this._obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MsalServiceException Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          get {
            return this._obj.item;
          }
        }
      }
    }
    /// <summary>
    /// Immutable progress record: all three fields are readonly and set once in the constructor.
    /// Equals, GetHashCode and CompareTo all use every field, so equal values also hash and sort
    /// the same.
    /// </summary>
    [Serializable()]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DownloadProgress : global::System.IEquatable<BcServiceClient.DownloadProgress>, global::System.Collections.IStructuralEquatable, global::System.IComparable<BcServiceClient.DownloadProgress>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Backing field for Count; it is first in the sort order.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int processedCount;
      /// <summary>
      /// Backing field for TotalCount; it is compared only when two counts tie.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int expectedTotal;
      /// <summary>
      /// Backing field for FileName. It may be null, and the hashing, equality and ordering code
      /// each handle null explicitly.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string currentFile;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int Count {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get {
          return this.processedCount;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public int TotalCount {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get {
          return this.expectedTotal;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public string FileName {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get {
          return this.currentFile;
        }
      }
      /// <summary>
      /// The values are stored as given, with no checks: a negative count, a count above the total,
      /// or a null file name are all accepted.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.DownloadProgress))]
      public DownloadProgress(int count, int totalCount, string fileName) {
        this.processedCount = count;
        this.expectedTotal = totalCount;
        this.currentFile = fileName;
      }
      /// <summary>
      /// Formats the record with F#'s %+A structured printer, which lists each field by name. The
      /// format object is rebuilt on every call.
      /// </summary>
      public override string ToString() {
        PrintfFormat<FSharpFunc<BcServiceClient.DownloadProgress, string>, Unit, string, string> format = new PrintfFormat<FSharpFunc<BcServiceClient.DownloadProgress, string>, Unit, string, string, BcServiceClient.DownloadProgress>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BcServiceClient.DownloadProgress, string>>(format).Invoke(this);
      }
      /// <summary>
      /// Orders first by processed count, then by expected total, and then by file name in ordinal
      /// order. For example, (3, 10, "a") against (3, 12, "a") ties on count, then 10 &lt; 12 gives
      /// -1. Null instances sort before non-null ones.
      /// </summary>
      public int CompareTo(BcServiceClient.DownloadProgress obj) {
        if ((object)this != null) {
          if ((object)obj != null) {
            // Subtracting two boolean results yields exactly -1, 0 or 1, and it avoids the
            // overflow that processedCount - obj.processedCount would hit, for example with
            // int.MinValue against 1.
            int result = (this.processedCount > obj.processedCount ? 1 : 0) - (this.processedCount < obj.processedCount ? 1 : 0);
            if (result != 0) {
              return result;
            }
            result = (this.expectedTotal > obj.expectedTotal ? 1 : 0) - (this.expectedTotal < obj.expectedTotal ? 1 : 0);
            if (result != 0) {
              return result;
            }
            // string.CompareOrdinal ranks a null name below any non-null name and two nulls as
            // equal, so null file names need no separate check.
            return string.CompareOrdinal(this.currentFile, obj.currentFile);
          }
          else {
            // Any instance sorts after null.
            return 1;
          }
        }
        else if ((object)obj != null) {
          return -1;
        }
        else {
          return 0;
        }
      }
      /// <summary>
      /// Passing an object of another type throws InvalidCastException. Passing null casts to null,
      /// so the result is 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((BcServiceClient.DownloadProgress)obj);
      }
      /// <summary>
      /// The supplied comparer is ignored; every comparison uses the field ordering of the typed
      /// CompareTo.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        return this.CompareTo((BcServiceClient.DownloadProgress)obj);
      }
      /// <summary>
      /// Folds the three fields into one hash in reverse declaration order: file name, then total,
      /// then count. At each step the running hash is shifted left 6 and arithmetically right 2 and
      /// added in with a fixed constant, all in wrapping int arithmetic. The comparer argument is
      /// ignored.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object)this != null) {
          int hash = 0;
          // A null file name contributes 0, so it hashes consistently and matches the
          // null-tolerant Equals.
          int fileHash = this.currentFile == null ? 0 : this.currentFile.GetHashCode();
          // Starting from 0, the shift terms are both 0. A null name therefore makes this step
          // -1640531527, and a non-null name adds its string hash to that.
          hash = -1640531527 + (fileHash + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (this.expectedTotal + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (this.processedCount + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        else {
          return 0;
        }
      }
      /// <summary>
      /// Passes F#'s generic equality comparer only to satisfy the overload's signature; the hash
      /// does not depend on it.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The comparer is ignored, so structural and plain equality always agree.
      /// </summary>
      public bool Equals(BcServiceClient.DownloadProgress obj, global::System.Collections.IEqualityComparer comp) {
        return this.Equals(obj);
      }
      /// <summary>
      /// Anything that is not a DownloadProgress, including null, gives false before the typed
      /// comparison is reached.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        BcServiceClient.DownloadProgress downloadProgress = obj as BcServiceClient.DownloadProgress;
        if (downloadProgress != null) {
          return this.Equals(downloadProgress, comp);
        }
        else {
          return false;
        }
      }
      /// <summary>
      /// Equal only when count, total and file name all match. This agrees with CompareTo returning
      /// 0, because both comparisons treat the name ordinally.
      /// </summary>
      public bool Equals(BcServiceClient.DownloadProgress obj) {
        if ((object)this != null) {
          if ((object)obj != null) {
            // The static string.Equals treats two null names as equal and null against a non-null
            // name as unequal, with no exception.
            return this.processedCount == obj.processedCount
              && this.expectedTotal == obj.expectedTotal
              && string.Equals(this.currentFile, obj.currentFile);
          }
          else {
            return false;
          }
        }
        else {
          // This branch runs only when this is null, which needs an unusual call path; it is true
          // only if obj is also null.
          return (object)obj == null;
        }
      }
      /// <summary>
      /// Overrides object equality so that dictionaries and sets use the field-by-field comparison.
      /// </summary>
      public sealed override bool Equals(object obj) {
        BcServiceClient.DownloadProgress downloadProgress = obj as BcServiceClient.DownloadProgress;
        if (downloadProgress != null) {
          return this.Equals(downloadProgress);
        }
        else {
          return false;
        }
      }
    }
    [Serializable()]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute()]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal abstract partial class MessageResponse : global::System.IEquatable<BcServiceClient.MessageResponse>, global::System.Collections.IStructuralEquatable {
      /// <summary>
      /// Case number of this internal MessageResponse union: 0 is Success, 1 is HttpFailure and 2
      /// is TimeoutFailure. It is set once by the constructor and read through Tag by the Is…
      /// properties.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// The constructor is internal, so instances come only from the New… factories, each of which
      /// passes its own tag through its case class.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::IxdaRio.BcService.BcServiceClient.MessageResponse))]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal MessageResponse(int _tag) {
        this._tag = _tag;
      }
      /// <summary>
      /// Builds the Success case, tag 0. Unlike AuthorizeResponse, this success case carries an
      /// HttpResponseMessage rather than credentials.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal static BcServiceClient.MessageResponse NewSuccess(HttpResponseMessage item) {
        return new BcServiceClient.MessageResponse.Success(item);
      }
      /// <summary>
      /// True only for the case built by NewSuccess; hidden from the debugger so the view is not
      /// cluttered.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal bool IsSuccess {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get {
          return this.Tag == 0;
        }
      }
      /// <summary>
      /// Builds the HttpFailure case, tag 1, which also wraps an HttpResponseMessage; only the tag
      /// tells it apart from Success.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal static BcServiceClient.MessageResponse NewHttpFailure(HttpResponseMessage item) {
        return new BcServiceClient.MessageResponse.HttpFailure(item);
      }
      /// <summary>
      /// True only for values built by NewHttpFailure.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal bool IsHttpFailure {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get {
          return this.Tag == 1;
        }
      }
      /// <summary>
      /// Builds the TimeoutFailure case, tag 2, which wraps the TaskCanceledException given to it.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal static BcServiceClient.MessageResponse NewTimeoutFailure(TaskCanceledException item) {
        return new BcServiceClient.MessageResponse.TimeoutFailure(item);
      }
      /// <summary>
      /// True only for values built by NewTimeoutFailure.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal bool IsTimeoutFailure {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get {
          return this.Tag == 2;
        }
      }
    }
  }
}

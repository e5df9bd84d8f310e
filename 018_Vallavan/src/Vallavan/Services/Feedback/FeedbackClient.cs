/*
 * Sends user feedback to a web service as one XML document and checks the service's XML reply.
 * toXml builds the `<feedback>` element tree from a Feedback value, base64-encoding the log and
 * any attached file, screenshot or diagnostics. sendAsync returns a deferred async that does
 * nothing until started. When run, it reads the ambient cancellation token, builds and size-checks
 * the XML, and posts it with a client from VallavanSite.Current. It then reads the reply body and
 * fails unless the reply's status is "ok". Each nested class below is one step in that chain,
 * holding the values the next step needs.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Net;
using IxdaRio;

namespace Vallavan.Services.Feedback
{
  [RequireQualifiedAccess]
  public static partial class FeedbackClient
  {
    /// <summary>
    /// Upper bound in characters on the serialized XML string, checked in BuildAndSendPayload
    /// before any network call. Base64 turns every 3 bytes into 4 characters. A 1,875,000-byte
    /// attachment alone therefore becomes exactly 2,500,000 characters and, with the other
    /// elements, exceeds the limit.
    /// </summary>
    [global::Microsoft.FSharp.Core.LiteralAttribute()]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public const int MaxPayloadLength = 2500000;
    /// <summary>An element holding a text value (XML-escaped by XElement).</summary>
    internal static XElement elementString(string name, string value) => new XElement(XName.Get(name), value ?? "");

    /// <summary>
    /// Builds the document in a fixed element order: product, version, optional machine-id,
    /// message, optional senderEmail, optional log, then up to three `&lt;sample&gt;` elements.
    /// Reads the attachment file from disk synchronously, so it can throw I/O exceptions.
    /// </summary>
    public static XDocument toXml(Feedback feedback)
    {
      // The declaration is attached to the XDocument, but XDocument.ToString(), which
      // BuildAndSendPayload uses for the payload, does not emit it.
      XDeclaration xdeclaration = new XDeclaration("1.0", "UTF-8", "yes");
      XDocument xdocument = new XDocument(xdeclaration, Array.Empty<object>());
      XElement xelement = new XElement(XName.Get("feedback"));
      xdocument.Add(xelement);
      xelement.Add(elementString("product", feedback.ProductNameValue));
      xelement.Add(elementString("version", feedback.ProductVersionValue));
      // The machine-id element is written only when the lookup returns a non-null ID.
      string machineID = Vallavan.Net.Network.GetMachineID();
      if (machineID != null)
      {
        xelement.Add(elementString("machine-id", machineID));
      }
      xelement.Add(elementString("message", feedback.DescriptionValue));
      // The sender address is sent only if it is not blank and contains an "@". Any other value is
      // dropped silently rather than rejected.
      if (!string.IsNullOrWhiteSpace(feedback.FromEmailValue))
      {
        if (feedback.FromEmailValue.Contains("@"))
        {
          xelement.Add(elementString("senderEmail", feedback.FromEmailValue));
        }
      }
      // An empty log adds no element at all, rather than an empty `<log>` element.
      if (feedback.LogValue.Length > 0)
      {
        xelement.Add(elementString("log", Convert.ToBase64String(feedback.LogValue.ToArray())));
      }
      // File.Exists returns false for a null, empty or missing path, so no attachment element is
      // added in those cases and no exception is thrown.
      if (File.Exists(feedback.AttachmentFilePathValue))
      {
        byte[] inArray = File.ReadAllBytes(feedback.AttachmentFilePathValue);
        XElement sample = elementString("sample", Convert.ToBase64String(inArray));
        // Only the file name, not the directory, is sent in the filename attribute.
        sample.SetAttributeValue(XName.Get("filename"), Path.GetFileName(feedback.AttachmentFilePathValue));
        xelement.Add(sample);
      }
      // All three attachments share the element name "sample". The receiver can tell them apart
      // only by the filename attribute: the real file name, "screenshot.png" or
      // "diagnostics.json".
      if (feedback.ImageAttachmentDataValue.Length > 0)
      {
        XElement sample = elementString("sample", Convert.ToBase64String(feedback.ImageAttachmentDataValue.ToArray()));
        sample.SetAttributeValue(XName.Get("filename"), "screenshot.png");
        xelement.Add(sample);
      }
      if (feedback.DiagnosticsValue.Length > 0)
      {
        XElement sample = elementString("sample", Convert.ToBase64String(feedback.DiagnosticsValue.ToArray()));
        sample.SetAttributeValue(XName.Get("filename"), "diagnostics.json");
        xelement.Add(sample);
      }
      return xdocument;
    }

    /// <summary>
    /// Returns a delayed computation, so nothing is built or sent until the caller starts it. The
    /// logger argument is not passed on to any step.
    /// </summary>
    public static FSharpAsync<Unit> sendAsync(Feedback feedback, Uri resource, global::Serilog.ILogger logger) => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FeedbackClient.GetCancellationTokenThenSend(feedback, resource));

    /// <summary>
    /// Matches an XAttribute whose local name equals the stored name with an ordinal,
    /// case-sensitive comparison; any namespace on the attribute is not considered.
    /// </summary>
    [Serializable]
    internal sealed class AttributeNameMatcher
    {
      public string name;

      public AttributeNameMatcher(string name) => this.name = name;

      internal bool Invoke(XAttribute x) => string.Equals(x.Name.LocalName, this.name);
    }

    /// <summary>
    /// Projects an attribute to its string value.
    /// </summary>
    [Serializable]
    internal static class AttributeValueSelector
    {
      internal static string Invoke(XAttribute x) => x.Value;
    }

    /// <summary>
    /// Final step of the chain: decides from the reply's status and message whether the send
    /// succeeded.
    /// </summary>
    [Serializable]
    internal sealed class ServiceStatusCheck : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public string status;
      public string message;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ServiceStatusCheck(string status, string message)
      {
        this.status = status;
        this.message = message;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // Together the two tests throw for every status except exactly "ok". A status of "OK" or
        // "error" both fail, and the service's message is appended in parentheses.
        if (!string.Equals(this.status, "ok") || string.Equals(this.status, "error"))
        {
          string str = "Service down — please try again later or email feedback@vendor.example (" + this.message + ")";
          throw new Exception(str);
        }
        // Zero completes the async with unit, which marks the send as successful.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Continuation that ignores its unit input and returns the stored status-check computation.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSecondComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReturnSecondComputation(FSharpAsync<Unit> computation2) => this.computation2 = computation2;

      public override FSharpAsync<Unit> Invoke(Unit unitVar0) => this.computation2;
    }

    /// <summary>
    /// Runs computation1, then passes its unit result to part2. ResponseParser uses it to sequence
    /// a no-op before the status check.
    /// </summary>
    [Serializable]
    internal sealed class BindComputationStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BindComputationStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
    }

    /// <summary>
    /// Parses the reply body as XML. XDocument.Parse throws on malformed or empty text, and that
    /// exception surfaces through SendErrorWrapper.
    /// </summary>
    [Serializable]
    internal sealed class ResponseParser : FSharpFunc<string, FSharpAsync<Unit>>
    {
      internal static readonly FeedbackClient.ResponseParser Instance = new FeedbackClient.ResponseParser();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ResponseParser()
      {
      }

      public override FSharpAsync<Unit> Invoke(string responseStr)
      {
        XDocument xdocument = XDocument.Parse(responseStr);
        string message1 = FeedbackClient.attr(xdocument.Root, "status");
        string message2 = FeedbackClient.attr(xdocument.Root, "message");
        // A null status aborts with a generic error. That exception is then wrapped again by
        // SendErrorWrapper as the inner exception.
        if (message1 == null)
          throw new Exception("Error sending feedback");
        // Chains Zero, then a delayed ServiceStatusCheck, so the status test runs only when this
        // async is executed, not while parsing.
        FSharpAsync<Unit> fsharpAsync2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FeedbackClient.ServiceStatusCheck(message1, message2));
        FSharpFunc<Unit, FSharpAsync<Unit>> part2 = new FeedbackClient.ReturnSecondComputation(computation2);
        return AsyncPrimitives.MakeAsync<Unit>(new FeedbackClient.BindComputationStep(fsharpAsync2, part2));
      }
    }

    /// <summary>
    /// Awaits the body text, then hands the string to the shared ResponseParser instance.
    /// </summary>
    [Serializable]
    internal sealed class ReadResponseText : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<string> computation;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReadResponseText(FSharpAsync<string> computation) => this.computation = computation;

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, string>(ctxt, this.computation, FeedbackClient.ResponseParser.Instance);
    }

    /// <summary>
    /// Turns the HTTP response into a text read that observes the cancellation token captured at
    /// the start of the send.
    /// </summary>
    [Serializable]
    internal sealed class ReadResponseBody : FSharpFunc<HttpResponseMessage, FSharpAsync<Unit>>
    {
      public CancellationToken cancellationToken;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReadResponseBody(CancellationToken cancellationToken) => this.cancellationToken = cancellationToken;

      public override FSharpAsync<Unit> Invoke(HttpResponseMessage response)
      {
        // The HTTP status code is not checked here; an error page still goes to the XML parser and
        // fails there.
        FSharpAsync<string> computation = FSharpAsync.AwaitTask<string>(response.Content.ReadAsStringAsync(this.cancellationToken));
        return AsyncPrimitives.MakeAsync<Unit>(new FeedbackClient.ReadResponseText(computation));
      }
    }

    /// <summary>
    /// Awaits the POST, then continues with ReadResponseBody, carrying the cancellation token
    /// along.
    /// </summary>
    [Serializable]
    internal sealed class AwaitPostResponse : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public CancellationToken cancellationToken;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<HttpResponseMessage> computation;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AwaitPostResponse(CancellationToken cancellationToken, FSharpAsync<HttpResponseMessage> computation)
      {
        this.cancellationToken = cancellationToken;
        this.computation = computation;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, HttpResponseMessage>(ctxt, this.computation, new FeedbackClient.ReadResponseBody(this.cancellationToken));
    }

    /// <summary>
    /// Holds the target URI, token and client needed to issue the POST once the request content
    /// exists.
    /// </summary>
    [Serializable]
    internal sealed class PostRequestContent : FSharpFunc<StringContent, FSharpAsync<Unit>>
    {
      public Uri resource;
      public CancellationToken cancellationToken;
      public HttpClient client;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PostRequestContent(Uri resource, CancellationToken cancellationToken, HttpClient client)
      {
        this.resource = resource;
        this.cancellationToken = cancellationToken;
        this.client = client;
      }

      public override FSharpAsync<Unit> Invoke(StringContent requestContent)
      {
        // The token is not passed to PostAsync itself; it is used only later, for reading the
        // body.
        FSharpAsync<HttpResponseMessage> computation = FSharpAsync.AwaitTask<HttpResponseMessage>(this.client.PostAsync(this.resource, requestContent));
        return AsyncPrimitives.MakeAsync<Unit>(new FeedbackClient.AwaitPostResponse(this.cancellationToken, computation));
      }
    }

    /// <summary>
    /// Prepares the request on a given client: sets the Accept header and wraps the payload as
    /// UTF-8 XML content.
    /// </summary>
    [Serializable]
    internal sealed class SendPayloadRequest : FSharpFunc<HttpClient, FSharpAsync<Unit>>
    {
      public Uri resource;
      public CancellationToken cancellationToken;
      public string payload;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SendPayloadRequest(Uri resource, CancellationToken cancellationToken, string payload)
      {
        this.resource = resource;
        this.cancellationToken = cancellationToken;
        this.payload = payload;
      }

      public override FSharpAsync<Unit> Invoke(HttpClient client)
      {
        // The header goes into the client's default headers, so it applies to every request made
        // with this client.
        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/xml"));
        StringContent requestContent = new StringContent(this.payload, Encoding.UTF8, "application/xml");
        // Using disposes the StringContent once the POST and the reply handling complete or fail.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<StringContent, Unit>(requestContent, new FeedbackClient.PostRequestContent(this.resource, this.cancellationToken, client));
      }
    }

    /// <summary>
    /// Creates the HTTP client only when the send actually runs, after the size check has passed.
    /// </summary>
    [Serializable]
    internal sealed class CreateClientAndPost : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public Uri resource;
      public CancellationToken cancellationToken;
      public string payload;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CreateClientAndPost(Uri resource, CancellationToken cancellationToken, string payload)
      {
        this.resource = resource;
        this.cancellationToken = cancellationToken;
        this.payload = payload;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        HttpClient client = VallavanSite.Current.CreateHttpClient("Feedback");
        // Using disposes the client after the whole request and response chain finishes, including
        // on exceptions.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<HttpClient, Unit>(client, new FeedbackClient.SendPayloadRequest(this.resource, this.cancellationToken, this.payload));
      }
    }

    /// <summary>
    /// Continuation that ignores its unit input and returns the delayed client-and-post
    /// computation.
    /// </summary>
    [Serializable]
    internal sealed class ReturnFirstComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation2;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReturnFirstComputation(FSharpAsync<Unit> computation2) => this.computation2 = computation2;

      public override FSharpAsync<Unit> Invoke(Unit unitVar0) => this.computation2;
    }

    /// <summary>
    /// Runs computation1, then part2. Here it sequences a no-op before the network send, mirroring
    /// BindComputationStep.
    /// </summary>
    [Serializable]
    internal sealed class BindPayloadCheck : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation1;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BindPayloadCheck(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation1, this.part2);
    }

    /// <summary>
    /// Serializes the feedback and enforces MaxPayloadLength before any client is created, so
    /// oversized feedback never reaches the network.
    /// </summary>
    [Serializable]
    internal sealed class BuildAndSendPayload : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public Feedback feedback;
      public Uri resource;
      public CancellationToken cancellationToken;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BuildAndSendPayload(Feedback feedback, Uri resource, CancellationToken cancellationToken)
      {
        this.feedback = feedback;
        this.resource = resource;
        this.cancellationToken = cancellationToken;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        XDocument xdocument = FeedbackClient.toXml(this.feedback);
        string str = xdocument.ToString();
        // Compares string length (UTF-16 characters), not encoded byte count. Non-ASCII text can
        // encode to more UTF-8 bytes than this number.
        if (str.Length > FeedbackClient.MaxPayloadLength)
          throw new FeedbackSizeExceededException();
        FSharpAsync<Unit> fsharpAsync2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        // The delayed send captures the already serialized string, so toXml runs only once per
        // send.
        FSharpAsync<Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FeedbackClient.CreateClientAndPost(this.resource, this.cancellationToken, str));
        FSharpFunc<Unit, FSharpAsync<Unit>> part2 = new FeedbackClient.ReturnFirstComputation(computation2);
        return AsyncPrimitives.MakeAsync<Unit>(new FeedbackClient.BindPayloadCheck(fsharpAsync2, part2));
      }
    }

    /// <summary>
    /// Handler for every exception raised while building, sending or checking. It never returns a
    /// value; it always rethrows.
    /// </summary>
    [Serializable]
    internal sealed class SendErrorWrapper : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
    {
      internal static readonly FeedbackClient.SendErrorWrapper Instance = new FeedbackClient.SendErrorWrapper();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SendErrorWrapper()
      {
      }

      public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
      {
        // Size errors are rethrown unchanged, so callers can catch FeedbackSizeExceededException
        // directly.
        if (x is FeedbackSizeExceededException)
          throw x;
        // Every other failure, including the "Service down" status error, becomes a generic
        // exception with the original kept as InnerException.
        throw new Exception("Error sending feedback", x);
      }
    }

    /// <summary>
    /// Wraps the build-and-send computation in a try/with so SendErrorWrapper sees all of its
    /// exceptions, including the size check.
    /// </summary>
    [Serializable]
    internal sealed class TryWithSendError : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TryWithSendError(FSharpAsync<Unit> computation) => this.computation = computation;

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.TryWith<Unit>(ctxt, this.computation, FeedbackClient.SendErrorWrapper.Instance);
    }

    /// <summary>
    /// Receives the ambient cancellation token and builds the guarded send computation with it.
    /// </summary>
    [Serializable]
    internal sealed class DelayedSend : FSharpFunc<CancellationToken, FSharpAsync<Unit>>
    {
      public Feedback feedback;
      public Uri resource;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DelayedSend(Feedback feedback, Uri resource)
      {
        this.feedback = feedback;
        this.resource = resource;
      }

      public override FSharpAsync<Unit> Invoke(CancellationToken cancellationToken)
      {
        // Delay keeps toXml, and its file read, inside the try/with scope, so those errors are
        // wrapped too.
        FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new FeedbackClient.BuildAndSendPayload(this.feedback, this.resource, cancellationToken));
        return AsyncPrimitives.MakeAsync<Unit>(new FeedbackClient.TryWithSendError(computation));
      }
    }

    /// <summary>
    /// Awaits the current cancellation token, then continues with DelayedSend.
    /// </summary>
    [Serializable]
    internal sealed class AwaitCancellationThenSend : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
      public Feedback feedback;
      public Uri resource;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpAsync<CancellationToken> computation;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AwaitCancellationThenSend(Feedback feedback, Uri resource, FSharpAsync<CancellationToken> computation)
      {
        this.feedback = feedback;
        this.resource = resource;
        this.computation = computation;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind<Unit, CancellationToken>(ctxt, this.computation, new FeedbackClient.DelayedSend(this.feedback, this.resource));
    }

    /// <summary>
    /// Entry step that sendAsync delays. Each run reads the token of whichever async context starts
    /// it.
    /// </summary>
    [Serializable]
    internal sealed class GetCancellationTokenThenSend : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
      public Feedback feedback;
      public Uri resource;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal GetCancellationTokenThenSend(Feedback feedback, Uri resource)
      {
        this.feedback = feedback;
        this.resource = resource;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // FSharpAsync.CancellationToken yields the token of the running computation, so cancelling
        // the caller's async cancels the body read.
        FSharpAsync<CancellationToken> computation = FSharpAsync.CancellationToken;
        return AsyncPrimitives.MakeAsync<Unit>(new FeedbackClient.AwaitCancellationThenSend(this.feedback, this.resource, computation));
      }
    }
  }
}

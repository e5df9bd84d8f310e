// Stand-in for the vendor site, which cannot be had here: a small HTTP server on this machine (loopback only), written
// from this program's callers of the IxdaRio.VallavanSite addresses:
// - feedback/post.cshtml (018 FeedbackClient): takes the feedback document, appends it to the feedback file, prints it
//   and answers <response status="ok"/>, the reply FeedbackClient reads as sent;
// - api/license/check (018 and 017 LicenseServiceClient): refuses every licence, a successful reply whose licence
//   status is 2 (Blacklisted);
// - api/license/trial-request/create (018 TrialLicenseClient): refuses every trial request, rejectReason 3 (no product
//   to issue a trial licence of);
// - release.xml (VallavanSite.ProductVersionService, read by 007 ProductVersionClient.Check): the release document,
//   read from its file on each request, so an edited version is served at once.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace VendorSite {

  /// <summary>The stand-in site: an HTTP listener at a loopback root address.</summary>
  public sealed class Site : IDisposable {
    public const string FeedbackPath = "feedback/post.cshtml";
    public const string LicenseCheckPath = "api/license/check";
    public const string TrialRequestPath = "api/license/trial-request/create";
    public const string ReleasePath = "release.xml";

    readonly HttpListener listener = new HttpListener();
    readonly object feedbackLock = new object();

    public Uri Root { get; }
    public string ReleaseFile { get; }
    public string FeedbackFile { get; }

    /// <summary>A root that is not on this machine is refused.</summary>
    public Site(Uri root, string releaseFile, string feedbackFile) {
      if (!root.IsLoopback)
        throw new ArgumentException($"{root} is not a loopback address: the site stand-in answers on this machine only");
      Root = new Uri(root.ToString().EndsWith("/") ? root.ToString() : root + "/");
      ReleaseFile = releaseFile;
      FeedbackFile = feedbackFile;
      listener.Prefixes.Add(Root.ToString());
    }

    public void Start() {
      listener.Start();
      _ = Serve();
    }

    public void Dispose() => listener.Close();

    async Task Serve() {
      while (listener.IsListening) {
        HttpListenerContext ctx;
        try { ctx = await listener.GetContextAsync(); } catch (Exception) { return; }
        _ = Task.Run(() => Answer(ctx));
      }
    }

    async Task Answer(HttpListenerContext ctx) {
      try {
        string path = ctx.Request.Url.AbsolutePath;
        string local = path.StartsWith(Root.AbsolutePath) ? path.Substring(Root.AbsolutePath.Length) : path;
        string body = await new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEndAsync();
        bool post = ctx.Request.HttpMethod == "POST";
        if (post && local == FeedbackPath)
          Reply(ctx, 200, "application/xml", Feedback(body));
        else if (post && local == LicenseCheckPath)
          Reply(ctx, 200, "application/json", LicenseCheck());
        else if (post && local == TrialRequestPath)
          Reply(ctx, 200, "application/json", TrialRequest());
        else if (ctx.Request.HttpMethod == "GET" && local == ReleasePath)
          Release(ctx);
        else
          Reply(ctx, 404, "text/plain", "not found");
      }
      catch (Exception ex) {
        Console.Error.WriteLine($"{ctx.Request.HttpMethod} {ctx.Request.Url}: {ex.Message}");
        try { Reply(ctx, 500, "text/plain", ex.Message); } catch (Exception) { }
      }
    }

    static void Reply(HttpListenerContext ctx, int status, string contentType, string text) {
      byte[] bytes = Encoding.UTF8.GetBytes(text);
      ctx.Response.StatusCode = status;
      ctx.Response.ContentType = contentType + "; charset=utf-8";
      ctx.Response.ContentLength64 = bytes.Length;
      ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
      ctx.Response.Close();
    }

    /// <summary>
    /// Records a feedback document (root element feedback, as FeedbackClient.toXml writes it): appends it to the
    /// feedback file and prints it. Anything else is answered with status error.
    /// </summary>
    string Feedback(string body) {
      XDocument doc;
      try { doc = XDocument.Parse(body); }
      catch (Exception ex) { return Response("error", "not an XML document: " + ex.Message); }
      if (doc.Root.Name.LocalName != "feedback")
        return Response("error", "not a feedback document");
      string record = $"--- feedback received {DateTime.UtcNow:u}{Environment.NewLine}{doc.Root}{Environment.NewLine}";
      lock (feedbackLock) {
        File.AppendAllText(FeedbackFile, record);
        Console.Write(record);
      }
      return Response("ok", "Feedback recorded");
    }

    static string Response(string status, string message) =>
      new XElement("response", new XAttribute("status", status), new XAttribute("message", message)).ToString();

    /// <summary>Every licence is refused: the reply is a success whose licence status is 2 (Blacklisted).</summary>
    static string LicenseCheck() {
      Console.WriteLine($"--- licence check refused {DateTime.UtcNow:u}");
      return new JsonObject {
        ["IsSuccess"] = true,
        ["StatusText"] = "OK",
        ["StatusDetailText"] = null,
        ["Value"] = new JsonObject {
          ["LicenseStatus"] = 2,
          ["UserMessage"] = "This licence is not valid: the site stand-in refuses every licence.",
        },
      }.ToJsonString();
    }

    /// <summary>Every trial request is refused with reject reason 3: the stand-in has no product to issue a trial of.</summary>
    static string TrialRequest() {
      Console.WriteLine($"--- trial request refused {DateTime.UtcNow:u}");
      return new JsonObject { ["rejectReason"] = 3 }.ToJsonString();
    }

    void Release(HttpListenerContext ctx) {
      if (!File.Exists(ReleaseFile)) {
        Reply(ctx, 404, "text/plain", "no release document");
        return;
      }
      Reply(ctx, 200, "application/xml", File.ReadAllText(ReleaseFile));
    }
  }
}

/*
 * Implements an MCP tool that accepts qualitative feedback about the server, passes it through an
 * in-process throttle, and has a sender post it to a site feedback endpoint. The request record
 * holds five required values and eight optional ones, and delegates most of its equality, hashing
 * and ordering to FeedbackRequestOps helpers. FeedbackThrottle keeps all of its shared state
 * behind one lock: a one-hour window of acceptance times, a one-hour window of content digests,
 * and a per-session count of accepted submissions. SubmitMcpFeedbackTool is built with a throttle
 * and a sender and runs FeedbackRequestOps.SubmitFeedbackComputation as a cancellable resumable
 * state machine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Serilog;
using IxdaRio;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.Feedback;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Vallavan.Services.ModelContextProtocol.Data;
using ModelContextProtocol.Server;
using ReloadWorkspaceTasks;
using FeedbackResult = Vallavan.Services.ModelContextProtocol.Data.McpData.Result<string>;
using FeedbackTaskData = IcedTasks.CancellableTaskBase.CancellableTaskBaseStateMachineData<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<string>, System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<string>>>;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// Immutable request record with F#-style structural equality; optional values are FSharpOption,
/// where null means None.
/// </summary>
[Serializable]
[Description("Qualitative feedback about a Prism MCP tool, resource, or the server overall.")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SubmitMcpFeedbackRequest : IEquatable<SubmitMcpFeedbackRequest>, IStructuralEquatable, IComparable<SubmitMcpFeedbackRequest>, IComparable, IStructuralComparable {
  internal McpFeedbackSubjectKind subjectKind;
  internal string subjectName;
  internal McpFeedbackOutcome outcome;
  internal string intent;
  internal string comment;
  internal FSharpOption<int> rating;
  internal FSharpOption<McpFeedbackDescriptionClarity> toolDescriptionClarity;
  internal FSharpOption<string> host;
  internal FSharpOption<string> model;
  internal FSharpOption<string> calPlatformVersion;
  internal FSharpOption<McpFeedbackExtensionTarget> extensionTarget;
  internal FSharpOption<string> context;
  internal FSharpOption<string> email;

  [Description("What the feedback is about."), JsonPropertyName("subjectKind")]
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public McpFeedbackSubjectKind SubjectKind => subjectKind;

  [Description("Name of the tool or resource the feedback is about. For 'server', any short label."), JsonPropertyName("subjectName")]
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public string SubjectName => subjectName;

  [Description("Outcome of the agent's attempt."), JsonPropertyName("outcome")]
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public McpFeedbackOutcome Outcome => outcome;

  [Description("One short sentence describing what the user was trying to accomplish."), JsonPropertyName("intent")]
  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public string Intent => intent;

  [Description("Free-text qualitative feedback. What worked, what didn't, what would help."), JsonPropertyName("comment")]
  [CompilationMapping(SourceConstructFlags.Field, 4)]
  public string Comment => comment;

  [Description("Optional 1–5 star rating."), JsonPropertyName("rating")]
  [CompilationMapping(SourceConstructFlags.Field, 5)]
  public FSharpOption<int> Rating => rating;

  [Description("Quality of the tool/resource description that drove tool selection. Optional."), JsonPropertyName("toolDescriptionClarity")]
  [CompilationMapping(SourceConstructFlags.Field, 6)]
  public FSharpOption<McpFeedbackDescriptionClarity> ToolDescriptionClarity => toolDescriptionClarity;

  [Description("Host application running the agent (e.g. 'Visual Studio Code Copilot Chat', 'Claude Desktop'). Optional."), JsonPropertyName("host")]
  [CompilationMapping(SourceConstructFlags.Field, 7)]
  public FSharpOption<string> Host => host;

  [Description("Model identifier the agent is using (e.g. 'claude-opus-4.7', 'gpt-5'). Optional."), JsonPropertyName("model")]
  [CompilationMapping(SourceConstructFlags.Field, 8)]
  public FSharpOption<string> Model => model;

  [Description("C/AL platform version. Optional."), JsonPropertyName("calPlatformVersion")]
  [CompilationMapping(SourceConstructFlags.Field, 9)]
  public FSharpOption<string> CalPlatformVersion => calPlatformVersion;

  [Description("Project type the agent is working in. Optional."), JsonPropertyName("extensionTarget")]
  [CompilationMapping(SourceConstructFlags.Field, 10)]
  public FSharpOption<McpFeedbackExtensionTarget> ExtensionTarget => extensionTarget;

  [Description("Optional invocation context (arguments, returned JSON, error text)."), JsonPropertyName("context")]
  [CompilationMapping(SourceConstructFlags.Field, 11)]
  public FSharpOption<string> Context => context;

  [Description("Optional sender email for follow-up."), JsonPropertyName("email")]
  [CompilationMapping(SourceConstructFlags.Field, 12)]
  public FSharpOption<string> Email => email;

  /// <summary>
  /// Stores every argument as given; nothing is validated or trimmed here.
  /// </summary>
  public SubmitMcpFeedbackRequest(
     McpFeedbackSubjectKind subjectKind,
     string subjectName,
     McpFeedbackOutcome outcome,
     string intent,
     string comment,
     FSharpOption<int> rating,
     FSharpOption<McpFeedbackDescriptionClarity> toolDescriptionClarity,
     FSharpOption<string> host,
     FSharpOption<string> model,
     FSharpOption<string> calPlatformVersion,
     FSharpOption<McpFeedbackExtensionTarget> extensionTarget,
     FSharpOption<string> context,
     FSharpOption<string> email) {
    this.subjectKind = subjectKind;
    this.subjectName = subjectName;
    this.outcome = outcome;
    this.intent = intent;
    this.comment = comment;
    this.rating = rating;
    this.toolDescriptionClarity = toolDescriptionClarity;
    this.host = host;
    this.model = model;
    this.calPlatformVersion = calPlatformVersion;
    this.extensionTarget = extensionTarget;
    this.context = context;
    this.email = email;
  }

  /// <summary>
  /// Formats with F#'s "%+A" pattern, which prints the record together with its field names.
  /// </summary>
  public override string ToString(){
    var format = new PrintfFormat<FSharpFunc<SubmitMcpFeedbackRequest, string>, Microsoft.FSharp.Core.Unit, string, string, SubmitMcpFeedbackRequest>("%+A");
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SubmitMcpFeedbackRequest, string>>(format).Invoke(this);
  }

  /// <summary>
  /// A null argument always orders before this instance, so 1 is returned.
  /// </summary>
  public int CompareTo(SubmitMcpFeedbackRequest obj){
    if (obj != null)
      return FeedbackRequestOps.CompareFeedbackRequests(this, obj, null);
    return 1;
  }

  public int CompareTo(object obj){
    return CompareTo((SubmitMcpFeedbackRequest)obj);
  }

  /// <summary>
  /// The cast throws for objects of any other type rather than returning a comparison result.
  /// </summary>
  public int CompareTo(object obj, IComparer comp){
    SubmitMcpFeedbackRequest other = (SubmitMcpFeedbackRequest)obj;
    return FeedbackRequestOps.CompareBoxedFeedbackRequests(comp, this, obj, other, null);
  }

  public int GetHashCode(IEqualityComparer comp){
    return FeedbackRequestOps.HashFeedbackRequest(comp, this, null);
  }

  /// <summary>
  /// Goes through the F# generic equality comparer, so both hash overloads reach the same helper.
  /// </summary>
  public override int GetHashCode(){
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// The kind, name, outcome, intent and comment are compared directly with ordinal string
  /// equality; the optional values are left to the helper with the supplied comparer.
  /// </summary>
  public bool Equals(SubmitMcpFeedbackRequest obj, IEqualityComparer comp){
    if (obj == null)
      return false;
    return subjectKind == obj.subjectKind
        && string.Equals(subjectName, obj.subjectName)
        && outcome == obj.outcome
        && string.Equals(intent, obj.intent)
        && string.Equals(comment, obj.comment)
        && FeedbackRequestOps.EqualsFeedbackRequestWith(this, obj, comp, null);
  }

  /// <summary>
  /// A null or an object of another type is never equal.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp){
    SubmitMcpFeedbackRequest other = obj as SubmitMcpFeedbackRequest;
    if (other != null)
      return Equals(other, comp);
    return false;
  }

  /// <summary>
  /// Only kind, name and outcome are compared inline here; every other field is left to
  /// EqualsFeedbackRequest.
  /// </summary>
  public bool Equals(SubmitMcpFeedbackRequest obj){
    if (obj == null)
      return false;
    return subjectKind == obj.subjectKind
        && string.Equals(subjectName, obj.subjectName)
        && outcome == obj.outcome
        && FeedbackRequestOps.EqualsFeedbackRequest(this, obj, null);
  }

  public override bool Equals(object obj){
    SubmitMcpFeedbackRequest other = obj as SubmitMcpFeedbackRequest;
    if (other != null)
      return Equals(other);
    return false;
  }
}

/// <summary>
/// Enforces per-session, hourly, minimum-interval and duplicate-content limits on feedback
/// submissions.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.SealedAttribute()]
public sealed class FeedbackThrottle : IFeedbackThrottle {
  /// <summary>
  /// The injected clock lets tests move time forward without waiting.
  /// </summary>
  internal TimeProvider timeProvider;
  internal Lock gate;
  /// <summary>
  /// Acceptance times, oldest first, because they are enqueued in clock order; entries an hour old
  /// or more are pruned lazily.
  /// </summary>
  internal Queue<DateTime> recentTimes;
  /// <summary>
  /// Digest of each accepted request paired with its acceptance time, pruned on the same one-hour
  /// rule.
  /// </summary>
  internal Queue<Tuple<string,DateTime>> recentDigests;
  /// <summary>
  /// Never pruned by time; only ResetForTesting sets it back to zero.
  /// </summary>
  internal int totalAccepted;
  public FeedbackThrottle(TimeProvider timeProvider) {
    this.timeProvider = timeProvider;
    gate = new Lock();
    recentTimes = new Queue<DateTime>();
    recentDigests = new Queue<Tuple<string, DateTime>>();
  }
  /// <summary>
  /// The pruning, checks and recording all happen under the gate, so two concurrent calls cannot
  /// both pass the interval check against the same state.
  /// </summary>
  FSharpResult<Microsoft.FSharp.Core.Unit,string> IFeedbackThrottle.CheckAndRecord(SubmitMcpFeedbackRequest request){
    TimeSpan minInterval = TimeSpan.FromSeconds(15);
    FeedbackThrottle t = this;
    Lock a = gate;
    Lock.Scope b = a.EnterScope();
    FSharpResult<Microsoft.FSharp.Core.Unit,string> c;
    try { 
      DateTime now;
      DateTimeOffset e = timeProvider.GetUtcNow();
      now = e.UtcDateTime;
      // Removes entries from the front while they are at least one hour old and stops at the first
      // recent one. Example: at 10:30, entries from 09:29 (61 minutes) and 09:45 leave only 09:45.
      while (recentTimes.Count > 0)
      {
        TimeSpan k;
        bool r;
        if (recentTimes.Count > 0)
        {
          k = now - recentTimes.Peek();
          r = k.TotalHours >= 1;
        }
        else
          r = false;
        if (r)
        {
          DateTime l = recentTimes.Dequeue();
        }
        else
          break;
      }
      // Digests use the same window, so identical content is rejected only when it was accepted
      // within the last hour.
      while (recentDigests.Count > 0)
      {
        TimeSpan k;
        bool r;
        if (recentDigests.Count > 0)
        {
          k = now - recentDigests.Peek().Item2;
          r = k.TotalHours >= 1;
        }
        else
          r = false;
        if (r)
        {
          Tuple<string, DateTime> m = recentDigests.Dequeue();
        }
        else
          break;
      }
      // The checks run in a fixed order, and the first one that fails decides the message: session
      // cap of 50, then 10 in the last hour, then the 15-second gap after the newest acceptance,
      // then duplicates. Example: if the last acceptance was 10 seconds ago, 10 is below 15 and
      // the interval error is returned.
      if (totalAccepted >= 50)
        c = FSharpResult<Microsoft.FSharp.Core.Unit,string>.NewError(PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, int>("Feedback rate limit reached for this server session (%P() submissions). Restart the MCP server to send more.", new object[] { 50 }, null)));
      else if (recentTimes.Count >= 10)
        c = FSharpResult<Microsoft.FSharp.Core.Unit,string>.NewError(PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, int>("Too many feedback submissions in the last hour (%P()). Please wait before sending more.", new object[] { 10 }, null)));
      else if (recentTimes.Count > 0 && (now - (from array in recentTimes.ToArray() select array).Last()).TotalSeconds < minInterval.TotalSeconds)
        c = FSharpResult<Microsoft.FSharp.Core.Unit,string>.NewError(PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, int>("Please wait at least %P() seconds between feedback submissions.", new object[] { (int)minInterval.TotalSeconds }, null)));
      else
      {
        // The digest is hashed only after every count-based check has passed.
        string d = t.digest(request);
        // Rejects when any entry in the digest window matches the filter built from this digest.
        if (SeqModule.Exists<Tuple<string, DateTime>>(new FeedbackRequestOps.NameTimeFilter(d), recentDigests))
          c = FSharpResult<Microsoft.FSharp.Core.Unit,string>.NewError("This feedback looks identical to a recent submission and was not sent again.");
        else
        {
          // State changes only on acceptance, so a rejected call counts toward no limit and does
          // not reset the interval.
          recentTimes.Enqueue(now);
          recentDigests.Enqueue(new Tuple<string, DateTime>(d, now));
          totalAccepted = totalAccepted + 1;
          c = FSharpResult<Microsoft.FSharp.Core.Unit,string>.NewOk((Microsoft.FSharp.Core.Unit)null);
        }
      }
        } finally { 
          // Releases the lock even if hashing or formatting throws.
          b.Dispose();
        }
    return c;
    }
  /// <summary>
  /// Clears both windows and the session count under the same lock that CheckAndRecord uses.
  /// </summary>
  void IFeedbackThrottle.ResetForTesting(){
    FeedbackThrottle t = this;
    Lock a = gate;
    Lock.Scope b = a.EnterScope();
    try {
      t.recentTimes.Clear();
      t.recentDigests.Clear();
      t.totalAccepted = 0;
    } finally {
      b.Dispose();
    }
  }
  /// <summary>
  /// Hashes the subject kind name, subject name, outcome name and comment, concatenated with no
  /// separator, as SHA-256 over UTF-8 and returns 64 uppercase hex characters. Intent, rating and
  /// all optional values are left out, so requests that differ only in those produce the same
  /// digest.
  /// </summary>
  internal string digest(SubmitMcpFeedbackRequest request){
    string i = "";
    string a;
    McpFeedbackSubjectKind b = request.subjectKind;
    McpFeedbackSubjectKind c = b;
    string k = c.ToString();
    string m;
    {
      var hV = request.subjectName;
        // A null subject name contributes an empty string instead of failing.
        var sV = hV == null ? null : FSharpOption<string>.Some(hV);
        FSharpOption<string> d = sV;
      if (d != null)
      m = d.Value;
      else
      m = "";
    }

    McpFeedbackOutcome f = request.outcome;
    McpFeedbackOutcome g = f;
    string n = g.ToString();
    string p;
    {
      var hW = request.comment;
      var sW = hW == null ? null : FSharpOption<string>.Some(hW);
      var d = sW;
      if (d != null)
        p = d.Value;
      else
        p = "";
    }
    // Concatenates with an empty separator, for example kind, "x", outcome and "y" becoming one
    // joined string.
    a = StringModule.Concat(i, FSharpList<string>.Cons(k, FSharpList<string>.Cons(m, FSharpList<string>.Cons(n, FSharpList<string>.Cons(p, FSharpList<string>.Empty)))));
    byte[] bytes = Encoding.UTF8.GetBytes(a);
    return Convert.ToHexString(SHA256.HashData(bytes));
  }
}

[Serializable]
[Microsoft.FSharp.Core.SealedAttribute()]
public sealed class FeedbackSender : IFeedbackSender {
  /// <summary>
  /// Resolves the endpoint against the current site root on each call, so a change of environment
  /// affects the next send.
  /// </summary>
  FSharpAsync<Microsoft.FSharp.Core.Unit> IFeedbackSender.SendAsync(Vallavan.Services.Feedback.Feedback feedback){
    Vallavan.Services.Feedback.Feedback c = feedback;
    VallavanSite a = VallavanSite.Current;
    SiteEnvironment b = a.environment;
    // The relative path follows System.Uri rules, so if the root path does not end in a slash, its
    // last segment is replaced rather than extended; logging goes through the global Serilog
    // logger.
    return FeedbackClient.sendAsync(c, new Uri(b.Root(), "feedback/post.cshtml"), Serilog.Log.Logger);
  }
}

[Serializable]
[Microsoft.FSharp.Core.SealedAttribute()]
[McpServerToolType()]
public sealed class SubmitMcpFeedbackTool {
  internal IFeedbackThrottle throttle;
  internal IFeedbackSender sender;
  public SubmitMcpFeedbackTool(IFeedbackThrottle throttle, IFeedbackSender sender) {
    this.throttle = throttle;
    this.sender = sender;
  }
  [Description("Submits qualitative feedback about a Prism MCP tool or the server. Use this to report what worked well or what needs improvement. Required fields: subjectKind, subjectName, outcome, intent, comment.")]
  [global::ModelContextProtocol.Server.McpServerToolAttribute(Destructive=false, Idempotent=false, ReadOnly=false, Name="submit_mcp_feedback", OpenWorld=true)]
  public Task<Vallavan.Services.ModelContextProtocol.Data.McpData.Result<string>>  SubmitFeedbackAsync(SubmitMcpFeedbackRequest request, CancellationToken ct){
    // Wraps the submission body and this instance in resumable-code delegates that the state
    // machine steps through.
    FSharpFunc<Microsoft.FSharp.Core.Unit, ResumableCode<FeedbackTaskData, FeedbackResult>> computation = new FeedbackRequestOps.SubmitFeedbackComputation(this, request);
    ResumableCode<FeedbackTaskData, FeedbackResult> code = new ResumableCode<FeedbackTaskData, FeedbackResult>(new FeedbackRequestOps.GeneratorStepB(computation).Invoke);
    ResumptionFunc<FeedbackTaskData> resume = new ResumptionFunc<FeedbackTaskData>(new FeedbackRequestOps.CodeStep(code).Invoke);
    ResumptionDynamicInfo<FeedbackTaskData> info = new FeedbackRequestOps.ResumableRunner(resume);
    // A token that is already cancelled yields a cancelled task, and the state machine is never
    // started.
    if (ct.IsCancellationRequested) {
      return Task.FromCanceled<FeedbackResult>(ct);
    }
    // The struct state machine carries the token in its data so the running body can observe
    // cancellation.
    ResumableStateMachine<FeedbackTaskData> machine = default(ResumableStateMachine<FeedbackTaskData>);
    machine.Data.CancellationToken = ct;
    machine.ResumptionDynamicInfo = info;
    machine.Data.MethodBuilder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<FeedbackResult>.Create();
    // Start runs the body synchronously up to its first suspension; the caller receives the
    // builder's task.
    machine.Data.MethodBuilder.Start(ref machine);
    return machine.Data.MethodBuilder.Task;
  }
}

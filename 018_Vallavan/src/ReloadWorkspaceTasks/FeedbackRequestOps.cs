/*
 * Gives SubmitMcpFeedbackRequest its field-by-field ordering, equality and hash helpers, and
 * builds the resumable steps of a cancellable task that produces a Result<string> for a feedback
 * submission. The comparers walk the fields in a fixed order and return the first non-zero result.
 * The hash mixes the same fields in the reverse order. On the task side, SubmitFeedbackComputation
 * wraps SubmitFeedbackBody in a try/with whose handler, FeedbackExceptionHandler, turns errors
 * into failure results and rethrows cancellations. The steps share the state machine's Data: a
 * step finishes by returning true, usually after writing Data.Result, or suspends by storing an
 * awaiter and returning false, and ResumableRunner.MoveNext turns those signals into SetResult,
 * AwaitOnCompleted or SetException calls on the method builder.
 */
namespace ReloadWorkspaceTasks;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using IcedTasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Services.Feedback;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Resources;
using Vallavan.Services.ModelContextProtocol.Tools;
using static IcedTasks.CancellableTaskBase;
using static Vallavan.Services.ModelContextProtocol.Data.McpData;

static partial class FeedbackRequestOps {
  /// <summary>
  /// Set of the names in McpToolConstants.All, built once per process. As an F# set it drops
  /// duplicates and tests membership with ordinal, case-sensitive string comparison, so a name that
  /// differs only by case is not found.
  /// </summary>
  internal static readonly FSharpSet<string> KnownToolNames = new(McpToolConstants.All);

  /// <summary>
  /// Works like KnownToolNames but is built from McpResourceConstants.All, so tool names and
  /// resource names are looked up in separate sets.
  /// </summary>
  internal static readonly FSharpSet<string> KnownResourceNames = new(McpResourceConstants.All);

  /// <summary>
  /// Last stage of the default ordering. It compares model, calPlatformVersion, extensionTarget,
  /// context and then email with F#'s generic comparer and returns the first non-zero result. It is
  /// reached only from CompareMiddleFields, after every earlier field has compared equal. The unit
  /// argument carries nothing.
  /// </summary>
  internal static int CompareTailFields(SubmitMcpFeedbackRequest @this, SubmitMcpFeedbackRequest obj, Unit unitVar) {
    // Each field gets a pair of sign checks, so a result of any size is passed up unchanged; only
    // zero moves on to the next field.
    int modelOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.model, obj.model);
    if (modelOrder < 0) {
      return modelOrder;
    }
    if (modelOrder > 0) {
      return modelOrder;
    }
    // The version is compared only when the models tie.
    int versionOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.calPlatformVersion, obj.calPlatformVersion);
    if (versionOrder < 0) {
      return versionOrder;
    }
    if (versionOrder > 0) {
      return versionOrder;
    }
    int targetOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.extensionTarget, obj.extensionTarget);
    if (targetOrder < 0) {
      return targetOrder;
    }
    if (targetOrder > 0) {
      return targetOrder;
    }
    // Context is compared with the type's own structural ordering through the generic comparer,
    // not with ordinal string rules.
    int contextOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.context, obj.context);
    if (contextOrder < 0) {
      return contextOrder;
    }
    if (contextOrder > 0) {
      return contextOrder;
    }
    // Returned as it is, so 0 here means the two requests tie on every field in the whole chain.
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.email, obj.email);
  }

  /// <summary>
  /// Middle stage of the default ordering. n is the intent comparison already made by
  /// CompareFeedbackRequests. Negative values were returned there, so n is zero or positive here,
  /// and a positive n ends the comparison at once. Then comment, rating, toolDescriptionClarity and
  /// host are compared before CompareTailFields takes over.
  /// </summary>
  internal static int CompareMiddleFields(SubmitMcpFeedbackRequest @this, SubmitMcpFeedbackRequest obj, int n, Unit unitVar) {
    if (n > 0) {
      return n;
    }
    // Ordinal comparison works on UTF-16 code units, so it is case-sensitive and ignores culture.
    // Example: "B" sorts before "a" because 0x42 < 0x61, and a null comment sorts before any
    // non-null one.
    int commentOrder = string.CompareOrdinal(@this.comment, obj.comment);
    if (commentOrder < 0) {
      return commentOrder;
    }
    if (commentOrder > 0) {
      return commentOrder;
    }
    // Fields that are not strings go through F#'s generic comparer, which applies the structural
    // ordering of each field's own type.
    int ratingOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.rating, obj.rating);
    if (ratingOrder < 0) {
      return ratingOrder;
    }
    if (ratingOrder > 0) {
      return ratingOrder;
    }
    int clarityOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.toolDescriptionClarity, obj.toolDescriptionClarity);
    if (clarityOrder < 0) {
      return clarityOrder;
    }
    if (clarityOrder > 0) {
      return clarityOrder;
    }
    int hostOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.host, obj.host);
    if (hostOrder < 0) {
      return hostOrder;
    }
    if (hostOrder > 0) {
      return hostOrder;
    }
    // All the middle fields tied, so the tail fields decide.
    return CompareTailFields(@this, obj, null);
  }

  /// <summary>
  /// Entry point of the default ordering for two requests. Fields are compared in this order:
  /// subjectKind, subjectName, outcome, intent, then the middle fields, then the tail fields. The
  /// first non-zero result is returned, so subjectKind outranks everything else. Example: two
  /// requests with the same kind and subjectName "a" versus "b" return a negative value from the
  /// name check, and no later field is read.
  /// </summary>
  internal static int CompareFeedbackRequests(SubmitMcpFeedbackRequest @this, SubmitMcpFeedbackRequest obj, Unit unitVar) {
    int kindOrder;
    McpFeedbackSubjectKind thisKind = @this.subjectKind;
    McpFeedbackSubjectKind otherKind = obj.subjectKind;
    // Turns the enum comparison into -1, 0 or 1 without subtraction, so underlying values far
    // apart cannot overflow. Example: if thisKind is greater, this gives 1 - 0 = 1; equal kinds
    // give 0 - 0 = 0.
    kindOrder = (thisKind > otherKind ? 1 : 0) - (thisKind < otherKind ? 1 : 0);
    if (kindOrder < 0) {
      return kindOrder;
    }
    if (kindOrder > 0) {
      return kindOrder;
    }
    // Subject names compare ordinally, by the same case-sensitive rule used for comment and
    // intent.
    int nameOrder = string.CompareOrdinal(@this.subjectName, obj.subjectName);
    if (nameOrder < 0) {
      return nameOrder;
    }
    if (nameOrder > 0) {
      return nameOrder;
    }
    int outcomeOrder;
    McpFeedbackOutcome thisOutcome = @this.outcome;
    McpFeedbackOutcome otherOutcome = obj.outcome;
    // Applies the same -1/0/1 rule used for subjectKind to the outcome enum.
    outcomeOrder = (thisOutcome > otherOutcome ? 1 : 0) - (thisOutcome < otherOutcome ? 1 : 0);
    if (outcomeOrder < 0) {
      return outcomeOrder;
    }
    if (outcomeOrder > 0) {
      return outcomeOrder;
    }
    // Only a negative intent result returns here. Zero and positive values go on to
    // CompareMiddleFields as n, and that method returns a positive n itself.
    int intentOrder = string.CompareOrdinal(@this.intent, obj.intent);
    if (intentOrder < 0) {
      return intentOrder;
    }
    // Passing intentOrder on avoids comparing intent a second time.
    return CompareMiddleFields(@this, obj, intentOrder, null);
  }

  /// <summary>
  /// Tail stage for comparisons that use a comparer from the caller. It checks the same fields in
  /// the same order as CompareTailFields, but every generic comparison uses comp, so the caller
  /// decides how model, calPlatformVersion, extensionTarget, context and email are ordered.
  /// </summary>
  internal static int CompareTailFieldsWith(IComparer comp, SubmitMcpFeedbackRequest @this, SubmitMcpFeedbackRequest objTemp, Unit unitVar) {
    int modelOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.model, objTemp.model);
    if (modelOrder < 0) {
      return modelOrder;
    }
    if (modelOrder > 0) {
      return modelOrder;
    }
    int versionOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.calPlatformVersion, objTemp.calPlatformVersion);
    if (versionOrder < 0) {
      return versionOrder;
    }
    if (versionOrder > 0) {
      return versionOrder;
    }
    int targetOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.extensionTarget, objTemp.extensionTarget);
    if (targetOrder < 0) {
      return targetOrder;
    }
    if (targetOrder > 0) {
      return targetOrder;
    }
    int contextOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.context, objTemp.context);
    if (contextOrder < 0) {
      return contextOrder;
    }
    if (contextOrder > 0) {
      return contextOrder;
    }
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.email, objTemp.email);
  }

  /// <summary>
  /// Comparer-aware twin of CompareMiddleFields. n is the intent result, and a positive n returns
  /// at once. Comment is still compared ordinally whatever comp is. Rating, toolDescriptionClarity
  /// and host use comp before CompareTailFieldsWith settles the rest.
  /// </summary>
  internal static int CompareMiddleFieldsWith(IComparer comp, SubmitMcpFeedbackRequest @this, SubmitMcpFeedbackRequest objTemp, int n, Unit unitVar) {
    if (n > 0) {
      return n;
    }
    int commentOrder = string.CompareOrdinal(@this.comment, objTemp.comment);
    if (commentOrder < 0) {
      return commentOrder;
    }
    if (commentOrder > 0) {
      return commentOrder;
    }
    int ratingOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.rating, objTemp.rating);
    if (ratingOrder < 0) {
      return ratingOrder;
    }
    if (ratingOrder > 0) {
      return ratingOrder;
    }
    int clarityOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.toolDescriptionClarity, objTemp.toolDescriptionClarity);
    if (clarityOrder < 0) {
      return clarityOrder;
    }
    if (clarityOrder > 0) {
      return clarityOrder;
    }
    int hostOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.host, objTemp.host);
    if (hostOrder < 0) {
      return hostOrder;
    }
    if (hostOrder > 0) {
      return hostOrder;
    }
    return CompareTailFieldsWith(comp, @this, objTemp, null);
  }

  /// <summary>
  /// Orders this request against an untyped object, using comp for the fields that are not strings.
  /// obj is the untyped operand and objTemp is the same request already typed; the field walk reads
  /// objTemp. The field order matches CompareFeedbackRequests.
  /// </summary>
  internal static int CompareBoxedFeedbackRequests(IComparer comp, SubmitMcpFeedbackRequest @this, object obj, SubmitMcpFeedbackRequest objTemp, Unit unitVar) {
    // A null obj skips the field walk and falls through to return 1. A non-null obj of any other
    // type makes this cast throw InvalidCastException.
    if (((SubmitMcpFeedbackRequest)obj) != null) {
      int kindOrder;
      McpFeedbackSubjectKind thisKind = @this.subjectKind;
      McpFeedbackSubjectKind otherKind = objTemp.subjectKind;
      kindOrder = (thisKind > otherKind ? 1 : 0) - (thisKind < otherKind ? 1 : 0);
      if (kindOrder < 0) {
        return kindOrder;
      }
      if (kindOrder > 0) {
        return kindOrder;
      }
      int nameOrder = string.CompareOrdinal(@this.subjectName, objTemp.subjectName);
      if (nameOrder < 0) {
        return nameOrder;
      }
      if (nameOrder > 0) {
        return nameOrder;
      }
      int outcomeOrder;
      McpFeedbackOutcome thisOutcome = @this.outcome;
      McpFeedbackOutcome otherOutcome = objTemp.outcome;
      outcomeOrder = (thisOutcome > otherOutcome ? 1 : 0) - (thisOutcome < otherOutcome ? 1 : 0);
      if (outcomeOrder < 0) {
        return outcomeOrder;
      }
      if (outcomeOrder > 0) {
        return outcomeOrder;
      }
      int intentOrder = string.CompareOrdinal(@this.intent, objTemp.intent);
      if (intentOrder < 0) {
        return intentOrder;
      }
      // Intent is zero or positive here, and CompareMiddleFieldsWith handles both cases.
      return CompareMiddleFieldsWith(comp, @this, objTemp, intentOrder, null);
    }
    // Reached only when obj is null, in which case this request counts as the greater one.
    return 1;
  }

  /// <summary>
  /// Hashes the same thirteen fields that CompareFeedbackRequests orders, starting from email and
  /// ending with subjectKind. At each step the running hash is shifted left by 6 and right by 2,
  /// the two results are added, the field hash is added, and then a fixed constant is added. Int
  /// addition wraps silently on overflow in C#'s default unchecked context.
  /// </summary>
  internal static int HashFeedbackRequest(IEqualityComparer comp, SubmitMcpFeedbackRequest @this, Unit unitVar) {
    // Starting at 0 makes the first step reduce to the constant plus the email hash, because (0 <<
    // 6) + (0 >> 2) is 0.
    int hash = 0;
    // Generic fields are hashed through comp, so the caller's comparer shapes the hash. For hashed
    // collections to work, this hash must agree with the equality used alongside it. Example: if
    // email hashes to 10, hash becomes -1640531527 + 10 = -1640531517. The context step then
    // starts from (-1640531517 << 6) + (-1640531517 >> 2), where >> keeps the sign.
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.email) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.context) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.extensionTarget) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.calPlatformVersion) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.model) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.host) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.toolDescriptionClarity) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.rating) + ((hash << 6) + (hash >> 2)));
    // String fields bypass comp and use their own GetHashCode, with null mapped to 0. On modern
    // .NET, string.GetHashCode is not guaranteed to be stable across processes, so this hash is
    // only good for in-memory tables.
    int commentFactor = -1640531527;
    string text = @this.comment;
    int commentHash;
    if (text == null) {
      commentHash = 0;
    }
    else {
      commentHash = text.GetHashCode();
    }
    hash = commentFactor + (commentHash + ((hash << 6) + (hash >> 2)));
    int intentFactor = -1640531527;
    text = @this.intent;
    int intentHash;
    if (text == null) {
      intentHash = 0;
    }
    else {
      intentHash = text.GetHashCode();
    }
    hash = intentFactor + (intentHash + ((hash << 6) + (hash >> 2)));
    // Enums add their underlying integer value directly.
    hash = -1640531527 + ((int)@this.outcome + ((hash << 6) + (hash >> 2)));
    int nameFactor = -1640531527;
    text = @this.subjectName;
    int nameHash;
    if (text == null) {
      nameHash = 0;
    }
    else {
      nameHash = text.GetHashCode();
    }
    hash = nameFactor + (nameHash + ((hash << 6) + (hash >> 2)));
    // subjectKind is mixed in last, so it shifts the previous total least.
    hash = -1640531527 + ((int)@this.subjectKind + ((hash << 6) + (hash >> 2)));
    // Equal inputs give equal hashes only while every field hash is deterministic for the comparer
    // passed in.
    return hash;
  }

  /// <summary>
  /// Equality using a comparer from the caller. It reads only rating, toolDescriptionClarity, host,
  /// model, calPlatformVersion, extensionTarget, context and email, in that order, and returns
  /// false at the first field that differs.
  /// </summary>
  internal static bool EqualsFeedbackRequestWith(SubmitMcpFeedbackRequest @this, SubmitMcpFeedbackRequest obj, IEqualityComparer comp, Unit unitVar) {
    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.rating, obj.rating)) {
      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.toolDescriptionClarity, obj.toolDescriptionClarity)) {
        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.host, obj.host)) {
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.model, obj.model)) {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.calPlatformVersion, obj.calPlatformVersion)) {
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.extensionTarget, obj.extensionTarget)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.context, obj.context)) {
                  return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.email, obj.email);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return false;
    }
    return false;
  }

  /// <summary>
  /// Default equality. It checks intent and comment with ordinal string equality, where null equals
  /// null, then the same eight fields as EqualsFeedbackRequestWith using F#'s ER generic equality,
  /// and returns false at the first mismatch.
  /// </summary>
  internal static bool EqualsFeedbackRequest(SubmitMcpFeedbackRequest @this, SubmitMcpFeedbackRequest obj, Unit unitVar) {
    // string.Equals is ordinal and case-sensitive, so "Ok" and "ok" differ and the check stops
    // here.
    if (string.Equals(@this.intent, obj.intent)) {
      if (string.Equals(@this.comment, obj.comment)) {
        // ER equality is F#'s equivalence-relation form of equality, so, for example, a
        // floating-point NaN equals itself here.
        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.rating, obj.rating)) {
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.toolDescriptionClarity, obj.toolDescriptionClarity)) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.host, obj.host)) {
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.model, obj.model)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.calPlatformVersion, obj.calPlatformVersion)) {
                  if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.extensionTarget, obj.extensionTarget)) {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.context, obj.context)) {
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.email, obj.email);
                    }
                    return false;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return false;
    }
    return false;
  }

  /// <summary>
  /// Predicate over (name, time) pairs that keeps the pairs whose name equals the captured Name;
  /// the DateTime half is ignored. Example: with Name "alpha", ("alpha", any time) gives true and
  /// ("Alpha", the same time) gives false, because the match is ordinal.
  /// </summary>
  [global::System.Serializable]
  internal sealed class NameTimeFilter : FSharpFunc<Tuple<string, DateTime>, bool>
  {
    /// <summary>
    /// The name to match. A null Name matches only a null Item1.
    /// </summary>
    public string Name;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal NameTimeFilter(string Name)
    {
      this.Name = Name;
    }
    public override bool Invoke(Tuple<string, DateTime> tupledArg) => string.Equals(tupledArg.Item1, Name);
  }

  /// <summary>
  /// Resumable step that finishes at once with a fixed result. It copies value into the state
  /// machine's Data.Result and returns true, which tells the driver that no await is pending.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepOne
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepOne(Result<string> value)
    {
      this.value = value;
    }
    /// <summary>
    /// Returning true after the write lets ResumableRunner.MoveNext call SetResult with this value.
    /// </summary>
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// Another step that writes a result and finishes, with its own Result&lt;string&gt;; invoking it
  /// overwrites whatever Data.Result held.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepTwo
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepTwo(Result<string> value)
    {
      this.value = value;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// A separate step that writes a result and finishes; the value given to the constructor is the
  /// one the task reports.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepThree
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepThree(Result<string> value)
    {
      this.value = value;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// Step that writes its stored Result&lt;string&gt; into Data.Result and reports completion in
  /// one call.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepFour
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepFour(Result<string> value)
    {
      this.value = value;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// A further instance of the step that writes a result and finishes; it does not look at the
  /// cancellation token before writing.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepFive
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepFive(Result<string> value)
    {
      this.value = value;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// Step that writes a result and finishes, identical in effect to ResultStepOne apart from the
  /// value it holds.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepSix
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepSix(Result<string> value)
    {
      this.value = value;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// Step that does nothing and reports completion. Data.Result is left as it was, so it suits a
  /// unit-typed part of a sequence that has no work to do.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal static class CompletedStepA
  {
    internal static bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      return true;
    }
  }

  /// <summary>
  /// Second no-op completion step, identical in effect to CompletedStepA.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal static class CompletedStepB
  {
    internal static bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      return true;
    }
  }

  [global::System.Serializable]
  internal sealed partial class EmptyStepFactory : FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Unit>>
  {
    /// <summary>
    /// The type holds no state, so the shared Instance below can stand in wherever it is used.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EmptyStepFactory()
    {
    }
    /// <summary>
    /// Single shared instance, created once.
    /// </summary>
    internal static readonly EmptyStepFactory Instance = new();
  }

  /// <summary>
  /// Continuation that runs once an awaited task has finished. It reads the task's outcome from the
  /// awaiter and then invokes the rest of the computation on the same state machine.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class AwaitContinuation
  {
    /// <summary>
    /// Produces the code to run after the await; it is invoked with a unit argument.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Unit>> continuation;
    /// <summary>
    /// Ref cell shared with AwaitTaskStep, so this continuation reads the awaiter that step
    /// captured.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpRef<System.Runtime.CompilerServices.TaskAwaiter> awaiter;
    public AwaitContinuation(FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Unit>> continuation, FSharpRef<System.Runtime.CompilerServices.TaskAwaiter> awaiter)
    {
      this.continuation = continuation;
      this.awaiter = awaiter;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // GetResult throws the task's exception if it faulted or was cancelled, so failures surface
      // here, when the task resumes, before the continuation runs.
      awaiter.contents.GetResult();
      // The continuation's bool is returned unchanged, so it may finish (true) or suspend again
      // (false).
      return continuation.Invoke(null).Invoke(ref sm);
    }
  }

  /// <summary>
  /// Step that awaits a task. It checks for cancellation, then runs the continuation at once if the
  /// task has already finished, or records how to resume and suspends.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class AwaitTaskStep
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public System.Runtime.CompilerServices.TaskAwaiter awaiter;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Unit>> continuation;
    public AwaitTaskStep(System.Runtime.CompilerServices.TaskAwaiter awaiter, FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Unit>> continuation)
    {
      this.awaiter = awaiter;
      this.continuation = continuation;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // Taken by reference so the token is read from the live state machine data, not from a copy.
      ref CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>> data = ref sm.Data;
      // A cancelled token throws OperationCanceledException before the task is looked at, and that
      // exception leaves this step.
      data.CancellationToken.ThrowIfCancellationRequested();
      // The awaiter goes into a ref cell so this step and AwaitContinuation share the same
      // instance.
      FSharpRef<System.Runtime.CompilerServices.TaskAwaiter> awaiterRef = new(awaiter);
      // The resume function is built before the completion check, so one closure serves both the
      // immediate path and the deferred path.
      ResumptionFunc<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> resume = new ResumptionFunc<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>>(new AwaitContinuation(continuation, awaiterRef).Invoke);
      // Fast path: a task that has already finished continues synchronously, with no suspension.
      if (awaiterRef.contents.IsCompleted) {
        return resume.Invoke(ref sm);
      }
      // ResumptionData holds the awaiter. ResumableRunner.MoveNext recognises it as
      // ICriticalNotifyCompletion and registers the machine for a callback.
      sm.ResumptionDynamicInfo.ResumptionData = awaiterRef.contents;
      // When the callback fires, the driver invokes this function, which runs AwaitContinuation.
      sm.ResumptionDynamicInfo.ResumptionFunc = resume;
      // false means suspended, not failed, and the driver must not call SetResult yet.
      return false;
    }
  }

  /// <summary>
  /// The step SuccessMessageFactory builds: it writes the Success result and finishes.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepSeven
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepSeven(Result<string> value)
    {
      this.value = value;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// Factory with no state that produces the success outcome: a step that sets Data.Result to a
  /// Success result carrying a fixed thank-you message.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SuccessMessageFactory : FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SuccessMessageFactory()
    {
    }
    public override ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> Invoke(Unit unitVar)
    {
      // The message text is fixed, and callers receive it as the Success payload.
      Result<string> value = Result<string>.NewSuccess("Feedback received. Thank you for helping improve Prism for C/AL.");
      // Putting the value inside a ResultStepSeven means nothing is written to the state machine
      // until the step runs.
      return new ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>(new ResultStepSeven(value).Invoke);
    }
    /// <summary>
    /// Shared instance; each Invoke still builds a fresh step.
    /// </summary>
    internal static readonly SuccessMessageFactory Instance = new();
  }

  /// <summary>
  /// Step that calls its generator when it runs, so the code the generator yields is created only
  /// then, and executes that code on the same state machine.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class GeneratorStep
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> generator;
    public GeneratorStep(FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> generator)
    {
      this.generator = generator;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // The generated code's true or false is passed straight back.
      return generator.Invoke(null).Invoke(ref sm);
    }
  }

  /// <summary>
  /// Runs two pieces of code in sequence on one state machine: task1 yields no value and task2
  /// yields the Result&lt;string&gt;.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class CombineSteps
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Unit> task1;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> task2;
    public CombineSteps(ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Unit> task1, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> task2)
    {
      this.task1 = task1;
      this.task2 = task2;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // CombineDynamic runs task1 and, once it finishes, task2. If task1 suspends, the combination
      // resumes task1 first and only then starts task2.
      return ResumableCode.CombineDynamic<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>(ref sm, task1, task2);
    }
  }

  [global::System.Serializable]
  internal sealed partial class SubmitFeedbackBody : FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>>
  {
    /// <summary>
    /// Tool captured for use when the body is generated.
    /// </summary>
    public SubmitMcpFeedbackTool tool;
    /// <summary>
    /// Request captured together with the tool, one pair per body instance.
    /// </summary>
    public SubmitMcpFeedbackRequest request;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SubmitFeedbackBody(SubmitMcpFeedbackTool tool, SubmitMcpFeedbackRequest request)
    {
      this.tool = tool;
      this.request = request;
    }
  }

  /// <summary>
  /// Step that wraps SubmitFeedbackBody inside SubmitFeedbackComputation, so the body's code is
  /// built only when the try/with starts running it.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class GeneratorStepAlt
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> generator;
    public GeneratorStepAlt(FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> generator)
    {
      this.generator = generator;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // Each run calls the generator again, so each run gets freshly built body code.
      return generator.Invoke(null).Invoke(ref sm);
    }
  }

  /// <summary>
  /// Holds the InvalidRequest failure produced for oversized payloads.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepEight
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepEight(Result<string> value)
    {
      this.value = value;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// Holds the UnknownError failure produced for other exceptions that are not cancellations.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ResultStepNine
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public Result<string> value;
    public ResultStepNine(Result<string> value)
    {
      this.value = value;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      sm.Data.Result = value;
      return true;
    }
  }

  /// <summary>
  /// Maps an exception thrown by the submission body to the code that should run in its place. A
  /// size error and any other error that is not a cancellation become failure results;
  /// cancellations are rethrown.
  /// </summary>
  [global::System.Serializable]
  internal sealed class FeedbackExceptionHandler : FSharpFunc<Exception, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal FeedbackExceptionHandler()
    {
    }
    public override ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> Invoke(Exception ex)
    {
      // The size check comes first, so a FeedbackSizeExceededException gets its specific message
      // rather than the generic UnknownError branch below.
      FeedbackSizeExceededException sizeError = ex as FeedbackSizeExceededException;
      Result<string> value;
      if (sizeError != null) {
        // The fixed message asks the user to shorten the comment or context and carries
        // McpError.InvalidRequest, so the size problem is returned as an ordinary result, not an
        // exception.
        value = McpErrorModule.failureWith<string>("Feedback payload too large. Please shorten the comment or context.", McpError.InvalidRequest);
        return new ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>(new ResultStepEight(value).Invoke);
      }
      // Ex.isCancel decides which exceptions count as cancellations; those skip to the rethrow
      // below.
      if (!Ex.isCancel(ex)) {
        Exception detail = ex;
        // McpErrorModule.detailOf supplies the message text from the exception, reported under
        // McpError.UnknownError.
        value = McpErrorModule.failureWith<string>(McpErrorModule.detailOf(detail), McpError.UnknownError);
        return new ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>(new ResultStepNine(value).Invoke);
      }
      // ExceptionDispatchInfo rethrows with the original stack trace, so the cancellation leaves
      // TryWithDynamic as an exception instead of becoming a Result.
      global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
      // Never reached, because Throw does not return; this line only satisfies the return type.
      return null;
    }
    /// <summary>
    /// Has no state and is shared by every SubmitFeedbackComputation.
    /// </summary>
    internal static readonly FeedbackExceptionHandler Instance = new();
  }

  /// <summary>
  /// Wraps computation in try/with. If running it throws, catchHandler receives the exception, and
  /// the code the handler returns runs in place of the rest of the computation.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class TryCatchStep
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> computation;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Exception, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> catchHandler;
    public TryCatchStep(ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> computation, FSharpFunc<Exception, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> catchHandler)
    {
      this.computation = computation;
      this.catchHandler = catchHandler;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // TryWithDynamic also covers exceptions thrown after computation has suspended, so an await
      // that fails later still reaches the handler.
      return ResumableCode.TryWithDynamic<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>(ref sm, computation, catchHandler);
    }
  }

  /// <summary>
  /// Builds the whole submission as one piece of code: SubmitFeedbackBody, generated only when it
  /// runs, inside a try/with handled by FeedbackExceptionHandler. The task ends with the body's
  /// Result&lt;string&gt; or the handler's failure result; a cancellation is the exception that is
  /// rethrown.
  /// </summary>
  [global::System.Serializable]
  internal sealed class SubmitFeedbackComputation : FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>>
  {
    public SubmitMcpFeedbackTool tool;
    public SubmitMcpFeedbackRequest request;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SubmitFeedbackComputation(SubmitMcpFeedbackTool tool, SubmitMcpFeedbackRequest request)
    {
      this.tool = tool;
      this.request = request;
    }
    public override ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> Invoke(Unit unitVar)
    {
      ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> body;
      // Each invocation creates a new body that captures this tool and request.
      FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> generator = new SubmitFeedbackBody(tool, request);
      // The body is wrapped in a step, so the try/with below controls when it is generated and
      // run.
      body = new ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>(new GeneratorStepAlt(generator).Invoke);
      // The shared handler is used here, so error mapping is the same for every submission.
      FSharpFunc<Exception, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> handler = FeedbackExceptionHandler.Instance;
      // The try/with step is the outermost code, so every exception from the body passes through
      // the handler first.
      return new ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>(new TryCatchStep(body, handler).Invoke);
    }
  }

  /// <summary>
  /// Another step that generates code when run: it invokes its generator each time it runs and
  /// executes the code it returns.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class GeneratorStepB
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> generator;
    public GeneratorStepB(FSharpFunc<Unit, ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>>> generator)
    {
      this.generator = generator;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // Code generated here runs on the caller's state machine, not on a separate one.
      return generator.Invoke(null).Invoke(ref sm);
    }
  }

  /// <summary>
  /// Adapter that runs an existing piece of resumable code as a step and passes its completion flag
  /// through.
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class CodeStep
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> code;
    public CodeStep(ResumableCode<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>, Result<string>> code)
    {
      this.code = code;
    }
    internal bool Invoke(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // Suspension and completion both come from the wrapped code; this adapter adds nothing.
      return code.Invoke(ref sm);
    }
  }

  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Runtime.CompilerServices.SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed partial class ResumableRunner : ResumptionDynamicInfo<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>>
  {
    /// <summary>
    /// The function given at construction; the base class starts with the same function as its
    /// current ResumptionFunc.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public ResumptionFunc<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> initialResumptionFunc;
    internal ResumableRunner(ResumptionFunc<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> initialResumptionFunc) : base(initialResumptionFunc)
    {
        this.initialResumptionFunc = initialResumptionFunc;
    }
    /// <summary>
    /// Drives the machine one step. It runs the current resumption function, completes the builder
    /// when that function reports it is done, registers for a callback when it suspended on an
    /// awaiter, and faults the builder on any exception.
    /// </summary>
    public override void MoveNext(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm)
    {
      // Stays null unless the try block throws, which is what separates success from failure
      // below.
      Exception error = null;
      try {
        // Cleared first, so an awaiter left over from an earlier suspension cannot be mistaken for
        // a new pending await below.
        sm.ResumptionDynamicInfo.ResumptionData = null;
        // true means the code ran to completion and Data.Result holds the value.
        if (ResumptionFunc.Invoke(ref sm)) {
          // SetResult completes the task that the caller awaits, with the value the steps wrote.
          sm.Data.MethodBuilder.SetResult(sm.Data.Result);
        }
        else if (sm.ResumptionDynamicInfo.ResumptionData is System.Runtime.CompilerServices.ICriticalNotifyCompletion pending) {
          // AwaitOnCompleted hooks the machine to the awaiter, so MoveNext runs again when the
          // awaiter completes. If the step returned false without storing an awaiter, nothing is
          // scheduled.
          sm.Data.MethodBuilder.AwaitOnCompleted(ref pending, ref sm);
        }
      }
      catch (Exception ex) {
        // An object thrown from a language that allows values other than Exception arrives as a
        // RuntimeWrappedException; its wrapped value is passed on in place of the wrapper.
        error = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex;
      }
      // No error: the builder was either completed or left waiting for a callback.
      if (error == null) {
        return;
      }
      // The builder is faulted outside the catch block. An OperationCanceledException here makes
      // the task end as canceled rather than faulted.
      sm.Data.MethodBuilder.SetException(error);
    }
    /// <summary>
    /// Forwards the boxed machine to the builder, which needs it so that later callbacks resume the
    /// same instance.
    /// </summary>
    public override void SetStateMachine(ref ResumableStateMachine<CancellableTaskBaseStateMachineData<Result<string>, AsyncTaskMethodBuilder<Result<string>>>> sm, System.Runtime.CompilerServices.IAsyncStateMachine state)
    {
      sm.Data.MethodBuilder.SetStateMachine(state);
    }
  }
}

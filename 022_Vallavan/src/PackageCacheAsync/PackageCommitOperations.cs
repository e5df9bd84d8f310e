/*
 * Defines hashing, equality and ordering for PackageCachingStatus and PackageCommit values, and
 * builds async workflows that save a commit as JSON, read it back, and read it with failures
 * captured as a Result. Each async step is a small function object, and the steps nest inside each
 * other. SaveToStreamScope opens a telemetry activity, fetches the cancellation token and writes
 * through an indented Utf8JsonWriter; LoadCommitScope opens an activity, parses the stream into a
 * JsonDocument and maps it to a commit in ParseCommitDocument. The guarded path starts at
 * TryLoadScope, logs around PackageCommit.LoadAsync, and routes any exception through
 * LoadFailureHandler and HandleLoadFailure into Error ex. TryLoadFromAccessor opens a stream from
 * an IFileAccessor and hands it to PackageCommit.TryLoadAsync. The hash, equality and compare
 * functions must all use the same commit fields, or equal commits could hash or sort differently.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using Version = System.Version;

namespace PackageCacheAsync;

internal static partial class PackageCommitOperations
{
    /// <summary>
    /// Read-only static created once; Version is immutable, so every caller can share the same
    /// instance.
    /// </summary>
    internal static readonly Version FormatVersion = new(2, 1, 0, 0);

    /// <summary>
    /// Built once as an F# option that already holds a value, so readers get Some 140 rather than
    /// None.
    /// </summary>
    internal static readonly FSharpOption<long> DefaultLimit = FSharpOption<long>.Some(140);

    internal static int Counter;

    /// <summary>
    /// Hashes a caching status by case. Each case that carries data starts from its own seed, 5 to
    /// 9, and folds in each field with the step constant + fieldHash + (h &lt;&lt; 6) + (h &gt;&gt;
    /// 2). Example: ExtractingPackageFiles with item 3 uses seed 7; 7 &lt;&lt; 6 = 448 and 7
    /// &gt;&gt; 2 = 1, so the result is -1640531527 + 3 + 449 = -1640531075.
    /// </summary>
    internal static int HashCachingStatus(IEqualityComparer comp, PackageCachingStatus @this, Unit unitVar)
    {
        var hashValue = 0;
        switch (@this)
        {
            case PackageCachingStatus.ParsingPackageManifestResult r6:
            {
                // Giving each case its own seed makes equal payloads in different cases usually
                // hash differently; only the payload itself goes through comp.
                hashValue = 5;
                return -1640531527 + r6.item.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2));
            }
            case PackageCachingStatus.PackageTransactionCommit item:
            {
                hashValue = 6;
                return -1640531527 + item.item.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2));
            }
            case PackageCachingStatus.ExtractingPackageFiles r:
            {
                hashValue = 7;
                // The integer payload is added as it is instead of being hashed through comp,
                // which matches the plain == used for this case in both equality methods.
                return -1640531527 + r.item + ((hashValue << 6) + (hashValue >> 2));
            }
            case PackageCachingStatus.ExtractingPackageFile r1:
            {
                hashValue = 8;
                // The two-field cases fold item2 first and item1 second. Both fields must stay in
                // the hash, because both equality methods compare both fields.
                hashValue = -1640531527 + r1.item2.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2));
                return -1640531527 + r1.item1.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2));
            }
            case PackageCachingStatus.PartitioningSymbolFile r0:
            {
                hashValue = 9;
                hashValue = -1640531527 + r0.item2.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2));
                // Same two-step fold as ExtractingPackageFile, with _objectPath as the last field
                // folded in.
                return -1640531527 + r0._objectPath.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2));
            }
            default:
            {
                // Cases without a payload hash to their tag number alone, so two values of the
                // same such case always hash equal.
                return @this._tag;
            }
        }
    }

    internal static bool CachingStatusEqualsWith(PackageCachingStatus @this, PackageCachingStatus obj, IEqualityComparer comp, Unit unitVar)
    {
        switch (@this)
        {
            case PackageCachingStatus.ParsingPackageManifestResult r8:
            {
                var r9 = (PackageCachingStatus.ParsingPackageManifestResult)obj;
                return r8.item.Equals(r9.item, comp);
            }
            case PackageCachingStatus.PackageTransactionCommit r8:
            {
                var item = (PackageCachingStatus.PackageTransactionCommit)obj;
                return r8.item.Equals(item.item, comp);
            }
            case PackageCachingStatus.ExtractingPackageFiles r:
            {
                var object1 = (PackageCachingStatus.ExtractingPackageFiles)obj;
                // Plain integer comparison; comp is not consulted for this case.
                return r.item == object1.item;
            }
            case PackageCachingStatus.ExtractingPackageFile r4:
            {
                var r5 = (PackageCachingStatus.ExtractingPackageFile)obj;
                // item1 is checked first, and item2 only when item1 matches.
                if (r4.item1.Equals(r5.item1, comp))
                    return r4.item2.Equals(r5.item2, comp);
                return false;
            }
            case PackageCachingStatus.PartitioningSymbolFile r1:
            {
                var r2 = (PackageCachingStatus.PartitioningSymbolFile)obj;
                if (r1._objectPath.Equals(r2._objectPath, comp))
                    return r1.item2.Equals(r2.item2, comp);
                return false;
            }
        }

        // Cases without a payload fall through to here and count as equal; this depends on the
        // same-case precondition above.
        return true;
    }

    /// <summary>
    /// Second half of the commit ordering. It compares FileSignatureValue, DestinationPath,
    /// EntryTotal, ModuleGuid and then ModuleVersionText, and returns the first non-zero result. It
    /// uses the F# generic comparer throughout, and ComparePackageCommits calls it only after its
    /// own four fields tie.
    /// </summary>
    internal static int CompareCommitFields(PackageCommit @this, PackageCommit obj, Unit unitVar)
    {
        var result = @this.FileSignatureValue.CompareTo((object)obj.FileSignatureValue, LanguagePrimitives.GenericComparer);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        // Ordinal comparison, so culture does not affect the order and letter case is compared by
        // character code; a null path sorts before any non-null one.
        result = string.CompareOrdinal(@this.DestinationPath, obj.DestinationPath);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        // Builds -1, 0 or 1 from two flags instead of subtracting, so extreme values cannot
        // overflow. Example: EntryTotal 5 against 9 gives 0 - 1 = -1.
        var a = (@this.EntryTotal > obj.EntryTotal ? 1 : 0) - (@this.EntryTotal < obj.EntryTotal ? 1 : 0);
        if (a < 0)
            return a;
        if (a > 0)
            return a;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.ModuleGuid, obj.ModuleGuid);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        // Last tiebreak; its result is returned as it is, and 0 means every field matched.
        return string.CompareOrdinal(@this.ModuleVersionText, obj.ModuleVersionText);
    }

    /// <summary>
    /// Full ordering of two commits. PrismVersionValue, FileLength, CreatedStamp and
    /// FileLastWriteValue are compared here in that order, then CompareCommitFields settles the
    /// remaining five fields. The first field that differs decides the result, and later fields are
    /// not read.
    /// </summary>
    internal static int ComparePackageCommits(PackageCommit @this, PackageCommit obj, Unit unitVar)
    {
        var result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.PrismVersionValue, obj.PrismVersionValue);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        // Same flag approach for the 64-bit length; subtracting two longs and narrowing the result
        // to int could flip its sign.
        var a = (@this.FileLength > obj.FileLength ? 1 : 0) - (@this.FileLength < obj.FileLength ? 1 : 0);
        if (a < 0)
            return a;
        if (a > 0)
            return a;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.CreatedStamp, obj.CreatedStamp);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.FileLastWriteValue, obj.FileLastWriteValue);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        // null fills the Unit parameter, which carries no data.
        return CompareCommitFields(@this, obj, null);
    }

    /// <summary>
    /// Same field order and tie-breaking as CompareCommitFields, but the signature and ModuleGuid
    /// go through the supplied comparer. The two string fields stay ordinal whatever comp is.
    /// </summary>
    internal static int CompareCommitFieldsWith(IComparer comp, PackageCommit @this, PackageCommit objTemp, Unit unitVar)
    {
        var result = @this.FileSignatureValue.CompareTo((object)objTemp.FileSignatureValue, comp);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        result = string.CompareOrdinal(@this.DestinationPath, objTemp.DestinationPath);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        var a = (@this.EntryTotal > objTemp.EntryTotal ? 1 : 0) - (@this.EntryTotal < objTemp.EntryTotal ? 1 : 0);
        if (a < 0)
            return a;
        if (a > 0)
            return a;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.ModuleGuid, objTemp.ModuleGuid);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        return string.CompareOrdinal(@this.ModuleVersionText, objTemp.ModuleVersionText);
    }

    /// <summary>
    /// Comparer-taking twin of ComparePackageCommits. The two field orders must stay identical, or
    /// the overloads will sort commits differently.
    /// </summary>
    internal static int ComparePackageCommitsWith(IComparer comp, PackageCommit @this, PackageCommit objTemp, Unit unitVar)
    {
        var result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.PrismVersionValue, objTemp.PrismVersionValue);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        var a = (@this.FileLength > objTemp.FileLength ? 1 : 0) - (@this.FileLength < objTemp.FileLength ? 1 : 0);
        if (a < 0)
            return a;
        if (a > 0)
            return a;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.CreatedStamp, objTemp.CreatedStamp);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.FileLastWriteValue, objTemp.FileLastWriteValue);
        if (result < 0)
            return result;
        if (result > 0)
            return result;
        return CompareCommitFieldsWith(comp, @this, objTemp, null);
    }

    /// <summary>
    /// Folds all nine commit fields into one hash, starting from 0 and using the same step as
    /// HashCachingStatus. The order is the reverse of the comparison order: ModuleVersionText
    /// first, PrismVersionValue last. The two string fields use their own GetHashCode and ignore
    /// comp, and a null string adds 0.
    /// </summary>
    internal static int HashCommit(IEqualityComparer comp, PackageCommit @this, Unit unitVar)
    {
        var hashValue = 0;
        hashValue = -1640531527 + (@this.ModuleVersionText?.GetHashCode() ?? 0) + ((hashValue << 6) + (hashValue >> 2));
        hashValue = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.ModuleGuid) + ((hashValue << 6) + (hashValue >> 2));
        hashValue = -1640531527 + @this.EntryTotal + ((hashValue << 6) + (hashValue >> 2));
        hashValue = -1640531527 + (@this.DestinationPath?.GetHashCode() ?? 0) + ((hashValue << 6) + (hashValue >> 2));
        hashValue = -1640531527 + @this.FileSignatureValue.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2));
        hashValue = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.FileLastWriteValue) + ((hashValue << 6) + (hashValue >> 2));
        hashValue = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.CreatedStamp) + ((hashValue << 6) + (hashValue >> 2));
        var fileLength = @this.FileLength;
        // Narrows the 64-bit length by XOR-ing its low and high 32 bits. Example: 4294967301 has
        // low half 5 and high half 1, giving 5 ^ 1 = 4.
        hashValue = -1640531527 + ((int)fileLength ^ (int)(fileLength >> 32)) + ((hashValue << 6) + (hashValue >> 2));
        // The final fold is returned directly instead of being stored back into hashValue.
        return -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.PrismVersionValue) + ((hashValue << 6) + (hashValue >> 2));
    }

    /// <summary>
    /// Field-by-field equality under comp, in the same order as the comparison; the first mismatch
    /// returns false. obj is dereferenced without a null check, so callers must pass a non-null
    /// commit. The strings compare with ==, which is ordinal and treats two nulls as equal.
    /// </summary>
    internal static bool CommitEqualsWith(PackageCommit @this, PackageCommit obj, IEqualityComparer comp, Unit unitVar)
    {
        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.PrismVersionValue, obj.PrismVersionValue))
        {
            if (@this.FileLength == obj.FileLength)
            {
                if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.CreatedStamp, obj.CreatedStamp))
                    return false;
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.FileLastWriteValue, obj.FileLastWriteValue))
                {
                    if (@this.FileSignatureValue.Equals(obj.FileSignatureValue, comp))
                    {
                        if (@this.DestinationPath == obj.DestinationPath)
                        {
                            if (@this.EntryTotal == obj.EntryTotal)
                            {
                                if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.ModuleGuid, obj.ModuleGuid))
                                    return false;
                                if (@this.ModuleVersionText == obj.ModuleVersionText)
                                    return true;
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
    /// Failure path of the guarded load. It hands ex and the activity to OpenTelemetryExtensions,
    /// writes a Debug log when a logger is present, and returns an async that yields Error ex
    /// instead of rethrowing. The telemetry call and the log run when this method is called, not
    /// when the returned async starts.
    /// </summary>
    internal static FSharpAsync<FSharpResult<PackageCommit, Exception>> HandleLoadFailure(FSharpOption<ILogger> logger, Activity? activity, Exception ex)
    {
        OpenTelemetryExtensions.__n0528a9c32b84fefe4e64c61f(activity, ex);
        FSharpAsync<Unit> t0;
        // An F# None option is null, so this test means the logger option holds a value.
        if (logger != null)
        {
            logger.Value.Debug(ex, "Failed to load manifest");
            // Both branches produce the same empty async; only the log call differs.
            t0 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        else
        {
            t0 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        var value = t0;
        // Delay defers building the Error result. ResultUnitBind runs value first, then passes
        // control to ReturnErrorComputation, which hands back t2.
        var t2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ErrorResultAsync(ex));
        ReturnErrorComputation SpecialE = new ReturnErrorComputation(t2);
        return AsyncPrimitives.MakeAsync(new ResultUnitBind(value, SpecialE));
    }

    /// <summary>
    /// Equality without a comparer, with a case check: different tags are unequal, data-carrying
    /// cases compare their payloads, and payload-free cases with the same tag are equal. Unlike
    /// CachingStatusEqualsWith, a case mismatch returns false instead of failing a cast.
    /// </summary>
    internal static bool CachingStatusEquals(PackageCachingStatus @this, PackageCachingStatus obj, Unit unitVar)
    {
        if (@this._tag == obj._tag)
        {
            switch (@this)
            {
                case PackageCachingStatus.ParsingPackageManifestResult r8:
                {
                    var r9 = (PackageCachingStatus.ParsingPackageManifestResult)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(r8.item, r9.item);
                }
                case PackageCachingStatus.PackageTransactionCommit r8:
                {
                    var item = (PackageCachingStatus.PackageTransactionCommit)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(r8.item, item.item);
                }
                case PackageCachingStatus.ExtractingPackageFiles r:
                {
                    var object1 = (PackageCachingStatus.ExtractingPackageFiles)obj;
                    return r.item == object1.item;
                }
                case PackageCachingStatus.ExtractingPackageFile r4:
                {
                    var r5 = (PackageCachingStatus.ExtractingPackageFile)obj;
                    // Both fields must match; item1 is checked before item2.
                    if (r4.item1.Equals(r5.item1) && r4.item2.Equals(r5.item2))
                        return true;
                    return false;
                }
                case PackageCachingStatus.PartitioningSymbolFile r1:
                {
                    var r2 = (PackageCachingStatus.PartitioningSymbolFile)obj;
                    if (r1._objectPath.Equals(r2._objectPath) && r1.item2.Equals(r2.item2))
                        return true;
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Equality without a comparer for commits. A null obj is unequal; after that the four leading
    /// fields are checked with ==, then the other five in comparison order. It must agree with
    /// CommitEqualsWith and HashCommit on which fields count.
    /// </summary>
    internal static bool CommitEquals(PackageCommit @this, PackageCommit obj, Unit unitVar)
    {
        if (obj != null)
        {
            // Version's == operator treats two null versions as equal, so two commits read without
            // a PrismVersion can still match.
            if (@this.PrismVersionValue == obj.PrismVersionValue && @this.FileLength == obj.FileLength && @this.CreatedStamp == obj.CreatedStamp && @this.FileLastWriteValue == obj.FileLastWriteValue)
            {
                if (!@this.FileSignatureValue.Equals(obj.FileSignatureValue))
                    return false;
                if (@this.DestinationPath == obj.DestinationPath)
                {
                    if (@this.EntryTotal == obj.EntryTotal)
                    {
                        if (@this.ModuleGuid != obj.ModuleGuid)
                            return false;
                        if (@this.ModuleVersionText == obj.ModuleVersionText)
                            return true;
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
    /// Continuation that completes an async activation at once with unit, which F# represents as
    /// null.
    /// </summary>
    [Serializable] internal sealed class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        internal UnitSuccessContinuation()
        {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        /// <summary>
        /// One shared instance is enough because the class holds no state.
        /// </summary>
        internal static readonly UnitSuccessContinuation UnitSuccessFunc = new UnitSuccessContinuation();
    }

    /// <summary>
    /// Turns a unit argument into an async that finishes immediately through
    /// UnitSuccessContinuation.
    /// </summary>
    [Serializable] internal sealed class UnitAsyncStart : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        internal UnitAsyncStart()
        {
        }

        public override FSharpAsync<Unit> Invoke(Unit _arg4)
        {
            return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessContinuation.UnitSuccessFunc);
        }

        internal static readonly UnitAsyncStart UnitStartFunc = new UnitAsyncStart();
    }

    /// <summary>
    /// Runs computation, then passes its unit result to binder on the same activation.
    /// </summary>
    [Serializable] internal sealed class UnitAsyncBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation;

        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        internal UnitAsyncBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    [Serializable] internal sealed partial class WriteCommitJson : FSharpFunc<CancellationToken, FSharpAsync<Unit>>
    {
        /// <summary>
        /// Commit to serialize. When invoked with the workflow's cancellation token, this class
        /// opens an indented Utf8JsonWriter over stream and runs WriteCommitObject inside Using.
        /// The writer is disposed, which flushes its buffered output, once writing finishes or
        /// fails.
        /// </summary>
        public PackageCommit @this;

        /// <summary>
        /// Target stream; it is written to but not disposed here, so its owner closes it.
        /// </summary>
        public Stream stream;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal WriteCommitJson(PackageCommit @this, Stream stream)
        {
            this.@this = @this;
            this.stream = stream;
        }

        public override FSharpAsync<Unit> Invoke(CancellationToken cancellationToken)
        {
            JsonWriterOptions jsonWriterOptions = default;
            // Indented output; turning this off writes compact JSON with the same content.
            jsonWriterOptions.Indented = true;

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Utf8JsonWriter, Unit>(new Utf8JsonWriter(stream, jsonWriterOptions), new WriteCommitObject(@this, cancellationToken));
        }
    }

    /// <summary>
    /// Reads the running workflow's cancellation token and passes it to binder.
    /// </summary>
    [Serializable] internal sealed class CancellationTokenBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public FSharpAsync<CancellationToken> computation;

        public FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder;

        internal CancellationTokenBind(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, CancellationToken>(ctxt, computation, binder);
        }
    }

    [Serializable] internal sealed partial class WriteCommitActivity : FSharpFunc<Activity?, FSharpAsync<Unit>>
    {
        /// <summary>
        /// Commit to save. Invoke ignores the activity it receives: it only fetches the workflow's
        /// cancellation token and binds it into WriteCommitJson, so cancelling the workflow reaches
        /// WriteCommitObject.
        /// </summary>
        public PackageCommit @this;

        public Stream stream;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal WriteCommitActivity(PackageCommit @this, Stream stream)
        {
            this.@this = @this;
            this.stream = stream;
        }

        public override FSharpAsync<Unit> Invoke(Activity? _arg1)
        {
            FSharpAsync<CancellationToken> computation = FSharpAsync.CancellationToken;
            FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder = new WriteCommitJson(@this, stream);
            return AsyncPrimitives.MakeAsync(new CancellationTokenBind(computation, binder));
        }
    }

    [Serializable] internal sealed partial class SaveToStreamScope : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        /// <summary>
        /// Commit to save. Invoke starts a "PackageCommit.SaveToStream" activity, runs
        /// WriteCommitActivity, and disposes the activity when the write completes. The writer's
        /// Using ends first, so the span closes after the JSON is flushed.
        /// </summary>
        public PackageCommit @this;

        public Stream stream;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SaveToStreamScope(PackageCommit @this, Stream stream)
        {
            this.@this = @this;
            this.stream = stream;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(PrismTelemetry.activitySource.StartActivity("PackageCommit.SaveToStream"), new WriteCommitActivity(@this, stream));
        }
    }

    /// <summary>
    /// Completes an activation with a commit that is already built.
    /// </summary>
    [Serializable] internal sealed class CommitSuccessContinuation : FSharpFunc<AsyncActivation<PackageCommit>, AsyncReturn>
    {
        public PackageCommit value;

        internal CommitSuccessContinuation(PackageCommit value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<PackageCommit> ctxt)
        {
            return AsyncActivation<PackageCommit>.Success(ctxt, value);
        }
    }

    /// <summary>
    /// Builds a PackageCommit from the JSON root. PackageFileLastWrite, PackageFileSignature and
    /// PrismVersion are optional and have fallbacks. PackageFileLength, Timestamp, Destination,
    /// EntryCount, ModuleId and ModuleVersion are required, and GetProperty throws
    /// KeyNotFoundException when one of them is missing.
    /// </summary>
    [Serializable] internal sealed class ParseCommitDocument : FSharpFunc<JsonDocument, FSharpAsync<PackageCommit>>
    {
        internal ParseCommitDocument()
        {
        }

        public override FSharpAsync<PackageCommit> Invoke(JsonDocument document)
        {
            var rootElement = document.RootElement;
            JsonElement jsonElement;
            DateTimeOffset dateTimeOffset;
            // A missing last-write value becomes 1 January 2000. That DateTime has an unspecified
            // kind, so its offset comes from the local time zone of the machine doing the parse.
            if (rootElement.TryGetProperty("PackageFileLastWrite", out jsonElement))
                dateTimeOffset = jsonElement.GetDateTimeOffset();
            else
                dateTimeOffset = new DateTimeOffset(new DateTime(2000, 1, 1));
            JsonElement jsonElement1;
            PackageSignature packageSignature;
            // A present signature is read as text and wrapped with NewHash; a missing one becomes
            // PackageSignature.Empty. A JSON null here reaches NewHash as null.
            if (rootElement.TryGetProperty("PackageFileSignature", out jsonElement1))
                packageSignature = PackageSignature.NewHash(jsonElement1.GetString());
            else
                packageSignature = PackageSignature.Empty;
            // Stays null unless both the PrismVersion lookup and the text extraction return a
            // value; new Version throws on malformed text.
            Version? prismVersion = null;
            var versionElement = JsonActivePatterns.__n06f61b6fa5afbf76684ab855("PrismVersion".AsSpan(), rootElement);
            if (versionElement.IsSome)
            {
                var versionText = JsonActivePatterns.__n671b1d3bd15c3ed2261499d0(versionElement.Item);
                if (versionText.IsSome)
                    prismVersion = new Version(versionText.Item);
            }

            // The typed getters throw InvalidOperationException when a value has the wrong JSON
            // kind, and FormatException when the text cannot be read as the requested type.
            // Nothing here catches them.
            var commit = new PackageCommit(
                prismVersion, rootElement.GetProperty("PackageFileLength").GetInt64(),
                rootElement.GetProperty("Timestamp").GetDateTimeOffset(), dateTimeOffset, packageSignature,
                rootElement.GetProperty("Destination").GetString(),
                rootElement.GetProperty("EntryCount").GetInt32(), rootElement.GetProperty("ModuleId").GetGuid(),
                rootElement.GetProperty("ModuleVersion").GetString());
            // All values are copied out of the document before returning. This matters because
            // ParseCommitDocumentScope disposes the document afterwards.
            return AsyncPrimitives.MakeAsync(new CommitSuccessContinuation(commit));
        }

        /// <summary>
        /// Stateless, so one instance is shared.
        /// </summary>
        internal static readonly ParseCommitDocument ParseCommitFunc = new ParseCommitDocument();
    }

    /// <summary>
    /// Wraps the parse in Using, so the JsonDocument is disposed once the commit is built or
    /// parsing throws.
    /// </summary>
    [Serializable] internal sealed class ParseCommitDocumentScope : FSharpFunc<JsonDocument, FSharpAsync<PackageCommit>>
    {
        internal ParseCommitDocumentScope()
        {
        }

        public override FSharpAsync<PackageCommit> Invoke(JsonDocument document)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<JsonDocument, PackageCommit>(document, ParseCommitDocument.ParseCommitFunc);
        }

        internal static readonly ParseCommitDocumentScope ParseDocumentFunc = new ParseCommitDocumentScope();
    }

    /// <summary>
    /// Awaits the parsed document and passes it to binder on the same activation.
    /// </summary>
    [Serializable] internal sealed class JsonDocumentBind : FSharpFunc<AsyncActivation<PackageCommit>, AsyncReturn>
    {
        public FSharpAsync<JsonDocument> computation;

        public FSharpFunc<JsonDocument, FSharpAsync<PackageCommit>> binder;

        internal JsonDocumentBind(FSharpAsync<JsonDocument> computation, FSharpFunc<JsonDocument, FSharpAsync<PackageCommit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<PackageCommit> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Stream to parse. Invoke reads the whole stream into a JsonDocument with the given token,
    /// then hands the document to ParseCommitDocumentScope.
    /// </summary>
    [Serializable] internal sealed class ParseCommitStream : FSharpFunc<CancellationToken, FSharpAsync<PackageCommit>>
    {
        public Stream stream;

        internal ParseCommitStream(Stream stream)
        {
            this.stream = stream;
        }

        public override FSharpAsync<PackageCommit> Invoke(CancellationToken cancellationToken)
        {
            JsonDocumentOptions jsonDocumentOptions = default;
            // Lenient reading: trailing commas are accepted and comments are skipped. Without
            // these options, such input would throw JsonException.
            jsonDocumentOptions.AllowTrailingCommas = true;
            jsonDocumentOptions.CommentHandling = JsonCommentHandling.Skip;
            // AwaitTask brings the ParseAsync task into the workflow; the token lets a cancelled
            // workflow stop reading the stream.
            FSharpAsync<JsonDocument> a = FSharpAsync.AwaitTask(JsonDocument.ParseAsync(stream, jsonDocumentOptions, cancellationToken));
            FSharpFunc<JsonDocument,
                FSharpAsync<PackageCommit>> fsharpFunc = ParseCommitDocumentScope.ParseDocumentFunc;
            return AsyncPrimitives.MakeAsync(new JsonDocumentBind(a, fsharpFunc));
        }
    }

    /// <summary>
    /// Fetches the workflow's token and gives it to ParseCommitStream.
    /// </summary>
    [Serializable] internal sealed class ParseCommitStreamBind : FSharpFunc<AsyncActivation<PackageCommit>, AsyncReturn>
    {
        public FSharpAsync<CancellationToken> computation;

        public FSharpFunc<CancellationToken, FSharpAsync<PackageCommit>> binder;

        internal ParseCommitStreamBind(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<PackageCommit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<PackageCommit> ctxt)
        {
            return AsyncPrimitives.Bind<PackageCommit, CancellationToken>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Stream to parse. Invoke ignores its activity argument and only starts the token-then-parse
    /// chain.
    /// </summary>
    [Serializable] internal sealed class ParseCommitStreamActivity : FSharpFunc<Activity?, FSharpAsync<PackageCommit>>
    {
        public Stream stream;

        internal ParseCommitStreamActivity(Stream stream)
        {
            this.stream = stream;
        }

        public override FSharpAsync<PackageCommit> Invoke(Activity? _arg5)
        {
            var computation = FSharpAsync.CancellationToken;
            var binder = new ParseCommitStream(stream);
            return AsyncPrimitives.MakeAsync(new ParseCommitStreamBind(computation, binder));
        }
    }

    /// <summary>
    /// Start of the plain load chain. It opens a "PackageCommit.LoadFromStream" activity around
    /// parsing and disposes it when the commit is produced or an exception escapes. Errors are not
    /// caught at this level.
    /// </summary>
    [Serializable] internal sealed class LoadCommitScope : FSharpFunc<Unit, FSharpAsync<PackageCommit>>
    {
        public Stream stream;

        internal LoadCommitScope(Stream stream)
        {
            this.stream = stream;
        }

        public override FSharpAsync<PackageCommit> Invoke(Unit unitVar)
        {
            var t0 = PrismTelemetry.activitySource.StartActivity("PackageCommit.LoadFromStream");
            return ExtraTopLevelOperators.DefaultAsyncBuilder
                .Using<Activity, PackageCommit>(t0, new ParseCommitStreamActivity(stream));
        }
    }

    /// <summary>
    /// Completes an activation with a Result value that is already built.
    /// </summary>
    [Serializable] internal sealed class CommitResultSuccessContinuation : FSharpFunc<AsyncActivation<FSharpResult<PackageCommit, Exception>>, AsyncReturn>
    {
        public FSharpResult<PackageCommit, Exception> value;

        internal CommitResultSuccessContinuation(FSharpResult<PackageCommit, Exception> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<PackageCommit, Exception>> ctxt)
        {
            return AsyncActivation<FSharpResult<PackageCommit, Exception>>.Success(ctxt, value);
        }
    }

    /// <summary>
    /// Wraps a commit that is already loaded in Ok.
    /// </summary>
    [Serializable] internal sealed class ManifestOkAsync : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public PackageCommit manifest;

        internal ManifestOkAsync(PackageCommit manifest)
        {
            this.manifest = manifest;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar)
        {
            var result = FSharpResult<PackageCommit, Exception>.NewOk(manifest);

            return AsyncPrimitives.MakeAsync(new CommitResultSuccessContinuation(result));
        }
    }

    /// <summary>
    /// Returns the computation captured at construction and ignores the unit argument; it serves as
    /// the second half of a bind after a logging step.
    /// </summary>
    [Serializable] internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public FSharpAsync<FSharpResult<PackageCommit, Exception>> computation2;

        internal ReturnComputation(FSharpAsync<FSharpResult<PackageCommit, Exception>> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs the unit step computation1, then part2, which yields the Result.
    /// </summary>
    [Serializable] internal sealed class CommitResultBind : FSharpFunc<AsyncActivation<FSharpResult<PackageCommit, Exception>>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;

        public FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>> part2;

        internal CommitResultBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<PackageCommit, Exception>> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation1, part2);
        }
    }

    /// <summary>
    /// Binder that runs after a successful load. It writes a Verbose "Loaded manifest" message when
    /// a logger is present, then returns Ok manifest. It is reached only when LoadAsync completes
    /// without throwing.
    /// </summary>
    [Serializable] internal sealed class LogLoadedManifest : FSharpFunc<PackageCommit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public FSharpOption<ILogger> logger;

        internal LogLoadedManifest(FSharpOption<ILogger> logger)
        {
            this.logger = logger;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(PackageCommit manifest)
        {
            FSharpAsync<Unit> t0;
            if (logger != null)
            {
                logger.Value.Verbose("Loaded manifest");
                t0 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            else
            {
                t0 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            var value = t0;
            var t2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new ManifestOkAsync(manifest));
            ReturnComputation SpecialE = new ReturnComputation(t2);
            return AsyncPrimitives.MakeAsync(new CommitResultBind(value, SpecialE));
        }
    }

    /// <summary>
    /// Awaits the loaded commit and passes it to binder.
    /// </summary>
    [Serializable] internal sealed class CommitResultBindCommit : FSharpFunc<AsyncActivation<FSharpResult<PackageCommit, Exception>>, AsyncReturn>
    {
        public FSharpAsync<PackageCommit> computation;

        public FSharpFunc<PackageCommit, FSharpAsync<FSharpResult<PackageCommit, Exception>>> binder;

        internal CommitResultBindCommit(FSharpAsync<PackageCommit> computation, FSharpFunc<PackageCommit, FSharpAsync<FSharpResult<PackageCommit, Exception>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<PackageCommit, Exception>> ctxt)
        {
            return AsyncPrimitives.Bind<FSharpResult<PackageCommit, Exception>, PackageCommit>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Calls PackageCommit.LoadAsync for the stream and logger, then routes the resulting commit
    /// into LogLoadedManifest. Because it is wrapped in Delay, LoadAsync is not called until the
    /// workflow reaches this step.
    /// </summary>
    [Serializable] internal sealed class LoadManifestThenLog : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public Stream stream;

        public FSharpOption<ILogger> logger;

        internal LoadManifestThenLog(Stream stream, FSharpOption<ILogger> logger)
        {
            this.stream = stream;
            this.logger = logger;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar)
        {
            var computation = PackageCommit.LoadAsync(stream, logger);
            var value = new LogLoadedManifest(logger);
            return AsyncPrimitives.MakeAsync(new CommitResultBindCommit(computation, value));
        }
    }

    /// <summary>
    /// Returns the delayed load computation it was given; used as the continuation after the
    /// "Loading manifest" step.
    /// </summary>
    [Serializable] internal sealed class ReturnResultComputation : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public FSharpAsync<FSharpResult<PackageCommit, Exception>> computation2;

        internal ReturnResultComputation(FSharpAsync<FSharpResult<PackageCommit, Exception>> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs the unit logging step, then part2, which produces the load Result.
    /// </summary>
    [Serializable] internal sealed class CommitResultSequence : FSharpFunc<AsyncActivation<FSharpResult<PackageCommit, Exception>>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;

        public FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>> part2;

        internal CommitResultSequence(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<PackageCommit, Exception>> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation1, part2);
        }
    }

    /// <summary>
    /// When invoked, writes "Loading manifest" at Verbose if a logger is present, then runs the
    /// delayed LoadManifestThenLog. TryLoadActivity also delays this class, so the message is
    /// written only when the workflow runs it inside the try-with.
    /// </summary>
    [Serializable] internal sealed class LoadManifestWithLog : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public Stream stream;

        public FSharpOption<ILogger> logger;

        internal LoadManifestWithLog(Stream stream, FSharpOption<ILogger> logger)
        {
            this.stream = stream;
            this.logger = logger;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar)
        {
            FSharpAsync<Unit> value;
            if (logger != null)
            {
                logger.Value.Verbose("Loading manifest");
                value = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
            else
            {
                value = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }

            var t0 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LoadManifestThenLog(stream, logger));
            ReturnResultComputation SpecialE = new ReturnResultComputation(t0);
            return AsyncPrimitives.MakeAsync(new CommitResultSequence(value, SpecialE));
        }
    }

    /// <summary>
    /// Completes an activation with a stored Result; ErrorResultAsync uses it to deliver Error.
    /// </summary>
    [Serializable] internal sealed class ResultSuccessContinuation : FSharpFunc<AsyncActivation<FSharpResult<PackageCommit, Exception>>, AsyncReturn>
    {
        public FSharpResult<PackageCommit, Exception> value;

        internal ResultSuccessContinuation(FSharpResult<PackageCommit, Exception> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<PackageCommit, Exception>> ctxt)
        {
            var result = value;
            return AsyncActivation<FSharpResult<PackageCommit, Exception>>.Success(ctxt, result);
        }
    }

    /// <summary>
    /// Builds Error ex and returns it as an async that is already finished.
    /// </summary>
    [Serializable] internal sealed class ErrorResultAsync : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public Exception ex;

        internal ErrorResultAsync(Exception ex)
        {
            this.ex = ex;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar)
        {
            var fsharpResult = FSharpResult<PackageCommit, Exception>.NewError(ex);

            return AsyncPrimitives.MakeAsync(new ResultSuccessContinuation(fsharpResult));
        }
    }

    /// <summary>
    /// Returns the delayed Error computation; HandleLoadFailure runs it after its unit step.
    /// </summary>
    [Serializable] internal sealed class ReturnErrorComputation : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public FSharpAsync<FSharpResult<PackageCommit, Exception>> computation2;

        internal ReturnErrorComputation(FSharpAsync<FSharpResult<PackageCommit, Exception>> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs the unit step computation1, then part2, which yields the Error result.
    /// </summary>
    [Serializable] internal sealed class ResultUnitBind : FSharpFunc<AsyncActivation<FSharpResult<PackageCommit, Exception>>, AsyncReturn>
    {
        public FSharpAsync<Unit> computation1;
        public FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>> part2;

        internal ResultUnitBind(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<PackageCommit, Exception>> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation1, part2);
        }
    }

    /// <summary>
    /// Handler for TryWith. It returns Some for every exception, so every exception from the
    /// guarded load is caught and replaced by the async that HandleLoadFailure returns.
    /// </summary>
    [Serializable] internal sealed class LoadFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpResult<PackageCommit, Exception>>>>
    {
        public FSharpOption<ILogger> logger;

        public Activity? activity;

        internal LoadFailureHandler(FSharpOption<ILogger> logger, Activity? activity)
        {
            this.logger = logger;
            this.activity = activity;
        }

        public override FSharpOption<FSharpAsync<FSharpResult<PackageCommit, Exception>>> Invoke(Exception x)
        {
            var result = PackageCommitOperations.HandleLoadFailure(logger, activity, x);
            return FSharpOption<FSharpAsync<FSharpResult<PackageCommit, Exception>>>.Some(result);
        }
    }

    /// <summary>
    /// Runs computation under TryWith with LoadFailureHandler. It captures logger and activity so
    /// the handler can log and report on the same activity.
    /// </summary>
    [Serializable] internal sealed class TryLoadWithHandler : FSharpFunc<AsyncActivation<FSharpResult<PackageCommit, Exception>>, AsyncReturn>
    {
        public FSharpOption<ILogger> logger;

        public Activity? activity;

        public FSharpAsync<FSharpResult<PackageCommit, Exception>> computation;

        internal TryLoadWithHandler(FSharpOption<ILogger> logger, Activity? activity, FSharpAsync<FSharpResult<PackageCommit, Exception>> computation)
        {
            this.logger = logger;
            this.activity = activity;
            this.computation = computation;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpResult<PackageCommit, Exception>> ctxt)
        {
            return AsyncPrimitives.TryWith<FSharpResult<PackageCommit, Exception>>(ctxt, computation, new LoadFailureHandler(logger, activity));
        }
    }

    /// <summary>
    /// Unlike the save chain and the plain load chain, this class keeps the activity and passes it
    /// to the failure handler.
    /// </summary>
    [Serializable] internal sealed class TryLoadActivity : FSharpFunc<Activity?, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public Stream stream;

        public FSharpOption<ILogger> logger;

        internal TryLoadActivity(Stream stream, FSharpOption<ILogger> logger)
        {
            this.stream = stream;
            this.logger = logger;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Activity? activity)
        {
            // Delay keeps LoadManifestWithLog from running until TryWith has installed its
            // handler, so the Verbose log and the LoadAsync call happen inside the guarded region.
            var t0 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new LoadManifestWithLog(stream, logger));
            return AsyncPrimitives.MakeAsync(new TryLoadWithHandler(logger, activity, t0));
        }
    }

    /// <summary>
    /// Start of the guarded load chain. It opens a "PackageCommit.TryLoad" activity, runs
    /// TryLoadActivity, and disposes the activity after the Result is produced, so
    /// HandleLoadFailure reports to an activity that is still open.
    /// </summary>
    [Serializable] internal sealed class TryLoadScope : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public Stream stream;

        public FSharpOption<ILogger> logger;

        internal TryLoadScope(Stream stream, FSharpOption<ILogger> logger)
        {
            this.stream = stream;
            this.logger = logger;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar)
        {
            var t0 = PrismTelemetry.activitySource.StartActivity("PackageCommit.TryLoad");
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, FSharpResult<PackageCommit, Exception>>(t0, new TryLoadActivity(stream, logger));
        }
    }

    /// <summary>
    /// Adapter that forwards each stream it receives to PackageCommit.TryLoadAsync, together with
    /// the captured logger.
    /// </summary>
    [Serializable] internal sealed class TryLoadFromStream : FSharpFunc<Stream, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public FSharpOption<ILogger> logger;

        internal TryLoadFromStream(FSharpOption<ILogger> logger)
        {
            this.logger = logger;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Stream stream)
        {
            return PackageCommit.TryLoadAsync(stream, logger);
        }
    }

    /// <summary>
    /// Opens a read stream through accessor and loads from it, disposing the stream when loading
    /// ends. OpenRead is called when Invoke runs, before TryLoadAsync is reached, so an exception
    /// from opening the file does not pass through that call.
    /// </summary>
    [Serializable] internal sealed class TryLoadFromAccessor : FSharpFunc<Unit, FSharpAsync<FSharpResult<PackageCommit, Exception>>>
    {
        public IFileAccessor accessor;

        public FSharpOption<ILogger> logger;

        internal TryLoadFromAccessor(IFileAccessor accessor, FSharpOption<ILogger> logger)
        {
            this.accessor = accessor;
            this.logger = logger;
        }

        public override FSharpAsync<FSharpResult<PackageCommit, Exception>> Invoke(Unit unitVar)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, FSharpResult<PackageCommit, Exception>>(accessor.OpenRead(), new TryLoadFromStream(logger));
        }
    }
}

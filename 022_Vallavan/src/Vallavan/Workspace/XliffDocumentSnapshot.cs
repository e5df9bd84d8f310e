using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;
using static Vallavan.Basis.OpenTelemetryExtensions;
using static Vallavan.Basis.PrismTelemetry;
using static Vallavan.Workspace.TranslationFileMetadataChecker;

namespace Vallavan.Workspace;

[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
[global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Module)]
public static partial class XliffDocumentSnapshot
{
    /// <summary>Format version written into each snapshot.</summary>
    internal const string SnapshotFormatVersion = "1";

    /// <summary>
    /// Writes the nested "document" object for WriteDocumentFunc, in the same property order and
    /// shape that ParseDocument and ParseFile read back.
    /// </summary>
    internal static void WriteDocument(Utf8JsonWriter writer, FSharpResult<XliffDocument, Exception> matchValue, Unit unitVar)
    {
        // ResultValue is read without a check, so an Ok result is a precondition;
        // WriteDocumentFunc calls this only after testing DocumentMetadata.IsOk.
        XliffDocument document = matchValue.ResultValue;
        // ParseMetadata reads this property name when no "error" property is present.
        writer.WriteStartObject("document");
        writer.WriteString("version", document.Version);
        writer.WriteString("encoding", document.Encoding);
        writer.WriteStartArray("files");
        // Files are written in array order, and ParseDocument adds them to its builder in read
        // order, so a round trip keeps the order.
        ImmutableArray<XliffFile>.Enumerator enumerator = document.Files.GetEnumerator();
        while (enumerator.MoveNext())
        {
            XliffFile file = enumerator.Current;
            writer.WriteStartObject();
            writer.WriteString("datatype", file.Datatype);
            writer.WriteString("sourceLanguage", file.SourceLanguage.Name);
            // Tag 1 is ValueSome. With ValueNone the property is left out entirely, rather than
            // written as null or empty, and ParseFile then finds no targetLanguage and yields
            // ValueNone again.
            global::Microsoft.FSharp.Core.FSharpValueOption<LanguageTag> matchValue_1 = file.TargetLanguage;
            if (matchValue_1.Tag == 1)
            {
                LanguageTag language = matchValue_1.Item;
                writer.WriteString("targetLanguage", language.Name);
            }
            writer.WriteString("original", file.Original);
            writer.WriteStartArray("objects");
            // Each object id is written as its ToString text, which ParseFile turns back with
            // TranslationIdParser.ParseExactlyOneNode; a change to either side changes what a load
            // returns.
            ImmutableArray<TranslationNodeId>.Enumerator enumerator_1 = file.Objects.Items.GetEnumerator();
            while (enumerator_1.MoveNext())
            {
                TranslationNodeId objectrefid = enumerator_1.Current;
                writer.WriteStringValue(objectrefid.ToString());
            }
            writer.WriteEndArray();
            writer.WriteEndObject();
        }
        writer.WriteEndArray();
        writer.WriteEndObject();
    }

    /// <summary>
    /// Returns a cold async. SaveWithActivity is invoked afresh each time the async is started, so
    /// starting it twice writes the snapshot twice. The caller keeps ownership of the stream: only
    /// the Utf8JsonWriter and the activity are disposed.
    /// </summary>
    public static FSharpAsync<Unit> SaveAsync(Stream stream, TranslationFileMetadata metadata)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new SaveWithActivity(stream, metadata));
    }

    /// <summary>
    /// Rebuilds one XliffFile from an element written by WriteDocument. datatype, sourceLanguage,
    /// original and objects are required, because GetProperty throws KeyNotFoundException when one
    /// of them is missing.
    /// </summary>
    internal static XliffFile ParseFile(JsonElement elem)
    {
        string datatype;
        JsonElement itemValue;
        itemValue = elem.GetProperty("datatype");
        datatype = itemValue.GetString();
        LanguageTag sourceLanguage;
        itemValue = elem.GetProperty("sourceLanguage");
        // The source language goes through the LanguageTag constructor, while the target language
        // below goes through LanguageTag.TryOf.
        sourceLanguage = new LanguageTag(itemValue.GetString());
        FSharpValueOption<LanguageTag> targetLanguage;
        FSharpValueOption<LanguageTag> jdataobject;
        // targetLanguage is optional, matching WriteDocument, which omits it for ValueNone. When
        // it is present, whatever LanguageTag.TryOf returns for its text is stored as is.
        if (elem.TryGetProperty("targetLanguage", out itemValue))
        {
            jdataobject = LanguageTag.TryOf(itemValue.GetString());
        }
        else
        {
            jdataobject = FSharpValueOption<LanguageTag>.ValueNone;
        }
        targetLanguage = jdataobject;
        itemValue = elem.GetProperty("original");
        string original = itemValue.GetString();
        // The set is filled from the array, and Snapshot is called only after the last Add and
        // before the set is handed to the XliffFile.
        SnapshotHashSet<TranslationNodeId> objects = new SnapshotHashSet<TranslationNodeId>(null);
        JsonElement.ArrayEnumerator arrayEnumerator;
        itemValue = elem.GetProperty("objects");
        arrayEnumerator = itemValue.EnumerateArray();
        JsonElement.ArrayEnumerator enumerator = arrayEnumerator.GetEnumerator();
        // The finally block disposes the array enumerator even when parsing an id throws.
        try
        {
            while (enumerator.MoveNext())
            {
                JsonElement item = enumerator.Current;
                string objectString = item.GetString();
                // Each array item must be a JSON string. Any exception from ParseExactlyOneNode
                // ends the whole load.
                TranslationNodeId val = TranslationIdParser.ParseExactlyOneNode(objectString);
                bool b = objects.Add(val);
            }
        }
        finally
        {
            enumerator.Dispose();
        }
        objects.Snapshot();
        // WriteDocument writes no body, so every file read from a snapshot carries
        // XliffBody.Unknown.
        return new XliffFile(original, sourceLanguage, datatype, targetLanguage, objects, XliffBody.Unknown);
    }

    /// <summary>
    /// Reads version and encoding as required properties and the file list as optional. When the
    /// "files" lookup returns no value, the document comes back with an empty file list instead of
    /// failing.
    /// </summary>
    internal static XliffDocument ParseDocument(JsonElement elem)
    {
        string version;
        JsonElement itemValue;
        itemValue = elem.GetProperty("version");
        version = itemValue.GetString();
        string encoding;
        itemValue = elem.GetProperty("encoding");
        encoding = itemValue.GetString();
        // Five is only the starting capacity. The builder grows as more files are added, and
        // ToImmutable produces an array of exactly the added count.
        ImmutableArray<XliffFile>.Builder builder = ImmutableArray.CreateBuilder<XliffFile>(5);
        // A Tag of 1 on the FSharpValueOption means the lookup returned a value, and its Item is
        // the array enumerated below.
        FSharpValueOption<JsonElement> fSharpValueOption = JsonActivePatterns.@__n06f61b6fa5afbf76684ab855("files", elem);
        if (fSharpValueOption.Tag == 1)
        {
            var Item = fSharpValueOption.Item;
            JsonElement.ArrayEnumerator arrayEnumerator = Item.EnumerateArray();
            JsonElement.ArrayEnumerator enumerator = arrayEnumerator.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    JsonElement jsonElement = enumerator.Current;
                    builder.Add(ParseFile(jsonElement));
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        return new XliffDocument(version, encoding, builder.ToImmutable());
    }

    /// <summary>
    /// Reads the root object that WriteDocumentFunc writes. The "version" value is read into a
    /// local and not compared with SnapshotFormatVersion, so it does not change how the rest is
    /// parsed.
    /// </summary>
    internal static TranslationFileMetadata ParseMetadata(JsonElement elem)
    {
        string version;
        JsonElement itemValue;
        itemValue = elem.GetProperty("version");
        version = itemValue.GetString();
        string filepath;
        itemValue = elem.GetProperty("file");
        filepath = itemValue.GetString();
        Guid moduleId;
        itemValue = elem.GetProperty("module");
        // GetGuid throws when the text cannot be read as a GUID, so a malformed module id fails
        // the load.
        moduleId = itemValue.GetGuid();
        FSharpResult<XliffDocument, Exception> document;
        // "error" is tested before "document", so the error wins when both are present. It comes
        // back as a plain Exception carrying only the saved message, so the original exception
        // type is not restored.
        FSharpValueOption<JsonElement> fSharpValueOption = JsonActivePatterns.@__n06f61b6fa5afbf76684ab855("error", elem);
        JsonElement Item;
        if (fSharpValueOption.Tag == 1)
        {
            Item = fSharpValueOption.Item;
            string error = Item.GetString();
            document = FSharpResult<XliffDocument, Exception>.NewError(new Exception(error));
        }
        else
        {
            fSharpValueOption = JsonActivePatterns.@__n06f61b6fa5afbf76684ab855("document", elem);
            if (fSharpValueOption.Tag == 1)
            {
                Item = fSharpValueOption.Item;
                document = FSharpResult<XliffDocument, Exception>.NewOk(ParseDocument(Item));
            }
            else
            {
                // A snapshot with neither property cannot be turned into a result, so the load
                // stops here.
                throw new Exception("Invalid translation file snapshot - neither document nor error element present");
            }
        }
        // This runs only after the document or error has been read, so a malformed document throws
        // before the module id is checked.
        AssertNonEmptyModuleId(moduleId, filepath);
        return new TranslationFileMetadata(FilePath.New(filepath), moduleId, document);
    }

    /// <summary>
    /// Returns a cold async. When started, it parses the stream from its current position to the
    /// end and maps the root element with ParseMetadata. The stream is not disposed here, which is
    /// why LoadMemoryAndVerify can rewind and reuse its MemoryStream afterwards.
    /// </summary>
    public static FSharpAsync<TranslationFileMetadata> LoadAsync(Stream stream)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<TranslationFileMetadata>(new LoadWithActivity(stream));
    }

    /// <summary>
    /// Produces the same bytes as SaveAsync. The difference is that they are first staged in
    /// memory, reloaded through LoadAsync and compared with the input before the caller's stream is
    /// written at all.
    /// </summary>
    public static FSharpAsync<Unit> VerifiedSaveAsync(Stream stream, TranslationFileMetadata metadata)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new VerifiedSaveWithActivity(stream, metadata));
    }

    /// <summary>
    /// Completes an async activation at once with the unit value, which is represented as null.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SuccessUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SuccessUnitContinuation()
        {}

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        /// <summary>
        /// The class holds no state, so this one shared instance serves every use.
        /// </summary>
        internal static readonly SuccessUnitContinuation Instance = new SuccessUnitContinuation();
    }

    /// <summary>
    /// Binder that ignores its unit input and returns an async that completes at once through
    /// SuccessUnitContinuation.Instance.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitAsyncDelay : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal UnitAsyncDelay()
        {}

        public override FSharpAsync<Unit> Invoke(Unit _arg4)
        {
            return AsyncPrimitives.MakeAsync<Unit>(XliffDocumentSnapshot.SuccessUnitContinuation.Instance);
        }

        internal static readonly UnitAsyncDelay Instance = new UnitAsyncDelay();
    }

    /// <summary>
    /// Runs computation and then passes its unit result to binder through AsyncPrimitives.Bind on
    /// the activation ctxt.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitBindStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal UnitBindStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    [global::System.Serializable]
    internal sealed partial class WriteDocumentFunc : FSharpFunc<Utf8JsonWriter, FSharpAsync<Unit>>
    {
        /// <summary>
        /// Source of the snapshot. Its DocumentMetadata decides whether the document or the error
        /// message is written.
        /// </summary>
        public TranslationFileMetadata metadata;

        /// <summary>
        /// Token of the running async, taken by CancellationTokenBind; here it is used only for the
        /// final flush.
        /// </summary>
        public CancellationToken cancellationToken;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal WriteDocumentFunc(TranslationFileMetadata metadata, CancellationToken cancellationToken)
        {
            this.metadata = metadata;
            this.cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Writes the snapshot object that ParseMetadata reads: "version", "file", "module", then
        /// the document, or the error message when the file did not parse.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Utf8JsonWriter writer)
        {
            // The order of these writes is the layout ParseMetadata expects: a single root object
            // holding all properties.
            writer.WriteStartObject();
            writer.WriteString("version", SnapshotFormatVersion);
            writer.WriteString("file", metadata.File.Item);
            // The Guid overload of WriteString writes standard GUID text, which ParseMetadata
            // reads back with GetGuid.
            writer.WriteString("module", metadata.ModuleId);
            // An Ok result is written through WriteDocument. An Error keeps only its Message, so
            // the exception type and stack trace are not part of the snapshot.
            if (metadata.DocumentMetadata.IsOk)
                XliffDocumentSnapshot.WriteDocument(writer, metadata.DocumentMetadata, null);
            else
                writer.WriteString("error", metadata.DocumentMetadata.ErrorValue.Message);
            writer.WriteEndObject();
            // Utf8JsonWriter buffers its output, so this flush is what puts the bytes on the
            // stream. The Using in IndentedWriteStep disposes the writer once this async
            // completes.
            return FSharpAsync.AwaitTask(writer.FlushAsync(cancellationToken));
        }
    }

    /// <summary>
    /// Runs once the cancellation token is known. It prepares the target stream and the writer,
    /// then hands the writer to WriteDocumentFunc.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IndentedWriteStep : FSharpFunc<CancellationToken, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal IndentedWriteStep(Stream stream, TranslationFileMetadata metadata)
        {
            this.stream = stream;
            this.metadata = metadata;
        }

        public override FSharpAsync<Unit> Invoke(CancellationToken cancellationToken)
        {
            // Emptying the target before writing means a shorter snapshot leaves no tail of an
            // older, longer one. SetLength requires a seekable, writable stream and throws
            // otherwise.
            stream.SetLength(0);
            // Indented output only adds whitespace, which the JsonDocument parse in LoadAsync
            // skips.
            JsonWriterOptions options = default;
            options.Indented = true;

            // Using disposes the writer when WriteDocumentFunc's async finishes or fails.
            // Disposing a Utf8JsonWriter does not close the stream beneath it.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Utf8JsonWriter, Unit>(new Utf8JsonWriter(stream, options), new WriteDocumentFunc(metadata, cancellationToken));
        }
    }

    /// <summary>
    /// Binds the running async's cancellation token to IndentedWriteStep, so the flush can observe
    /// cancellation.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CancellationTokenBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<CancellationToken> computation;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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

    [global::System.Serializable]
    internal sealed class SaveTraced : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SaveTraced(Stream stream, TranslationFileMetadata metadata)
        {
            this.stream = stream;
            this.metadata = metadata;
        }

        public override FSharpAsync<Unit> Invoke(Activity activity)
        {
            // The activity is tagged before any I/O starts, so the file name and module id are on
            // it even if the write later fails.
            __n5a18ca65d12c178aa19b61fa(activity, "file.name", metadata.filePathValue.Name);
            __n5a18ca65d12c178aa19b61fa(activity, "module.id", metadata.owningModuleIdValue);

            // FSharpAsync.CancellationToken yields the token of whichever async runs this step, so
            // cancelling the caller's async reaches the flush.
            return AsyncPrimitives.MakeAsync<Unit>(new CancellationTokenBind(FSharpAsync.CancellationToken, new IndentedWriteStep(stream, metadata)));
        }
    }

    /// <summary>
    /// Body of SaveAsync's Delay; it runs each time the returned async is started.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SaveWithActivity : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SaveWithActivity(Stream stream, TranslationFileMetadata metadata)
        {
            this.stream = stream;
            this.metadata = metadata;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            // Using disposes the activity, which ends it, when the save finishes or fails, so the
            // activity spans the truncation, the write and the flush.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(activitySource.StartActivity("XliffDocumentSnapshot.Save"), new SaveTraced(stream, metadata));
        }
    }

    /// <summary>
    /// Completes the activation with a metadata value that has already been computed.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ResultContinuation : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        public TranslationFileMetadata result;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ResultContinuation(TranslationFileMetadata result)
        {
            this.result = result;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncActivation<TranslationFileMetadata>.Success(ctxt, result);
        }
    }

    /// <summary>
    /// Binder that turns the parsed JsonDocument into TranslationFileMetadata.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ParseJsonDocument : FSharpFunc<JsonDocument, FSharpAsync<TranslationFileMetadata>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ParseJsonDocument()
        {}

        public override FSharpAsync<TranslationFileMetadata> Invoke(JsonDocument json)
        {
            // ParseMetadata runs synchronously, after the whole document has been parsed; all of
            // its property reads happen inside this call.
            TranslationFileMetadata result = XliffDocumentSnapshot.ParseMetadata(json.RootElement);
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new ResultContinuation(result));
        }

        /// <summary>
        /// Stateless, so one shared instance serves every load.
        /// </summary>
        internal static readonly ParseJsonDocument Instance = new ParseJsonDocument();
    }

    /// <summary>
    /// Waits for JsonDocument.ParseAsync and then hands the document to ParseJsonDocument.
    /// </summary>
    [global::System.Serializable]
    internal sealed class JsonDocumentBind : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<JsonDocument> computation;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<JsonDocument, FSharpAsync<TranslationFileMetadata>> binder;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal JsonDocumentBind(FSharpAsync<JsonDocument> computation, FSharpFunc<JsonDocument, FSharpAsync<TranslationFileMetadata>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.Bind<TranslationFileMetadata, JsonDocument>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Starts the JSON parse once the running async's cancellation token is known.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ParseStreamAsync : FSharpFunc<CancellationToken, FSharpAsync<TranslationFileMetadata>>
    {
        public Stream stream;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ParseStreamAsync(Stream stream)
        {
            this.stream = stream;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(CancellationToken cancellationToken)
        {
            FSharpAsync<JsonDocument> computation;
            JsonDocumentOptions options;
            // Default options reject comments and trailing commas and limit nesting depth to 64,
            // so snapshots must be strict JSON.
            options = default(JsonDocumentOptions);
            // The token reaches ParseAsync, so cancelling the load stops the read of the stream.
            computation = FSharpAsync.AwaitTask<JsonDocument>(System.Text.Json.JsonDocument.ParseAsync(stream, options, cancellationToken));
            FSharpFunc<JsonDocument, FSharpAsync<TranslationFileMetadata>> binder = ParseJsonDocument.Instance;
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new JsonDocumentBind(computation, binder));
        }
    }

    /// <summary>
    /// Fetches the running async's cancellation token and passes it to ParseStreamAsync.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MetadataCancellationBind : FSharpFunc<AsyncActivation<TranslationFileMetadata>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<CancellationToken> computation;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<CancellationToken, FSharpAsync<TranslationFileMetadata>> binder;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal MetadataCancellationBind(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<TranslationFileMetadata>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<TranslationFileMetadata> ctxt)
        {
            return AsyncPrimitives.Bind<TranslationFileMetadata, CancellationToken>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Ignores the activity it is given and starts the parse with the current cancellation token.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LoadTraced : FSharpFunc<Activity, FSharpAsync<TranslationFileMetadata>>
    {
        public Stream stream;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LoadTraced(Stream stream)
        {
            this.stream = stream;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Activity _arg1)
        {
            return AsyncPrimitives.MakeAsync<TranslationFileMetadata>(new MetadataCancellationBind(FSharpAsync.CancellationToken, new ParseStreamAsync(stream)));
        }
    }

    [global::System.Serializable]
    internal sealed class LoadWithActivity : FSharpFunc<Unit, FSharpAsync<TranslationFileMetadata>>
    {
        public Stream stream;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LoadWithActivity(Stream stream)
        {
            this.stream = stream;
        }

        public override FSharpAsync<TranslationFileMetadata> Invoke(Unit unitVar)
        {
            // The resource passed to Using is null, so no activity is started or disposed for a
            // load, and LoadTraced receives null.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, TranslationFileMetadata>(null, new LoadTraced(stream));
        }
    }

    [global::System.Serializable]
    internal sealed partial class DifferenceReport : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Enumerated afresh on each Invoke.
        /// </summary>
        public IEnumerable<MetadataDifference> diff;

        /// <summary>
        /// Receives the report, one appended line per difference.
        /// </summary>
        public PrettyTextBuilder sb;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal DifferenceReport(IEnumerable<MetadataDifference> diff, PrettyTextBuilder sb)
        {
            this.diff = diff;
            this.sb = sb;
        }

        /// <summary>Writes one line per difference.</summary>
        public override Unit Invoke(Unit unitVar)
        {
            foreach (MetadataDifference difference in diff)
                sb.AppendLine(difference.ToString());
            return null;
        }
    }

    /// <summary>
    /// Completes with unit at once; through UnitAsyncCompleted it ends the copy step in
    /// CopyMemoryToStream.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CompletedUnitContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal CompletedUnitContinuation()
        {}

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly CompletedUnitContinuation Instance = new CompletedUnitContinuation();
    }

    /// <summary>
    /// Binder run after the copy task finishes. It discards the copy's unit result and completes
    /// the chain.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitAsyncCompleted : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal UnitAsyncCompleted()
        {}

        public override FSharpAsync<Unit> Invoke(Unit _arg6)
        {
            return AsyncPrimitives.MakeAsync<Unit>(XliffDocumentSnapshot.CompletedUnitContinuation.Instance);
        }

        internal static readonly UnitAsyncCompleted Instance = new UnitAsyncCompleted();
    }

    /// <summary>
    /// Runs the copy task and then UnitAsyncCompleted.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal UnitBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Last step of VerifiedSaveAsync, reached only when VerifyMetadataStep found no difference.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CopyMemoryToStream : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        /// <summary>
        /// The caller's target. In a verified save this is the first and only step that writes to
        /// it.
        /// </summary>
        public Stream stream;

        public CancellationToken cancellationToken;

        /// <summary>
        /// Holds the verified snapshot bytes. The Using in MemoryStreamSave disposes it after this
        /// copy completes or fails.
        /// </summary>
        public MemoryStream memory;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal CopyMemoryToStream(Stream stream, CancellationToken cancellationToken, MemoryStream memory)
        {
            this.stream = stream;
            this.cancellationToken = cancellationToken;
            this.memory = memory;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            // LoadAsync read the memory to its end during verification, so without this rewind
            // CopyToAsync would copy nothing.
            memory.Position = 0;
            // The target is emptied only now, after the copy has read back as written, so a
            // failed serialization or verification leaves the old snapshot in place; emptying it
            // leaves no trailing bytes of an earlier, longer one.
            stream.SetLength(0);
            // The copy uses the token captured in MemoryStreamSave, so cancelling the verified
            // save also cancels the copy.
            FSharpAsync<Unit> computation = FSharpAsync.AwaitTask(memory.CopyToAsync(stream, cancellationToken));
            FSharpFunc<Unit, FSharpAsync<Unit>> binder = XliffDocumentSnapshot.UnitAsyncCompleted.Instance;

            return AsyncPrimitives.MakeAsync<Unit>(new UnitBind(computation, binder));
        }
    }

    /// <summary>
    /// Binder that ignores its input and returns the stored computation, letting one async run
    /// after another.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation2;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ReturnComputation(FSharpAsync<Unit> computation2)
        {
            this.computation2 = computation2;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar0)
        {
            return computation2;
        }
    }

    /// <summary>
    /// Runs computation1 and then the async that part2 returns, passing the unit result between
    /// them.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SequenceStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation1;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SequenceStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
        {
            this.computation1 = computation1;
            this.part2 = part2;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
        }
    }

    [global::System.Serializable]
    internal sealed partial class VerifyMetadataStep : FSharpFunc<TranslationFileMetadata, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        public CancellationToken cancellationToken;

        public MemoryStream memory;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal VerifyMetadataStep(Stream stream, TranslationFileMetadata metadata, CancellationToken cancellationToken, MemoryStream memory)
        {
            this.stream = stream;
            this.metadata = metadata;
            this.cancellationToken = cancellationToken;
            this.memory = memory;
        }

        /// <summary>
        /// The snapshot reaches the target only when it reads back equal to what was saved;
        /// otherwise the save fails and the target is left untouched.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(TranslationFileMetadata reloaded)
        {
            // The differences are copied into a list so the Diff sequence is enumerated only once,
            // serving both the count and the message. File paths are compared with the default
            // FilePath equality.
            List<MetadataDifference> differences = new List<MetadataDifference>(Diff(metadata, reloaded, EqualityComparer<FilePath>.Default));
            if (differences.Count > 0)
                throw new InvalidDataException("Translation file snapshot does not read back as written:" + Environment.NewLine + string.Join(Environment.NewLine, differences));
            // Delay builds CopyMemoryToStream only when this async runs, which is after the
            // comparison has passed.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CopyMemoryToStream(stream, cancellationToken, memory));
        }
    }

    /// <summary>
    /// Waits for the reload of the memory copy and passes the loaded metadata to
    /// VerifyMetadataStep.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MetadataBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<TranslationFileMetadata> computation;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<TranslationFileMetadata, FSharpAsync<Unit>> binder;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal MetadataBind(FSharpAsync<TranslationFileMetadata> computation, FSharpFunc<TranslationFileMetadata, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, TranslationFileMetadata>(ctxt, computation, binder);
        }
    }

    /// <summary>
    /// Runs after the snapshot has been written to memory, and checks it by reading it back.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LoadMemoryAndVerify : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        public CancellationToken cancellationToken;

        public MemoryStream memory;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LoadMemoryAndVerify(Stream stream, TranslationFileMetadata metadata, CancellationToken cancellationToken, MemoryStream memory)
        {
            this.stream = stream;
            this.metadata = metadata;
            this.cancellationToken = cancellationToken;
            this.memory = memory;
        }

        public override FSharpAsync<Unit> Invoke(Unit _arg4)
        {
            // SaveAsync leaves the position at the end of the written JSON, and LoadAsync parses
            // from the current position, so the stream must be rewound to zero first.
            memory.Position = 0;
            // The reload goes through the same LoadAsync used for real loads, so the comparison
            // sees what a later load of these bytes would return.
            FSharpAsync<TranslationFileMetadata> computation = XliffDocumentSnapshot.LoadAsync(memory);
            FSharpFunc<TranslationFileMetadata, FSharpAsync<Unit>> binder = new VerifyMetadataStep(stream, metadata, cancellationToken, memory);

            return AsyncPrimitives.MakeAsync<Unit>(new MetadataBind(computation, binder));
        }
    }

    /// <summary>
    /// Runs the save into memory and then LoadMemoryAndVerify.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitSequenceBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal UnitSequenceBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
        }
    }

    [global::System.Serializable]
    internal sealed class SaveToMemory : FSharpFunc<MemoryStream, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        public CancellationToken cancellationToken;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal SaveToMemory(Stream stream, TranslationFileMetadata metadata, CancellationToken cancellationToken)
        {
            this.stream = stream;
            this.metadata = metadata;
            this.cancellationToken = cancellationToken;
        }

        public override FSharpAsync<Unit> Invoke(MemoryStream memory)
        {
            // Plain SaveAsync is reused against memory, so its SetLength(0) applies to the fresh
            // MemoryStream, and a verified save also starts its own "XliffDocumentSnapshot.Save"
            // activity.
            FSharpAsync<Unit> computation = XliffDocumentSnapshot.SaveAsync(memory, metadata);
            FSharpFunc<Unit, FSharpAsync<Unit>> binder = new LoadMemoryAndVerify(stream, metadata, cancellationToken, memory);

            return AsyncPrimitives.MakeAsync<Unit>(new UnitSequenceBind(computation, binder));
        }
    }

    [global::System.Serializable]
    internal sealed class MemoryStreamSave : FSharpFunc<CancellationToken, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal MemoryStreamSave(Stream stream, TranslationFileMetadata metadata)
        {
            this.stream = stream;
            this.metadata = metadata;
        }

        public override FSharpAsync<Unit> Invoke(CancellationToken cancellationToken)
        {
            // The MemoryStream lives for the whole save, verify and copy chain. Using disposes it
            // when the chain ends, whether it succeeds or throws.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<MemoryStream, Unit>(new MemoryStream(), new SaveToMemory(stream, metadata, cancellationToken));
        }
    }

    /// <summary>
    /// Fetches the running async's cancellation token and passes it to MemoryStreamSave.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TokenBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpAsync<CancellationToken> computation;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TokenBind(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind<Unit, CancellationToken>(ctxt, computation, binder);
        }
    }

    [global::System.Serializable]
    internal sealed class VerifiedSaveTraced : FSharpFunc<Activity, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal VerifiedSaveTraced(Stream stream, TranslationFileMetadata metadata)
        {
            this.stream = stream;
            this.metadata = metadata;
        }

        public override FSharpAsync<Unit> Invoke(Activity activity)
        {
            // As in SaveTraced, the tags are set before any stream work, so they are present even
            // when verification throws.
            __n5a18ca65d12c178aa19b61fa(activity, "file.name", metadata.filePathValue.Name);
            __n5a18ca65d12c178aa19b61fa(activity, "module.id", metadata.owningModuleIdValue);

            // The token captured here is the one handed to the copy in CopyMemoryToStream.
            return AsyncPrimitives.MakeAsync<Unit>(new TokenBind(FSharpAsync.CancellationToken, new MemoryStreamSave(stream, metadata)));
        }
    }

    [global::System.Serializable]
    internal sealed class VerifiedSaveWithActivity : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public Stream stream;

        public TranslationFileMetadata metadata;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal VerifiedSaveWithActivity(Stream stream, TranslationFileMetadata metadata)
        {
            this.stream = stream;
            this.metadata = metadata;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            // This activity spans the save into memory, the reload, the comparison and the final
            // copy.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Activity, Unit>(activitySource.StartActivity("XliffDocumentSnapshot.VerifiedSaveStream"), new VerifiedSaveTraced(stream, metadata));
        }
    }
}

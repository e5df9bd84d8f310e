/*
 * Rewrites the "al.packageCachePath" setting inside JSON text, either from one stream to another
 * or for a file on disk, by chaining small function objects into F# async computations. The stream
 * flow (ParseAndTransformFlow) reads the ambient cancellation token, parses the input into a
 * mutable node tree, rewrites the setting with TransformPackageCachePath, and writes the whole
 * tree, indented, to the output. The file flow (CancellationFlowStep) transforms the file into a
 * MemoryStream while the file is open for reading. It opens the same path again only after that
 * read stream is disposed, and then copies the buffer into it. Each step class keeps as fields the
 * values later steps need and passes them on when it builds its successor. The Bind-style steps
 * run one computation and hand its result to the next, so an exception or cancellation skips every
 * step after it.
 */
using System;
using Microsoft.FSharp.Core;

namespace PackageCacheAsync
{
  /// <summary>
  /// Holds the in-place transform and the step objects of the two async flows; each step's public
  /// fields are set once in its constructor and only read afterwards.
  /// </summary>
  internal static class JsonTransformSteps
  {
    /// <summary>
    /// Rewrites the "al.packageCachePath" setting of a settings object in place: a single string
    /// or each string of an array goes through the transform. Other shapes stay as they are.
    /// </summary>
    internal static void TransformPackageCachePath(global::System.Text.Json.Nodes.JsonNode settingsNode, FSharpFunc<string, string> transform)
    {
      // Three cases leave the tree untouched: the node is not an object (an array or a scalar),
      // the property is absent, or its value is the JSON literal null, which TryGetPropertyValue
      // reports as a null node.
      if (settingsNode is not global::System.Text.Json.Nodes.JsonObject settings
          || !settings.TryGetPropertyValue("al.packageCachePath", out var value) || value is null)
        return;
      // TryGetValue<string> succeeds only for JSON strings, so a number or boolean under the key
      // matches neither branch and stays as it is. Example: "al.packageCachePath": "./.alpackages"
      // becomes whatever the transform returns for "./.alpackages".
      if (value is global::System.Text.Json.Nodes.JsonValue single && single.TryGetValue<string>(out var path))
      {
        // A new value node replaces the old one through the indexer, on the same object, so the
        // root that is serialized later already holds the rewritten path.
        settings["al.packageCachePath"] = global::System.Text.Json.Nodes.JsonValue.Create(transform.Invoke(path));
      }
      else if (value is global::System.Text.Json.Nodes.JsonArray array)
      {
        // The loop goes by index because elements are replaced while it runs, and the count does
        // not change. Example: ["a", 1, null, "b"] becomes [t("a"), 1, null, t("b")]. Entries that
        // are not strings, including nulls, fail the pattern and are skipped.
        for (int i = 0; i < array.Count; i++)
        {
          if (array[i] is global::System.Text.Json.Nodes.JsonValue item && item.TryGetValue<string>(out var itemPath))
            array[i] = global::System.Text.Json.Nodes.JsonValue.Create(transform.Invoke(itemPath));
        }
      }
    }

    /// <summary>
    /// Activation that completes at once with unit. It holds no state, so the single instance below
    /// is shared by every use.
    /// </summary>
    [Serializable]
    internal sealed class SucceedStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SucceedStep()
      {
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
      }
      internal static readonly SucceedStep SucceedStepInstance = new SucceedStep();
    }

    /// <summary>
    /// Continuation run after serialization finishes. It ignores the unit it receives and returns
    /// an async that completes at once, so the write becomes the last real work of the stream flow.
    /// </summary>
    [Serializable]
    internal sealed class SucceedAsyncFactory
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SucceedAsyncFactory()
      {
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit _arg3)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)JsonTransformSteps.SucceedStep.SucceedStepInstance);
      }
      internal static readonly SucceedAsyncFactory SucceedAsyncFactoryInstance = new SucceedAsyncFactory();
    }

    /// <summary>
    /// Runs `computation` under the caller's activation, then calls `binder` with its result and
    /// continues with what that returns. If `computation` throws or is cancelled, `binder` is never
    /// called.
    /// </summary>
    [Serializable]
    internal sealed class BindStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Unit> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BindStep(Microsoft.FSharp.Control.FSharpAsync<Unit> computation, FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Delayed body that writes the parsed tree. The values it uses are captured when the tree is
    /// ready, and the writing starts only when the async runs it.
    /// </summary>
    [Serializable]
    internal sealed class WriteJsonNodeAsync
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::System.IO.Stream outputStream;
      public global::System.Threading.CancellationToken cancellationToken;
      public global::System.Text.Json.Nodes.JsonNode rootNode;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal WriteJsonNodeAsync(global::System.IO.Stream outputStream, global::System.Threading.CancellationToken cancellationToken, global::System.Text.Json.Nodes.JsonNode rootNode)
      {
        this.outputStream = outputStream;
        this.cancellationToken = cancellationToken;
        this.rootNode = rootNode;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // WriteIndented makes the output multi-line with indentation. The input's own spacing and
        // layout are therefore not kept, even when the setting was absent and nothing changed.
        global::System.Text.Json.JsonSerializerOptions jsonSerializerOptions = new global::System.Text.Json.JsonSerializerOptions();
        jsonSerializerOptions.WriteIndented = true;
        global::System.Text.Json.JsonSerializerOptions options = jsonSerializerOptions;
        // Serializing the root as a JsonNode writes the whole tree, not only the settings object.
        // The token lets cancellation stop the write, and AwaitTask raises a failed or cancelled
        // task inside the async.
        Microsoft.FSharp.Control.FSharpAsync<Unit> task = Microsoft.FSharp.Control.FSharpAsync.AwaitTask(global::System.Text.Json.JsonSerializer.SerializeAsync(outputStream, rootNode, options, cancellationToken));
        FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = SucceedAsyncFactory.SucceedAsyncFactoryInstance;
        // The finished async first awaits the serialization task and then runs the shared
        // completion factory.
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindStep(task, binder));
      }
    }

    /// <summary>
    /// Returns the stored computation and ignores its unit argument. It serves as the second half
    /// of SequenceStep, so the delayed write is handed over only after the first half has finished.
    /// </summary>
    [Serializable]
    internal sealed class ReturnComputation
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Unit> computation2;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReturnComputation(Microsoft.FSharp.Control.FSharpAsync<Unit> computation2)
      {
        this.computation2 = computation2;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit unitVar0)
      {
        return computation2;
      }
    }

    /// <summary>
    /// Runs `computation1` to completion, then the computation that `part2` returns. Used to put
    /// the write after a no-op first step.
    /// </summary>
    [Serializable]
    internal sealed class SequenceStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Unit> computation1;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SequenceStep(Microsoft.FSharp.Control.FSharpAsync<Unit> computation1, FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2)
      {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
      }
    }

    /// <summary>
    /// Continuation that receives the parsed root. It picks the settings object, rewrites the
    /// setting in place, and then writes the whole root to the output stream.
    /// </summary>
    [Serializable]
    internal sealed class TransformAndWriteStep
      : FSharpFunc<global::System.Text.Json.Nodes.JsonNode, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::System.IO.Stream outputStream;
      public FSharpFunc<string, string> transform;
      public FSharpOption<string> settingsJsonPath;
      public global::System.Threading.CancellationToken cancellationToken;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TransformAndWriteStep(global::System.IO.Stream outputStream, FSharpFunc<string, string> transform, FSharpOption<string> settingsJsonPath, global::System.Threading.CancellationToken cancellationToken)
      {
        this.outputStream = outputStream;
        this.transform = transform;
        this.settingsJsonPath = settingsJsonPath;
        this.cancellationToken = cancellationToken;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.Text.Json.Nodes.JsonNode rootNode)
      {
        // An F# None option is null, so no path means the root itself is the settings object. A
        // path is looked up as one literal property name of the root. With Some "settings" and
        // {"settings": {...}} the inner object is used, and "a.b" would match only a key spelled
        // "a.b". The string indexer requires the root to be a JSON object and throws
        // InvalidOperationException for arrays or scalars.
        global::System.Text.Json.Nodes.JsonNode jsonNode = settingsJsonPath is null ? rootNode : rootNode[settingsJsonPath.Value];
        global::System.Text.Json.Nodes.JsonNode settingsNode = jsonNode;
        // A missing property yields null, so the transform is skipped, but the root is still
        // written to the output below.
        if (settingsNode is not null)
        {
          // The settings node is part of rootNode's tree, so mutating it changes what rootNode
          // serializes to, even when it is a nested child.
          TransformPackageCachePath(settingsNode, transform);
        }
        // Zero is an async that does nothing and returns unit. It forms the first half of the
        // sequence that ends with the write.
        Microsoft.FSharp.Control.FSharpAsync<Unit> computation2 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        Microsoft.FSharp.Control.FSharpAsync<Unit> computation1 = computation2;
        // Delay defers building the serialization task until the sequence reaches it, after the
        // transform above has already run.
        Microsoft.FSharp.Control.FSharpAsync<Unit> part1_1 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new WriteJsonNodeAsync(outputStream, cancellationToken, rootNode));
        FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2_1 = new ReturnComputation(part1_1);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new SequenceStep(computation1, part2_1));
      }
    }

    /// <summary>
    /// Runs the parse computation and passes the resulting root node to the transform-and-write
    /// binder. A parse failure skips that binder, so nothing is written to the output.
    /// </summary>
    [Serializable]
    internal sealed class ParseBindStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<global::System.Text.Json.Nodes.JsonNode> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Text.Json.Nodes.JsonNode, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParseBindStep(Microsoft.FSharp.Control.FSharpAsync<global::System.Text.Json.Nodes.JsonNode> computation, FSharpFunc<global::System.Text.Json.Nodes.JsonNode, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, global::System.Text.Json.Nodes.JsonNode>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Receives the ambient cancellation token and builds the parse, transform and write chain for
    /// the stream pair it captured.
    /// </summary>
    [Serializable]
    internal sealed class ParseJsonStreamStep
      : FSharpFunc<global::System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::System.IO.Stream inputStream;
      public global::System.IO.Stream outputStream;
      public FSharpFunc<string, string> transform;
      public FSharpOption<string> settingsJsonPath;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParseJsonStreamStep(global::System.IO.Stream inputStream, global::System.IO.Stream outputStream, FSharpFunc<string, string> transform, FSharpOption<string> settingsJsonPath)
      {
        this.inputStream = inputStream;
        this.outputStream = outputStream;
        this.transform = transform;
        this.settingsJsonPath = settingsJsonPath;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.Threading.CancellationToken cancellationToken)
      {
        global::System.Text.Json.Nodes.JsonNodeOptions jsonNodeOptions = new global::System.Text.Json.Nodes.JsonNodeOptions();
        // Property names stay case-sensitive, so both the "al.packageCachePath" lookup and the
        // settingsJsonPath lookup match only exact spelling. "AL.PackageCachePath" would be left
        // alone.
        jsonNodeOptions.PropertyNameCaseInsensitive = false;
        global::System.Text.Json.Nodes.JsonNodeOptions parseNodeOptions = jsonNodeOptions;
        global::System.Text.Json.JsonDocumentOptions jsonDocumentOptions = new global::System.Text.Json.JsonDocumentOptions();
        jsonDocumentOptions.CommentHandling = global::System.Text.Json.JsonCommentHandling.Skip;
        jsonDocumentOptions.AllowTrailingCommas = true;
        global::System.Text.Json.JsonDocumentOptions parseDocumentOptions = jsonDocumentOptions;
        // ParseAsync reads the whole input stream before the tree exists, and the token can cancel
        // that read. Malformed JSON surfaces as an exception inside the async.
        Microsoft.FSharp.Control.FSharpAsync<global::System.Text.Json.Nodes.JsonNode> computation = Microsoft.FSharp.Control.FSharpAsync.AwaitTask(global::System.Text.Json.Nodes.JsonNode.ParseAsync(inputStream, parseNodeOptions, parseDocumentOptions, cancellationToken));
        // The same token is passed on so that the later write can be cancelled together with the
        // parse.
        FSharpFunc<global::System.Text.Json.Nodes.JsonNode, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = new TransformAndWriteStep(outputStream, transform, settingsJsonPath, cancellationToken);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new ParseBindStep(computation, binder));
      }
    }

    /// <summary>
    /// Awaits the token computation and passes the token to ParseJsonStreamStep.
    /// </summary>
    [Serializable]
    internal sealed class CancellationTokenBindStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CancellationTokenBindStep(Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation, FSharpFunc<global::System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, global::System.Threading.CancellationToken>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Entry body of the stream-to-stream transform. Invoking it with unit builds the async, and
    /// nothing is read until that async is started.
    /// </summary>
    [Serializable]
    internal sealed class ParseAndTransformFlow
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::System.IO.Stream inputStream;
      public global::System.IO.Stream outputStream;
      public FSharpFunc<string, string> transform;
      public FSharpOption<string> settingsJsonPath;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParseAndTransformFlow(global::System.IO.Stream inputStream, global::System.IO.Stream outputStream, FSharpFunc<string, string> transform, FSharpOption<string> settingsJsonPath)
      {
        this.inputStream = inputStream;
        this.outputStream = outputStream;
        this.transform = transform;
        this.settingsJsonPath = settingsJsonPath;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // FSharpAsync.CancellationToken yields the token of the async that runs this flow. That
        // token then reaches both ParseAsync and SerializeAsync, so cancelling the run stops
        // whichever is in progress.
        Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation = Microsoft.FSharp.Control.FSharpAsync.CancellationToken;
        FSharpFunc<global::System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = new ParseJsonStreamStep(inputStream, outputStream, transform, settingsJsonPath);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new CancellationTokenBindStep(computation, binder));
      }
    }

    /// <summary>
    /// Activation that completes at once with unit. It is the final continuation after the file's
    /// content has been transformed into the buffer.
    /// </summary>
    [Serializable]
    internal sealed class SucceedUnitStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SucceedUnitStep()
      {
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
      }
      internal static readonly SucceedUnitStep SucceedUnitStepInstance = new SucceedUnitStep();
    }

    /// <summary>
    /// Ignores the unit result of TransformAsync and returns an async that completes at once, so
    /// the read stage simply finishes.
    /// </summary>
    [Serializable]
    internal sealed class SucceedUnitAsyncFactory
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SucceedUnitAsyncFactory()
      {
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit _arg7)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)SucceedUnitStep.SucceedUnitStepInstance);
      }
      internal static readonly SucceedUnitAsyncFactory SucceedUnitAsyncFactoryInstance = new SucceedUnitAsyncFactory();
    }

    /// <summary>
    /// Runs the transform into the buffer, then the completion factory. An exception from the
    /// transform skips the factory and propagates outward.
    /// </summary>
    [Serializable]
    internal sealed class BindUnitStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Unit> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal BindUnitStep(Microsoft.FSharp.Control.FSharpAsync<Unit> computation, FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Body of the Using block on the opened input file. It transforms that file into the shared
    /// MemoryStream.
    /// </summary>
    [Serializable]
    internal sealed class TransformFileStreamStep
      : FSharpFunc<global::System.IO.FileStream, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public FSharpFunc<string, string> transform;
      public FSharpOption<string> settingsJsonPath;
      public global::System.IO.MemoryStream memoryStream;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TransformFileStreamStep(FSharpFunc<string, string> transform, FSharpOption<string> settingsJsonPath, global::System.IO.MemoryStream memoryStream)
      {
        this.transform = transform;
        this.settingsJsonPath = settingsJsonPath;
        this.memoryStream = memoryStream;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.IO.FileStream inputStream)
      {
        // The opened file is the input and the shared buffer is the output. After this step the
        // buffer's Position sits at the end of what was written.
        Microsoft.FSharp.Control.FSharpAsync<Unit> computation = global::Vallavan.Workspace.AlPackageCachePathJsonTransformer.TransformAsync(inputStream, memoryStream, transform, settingsJsonPath);
        FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = SucceedUnitAsyncFactory.SucceedUnitAsyncFactoryInstance;
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new BindUnitStep(computation, binder));
      }
    }

    /// <summary>
    /// Opens the input file and runs the transform while it is open. The Using block disposes the
    /// file stream when the transform completes, fails or is cancelled.
    /// </summary>
    [Serializable]
    internal sealed class OpenFileTransformStep
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::Vallavan.FileSystem.FilePath path;
      public FSharpFunc<string, string> transform;
      public FSharpOption<string> settingsJsonPath;
      public global::System.IO.MemoryStream memoryStream;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OpenFileTransformStep(global::Vallavan.FileSystem.FilePath path, FSharpFunc<string, string> transform, FSharpOption<string> settingsJsonPath, global::System.IO.MemoryStream memoryStream)
      {
        this.path = path;
        this.transform = transform;
        this.settingsJsonPath = settingsJsonPath;
        this.memoryStream = memoryStream;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // File.OpenRead opens path.Name for reading and throws if the file does not exist. It runs
        // only when the delayed async starts, not when this step object is built.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IO.FileStream, Unit>(global::System.IO.File.OpenRead(path.Name), new TransformFileStreamStep(transform, settingsJsonPath, memoryStream));
      }
    }

    /// <summary>
    /// Activation that completes at once with unit, used after the buffer copy.
    /// </summary>
    [Serializable]
    internal sealed class IdleStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IdleStep()
      {
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncActivation<Unit>.Success(ctxt, (Unit)null);
      }
      internal static readonly IdleStep IdleStepInstance = new IdleStep();
    }

    /// <summary>
    /// Ignores the unit result of the copy and returns an async that completes at once.
    /// </summary>
    [Serializable]
    internal sealed class IdleAsyncFactory
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IdleAsyncFactory()
      {
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit _arg10)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)IdleStep.IdleStepInstance);
      }
      internal static readonly IdleAsyncFactory IdleAsyncFactoryInstance = new IdleAsyncFactory();
    }

    /// <summary>
    /// Awaits the buffer copy, then the completion factory, so the Using block around the output
    /// stream ends only after copying finishes.
    /// </summary>
    [Serializable]
    internal sealed class CopyBindStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Unit> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CopyBindStep(Microsoft.FSharp.Control.FSharpAsync<Unit> computation, FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Body of the Using block on the output stream. It copies the buffered, transformed JSON into
    /// that stream.
    /// </summary>
    [Serializable]
    internal sealed class CopyMemoryStreamStep
      : FSharpFunc<global::System.IO.Stream, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::System.Threading.CancellationToken cancellationToken;
      public global::System.IO.MemoryStream memoryStream;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CopyMemoryStreamStep(global::System.Threading.CancellationToken cancellationToken, global::System.IO.MemoryStream memoryStream)
      {
        this.cancellationToken = cancellationToken;
        this.memoryStream = memoryStream;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.IO.Stream outputStream)
      {
        global::System.IO.Stream @this = memoryStream;
        // The transform left Position at the end of the buffer, and CopyToAsync copies from
        // Position onwards. Example: after 120 bytes are written, Position is 120, and without
        // this reset the copy would move 0 bytes.
        @this.Position = 0L;
        // The token lets cancellation stop the copy. AwaitTask raises a failed copy inside the
        // async, and the Using block still disposes the output stream.
        Microsoft.FSharp.Control.FSharpAsync<Unit> computation = Microsoft.FSharp.Control.FSharpAsync.AwaitTask(@this.CopyToAsync(outputStream, cancellationToken));
        FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = IdleAsyncFactory.IdleAsyncFactoryInstance;
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new CopyBindStep(computation, binder));
      }
    }

    /// <summary>
    /// Second half of the file flow. It runs only after the read stage has completed, by which
    /// point the input file's stream has already been disposed.
    /// </summary>
    [Serializable]
    internal sealed class OpenInputStreamStep
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::Vallavan.FileSystem.FilePath path;
      public global::System.Threading.CancellationToken cancellationToken;
      public global::System.IO.MemoryStream memoryStream;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OpenInputStreamStep(global::Vallavan.FileSystem.FilePath path, global::System.Threading.CancellationToken cancellationToken, global::System.IO.MemoryStream memoryStream)
      {
        this.path = path;
        this.cancellationToken = cancellationToken;
        this.memoryStream = memoryStream;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit _arg8)
      {
        // The stream for path.Name returned by OpenFileReadOnlyOrCreateNew is the copy's
        // destination and is disposed when the copy finishes or fails.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IO.Stream, Unit>(global::Vallavan.Basis.IOExtensions.OpenFileReadOnlyOrCreateNew(path.Name), new CopyMemoryStreamStep(cancellationToken, memoryStream));
      }
    }

    /// <summary>
    /// Runs the read-and-transform stage, then the copy stage. An exception in the first stage
    /// skips the copy, so the flow never opens the path a second time.
    /// </summary>
    [Serializable]
    internal sealed class OpenBindStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<Unit> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal OpenBindStep(Microsoft.FSharp.Control.FSharpAsync<Unit> computation, FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Receives the buffer and orders the two stages around it. The file is read and transformed
    /// into memory first, and the result is copied back to the same path afterwards.
    /// </summary>
    [Serializable]
    internal sealed class TransformMemoryStreamStep
      : FSharpFunc<global::System.IO.MemoryStream, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::Vallavan.FileSystem.FilePath path;
      public FSharpFunc<string, string> transform;
      public FSharpOption<string> settingsJsonPath;
      public global::System.Threading.CancellationToken cancellationToken;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TransformMemoryStreamStep(global::Vallavan.FileSystem.FilePath path, FSharpFunc<string, string> transform, FSharpOption<string> settingsJsonPath, global::System.Threading.CancellationToken cancellationToken)
      {
        this.path = path;
        this.transform = transform;
        this.settingsJsonPath = settingsJsonPath;
        this.cancellationToken = cancellationToken;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.IO.MemoryStream memoryStream)
      {
        // Delay postpones File.OpenRead until this stage actually runs. Its Using block closes the
        // read stream before the bind moves on to part2.
        Microsoft.FSharp.Control.FSharpAsync<Unit> computation1_1 = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new OpenFileTransformStep(path, transform, settingsJsonPath, memoryStream));
        // Reading and writing the same path at once could conflict. Buffering the whole output in
        // memory lets the second stage open the path only after the first has closed it.
        FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>> part2_1 = new OpenInputStreamStep(path, cancellationToken, memoryStream);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new OpenBindStep(computation1_1, part2_1));
      }
    }

    /// <summary>
    /// Receives the ambient token, creates the buffer and runs both stages inside a Using block on
    /// it.
    /// </summary>
    [Serializable]
    internal sealed class UsingMemoryStreamStep
      : FSharpFunc<global::System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::Vallavan.FileSystem.FilePath path;
      public FSharpFunc<string, string> transform;
      public FSharpOption<string> settingsJsonPath;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal UsingMemoryStreamStep(global::Vallavan.FileSystem.FilePath path, FSharpFunc<string, string> transform, FSharpOption<string> settingsJsonPath)
      {
        this.path = path;
        this.transform = transform;
        this.settingsJsonPath = settingsJsonPath;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(global::System.Threading.CancellationToken cancellationToken)
      {
        // The MemoryStream is disposed only after the copy stage ends, because both stages run
        // inside this Using body. The whole transformed file is held in memory until then.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<global::System.IO.MemoryStream, Unit>(new global::System.IO.MemoryStream(), new TransformMemoryStreamStep(path, transform, settingsJsonPath, cancellationToken));
      }
    }

    /// <summary>
    /// Awaits the token computation and passes the token to UsingMemoryStreamStep.
    /// </summary>
    [Serializable]
    internal sealed class CancellationBindStep
      : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CancellationBindStep(Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation, FSharpFunc<global::System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }
      public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<Unit> ctxt)
      {
        return Microsoft.FSharp.Control.AsyncPrimitives.Bind<Unit, global::System.Threading.CancellationToken>(ctxt, computation, binder);
      }
    }

    /// <summary>
    /// Entry body of the file rewrite. Invoking it with unit builds the async, and the file is not
    /// touched until that async is started.
    /// </summary>
    [Serializable]
    internal sealed class CancellationFlowStep
      : FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Unit>>
    {
      public global::Vallavan.FileSystem.FilePath path;
      public FSharpFunc<string, string> transform;
      public FSharpOption<string> settingsJsonPath;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CancellationFlowStep(global::Vallavan.FileSystem.FilePath path, FSharpFunc<string, string> transform, FSharpOption<string> settingsJsonPath)
      {
        this.path = path;
        this.transform = transform;
        this.settingsJsonPath = settingsJsonPath;
      }
      public override Microsoft.FSharp.Control.FSharpAsync<Unit> Invoke(Unit unitVar)
      {
        // The ambient token of the running async flows into the buffer copy; File.OpenRead and
        // TransformAsync receive no token from this chain.
        Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation = Microsoft.FSharp.Control.FSharpAsync.CancellationToken;
        FSharpFunc<global::System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<Unit>> binder = new UsingMemoryStreamStep(path, transform, settingsJsonPath);
        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Unit>, Microsoft.FSharp.Control.AsyncReturn>)new CancellationBindStep(computation, binder));
      }
    }
  }
}

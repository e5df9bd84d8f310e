/*
 * Writes a plain-text report of parse failures across every compilation unit file in a workspace
 * symbol index. SaveTextFileAsync returns a delayed async, so nothing runs until it is started.
 * When it runs, ReportRunner checks the license and opens the output file. WriteReportBody then
 * collects one (error, file) pair per AlParseException parse error and writes a total count.
 * ErrorReportStep writes a block for each pair, and CloseWriter closes the writer at the end. The
 * closure classes hold the shared StreamWriter, Options and progress object between these steps.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.ALParser.Common;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.License;
using Vallavan.Workspace;

namespace IxdaRio.Reporting;

using static ExtraTopLevelOperators;
using static LanguagePrimitives;
using static LanguagePrimitives.HashCompare;
using static PrintfModule;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class ParseErrorsReport
{
  /// <summary>
  /// Immutable settings for one report run: the output path, the index whose files are scanned and
  /// an optional progress sink. Equality and hashing are structural over all three fields.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class Options : IEquatable<Options>, IStructuralEquatable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string fileName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly WorkspaceSymbolIndex symbols;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly IProgress<ProgressInfo> progressReporter;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string FileName
    {
      [DebuggerNonUserCode]
      get
      {
        return fileName;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public WorkspaceSymbolIndex Symbols
    {
      [DebuggerNonUserCode]
      get
      {
        return symbols;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public IProgress<ProgressInfo> Progress
    {
      [DebuggerNonUserCode]
      get
      {
        return progressReporter;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Options))]
    public Options(string fileName, WorkspaceSymbolIndex symbols, IProgress<ProgressInfo> progress)
    {
      this.fileName = fileName;
      this.symbols = symbols;
      progressReporter = progress;
    }

    /// <summary>
    /// Formats the record with the F# "%+A" printf specifier, which prints the field names and
    /// their values.
    /// </summary>
    public override string ToString()
    {
      return PrintFormatToString(new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Combines field hashes in reverse declaration order (progressReporter, symbols, fileName),
    /// shifting the running value left by 6 and right by 2 at each step. A null fileName adds 0
    /// instead of calling GetHashCode.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (!(this is null))
      {
        var num = 0;
        // The first step starts from num = 0, so only the progress hash and the constant count
        // here.
        num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, progressReporter) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, symbols) + ((num << 6) + (num >> 2)));
        var num2 = -1640531527;
        var text = fileName;
        // The file name uses string.GetHashCode rather than the comparer, which matches the
        // ordinal string.Equals used by the Equals overloads.
        num = num2 + ((text == null) ? 0 : text.GetHashCode()) + ((num << 6) + (num >> 2));
        return num;
      }

      // Only reachable when the method is invoked on a null reference through a non-virtual call.
      return 0;
    }

    public sealed override int GetHashCode()
    {
      return GetHashCode(GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the file name ordinally, then the index and progress sink through the supplied
    /// comparer, stopping at the first mismatch.
    /// </summary>
    public bool Equals(Options obj, IEqualityComparer comp)
    {
      if (!(this is null))
      {
        return !(obj is null) && string.Equals(fileName, obj.fileName)
          && GenericEqualityWithComparerIntrinsic(comp, symbols, obj.symbols)
          && GenericEqualityWithComparerIntrinsic(comp, progressReporter, obj.progressReporter);
      }

      // A null receiver equals only a null argument.
      return obj is null;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      return obj is Options options && Equals(options, comp);
    }

    /// <summary>
    /// Same field order as the comparer overload, but uses F# equivalence-relation equality for the
    /// index and progress sink.
    /// </summary>
    public bool Equals(Options obj)
    {
      if (!(this is null))
      {
        return !(obj is null) && string.Equals(fileName, obj.fileName)
          && GenericEqualityERIntrinsic(symbols, obj.symbols)
          && GenericEqualityERIntrinsic(progressReporter, obj.progressReporter);
      }

      return obj is null;
    }

    public sealed override bool Equals(object obj)
    {
      return obj is Options options && Equals(options);
    }
  }

  /// <summary>
  /// Captures one compilation unit file so every parse error from it can be paired with that file.
  /// </summary>
  [Serializable]
  internal sealed class ErrorPairFactory : FSharpFunc<IParseError, Tuple<IParseError, CompilationUnitFile>>
  {
    public CompilationUnitFile cuf;

    [DebuggerNonUserCode]
    internal ErrorPairFactory(CompilationUnitFile cuf)
    {
      this.cuf = cuf;
    }

    public override Tuple<IParseError, CompilationUnitFile> Invoke(IParseError e)
    {
      return new Tuple<IParseError, CompilationUnitFile>(e, cuf);
    }
  }

  /// <summary>
  /// Shared stateless selector for Seq.choose. It maps a file to Some(list of error/file pairs)
  /// when its compilation unit holds an AlParseException, and to None otherwise.
  /// </summary>
  [Serializable]
  internal sealed class CompilationUnitErrorsSelector : FSharpFunc<CompilationUnitFile, FSharpOption<FSharpList<Tuple<IParseError, CompilationUnitFile>>>>
  {
    [DebuggerNonUserCode]
    internal CompilationUnitErrorsSelector()
    {
    }

    public override FSharpOption<FSharpList<Tuple<IParseError, CompilationUnitFile>>> Invoke(CompilationUnitFile cuf)
    {
      var compilationUnit = cuf.CompilationUnit;
      // A unit that parsed successfully yields None, so Seq.choose drops it.
      if (compilationUnit.IsError)
      {
        var errorValue = compilationUnit.ErrorValue;
        // Only AlParseException carries ParseErrors; any other error value is skipped and is not
        // counted in the report.
        if (errorValue is AlParseException alParseException)
        {
          var alParseException2 = alParseException;
          return FSharpOption<FSharpList<Tuple<IParseError, CompilationUnitFile>>>.Some(ListModule.Map(new ErrorPairFactory(cuf), alParseException2.ParseErrors));
        }

        // F# represents None as null, so returning null here removes the file from the chosen
        // sequence.
        return null;
      }

      return null;
    }

    internal static readonly CompilationUnitErrorsSelector selector = new CompilationUnitErrorsSelector();
  }

  /// <summary>
  /// Identity function handed to Seq.collect so the per-file lists are concatenated as they are.
  /// </summary>
  [Serializable]
  internal sealed class IdentityErrorList : FSharpFunc<FSharpList<Tuple<IParseError, CompilationUnitFile>>, FSharpList<Tuple<IParseError, CompilationUnitFile>>>
  {
    [DebuggerNonUserCode]
    internal IdentityErrorList()
    {
    }

    public override FSharpList<Tuple<IParseError, CompilationUnitFile>> Invoke(FSharpList<Tuple<IParseError, CompilationUnitFile>> x)
    {
      return x;
    }

    internal static readonly IdentityErrorList identity = new IdentityErrorList();
  }

  /// <summary>
  /// Writes the second half of an error block: the file path of the pair, then the error itself.
  /// </summary>
  [Serializable]
  internal sealed class ErrorDetailWriter : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    public StreamWriter output;

    public Tuple<IParseError, CompilationUnitFile> e;

    [DebuggerNonUserCode]
    internal ErrorDetailWriter(StreamWriter output, Tuple<IParseError, CompilationUnitFile> e)
    {
      this.output = output;
      this.e = e;
    }

    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      // "%P()" is the placeholder the F# compiler emits for an interpolated hole; the single
      // argument is the file's path.
      output.WriteLine(PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, FilePath>("FilePath: %P()", [e.Item2.Filestamp.Path], null)));
      // WriteLine(object) writes the error's ToString text.
      output.WriteLine(e.Item1);
      // Flushing after every error keeps the file current while the async loop is still running.
      output.Flush();
      return DefaultAsyncBuilder.Zero();
    }
  }

  /// <summary>
  /// Returns the already built delayed detail writer as the continuation after the Zero step.
  /// </summary>
  [Serializable]
  internal sealed class ComputationThunk : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation2;

    [DebuggerNonUserCode]
    internal ComputationThunk(FSharpAsync<Unit> computation2)
    {
      this.computation2 = computation2;
    }

    public override FSharpAsync<Unit> Invoke(Unit unitVar0)
    {
      return computation2;
    }
  }

  /// <summary>
  /// Runs computation1 and then continues with part2. ErrorReportStep uses it to sequence an empty
  /// step before the detail writer.
  /// </summary>
  [Serializable]
  internal sealed class BindFirstStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation1;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

    [DebuggerNonUserCode]
    internal BindFirstStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
    {
      this.computation1 = computation1;
      this.part2 = part2;
    }

    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation1, part2);
    }
  }

  /// <summary>
  /// Loop body for one error pair: advances progress, writes a separator and the module header, and
  /// returns an async that writes the path and the error.
  /// </summary>
  [Serializable]
  internal sealed class ErrorReportStep : FSharpFunc<Tuple<IParseError, CompilationUnitFile>, FSharpAsync<Unit>>
  {
    public Options options;

    public ObservableProgressInfo progress;

    public StreamWriter output;

    [DebuggerNonUserCode]
    internal ErrorReportStep(Options options, ObservableProgressInfo progress, StreamWriter output)
    {
      this.options = options;
      this.progress = progress;
      this.output = output;
    }

    public override FSharpAsync<Unit> Invoke(Tuple<IParseError, CompilationUnitFile> e)
    {
      // Progress advances once per error, before any text for that error is written.
      progress.Step("x");
      output.WriteLine("--------------------------------------------------------------------------------");
      // If the index has no module for the file's ModuleId, the raw Guid is printed in its place.
      var progressInfo = options.symbols.TryGetModule(e.Item2.ModuleId);
      if (FSharpOption<ModuleDefinition>.get_IsSome(progressInfo))
      {
        var value = progressInfo.Value;
        output.WriteLine("Module: " + value.Name);
      }
      else
      {
        output.WriteLine(PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, Guid>("Module: %P()", [e.Item2.ModuleId], null)));
      }

      // The separator and module lines above are written when For calls this body. The path and
      // error are written only when the returned async runs.
      FSharpAsync<Unit> item = DefaultAsyncBuilder.Zero();
      var arg = DefaultAsyncBuilder.Delay(new ErrorDetailWriter(output, e));
      var part = new ComputationThunk(arg);
      return AsyncPrimitives.MakeAsync(new BindFirstStep(item, part));
    }
  }

  /// <summary>
  /// Closes the writer once every error block has been written.
  /// </summary>
  [Serializable]
  internal sealed class CloseWriter : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    public StreamWriter output;

    [DebuggerNonUserCode]
    internal CloseWriter(StreamWriter output)
    {
      this.output = output;
    }

    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      // Runs after the For loop finishes. The Using set up in ReportRunner disposes the same
      // writer again afterwards.
      output.Close();
      return DefaultAsyncBuilder.Zero();
    }
  }

  /// <summary>
  /// Supplies the delayed close as the continuation after the error loop.
  /// </summary>
  [Serializable]
  internal sealed class ReturnAfterClose : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation2;

    [DebuggerNonUserCode]
    internal ReturnAfterClose(FSharpAsync<Unit> computation2)
    {
      this.computation2 = computation2;
    }

    public override FSharpAsync<Unit> Invoke(Unit unitVar0)
    {
      return computation2;
    }
  }

  /// <summary>
  /// Runs the whole error loop and then the close.
  /// </summary>
  [Serializable]
  internal sealed class BindSummaryStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation1;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

    [DebuggerNonUserCode]
    internal BindSummaryStep(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
    {
      this.computation1 = computation1;
      this.part2 = part2;
    }

    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
    {
      return AsyncPrimitives.Bind(ctxt, computation1, part2);
    }
  }

  /// <summary>
  /// Builds the report contents for the open writer: the header first, then one block per error,
  /// then the close.
  /// </summary>
  [Serializable]
  internal sealed class WriteReportBody : FSharpFunc<StreamWriter, FSharpAsync<Unit>>
  {
    public Options options;

    public ObservableProgressInfo progress;

    [DebuggerNonUserCode]
    internal WriteReportBody(Options options, ObservableProgressInfo progress)
    {
      this.options = options;
      this.progress = progress;
    }

    public override FSharpAsync<Unit> Invoke(StreamWriter output)
    {
      FSharpFunc<CompilationUnitFile, FSharpOption<FSharpList<Tuple<IParseError, CompilationUnitFile>>>> mapping = CompilationUnitErrorsSelector.selector;
      // Lazy sequence with one list of pairs per file that failed with AlParseException.
      var source = SeqModule.Choose(mapping, options.symbols.AllCompilationUnitFiles);
      // Flattens the lists, so a workspace with two failing files of 3 and 1 errors gives 4 pairs
      // in file order.
      var source2 = SeqModule.Collect<FSharpList<Tuple<IParseError, CompilationUnitFile>>, FSharpList<Tuple<IParseError, CompilationUnitFile>>, Tuple<IParseError, CompilationUnitFile>>(IdentityErrorList.identity, source);
      // Seq.length walks the lazy sequence once to count, and the For loop below walks it again,
      // running the selector over all files each time.
      output.WriteLine(PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, int>("Total error count: %P()", [SeqModule.Length(source2)], null)));
      output.WriteLine();
      // Iterates the pairs in the same order they were counted, binding each step's async before
      // moving to the next.
      var arg = DefaultAsyncBuilder.For(source2, new ErrorReportStep(options, progress, output));
      var arg2 = DefaultAsyncBuilder.Delay(new CloseWriter(output));
      var part = new ReturnAfterClose(arg2);
      // With zero errors the report holds only "Total error count: 0" and a blank line before the
      // writer is closed.
      return AsyncPrimitives.MakeAsync(new BindSummaryStep(arg, part));
    }
  }

  /// <summary>
  /// Body of the delayed async: does the setup that must happen once the computation starts.
  /// </summary>
  [Serializable]
  internal sealed class ReportRunner : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    public Options options;

    [DebuggerNonUserCode]
    internal ReportRunner(Options options)
    {
      this.options = options;
    }

    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      // The license check runs before the output file is opened.
      LicenseManager.Instance.Assert(PrismFeature.ParseErrorsReport);
      var progress = new ObservableProgressInfo();
      // Links the step counter to the caller's IProgress sink, which may be null.
      progress.Progress = options.progressReporter;
      var observableProgressInfo = progress;
      // StreamWriter(path) creates the file or overwrites an existing one. Using disposes it when
      // the body completes or throws.
      return DefaultAsyncBuilder.Using(new StreamWriter(options.fileName), new WriteReportBody(options, observableProgressInfo));
    }
  }

  /// <summary>
  /// Returns a cold async. Each start runs the license check and rewrites the file again.
  /// </summary>
  public static FSharpAsync<Unit> SaveTextFileAsync(Options options)
  {
    return DefaultAsyncBuilder.Delay(new ReportRunner(options));
  }
}

/*
 * Defines ReportOutput, a four-case value (text, CSV or XML file name, or SQL connection string)
 * with structural equality, ordering and hashing. The Reports methods take a workspace and a
 * ReportOutput, switch on its Tag, build an options record from the workspace source and symbol
 * index, and return a delayed async that runs the matching report writer. Before the writer runs,
 * the optional operation view model gets a general title and, for most methods, a progress sink
 * that copies titles and progress onto it. No save method accepts the Txt case: each one throws
 * for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using DeclarationUsagesReport = IxdaRio.Reporting.DeclarationUsagesReport;
using NameResolutionReport = IxdaRio.Reporting.NameResolutionReport;
using IxdaRio.Reporting.Developer;
using IxdaRio.ViewModel;
using OperationViewModel = IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel;
using WorkspaceSourceRef = Vallavan.Workspace.WorkspaceSourceRef;
using WorkspaceSymbolIndex  = Vallavan.Index.WorkspaceSymbolIndex;
using ProgressInfo = Vallavan.Basis.ProgressInfo;
using DeclarationReference = Vallavan.Semantics.SemanticAnalysis.DeclarationReference;
namespace IxdaRio.Developer
{
  public static partial class Reports
  {
    /// <summary>
    /// Each case class passes its fixed tag to this base, and the internal constructor keeps code
    /// outside the assembly from adding cases, so a maintainer can treat the four New* factories as
    /// the complete set.
    /// </summary>
    [Serializable]
    public abstract class ReportOutput : IEquatable<ReportOutput>, IStructuralEquatable, IComparable<ReportOutput>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The tag values are 0 for Txt, 1 for Csv, 2 for Xml and 3 for Sql. Every switch in this
      /// file, plus comparison and hashing, relies on these numbers matching the base(n) calls in
      /// the case constructors.
      /// </summary>
      internal readonly int _tag;

      internal ReportOutput(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// The file name is stored as given, with no check for null or empty, and this holds for each
      /// factory.
      /// </summary>
      public static ReportOutput NewTxt(string _fileName)
      {
        return new ReportOutput.Txt(_fileName);
      }

      public bool IsTxt
      {
        get
        {
          return this.Tag == 0;
        }
      }

      /// <summary>
      /// Every Save method below falls into its default branch for this case and throws, so a Txt
      /// output is only useful through FileName, equality or ordering.
      /// </summary>
      [Serializable]
      public class Txt : ReportOutput
      {
        internal readonly string _fileName;

        internal Txt(string _fileName)
          : base(0)
        {
          this._fileName = _fileName;
        }

        public string fileName
        {
          get
          {
            return this._fileName;
          }
        }
      }

      public static ReportOutput NewCsv(string _fileName)
      {
        return new ReportOutput.Csv(_fileName);
      }

      public bool IsCsv
      {
        get
        {
          return this.Tag == 1;
        }
      }

      [Serializable]
      public class Csv : ReportOutput
      {
        internal readonly string _fileName;

        internal Csv(string _fileName)
          : base(1)
        {
          this._fileName = _fileName;
        }

        public string fileName
        {
          get
          {
            return this._fileName;
          }
        }
      }

      public static ReportOutput NewXml(string _fileName)
      {
        return new ReportOutput.Xml(_fileName);
      }

      public bool IsXml
      {
        get
        {
          return this.Tag == 2;
        }
      }

      [Serializable]
      public class Xml : ReportOutput
      {
        internal readonly string _fileName;

        internal Xml(string _fileName)
          : base(2)
        {
          this._fileName = _fileName;
        }

        public string fileName
        {
          get
          {
            return this._fileName;
          }
        }
      }

      /// <summary>
      /// This case holds a connection string rather than a file name, so FileName throws for it and
      /// only ConnectionString reads it back.
      /// </summary>
      public static ReportOutput NewSql(string _connectionString)
      {
        return new ReportOutput.Sql(_connectionString);
      }

      public bool IsSql
      {
        get
        {
          return this.Tag == 3;
        }
      }

      [Serializable]
      public class Sql : ReportOutput
      {
        internal readonly string _connectionString;

        internal Sql(string _connectionString)
          : base(3)
        {
          this._connectionString = _connectionString;
        }

        public string connectionString
        {
          get
          {
            return this._connectionString;
          }
        }
      }

      public int Tag
      {
        get
        {
          return this._tag;
        }
      }

      public override string ToString()
      {
        // This uses F# structured formatting (%+A), so the text shows the case name and its field
        // rather than a custom layout.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportOutput, string>>(new PrintfFormat<FSharpFunc<ReportOutput, string>, Unit, string, string, ReportOutput>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Values are ordered first by case, Txt before Csv before Xml before Sql, and only then by
      /// an ordinal comparison of the stored string. For example, Csv "b" against Xml "a" returns 1
      /// - 2 = -1, whatever the strings are. A null argument compares as smaller, so the result is
      /// 1.
      /// </summary>
      public int CompareTo(ReportOutput obj)
      {
        if (obj == null)
          return 1;
        int _tag = this._tag;
        int tag = obj._tag;
        if (_tag != tag)
          return _tag - tag;
        switch (this.Tag)
        {
          case 1:
            return string.CompareOrdinal(((ReportOutput.Csv) this)._fileName, ((ReportOutput.Csv) obj)._fileName);
          case 2:
            return string.CompareOrdinal(((ReportOutput.Xml) this)._fileName, ((ReportOutput.Xml) obj)._fileName);
          case 3:
            return string.CompareOrdinal(((ReportOutput.Sql) this)._connectionString, ((ReportOutput.Sql) obj)._connectionString);
          default:
            return string.CompareOrdinal(((ReportOutput.Txt) this)._fileName, ((ReportOutput.Txt) obj)._fileName);
        }
      }

      /// <summary>
      /// A non-null argument that is not a ReportOutput makes the cast throw InvalidCastException,
      /// while null passes through and yields 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((ReportOutput) obj);
      }

      /// <summary>
      /// The supplied comparer is ignored, and the result is the same as the typed CompareTo.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        return this.CompareTo((ReportOutput) obj);
      }

      /// <summary>
      /// The hash adds the string's hash to a mix of the case number, so equal strings in different
      /// cases still hash apart. For a Csv with a null name, num = 1, (1 &lt;&lt; 6) + (1 &gt;&gt;
      /// 2) = 64 and the field hash is 0, giving -1640531527 + 64 = -1640531463. The arithmetic is
      /// unchecked, so wraparound is possible and harmless.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        string field;
        int num;
        switch (this.Tag)
        {
          case 1:
            field = ((ReportOutput.Csv) this)._fileName;
            num = 1;
            break;
          case 2:
            field = ((ReportOutput.Xml) this)._fileName;
            num = 2;
            break;
          case 3:
            field = ((ReportOutput.Sql) this)._connectionString;
            num = 3;
            break;
          default:
            field = ((ReportOutput.Txt) this)._fileName;
            num = 0;
            break;
        }
        // A null string hashes to 0, which matches Equals, where two nulls in the same case
        // compare equal.
        int fieldHash = field == null ? 0 : field.GetHashCode();
        return -1640531527 + (fieldHash + ((num << 6) + (num >> 2)));
      }

      /// <summary>
      /// The equality comparer passed here is never consulted, because the overload ignores its
      /// argument.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// The comparer is ignored, and anything that is not a ReportOutput becomes null and so
      /// yields false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        return this.Equals(obj as ReportOutput);
      }

      /// <summary>
      /// The save methods read this only in their Csv and Xml branches. A Sql output throws here,
      /// while Txt returns its name.
      /// </summary>
      public string FileName
      {
        get
        {
          switch (this.Tag)
          {
            case 1:
              return ((ReportOutput.Csv) this)._fileName;
            case 2:
              return ((ReportOutput.Xml) this)._fileName;
            case 3:
              throw new Exception("Output does not have a file name");
            default:
              return ((ReportOutput.Txt) this)._fileName;
          }
        }
      }

      /// <summary>
      /// Only the Sql case has a connection string, and every other case throws, so callers must
      /// check IsSql or Tag first.
      /// </summary>
      public string ConnectionString
      {
        get
        {
          switch (this.Tag)
          {
            case 3:
              return ((ReportOutput.Sql) this)._connectionString;
            default:
              throw new Exception("Output does not have an SQL connection string");
          }
        }
      }

      /// <summary>
      /// Equality needs the same case and ordinal, case-sensitive equality of the stored string.
      /// Csv "a.csv" and Xml "a.csv" are therefore unequal.
      /// </summary>
      public bool Equals(ReportOutput obj)
      {
        if (obj == null)
          return false;
        int _tag = this._tag;
        int tag = obj._tag;
        if (_tag != tag)
          return false;
        switch (this.Tag)
        {
          case 1:
            return string.Equals(((ReportOutput.Csv) this)._fileName, ((ReportOutput.Csv) obj)._fileName);
          case 2:
            return string.Equals(((ReportOutput.Xml) this)._fileName, ((ReportOutput.Xml) obj)._fileName);
          case 3:
            return string.Equals(((ReportOutput.Sql) this)._connectionString, ((ReportOutput.Sql) obj)._connectionString);
          default:
            return string.Equals(((ReportOutput.Txt) this)._fileName, ((ReportOutput.Txt) obj)._fileName);
        }
      }

      public sealed override bool Equals(object obj)
      {
        ReportOutput reportOutput = obj as ReportOutput;
        if (reportOutput != null)
          return this.Equals(reportOutput);
        else
          return false;
      }
    }

    /// <summary>
    /// Predefined report output intended for developer usage
    /// </summary>
    public static ReportOutput DeveloperSqlOutput
    {
      get
      {
        return Reports.developerSqlOutput;
      }
    }

    /// <summary>
    /// Names the report being written on the operation, when there is one.
    /// </summary>
    internal static void setGeneralTitle(FSharpOption<OperationViewModel> operation, string title)
    {
      // An F# option of None arrives as null, so a missing operation is skipped silently. The
      // title is set when the async body runs, not when the method is called.
      if (operation != null)
      {
        operation.Value.GeneralTitle = title;
      }
    }

    /// <summary>
    /// Save all range-declaration usage associations of <paramref name="workspace"/> to the specified <paramref name="output"/>.
    /// 
    /// Async version supports suspension of long-running operation.
    /// </summary>
    public static FSharpAsync<Unit> SaveDeclarationUsagesAsync(IAppWorkspace workspace, ReportOutput output, FSharpAsync<Unit> suspendResume, FSharpOption<OperationViewModel> operation)
    {
      // Progress handling
      static Progress<ProgressInfo> updateOperation<T>(FSharpOption<OperationViewModel> operation, T baseTitle)
      {
        // Without an operation, a Progress with no handler is returned, so reports from the writer
        // are discarded. Progress<T> captures the current SynchronizationContext when it is built,
        // and here that is the context of the thread starting the async.
        if (operation == null)
          return new Progress<ProgressInfo>();
        OperationViewModel op = operation.Value;
        return new Progress<ProgressInfo>(x =>
        {
          // The overall title joins the base title with the step title, so a base title of "Saving
          // usages (CSV)" and a step title of "Scanning" give "Saving usages (CSV): Scanning". The
          // detail title holds only the step.
          op.Title = $"{baseTitle}: {x.Title}";
          op.DetailTitle = x.Title;
          op.Progress = x.Progress;
        });
      }

      FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
      // Because of Delay, the switch, the title change and the options are built afresh each time
      // the returned async is started, and an unsupported output throws at start rather than at
      // this call.
      return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
      {
        switch (output.Tag)
        {
          case 1:
            Reports.setGeneralTitle(operation, "Saving usages (CSV)");
            // The CSV writer receives the file name, the workspace source, the symbol index, the
            // caller's suspend/resume async and a progress sink labelled with the same text as the
            // general title.
            DeclarationUsagesReport.CsvOptions options1 = new DeclarationUsagesReport.CsvOptions(output.FileName, workspace.WorkspaceSource, workspace.SymbolIndex, suspendResume, (IProgress<ProgressInfo>) updateOperation<string>(operation, "Saving usages (CSV)"));
            FSharpAsync<Unit> fsharpAsync1 = DeclarationUsagesReport.SaveCsvFileAsync(options1);
            // The writer's async is bound and then followed by a unit result, so completion and
            // exceptions both flow out through the returned async.
            return builder.Bind(fsharpAsync1, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => builder.Return<Unit>(null)));
          case 2:
            Reports.setGeneralTitle(operation, "Saving usages (XML)");
            DeclarationUsagesReport.XmlOptions options2 = new DeclarationUsagesReport.XmlOptions(output.FileName, workspace.WorkspaceSource, workspace.SymbolIndex, suspendResume, (IProgress<ProgressInfo>) updateOperation<string>(operation, "Saving usages (XML)"));
            FSharpAsync<Unit> fsharpAsync2 = DeclarationUsagesReport.SaveXmlFileAsync(options2);
            return builder.Bind(fsharpAsync2, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => builder.Return<Unit>(null)));
          default:
            // Txt and Sql outputs end here, because usages are written only to CSV or XML.
            throw new Exception("Unsupported output");
        }
      }));
    }

    /// <summary>
    /// Save name resolutions of <paramref name="workspace"/> to the specified <paramref name="output"/>.
    /// 
    /// An optional reference <paramref name="accept"/> predicate can be specified to filter references to specific declarations.
    /// 
    /// Async version supports suspension of long-running operation.
    /// </summary>
    public static FSharpAsync<Unit> SaveNameResolutionAsync(IAppWorkspace workspace, FSharpOption<FSharpFunc<DeclarationReference, bool>> accept, ReportOutput output, FSharpAsync<Unit> suspendResume, FSharpOption<OperationViewModel> operation)
    {
      static Progress<ProgressInfo> updateOperation<T>(FSharpOption<OperationViewModel> operation, T baseTitle)
      {
        if (operation == null)
          return new Progress<ProgressInfo>();
        OperationViewModel op = operation.Value;
        return new Progress<ProgressInfo>(x =>
        {
          op.Title = $"{baseTitle}: {x.Title}";
          op.DetailTitle = x.Title;
          op.Progress = x.Progress;
        });
      }

      FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
      return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
      {
        string str;
        if (accept != null)
          str = "filtered ";
        else
          str = "";
        // The prefix marks filtered runs in the titles: with a predicate the XML title reads
        // "Saving filtered name resolution (XML)", and without one it reads "Saving name
        // resolution (XML)".
        string baseTitle1 = str;
        switch (output.Tag)
        {
          case 1:
            string baseTitle2 = $"Saving {baseTitle1}name resolution (CSV)";
            Reports.setGeneralTitle(operation, baseTitle2);
            // A missing predicate becomes one that returns true for every reference, so the writer
            // always receives a function and writes all references.
            FSharpFunc<DeclarationReference, bool> predicate0 = accept == null ? FSharpFunc<DeclarationReference, bool>.FromConverter(_ => true) : accept.Value;
            NameResolutionReport.CsvFileOptions options1 = new NameResolutionReport.CsvFileOptions(output.FileName, workspace.WorkspaceSource, workspace.SymbolIndex, predicate0, suspendResume, (IProgress<ProgressInfo>) updateOperation<string>(operation, baseTitle2));
            FSharpAsync<Unit> fsharpAsync1 = NameResolutionReport.SaveCsvFileAsync(options1);
            return builder.Bind(fsharpAsync1, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => builder.Return<Unit>(null)));
          case 2:
            string baseTitle3 = $"Saving {baseTitle1}name resolution (XML)";
            Reports.setGeneralTitle(operation, baseTitle3);
            string fileName = output.FileName;
            WorkspaceSourceRef workspaceSource1 = workspace.WorkspaceSource;
            WorkspaceSymbolIndex symbolIndex1 = workspace.SymbolIndex;
            FSharpFunc<DeclarationReference, bool> predicate1 = accept == null ? FSharpFunc<DeclarationReference, bool>.FromConverter(_ => true) : accept.Value;
            Progress<ProgressInfo> progressHandler1 = updateOperation<string>(operation, baseTitle3);
            NameResolutionReport.XmlFileOptions options2 = new NameResolutionReport.XmlFileOptions(fileName, workspaceSource1, symbolIndex1, predicate1, suspendResume, (IProgress<ProgressInfo>) progressHandler1);
            FSharpAsync<Unit> fsharpAsync2 = NameResolutionReport.SaveXmlFileAsync(options2);
            return builder.Bind(fsharpAsync2, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => builder.Return<Unit>(null)));
          case 3:
            string baseTitle4 = $"Saving {baseTitle1}name resolution (DB)";
            Reports.setGeneralTitle(operation, baseTitle4);
            // For this case the Sql connection string takes the place of the file name used by the
            // other branches.
            string connectionString = output.ConnectionString;
            WorkspaceSourceRef workspaceSource2 = workspace.WorkspaceSource;
            WorkspaceSymbolIndex symbolIndex2 = workspace.SymbolIndex;
            FSharpFunc<DeclarationReference, bool> predicate2 = accept == null ? FSharpFunc<DeclarationReference, bool>.FromConverter(_ => true) : accept.Value;
            Progress<ProgressInfo> progressHandler2 = updateOperation<string>(operation, baseTitle4);
            NameResolutionReport.SqlOptions options3 = new NameResolutionReport.SqlOptions(connectionString, workspaceSource2, symbolIndex2, predicate2, suspendResume, (IProgress<ProgressInfo>) progressHandler2);
            FSharpAsync<Unit> fsharpAsync3 = NameResolutionReport.SaveSqlAsync(options3);
            return builder.Bind(fsharpAsync3, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => builder.Return<Unit>(null)));
          default:
            // Only the Txt case reaches this throw.
            throw new Exception("Unsupported output");
        }
      }));
    }

    /// <summary>
    /// Save module scopes map of <paramref name="workspace"/> to the specified <paramref name="output"/>.
    /// 
    /// (Currently only supports XML output.)
    /// </summary>
    public static FSharpAsync<Unit> SaveModuleScopesAsync(IAppWorkspace workspace, ReportOutput output, FSharpOption<OperationViewModel> operation)
    {
      // Unlike the other methods, this one takes no suspend/resume async and builds no prefixing
      // progress wrapper.
      FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
      return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
      {
        switch (output.Tag)
        {
          // Only XML is written, and Txt, Csv and Sql all throw in the default branch.
          case 2:
            Reports.setGeneralTitle(operation, "Saving module scopes (XML)");
            string fileName = output.FileName;
            WorkspaceSymbolIndex symbolIndex = workspace.SymbolIndex;
            // The operation's own ProgressHandler is handed over unchanged, so progress titles are
            // not prefixed with the general title, and without an operation reports are dropped.
            IProgress<ProgressInfo> progressHandler = operation == null ? (IProgress<ProgressInfo>) new Progress<ProgressInfo>() : operation.Value.ProgressHandler;
            ModuleScopesReport.Options options = new ModuleScopesReport.Options(fileName, symbolIndex, progressHandler);
            FSharpAsync<Unit> fsharpAsync = ModuleScopesReport.SaveFileXml(options);
            return builder.Bind(fsharpAsync, FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ => builder.Return<Unit>(null)));
          default:
            throw new Exception("Unsupported report output");
        }
      }));
    }

    /// <summary>
    /// Save object dependency pairs of <paramref name="workspace"/> to the specified <paramref name="output"/>.
    /// </summary>
    public static FSharpAsync<Unit> SaveObjectDependenciesAsync(IAppWorkspace workspace, ReportOutput output, FSharpOption<OperationViewModel> operation)
    {
      FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
      return builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
      {
        string title;
        // This first switch chooses the title and rejects Txt before any title is set, so an
        // unsupported output leaves the operation's general title untouched.
        switch (output.Tag)
        {
          case 1:
            title = "Saving dependencies (CSV)";
            break;
          case 2:
            title = "Saving dependencies (XML)";
            break;
          case 3:
            title = "Saving dependencies (DB)";
            break;
          default:
            throw new Exception("Unsupported output");
        }
        Reports.setGeneralTitle(operation, title);
        // Each writer here is called synchronously inside the async body, and Zero then returns a
        // completed unit result. The work therefore blocks the thread running the async, reports
        // no progress and cannot be suspended.
        switch (output.Tag)
        {
          case 1:
            ObjectDependenciesReport.CsvOptions options1 = new ObjectDependenciesReport.CsvOptions(output.FileName, workspace.WorkspaceSource, workspace.SymbolIndex);
            ObjectDependenciesReport.SaveCsvFile(options1);
            return builder.Zero();
          case 2:
            ObjectDependenciesReport.XmlOptions options2 = new ObjectDependenciesReport.XmlOptions(output.FileName, workspace.WorkspaceSource, workspace.SymbolIndex);
            ObjectDependenciesReport.SaveXmlFile(options2);
            return builder.Zero();
          case 3:
            ObjectDependenciesReport.SqlOptions options3 = new ObjectDependenciesReport.SqlOptions(output.ConnectionString, workspace.WorkspaceSource, workspace.SymbolIndex);
            ObjectDependenciesReport.SaveSql(options3);
            return builder.Zero();
          default:
            throw new Exception("Unsupported output");
        }
      }));
    }
  }
}

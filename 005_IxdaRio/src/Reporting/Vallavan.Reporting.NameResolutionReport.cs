/*
 * Builds the async workflows that write a name-resolution report, either to an indented UTF-8 XML
 * file or through a SQL Server connection. Each entry closure (XmlFileWriterFunc, SqlReportFunc)
 * creates its resource and hands it to the F# async `Using`, so the writer or connection is
 * disposed when the workflow ends. The inner closure builds an Options value whose header holds
 * the current time, the source descriptor and the active license profile name. It then runs
 * SaveAsync and binds its result to a continuation that completes with unit. The helper closures
 * are either shared singletons or hold only the computation and binder they were given.
 */
using System;
using System.Diagnostics;
using System.Xml;
using Microsoft.Data.SqlClient;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Reflection;
using Vallavan;
using Vallavan.License;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.Reporting;

public static partial class NameResolutionReport
{
  /// <summary>
  /// Activation step for "run computation, then continue with binder": when the async is started,
  /// AsyncPrimitives.Bind runs computation and passes its unit result to binder on the same
  /// activation context.
  /// </summary>
  [Serializable]
  internal sealed class BindAsyncFunc : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

    [DebuggerNonUserCode]
    internal BindAsyncFunc(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
  }

  [Serializable]
  internal sealed class XmlReportWriterFunc : FSharpFunc<XmlWriter, FSharpAsync<Unit>>
  {
    public XmlFileOptions options;

    [DebuggerNonUserCode]
    internal XmlReportWriterFunc(XmlFileOptions options) => this.options = options;

    public override FSharpAsync<Unit> Invoke(XmlWriter xmlWriter)
    {
      // The XML writer wraps the XmlWriter lent by Using, so it is only valid inside that Using
      // scope.
      XmlNameResolutionWriter r = new XmlNameResolutionWriter(xmlWriter, options.xmlSymbolIndex);
      
      // The header timestamp is taken when this closure runs, which is when the workflow starts
      // rather than when the closure was built. The accept filter comes from the options, unlike
      // on the SQL path.
      Options r0 = new Options(options.xmlSymbolIndex, options.xmlAcceptFilter, r, new PrismReportHeader(DateTimeOffset.Now, options.xmlSourceRef.Descriptor, LicenseManager.Instance.CurrentLicenseStatus.ActiveApplicationProfile.Name), options.xmlResumeSignal, options.xmlProgressSink);
      FSharpAsync<Unit> r1 = NameResolutionReport.SaveAsync(r0);
      FSharpFunc<Unit, FSharpAsync<Unit>> r2 = NameResolutionReport.CompletedAsyncProvider.Instance;

      // Wrapping the bind in MakeAsync delays SaveAsync until the returned async is started.
      return AsyncPrimitives.MakeAsync(new NameResolutionReport.BindAsyncFunc(r1, r2));
    }
  }

  [Serializable]
  internal sealed class XmlFileWriterFunc : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    public XmlFileOptions options;

    [DebuggerNonUserCode]
    internal XmlFileWriterFunc(XmlFileOptions options) => this.options = options;

    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      // The settings give UTF-8 output with indentation.
      XmlWriterSettings r = new XmlWriterSettings();

      r.Encoding = System.Text.Encoding.UTF8;
      r.Indent = true;

      XmlWriterSettings xmlWriterSettings = r;
      
      // The file is opened as soon as Invoke runs, so a bad path throws here, synchronously,
      // rather than inside the async.
      XmlWriter writer = XmlWriter.Create(options.xmlFilePath, xmlWriterSettings);
      FSharpAsyncBuilder asyncBuilder = ExtraTopLevelOperators.DefaultAsyncBuilder;
      var xmlWriter = writer;
      
      FSharpFunc<XmlWriter, FSharpAsync<Unit>> generateAsync = new XmlReportWriterFunc(options);
      // Using disposes the XmlWriter once the generated async completes, fails or is cancelled,
      // which also flushes the file.
      return asyncBuilder.Using<XmlWriter, Unit>(xmlWriter, generateAsync);
    }
  }

  /// <summary>
  /// A filter that accepts every declaration. The SQL path uses it, so database reports are never
  /// filtered.
  /// </summary>
  [Serializable]
  internal sealed class AcceptAllDeclarations : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.DeclarationReference, bool>
  {
    [DebuggerNonUserCode]
    internal AcceptAllDeclarations() { }

    public override bool Invoke(Vallavan.Semantics.SemanticAnalysis.DeclarationReference _arg1) => true;

    internal static readonly NameResolutionReport.AcceptAllDeclarations AcceptAll = new NameResolutionReport.AcceptAllDeclarations();
  }

  [Serializable]
  internal sealed class ReturnUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerNonUserCode]
    internal ReturnUnitAsync() { }

    /// <summary>
    /// Completes at once with the unit value, which is represented as null.
    /// </summary>
    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncActivation<Unit>.Success(ctxt, (Unit)null);

    internal static readonly NameResolutionReport.ReturnUnitAsync Completed = new NameResolutionReport.ReturnUnitAsync();
  }

  [Serializable]
  internal sealed class UnitAsyncFunc : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    [DebuggerNonUserCode]
    internal UnitAsyncFunc() { }

    /// <summary>
    /// Yields an async that does no work and finishes with unit. It is used as the trailing
    /// continuation after SaveAsync on the SQL path.
    /// </summary>
    public override FSharpAsync<Unit> Invoke(Unit _arg12) => AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) NameResolutionReport.ReturnUnitAsync.Completed);

    internal static readonly NameResolutionReport.UnitAsyncFunc CompletedAsync = new NameResolutionReport.UnitAsyncFunc();
  }

  /// <summary>
  /// Has the same shape as BindAsyncFunc and is used on the SQL path to sequence SaveAsync before
  /// the unit continuation.
  /// </summary>
  [Serializable]
  internal sealed class BindUnitAsync : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpAsync<Unit> computation;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

    [DebuggerNonUserCode]
    internal BindUnitAsync(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
    {
      this.computation = computation;
      this.binder = binder;
    }

    public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
  }

  [Serializable]
  internal sealed class SqlConnectionReportFunc : FSharpFunc<SqlConnection, FSharpAsync<Unit>>
  {
    public SqlOptions options;

    [DebuggerNonUserCode]
    internal SqlConnectionReportFunc(SqlOptions options) => this.options = options;

    public override FSharpAsync<Unit> Invoke(SqlConnection connection)
    {
      // The database writer gets the connection that Using lends, so it must not keep that
      // connection past the workflow.
      DatabaseNameResolutionWriter r = new DatabaseNameResolutionWriter(connection, options.sqlSymbolIndex);
      
      // Unlike the XML path, the accept filter here is fixed to AcceptAll. The header is built the
      // same way.
      Options r0 = new Options(options.sqlSymbolIndex, (FSharpFunc<Vallavan.Semantics.SemanticAnalysis.DeclarationReference, bool>) NameResolutionReport.AcceptAllDeclarations.AcceptAll, r, new PrismReportHeader(DateTimeOffset.Now, options.sqlSourceRef.Descriptor, LicenseManager.Instance.CurrentLicenseStatus.ActiveApplicationProfile.Name), options.sqlResumeSignal, options.sqlProgressSink);
      FSharpAsync<Unit> r1 = NameResolutionReport.SaveAsync(r0);
      FSharpFunc<Unit, FSharpAsync<Unit>> r2 = NameResolutionReport.UnitAsyncFunc.CompletedAsync;

      return AsyncPrimitives.MakeAsync<Unit>((FSharpFunc<AsyncActivation<Unit>, AsyncReturn>) new NameResolutionReport.BindUnitAsync(r1, r2));
    }
  }
  
  [Serializable]
  internal sealed class SqlReportFunc : FSharpFunc<Unit, FSharpAsync<Unit>>
  {
    public SqlOptions options;

    [DebuggerNonUserCode]
    internal SqlReportFunc(SqlOptions options) => this.options = options;

    public override FSharpAsync<Unit> Invoke(Unit unitVar)
    {
      // The connection is created from sqlConnectionText when Invoke runs, and Using disposes it
      // after the report workflow finishes or fails.
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<SqlConnection, Unit>(new SqlConnection(options.sqlConnectionText), (FSharpFunc<SqlConnection, FSharpAsync<Unit>>) new NameResolutionReport.SqlConnectionReportFunc(options));
    }
  }
}

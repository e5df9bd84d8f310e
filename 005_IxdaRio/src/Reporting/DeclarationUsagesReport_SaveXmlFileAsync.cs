/*
 * Writes the report as indented UTF-8 XML. The XmlWriter is created only when the workflow runs,
 * SaveAsync drives an XmlUsageWriter with the same header fields as the CSV export, and the writer
 * is disposed when the workflow ends.
 */
namespace IxdaRio.Reporting {
#nullable enable

using System;
using System.Text;
using System.Xml;
using Vallavan.Basis;
using Vallavan.License;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class DeclarationUsagesReport {
    public static FSharpAsync<Unit> SaveXmlFileAsync(XmlOptions options) => async.Delay(AsyncStep<Unit>(_ => async.Using(
    XmlWriter.Create(options.FileName, new () {
        Encoding = Encoding.UTF8,
        Indent = true
    }),
    AsyncStep<XmlWriter>(xmlWriter => async.Bind(SaveAsync(new Options(options.Symbols,
        new XmlUsageWriter(xmlWriter),
        new(DateTimeOffset.Now, options.WorkspaceSource.Descriptor, LicenseManager.Instance.CurrentLicenseStatus.ActiveApplicationProfile.Name),
        options.SuspendResume,
        options.Progress)),
        AsyncStep<Unit>(_ => async.Return<Unit>(null)))))));
}
}

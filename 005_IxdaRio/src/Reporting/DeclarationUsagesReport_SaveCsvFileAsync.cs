/*
 * Writes the report as a tab-separated file using invariant culture. The stream is opened only
 * when the workflow starts, wrapped in a CsvWriter, and SaveAsync runs with a header holding the
 * current time, the workspace descriptor and the active profile name. async.Using disposes both
 * writers when the workflow ends, normally or by error.
 */
namespace IxdaRio.Reporting {
#nullable enable

using System;
using System.Globalization;
using System.IO;
using System.Text;
using Vallavan.Basis;
using CsvHelper;
using CsvHelper.Configuration;
using Vallavan.License;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static partial class DeclarationUsagesReport {
    public static FSharpAsync<Unit> SaveCsvFileAsync(CsvOptions options) => async.Delay(AsyncStep<Unit>(_ => async.Using(new StreamWriter(options.FileName),
    AsyncStep<StreamWriter>(streamWriter => {
        CsvConfiguration config = new CsvConfiguration(CultureInfo.InvariantCulture) {
            Encoding = Encoding.UTF8,
            AllowComments = true,
            Delimiter = "\t"
        };

        // With leaveOpen false, disposing the CSV writer also closes the stream writer.
        return async.Using(new CsvWriter(streamWriter, config, leaveOpen: false),
        AsyncStep<CsvWriter>(csvWriter => async.Bind(SaveAsync(new Options(options.Symbols,
            new CsvUsageWriter(csvWriter),
            new (DateTimeOffset.Now, options.WorkspaceSource.Descriptor, LicenseManager.Instance.CurrentLicenseStatus.ActiveApplicationProfile.Name),
            options.SuspendResume,
            options.Progress)),
            AsyncStep<Unit>(_ => async.Return<Unit>(null)))));
    }))));
}
}

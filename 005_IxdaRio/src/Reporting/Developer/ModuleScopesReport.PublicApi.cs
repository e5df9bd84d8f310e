/*
 * Exposes the module-scopes report as an F# async that writes it to an indented UTF-8 XML file.
 * Nothing happens until the async is started. Then the license is checked, the file at the
 * options' file name is created and the body writer runs. The XML writer is disposed once the body
 * finishes or fails.
 */
namespace IxdaRio.Reporting.Developer {
    using System;
    using System.Text;
    using System.Xml;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Vallavan.License;

    public static partial class ModuleScopesReport {
        public static FSharpAsync<Unit> SaveFileXml(Options options) {
            // Delay defers the license check and file creation to each start of the returned
            // async, so starting it twice writes the file twice.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new XmlReportSaver(options));
        }

        // writes the report body into the opened XML writer
        [Serializable]
        internal sealed partial class XmlReportBodyWriter : FSharpFunc<XmlWriter, FSharpAsync<Unit>> {
            public Options options;

            internal XmlReportBodyWriter(Options options) {
                this.options = options;
            }
        }

        // checks the license, opens the XML file and writes the report into it
        [Serializable]
        internal sealed class XmlReportSaver : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public Options options;

            internal XmlReportSaver(Options options) {
                this.options = options;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit) {
                // Runs before XmlWriter.Create, so if the assertion throws, no file is created or
                // truncated.
                LicenseManager.Instance.Assert(PrismFeature.ModuleScopesReport);

                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                var settings = new XmlWriterSettings { Encoding = Encoding.UTF8, Indent = true };
                return builder.Using<XmlWriter, Unit>(XmlWriter.Create(options.fileName, settings), new XmlReportBodyWriter(options));
            }
        }
    }
}

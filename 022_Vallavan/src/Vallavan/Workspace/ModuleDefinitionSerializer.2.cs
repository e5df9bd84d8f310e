/*
 * Serializes a ModuleDefinition into an app.json-style JSON object through a caller-supplied
 * Utf8JsonWriter, writing properties in the fixed order of the statements in Write. The four
 * identity strings and every collection are written each time. Each F# option goes through
 * OptionModule.Iterate, so a None writes nothing. Options that need more than a one-line lambda
 * are handled by small FSharpFunc classes, which all hold the one FSharpRef created in Write and
 * write into its contents when invoked, so they must run while Write is still building the object.
 * ToByteArray and ToString wrap Write with an indented writer over a MemoryStream.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Text.Json;

namespace Vallavan.Workspace
{
    [RequireQualifiedAccess]
    public static class ModuleDefinitionSerializer
    {
        [RequireQualifiedAccess]
        public static class Json
        {
            /// <summary>
            /// Writes the module as an app.json object; absent optional values are left out.
            /// </summary>
            public static void Write(Utf8JsonWriter jsonWriter, ModuleDefinition m)
            {
                // Boxes the writer in one F# reference cell that every helper function object
                // below receives; each reads writer.contents at the moment it is invoked, so all
                // output lands in the same stream in call order.
                var writer = new FSharpRef<Utf8JsonWriter>(jsonWriter);
                jsonWriter.WriteStartObject();
                jsonWriter.WriteString("id", m.moduleId);
                jsonWriter.WriteString("name", m.moduleName);
                jsonWriter.WriteString("publisher", m.modulePublisher);
                jsonWriter.WriteString("version", m.moduleVersion);
                // brief is a plain string rather than an option, so a null or empty value is what
                // drops the property; any other text, including whitespace only, is written.
                if (!string.IsNullOrEmpty(m.moduleBrief))
                    jsonWriter.WriteString("brief", m.moduleBrief);
                // OptionModule.Iterate runs the lambda only when moduleDescription is Some, so
                // None leaves out "description"; the lambda returns null because F# represents the
                // unit value as null at runtime.
                OptionModule.Iterate(FSharpFunc<string, Unit>.FromConverter(x => { jsonWriter.WriteString("description", x); return null; }), m.moduleDescription);
                // The Uri-valued options are written by the helper classes below rather than
                // lambdas; each passes the Uri through
                // Vallavan.Basis.Text.__na75b372e9261663e9433786c and writes the returned string.
                OptionModule.Iterate(new PrivacyStatementWriter(writer), m.modulePrivacyStatement);
                OptionModule.Iterate(new EulaWriter(writer), m.moduleEula);
                OptionModule.Iterate(new HelpWriter(writer), m.moduleHelp);
                OptionModule.Iterate(new UrlWriter(writer), m.moduleUrl);
                OptionModule.Iterate(FSharpFunc<string, Unit>.FromConverter(x => { jsonWriter.WriteString("logo", x); return null; }), m.moduleLogo);
                // The dependencies array is written even when moduleDependencies is empty, giving
                // "dependencies": []; each entry becomes an object whose publisher and version
                // come from publisherName and versionText.
                jsonWriter.WriteStartArray("dependencies");
                foreach (var d in m.moduleDependencies)
                {
                    jsonWriter.WriteStartObject();
                    jsonWriter.WriteString("id", d.moduleId);
                    jsonWriter.WriteString("name", d.moduleName);
                    jsonWriter.WriteString("publisher", d.publisherName);
                    jsonWriter.WriteString("version", d.versionText);
                    jsonWriter.WriteEndObject();
                }
                jsonWriter.WriteEndArray();
                WriteStrings(jsonWriter, "screenshots", m.moduleScreenshots);
                OptionModule.Iterate(FSharpFunc<string, Unit>.FromConverter(x => { jsonWriter.WriteString("platform", x); return null; }), m.modulePlatform);
                OptionModule.Iterate(FSharpFunc<string, Unit>.FromConverter(x => { jsonWriter.WriteString("application", x); return null; }), m.moduleApplication);
                // Like dependencies, idRanges always appears; a range with From 50000 and To 50099
                // is written as {"from": 50000, "to": 50099}, as JSON numbers rather than strings.
                jsonWriter.WriteStartArray("idRanges");
                foreach (var r in m.moduleIdRanges)
                {
                    jsonWriter.WriteStartObject();
                    jsonWriter.WriteNumber("from", r.From);
                    jsonWriter.WriteNumber("to", r.To);
                    jsonWriter.WriteEndObject();
                }
                jsonWriter.WriteEndArray();
                OptionModule.Iterate(new ShowMyCodeWriter(writer), m.moduleShowMyCode);
                // A present policy contributes up to three boolean properties through
                // ResourcePolicyWriter, each only if its own option is Some; a None policy
                // contributes nothing.
                OptionModule.Iterate(new ResourcePolicyWriter(writer), m.moduleResourceExposurePolicy);
                OptionModule.Iterate(new TargetWriter(writer), m.moduleTarget);
                OptionModule.Iterate(new ContextSensitiveHelpUrlWriter(writer), m.moduleContextSensitiveHelpUrl);
                OptionModule.Iterate(new HelpBaseUrlWriter(writer), m.moduleHelpBaseUrl);
                WriteStrings(jsonWriter, "supportedLocales", m.moduleSupportedLocales);
                OptionModule.Iterate(FSharpFunc<string, Unit>.FromConverter(x => { jsonWriter.WriteString("runtime", x); return null; }), m.moduleRuntime);
                WriteStrings(jsonWriter, "features", m.moduleFeatures);
                // SeqModule.Map is lazy, so SymbolName is read for each symbol only as
                // WriteStrings enumerates it, and the array keeps the order of
                // modulePreprocessorSymbols.
                WriteStrings(jsonWriter, "preprocessorSymbols", SeqModule.Map(FSharpFunc<Vallavan.Syntax.PreprocessorSymbol, string>.FromConverter(x => x.SymbolName), m.modulePreprocessorSymbols));
                OptionModule.Iterate(new PropagateDependenciesWriter(writer), m.modulePropagateDependencies);
                jsonWriter.WriteEndObject();
            }

            /// <summary>
            /// Writes a named array holding each value as a JSON string in enumeration order; an
            /// empty sequence still yields an empty array, so screenshots, supportedLocales,
            /// features and preprocessorSymbols are always present.
            /// </summary>
            static void WriteStrings(Utf8JsonWriter jsonWriter, string name, System.Collections.Generic.IEnumerable<string> values)
            {
                jsonWriter.WriteStartArray(name);
                foreach (var value in values)
                    jsonWriter.WriteStringValue(value);
                jsonWriter.WriteEndArray();
            }

            /// <summary>The module as indented app.json text, UTF-8.</summary>
            public static byte[] ToByteArray(ModuleDefinition m)
            {
                using var stream = new System.IO.MemoryStream();
                // The inner using disposes the writer before stream.ToArray runs; disposing
                // flushes its buffered output, so reading the stream any earlier could return
                // incomplete JSON.
                using (var jsonWriter = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                    Write(jsonWriter, m);
                // ToArray copies the whole MemoryStream regardless of its position; the stream
                // itself is disposed only when the method returns.
                return stream.ToArray();
            }

            /// <summary>The module as indented app.json text.</summary>
            public static string ToString(ModuleDefinition m) => System.Text.Encoding.UTF8.GetString(ToByteArray(m));

            /// <summary>
            /// Passed to OptionModule.Iterate for moduleEula and writes the converted Uri under
            /// "eula"; PrivacyStatementWriter, HelpWriter and UrlWriter follow the same pattern
            /// with their own property names.
            /// </summary>
            [global::System.Serializable]
            internal sealed class EulaWriter : FSharpFunc<Uri, Unit>
            {
                /// <summary>
                /// Shared reference cell from Write; contents is read on each Invoke rather than
                /// copied at construction.
                /// </summary>
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal EulaWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(Uri x)
                {
                    // The Uri is not written through Uri.ToString; it first goes through
                    // Vallavan.Basis.Text.__na75b372e9261663e9433786c, and the string that call
                    // returns is written.
                    writer.contents.WriteString("eula", Vallavan.Basis.Text.__na75b372e9261663e9433786c(x));
                    return null;
                }
            }
            /// <summary>
            /// Writes modulePrivacyStatement under "privacyStatement" when the option is Some.
            /// </summary>
            [global::System.Serializable]
            internal sealed class PrivacyStatementWriter : FSharpFunc<Uri, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal PrivacyStatementWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(Uri x)
                {
                    writer.contents.WriteString("privacyStatement", Vallavan.Basis.Text.__na75b372e9261663e9433786c(x));
                    return null;
                }
            }
            /// <summary>
            /// Writes moduleHelp under "help" when the option is Some.
            /// </summary>
            [global::System.Serializable]
            internal sealed class HelpWriter : FSharpFunc<Uri, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal HelpWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(Uri x)
                {
                    writer.contents.WriteString("help", Vallavan.Basis.Text.__na75b372e9261663e9433786c(x));
                    return null;
                }
            }
            /// <summary>
            /// Writes moduleUrl under "url" when the option is Some.
            /// </summary>
            [global::System.Serializable]
            internal sealed class UrlWriter : FSharpFunc<Uri, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal UrlWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(Uri x)
                {
                    writer.contents.WriteString("url", Vallavan.Basis.Text.__na75b372e9261663e9433786c(x));
                    return null;
                }
            }
            /// <summary>
            /// Writes moduleShowMyCode as JSON true or false under "showMyCode" when the option is
            /// Some.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ShowMyCodeWriter : FSharpFunc<bool, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ShowMyCodeWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(bool showMyCode)
                {
                    writer.contents.WriteBoolean("showMyCode", showMyCode);
                    return null;
                }
            }
            /// <summary>
            /// Used by ResourcePolicyWriter for policy.AllowDebugging; writes "allowDebugging" into
            /// whatever object the shared writer currently has open.
            /// </summary>
            [global::System.Serializable]
            internal sealed class AllowDebuggingWriter : FSharpFunc<bool, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal AllowDebuggingWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(bool x)
                {
                    writer.contents.WriteBoolean("allowDebugging", x);
                    return null;
                }
            }
            /// <summary>
            /// Used by ResourcePolicyWriter for policy.AllowDownloadingSource.
            /// </summary>
            [global::System.Serializable]
            internal sealed class AllowDownloadingSourceWriter : FSharpFunc<bool, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal AllowDownloadingSourceWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(bool x)
                {
                    writer.contents.WriteBoolean("allowDownloadingSource", x);
                    return null;
                }
            }
            /// <summary>
            /// Used by ResourcePolicyWriter for policy.IncludeSourceInSymbolFile.
            /// </summary>
            [global::System.Serializable]
            internal sealed class IncludeSourceInSymbolFileWriter : FSharpFunc<bool, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal IncludeSourceInSymbolFileWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(bool x)
                {
                    writer.contents.WriteBoolean("includeSourceInSymbolFile", x);
                    return null;
                }
            }
            /// <summary>
            /// Expands a ResourceExposurePolicy into separate boolean properties. Because it writes
            /// through the shared writer while the module object is open, they sit beside the other
            /// module properties in the order allowDebugging, allowDownloadingSource,
            /// includeSourceInSymbolFile.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ResourcePolicyWriter : FSharpFunc<ResourceExposurePolicy, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ResourcePolicyWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(ResourceExposurePolicy policy)
                {
                    // Each flag is independent: a policy with only AllowDebugging set to Some
                    // false writes just "allowDebugging": false and skips the other two.
                    OptionModule.Iterate<bool>(new AllowDebuggingWriter(writer), policy.AllowDebugging);
                    OptionModule.Iterate<bool>(new AllowDownloadingSourceWriter(writer), policy.AllowDownloadingSource);
                    OptionModule.Iterate<bool>(new IncludeSourceInSymbolFileWriter(writer), policy.IncludeSourceInSymbolFile);
                    return null;
                }
            }
            [global::System.Serializable]
            internal sealed class TargetWriter : FSharpFunc<ModuleTarget, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal TargetWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(ModuleTarget x)
                {
                    string value;
                    // Cases are checked in order: IsOnPremise gives "OnPrem", an Other case writes
                    // its carried string unchanged (Other "Hybrid" writes "target": "Hybrid"), and
                    // every remaining case falls to "Cloud".
                    if (x.IsOnPremise)
                    {
                        value = "OnPrem";
                    }
                    else if (x is ModuleTarget.Other other)
                    {
                        value = other.item;
                    }
                    else
                    {
                        value = "Cloud";
                    }
                    writer.contents.WriteString("target", value);
                    return null;
                }
            }
            /// <summary>
            /// Writes moduleContextSensitiveHelpUrl under "contextSensitiveHelpUrl", converting the
            /// Uri the same way as the other Uri writers.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ContextSensitiveHelpUrlWriter : FSharpFunc<Uri, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ContextSensitiveHelpUrlWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(Uri x)
                {
                    writer.contents.WriteString("contextSensitiveHelpUrl", Vallavan.Basis.Text.__na75b372e9261663e9433786c(x));
                    return null;
                }
            }
            /// <summary>
            /// Writes moduleHelpBaseUrl under "helpBaseUrl", converting the Uri the same way as the
            /// other Uri writers.
            /// </summary>
            [global::System.Serializable]
            internal sealed class HelpBaseUrlWriter : FSharpFunc<Uri, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal HelpBaseUrlWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(Uri x)
                {
                    writer.contents.WriteString("helpBaseUrl", Vallavan.Basis.Text.__na75b372e9261663e9433786c(x));
                    return null;
                }
            }
            /// <summary>
            /// Writes modulePropagateDependencies under "propagateDependencies", the last property
            /// before Write closes the module object.
            /// </summary>
            [global::System.Serializable]
            internal sealed class PropagateDependenciesWriter : FSharpFunc<bool, Unit>
            {
                public FSharpRef<Utf8JsonWriter> writer;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal PropagateDependenciesWriter(FSharpRef<Utf8JsonWriter> writer)
                {
                    this.writer = writer;
                }
                public override sealed Unit Invoke(bool x)
                {
                    writer.contents.WriteBoolean("propagateDependencies", x);
                    return null;
                }
            }
        }
    }
}

/*
 * Writes schema JSON to disk and connects command-line options to an asynchronous run. The
 * command, option and serializer-option members delegate to Startup.McpSchemaStartup, which holds
 * the state that the Cell setters write. handleCommand reads the two output options and passes
 * them to runAsync. writeSection writes an array as one combined file plus one file per item,
 * building paths with writeFile and safeFileName.
 */
using Microsoft.FSharp.Core;
using System;
using System.CommandLine;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Vallavan.PrismCmd;

[RequireQualifiedAccess]
public static partial class McpSchema
{

    internal static JsonSerializerOptions serializerOptions =>
        Startup.McpSchemaStartup.SerializerOptions;

    internal static JsonSerializerOptions defaultSerializerOptions =>
        Startup.McpSchemaStartup.DefaultSerializerOptions;

    internal static JsonSerializerOptions serializerOptionsCell
    {
        get
        {
            return Startup.McpSchemaStartup.SerializerOptionsCell;
        }
        set
        {
            // The setter replaces the value stored in McpSchemaStartup, so later reads through
            // this property return the new value.
            Startup.McpSchemaStartup.SerializerOptionsCell = value;
        }
    }

    internal static void writeFile(string path, string json)
    {
        var dir = Path.GetDirectoryName(path);
        // GetDirectoryName gives an empty result for a bare name such as "out.json", so no
        // directory is created and the file lands in the current directory.
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        // WriteAllText overwrites any existing file at path.
        File.WriteAllText(path, json);
    }

    internal static string safeFileName(string name)
    {
        char[] chars = Path.GetInvalidFileNameChars();
        var builder = new StringBuilder(name.Length);
        for (var i = 0; i < name.Length; i++)
        {
            var ch = name[i];
            // Each invalid character is replaced one-for-one, so "a/b" becomes "a_b" and the
            // length is kept.
            builder.Append((Array.IndexOf(chars, ch) >= 0) ? '_' : ch);
        }

        var sanitized = builder.ToString();
        // A name that is empty or only whitespace, such as "" or "  ", becomes "_" so the file
        // still has a name.
        return string.IsNullOrWhiteSpace(sanitized) ? "_" : sanitized;
    }

    public static Command command =>
        Startup.McpSchemaStartup.FinishedCommand;

    internal static Command schemaCommand =>
        Startup.McpSchemaStartup.SchemaCommand;

    internal static Command schemaCommandCell
    {
        get
        {
            return Startup.McpSchemaStartup.SchemaCommandCell;
        }
        set
        {
            Startup.McpSchemaStartup.SchemaCommandCell = value;
        }
    }

    internal static Option<string> outputOption =>
        Startup.McpSchemaStartup.OutputOption;

    internal static Option<string> outputOptionCell
    {
        get
        {
            return Startup.McpSchemaStartup.OutputOptionCell;
        }
        set
        {
            Startup.McpSchemaStartup.OutputOptionCell = value;
        }
    }

    internal static Option<string> outputDirOption =>
        Startup.McpSchemaStartup.OutputDirOption;

    internal static Option<string> outputDirOptionCell
    {
        get
        {
            return Startup.McpSchemaStartup.OutputDirOptionCell;
        }
        set
        {
            Startup.McpSchemaStartup.OutputDirOptionCell = value;
        }
    }

    internal static void writeSection<T>(string dir, string sectionName, T[] items, FSharpFunc<T, string> getName)
    {
        writeFile(Path.Combine(dir, sectionName + ".json"), serialize(items));
        var sectionDir = Path.Combine(dir, sectionName);
        // The subfolder is created only when there are items, but an empty array still gets its
        // section file.
        if (items.Length > 0 && !Directory.Exists(sectionDir))
        {
            Directory.CreateDirectory(sectionDir);
        }

        for (var i = 0; i < items.Length; i++)
        {
            var item = items[i];
            // Names that sanitize to the same string share one path, so a later item overwrites
            // the earlier item's file.
            writeFile(Path.Combine(sectionDir, safeFileName(getName.Invoke(item)) + ".json"), serialize(item));
        }
    }

    internal static Task<int> handleCommand(ParseResult parseResult, CancellationToken cancellationToken)
    {
        var outputPathValue = parseResult.GetValue(outputOption);
        // An empty string counts as an absent option, so passing "" yields None.
        FSharpOption<string> outputPath = string.IsNullOrEmpty(outputPathValue) ? FSharpOption<string>.None : FSharpOption<string>.Some(outputPathValue);
        var outputDirValue = parseResult.GetValue(outputDirOption);
        FSharpOption<string> outputDir = string.IsNullOrEmpty(outputDirValue) ? FSharpOption<string>.None : FSharpOption<string>.Some(outputDirValue);
        return runAsync(outputPath, outputDir, cancellationToken);
    }
}

/*
 * Builds the schema command and the JSON options its output uses, once, in the static constructor.
 * Each Cell field is set to the same instance as its readonly partner, so every pair starts out
 * pointing at one object.
 */
using System.CommandLine;
using System.Text.Json;
using System.Text.Json.Serialization;
using Vallavan.PrismCmd;

namespace Vallavan.PrismCmd.Startup;

/// <summary>Startup values of <c>Vallavan.PrismCmd.McpSchema</c>: the <c>schema</c> command, its options and JSON options.</summary>
internal static class McpSchemaStartup
{
    /// <summary>Options the schema files are written with: web defaults, indented, enums as strings.</summary>
    internal static readonly JsonSerializerOptions SerializerOptions;

    internal static readonly JsonSerializerOptions DefaultSerializerOptions;

    internal static JsonSerializerOptions SerializerOptionsCell;

    /// <summary>The finished <c>schema</c> command (options and action).</summary>
    internal static readonly Command FinishedCommand;

    internal static readonly Command SchemaCommand;

    internal static Command SchemaCommandCell;

    internal static readonly Option<string> OutputOption;

    internal static Option<string> OutputOptionCell;

    internal static readonly Option<string> OutputDirOption;

    internal static Option<string> OutputDirOptionCell;

    static McpSchemaStartup()
    {
        // Web defaults give camelCase property names and case-insensitive property matching when
        // reading.
        DefaultSerializerOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);
        // The copy constructor copies the web settings, so turning on indentation here leaves
        // DefaultSerializerOptions unchanged.
        SerializerOptions = new JsonSerializerOptions(DefaultSerializerOptions) { WriteIndented = true };
        // The enum converter must be added before these options are first used to serialize,
        // because JsonSerializerOptions becomes read-only at that point and any later change
        // throws.
        SerializerOptions.Converters.Add(new JsonStringEnumConverter());
        SerializerOptionsCell = SerializerOptions;
        // "-o" is a short alias for --output.
        OutputOption = new Option<string>("--output", "-o") { Description = "Write the whole schema (tools and resources) to this JSON file; stdout when neither --output nor --output-dir is given." };
        OutputOptionCell = OutputOption;
        OutputDirOption = new Option<string>("--output-dir") { Description = "Write one JSON file per section (tools.json, resources.json) and one per item under this directory." };
        OutputDirOptionCell = OutputDirOption;
        SchemaCommand = new Command("schema", "Write the MCP tool and resource schema (names, descriptions, input and result JSON schemas) as JSON.");
        SchemaCommand.Options.Add(OutputOption);
        SchemaCommand.Options.Add(OutputDirOption);
        SchemaCommand.SetAction(McpSchema.handleCommand);
        SchemaCommandCell = SchemaCommand;
        FinishedCommand = SchemaCommand;
    }
}

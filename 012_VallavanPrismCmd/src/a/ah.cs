using System.CommandLine;
using System.Text.Json;
using System.Text.Json.Serialization;
using Vallavan.PrismCmd;

namespace a;

/// <summary>Startup values of <c>Vallavan.PrismCmd.McpSchema</c>: the <c>schema</c> command, its options and JSON options.</summary>
internal static class ah
{
    /// <summary>Options the schema files are written with: web defaults, indented, enums as strings.</summary>
    internal static readonly JsonSerializerOptions fb;

    internal static readonly JsonSerializerOptions fd;

    internal static JsonSerializerOptions fe;

    /// <summary>The finished <c>schema</c> command (options and action).</summary>
    internal static readonly Command ff;

    internal static readonly Command fg;

    internal static Command fh;

    internal static readonly Option<string> fi;

    internal static Option<string> fj;

    internal static readonly Option<string> fk;

    internal static Option<string> fl;

    static ah()
    {
        fd = new JsonSerializerOptions(JsonSerializerDefaults.Web);
        fb = new JsonSerializerOptions(fd) { WriteIndented = true };
        fb.Converters.Add(new JsonStringEnumConverter());
        fe = fb;
        fi = new Option<string>("--output", "-o") { Description = "Write the whole schema (tools and resources) to this JSON file; stdout when neither --output nor --output-dir is given." };
        fj = fi;
        fk = new Option<string>("--output-dir") { Description = "Write one JSON file per section (tools.json, resources.json) and one per item under this directory." };
        fl = fk;
        fg = new Command("schema", "Write the MCP tool and resource schema (names, descriptions, input and result JSON schemas) as JSON.");
        fg.Options.Add(fi);
        fg.Options.Add(fk);
        fg.SetAction(McpSchema.handleCommand);
        fh = fg;
        ff = fg;
    }
}

/*
 * Provides the two preset schema-validation configs and the shared state that schema validation
 * relies on. The public module only forwards to fields of the internal state class. That class's
 * static constructor builds every value once: the presets, a per-tool schema cache, evaluation
 * options in flag and hierarchical output formats, and two keyword sets. Because the presets are
 * built only once, repeated reads of Default or Off return the same instances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Json.Schema;
using ModelContextProtocol.Server;
using ReloadWorkspaceTasks;
using Vallavan.Services.ModelContextProtocol;

namespace Vallavan.Services.ModelContextProtocol {
    public static class McpSchemaValidationConfigModule {
        public static McpSchemaValidationConfig Default {
            get { return SchemaValidationState.DefaultConfig; }
        }

        public static McpSchemaValidationConfig Off {
            get { return SchemaValidationState.OffConfig; }
        }
    }
}

namespace ReloadWorkspaceTasks {
    internal static class SchemaValidationState {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly McpSchemaValidationConfig DefaultConfig;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly McpSchemaValidationConfig OffConfig;

        /// <summary>
        /// Keys are held weakly, so a cached schema entry lives only as long as its tool object and
        /// is dropped when that tool is collected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ConditionalWeakTable<McpServerTool, McpSchemaValidation.CachedSchemas> CachedSchemasByTool;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly EvaluationOptions FlagOptions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static EvaluationOptions FallbackOptions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly EvaluationOptions HierarchicalOptions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static EvaluationOptions SpareOptions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly HashSet<string> SubschemaKeywords;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly HashSet<string> CombinatorKeywords;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SchemaCounter;

        /// <summary>
        /// Runs once, before the first use of any member, so both module properties and the cache
        /// are ready on first access.
        /// </summary>
        static SchemaValidationState() {
            // Checks tool inputs only; outputs are not checked and output failures do not throw unless
            // a caller supplies its own config.
            DefaultConfig = new McpSchemaValidationConfig(
                inputEnabled: true,
                outputEnabled: false,
                outputThrows: false);
            // Every check disabled.
            OffConfig = new McpSchemaValidationConfig(
                inputEnabled: false,
                outputEnabled: false,
                outputThrows: false);
            CachedSchemasByTool = new ConditionalWeakTable<McpServerTool, McpSchemaValidation.CachedSchemas>();
            FallbackOptions = new EvaluationOptions();
            // The format is written into McpSchemaValidation's own options object before it is
            // stored here, so that object evaluates with Flag output, which reports only pass or
            // fail.
            McpSchemaValidation.BasicEvaluationOptions.OutputFormat = OutputFormat.Flag;
            FlagOptions = McpSchemaValidation.BasicEvaluationOptions;
            SpareOptions = new EvaluationOptions();
            // Same pattern with Hierarchical output, which keeps nested per-location results
            // instead of a single flag.
            McpSchemaValidation.DetailedEvaluationOptions.OutputFormat = OutputFormat.Hierarchical;
            HierarchicalOptions = McpSchemaValidation.DetailedEvaluationOptions;
            // The ordinal comparer makes lookups case-sensitive, so "allOf" is a member but
            // "AllOf" is not.
            SubschemaKeywords =
                new[] {"properties", "items", "allOf"}
                    .ToHashSet(comparer: StringComparer.Ordinal);
            // Holds the combinators where a value may match one or several branches, while allOf
            // sits with the subschema keywords above.
            CombinatorKeywords =
                new[] {"oneOf", "anyOf"}
                    .ToHashSet(comparer: StringComparer.Ordinal);
        }
    }
}

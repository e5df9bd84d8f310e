/*
 * Four immutable option records bundle what a dependency report needs. Options pairs a workspace
 * symbol index with a dependency writer and a report header. CsvOptions, XmlOptions and SqlOptions
 * each add a workspace source and a symbol index to an output target: a file name for CSV and XML,
 * a connection string for SQL. Each record stores its constructor arguments in internal readonly
 * fields and exposes them through getter-only properties.
 */
namespace IxdaRio.Reporting;

using System;
using System.Diagnostics.CodeAnalysis;
using Vallavan.Index;
using Vallavan.Workspace;

public static partial class ObjectDependenciesReport
{
    /// <summary>
    /// Serializable marks the record for field-based serialization, so the three internal fields
    /// are what gets written, not the properties that wrap them.
    /// </summary>
    [Serializable]
    public sealed record Options
    {
        /// <summary>
        /// Internal lets code in the same assembly read these fields directly, and readonly fixes
        /// them once the constructor has run.
        /// </summary>
        internal readonly WorkspaceSymbolIndex symbolIndex;
        internal readonly IObjectDependencyWriter dependencyWriter;
        internal readonly PrismReportHeader reportHeader;

        /// <summary>
        /// DynamicDependency keeps every field and property of Options when the app is trimmed, so
        /// code that reaches them by reflection (such as a serializer) still finds them. Removing
        /// it can make trimmed builds drop members that nothing references vallavanly.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Options))]
        public Options(WorkspaceSymbolIndex symbols, IObjectDependencyWriter writer, PrismReportHeader header)
        {
            symbolIndex = symbols;
            dependencyWriter = writer;
            reportHeader = header;
        }

        /// <summary>
        /// The properties are getter-only, so a with expression cannot replace any value here; a
        /// different value needs a new instance built through the constructor.
        /// </summary>
        public WorkspaceSymbolIndex Symbols => symbolIndex;
        public IObjectDependencyWriter Writer => dependencyWriter;
        public PrismReportHeader Header => reportHeader;
    }

    /// <summary>
    /// CsvOptions has the same shape as XmlOptions, but record equality also compares the runtime
    /// type, so a CsvOptions never equals an XmlOptions holding the same values.
    /// </summary>
    [Serializable]
    public sealed record CsvOptions
    {
        internal readonly string outputPath;
        internal readonly WorkspaceSourceRef sourceRef;
        internal readonly WorkspaceSymbolIndex symbolIndex;

        /// <summary>
        /// The attribute names CsvOptions here, so this type's own fields and properties are kept
        /// when the app is trimmed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CsvOptions))]
        public CsvOptions(string fileName, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols)
        {
            outputPath = fileName;
            sourceRef = workspaceSource;
            symbolIndex = symbols;
        }

        public string FileName => outputPath;
        public WorkspaceSourceRef WorkspaceSource => sourceRef;
        public WorkspaceSymbolIndex Symbols => symbolIndex;
    }

    [Serializable]
    public sealed record XmlOptions
    {
        internal readonly string outputPath;
        internal readonly WorkspaceSourceRef sourceRef;
        internal readonly WorkspaceSymbolIndex symbolIndex;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XmlOptions))]
        public XmlOptions(string fileName, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols)
        {
            outputPath = fileName;
            sourceRef = workspaceSource;
            symbolIndex = symbols;
        }

        public string FileName => outputPath;
        public WorkspaceSourceRef WorkspaceSource => sourceRef;
        public WorkspaceSymbolIndex Symbols => symbolIndex;
    }

    /// <summary>
    /// The generated ToString of a record prints its public properties, so ConnectionString appears
    /// in the text of a SqlOptions.
    /// </summary>
    [Serializable]
    public sealed record SqlOptions
    {
        internal readonly string connectionText;
        internal readonly WorkspaceSourceRef sourceRef;
        internal readonly WorkspaceSymbolIndex symbolIndex;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SqlOptions))]
        public SqlOptions(string connectionString, WorkspaceSourceRef workspaceSource, WorkspaceSymbolIndex symbols)
        {
            connectionText = connectionString;
            sourceRef = workspaceSource;
            symbolIndex = symbols;
        }

        public string ConnectionString => connectionText;
        public WorkspaceSourceRef WorkspaceSource => sourceRef;
        public WorkspaceSymbolIndex Symbols => symbolIndex;
    }
}

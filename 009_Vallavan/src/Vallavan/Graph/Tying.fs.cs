/*
 * Holds immutable data types used by the code graph service: a configuration record, a query
 * exception, a JSON converter for node ids, and two analysis result rows.
 * CodeGraphServiceConfiguration gathers everything a service instance starts with, and its shorter
 * constructor fills the separate loader and server runtime settings from one value and supplies a
 * default flow detail and logger. CommitAnalysisResult and RimdAnalysisResult compare, hash and
 * order by their fields, so equal rows collapse in sets and dictionaries and can be sorted.
 * AlNodeIdJsonConverter turns long node ids into URI strings in JSON and back. Every field is
 * assigned only in a constructor, so no call order matters beyond building a value before reading
 * it.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Graph
{
    /// <summary>
    /// Equality and hashing cover all eight fields, the logger included, so two configurations
    /// built with different logger objects compare unequal unless the logger type's own Equals says
    /// otherwise.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class CodeGraphServiceConfiguration : IEquatable<CodeGraphServiceConfiguration>, IStructuralEquatable
    {
        /// <summary>
        /// Backing fields are hidden from the debugger with DebuggerBrowsable(Never), so watch
        /// windows show the public properties instead of listing each value twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::System.Ulid serviceIdValue;

        /// <summary>
        /// May be null: hashing maps a null path to 0, and equality uses string.Equals, which
        /// treats two nulls as equal and compares other paths ordinally and case-sensitively.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string workspacePathValue;

        /// <summary>
        /// Compared and hashed through its own Equals and GetHashCode overloads, so that type's
        /// definition of equality decides whether two configurations match on this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkspaceCodeGraphIndex workspaceGraphIndexValue;

        /// <summary>
        /// An F# option where None is represented as null; the generic hash and equality helpers
        /// used below accept that null, so None is a valid value here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings> loaderJavaRuntimeSettingsValue;

        /// <summary>
        /// Kept apart from the loader settings so the two can differ; the five-argument constructor
        /// passes the same option to both.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings> serverJavaRuntimeSettingsValue;

        /// <summary>
        /// The five-argument constructor sets this to FlowDetail.Procedural; only the full
        /// constructor lets a caller choose another value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Graph.FlowDetail flowDetailValue;

        /// <summary>
        /// Joins equality and hashing through its own comparer-taking Equals and GetHashCode
        /// overloads, like the graph index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Graph.CodeGraphStartupData startupDataValue;

        /// <summary>
        /// Part of equality and hashing even though it carries no data of the configuration itself;
        /// the five-argument constructor fills it from Serilog's static Log.Logger as it stands at
        /// construction time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Serilog.ILogger loggerValue;

        /// <summary>
        /// The Field index in CompilationMapping records declaration order (0 through 7), which F#
        /// reflection and %A printing use to list record fields in order.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public global::System.Ulid ServiceId
        {
            [DebuggerNonUserCode]
            get { return serviceIdValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string WorkspacePath
        {
            [DebuggerNonUserCode]
            get { return workspacePathValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public WorkspaceCodeGraphIndex WorkspaceGraphIndex
        {
            [DebuggerNonUserCode]
            get { return workspaceGraphIndexValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings> LoaderJavaRuntimeSettings
        {
            [DebuggerNonUserCode]
            get { return loaderJavaRuntimeSettingsValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings> ServerJavaRuntimeSettings
        {
            [DebuggerNonUserCode]
            get { return serverJavaRuntimeSettingsValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public global::Vallavan.Graph.FlowDetail FlowDetail
        {
            [DebuggerNonUserCode]
            get { return flowDetailValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public global::Vallavan.Graph.CodeGraphStartupData StartupData
        {
            [DebuggerNonUserCode]
            get { return startupDataValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
        public global::Serilog.ILogger Logger
        {
            [DebuggerNonUserCode]
            get { return loggerValue; }
        }

        /// <summary>
        /// DynamicDependency keeps every field and property of this type when the app is trimmed,
        /// so reflection-based uses such as %+A printing still find them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.CodeGraphServiceConfiguration))]
        public CodeGraphServiceConfiguration(global::System.Ulid serviceId, string workspacePath, global::Vallavan.Graph.WorkspaceCodeGraphIndex workspaceGraphIndex, FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings> loaderJavaRuntimeSettings, FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings> serverJavaRuntimeSettings, global::Vallavan.Graph.FlowDetail flowDetail, global::Vallavan.Graph.CodeGraphStartupData startupData, global::Serilog.ILogger logger)
        {
            // Arguments are stored exactly as given, with no null or range checks; passing None
            // for both runtime settings is accepted.
            serviceIdValue = serviceId;
            workspacePathValue = workspacePath;
            workspaceGraphIndexValue = workspaceGraphIndex;
            loaderJavaRuntimeSettingsValue = loaderJavaRuntimeSettings;
            serverJavaRuntimeSettingsValue = serverJavaRuntimeSettings;
            flowDetailValue = flowDetail;
            startupDataValue = startupData;
            loggerValue = logger;
        }

        /// <summary>
        /// One runtime setting for both the loader and the server, procedural flow detail and the
        /// global logger.
        /// </summary>
        public CodeGraphServiceConfiguration(global::System.Ulid serviceId, string workspacePath, global::Vallavan.Graph.WorkspaceCodeGraphIndex workspaceGraphIndex, FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings> javaRuntimeSettings, global::Vallavan.Graph.CodeGraphStartupData startupData)
            : this(serviceId, workspacePath, workspaceGraphIndex, javaRuntimeSettings, javaRuntimeSettings, global::Vallavan.Graph.FlowDetail.Procedural, startupData, global::Serilog.Log.Logger)
        {
        }

        /// <summary>
        /// "%+A" prints the record structurally with field names, and the + flag also includes
        /// non-public members; nested values such as the logger are printed with the same
        /// formatter.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CodeGraphServiceConfiguration, string>>(new PrintfFormat<FSharpFunc<CodeGraphServiceConfiguration, string>, Unit, string, string, CodeGraphServiceConfiguration>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds the fields from last to first (logger first, service id last), each step computing
        /// constant + fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2); the arithmetic is unchecked,
        /// so large sums wrap around instead of throwing.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            {
                var structural = (CodeGraphServiceConfiguration)this;
                // In a normal instance call this is non-null, so the 0 branch is not reached that
                // way.
                if ((structural != null))
                {
                    int num = 0;
                    // With num starting at 0 both shift terms are 0, so the first step is just the
                    // constant plus the logger's hash; a logger hash of 10 gives -1640531527 + 10
                    // = -1640531517.
                    num = 0 + (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Serilog.ILogger>(comp, structural.loggerValue) + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (structural.startupDataValue.GetHashCode(comp) + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (structural.flowDetailValue.GetHashCode(comp) + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings>>(comp, structural.serverJavaRuntimeSettingsValue) + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings>>(comp, structural.loaderJavaRuntimeSettingsValue) + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (structural.workspaceGraphIndexValue.GetHashCode(comp) + ((int)((uint)num << 6) + (num >> 2))));
                    // The path uses string.GetHashCode directly rather than the comparer passed
                    // in, and .NET randomizes string hashes per process, so these hash values must
                    // not be stored or compared across runs.
                    num = 0 + (-1640531527 + ((structural.workspacePathValue == null ? 0 : structural.workspacePathValue.GetHashCode()) + ((int)((uint)num << 6) + (num >> 2))));
                    // The service id is mixed in last, so its hash is added unshifted on top of
                    // everything folded before it.
                    num = 0 + (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Ulid>(comp, structural.serviceIdValue) + ((int)((uint)num << 6) + (num >> 2))));
                    return num;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Uses F#'s GenericEqualityComparer so that the parameterless hash agrees with the
        /// parameterless Equals when the value is used as a dictionary or set key.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the fields in declaration order and returns false at the first mismatch, so the
        /// logger is compared only when the other seven already match.
        /// </summary>
        public bool Equals(CodeGraphServiceConfiguration obj, IEqualityComparer comp)
        {
            {
                var structural = (CodeGraphServiceConfiguration)this;
                // The else branch makes two null references equal and a null this unequal to any
                // real configuration.
                if ((structural != null))
                {
                    if ((obj != null))
                    {
                        var structural2 = (CodeGraphServiceConfiguration)obj;
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Ulid>(comp, structural.serviceIdValue, structural2.serviceIdValue))
                        {
                            // Static string.Equals compares ordinally and case-sensitively, so
                            // "C:/Ws" and "c:/ws" are different workspaces.
                            if (string.Equals(structural.workspacePathValue, structural2.workspacePathValue))
                            {
                                if (structural.workspaceGraphIndexValue.Equals(structural2.workspaceGraphIndexValue, comp))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings>>(comp, structural.loaderJavaRuntimeSettingsValue, structural2.loaderJavaRuntimeSettingsValue))
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings>>(comp, structural.serverJavaRuntimeSettingsValue, structural2.serverJavaRuntimeSettingsValue))
                                        {
                                            if (structural.flowDetailValue.Equals(structural2.flowDetailValue, comp))
                                            {
                                                if (structural.startupDataValue.Equals(structural2.startupDataValue, comp))
                                                {
                                                    // All earlier fields matched, so the logger
                                                    // comparison alone decides the result.
                                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Serilog.ILogger>(comp, structural.loggerValue, structural2.loggerValue);
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // A null argument never equals a non-null configuration.
                        return false;
                    }
                }
                else
                {
                    return (obj == null);
                }
            }
        }

        /// <summary>
        /// Returns false for null and for objects of any other type instead of throwing, then hands
        /// off to the typed comparer overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var structural = obj as CodeGraphServiceConfiguration;
            if ((structural != null))
            {
                var structural2 = structural;
                return Equals(structural2, comp);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The IEquatable path used by default comparers walks the same fields in the same order,
        /// but uses the ER form of generic equality and each field's parameterless Equals instead
        /// of a supplied comparer.
        /// </summary>
        public bool Equals(CodeGraphServiceConfiguration obj)
        {
            {
                var structural = (CodeGraphServiceConfiguration)this;
                if ((structural != null))
                {
                    if ((obj != null))
                    {
                        var structural2 = (CodeGraphServiceConfiguration)obj;
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Ulid>(structural.serviceIdValue, structural2.serviceIdValue))
                        {
                            if (string.Equals(structural.workspacePathValue, structural2.workspacePathValue))
                            {
                                if (structural.workspaceGraphIndexValue.Equals(structural2.workspaceGraphIndexValue))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings>>(structural.loaderJavaRuntimeSettingsValue, structural2.loaderJavaRuntimeSettingsValue))
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::Vallavan.Graph.JavaRuntimeSettings>>(structural.serverJavaRuntimeSettingsValue, structural2.serverJavaRuntimeSettingsValue))
                                        {
                                            if (structural.flowDetailValue.Equals(structural2.flowDetailValue))
                                            {
                                                if (structural.startupDataValue.Equals(structural2.startupDataValue))
                                                {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Serilog.ILogger>(structural.loggerValue, structural2.loggerValue);
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return (obj == null);
                }
            }
        }

        /// <summary>
        /// Pairs with the parameterless GetHashCode; any object that is not a
        /// CodeGraphServiceConfiguration, including null, gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var structural = obj as CodeGraphServiceConfiguration;
            if ((structural != null))
            {
                var structural2 = structural;
                return Equals(structural2);
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Carries the text of the query that failed next to the message; the inner exception is an F#
    /// option passed straight to the base type, with None meaning there is no inner exception.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public class CodeGraphServiceQueryException : CodeGraphServiceException
    {
        /// <summary>
        /// Stored as given, without checks, so it may be null or empty.
        /// </summary>
        internal string query;

        public CodeGraphServiceQueryException(string message, string query, FSharpOption<Exception> innerException)
            : base(message, innerException)
        {
            this.query = query;
        }

        /// <summary>
        /// Read-only; set only through the constructor.
        /// </summary>
        public string Query
        {
            get { return query; }
        }
    }

    /// <summary>
    /// Reads a graph node id into a long from a JSON string holding a URI, and writes it back as
    /// that URI.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.SealedAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public sealed class AlNodeIdJsonConverter : JsonConverter<long>
    {
        /// <summary>
        /// Reads the current token as a string, passes it to MatchNodeId, and returns the long
        /// carried by the case with tag 1; any other result throws.
        /// </summary>
        public override long Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // GetString returns null for a JSON null and throws InvalidOperationException for a
            // number or other non-string token, so ids must arrive as JSON strings.
            string text = reader.GetString();
            var matchValue = RdfUriActivePatterns.MatchNodeId(text);
            if (matchValue.Tag == 1)
            {
                long id = matchValue.Item;
                return id;
            }
            else
            {
                // This is a plain System.Exception, not a JsonException, so handlers that catch
                // only JSON errors will not catch a bad node id; the rejected text is included in
                // the message.
                throw new global::System.Exception("Invalid node id " + text);
            }
        }

        /// <summary>
        /// Writes the id as a JSON string: the AlNode namespace URI followed by the decimal id.
        /// </summary>
        public override void Write(Utf8JsonWriter writer, long value, JsonSerializerOptions options)
        {
            // InvariantCulture keeps the digits and minus sign independent of the current culture,
            // so 42 is written as the prefix plus "42" and -7 as the prefix plus "-7" on every
            // machine.
            writer.WriteStringValue(RdfNamespaces.AlNode.uri + value.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// A three-field result row whose equality, hash and ordering all use the fields directly;
    /// ordering is lexicographic by object symbol, then node id, then local key.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class CommitAnalysisResult : IEquatable<CommitAnalysisResult>, IStructuralEquatable, IComparable<CommitAnalysisResult>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int proceduralObjectSymbolValue;

        /// <summary>
        /// A 64-bit id; the hash folds its two 32-bit halves together, while comparison and
        /// equality use the full value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal long proceduralNodeIdValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int proceduralLocalKeyValue;

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public int ProceduralObjectSymbol
        {
            [DebuggerNonUserCode]
            get { return proceduralObjectSymbolValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public long ProceduralNodeId
        {
            [DebuggerNonUserCode]
            get { return proceduralNodeIdValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public int ProceduralLocalKey
        {
            [DebuggerNonUserCode]
            get { return proceduralLocalKeyValue; }
        }

        /// <summary>
        /// Keeps every field and property when trimming, as on the configuration type, so
        /// reflection-based printing still sees them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.CommitAnalysisResult))]
        public CommitAnalysisResult(int proceduralObjectSymbol, long proceduralNodeId, int proceduralLocalKey)
        {
            // Stores the three values as given; zero and negative values are accepted.
            proceduralObjectSymbolValue = proceduralObjectSymbol;
            proceduralNodeIdValue = proceduralNodeId;
            proceduralLocalKeyValue = proceduralLocalKey;
        }

        /// <summary>
        /// Prints the record with field names through the "%+A" format, the same way the
        /// configuration does.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CommitAnalysisResult, string>>(new PrintfFormat<FSharpFunc<CommitAnalysisResult, string>, Unit, string, string, CommitAnalysisResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic: for (1, 5, 9) against (1, 7, 0) the object symbols tie, node id 5 is less
        /// than 7, so the result is negative and the local keys are never looked at.
        /// </summary>
        public int CompareTo(CommitAnalysisResult obj)
        {
            {
                var structural = (CommitAnalysisResult)this;
                if ((structural != null))
                {
                    if ((obj != null))
                    {
                        var structural2 = (CommitAnalysisResult)obj;
                        int num = Operators.Compare(structural.proceduralObjectSymbolValue, structural2.proceduralObjectSymbolValue);
                        if ((num != 0))
                        {
                            return num;
                        }
                        else
                        {
                            int num2 = Operators.Compare(structural.proceduralNodeIdValue, structural2.proceduralNodeIdValue);
                            if ((num2 != 0))
                            {
                                return num2;
                            }
                            else
                            {
                                return Operators.Compare(structural.proceduralLocalKeyValue, structural2.proceduralLocalKeyValue);
                            }
                        }
                    }
                    else
                    {
                        // A non-null row sorts after null, so comparing against a null argument
                        // gives 1.
                        return 1;
                    }
                }
                else
                {
                    // Two nulls compare as 0, and a null this against a real row gives -1, keeping
                    // null first in any order.
                    if ((obj != null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; a null argument
        /// casts to null and so gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((CommitAnalysisResult)obj);
        }

        /// <summary>
        /// Ignores the supplied comparer and gives the same order as the typed CompareTo, working
        /// out each field as -1, 0 or 1 with a less-or-equal test followed by an equality test.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before any null check, so an argument of another type throws here,
            // while null passes through to the null branches.
            var structural = (CommitAnalysisResult)obj;
            {
                var structural2 = (CommitAnalysisResult)this;
                if ((structural2 != null))
                {
                    if ((structural != null))
                    {
                        var structural3 = (CommitAnalysisResult)structural;
                        // For symbols 3 and 5, less-or-equal holds and equality fails, giving -1;
                        // for 5 and 3, less-or-equal fails, giving 1; equal symbols give 0 and
                        // move on to the node id.
                        int num = LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<int>(structural2.proceduralObjectSymbolValue, structural3.proceduralObjectSymbolValue) ? LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<int>(structural2.proceduralObjectSymbolValue, structural3.proceduralObjectSymbolValue) ? 0 : -1 : 1;
                        if ((num != 0))
                        {
                            return num;
                        }
                        else
                        {
                            int num2 = LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<long>(structural2.proceduralNodeIdValue, structural3.proceduralNodeIdValue) ? LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<long>(structural2.proceduralNodeIdValue, structural3.proceduralNodeIdValue) ? 0 : -1 : 1;
                            if ((num2 != 0))
                            {
                                return num2;
                            }
                            else
                            {
                                return LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<int>(structural2.proceduralLocalKeyValue, structural3.proceduralLocalKeyValue) ? LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<int>(structural2.proceduralLocalKeyValue, structural3.proceduralLocalKeyValue) ? 0 : -1 : 1;
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((structural != null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Folds the fields from last to first (local key, node id, object symbol) with the same
        /// shift-and-add step as the configuration; the comparer is not used because every field is
        /// a plain integer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            {
                var structural = (CommitAnalysisResult)this;
                if ((structural != null))
                {
                    int num = 0;
                    // Starting from 0, a local key of 0 leaves num at exactly -1640531527 before
                    // the node id is mixed in.
                    num = 0 + (-1640531527 + (structural.proceduralLocalKeyValue + ((int)((uint)num << 6) + (num >> 2))));
                    // The long is reduced to 32 bits by XOR-ing its low and high halves:
                    // 4294967298 has low half 2 and high half 1, giving 3, while -1 gives -1 XOR
                    // -1 = 0, the same as an id of 0.
                    num = 0 + (-1640531527 + (((int)(structural.proceduralNodeIdValue) ^ (int)(structural.proceduralNodeIdValue >> 32)) + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (structural.proceduralObjectSymbolValue + ((int)((uint)num << 6) + (num >> 2))));
                    return num;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Uses the same comparer as the other record types, so this hash agrees with the
        /// parameterless Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the three integers with == and ignores the comparer, so it always agrees with
        /// the typed Equals.
        /// </summary>
        public bool Equals(CommitAnalysisResult obj, IEqualityComparer comp)
        {
            {
                var structural = (CommitAnalysisResult)this;
                if ((structural != null))
                {
                    if ((obj != null))
                    {
                        var structural2 = (CommitAnalysisResult)obj;
                        if (structural.proceduralObjectSymbolValue == structural2.proceduralObjectSymbolValue)
                        {
                            if (structural.proceduralNodeIdValue == structural2.proceduralNodeIdValue)
                            {
                                return structural.proceduralLocalKeyValue == structural2.proceduralLocalKeyValue;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return (obj == null);
                }
            }
        }

        /// <summary>
        /// Null and objects of other types give false; only a CommitAnalysisResult reaches the
        /// field comparison.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var thisObj = this;
            var structural = obj as CommitAnalysisResult;
            if ((structural != null))
            {
                var structural2 = structural;
                return thisObj.Equals(structural2, comp);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Short-circuits in field order: a differing object symbol returns false before the node
        /// id or local key are read.
        /// </summary>
        public bool Equals(CommitAnalysisResult obj)
        {
            {
                var structural = (CommitAnalysisResult)this;
                if ((structural != null))
                {
                    if ((obj != null))
                    {
                        var structural2 = (CommitAnalysisResult)obj;
                        if (structural.proceduralObjectSymbolValue == structural2.proceduralObjectSymbolValue)
                        {
                            if (structural.proceduralNodeIdValue == structural2.proceduralNodeIdValue)
                            {
                                return structural.proceduralLocalKeyValue == structural2.proceduralLocalKeyValue;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return (obj == null);
                }
            }
        }

        /// <summary>
        /// Same type test as the comparer overload, then the field-by-field check; pairs with the
        /// parameterless GetHashCode.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var structural = obj as CommitAnalysisResult;
            if ((structural != null))
            {
                var structural2 = structural;
                return Equals(structural2);
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// A four-field result row whose equality and hashing use all four fields here, while both
    /// orderings are computed by methods of GraphResultComparers, so the sort rules are defined
    /// there.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class RimdAnalysisResult : IEquatable<RimdAnalysisResult>, IStructuralEquatable, IComparable<RimdAnalysisResult>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int proceduralObjectSymbolValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int proceduralLocalKeyValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int discoveryObjectSymbolValue;

        /// <summary>
        /// Cast to int in the hash, so its integer value is what enters the hash; equality compares
        /// it with ==.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::Vallavan.Graph.NodeLabel discoveryTypeValue;

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public int ProceduralObjectSymbol
        {
            [DebuggerNonUserCode]
            get { return proceduralObjectSymbolValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public int ProceduralLocalKey
        {
            [DebuggerNonUserCode]
            get { return proceduralLocalKeyValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public int DiscoveryObjectSymbol
        {
            [DebuggerNonUserCode]
            get { return discoveryObjectSymbolValue; }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public global::Vallavan.Graph.NodeLabel DiscoveryType
        {
            [DebuggerNonUserCode]
            get { return discoveryTypeValue; }
        }

        /// <summary>
        /// Keeps fields and properties for reflection when trimming, as on the other record types.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.RimdAnalysisResult))]
        public RimdAnalysisResult(int proceduralObjectSymbol, int proceduralLocalKey, int discoveryObjectSymbol, global::Vallavan.Graph.NodeLabel discoveryType)
        {
            // Stores the four values as given, without checks.
            proceduralObjectSymbolValue = proceduralObjectSymbol;
            proceduralLocalKeyValue = proceduralLocalKey;
            discoveryObjectSymbolValue = discoveryObjectSymbol;
            discoveryTypeValue = discoveryType;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RimdAnalysisResult, string>>(new PrintfFormat<FSharpFunc<RimdAnalysisResult, string>, Unit, string, string, RimdAnalysisResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null handling is done here (null sorts first), and only two non-null rows are handed to
        /// CompareRimdResults, always with null as the third argument.
        /// </summary>
        public int CompareTo(RimdAnalysisResult obj)
        {
            {
                var structural = (RimdAnalysisResult)this;
                if ((structural != null))
                {
                    if ((obj != null))
                    {
                        return global::Support.GraphResultComparers.CompareRimdResults(structural, obj, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((obj != null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for other types; null becomes a null row and so
        /// compares as 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((RimdAnalysisResult)obj);
        }

        /// <summary>
        /// Calls CompareRimdResultsOrdinal rather than the CompareRimdResults used by the typed
        /// CompareTo, so the two entry points can order differently if those functions differ; the
        /// comparer argument is not passed on.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var structural = (RimdAnalysisResult)obj;
            {
                var structural2 = (RimdAnalysisResult)this;
                if ((structural2 != null))
                {
                    if ((structural != null))
                    {
                        var structural3 = (RimdAnalysisResult)structural;
                        return global::Support.GraphResultComparers.CompareRimdResultsOrdinal(structural2, structural3, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((structural != null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Folds discovery type, discovery symbol, local key and then object symbol with the shared
        /// shift-and-add step; for a discovery type whose integer value is 2 the first step gives
        /// -1640531527 + 2 = -1640531525.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            {
                var structural = (RimdAnalysisResult)this;
                if ((structural != null))
                {
                    int num = 0;
                    num = 0 + (-1640531527 + ((int)structural.discoveryTypeValue + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (structural.discoveryObjectSymbolValue + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (structural.proceduralLocalKeyValue + ((int)((uint)num << 6) + (num >> 2))));
                    num = 0 + (-1640531527 + (structural.proceduralObjectSymbolValue + ((int)((uint)num << 6) + (num >> 2))));
                    return num;
                }
                else
                {
                    return 0;
                }
            }
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the four fields with == in declaration order and ignores the comparer; a null
        /// argument gives false.
        /// </summary>
        public bool Equals(RimdAnalysisResult obj, IEqualityComparer comp)
        {
            {
                var structural = (RimdAnalysisResult)this;
                if ((structural != null))
                {
                    if ((obj != null))
                    {
                        var structural2 = (RimdAnalysisResult)obj;
                        if (structural.proceduralObjectSymbolValue == structural2.proceduralObjectSymbolValue)
                        {
                            if (structural.proceduralLocalKeyValue == structural2.proceduralLocalKeyValue)
                            {
                                if (structural.discoveryObjectSymbolValue == structural2.discoveryObjectSymbolValue)
                                {
                                    return structural.discoveryTypeValue == structural2.discoveryTypeValue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Two nulls are equal; a null this never equals a real row.
                    return (obj == null);
                }
            }
        }

        /// <summary>
        /// Returns false for null or any other type, otherwise uses the typed comparer overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var thisObj = this;
            var structural = obj as RimdAnalysisResult;
            if ((structural != null))
            {
                var structural2 = structural;
                return thisObj.Equals(structural2, comp);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same field-by-field check as the comparer overload; this is the method default equality
        /// comparers call through IEquatable.
        /// </summary>
        public bool Equals(RimdAnalysisResult obj)
        {
            {
                var structural = (RimdAnalysisResult)this;
                if ((structural != null))
                {
                    if ((obj != null))
                    {
                        var structural2 = (RimdAnalysisResult)obj;
                        if (structural.proceduralObjectSymbolValue == structural2.proceduralObjectSymbolValue)
                        {
                            if (structural.proceduralLocalKeyValue == structural2.proceduralLocalKeyValue)
                            {
                                if (structural.discoveryObjectSymbolValue == structural2.discoveryObjectSymbolValue)
                                {
                                    return structural.discoveryTypeValue == structural2.discoveryTypeValue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return (obj == null);
                }
            }
        }

        /// <summary>
        /// Pairs with the parameterless GetHashCode, which hashes the same four fields, so equal
        /// rows always produce equal hashes.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var structural = obj as RimdAnalysisResult;
            if ((structural != null))
            {
                var structural2 = structural;
                return Equals(structural2);
            }
            else
            {
                return false;
            }
        }
    }
}

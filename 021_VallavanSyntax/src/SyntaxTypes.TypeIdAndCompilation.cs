/*
 * Holds the shared building blocks of the syntax layer that the table, page and method code refers
 * to. TypeId names the AL data types. Each BuiltInFunctionDefinition describes one built-in method
 * and is stamped with a sequence number from a process-wide counter. CompilationUnitPosition is a
 * start/end offset pair that orders by start, then end. PrecompilationState is a two-valued lexer
 * mode backed by exactly two shared instances. CalcFilterField is the field reference inside a
 * CalcFormula FIELD filter. Every instance field is readonly, so the static counter is the only
 * mutable state here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// The AL data types, as named in the built-in method catalog.
    /// </summary>
    [Serializable]
    public enum TypeId
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, which is alphabetical here.
        /// Inserting a name therefore shifts the number of every later member, and anything that
        /// stores or compares these numbers would then read a different type.
        /// </summary>
        Action,
        BigInteger,
        BigText,
        Blob,
        Boolean,
        Byte,
        Char,
        ClientType,
        Code,
        Codeunit,
        Cookie,
        Database,
        DataClassification,
        DataScope,
        DataTransfer,
        Date,
        DateFormula,
        DateTime,
        Decimal,
        DefaultLayout,
        Dialog,
        Dictionary,
        DotNet,
        Duration,
        Enum,
        ErrorInfo,
        ErrorType,
        ExecutionContext,
        ExecutionMode,
        FieldClass,
        FieldRef,
        FieldType,
        File,
        FileUpload,
        FilterPageBuilder,
        Guid,
        HttpClient,
        HttpContent,
        HttpHeaders,
        HttpRequestMessage,
        HttpRequestType,
        HttpResponseMessage,
        InStream,
        Integer,
        IsolationLevel,
        JsonArray,
        JsonObject,
        JsonToken,
        JsonValue,
        KeyRef,
        Label,
        List,
        Media,
        MediaSet,
        ModuleDependencyInfo,
        ModuleInfo,
        Notification,
        NotificationScope,
        ObjectType,
        Option,
        OutStream,
        Page,
        PageBackgroundTaskErrorLevel,
        PageStyle,
        PromptMode,
        Query,
        Record,
        RecordId,
        RecordRef,
        Report,
        ReportFormat,
        SecretText,
        SecurityFilter,
        Session,
        SessionSettings,
        System,
        TableConnectionType,
        TestHttpRequestMessage,
        TestHttpResponseMessage,
        TestPage,
        TestPermissions,
        TestRequestPage,
        Text,
        TextBuilder,
        TextConst,
        TextEncoding,
        Time,
        TransactionModel,
        TransactionType,
        Variant,
        Verbosity,
        Version,
        WebServiceActionContext,
        WebServiceActionResultCode,
        XmlAttribute,
        XmlAttributeCollection,
        XmlCData,
        XmlComment,
        XmlDeclaration,
        XmlDocument,
        XmlDocumentType,
        XmlElement,
        XmlNamespaceManager,
        XmlNameTable,
        XmlNode,
        XmlNodeList,
        XmlPort,
        XmlProcessingInstruction,
        XmlReadOptions,
        XmlText,
        XmlWriteOptions,
    }

    /// <summary>
    /// One built-in method: its name, owning type, documentation link and return type.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{TypeId}.{Name}")]
    public sealed partial class BuiltInFunctionDefinition
    {
        /// <summary>
        /// One counter is shared by every definition in the process, and the constructor is its
        /// only writer.
        /// </summary>
        private static int lastIndex;

        internal readonly string name;
        internal readonly TypeId typeId;
        internal readonly string parameters;
        internal readonly FSharpOption<TypeDefinition> returnType;
        /// <summary>Unique per definition, so one definition filed under several names is found once.</summary>
        internal readonly int index;

        public BuiltInFunctionDefinition(string name, TypeId typeId, string parameters, FSharpOption<TypeDefinition> returnType)
        {
            this.name = name;
            this.typeId = typeId;
            this.parameters = parameters;
            this.returnType = returnType;
            // Interlocked.Increment is atomic, so definitions built on different threads still get
            // distinct indexes. The first definition gets 1, and past int.MaxValue the counter
            // wraps to int.MinValue. Equality is not overridden, so two definitions with the same
            // name and type differ by index and also compare by reference.
            index = Interlocked.Increment(ref lastIndex);
        }

        public string Name => name;
        public TypeId TypeId => typeId;
        public string Parameters => parameters;
        public FSharpOption<TypeDefinition> ReturnType => returnType;
        /// <summary>
        /// For typeId Record and name "Get" this returns "Record.Get", the same form the
        /// DebuggerDisplay shows.
        /// </summary>
        public override string ToString() => $"{typeId}.{name}";
    }

    /// <summary>
    /// Start and end character offsets of a token in its compilation unit.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("[{StartOffset}..{EndOffset}]")]
    public readonly struct CompilationUnitPosition : IEquatable<CompilationUnitPosition>, IComparable<CompilationUnitPosition>, IComparable
    {
        internal readonly int startOffset;
        internal readonly int endOffset;

        public CompilationUnitPosition(int startOffset, int endOffset)
        {
            this.startOffset = startOffset;
            this.endOffset = endOffset;
        }

        public int StartOffset => startOffset;
        public int EndOffset => endOffset;
        /// <summary>The start offset: the key that puts directives in source order.</summary>
        public int Value => startOffset;
        /// <summary>
        /// Value, Offset and abg all return startOffset. Only Equals, GetHashCode and CompareTo
        /// look at endOffset, so two positions with the same start can agree on these accessors yet
        /// still be unequal.
        /// </summary>
        public int Offset => startOffset;
        internal int abg => startOffset;

        public bool Equals(CompilationUnitPosition other) => startOffset == other.startOffset && endOffset == other.endOffset;
        public override bool Equals(object obj) => obj is CompilationUnitPosition p && Equals(p);
        public override int GetHashCode() => HashCode.Combine(startOffset, endOffset);
        /// <summary>
        /// Orders by start, then by end: [5..9] sorts before [5..12], which sorts before [6..7].
        /// </summary>
        public int CompareTo(CompilationUnitPosition other)
        {
            var c = startOffset.CompareTo(other.startOffset);
            return c != 0 ? c : endOffset.CompareTo(other.endOffset);
        }
        /// <summary>
        /// The unboxing cast throws InvalidCastException for an argument that is not a position,
        /// and NullReferenceException for null.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((CompilationUnitPosition)obj);
        public int CompareTo(CompilationUnitPosition other, IComparer comp) => CompareTo(other);
        public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
        public override string ToString() => $"[{startOffset}..{endOffset}]";
    }

    /// <summary>
    /// Whether the lexer skips text (inactive conditional branch) or tokenizes it.
    /// </summary>
    [Serializable]
    public sealed class PrecompilationState : IEquatable<PrecompilationState>, IStructuralEquatable, IComparable<PrecompilationState>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These values are the Tag of the two instances, so Skip (0) sorts before Tokenize (1).
        /// </summary>
        public static class Tags
        {
            public const int Skip = 0;
            public const int Tokenize = 1;
        }

        private readonly int tag;
        /// <summary>
        /// The constructor is private and only the two static properties call it, so exactly two
        /// instances exist and reference equality agrees with Equals.
        /// </summary>
        private PrecompilationState(int tag) { this.tag = tag; }

        public static PrecompilationState Skip { get; } = new(Tags.Skip);
        public static PrecompilationState Tokenize { get; } = new(Tags.Tokenize);

        public int Tag => tag;
        public bool IsSkip => tag == Tags.Skip;
        public bool IsTokenize => tag == Tags.Tokenize;

        public override string ToString() => IsSkip ? "Skip" : "Tokenize";
        public bool Equals(PrecompilationState other) => other is not null && tag == other.tag;
        public override bool Equals(object obj) => obj is PrecompilationState s && Equals(s);
        public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
        public override int GetHashCode() => tag;
        public int GetHashCode(IEqualityComparer comp) => tag;
        /// <summary>
        /// A null other sorts first: x.CompareTo(null) is 1. The object overloads cast first, so
        /// null also gives 1, while any other type throws InvalidCastException.
        /// </summary>
        public int CompareTo(PrecompilationState other) => other is null ? 1 : tag.CompareTo(other.tag);
        public int CompareTo(object obj) => CompareTo((PrecompilationState)obj);
        public int CompareTo(object obj, IComparer comp) => CompareTo((PrecompilationState)obj);
    }

    /// <summary>
    /// The field of a FIELD(...) filter in a CalcFormula: FIELD(x), FIELD(UPPERLIMIT(x)) or FIELD(FILTER(x)).
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Field}")]
    public sealed class CalcFilterField : IEquatable<CalcFilterField>
    {
        internal readonly Identifier field;
        internal readonly bool upperLimit;
        internal readonly bool filter;

        public CalcFilterField(Identifier field, bool upperLimit, bool filter)
        {
            this.field = field;
            this.upperLimit = upperLimit;
            this.filter = filter;
        }

        public Identifier Field => this.field;
        public bool UpperLimit => upperLimit;
        public bool Filter => filter;

        /// <summary>
        /// Equal instances need the same field by Identifier.Equals and the same two flags.
        /// GetHashCode combines the same three values, so equal instances hash alike.
        /// </summary>
        public bool Equals(CalcFilterField other) =>
            other is not null && field.Equals(other.field) && upperLimit == other.upperLimit && filter == other.filter;
        public override bool Equals(object obj) => obj is CalcFilterField f && Equals(f);
        public override int GetHashCode() => HashCode.Combine(field, upperLimit, filter);
        public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
        /// <summary>
        /// Orders by field name ignoring case, then by upperLimit, then by filter, with false
        /// before true. For example, FIELD(Amount) sorts before FIELD(UPPERLIMIT(amount)): the
        /// names tie and false precedes true. A null obj casts to null and gives 1, and a
        /// non-CalcFilterField throws InvalidCastException. The comp argument is ignored.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (CalcFilterField)obj;
            if (other is null) return 1;
            var c = string.Compare(field.Name, other.field.Name, StringComparison.OrdinalIgnoreCase);
            if (c == 0) c = upperLimit.CompareTo(other.upperLimit);
            return c != 0 ? c : filter.CompareTo(other.filter);
        }
        /// <summary>
        /// upperLimit is tested first, so an instance with both flags set prints as UPPERLIMIT(x),
        /// and one with neither set prints the bare name.
        /// </summary>
        public override string ToString() => upperLimit ? $"UPPERLIMIT({field.Name})" : filter ? $"FILTER({field.Name})" : field.Name;
    }
}

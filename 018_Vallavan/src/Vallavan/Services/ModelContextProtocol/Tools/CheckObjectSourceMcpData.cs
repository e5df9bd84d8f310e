/*
 * Defines the request and result records for a tool that checks the C/AL source text of one
 * object. A Request carries the source text. A CheckObjectSourceResult carries a validity flag, an
 * optional ObjectDescriptorInfo from the header line and a list of DiagnosticInfo entries. Each
 * record sets its fields in the constructor, exposes them through getters named for JSON, and
 * implements structural equality, hashing and ordering over every field. The two static helpers at
 * the top finish the field-by-field ordering of DiagnosticInfo, one for each of its CompareTo
 * overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Services.ModelContextProtocol.Data;
namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// Static holder for the tool's records and the two DiagnosticInfo ordering helpers; it keeps no
/// state of its own.
/// </summary>
public static class CheckObjectSourceMcpData
{
    internal static int CompareFromLine(DiagnosticInfo @this, DiagnosticInfo obj, int n, Unit unitVar)
    {
        if (n > 0)
        {
            return n;
        }
        int result = @this.line.CompareTo(obj.line);
        if (result != 0)
        {
            return result;
        }
        result = @this.column.CompareTo(obj.column);
        if (result != 0)
        {
            return result;
        }
        // CompareOrdinal orders by UTF-16 code units regardless of culture and sorts a null string
        // before any non-null one.
        result = string.CompareOrdinal(@this.token, obj.token);
        if (result != 0)
        {
            return result;
        }
        return string.CompareOrdinal(@this.near, obj.near);
    }

    /// <summary>
    /// Used by the comparer overload of DiagnosticInfo.CompareTo after Message ties. It compares
    /// absolute offset, line, column, token and near in that order and returns the first non-zero
    /// result. Unlike CompareFromLine, it takes no earlier offset result, so the offset is compared
    /// here.
    /// </summary>
    internal static int CompareFromOffset(DiagnosticInfo @this, DiagnosticInfo objTemp, Unit unitVar)
    {
        int result = @this.absoluteOffset.CompareTo(objTemp.absoluteOffset);
        if (result != 0)
        {
            return result;
        }
        result = @this.line.CompareTo(objTemp.line);
        if (result != 0)
        {
            return result;
        }
        result = @this.column.CompareTo(objTemp.column);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(@this.token, objTemp.token);
        if (result != 0)
        {
            return result;
        }
        return string.CompareOrdinal(@this.near, objTemp.near);
    }

    /// <summary>
    /// Input record holding the source text of one object. Equality, hashing and ordering depend
    /// only on that text.
    /// </summary>
    [Serializable]
    [Description("Request to validate C/AL source text and return parse diagnostics.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Request : IEquatable<Request>,
        IStructuralEquatable, IComparable<Request>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for Source; in the code shown, only the constructor sets it.
        /// </summary>
        internal string sourceText;

        /// <summary>
        /// JsonPropertyName fixes the wire name as "source", independent of the C# property name,
        /// and JsonPropertyOrder places it first.
        /// </summary>
        [JsonPropertyName("source")]
        [JsonPropertyOrder(0)]
        [Description("C/AL source text for a SINGLE object (e.g. 'OBJECT Table 123 Customer { ... }'). For multi-object files, validate each object separately.")]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Source => sourceText;

        /// <summary>
        /// DynamicDependency asks the trimmer to keep this type's fields and properties, which are
        /// reached through reflection rather than direct calls.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Request))]
        public Request(string source) => sourceText = source;

        /// <summary>
        /// Formats the record with the F# "%+A" printf pattern, which prints the record with its
        /// field names.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Request, string>, Unit, string, string, Request>("%+A")).Invoke(this);
        /// <summary>
        /// Orders by ordinal comparison of Source. A null argument sorts before this instance, so
        /// the result is 1. Example: "A" against "a" gives a negative result, because "A" has the
        /// lower code unit.
        /// </summary>
        public int CompareTo(Request obj) => this == null ? (obj == null ? 0 : -1) : obj == null ? 1 : string.CompareOrdinal(Source, obj.Source);
        /// <summary>
        /// An argument of another type fails the cast with InvalidCastException; a null argument
        /// passes the cast and reaches the null branch.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Request) obj);
        /// <summary>
        /// The comparer is not consulted, so the result matches the generic overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var objTemp = ((Request) obj);
            return this == null ? ((objTemp == null) ? 0 : -1) : objTemp == null ? 1 : string.CompareOrdinal(Source, objTemp.Source);
        }

        /// <summary>
        /// Mixes the Source hash into a fixed constant with the same shift-and-add step the other
        /// records apply per field; a null Source contributes 0. With a single field the running
        /// hash starts at 0, so the result is the constant plus the string hash, wrapping on
        /// overflow in C#'s default unchecked context.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => this == null ? 0 : -1640531527 + ((Source?.GetHashCode() ?? 0) + ((0 << 6) + (0 >> 2)));
        /// <summary>
        /// Routes through the structural overload with the F# generic equality comparer, so both
        /// hash paths give the same value and stay consistent with Equals.
        /// </summary>
        public sealed override int GetHashCode() => ((IStructuralEquatable) this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// String equality here is ordinal and case-sensitive, matching the ordinal ordering, so
        /// records that are equal also compare as 0.
        /// </summary>
        public bool Equals(Request obj, IEqualityComparer comp) => this == null ? obj == null : (obj != null && string.Equals(Source, obj.Source));
        public bool Equals(object obj, IEqualityComparer comp) => (obj is Request ? this.Equals((Request) obj, comp) : false);
        public bool Equals(Request obj) => this == null ? obj == null : (obj != null && string.Equals(Source, obj.Source));
        /// <summary>
        /// Any object that is not a Request, including null, is unequal.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is Request && this.Equals((Request) obj);
    }

    /// <summary>
    /// Header facts of one object: kind, optional numeric ID and name. Ordering goes by kind, then
    /// ID, then name, so descriptors of the same kind sort together.
    /// </summary>
    [Serializable]
    [Description("Object descriptor parsed from the OBJECT header line.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectDescriptorInfo : IEquatable<ObjectDescriptorInfo>,
        IStructuralEquatable, IComparable<ObjectDescriptorInfo>, IComparable, IStructuralComparable
    {
        internal McpData.McpObjectKind objectKind;
        /// <summary>
        /// F# option: it holds no value when the header gives no numeric ID.
        /// </summary>
        internal FSharpOption<int> objectId;
        internal string objectName;

        [JsonPropertyName("objectKind")]
        [JsonPropertyOrder(0)]
        [Description("Object kind (table, codeunit, page, ...).")]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public McpData.McpObjectKind ObjectKind => objectKind;

        [JsonPropertyName("objectId")]
        [JsonPropertyOrder(1)]
        [Description("Numeric object ID, when the header uses a numeric ID.")]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<int> ObjectId => objectId;

        [JsonPropertyName("objectName")]
        [JsonPropertyOrder(2)]
        [Description("Object name from the header line.")]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string ObjectName => objectName;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectDescriptorInfo))]
        public ObjectDescriptorInfo(McpData.McpObjectKind objectKind, FSharpOption<int> objectId, string objectName)
        {
            this.objectKind = objectKind;
            this.objectId = objectId;
            this.objectName = objectName;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectDescriptorInfo, string>, Unit, string, string, ObjectDescriptorInfo>("%+A")).Invoke(this);
        /// <summary>
        /// Each earlier field decides the order as soon as it differs. Only when kind and ID both
        /// match is the name compared ordinally. The ID option goes through the F# generic
        /// comparer.
        /// </summary>
        public int CompareTo(ObjectDescriptorInfo obj) => this == null ? (obj == null ? 0 : -1) : obj == null ? 1 : Operators.Compare(ObjectKind, obj.ObjectKind) < 0 ? -1 : Operators.Compare(ObjectKind, obj.ObjectKind) > 0 ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, ObjectId, obj.ObjectId) < 0 ? -1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, ObjectId, obj.ObjectId) > 0 ? 1 : string.CompareOrdinal(ObjectName, obj.ObjectName);
        public int CompareTo(object obj) => CompareTo((ObjectDescriptorInfo) obj);
        /// <summary>
        /// Same order as the generic overload, except that the ID option is compared with the
        /// supplied comparer; kind and name still use fixed comparisons.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var objTemp = ((ObjectDescriptorInfo) obj);
            return this == null ? ((objTemp == null) ? 0 : -1) : objTemp == null ? 1 : Operators.Compare(ObjectKind, objTemp.ObjectKind) < 0 ? -1 : Operators.Compare(ObjectKind, objTemp.ObjectKind) > 0 ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, ObjectId, objTemp.ObjectId) < 0 ? -1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, ObjectId, objTemp.ObjectId) > 0 ? 1 : string.CompareOrdinal(ObjectName, objTemp.ObjectName);
        }

        /// <summary>
        /// Folds the fields in reverse declaration order (name, then ID, then kind). Each step adds
        /// the field hash plus the running hash shifted left 6 and right 2 to a fixed constant. The
        /// enum kind contributes its underlying int value, and a null name contributes 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int hash = 0;
            hash = -1640531527 + ((ObjectName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, ObjectId) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((int) ObjectKind + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode() => ((IStructuralEquatable) this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Kind is compared with ==, the ID option with the supplied comparer and the name
        /// ordinally; all three must match.
        /// </summary>
        public bool Equals(ObjectDescriptorInfo obj, IEqualityComparer comp) => this == null ? obj == null : (obj != null && ObjectKind == obj.ObjectKind && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, ObjectId, obj.ObjectId) && string.Equals(ObjectName, obj.ObjectName));
        public bool Equals(object obj, IEqualityComparer comp) => (obj is ObjectDescriptorInfo ? this.Equals((ObjectDescriptorInfo) obj, comp) : false);
        /// <summary>
        /// Without a comparer, the ID uses F# ER equality, which for an option of int agrees with
        /// the comparer path.
        /// </summary>
        public bool Equals(ObjectDescriptorInfo obj) => this == null ? obj == null : (obj != null && ObjectKind == obj.ObjectKind && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(ObjectId, obj.ObjectId) && string.Equals(ObjectName, obj.ObjectName));
        public sealed override bool Equals(object obj) => obj is ObjectDescriptorInfo && this.Equals((ObjectDescriptorInfo) obj);
    }

    /// <summary>
    /// One parse failure, located both as an absolute offset and as a line and column, with the
    /// rejected token and nearby text. All six fields take part in equality, hashing and ordering.
    /// Message sorts first, so diagnostics with the same text stay together before position
    /// decides.
    /// </summary>
    [Serializable]
    [Description("A single parse diagnostic. The object parser aborts on the first error, so at most one is returned today.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DiagnosticInfo : IEquatable<DiagnosticInfo>,
        IStructuralEquatable, IComparable<DiagnosticInfo>, IComparable, IStructuralComparable
    {
        internal string message;
        internal int absoluteOffset;
        internal int line;
        internal int column;
        internal string token;
        internal string near;

        [JsonPropertyName("message")]
        [JsonPropertyOrder(0)]
        [Description("What the parser rejected. A syntax error names the unexpected token and the tokens the parser expected in its place.")]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Message => message;

        [JsonPropertyName("absoluteOffset")]
        [JsonPropertyOrder(1)]
        [Description("0-based character offset into source of the token the parser rejected.")]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int AbsoluteOffset => absoluteOffset;

        [JsonPropertyName("line")]
        [JsonPropertyOrder(2)]
        [Description("0-based line of absoluteOffset.")]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int Line => line;

        [JsonPropertyName("column")]
        [JsonPropertyOrder(3)]
        [Description("0-based column of absoluteOffset within its line.")]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int Column => column;

        [JsonPropertyName("token")]
        [JsonPropertyOrder(4)]
        [Description("Source text of the token the parser rejected, up to its first line break. Empty when there is no such token, as at the end of the source.")]
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Token => token;

        [JsonPropertyName("near")]
        [JsonPropertyOrder(5)]
        [Description("Up to ~200 characters of source around the failure offset, for context.")]
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Near => near;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DiagnosticInfo))]
        public DiagnosticInfo(string message, int absoluteOffset, int line, int column, string token, string near)
        {
            this.message = message;
            this.absoluteOffset = absoluteOffset;
            this.line = line;
            this.column = column;
            this.token = token;
            this.near = near;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DiagnosticInfo, string>, Unit, string, string, DiagnosticInfo>("%+A")).Invoke(this);
        /// <summary>
        /// Compares Message ordinally, then the offset. A negative offset result returns at once. A
        /// zero or positive result goes to CompareFromLine, which returns a positive value
        /// unchanged and breaks a zero tie by line, column, token and near. Example: equal messages
        /// with offsets 40 and 12 give 1 from CompareFromLine, while offsets 12 and 12 fall through
        /// to the line comparison.
        /// </summary>
        public int CompareTo(DiagnosticInfo obj)
        {
            if (this == null)
            {
                return obj == null ? 0 : -1;
            }
            if (obj == null)
            {
                return 1;
            }
            int result = string.CompareOrdinal(Message, obj.Message);
            if (result != 0)
            {
                return result;
            }
            result = AbsoluteOffset.CompareTo(obj.AbsoluteOffset);
            // Only negative results return here; a positive one comes back from the helper's first
            // check, so both signs reach the caller unchanged.
            if (result < 0)
            {
                return result;
            }
            // Hands over the offset result so the helper can either return it or go on to the
            // later fields.
            return CompareFromLine(this, obj, result, null);
        }

        public int CompareTo(object obj) => CompareTo((DiagnosticInfo) obj);
        /// <summary>
        /// Same field order as the generic overload, with offset through near compared in one step
        /// by CompareFromOffset. The comparer is not passed on, since every field is a string or an
        /// int.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var objTemp = ((DiagnosticInfo) obj);
            if (this == null)
            {
                return objTemp == null ? 0 : -1;
            }
            if (objTemp == null)
            {
                return 1;
            }
            int result = string.CompareOrdinal(Message, objTemp.Message);
            if (result != 0)
            {
                return result;
            }
            return CompareFromOffset(this, objTemp, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int hash = 0;
            hash = -1640531527 + ((Near?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((Token?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Column + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Line + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (AbsoluteOffset + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((Message?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode() => ((IStructuralEquatable) this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Int fields use F# Operators.Equals, which for ints is plain value equality, and strings
        /// compare ordinally. All six fields must match, and the comparer argument is not
        /// consulted.
        /// </summary>
        public bool Equals(DiagnosticInfo obj, IEqualityComparer comp) => this == null ? obj == null : (obj != null && string.Equals(Message, obj.Message) && Microsoft.FSharp.Core.Operators.Equals(AbsoluteOffset, obj.AbsoluteOffset) && Microsoft.FSharp.Core.Operators.Equals(Line, obj.Line) && Microsoft.FSharp.Core.Operators.Equals(Column, obj.Column) && string.Equals(Token, obj.Token) && string.Equals(Near, obj.Near));
        public bool Equals(object obj, IEqualityComparer comp) => (obj is DiagnosticInfo ? this.Equals((DiagnosticInfo) obj, comp) : false);
        public bool Equals(DiagnosticInfo obj) => this == null ? obj == null : (obj != null && string.Equals(Message, obj.Message) && Microsoft.FSharp.Core.Operators.Equals(AbsoluteOffset, obj.AbsoluteOffset) && Microsoft.FSharp.Core.Operators.Equals(Line, obj.Line) && Microsoft.FSharp.Core.Operators.Equals(Column, obj.Column) && string.Equals(Token, obj.Token) && string.Equals(Near, obj.Near));
        public sealed override bool Equals(object obj) => obj is DiagnosticInfo ? this.Equals((DiagnosticInfo) obj) : false;
    }

    /// <summary>
    /// Outcome of one check: Valid, the header descriptor when one was parsed, and the diagnostics
    /// list. Ordering puts false before true, so invalid results sort first. It then compares the
    /// descriptors and finally the lists.
    /// </summary>
    [Serializable]
    [Description("Result of validating C/AL source text.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CheckObjectSourceResult : IEquatable<CheckObjectSourceResult>,
        IStructuralEquatable, IComparable<CheckObjectSourceResult>, IComparable, IStructuralComparable
    {
        internal bool valid;
        /// <summary>
        /// F# option: it holds no value when the header line could not be parsed.
        /// </summary>
        internal FSharpOption<ObjectDescriptorInfo> objectDescriptor;
        /// <summary>
        /// The hash, equality and comparison members call methods on this list directly, so it must
        /// not be null; use the empty F# list when there are no diagnostics.
        /// </summary>
        internal FSharpList<DiagnosticInfo> diagnostics;

        [JsonPropertyName("valid")]
        [JsonPropertyOrder(0)]
        [Description("True when the source parsed successfully.")]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool Valid => valid;

        [JsonPropertyName("objectDescriptor")]
        [JsonPropertyOrder(1)]
        [Description("Object descriptor from the OBJECT header line, if the header could be parsed.")]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<ObjectDescriptorInfo> ObjectDescriptor => objectDescriptor;

        [JsonPropertyName("diagnostics")]
        [JsonPropertyOrder(2)]
        [Description("Parse diagnostics. Empty when valid. At most one entry today (the parser aborts on the first error).")]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<DiagnosticInfo> Diagnostics => diagnostics;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CheckObjectSourceResult))]
        public CheckObjectSourceResult(bool valid, FSharpOption<ObjectDescriptorInfo> objectDescriptor, FSharpList<DiagnosticInfo> diagnostics)
        {
            this.valid = valid;
            this.objectDescriptor = objectDescriptor;
            this.diagnostics = diagnostics;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CheckObjectSourceResult, string>, Unit, string, string, CheckObjectSourceResult>("%+A")).Invoke(this);
        /// <summary>
        /// Compares Valid first, then the descriptor through the F# generic comparer, then the
        /// lists with their structural CompareTo. That comparison walks both lists in step and
        /// orders a list before any longer list that it is a prefix of.
        /// </summary>
        public int CompareTo(CheckObjectSourceResult obj) => this == null ? (obj == null ? 0 : -1) : obj == null ? 1 : (Operators.Compare(Valid, obj.Valid) < 0 ? -1 : Operators.Compare(Valid, obj.Valid) > 0 ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ObjectDescriptorInfo>>(LanguagePrimitives.GenericComparer, ObjectDescriptor, obj.ObjectDescriptor) < 0 ? -1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ObjectDescriptorInfo>>(LanguagePrimitives.GenericComparer, ObjectDescriptor, obj.ObjectDescriptor) > 0 ? 1 : Diagnostics.CompareTo(obj.Diagnostics, LanguagePrimitives.GenericComparer));
        public int CompareTo(object obj) => CompareTo((CheckObjectSourceResult) obj);
        /// <summary>
        /// Passes the supplied comparer down to the descriptor and list comparisons, where the
        /// generic overload uses the F# generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var objTemp = ((CheckObjectSourceResult) obj);
            return this == null ? ((objTemp == null) ? 0 : -1) : objTemp == null ? 1 : (Operators.Compare(Valid, objTemp.Valid) < 0 ? -1 : Operators.Compare(Valid, objTemp.Valid) > 0 ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ObjectDescriptorInfo>>(comp, ObjectDescriptor, objTemp.ObjectDescriptor) < 0 ? -1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ObjectDescriptorInfo>>(comp, ObjectDescriptor, objTemp.ObjectDescriptor) > 0 ? 1 : Diagnostics.CompareTo(objTemp.Diagnostics, comp));
        }

        /// <summary>
        /// Hashes the list, then the descriptor, then Valid as 1 or 0, each folded in with the same
        /// constant-and-shift step as the other records.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int hash = 0;
            hash = -1640531527 + (Diagnostics.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ObjectDescriptorInfo>>(comp, ObjectDescriptor) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((Valid ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode() => ((IStructuralEquatable) this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// This version sends the comparer into the descriptor and list equality. The plain
        /// Equals(CheckObjectSourceResult) uses F# ER equality for both instead.
        /// </summary>
        public bool Equals(CheckObjectSourceResult obj, IEqualityComparer comp) => this == null ? obj == null : (obj != null && Operators.Equals(Valid, obj.Valid) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ObjectDescriptorInfo>>(comp, ObjectDescriptor, obj.ObjectDescriptor) && Diagnostics.Equals(obj.Diagnostics, comp));
        public bool Equals(object obj, IEqualityComparer comp) => (obj is CheckObjectSourceResult ? this.Equals((CheckObjectSourceResult) obj, comp) : false);
        public bool Equals(CheckObjectSourceResult obj) => this == null ? obj == null : (obj != null && Operators.Equals(Valid, obj.Valid) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<ObjectDescriptorInfo>>(ObjectDescriptor, obj.ObjectDescriptor) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<DiagnosticInfo>>(Diagnostics, obj.Diagnostics));
        public sealed override bool Equals(object obj) => obj is CheckObjectSourceResult && this.Equals((CheckObjectSourceResult) obj);
    }
}

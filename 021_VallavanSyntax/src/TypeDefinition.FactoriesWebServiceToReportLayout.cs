/*
 * Builds and recognises the TypeDefinition union cases numbered 95 through 117. Each case is made
 * by a static factory that wraps its data in a nested case object and returns it as the base type.
 * Most cases carry an ImmutableArray of Position; TypeGeneric carries a string, and TypeAny
 * carries nothing and is served as one shared instance from _unique_TypeAny. Each case is
 * recognised by an Is property that compares Tag with that case's ordinal, and Tag reads the
 * stored _tag. The SumType and UnionCase mapping attributes mark the class and its cases for F#
 * tooling, such as the %+A printer that ToString calls.
 */
using System.Collections.Immutable;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class TypeDefinition
    {
        /// <summary>
        /// The number in this attribute is the case ordinal and must equal the value tested in the
        /// matching Is property. Changing one without the other makes the check report the wrong
        /// case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 95)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeWebServiceActionContext(ImmutableArray<Position> item)
        {
            // The positions are passed on as given; this method does no check for an empty or
            // default array.
            return new TypeWebServiceActionContext(item);
        }

        /// <summary>
        /// Hidden from the debugger's member view so the long run of case checks does not crowd the
        /// watch window.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeWebServiceActionContext
        {
            // The getter repeats DebuggerNonUserCode so that, with Just My Code on, stepping into
            // this check passes over it, as the property-level mark does.
            [DebuggerNonUserCode]
            get { return Tag == 95; }
        }

        /// <summary>
        /// Ordinal 96 comes right after the action context at 95, and both cases hold the same kind
        /// of data, so only the tag tells them apart.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 96)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeWebServiceActionResultCode(ImmutableArray<Position> item)
        {
            // Every factory here returns the base type TypeDefinition, so a caller learns which
            // case it holds only through Tag or an Is property, not from the static type.
            return new TypeWebServiceActionResultCode(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeWebServiceActionResultCode
        {
            // For a value whose Tag is 96 this reads true, while IsTypeWebServiceActionContext,
            // which tests 95, reads false for the same value.
            [DebuggerNonUserCode]
            get { return Tag == 96; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 97)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeObjectType(ImmutableArray<Position> item)
        {
            return new TypeObjectType(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeObjectType
        {
            [DebuggerNonUserCode]
            get { return Tag == 97; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 98)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeDefaultLayout(ImmutableArray<Position> item)
        {
            // The default layout at 98 is a separate case from the report layout type at 117, so
            // neither Is flag covers the other.
            return new TypeDefaultLayout(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeDefaultLayout
        {
            [DebuggerNonUserCode]
            get { return Tag == 98; }
        }

        /// <summary>
        /// 99 is the last positions case before TypeAny takes 100, so the case without data sits
        /// inside the run, and ordinals here do not group cases by whether they carry data.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 99)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeSecurityFilter(ImmutableArray<Position> item)
        {
            return new TypeSecurityFilter(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeSecurityFilter
        {
            // For a value tagged 99, this is the only true flag among the checks from 95 to 117.
            [DebuggerNonUserCode]
            get { return Tag == 99; }
        }

        /// <summary>
        /// A property, not a method, because all uses of this case share one value.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TypeDefinition TypeAny
        {
            // The case number sits on this getter rather than on a factory because this case takes
            // no data. Every caller receives the same shared instance.
            [CompilationMapping(SourceConstructFlags.UnionCase, 100)]
            [DebuggerNonUserCode]
            get { return _unique_TypeAny; }
        }

        /// <summary>
        /// For a value whose Tag is 100 this reads true, and IsTypeGeneric, which tests 101, reads
        /// false.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeAny
        {
            // This tests the tag rather than reference equality with the shared instance, so it
            // works the same way as every other case check.
            [DebuggerNonUserCode]
            get { return Tag == 100; }
        }

        /// <summary>
        /// This is the only factory in this range whose payload is a string instead of positions,
        /// so code that reads case data after switching on Tag must handle 101 on its own.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 101)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeGeneric(string _genericName)
        {
            // The name is passed through unchecked, so a null or empty string reaches the case as
            // given.
            return new TypeGeneric(_genericName);
        }

        /// <summary>
        /// The check looks only at the case and not at the stored name, so two TypeGeneric values
        /// with different names both read true here.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeGeneric
        {
            [DebuggerNonUserCode]
            get { return Tag == 101; }
        }

        /// <summary>
        /// Data scope takes ordinal 102 and resumes the run of positions cases that TypeAny and
        /// TypeGeneric interrupted.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 102)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeDataScope(ImmutableArray<Position> item)
        {
            return new TypeDataScope(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeDataScope
        {
            [DebuggerNonUserCode]
            get { return Tag == 102; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 103)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeErrorInfo(ImmutableArray<Position> item)
        {
            return new TypeErrorInfo(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeErrorInfo
        {
            [DebuggerNonUserCode]
            get { return Tag == 103; }
        }

        /// <summary>
        /// Error info (103) and error type (104) are neighbouring but distinct cases; code that
        /// handles any error kind must test both flags, and IsTypePageBackgroundTaskErrorLevel at
        /// 108 as well if that case belongs with them.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 104)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeErrorType(ImmutableArray<Position> item)
        {
            return new TypeErrorType(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeErrorType
        {
            [DebuggerNonUserCode]
            get { return Tag == 104; }
        }

        /// <summary>
        /// Execution context takes 105, between the error cases and the field cases.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 105)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeExecutionContext(ImmutableArray<Position> item)
        {
            return new TypeExecutionContext(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeExecutionContext
        {
            [DebuggerNonUserCode]
            get { return Tag == 105; }
        }

        /// <summary>
        /// Field class (106) and field type (107) each get their own ordinal and flag in the same
        /// way.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 106)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeFieldClass(ImmutableArray<Position> item)
        {
            return new TypeFieldClass(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeFieldClass
        {
            [DebuggerNonUserCode]
            get { return Tag == 106; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 107)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeFieldType(ImmutableArray<Position> item)
        {
            return new TypeFieldType(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeFieldType
        {
            [DebuggerNonUserCode]
            get { return Tag == 107; }
        }

        /// <summary>
        /// The background task error level at 108 is not next to the error cases at 103 and 104, so
        /// a range of tags cannot stand for every error case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 108)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypePageBackgroundTaskErrorLevel(ImmutableArray<Position> item)
        {
            return new TypePageBackgroundTaskErrorLevel(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypePageBackgroundTaskErrorLevel
        {
            [DebuggerNonUserCode]
            get { return Tag == 108; }
        }

        /// <summary>
        /// Transaction model (109) and isolation level (112) are not adjacent; the telemetry and
        /// data transfer cases at 110 and 111 sit between them.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 109)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeTransactionModel(ImmutableArray<Position> item)
        {
            return new TypeTransactionModel(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeTransactionModel
        {
            [DebuggerNonUserCode]
            get { return Tag == 109; }
        }

        /// <summary>
        /// Telemetry scope (110) and data transfer (111) follow the transaction model, and each
        /// flag matches exactly one tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 110)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeTelemetryScope(ImmutableArray<Position> item)
        {
            return new TypeTelemetryScope(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeTelemetryScope
        {
            [DebuggerNonUserCode]
            get { return Tag == 110; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 111)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeDataTransfer(ImmutableArray<Position> item)
        {
            return new TypeDataTransfer(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeDataTransfer
        {
            [DebuggerNonUserCode]
            get { return Tag == 111; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 112)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeIsolationLevel(ImmutableArray<Position> item)
        {
            return new TypeIsolationLevel(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeIsolationLevel
        {
            [DebuggerNonUserCode]
            get { return Tag == 112; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 113)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypePromptMode(ImmutableArray<Position> item)
        {
            return new TypePromptMode(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypePromptMode
        {
            [DebuggerNonUserCode]
            get { return Tag == 113; }
        }

        /// <summary>
        /// The file upload (114) and cookie (115) cases take positions like the others, and the
        /// factory does not inspect them.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 114)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeFileUpload(ImmutableArray<Position> item)
        {
            return new TypeFileUpload(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeFileUpload
        {
            [DebuggerNonUserCode]
            get { return Tag == 114; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 115)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeCookie(ImmutableArray<Position> item)
        {
            return new TypeCookie(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeCookie
        {
            [DebuggerNonUserCode]
            get { return Tag == 115; }
        }

        /// <summary>
        /// Page style (116) is a separate case from the report layout type (117) that follows it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 116)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypePageStyle(ImmutableArray<Position> item)
        {
            return new TypePageStyle(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypePageStyle
        {
            [DebuggerNonUserCode]
            get { return Tag == 116; }
        }

        /// <summary>
        /// 117 is the highest ordinal among these factories; a new case needs an unused number,
        /// written the same in its attribute, its Is property and its nested class.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 117)]
        [DebuggerNonUserCode]
        public static TypeDefinition NewTypeReportLayoutType(ImmutableArray<Position> item)
        {
            return new TypeReportLayoutType(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTypeReportLayoutType
        {
            // For a value whose Tag is 117, this is the only true flag among the checks here;
            // IsTypeDefaultLayout, which tests 98, stays false.
            [DebuggerNonUserCode]
            get { return Tag == 117; }
        }

        /// <summary>
        /// Each Is property is a single comparison against this number, so code that switches on
        /// Tag must use the same ordinals as the attributes above.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            // The getter computes nothing and returns the stored _tag, so Tag and every Is check
            // each cost one field read.
            [DebuggerNonUserCode]
            get { return _tag; }
        }

        /// <summary>
        /// Because ToString is overridden, string interpolation and concatenation with a
        /// TypeDefinition also go through this F# formatting.
        /// </summary>
        public override string ToString()
        {
            // "%+A" is F#'s structured print format, so the text shows the case name and its
            // fields rather than source syntax of the language. The format object is rebuilt on
            // every call, so calling ToString in a hot loop pays that cost each time.
            var format = new PrintfFormat<FSharpFunc<TypeDefinition, string>, Unit, string, string, TypeDefinition>("%+A");
            // PrintFormatToString yields a function from TypeDefinition to string, which is then
            // applied to this instance.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeDefinition, string>>(format).Invoke(this);
        }
    }
}

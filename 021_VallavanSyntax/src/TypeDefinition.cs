/*
 * Creates and tests cases of the TypeDefinition union. Each static New method wraps its arguments
 * in a nested case class and returns it as a TypeDefinition. Each Is property reports whether an
 * instance's Tag equals that case's number. The number in every CompilationMapping attribute
 * equals the number its paired Is property compares against, and the numbers are distinct, so at
 * most one of these properties is true for any instance. Most cases end with an
 * ImmutableArray<Position>, and TypeArray, TypeDictionary and TypeList also hold further
 * TypeDefinition values, so definitions nest into trees.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections.Immutable;
using System.Diagnostics;
namespace Vallavan.Syntax;
#nullable disable
public partial class TypeDefinition {
    /// <summary>
    /// DebuggerBrowsable(Never) hides this test from debugger variable windows, and
    /// DebuggerNonUserCode lets the debugger step over it; it is true only for an instance whose
    /// Tag is 31.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeTableConnectionType => (Tag == 31);
    /// <summary>
    /// This case carries positions and nothing else; its tag, 32, must stay equal to the number
    /// IsTypeReportFormat compares against.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeReportFormat(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        // Each call allocates a new case object, so two calls with equal arguments return distinct
        // instances.
        return new TypeDefinition.TypeReportFormat(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeReportFormat => (Tag == 32);
    /// <summary>
    /// TypeCode stores an int ahead of its positions. For example, NewTypeCode(20, p) yields an
    /// object with Tag 33, so IsTypeCode is true while IsTypeText, which checks 34, is false.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeCode(int item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeCode(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeCode => (Tag == 33);
    /// <summary>
    /// The first item is an FSharpOption&lt;int&gt;: Some(n) carries a number and None is
    /// represented as null, which this nullable-disabled context lets callers pass without
    /// warnings.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 34)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeText(FSharpOption<int> item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeText(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeText => (Tag == 34);
    /// <summary>
    /// SecretText has the same payload shape as Text but its own tag, 35, so a check on IsTypeText
    /// does not match it and each case must be tested separately.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 35)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeSecretText(FSharpOption<int> item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeSecretText(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeSecretText => (Tag == 35);
    /// <summary>
    /// Cases 36 through 43 all take the same (Reference, positions) payload, and only the tag tells
    /// them apart, so a consumer must check the Is property before deciding what kind of object the
    /// Reference names.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 36)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeRecord(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeRecord(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeRecord => (Tag == 36);
    [CompilationMapping(SourceConstructFlags.UnionCase, 37)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeTemporaryRecord(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeTemporaryRecord(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeTemporaryRecord => (Tag == 37);
    [CompilationMapping(SourceConstructFlags.UnionCase, 38)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeCodeunit(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeCodeunit(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeCodeunit => (Tag == 38);
    [CompilationMapping(SourceConstructFlags.UnionCase, 39)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeInterface(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeInterface(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeInterface => (Tag == 39);
    [CompilationMapping(SourceConstructFlags.UnionCase, 40)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeControlAddIn(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeControlAddIn(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeControlAddIn => (Tag == 40);
    [CompilationMapping(SourceConstructFlags.UnionCase, 41)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypePage(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypePage(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypePage => (Tag == 41);
    [CompilationMapping(SourceConstructFlags.UnionCase, 42)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeTestPage(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeTestPage(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeTestPage => (Tag == 42);
    [CompilationMapping(SourceConstructFlags.UnionCase, 43)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeTestRequestPage(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeTestRequestPage(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeTestRequestPage => (Tag == 43);
    /// <summary>
    /// Cases 44 through 51 carry a position array alone, and their factories pass it through with
    /// no checks.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 44)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeTestPermissions(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        return new TypeDefinition.TypeTestPermissions(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeTestPermissions => (Tag == 44);
    [CompilationMapping(SourceConstructFlags.UnionCase, 45)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeNotification(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        return new TypeDefinition.TypeNotification(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeNotification => (Tag == 45);
    [CompilationMapping(SourceConstructFlags.UnionCase, 46)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeNotificationScope(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        return new TypeDefinition.TypeNotificationScope(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeNotificationScope => (Tag == 46);
    [CompilationMapping(SourceConstructFlags.UnionCase, 47)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeMedia(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        return new TypeDefinition.TypeMedia(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeMedia => (Tag == 47);
    [CompilationMapping(SourceConstructFlags.UnionCase, 48)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeMediaSet(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        return new TypeDefinition.TypeMediaSet(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeMediaSet => (Tag == 48);
    [CompilationMapping(SourceConstructFlags.UnionCase, 49)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeSessionSettings(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        return new TypeDefinition.TypeSessionSettings(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeSessionSettings => (Tag == 49);
    [CompilationMapping(SourceConstructFlags.UnionCase, 50)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeDataClassification(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        return new TypeDefinition.TypeDataClassification(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeDataClassification => (Tag == 50);
    [CompilationMapping(SourceConstructFlags.UnionCase, 51)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeVerbosity(ImmutableArray<global::Vallavan.Syntax.Position> item) {
        return new TypeDefinition.TypeVerbosity(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeVerbosity => (Tag == 51);
    /// <summary>
    /// Reference-carrying cases resume here and continue to tag 54, with the same payload shape as
    /// cases 36 through 43.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 52)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeReport(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeReport(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeReport => (Tag == 52);
    [CompilationMapping(SourceConstructFlags.UnionCase, 53)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeXMLport(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeXMLport(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeXMLport => (Tag == 53);
    [CompilationMapping(SourceConstructFlags.UnionCase, 54)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeQuery(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeQuery(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeQuery => (Tag == 54);
    /// <summary>
    /// Unlike its Reference-based neighbours, TypeDotNet stores a QualifiedName as its first item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 55)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeDotNet(QualifiedName item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeDotNet(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeDotNet => (Tag == 55);
    /// <summary>
    /// TypeArray nests another definition. For example, NewTypeArray(list [10], NewTypeCode(20, p),
    /// p) gives an outer object with Tag 56 whose item2 has Tag 33. IsTypeArray checks only the
    /// outer tag, so the element type has to be read from item2. The int list is passed on without
    /// any check here, so an empty list is accepted.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 56)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeArray(FSharpList<int> item1, TypeDefinition item2, ImmutableArray<Position> item3) {
        return new TypeDefinition.TypeArray(item1, item2, item3);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeArray => (Tag == 56);
    /// <summary>
    /// TypeEnum takes a Reference like the cases above, but its tag, 57, lies outside their ranges.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 57)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeEnum(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeEnum(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeEnum => (Tag == 57);
    /// <summary>
    /// TextConst holds an F# list of IdentifierEqualsString values, which this factory passes on
    /// without checking.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 58)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeTextConst(FSharpList<IdentifierEqualsString> item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeTextConst(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeTextConst => (Tag == 58);
    /// <summary>
    /// The string payload is stored as given, with no validation in this factory, and the
    /// nullable-disabled context allows null without a warning.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 59)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeSimpleUnspecified(string item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeSimpleUnspecified(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeSimpleUnspecified => (Tag == 59);
    /// <summary>
    /// TypeDictionary holds two definitions, item1 before item2, and either may itself be a
    /// dictionary, list or array, so a walker over these values has to recurse into both.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 60)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeDictionary(TypeDefinition item1, TypeDefinition item2, ImmutableArray<Position> item3) {
        return new TypeDefinition.TypeDictionary(item1, item2, item3);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeDictionary => (Tag == 60);
    /// <summary>
    /// TypeList wraps a single element definition, while TypeArray also carries an int list, so the
    /// two cases need separate handling.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 61)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeList(TypeDefinition item1, ImmutableArray<global::Vallavan.Syntax.Position> item2) {
        return new TypeDefinition.TypeList(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeList => (Tag == 61);
    /// <summary>
    /// TypeLabel pairs a string with optional LabelAttributes, where None is null as with any
    /// FSharpOption, and then positions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 62)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeLabel(string item1, FSharpOption<LabelAttributes> item2, ImmutableArray<Position> item3) {
        return new TypeDefinition.TypeLabel(item1, item2, item3);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeLabel => (Tag == 62);
    /// <summary>
    /// The numbering jumps from 62 to 118 here. Any change to an attribute number has to be matched
    /// in the Is property below it, or the property will test a different case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 118)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeForm(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeForm(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeForm => (Tag == 118);
    /// <summary>
    /// TypeDataport has the (Reference, positions) payload again, and only tag 119 tells it apart
    /// from TypeForm.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 119)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeDataport(Reference item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeDataport(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeDataport => (Tag == 119);
    /// <summary>
    /// The Identifier in TypeAutomation is optional, so it may be None, whereas
    /// TypeAutomationEvents and TypeOCX below require one.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 120)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeAutomation(FSharpOption<Identifier> item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeAutomation(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeAutomation => (Tag == 120);
    [CompilationMapping(SourceConstructFlags.UnionCase, 121)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeAutomationEvents(Identifier item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeAutomationEvents(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeAutomationEvents => (Tag == 121);
    [CompilationMapping(SourceConstructFlags.UnionCase, 122)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeOCX(Identifier item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeOCX(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeOCX => (Tag == 122);
    /// <summary>
    /// TypeBinary carries an int just as TypeCode does, but under tag 123, so its payload and
    /// TypeCode's only differ by tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 123)]
    [DebuggerNonUserCode]
    public static TypeDefinition NewTypeBinary(int item1, ImmutableArray<Position> item2) {
        return new TypeDefinition.TypeBinary(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTypeBinary => (Tag == 123);
}
#nullable restore

/*
 * Supplies, for the TypeDefinition cases numbered 63 through 94, one static factory and one
 * Boolean test per case. Each factory wraps the given ImmutableArray<Position> in the matching
 * nested case class and returns it typed as the base TypeDefinition, so callers hold one type and
 * branch on the case later. Each test compares the shared Tag value with the same number that the
 * factory's CompilationMapping attribute carries, so a factory and its test stay paired only while
 * those two numbers agree. The debugger attributes affect stepping and variable windows only, not
 * run-time behaviour.
 */
namespace Vallavan.Syntax;

using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using System.Diagnostics;

public partial class TypeDefinition
{
    /// <summary>
    /// DebuggerNonUserCode lets the debugger step over this factory, and the CompilationMapping
    /// number 63 marks it as union case 63, which FSharp.Core reflection reads to list the cases in
    /// order.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 63)]
    public static TypeDefinition NewTypeXmlAttribute(ImmutableArray<Position> item)
    {
        // The array is passed to the case constructor as is; nothing here copies, checks or trims
        // it, so an empty array reaches the case unchanged.
        return new TypeDefinition.TypeXmlAttribute(item);
    }

    /// <summary>
    /// DebuggerBrowsable Never hides this flag from variable windows, so inspecting a
    /// TypeDefinition does not show all 32 of this file's flags.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlAttribute
    {
        [DebuggerNonUserCode]
        get
        {
            // Worked example: a value built by NewTypeXmlAttribute is expected to give 63 here and
            // so true. Any other Tag gives false, so at most one Is property in this file can be
            // true for a given value.
            return Tag == 63;
        }
    }

    /// <summary>
    /// The numbers in this file run 63 through 94 with no repeats. A new case needs an unused
    /// number, or two Is properties would both report true for the same Tag.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 64)]
    public static TypeDefinition NewTypeXmlAttributeCollection(ImmutableArray<Position> item)
    {
        return new TypeDefinition.TypeXmlAttributeCollection(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlAttributeCollection
    {
        [DebuggerNonUserCode]
        get
        {
            // Case 64 differs from the attribute case above by one, so the two XML attribute cases
            // never overlap despite their shared name prefix.
            return Tag == 64;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 65)]
    public static TypeDefinition NewTypeXmlCData(ImmutableArray<Position> item)
    {
        // Case 65. The return type is the base class, not the nested type, so the result can go
        // anywhere a TypeDefinition is expected without a cast.
        return new TypeDefinition.TypeXmlCData(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlCData
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 65 only. Changing this literal without changing the attribute above would make
            // the factory and its test disagree about the case.
            return Tag == 65;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 66)]
    public static TypeDefinition NewTypeXmlComment(ImmutableArray<Position> item)
    {
        // Case 66, built the same way as every factory here: one constructor call and no other
        // work.
        return new TypeDefinition.TypeXmlComment(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlComment
    {
        [DebuggerNonUserCode]
        get
        {
            // True for Tag 66 and no other value.
            return Tag == 66;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 67)]
    public static TypeDefinition NewTypeXmlDeclaration(ImmutableArray<Position> item)
    {
        // Case 67. Each call allocates a new case object, so two calls with the same array give
        // two distinct instances.
        return new TypeDefinition.TypeXmlDeclaration(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlDeclaration
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 67 only; the document case is 68, so these two neighbouring XML cases stay
            // apart.
            return Tag == 67;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 68)]
    public static TypeDefinition NewTypeXmlDocument(ImmutableArray<Position> item)
    {
        // Case 68. It takes the same single ImmutableArray<Position> parameter as every other
        // factory in this file.
        return new TypeDefinition.TypeXmlDocument(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlDocument
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 68 only.
            return Tag == 68;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 69)]
    public static TypeDefinition NewTypeXmlDocumentType(ImmutableArray<Position> item)
    {
        // Case 69, one above the document case; the two are numbered separately.
        return new TypeDefinition.TypeXmlDocumentType(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlDocumentType
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 69 only, so a document-type value reports false from IsTypeXmlDocument.
            return Tag == 69;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 70)]
    public static TypeDefinition NewTypeXmlElement(ImmutableArray<Position> item)
    {
        // Case 70.
        return new TypeDefinition.TypeXmlElement(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlElement
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 70 only.
            return Tag == 70;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 71)]
    public static TypeDefinition NewTypeXmlNamespaceManager(ImmutableArray<Position> item)
    {
        // Case 71.
        return new TypeDefinition.TypeXmlNamespaceManager(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlNamespaceManager
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 71 only.
            return Tag == 71;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 72)]
    public static TypeDefinition NewTypeXmlNameTable(ImmutableArray<Position> item)
    {
        // Case 72.
        return new TypeDefinition.TypeXmlNameTable(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlNameTable
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 72 only.
            return Tag == 72;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 73)]
    public static TypeDefinition NewTypeXmlNode(ImmutableArray<Position> item)
    {
        // Case 73. The node case and the node-list case that follows are separate numbers.
        return new TypeDefinition.TypeXmlNode(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlNode
    {
        [DebuggerNonUserCode]
        get
        {
            // True for Tag 73 alone, so a node-list value (74) gives false here.
            return Tag == 73;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 74)]
    public static TypeDefinition NewTypeXmlNodeList(ImmutableArray<Position> item)
    {
        // Case 74.
        return new TypeDefinition.TypeXmlNodeList(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlNodeList
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 74 only.
            return Tag == 74;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 75)]
    public static TypeDefinition NewTypeXmlProcessingInstruction(ImmutableArray<Position> item)
    {
        // Case 75.
        return new TypeDefinition.TypeXmlProcessingInstruction(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlProcessingInstruction
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 75 only.
            return Tag == 75;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 76)]
    public static TypeDefinition NewTypeXmlReadOptions(ImmutableArray<Position> item)
    {
        // Case 76. The read-options and write-options cases are numbered two apart, with the text
        // case at 77 between them.
        return new TypeDefinition.TypeXmlReadOptions(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlReadOptions
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 76 only.
            return Tag == 76;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 77)]
    public static TypeDefinition NewTypeXmlText(ImmutableArray<Position> item)
    {
        // Case 77.
        return new TypeDefinition.TypeXmlText(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlText
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 77 only.
            return Tag == 77;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 78)]
    public static TypeDefinition NewTypeXmlWriteOptions(ImmutableArray<Position> item)
    {
        // Case 78, the last XML-prefixed case in this file.
        return new TypeDefinition.TypeXmlWriteOptions(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeXmlWriteOptions
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 78 only.
            return Tag == 78;
        }
    }

    /// <summary>
    /// Case 79 begins the JSON cases, which run 79 through 82.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 79)]
    public static TypeDefinition NewTypeJsonArray(ImmutableArray<Position> item)
    {
        return new TypeDefinition.TypeJsonArray(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeJsonArray
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 79 only.
            return Tag == 79;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 80)]
    public static TypeDefinition NewTypeJsonObject(ImmutableArray<Position> item)
    {
        // Case 80.
        return new TypeDefinition.TypeJsonObject(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeJsonObject
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 80 only.
            return Tag == 80;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 81)]
    public static TypeDefinition NewTypeJsonToken(ImmutableArray<Position> item)
    {
        // Case 81.
        return new TypeDefinition.TypeJsonToken(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeJsonToken
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 81 only; the value case at 82 reports false here.
            return Tag == 81;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 82)]
    public static TypeDefinition NewTypeJsonValue(ImmutableArray<Position> item)
    {
        // Case 82, the last JSON case.
        return new TypeDefinition.TypeJsonValue(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeJsonValue
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 82 only.
            return Tag == 82;
        }
    }

    /// <summary>
    /// Case 83 begins the HTTP-prefixed cases, which run 83 through 90, with two test cases at 87
    /// and 88 among them.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 83)]
    public static TypeDefinition NewTypeHttpHeaders(ImmutableArray<Position> item)
    {
        return new TypeDefinition.TypeHttpHeaders(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeHttpHeaders
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 83 only.
            return Tag == 83;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 84)]
    public static TypeDefinition NewTypeHttpRequestType(ImmutableArray<Position> item)
    {
        // Case 84.
        return new TypeDefinition.TypeHttpRequestType(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeHttpRequestType
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 84 only.
            return Tag == 84;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 85)]
    public static TypeDefinition NewTypeHttpRequestMessage(ImmutableArray<Position> item)
    {
        // Case 85. The test request message is a separate case, 87.
        return new TypeDefinition.TypeHttpRequestMessage(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeHttpRequestMessage
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 85 only, so a value built by NewTypeTestHttpRequestMessage gives false here.
            return Tag == 85;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 86)]
    public static TypeDefinition NewTypeHttpResponseMessage(ImmutableArray<Position> item)
    {
        // Case 86.
        return new TypeDefinition.TypeHttpResponseMessage(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeHttpResponseMessage
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 86 only.
            return Tag == 86;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 87)]
    public static TypeDefinition NewTypeTestHttpRequestMessage(ImmutableArray<Position> item)
    {
        // Case 87.
        return new TypeDefinition.TypeTestHttpRequestMessage(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeTestHttpRequestMessage
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 87 only.
            return Tag == 87;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 88)]
    public static TypeDefinition NewTypeTestHttpResponseMessage(ImmutableArray<Position> item)
    {
        // Case 88.
        return new TypeDefinition.TypeTestHttpResponseMessage(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeTestHttpResponseMessage
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 88 only.
            return Tag == 88;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 89)]
    public static TypeDefinition NewTypeHttpClient(ImmutableArray<Position> item)
    {
        // Case 89.
        return new TypeDefinition.TypeHttpClient(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeHttpClient
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 89 only.
            return Tag == 89;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 90)]
    public static TypeDefinition NewTypeHttpContent(ImmutableArray<Position> item)
    {
        // Case 90, the last HTTP-prefixed case.
        return new TypeDefinition.TypeHttpContent(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeHttpContent
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 90 only.
            return Tag == 90;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 91)]
    public static TypeDefinition NewTypeModuleDependencyInfo(ImmutableArray<Position> item)
    {
        // Case 91. It is numbered apart from the module info case at 92.
        return new TypeDefinition.TypeModuleDependencyInfo(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeModuleDependencyInfo
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 91 only.
            return Tag == 91;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 92)]
    public static TypeDefinition NewTypeModuleInfo(ImmutableArray<Position> item)
    {
        // Case 92.
        return new TypeDefinition.TypeModuleInfo(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeModuleInfo
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 92 only.
            return Tag == 92;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 93)]
    public static TypeDefinition NewTypeTextBuilder(ImmutableArray<Position> item)
    {
        // Case 93.
        return new TypeDefinition.TypeTextBuilder(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeTextBuilder
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 93 only.
            return Tag == 93;
        }
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 94)]
    public static TypeDefinition NewTypeVersion(ImmutableArray<Position> item)
    {
        // Case 94, the highest number in this file.
        return new TypeDefinition.TypeVersion(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTypeVersion
    {
        [DebuggerNonUserCode]
        get
        {
            // Tag 94 only. This is the top of the range this file covers, so a Tag above 94 makes
            // every Is property here return false.
            return Tag == 94;
        }
    }

}

/*
 * Extracts typed values from an RdfValue for pattern-style matching, where each function returns
 * ValueSome only when the value is the expected case and its content converts. The URI functions
 * hand the URI string to RdfUriActivePatterns matchers. The literal functions parse the lexical
 * form through XmlSchemaMetadata, using the literal's datatype IRI when it has one and a fixed
 * XsType when it does not. Anything else gives ValueNone.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Graph.Sparql;

public static class RdfValueActivePatterns
{
    /// <summary>
    /// Only the URI case is inspected, and the label comes entirely from
    /// RdfUriActivePatterns.MatchNodeLabel. Literals, blank nodes and triples give ValueNone
    /// without calling it.
    /// </summary>
    public static FSharpValueOption<NodeLabel> UriNodeLabel(RdfValue value)
    {
        if (value.IsUri)
        {
            RdfValue.Uri uriNode = (RdfValue.Uri)value;
            string rdfUri = uriNode.item.UriString;
            return RdfUriActivePatterns.MatchNodeLabel(rdfUri);
        }

        return FSharpValueOption<NodeLabel>.ValueNone;
    }

    /// <summary>
    /// Same shape as UriNodeLabel, but the URI string goes to MatchNodeId, so the result is
    /// whatever numeric id that matcher reads from it.
    /// </summary>
    public static FSharpValueOption<long> UriAsInt64(RdfValue value)
    {
        if (value.IsUri)
        {
            RdfValue.Uri uriNode = (RdfValue.Uri)value;
            string rdfUri = uriNode.item.UriString;
            return RdfUriActivePatterns.MatchNodeId(rdfUri);
        }

        return FSharpValueOption<long>.ValueNone;
    }

    public static FSharpValueOption<string> LiteralAsString(RdfValue value)
    {
        if (value.IsLiteral)
        {
            RdfValue.Literal literalValue = (RdfValue.Literal)value;
            RdfLiteral literal = literalValue.item;
            FSharpValueOption<string> rdfDatatype = literal.DatatypeIri;
            // A literal with no datatype is parsed as XsType.String.
            if (rdfDatatype.IsValueNone)
            {
                FSharpResult<object, string> x1 = XmlSchemaMetadata.TryParseXsValue(XsType.String, literal.LexicalForm);
                // The cast to string relies on a String parse yielding a boxed string.
                return x1.IsOk ? FSharpValueOption<string>.NewValueSome((string)x1.ResultValue) : FSharpValueOption<string>.ValueNone;
            }
            string xsdUri = rdfDatatype.Value;
            FSharpResult<object, string> x2 = XmlSchemaMetadata.TryParseXsValueWithTypeUri(xsdUri, literal.LexicalForm);
            // Only a datatype that parses to a string matches; a literal with another datatype
            // that parses fine, for example an integer, gives ValueNone.
            return x2.IsOk && x2.ResultValue is string s2 ? FSharpValueOption<string>.NewValueSome(s2) : FSharpValueOption<string>.ValueNone;
        }

        return FSharpValueOption<string>.ValueNone;
    }

    /// <summary>
    /// A literal with no datatype is parsed as XsType.Int, so an untyped "42" becomes ValueSome 42
    /// when that parse succeeds and ValueNone when it fails.
    /// </summary>
    public static FSharpValueOption<int> LiteralAsInt32(RdfValue value)
    {
        if (value.IsLiteral)
        {
            RdfValue.Literal literalValue = (RdfValue.Literal)value;
            RdfLiteral literal = literalValue.item;
            FSharpValueOption<string> rdfDatatype = literal.DatatypeIri;
            if (rdfDatatype.IsValueNone)
            {
                FSharpResult<object, string> x1 = XmlSchemaMetadata.TryParseXsValue(XsType.Int, literal.LexicalForm);
                return x1.IsOk ? FSharpValueOption<int>.NewValueSome((int)x1.ResultValue) : FSharpValueOption<int>.ValueNone;
            }
            string xsdUri = rdfDatatype.Value;
            FSharpResult<object, string> x2 = XmlSchemaMetadata.TryParseXsValueWithTypeUri(xsdUri, literal.LexicalForm);
            // Only a datatype that parses to a boxed int matches; xsd:long or
            // xsd:integer values, if parsed to other numeric types, give ValueNone.
            return x2.IsOk && x2.ResultValue is int i2 ? FSharpValueOption<int>.NewValueSome(i2) : FSharpValueOption<int>.ValueNone;
        }

        return FSharpValueOption<int>.ValueNone;
    }
}

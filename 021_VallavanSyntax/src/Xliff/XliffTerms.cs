/*
 * Holds the XLIFF 1.2 namespace and the names the parser compares against; File carries its
 * namespace inline, and Version has none.
 */
namespace Vallavan.Syntax.Xliff;

using System.Xml.Linq;

public static class XliffTerms
{
    public static class Xliff
    {
        public static readonly XNamespace Namespace = XNamespace.Get("urn:oasis:names:tc:xliff:document:1.2");

        public static readonly string LocalName = "xliff";
        public static readonly XName File = "{urn:oasis:names:tc:xliff:document:1.2}file";
        public static readonly XName Version = "version";
    }
}

using System;

using Microsoft.FSharp.Core;

using MimeKit;

using Vallavan.Graph;

namespace Helpers
{
    internal static class SparqlFilters
    {
        internal sealed class VariableNameFilter : FSharpFunc<SparqlVariableBinding, bool>
        {
            public string name;

            internal VariableNameFilter(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Variable names match without regard to case, so "Node" and "node" select the same
            /// binding.
            /// </summary>
            public override bool Invoke(SparqlVariableBinding variable) =>
                string.Equals(variable.Name, name, StringComparison.OrdinalIgnoreCase);
        }

        internal sealed class ContentTypeFilter : FSharpFunc<SparqlResultsFormat, bool>
        {
            public ContentType contentType;

            internal ContentTypeFilter(ContentType contentType)
            {
                this.contentType = contentType;
            }

            /// <summary>
            /// Each format's MIME text is parsed to a ContentType before comparing its media type and
            /// subtype (parameters such as charset are not compared), so a badly formed MimeType in
            /// a format makes the Parse call throw instead of returning false.
            /// </summary>
            public override bool Invoke(SparqlResultsFormat fmt) =>
                ContentType.Parse(fmt.MimeType).IsMimeType(contentType.MediaType, contentType.MediaSubtype);
        }
    }
}

using System;
using System.Xml.Linq;

namespace Vallavan.Basis.Application {

    public partial class FeedbackClient {
        /// <summary>Names of the feedback XML carry no namespace.</summary>
        internal XName xname(string name) => XName.Get(name);

        internal XElement elem(string name) => new XElement(xname(name));

        /// <summary>An element holding one text value.</summary>
        internal XElement atom(string name, string value) => new XElement(xname(name), value);

        internal string base64(byte[] data) => Convert.ToBase64String(data);
    }
}

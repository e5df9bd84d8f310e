/*
 * XML attribute helpers of the usage developer writer. Missing values are skipped rather than
 * written as empty attributes, and numbers are formatted in the invariant culture. The declaration
 * and link dumps fill a fresh UsageData record through the CSV writer's setters and copy its
 * fields out. The XML attributes therefore carry the same derived values as the CSV and SQL usage
 * columns.
 */
using System.Globalization;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting.Developer
{
    public partial class XmlUsageDeveloperWriter
    {
        /// <summary>
        /// A null value writes no attribute at all, so an absent field leaves no empty attribute
        /// behind.
        /// </summary>
        private void writeAttribute(string name, string value)
        {
            if (value != null)
                writer.WriteAttributeString(name, value);
        }

        /// <summary>
        /// An int? without a value writes nothing. A present value is formatted in the invariant
        /// culture, so the text does not depend on the machine's regional settings.
        /// </summary>
        private void writeAttribute(string name, int? value)
        {
            if (value.HasValue)
                writer.WriteAttributeString(name, value.Value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes the module (when qualified), type, id and name of an object reference as
        /// attributes whose names start with the prefix.
        /// </summary>
        internal void writeObjRef(string prefix, QualifiableObjectReference qor)
        {
            // The Module attribute is written only for a qualified reference. With the prefix
            // "Target", the attributes become TargetModule, TargetType and TargetName.
            if (qor.Module.IsSome)
                writer.WriteAttributeString(prefix + "Module", qor.Module.Value.ToString());
            ObjectReference oref = qor.Object;
            writeAttribute(prefix + "Type", Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(oref));
            // The id is written through writeName, and only when the reference carries one. A
            // reference without an id gets no id attribute.
            FSharpValueOption<int> id = ReferenceExtensions.Id(oref.Reference);
            if (id.IsSome)
                writeName(prefix, id.Value.ToString(CultureInfo.InvariantCulture));
            // The name is optional as well. An absent name becomes null, which writeAttribute
            // skips.
            FSharpValueOption<string> name = ReferenceExtensions.__n75a1764ce15a993845c6235f(oref.Reference);
            writeAttribute(prefix + "Name", name.IsSome ? name.Value : null);
        }

        /// <summary>
        /// Writes the target declaration as attributes, with the fields the CSV writer fills.
        /// </summary>
        internal void dumpDeclRef(DeclarationReference declRef)
        {
            // A fresh record per call keeps a previous declaration's values out of these
            // attributes. Only the target fields are filled, and the source fields stay empty.
            UsageData record = UsageData.CreateEmptyRecord();
            record.SetTargetDeclarationReference(declRef);
            writeAttribute("DeclRefType", record.TargetDeclRefType);
            writeAttribute("DataType", record.TargetDataType);
            writeAttribute("Event", record.TargetEvent);
            writeAttribute("Reason", record.TargetDeclRefTypeReason);
            // writeName is called only when the record holds a target id.
            if (record.TargetId != null)
                writeName("Target", record.TargetId);
            writeAttribute("TargetIdKey", record.TargetIdKey);
        }

        /// <summary>
        /// Writes the source site of a usage as attributes, with the fields the CSV writer fills.
        /// </summary>
        internal void dumpLink(Link usageLink)
        {
            // Same approach for the source side. SetSource fills only the source fields of this
            // throwaway record.
            UsageData record = UsageData.CreateEmptyRecord();
            record.SetSource(usageLink);
            writeAttribute("ObjectType", record.SourceObjectType);
            writeAttribute("ObjectName", record.SourceObjectName);
            writeAttribute("Namespace", record.SourceNamespace);
            writeAttribute("Type", record.SourceType);
            if (record.SourceId != null)
                writeName("Source", record.SourceId);
            writeAttribute("SourceIdKey", record.SourceIdKey);
            // The second source id is optional. Source2 is written through writeName only when the
            // record has one.
            if (record.Source2Id != null)
                writeName("Source2", record.Source2Id);
            writeAttribute("Source2IdKey", record.Source2IdKey);
            // Both line numbers go through the int? overload, so they are invariant-formatted and
            // omitted when absent.
            writeAttribute("LineNo", record.SourceLineNo);
            writeAttribute("DocLineNo", record.SourceDocLineNo);
        }
    }
}

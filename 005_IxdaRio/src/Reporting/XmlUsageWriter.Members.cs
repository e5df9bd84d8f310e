/*
 * Fills a UsageData record and writes usages as nested XML. XmlUsageWriter keeps a single record:
 * WriteTargetObjectStart replaces it with an empty one and sets the target object,
 * WriteTargetSiteStart adds the target site, and each WriteSourceSite overwrites the source
 * fields. Fields written earlier stay in the record while later elements are written. The calls
 * must nest: a target object start, then target sites each with their source sites, then the
 * matching stops, since each stop ends the innermost open element.
 */
using System;
using System.Globalization;
using System.Xml;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting
{
  public sealed partial class UsageData
  {
    /// <summary>
    /// Sets the target-object fields (type, id, name) from a module-qualified object reference.
    /// </summary>
    public void SetTargetObject(QualifiedObjectReference qoref)
    {
      ObjectReference oref = qoref.Object;
      TargetObjectType = Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(oref);
      FSharpValueOption<int> id = ReferenceExtensions.Id(oref.Reference);
      // A reference without a number leaves TargetObjectId null, and a reference without a name
      // leaves TargetObjectName null; the writer then omits those attributes.
      TargetObjectId = id.IsSome ? id.Value : null;
      FSharpValueOption<string> name = ReferenceExtensions.__n75a1764ce15a993845c6235f(oref.Reference);
      TargetObjectName = name.IsSome ? name.Value : null;
    }
  }

  /// <summary>
  /// XML form of the usage report: TargetObject elements hold TargetSite elements, which hold SourceSite elements.
  /// The attributes are the fields of the UsageData record that the CSV and SQL writers fill.
  /// </summary>
  public sealed partial class XmlUsageWriter
  {
    internal UsageData record;

    public XmlUsageWriter(XmlWriter writer)
    {
      this.writer = writer;
      ((XmlReportWriter)this).writer = writer;
      exportType = "Usages";
      // Starts with an empty record, so the record is never null before the first target object.
      record = UsageData.CreateEmptyRecord();
    }

    /// <summary>
    /// Null strings are skipped, so an absent field gives no attribute instead of an empty one.
    /// </summary>
    private void writeAttribute(string name, string value)
    {
      if (value != null)
        writer.WriteAttributeString(name, value);
    }

    /// <summary>
    /// Numbers are written with the invariant culture, so the text does not depend on the machine's
    /// culture.
    /// </summary>
    private void writeAttribute(string name, int? value)
    {
      if (value.HasValue)
        writer.WriteAttributeString(name, value.Value.ToString(CultureInfo.InvariantCulture));
    }

    void IUsageWriter.WriteTargetObjectStart(QualifiedObjectReference targetObject)
    {
      assertHeaderWritten();
      // A fresh record per target object keeps the site and source fields of the previous target
      // from showing up under this one.
      record = UsageData.CreateEmptyRecord();
      record.SetTargetObject(targetObject);
      writer.WriteStartElement("TargetObject");
      // Module is always written, from the module of the qualified reference; Type, Id and Name
      // appear only when set.
      writer.WriteAttributeString("Module", targetObject.Module.ToString());
      writeAttribute("Type", record.TargetObjectType);
      writeAttribute("Id", record.TargetObjectId);
      writeAttribute("Name", record.TargetObjectName);
    }

    void IUsageWriter.WriteTargetSiteStart(DeclarationReference targetSite)
    {
      assertHeaderWritten();
      record.SetTargetDeclarationReference(targetSite);
      // TargetSite stays open, so the source sites written next become its children until
      // WriteTargetSiteStop.
      writer.WriteStartElement("TargetSite");
      writeAttribute("DeclRefType", record.TargetDeclRefType);
      writeAttribute("DataType", record.TargetDataType);
      writeAttribute("Event", record.TargetEvent);
      writeAttribute("Reason", record.TargetDeclRefTypeReason);
      writeName("Target", record.TargetId);
      writeAttribute("TargetIdKey", record.TargetIdKey);
    }

    void IUsageWriter.WriteSourceSite(Link sourceSite)
    {
      assertHeaderWritten();
      // SetSource overwrites the source fields of the shared record, while the target fields from
      // the start calls stay.
      record.SetSource(sourceSite);
      writer.WriteStartElement("SourceSite");
      writeAttribute("ObjectType", record.SourceObjectType);
      writeAttribute("ObjectName", record.SourceObjectName);
      writeAttribute("Namespace", record.SourceNamespace);
      writeAttribute("Type", record.SourceType);
      // Source and Source2 are written through writeName only when their id is set.
      if (record.SourceId != null)
        writeName("Source", record.SourceId);
      writeAttribute("SourceIdKey", record.SourceIdKey);
      if (record.Source2Id != null)
        writeName("Source2", record.Source2Id);
      writeAttribute("Source2IdKey", record.Source2IdKey);
      writeAttribute("LineNo", record.SourceLineNo);
      writeAttribute("DocLineNo", record.SourceDocLineNo);
      // Unlike the two start methods, each source site closes its own element.
      writer.WriteEndElement();
    }

    void IUsageWriter.WriteTargetSiteStop()
    {
      assertHeaderWritten();
      // This closes the innermost open element, which is the TargetSite only when every start call
      // was matched by its stop in order.
      writer.WriteEndElement();
    }

    void IUsageWriter.WriteTargetObjectStop()
    {
      assertHeaderWritten();
      writer.WriteEndElement();
    }
  }
}

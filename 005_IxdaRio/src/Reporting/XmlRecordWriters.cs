/*
 * Writes name-resolution and object-dependency records as XML elements whose attributes come from
 * the public properties of a row object. XmlRecordElement.Write does the mapping by reflection.
 * Each writer here checks that the header is written, builds the row through
 * NameResolutionData.OfResult or CsvObjectDependencyWriter.ToRow, and passes it to Write. Each
 * record becomes one element under the root that WriteHeader opened.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using Vallavan.Basis.Graph;
using Vallavan.Index;

namespace IxdaRio.Reporting
{
  internal static class XmlRecordElement
  {
    /// <summary>
    /// One element per record: each public property with a value becomes an attribute of the same name.
    /// </summary>
    internal static void Write(XmlWriter writer, string element, object record)
    {
      writer.WriteStartElement(element);
      // Only public instance properties count, and attributes follow the order GetProperties
      // returns, which .NET does not guarantee.
      foreach (PropertyInfo property in record.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
      {
        // Indexers need arguments that GetValue is not given here, so they are skipped.
        if (property.GetIndexParameters().Length != 0)
          continue;
        object value = property.GetValue(record);
        // A null value gives no attribute, so a missing field is absent rather than empty.
        // Convert.ToString with the invariant culture writes 1.5 as "1.5" on every machine.
        if (value != null)
          writer.WriteAttributeString(property.Name, Convert.ToString(value, CultureInfo.InvariantCulture));
      }
      writer.WriteEndElement();
    }
  }

  /// <summary>
  /// XML form of the name-resolution report: one NameResolution element per result, with the fields of NameResolutionData.
  /// </summary>
  public sealed class XmlNameResolutionWriter : XmlReportWriter, INameResolutionWriter
  {
    internal WorkspaceSymbolIndex symbols;

    public XmlNameResolutionWriter(XmlWriter writer, WorkspaceSymbolIndex symbols)
    {
      this.writer = writer;
      this.symbols = symbols;
      // Names the root element that WriteHeader opens.
      exportType = "NameResolution";
    }

    public void WriteNameResolution(NameResolutionResult result)
    {
      assertHeaderWritten();
      XmlRecordElement.Write(writer, "NameResolution", NameResolutionData.OfResult(result, symbols));
    }
  }
}

namespace IxdaRio.Reporting.Developer
{
  public partial class XmlObjectDependencyDeveloperWriter
  {
    void IObjectDependencyDeveloperWriter.WriteObjectDependency(Triple<ObjectGraphNode, ObjectDependencyType> dependency)
    {
      assertHeaderWritten();
      // The row comes from CsvObjectDependencyWriter.ToRow on a writer built with no output, so
      // the XML attributes carry the same properties as that row.
      XmlRecordElement.Write(writer, "ObjectDependency", new CsvObjectDependencyWriter(null, symbols).ToRow(dependency));
    }
  }

  public partial class XmlNameResolutionDeveloperWriter
  {
    void INameResolutionDeveloperWriter.WriteNameResolution(NameResolutionResult result)
    {
      assertHeaderWritten();
      XmlRecordElement.Write(writer, "NameResolution", NameResolutionData.OfResult(result, symbols));
    }
  }
}
